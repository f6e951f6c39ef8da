/*
 * Changes the scene's fog and ambient lighting for a menu and puts them back afterwards.
 * StoreRenderSettings must run before SetRenderSettings; otherwise RestoreRenderSettings writes
 * the fields' default zeros and turns both colours black.
 */
using UnityEngine;

[System.Serializable]
public class RenderSettingsMenuChange : MonoBehaviour
{
	private float fogR;
	private float fogG;
	private float fogB;
	
	private float ambientR;
	private float ambientG;
	private float ambientB;
	
	public virtual void StoreRenderSettings ()
	{
		// Only red, green and blue are saved; alpha is never changed by Set or Restore.
		fogR = RenderSettings.fogColor.r;
		fogG = RenderSettings.fogColor.g;
		fogB = RenderSettings.fogColor.b;
		
		ambientR = RenderSettings.ambientLight.r;
		ambientG = RenderSettings.ambientLight.g;
		ambientB = RenderSettings.ambientLight.b;
	}
	
	public virtual void SetRenderSettings ()
	{
		var fogColor = RenderSettings.fogColor;
		fogColor.r = .75f;
		fogColor.g = .75f;
		fogColor.b = .75f;
		RenderSettings.fogColor = fogColor;
		
		var ambientLight = RenderSettings.ambientLight;
		ambientLight.r = .75f;
		ambientLight.g = .75f;
		ambientLight.b = .75f;
		RenderSettings.ambientLight = ambientLight;
		
		// Fog is turned off here, and RestoreRenderSettings always turns it on, whatever it was
		// before.
		RenderSettings.fog = false;
	}
	
	public virtual void RestoreRenderSettings ()
	{
		RenderSettings.fog = true;
		var fogColor = RenderSettings.fogColor;
		fogColor.r = fogR;
		fogColor.g = fogG;
		fogColor.b = fogB;
		RenderSettings.fogColor = fogColor;
		
		var ambientLight = RenderSettings.ambientLight;
		ambientLight.r = ambientR;
		ambientLight.g = ambientG;
		ambientLight.b = ambientB;
		RenderSettings.ambientLight = ambientLight;
	}
}
