/*
 * Turns a touch button into an aim toggle: each new press flips isAimDown and the tint alpha
 * between 1 (aiming) and 0.5, and GetAimState reports the current state.
 */
using UnityEngine;

public class ButtonStatesAim : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	private bool isAimDown;

	private bool allowSwitch = true;

	public bool allowAim = true;

	public ButtonStatesAim()
	{
	}

	private void Start()
	{
		Debug.Log("startbuttonaim");
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
	}

	public bool GetAimState()
	{
		return this.isAimDown;
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		// isPressed blocks repeats, so one touch toggles once until onGUIUp clears it. With
		// allowAim false, presses are ignored and the aim state stays as it is.
		if (this.allowAim && !this.isPressed)
		{
			this.isPressed = true;
			if (this.allowSwitch)
			{
				Debug.Log(base.gameObject.name + " On");
				this.thisColor.a = 1f;
				this.thisObject.SetRGBA(this.thisColor);
				this.allowSwitch = false;
				this.isAimDown = true;
			}
			else
			{
				Debug.Log(base.gameObject.name + " Off");
				this.thisColor.a = 0.5f;
				this.thisObject.SetRGBA(this.thisColor);
				this.allowSwitch = true;
				this.isAimDown = false;
			}
		}
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		this.isPressed = false;
	}
}
