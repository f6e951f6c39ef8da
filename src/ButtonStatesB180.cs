/*
 * Tracks whether a touch button is held and shows that through tint alpha: 0.5 at rest, 1 pressed,
 * 0 hidden. Only an object named exactly "b180" sets its alpha at Start.
 */
using System.Collections;
using UnityEngine;

public class ButtonStatesB180 : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	private bool allowPress = true;

	public ButtonStatesB180()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		// Other objects keep the tint alpha read from the GUIQuadObj until SetButtonVisible or
		// SetButtonBussy is called.
		if (base.gameObject.name == "b180")
		{
			this.SetButtonVisible(true);
		}
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		// The touch handlers change only the flag, not the tint, so the alpha updates on the next
		// SetButtonVisible call.
		this.isPressed = true;
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		this.isPressed = false;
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

	public void SetAllowPress(bool mVal)
	{
		this.allowPress = mVal;
	}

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
