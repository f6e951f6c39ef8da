/*
 * Component whose Update and Main are empty, so attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class prop : MonoBehaviour
{
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
