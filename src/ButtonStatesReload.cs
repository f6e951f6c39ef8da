/*
 * Runs a reload button that, once touched while allowReload is true, stays pressed for
 * customWaitTime seconds and then clears itself. Update redraws the tint every frame: alpha 0
 * while hideReload is set, otherwise 1 when pressed and 0.5 at rest.
 */
using System.Collections;
using UnityEngine;

public class ButtonStatesReload : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private MouseLookiPhone myMouseLook;

	private bool isPressed;

	public bool allowReload;

	private float customWaitTime = 1f;

	public bool hideReload = true;

	public ButtonStatesReload()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		if (this.hideReload)
		{
			this.thisColor.a = 0f;
			this.thisObject.SetRGBA(this.thisColor);
		}
	}

	private void Update()
	{
		if (this.hideReload)
		{
			this.thisColor.a = 0f;
			this.thisObject.SetRGBA(this.thisColor);
		}
		else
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
	}

	public bool GetIsPressed()
	{
		return this.isPressed;
	}

	/// <summary>
	/// Takes effect on the next press; a wait already running keeps the time it started with.
	/// </summary>
	public void SetCustomWaitTime(float valor)
	{
		this.customWaitTime = valor;
	}

	public void SetIsPressed(bool valor)
	{
		this.isPressed = valor;
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		if (this.allowReload)
		{
			Debug.Log(base.gameObject.name + " Began");
			// A touch during the wait is ignored, so only one timer runs at a time. Releasing
			// early does not end the press.
			if (!this.isPressed)
			{
				this.isPressed = true;
				base.StartCoroutine(this.CustomWait(this.customWaitTime));
			}
		}
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		if (this.allowReload)
		{
			Debug.Log(base.gameObject.name + " Ended");
		}
	}

	private IEnumerator CustomWait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.isPressed = false;
		yield break;
	}
}
