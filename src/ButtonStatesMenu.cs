/*
 * Opens the pause menu: a touch release calls PauseTheGame on the assigned ButtonsPauseManager,
 * and the tint alpha shows 1 while pressed and 0.75 after release.
 */
using UnityEngine;

public class ButtonStatesMenu : MonoBehaviour
{
	public ButtonsPauseManager myPauseManager;

	private GUIQuadObj thisObject;

	private Color thisColor;

	private MouseLookiPhone myMouseLook;

	private bool isPressed;

	private bool isAimDown;

	private bool isActive;

	private bool allowSwitch = true;

	public bool allowAim = true;

	private bool allowPress = true;

	public ButtonStatesMenu()
	{
	}

	private void Start()
	{
		// Start needs a GameObject named "thirdPersonCam"; if none exists, GameObject.Find returns
		// null and the GetComponent call throws.
		this.myMouseLook = (MouseLookiPhone)GameObject.Find("thirdPersonCam").GetComponent(typeof(MouseLookiPhone));
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
	}

	public bool GetAimState()
	{
		return this.isAimDown;
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		if (this.isActive)
		{
			if (this.allowPress)
			{
				Debug.Log(base.gameObject.name + " Began");
				if (!this.isPressed)
				{
					this.thisColor.a = 1f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = true;
		}
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		Debug.Log("OPEN MENU");
		if (this.isActive)
		{
			if (this.allowPress)
			{
				Debug.Log(base.gameObject.name + " Ended");
				if (this.isPressed)
				{
					this.thisColor.a = 0.75f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = false;
		}
		// PauseTheGame runs on every release, even while isActive is false (its default) or
		// presses are blocked. The flags only gate the tint change.
		this.myPauseManager.PauseTheGame();
	}
}
