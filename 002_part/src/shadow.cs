using UnityEngine;
using System.Collections;

[System.Serializable]
public class shadow : MonoBehaviour
{
	
	private Transform myTransform;
	
	private Transform myParentTransform;
	
	private Vector3 shadowRotation = new Vector3(270, 270, 0);
	
	/// <summary>
	/// Waits a frame before detaching from the owner.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0);
		myTransform = transform;
		myParentTransform = myTransform.parent.transform;
		// Unparented so the owner's rotation never turns the shadow. The rotation is set only
		// once, here.
		myTransform.parent = null;
		myTransform.eulerAngles = shadowRotation;
	}
	
	public virtual void Update ()
	{
		// Unity reports a destroyed owner as false, so the shadow stops following it.
		if (myParentTransform){
			myTransform.position = myParentTransform.position;
			var y01 = 0.8f;
			var _pos01 = myTransform.position;
			// Keeps the shadow at a fixed height of 0.8.
			_pos01.y = y01;
			myTransform.position = _pos01;
		}
	}
	
	public virtual void Main ()
	{
	}
}
