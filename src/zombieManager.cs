using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombieManager : MonoBehaviour{

public bool zombieBigFight = false;
public bool zombieAlertThemAll = false; // this variable calls a piece of code that makes all zombie mobs active
public bool playerMakesNoice;
private bool isDay = true;
	
private float levelIndexF = 1.0f; // remainer factor for isDay/isNight check
private int levelIndexI = 1; // perfect number factor for isDay/isNight check
private int levelIndex = 1; // value 
private int streetIndex = 1;//drug dealer is the first street (1)


public float randomNumber;
public int zombieCount = 1; // number of zombies per town/level // it's set to "1" by default because if it's not set to one, then the array if accessed at the start of Start does not exist
private int zombieCountToCheck = 1;


private GameObject currentPlayer;
private Vector3 zombieTempPos= new Vector3(0,0,0);
private GameObject[] zombieArray;
private Transform[] zombieTransformArray;
private zombie[] zombieZombieArray;
private int index;
private int randomZombie = 1;// default value is set to 1 so that the program doesn't complain about a
private Transform cachedTransform;
private Transform playerTransform;
private GameObject bossGameObject;
private int maxBossKilled; // How many bosses has player killed all-time in a city (not to be confused with the bossKilled variable that stores bosses killed per city)
private int maxZombieKilled; // How many zombies has player killed all-time in a city
private int bossKilled; // How many bosses has player killed per city
private int zombieKilled; // How many zombies has player killed per city
private int bossKilledCounted; // Part of bossKilled already added to the lifetime total
private int zombieKilledCounted; // Part of zombieKilled already added to the lifetime total
private bool hordeFight; // If true horde fight is happening
private int zombieRespawnDir = 1; // -1 = respawn mobs in front of player (movin towards left) or 1 = respawn mobs behind player
private bool Debug = true;

public IEnumerator Start (){
		
		// A zero-second wait resumes on the next frame, so "player" is looked up after other
		// objects have started.
		yield return new WaitForSeconds(0);
		
		currentPlayer = GameObject.Find("player");
		cachedTransform = transform;
		playerTransform = currentPlayer.transform;
		
		// load saved data
		LoadZombieManagerStates();

if(Debug)print("LEVEL INDEX !!!!!!!!!!!!!!!!!!!!!!!!!! - " + levelIndex);
		
		
		


		zombieArray = new GameObject[zombieCount];
		zombieTransformArray = new Transform[zombieCount];
		zombieZombieArray = new zombie[zombieCount];
		// Level 46 leaves the arrays allocated but empty, and every loop over them is guarded by
		// the same check.
		if(levelIndex != 46){// if were not at arcade
		index = 0;
		while(index < zombieCount){
			// The seed is reset from the real-time clock on every pass, offset by the pass, so
			// passes in the same instant still pick apart.
			Random.seed = (int)(Time.realtimeSinceStartup*10000) + index;// Set the seed for the random function to the number of elapsed pseudo-seconds, and multiply it by 10000 to get more variance in the seed used
			// The int overload of Random.Range excludes the upper bound, so this picks zombie1R to
			// zombie12R.
			randomZombie = (int)Mathf.Round(Random.Range(1, 13));// spawn a random zombie from all zombies
				if(Debug){
				print("Realtime Since Startup: " + Time.realtimeSinceStartup);// time since application started in pseudo-seconds
				print("RandomZombie: " + randomZombie);
				}
		zombieArray[index] = Instantiate(Resources.Load("prefabs/zombies/zombie" + randomZombie + "R", typeof(GameObject))) as GameObject;
		zombieTransformArray[index] = zombieArray[index].transform;
		zombieZombieArray[index] = zombieArray[index].GetComponent(typeof(zombie)) as zombie;
		index++;
		}
		
		// Spawn zombies
		index = 0;
		while(index < zombieCount){
		zombieTempPos = playerTransform.position;
		zombieTempPos.y +=  21;
		// Zombies appear 135 to 149 units along x from the player and 21 units above.
		zombieTempPos.x += Random.Range(135, 150);
		// z is set outright rather than offset from the player, so it always lands between -55 and
		// 55.
		zombieTempPos.z = Random.Range(-55, 56);
		zombieTransformArray[index].position = zombieTempPos; // sets the initial zombie spawn position
				
		index++;
		}
		
	// The alert check runs every half second from the moment the zombies are placed.
	InvokeRepeating("PickInactiveZombie", 0, .5f);
		}

}

public void SetZombieRespawnDir(int value){
	zombieRespawnDir = value;
}

public int GetZombieRespawnDir(){
	return zombieRespawnDir;
}

public void PauseAllZombies(){
				if(levelIndex != 46){// if were not at arcade
				// pause all active zombies
				index = 0;
				while(index < zombieCount){
				// The arrays exist only after Start has run, so a call before then has nothing to
				// index.
				zombieZombieArray[index].gamePaused = true;
				index++;
				}
				}
				
				// Every boss is paused, as SpawnBoss creates two.
				foreach(boss eachBoss in FindObjectsOfType(typeof(boss))){
				eachBoss.gamePaused = true;
				}
}

public void UnPauseAllZombies(){
				if(levelIndex != 46){// if were not at arcade
				// unpause zombies
				index = 0;
				while(index < zombieCount){
				zombieZombieArray[index].gamePaused = false;
				index++;
				}
				}
				
				foreach(boss eachBoss in FindObjectsOfType(typeof(boss))){
				eachBoss.gamePaused = false;
				}
}

/// <summary>
/// Run this through StartCoroutine, because the boss appears two seconds later.
/// </summary>
public IEnumerator InstantiateBoss(){
				yield return new WaitForSeconds(2);
				bossGameObject = GameObject.Instantiate(Resources.Load("prefabs/zombies/zbossR", typeof(GameObject))) as GameObject;
}

public void SetHordeFight(bool value){
	hordeFight = value;
}

public bool GetHordeFight(){
	return hordeFight;
}

public int GetZombieCount(){// returns count of zombies that are within town radius
return zombieCount;
}



public void SetZombieBigFight(bool bvalue){
zombieBigFight = bvalue;
}

public bool GetZombieBigFight(){
return zombieBigFight;
}

public void PickInactiveZombie(){

		// The alert is one-shot. Every zombie is told once, and the flag is cleared on each tick
		// whether or not it was set.
		if(zombieAlertThemAll){// this is a dumb work around for a dumb bug
		

			index = 0;
			while(index < zombieCount){
				zombieZombieArray[index].playerSpotted = true;
				zombieZombieArray[index].zombieAlertThemAll = true;// this variable instead of incapsulation
			index++;
			}
		}
// after all zombies were activated - don't activate them anymore
zombieAlertThemAll = false;//Fine work around.


}

/// <summary>
/// The value is added to the tally rather than assigned to it.
/// </summary>
public void SetBossKilled(int value){
bossKilled += value;
}

public void SetZombieKilled(int value){
zombieKilled += value;
}

public void LoadZombieManagerStates(){
				// Load playerprefs
				bossKilledCounted = bossKilled = PlayerPrefs.GetInt("bossKilled");
				zombieKilledCounted = zombieKilled = PlayerPrefs.GetInt("zombieKilled");
				// Without a saved level index, levelIndex stays 1 and isDay stays true.
				if(PlayerPrefs.HasKey("Level Index")){
				levelIndex = PlayerPrefs.GetInt("Level Index");
				levelIndexF = (levelIndex*0.5f);
				levelIndexI = (int)(levelIndex*0.5f);
					   // Halving gives a fraction only for odd indexes, so odd levels are day and
					   // even levels are night. For example, 5 gives 2.5 against 2, which is day,
					   // and 4 gives 2.0 against 2, which is night.
					   if(!(levelIndexF <= levelIndexI)){
							isDay = true;}else{isDay = false;}
				}
				if(Debug)print("loadZombieStates");
				// Set zombie count
				if(isDay){zombieCount = 4;}else{zombieCount = 4;}// defaults to night zombie count

}

public void OnApplicationQuit(){
}

public void SaveStats(){
		
		// Per-city tallies are written even when cheats are on.
		PlayerPrefs.SetInt("bossKilled", bossKilled);
		PlayerPrefs.SetInt("zombieKilled", zombieKilled);
		// Lifetime totals grow only without cheats, by adding the kills since the load or the
		// last save to the stored totals.
		if(!CheatManager.IsCheatOn()){
		
		// Save data on how many zombies and bosses we killed in total	
		int temp = PlayerPrefs.GetInt("Boss Kill Count", 0);
		PlayerPrefs.SetInt("Boss Kill Count", temp + bossKilled - bossKilledCounted);
		if(Debug)print("Zombie Manager Bosses Killed:" + (temp + bossKilled - bossKilledCounted));
		temp = PlayerPrefs.GetInt("Zombie Kill Count", 0);
		PlayerPrefs.SetInt ("Zombie Kill Count", temp + zombieKilled - zombieKilledCounted);
		if(Debug)print("Zombie Manager Zomies Killed:" + (temp + zombieKilled - zombieKilledCounted));
		}else{
		if(Debug)print("CAN'T SAVE DATA!");
		}
		bossKilledCounted = bossKilled;
		zombieKilledCounted = zombieKilled;
		
		// If current boss kill count is bigger than previous save, save it
		if(PlayerPrefs.GetInt("maxBossKilled") < bossKilled){
		PlayerPrefs.SetInt("maxBossKilled", bossKilled);
		}
		
		// If current zombie kill count is bigger than previous save, save it
		if(PlayerPrefs.GetInt("maxZombieKilled") < zombieKilled){
		PlayerPrefs.SetInt("maxZombieKilled", zombieKilled);
		}
		
}

public void SaveCityBuilderState(){
}

public void Main () {}
			
}//PUBLIC CLASS ENDS!!!!!!!!!!!!!!!
