using UnityEngine;

/// <summary>
/// The player's character on the object named "player": which character was picked and its energy.
/// </summary>
[System.Serializable]
public class player : MonoBehaviour
{
	private int playerEnergy;
	
	/// <summary>
	/// Energy starts full.
	/// </summary>
	public virtual void Awake ()
	{
		playerEnergy = GetPlayerTopEnergy();
	}
	
	public virtual int GetPlayerIndex ()
	{
		return PlayerPrefs.GetInt("playerIndex");
	}
	
	/// <summary>
	/// The saved top energy, 100 until playerManager writes it.
	/// </summary>
	public virtual int GetPlayerTopEnergy ()
	{
		return PlayerPrefs.GetInt("playerEnergy", 100);
	}
	
	public virtual int GetPlayerEnergy ()
	{
		return playerEnergy;
	}
}
