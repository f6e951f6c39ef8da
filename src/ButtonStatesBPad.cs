/*
 * Fetches the GUIQuadObj on its own GameObject at Start and does nothing each frame.
 */
using UnityEngine;

public class ButtonStatesBPad : MonoBehaviour
{
	private GUIQuadObj thisObject;

	public ButtonStatesBPad()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
	}

	private void Update()
	{
	}
}
