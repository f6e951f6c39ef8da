using UnityEngine;

/// <summary>
/// Pauses the game for the pause button: stops time and pauses every zombie.
/// </summary>
public class ButtonsPauseManager : MonoBehaviour
{
	public zombieManager myZombieManager;

	public void PauseTheGame()
	{
		Time.timeScale = 0f;
		this.myZombieManager.PauseAllZombies();
	}
}
