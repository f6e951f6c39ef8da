/*
 * Loads the scene at build index 11 as soon as it starts.
 */
using UnityEngine;

[System.Serializable]
public class PreLogo : MonoBehaviour
{
	public virtual void Start ()
	{
		Application.LoadLevel(11);
	}
}
