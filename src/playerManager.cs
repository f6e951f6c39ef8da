/*
 * Loads player tuning values from PlayerPrefs and writes the default back for any key not yet
 * saved. Start waits a frame and then looks up the player component on the scene object named
 * player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerManager : MonoBehaviour
{
	
	private player mPlayer;
	
	private int mPlayerIndex = 1;
	
	private float playerSpeed = .2f;
	private int playerEnergy = 100;
	private int playerFiringDamage = 3;
	private float playerReloadSpeed = 1f;
	
	public virtual IEnumerator Start ()
	{
		// Waits a frame before searching by name for the object called player.
		yield return new WaitForSeconds(0);
		mPlayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
	}
	
	public virtual void LoadPlayerPrefs ()
	{
		if (PlayerPrefs.HasKey("playerSpeed") == true){
			playerSpeed = PlayerPrefs.GetFloat("playerSpeed");
		}else{
			PlayerPrefs.SetFloat("playerSpeed", playerSpeed);
		}
		
		if(PlayerPrefs.HasKey("playerEnergy") == true){
			playerEnergy = PlayerPrefs.GetInt("playerEnergy");
		}else{
			PlayerPrefs.SetInt("playerEnergy", playerEnergy);
		}
		
		if (PlayerPrefs.HasKey("playerFiringDamage") == true){
			playerFiringDamage = PlayerPrefs.GetInt("playerFiringDamage");
		}else{
			PlayerPrefs.SetInt("playerFiringDamage", playerFiringDamage);
		}
		
		// Reload speed is saved and read as an integer, so the default 1f is stored as 1 and any
		// fraction is dropped.
		if (PlayerPrefs.HasKey("playerReloadSpeed") == true){
			playerReloadSpeed = PlayerPrefs.GetInt("playerReloadSpeed");
		}else{
			PlayerPrefs.SetInt("playerReloadSpeed", (int)playerReloadSpeed);
		}
	}
	
	public virtual void Main ()
	{
		Invoke("LoadPlayerPrefs", 0);
	}
}
