using UnityEngine;

/// <summary>
/// The boss: a zombie whose kill counts as a boss kill.
/// </summary>
[System.Serializable]
public class boss : zombie
{
	protected override void ReportKill (zombieManager manager)
	{
		manager.SetBossKilled(1);
	}
}
