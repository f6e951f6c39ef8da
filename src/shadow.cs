/*
 * Keeps a shadow object under its parent. At start it detaches and fixes its rotation, then each
 * frame it copies the parent's position at height 0.8.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shadow : MonoBehaviour
{
	
	private Transform myTransform;
	
	private Transform myParentTransform;
	
	private Vector3 shadowRotation = new Vector3(270, 270, 0);
	
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0);
		myTransform = transform;
		myParentTransform = myTransform.parent.transform;
		// Unparenting stops the parent's rotation from turning the shadow.
		myTransform.parent = null;
		myTransform.eulerAngles = shadowRotation;
	}
	
	public virtual void Update ()
	{
		if (myParentTransform){
			myTransform.position = myParentTransform.position;
			var pos = myTransform.position;
			pos.y = 0.8f;
			myTransform.position = pos;
		}
	}
	
	public virtual void Main ()
	{
	}
}
