/*
 * Keeps the player's money and experience in memory, loads them from PlayerPrefs, and writes them
 * back with a reward and with running and best totals when a session is saved. moneyEarned and
 * expEarned count gains since the last save, so SaveMoneyExpState adds only those to the lifetime
 * totals and then clears them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MoneyExpManager : MonoBehaviour
{
	private int playerMoney;
	private int playerExp;
	private bool isDemo;
	private int moneyEarned;
	private int expEarned;
	
	public virtual void Awake ()
	{
		// With no saved money key, both balances stay at 0 until something adds to them.
		if(PlayerPrefs.HasKey("playerMoney"))
			LoadMoneyExpState();
	}
	
	public virtual void LoadMoneyExpState ()
	{
		print("loadMoney");
		playerMoney = PlayerPrefs.GetInt("playerMoney");
		playerExp = PlayerPrefs.GetInt("playerExp");
		// Demo mode replaces the loaded money with 8000 the first time it is seen. CheckForCheats
		// runs afterwards, so its value wins over the demo amount.
		if(isDemo == false && PlayerPrefs.GetInt("demoMode") == 1)
		{
			isDemo = true;
			playerMoney = 8000;
		}
		CheckForCheats();
	}
	
	public virtual void AddMoney (int value)
	{
		playerMoney += value;
		moneyEarned += value;
	}
	
	public virtual void RevMoney (int value)
	{
		// A withdrawal larger than the balance is ignored entirely; it never goes partly through
		// or below zero.
		if(value <= playerMoney)
			playerMoney -= value;
	}
	
	public virtual void AddExp (int value)
	{
		playerExp += value;
		expEarned += value;
	}
	
	public virtual void RevExp (int value)
	{
		if(value <= playerExp)
			playerExp -= value;
	}
	
	public virtual int GetPlayerMoney ()
	{
		return playerMoney;
	}
	
	public virtual int GetPlayerExp ()
	{
		return playerExp;
	}
	
	public virtual void OnApplicationQuit ()
	{
	}
	
	public virtual void SaveMoneyExpState (int playerIndex, bool playerGotHit)
	{
		// The reward is larger when the player was not hit, and doubled for player index 2: 5000
		// or 10000 if hit, 15000 or 30000 if not. PlayerReward stores 0 or 1 for that outcome.
		if(playerGotHit)
		{
			if(playerIndex != 2)
			{
				AddMoney(5000);
				PlayerPrefs.SetInt("PlayerReward",0);
			}
			else
			{
				AddMoney(10000);
				PlayerPrefs.SetInt("PlayerReward",0);
			}
		}
		else
		{
			if(playerIndex != 2)
			{
				AddMoney(15000);
				PlayerPrefs.SetInt("PlayerReward",1);
			}
			else
			{
				AddMoney(30000);
				PlayerPrefs.SetInt("PlayerReward",1);
			}
		}
		// The running totals add only what was earned since the last save.
		if(CheatManager.IsCheatOn() == false)
		{
		int tempInt = PlayerPrefs.GetInt("Total Money Earned",0);
		PlayerPrefs.SetInt("Total Money Earned",tempInt+moneyEarned);
		Debug.Log("Total Money Earned:"+(tempInt+moneyEarned));
		tempInt = PlayerPrefs.GetInt("Total EXP Earned",0);
		PlayerPrefs.SetInt("Total EXP Earned",tempInt+expEarned);
		Debug.Log("Total EXP Earned:"+(tempInt+expEarned));
		}
		else
		{
			Debug.Log("CAN'T SAVE DATA!");
		}
		moneyEarned = 0;
		expEarned = 0;
		PlayerPrefs.SetInt("playerMoney",playerMoney);
		PlayerPrefs.SetInt("playerExp",playerExp);
		
		// These records store the highest balance ever saved, not a sum, so they rise only when
		// the new balance beats them.
		if(PlayerPrefs.GetInt("maxMoneyEarned") < playerMoney)
					PlayerPrefs.SetInt("maxMoneyEarned",playerMoney);
		if(PlayerPrefs.GetInt("totalExpEarned") < playerExp)
					PlayerPrefs.SetInt("totalExpEarned",playerExp);
		
	}
	
	public virtual void CheckForCheats ()
	{
		if(PlayerPrefs.GetInt("iwhantmoney") == 1)
		{
			playerMoney = 30000000;
		}
	}
}
