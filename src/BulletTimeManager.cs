/*
 * Slows the global time scale to 0.5 for a timed stretch when allowed, then puts it back to 1.
 */
using System.Collections;
using UnityEngine;

public class BulletTimeManager : MonoBehaviour
{
	public bool allow;

	public float bulletTimeScale = 1f;

	public float customWaitTime = 1f;

	private bool DebugOn;

	public BulletTimeManager()
	{
	}

	public void StartBulletTime()
	{
		if (this.allow)
		{
			this.allow = false;
			this.bulletTimeScale = 0.5f;
			base.StartCoroutine(this.CustomWait(15f));
			if (this.DebugOn)
			{
				Debug.Log("StartBulletTime");
			}
		}
	}

	private IEnumerator CustomWait(float waitTime)
	{
		Time.timeScale = this.bulletTimeScale;
		// WaitForSeconds counts scaled time, so the 15-second wait lasts about 30 real seconds at
		// scale 0.5.
		yield return new WaitForSeconds(waitTime);
		this.bulletTimeScale = 1f;
		Time.timeScale = 1f;
		yield break;
	}
}
