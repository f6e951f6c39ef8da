/*
 * Shows the player's saved records (experience, highest level, money, zombie and boss kills, world
 * ranking) as menu labels, and places three of those labels relative to screen size. Awake reads
 * each PlayerPrefs key, first writing a default when the key is missing, so later reads always
 * find a value. Start then moves the kill, money and level labels; Unity runs Awake before Start,
 * so text and placement are both set before the first frame.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScores : MonoBehaviour
{
	public GUIText myExp;
	public GUIText myLevel;
	public GUIText myMoney;
	public GUIText myZBKilled;
	public GUIText myWRanking;
	
	public virtual void Start ()
	{
		// Offsets are negative fractions of screen size, so they scale with resolution. For
		// example, on an 800x480 screen x is -320 and y is -288.
		// pixelOffset is a struct, so it is copied, changed and assigned back.
		var p = myZBKilled.pixelOffset;
		p.x = (0 - Screen.width) * .4f; myZBKilled.pixelOffset = p;
		
		p = myZBKilled.pixelOffset;
		p.y = (0 - Screen.height) * .6f; myZBKilled.pixelOffset = p;
		
		p = myMoney.pixelOffset;
		p.x = (0 - Screen.width) * .2f; myMoney.pixelOffset = p;
		
		p = myMoney.pixelOffset;
		p.y = (0 - Screen.height) * .32f; myMoney.pixelOffset = p;
		
		p = myLevel.pixelOffset;
		p.x = (0 - Screen.width) * .6f; myLevel.pixelOffset = p;
		
		p = myLevel.pixelOffset;
		p.y = (0 - Screen.height) * .32f; myLevel.pixelOffset = p;
	}
	
	/// <summary>
	/// Each missing key is seeded before display: 0 for experience, money and kills, and 1 for
	/// level and ranking. Seeding means this menu also creates the keys other scripts read.
	/// </summary>
	public virtual void Awake() 
	{
		if(PlayerPrefs.HasKey("totalExpEarned"))
		{
			myExp.text = string.Empty;
			myExp.text = myExp.text + PlayerPrefs.GetInt("totalExpEarned");
		}
		else
		{
			PlayerPrefs.SetInt("totalExpEarned",0);
			myExp.text = string.Empty;
			myExp.text = myExp.text + PlayerPrefs.GetInt("totalExpEarned");
		}
		
		if(PlayerPrefs.HasKey("maxLevelReached"))
		{
			myLevel.text = string.Empty;
			myLevel.text = myLevel.text + PlayerPrefs.GetInt("maxLevelReached");
		}
		else
		{
			PlayerPrefs.SetInt("maxLevelReached",1);
			myLevel.text = string.Empty;
			myLevel.text = myLevel.text + PlayerPrefs.GetInt("maxLevelReached");
		}
		if(PlayerPrefs.HasKey("maxMoneyEarned"))
		{
			myMoney.text = string.Empty;
			myMoney.text = myMoney.text + PlayerPrefs.GetInt("maxMoneyEarned");
		}
		else
		{
			PlayerPrefs.SetInt("maxMoneyEarned",0);
			myMoney.text = string.Empty;
			myMoney.text = myMoney.text + PlayerPrefs.GetInt("maxMoneyEarned");
		}
		
		// The zombie block must run before the boss block, because it resets the label and the
		// boss block appends to it. For example, 12 zombies and 3 bosses give "12 / 3".
		if(PlayerPrefs.HasKey("maxZombieKilled"))
		{
			myZBKilled.text = string.Empty;
			myZBKilled.text = myZBKilled.text + PlayerPrefs.GetInt("maxZombieKilled");
		}
		else
		{
			PlayerPrefs.SetInt("maxZombieKilled",0);
			myZBKilled.text = string.Empty;
			myZBKilled.text = myZBKilled.text + PlayerPrefs.GetInt("maxZombieKilled");
		}
		
		if(PlayerPrefs.HasKey("maxBossKilled"))
		{
			myZBKilled.text = myZBKilled.text + " / ";
			myZBKilled.text = myZBKilled.text + PlayerPrefs.GetInt("maxBossKilled");
		}
		else
		{
			PlayerPrefs.SetInt("maxBossKilled",0);
			myZBKilled.text = myZBKilled.text + " / ";
			myZBKilled.text = myZBKilled.text + PlayerPrefs.GetInt("maxBossKilled");
		}
		
		if(PlayerPrefs.HasKey("worldRanking"))
		{
			myWRanking.text = string.Empty;
			myWRanking.text = myWRanking.text + PlayerPrefs.GetInt("worldRanking");
		}
		else
		{
			PlayerPrefs.SetInt("worldRanking",1);
			myWRanking.text = string.Empty;
			myWRanking.text = myWRanking.text + PlayerPrefs.GetInt("worldRanking");
		}
		
	}
}
