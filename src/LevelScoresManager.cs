/*
 * Fills an end-of-level results screen from values saved in PlayerPrefs when the object wakes. If
 * auto upload is enabled and cheats are off, it also sends the saved profile fields and four
 * running totals to the WebController's high-score coroutine. It sends the same totals to
 * Kongregate's stats API through the page's JavaScript. The script only reads saved values, so an
 * earlier scene must have written them.
 */
using UnityEngine;

public class LevelScoresManager : MonoBehaviour {
	
	public GUIText myDay;
	public GUIText myZombies;
	public GUIText myBosses;
	public GUIText myAliveReward;
	public GUIText myNoHitReward;
	public GUIText myTotalMoney;
	
	public WebController webController;
	
	public void Awake(){
		// Shows one less than the saved level index, so a saved index of 5 displays as day 4.
		myDay.text = "" + (PlayerPrefs.GetInt("Level Index") - 1);
		myZombies.text = "" + PlayerPrefs.GetInt("zombieKilled");
		myBosses.text = "" + PlayerPrefs.GetInt("bossKilled");
		
		// A missing key and a stored 0 both skip the upload.
		if(PlayerPrefs.HasKey("Auto Upload") && PlayerPrefs.GetInt("Auto Upload") != 0)
		{
			string playerName = 			 "";
			if(PlayerPrefs.HasKey("Profile Name")) 
				playerName = PlayerPrefs.GetString("Profile Name");
			
			string playerEmail = 			 "";
			if(PlayerPrefs.HasKey("Profile Email")) 
				playerEmail = PlayerPrefs.GetString("Profile Email");
			
			string playerZip = 				 "";
			if(PlayerPrefs.HasKey("Profile Zip")) 
				playerZip = PlayerPrefs.GetString("Profile Zip");
			
			// Days survived falls back to 1, and the other totals fall back to 0, when their keys
			// were never written.
			int totalDaysSurvived = 		PlayerPrefs.GetInt("Total Days Survived", 1);
			int bossKillCount = 			PlayerPrefs.GetInt("Boss Kill Count", 0);
			int zombieKillCount = 			PlayerPrefs.GetInt("Zombie Kill Count", 0);
			int totalMoneyEarned = 			PlayerPrefs.GetInt("Total Money Earned", 0);
			if(!CheatManager.IsCheatOn())
			{
				string[] attributeNames = 	{ "totalDaysSurvived", "bossKillCount", "zombieKillCount", "totalMoneyEarned" };
				string[] attributeVals = 	{ totalDaysSurvived.ToString(), bossKillCount.ToString(), zombieKillCount.ToString(), totalMoneyEarned.ToString()};
				
				// The coroutine runs on webController, so it belongs to that object's lifetime
				// rather than this one's.
				webController.StartCoroutine(webController.SubmitHighScore(
					playerName,
					playerEmail,
					playerZip,
					attributeNames,
					attributeVals));	
				
				Application.ExternalCall("kongregate.stats.submit","daysSurvived", totalDaysSurvived);
				Application.ExternalCall("kongregate.stats.submit","bossKillCount", bossKillCount);
				Application.ExternalCall("kongregate.stats.submit","zombieKillCount", zombieKillCount);
				Application.ExternalCall("kongregate.stats.submit","totalMoney", totalMoneyEarned);
			}
		}

		// Only one of the two reward labels is set, and the other keeps its existing text. A
		// playerIndex of 2 doubles both amounts, so a PlayerReward of 1 shows $30000 instead of
		// $15000.
		if(PlayerPrefs.GetInt("playerIndex") == 2){
			if(PlayerPrefs.GetInt("PlayerReward") == 1){
				myNoHitReward.text = "$30000";
			}else
				myAliveReward.text = "$10000";
		}else {
			if(PlayerPrefs.GetInt("PlayerReward") == 1){
				myNoHitReward.text = "$15000";
			}else
				myAliveReward.text = "$5000";
		}
		myTotalMoney.text = "$"+ PlayerPrefs.GetInt("playerMoney") +"";
	}
}
