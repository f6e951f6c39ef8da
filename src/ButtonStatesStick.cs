/*
 * Moves a virtual thumbstick knob on screen. CustomUpdate takes the touch state and position and
 * places the GUIQuadObj at the finger, clamped to 53 units from the rest point (75,245). On
 * release it returns the knob to the rest point. The tint alpha is 1 while held and 0.5 once let
 * go.
 */
using System;
using UnityEngine;

public class ButtonStatesStick : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private MouseLookiPhone myMouseLook;

	private bool isPad;

	private bool isPressed;

	private Vector2 fingerCPos = new Vector2(75f, 245f);

	private Vector2 fingerSPos = new Vector2(75f, 245f);

	private Vector2 fingerDir = new Vector2(75f, 245f);

	private Vector3 fingerDirN = new Vector3(0f, 0f, 0f);

	public ButtonStatesStick()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		if (base.gameObject.name == "bPad" || base.gameObject.name == "bPadStick")
		{
			this.isPad = true;
		}
	}

	public void CustomUpdate(bool leftStickD, int posX, int posY)
	{
		if (leftStickD)
		{
			if (!this.isPressed)
			{
				Debug.Log(base.gameObject.name + " Begin");
				this.thisColor.a = 1f;
				this.thisObject.SetRGBA(this.thisColor);
				this.isPressed = true;
			}
			this.fingerCPos.x = posX;
			// Touch y is flipped against 305: posY 60 gives y 245, the rest height.
			this.fingerCPos.y = 305 - posY;
			this.fingerDir = this.fingerCPos - this.fingerSPos;
			// Within radius 53 the knob follows the finger exactly. Beyond it, the direction is
			// kept and the length is cut to 53.
			if (this.fingerDir.magnitude > 53f)
			{
				this.fingerDirN.x = this.fingerDir.x;
				this.fingerDirN.y = 0f;
				this.fingerDirN.z = this.fingerDir.y;
				this.fingerDirN.Normalize();
				// Both axes are scaled by 53; y uses dir.z*53, since dirN.y is 0.
				this.fingerCPos.x = this.fingerDirN.x * 53f;
				this.fingerCPos.y = this.fingerDirN.y + this.fingerDirN.z * 53f;
				// Example: a finger at (175,245) gives dir (1,0), so x = 53 + 75 = 128.
				this.fingerCPos.x = this.fingerCPos.x + this.fingerSPos.x;
				this.fingerCPos.y = this.fingerCPos.y + this.fingerSPos.y;
				this.thisObject.Location = this.fingerCPos;
			}
			else
			{
				this.thisObject.Location = this.fingerCPos;
			}
		}
		else
		{
			if (this.isPressed)
			{
				Debug.Log(base.gameObject.name + " Ended");
				this.thisColor.a = 0.5f;
				this.thisObject.SetRGBA(this.thisColor);
				this.isPressed = false;
			}
			this.thisObject.Location = this.fingerSPos;
		}
	}
}
