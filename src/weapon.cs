/*
 * Holds per-clip and total ammunition counts as public fields, defaulting to 30 and 300.
 */
using UnityEngine;

[System.Serializable]
public class weapon : MonoBehaviour
{
	
	public int bulletsPerClip = 30;
	
	public int totalAmmo = 300;
	
	public virtual void Start ()
	{
		if (name == "9mmP"){
			
		}
		if (name == "desertEagleP"){
			
		}
	}
	
	public virtual void Main ()
	{
	}
}
