/*
 * Tracks a touch button's pressed state and shows it through tint alpha: 0.5 at rest, 1 while
 * pressed and 0 when hidden. isActive starts false, so presses are ignored until SetIsActive(true)
 * is called. allowPress can be cleared directly or for a set time with AvoidAllowPress, and
 * GetIsPressed exposes the state for reading.
 */
using System.Collections;
using UnityEngine;

public class ButtonStates : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private MouseLookiPhone myMouseLook;

	private bool isPressed;

	private bool isActive;

	private bool DebugOn;

	private bool allowPress = true;

	private bool isPistol = true;

	/// <summary>
	/// No method here changes isOn, so GetIsOn returns true.
	/// </summary>
	private bool isOn = true;

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		this.SetButtonVisible(true);
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		if (this.isActive && this.allowPress)
		{
			this.isPressed = true;
			if (this.DebugOn)
			{
				Debug.Log(base.gameObject.name + " Began");
			}
			this.thisColor.a = 1f;
			this.thisObject.SetRGBA(this.thisColor);
		}
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		if (this.DebugOn)
		{
			Debug.Log(base.gameObject.name + " THIS SHIT IS AUTO-FIRING OOOOFFFFFFFFFFF");
		}
		// Release clears the press and dims the button regardless of isActive or allowPress, so a
		// press cannot stay set if a flag changes mid-touch.
		this.isPressed = false;
		if (this.DebugOn)
		{
			Debug.Log(base.gameObject.name + " Ended");
		}
		this.thisColor.a = 0.5f;
		this.thisObject.SetRGBA(this.thisColor);
	}

	public void SetPistol(bool mVal)
	{
		this.isPistol = mVal;
	}

	public void SetButtonVisible(bool mVal)
	{
		if (mVal)
		{
			if (this.isPressed)
			{
				this.thisColor.a = 1f;
				this.thisObject.SetRGBA(this.thisColor);
			}
			else
			{
				this.thisColor.a = 0.5f;
				this.thisObject.SetRGBA(this.thisColor);
			}
		}
		else
		{
			this.thisColor.a = 0f;
			this.thisObject.SetRGBA(this.thisColor);
		}
	}

	public void SetButtonBussy(bool mVal)
	{
		// Busy forces full alpha 1 whatever isPressed is. False returns to the resting 0.5, not to
		// hidden.
		if (mVal)
		{
			this.thisColor.a = 1f;
			this.thisObject.SetRGBA(this.thisColor);
		}
		else
		{
			this.thisColor.a = 0.5f;
			this.thisObject.SetRGBA(this.thisColor);
		}
	}

	public bool GetIsPressed()
	{
		return this.isPressed;
	}

	public bool GetIsOn()
	{
		return this.isOn;
	}

	/// <summary>
	/// Only the flag changes; the tint keeps its alpha until the next touch or visibility call.
	/// </summary>
	public void SetIsPressed(bool mVal)
	{
		this.isPressed = mVal;
	}

	public bool GetAllowPress()
	{
		return this.allowPress;
	}

	public void SetAllowPress(bool mVal)
	{
		this.allowPress = mVal;
	}

	public void SetIsActive(bool mVal)
	{
		this.isActive = mVal;
	}

	/// <summary>
	/// Blocks presses for waitTime seconds. Overlapping calls each start a timer, and the first one to
	/// finish turns presses back on.
	/// </summary>
	public void AvoidAllowPress(float waitTime)
	{
		this.allowPress = false;
		base.StartCoroutine(this.CustomWait(waitTime));
	}

	private IEnumerator CustomWait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.allowPress = true;
		yield break;
	}
}
