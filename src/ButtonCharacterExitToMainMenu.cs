/*
 * Runs a touch button that shows its state through the tint alpha of its GUIQuadObj: 0.85 at rest,
 * 1 while pressed and 0 when hidden. A release while active and allowed waits
 * timeToWaitBeforeLoading seconds, sets the time scale to 1 and loads sceneToLoad, additively when
 * ItIsAnAdditiveScene is set. Setters let other scripts hide, block or deactivate it.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterExitToMainMenu : MonoBehaviour
{
	public bool ItIsAnAdditiveScene;

	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	public int sceneToLoad = 2;

	public float timeToWaitBeforeLoading = 1f;

	public bool visibleOnStart = true;

	private bool allowPress = true;

	private bool isActive = true;

	public ButtonCharacterExitToMainMenu()
	{
	}

	private void Start()
	{
		// Every tint change below goes through thisObject, so a GUIQuadObj must sit on this same
		// GameObject.
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		this.SetButtonVisible(this.visibleOnStart);
		// This repeats the alpha SetButtonVisible just picked, since isPressed is still false at
		// Start.
		this.thisColor.a = this.visibleOnStart ? 0.85f : 0f;
		this.thisObject.SetRGBA(this.thisColor);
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

	private IEnumerator onGUIUp(TouchWrapper pTouch)
	{
		Debug.Log("EXIT PRESSED!");
		if (this.isActive)
		{
			if (this.allowPress)
			{
				Debug.Log(base.gameObject.name + " Ended");
				if (this.isPressed)
				{
					this.thisColor.a = 0.85f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = false;
		}
		// The scene loads only for a release while the button is active and presses are allowed.
		if (!this.isActive || !this.allowPress)
		{
			yield break;
		}
		// The wait counts scaled time, so at a time scale of 0.5 one second here lasts two real
		// seconds.
		yield return new WaitForSeconds(this.timeToWaitBeforeLoading);
		this.allowPress = true;
		if (this.ItIsAnAdditiveScene)
		{
			// Time.timeScale is global and survives a scene load, so it is reset here before
			// either kind of load.
			Time.timeScale = 1f;
			Application.LoadLevelAdditive(this.sceneToLoad);
		}
		else
		{
			Time.timeScale = 1f;
			Application.LoadLevel(this.sceneToLoad);
		}
		yield break;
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
				this.thisColor.a = 0.85f;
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
			this.thisColor.a = 0.85f;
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

	public void SetIsActive(bool mVal)
	{
		this.isActive = mVal;
	}

	/// <summary>
	/// Overlapping calls each start a timer, and whichever ends first turns presses back on.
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

	private void ResetTheGame()
	{
	}
}
