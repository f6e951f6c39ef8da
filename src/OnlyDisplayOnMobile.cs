/*
 * Logs the requested flag and then one line for each Renderer and each GUIText found on this
 * object and its children, running once from Start with the flag set to true.
 */
using UnityEngine;

[System.Serializable]
public class OnlyDisplayOnMobile : MonoBehaviour
{
	public virtual void Start ()
	{	
		SetRenderersEnabled(true);
	}
	
	public virtual void SetRenderersEnabled (bool use)
	{
		Debug.Log("ENABLED:"+use);
		var renderers = gameObject.GetComponentsInChildren(typeof(Renderer));
		if (null != renderers)
		{
			foreach(Renderer g in renderers)
				Debug.Log("   Disabled");
		}
		var guiTexts = gameObject.GetComponentsInChildren(typeof(GUIText));
		if (null != guiTexts)
		{
			foreach(GUIText g in guiTexts)
				Debug.Log("   Disabled");
		}
	}
}
