using UnityEngine;

/// <summary>
/// A zombie that takes damage from bulletManager and reports its kill to the scene's zombieManager.
/// </summary>
[System.Serializable]
public class zombie : MonoBehaviour
{
	public bool playerSpotted;
	public bool zombieAlertThemAll;
	public bool gamePaused;
	
	public int zombieEnergy = 10;
	
	private bool zombieCanBloodSplat = true;
	
	/// <summary>
	/// The kill is reported once, the first time energy falls below 1.
	/// </summary>
	public virtual void DamageZombie (int damage)
	{
		bool wasAlive = zombieEnergy >= 1;
		zombieEnergy -= damage;
		if (wasAlive && zombieEnergy < 1)
			ReportKill(FindObjectOfType(typeof(zombieManager)) as zombieManager);
	}
	
	protected virtual void ReportKill (zombieManager manager)
	{
		manager.SetZombieKilled(1);
	}
	
	public virtual int GetZombieEnergy ()
	{
		return zombieEnergy;
	}
	
	public virtual bool GetZombieCanBloodSplat ()
	{
		return zombieCanBloodSplat;
	}
	
	public virtual void SetZombieCanBloodSplat (bool value)
	{
		zombieCanBloodSplat = value;
	}
	
	public virtual bool GetZombieBigFight ()
	{
		return (FindObjectOfType(typeof(zombieManager)) as zombieManager).GetZombieBigFight();
	}
	
	public virtual Transform GetZombieAttachHitZone ()
	{
		return transform;
	}
	
	public virtual Vector3 GetZombieAttachHitZoneFirePos ()
	{
		return transform.position;
	}
}
