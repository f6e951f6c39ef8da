/*
 * Picks and swaps the background music for a level and triggers boss or horde fights. Awake
 * decides day or night from the saved level index and starts ambient music unless muted. Entering
 * the trigger once picks a fight, tells the zombie manager, and swaps the track, and timed
 * coroutines later restore the ambient music. The ambient field holds the live music object, and
 * lastAmbientName records which track belongs even while muted, so the Mute button can rebuild it.
 * The muteMusic pref is read fresh at each step, so muting mid-fight is respected.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class themeManager : MonoBehaviour
{
	
	private bool isDay = true;
	
	private bool MuteMusic;
	
	private int levelIndex = 1;
	private float levelIndexF = 1;
	private int levelIndexI = 1;
	
	private GameObject ambient;
	
	private GameObject bossHordeFightTrigger;
	
	public zombieManager myZombieManager;
	
	private bool alreadyEntered;
	
	private int randomVal;
	
	public Transform finalBossTrans1;
	public Transform finalBossTrans2;
	public Transform finalBossTrans3;
	
	private bool Debug = true;
	
	/// <summary>
	/// Name of the track that should be playing; it stays null until the first track is chosen.
	/// </summary>
	private string lastAmbientName;
	
	public virtual void Awake ()
	{
		//AUDIO
		if (PlayerPrefs.HasKey("Level Index") == true){
			levelIndex = PlayerPrefs.GetInt("Level Index");
			// Even levels count as day and odd levels as night: level 4 gives 2.0 <= 2, so day,
			// while level 3 gives 1.5 > 1, so night. Without a saved index the defaults keep level
			// 1 and day.
			levelIndexF = levelIndex * .5f;
			levelIndexI = (int)(levelIndex * .5f);
			if (levelIndexF <= levelIndexI){
				isDay = true;
			}else{
				isDay = false;
			}
		}
		
		// GetInt returns 0 for a missing key, so music plays on the first run.
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			StartAmbient();
		}
		
		if (gameObject.tag == "triggers" && Debug == true){
			print("THISS IS A FUCKING TRIGGER!!!!!");
		}
		
	}
	
	public virtual void Update ()
	{
		if (Input.GetButtonUp("Mute")){
			muteMusicOnOff();
		}
	}
	
	public virtual void muteMusicOnOff ()
	{
		if (Debug == true){
			print("MusicMute1:" + PlayerPrefs.GetInt("muteMusic"));
		}
		
		// Muting destroys the music object. Unmuting recreates it from lastAmbientName, or starts
		// the ambient track when nothing has played yet.
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			ambient.audio.volume = 0;
			Destroy(ambient);
			PlayerPrefs.SetInt("muteMusic", 1);
		}else{
			
			if (lastAmbientName == null || lastAmbientName == "Bgm ambient"){
				StartAmbient();
			}else if (lastAmbientName == "Bgm bossFight"){
				ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/bossFight", typeof(GameObject))) as GameObject;
			}else if (lastAmbientName == "Bgm hordeFight"){
				ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/hordeFight", typeof(GameObject))) as GameObject;
			}else if (lastAmbientName == "Bgm gameOver"){
				ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/gameOver", typeof(GameObject))) as GameObject;
			}
			PlayerPrefs.SetInt("muteMusic", 0);
			if (Debug == true){
				print("MusicMute2:" + PlayerPrefs.GetInt("muteMusic"));
			}
		}
	}
	
	public virtual void StartAmbient ()
	{
		if (isDay == true){
			ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/ambient1", typeof(GameObject))) as GameObject;
		}else{
			//play ambient 2
			ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/ambient2", typeof(GameObject))) as GameObject;
		}
		ambient.name = "Bgm ambient";
		lastAmbientName = "Bgm ambient";
	}
	
	public virtual IEnumerator playGameOver ()
	{
		// Plays the game-over track after two seconds, and the name is recorded even when muted.
		yield return new WaitForSeconds(2);
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			Destroy(ambient);
			ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/gameOver", typeof(GameObject))) as GameObject;
			ambient.name = "Bgm gameOver";
		}
		lastAmbientName = "Bgm gameOver";
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		// Runs only once per object, and only for a collider named player; other colliders leave
		// it armed.
		if (!(alreadyEntered)){
			yield return new WaitForSeconds(0);
			if (other.gameObject.name == "player"){
				alreadyEntered = true;
				// Seeding with the level index makes the same level repeat the same choice.
				// Random.Range with int bounds excludes the maximum, so randomVal is 1 or 2: 2
				// starts a boss fight and 1 a horde fight.
				Random.seed = levelIndex;
				randomVal = (int)Mathf.Round(Random.Range(1, 3));
				print("THEME MANAGER RANDOM VAL : " + randomVal);
				if (randomVal == 2){
					//bgm boss fight
					myZombieManager.StartCoroutine_Auto(myZombieManager.InstantiateBoss());
					
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						Destroy(ambient);
					}
					// Destroy takes effect at the end of the frame, so waiting a frame removes the
					// old music object before the new one is made.
					yield return new WaitForSeconds(0);
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/bossFight", typeof(GameObject))) as GameObject;
					}
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						ambient.name = "Bgm bossFight";
					}
					lastAmbientName = "Bgm bossFight";
				}else{
					//start horde fight
					
					myZombieManager.SetHordeFight(true);
					
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						Destroy(ambient);
					}
					
					yield return new WaitForSeconds(0);
					
					//60 sec + 5 sec per stage
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/hordeFight", typeof(GameObject))) as GameObject;
					}
					if (PlayerPrefs.GetInt("muteMusic") == 0){
						ambient.name = "Bgm hordeFight";
					}
					lastAmbientName = "Bgm hordeFight";
					// Level 3 gives 60 + 15 = 75 seconds before the horde ends and ambient music
					// resumes.
					StartCoroutine_Auto(StopHordeFight(60 + (levelIndex * 5)));
				}
			}
		}
	}
	
	public virtual IEnumerator SpawnBoss ()
	{
		
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			Destroy(ambient);
		}
		yield return new WaitForSeconds(0);
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			ambient = GameObject.Instantiate(Resources.Load("prefabs/sounds/bgm/bossFight", typeof(GameObject))) as GameObject;
		}
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			ambient.name = "Bgm bossFight";
		}
		lastAmbientName = "Bgm bossFight";
		// Both calls start InstantiateBoss as coroutines owned by the zombie manager.
		myZombieManager.StartCoroutine_Auto(myZombieManager.InstantiateBoss());
		myZombieManager.StartCoroutine_Auto(myZombieManager.InstantiateBoss());
	}
	
	public virtual IEnumerator StopHordeFight ( float secs )
	{
		yield return new WaitForSeconds(secs);
		myZombieManager.SetHordeFight(false);
		
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			Destroy(ambient);
		}
		yield return new WaitForSeconds(0);
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			StartAmbient();
		}
		// Set even while muted, so unmuting plays the ambient track.
		lastAmbientName = "Bgm ambient";
	}
	
	public virtual IEnumerator StopBossFight ( float secs )
	{
		yield return new WaitForSeconds(secs);
		// Clears the zombie manager's flag directly, whereas horde fights go through
		// SetHordeFight.
		myZombieManager.zombieBigFight = false;
		
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			Destroy(ambient);
		}
		yield return new WaitForSeconds(0);
		if (PlayerPrefs.GetInt("muteMusic") == 0){
			StartAmbient();
		}
		lastAmbientName = "Bgm ambient";
	}
	
	public virtual void Main ()
	{
	}
}
