/*
 * Runs a back button on a GUIQuadObj whose tint alpha shows its state: 0.5 at rest, 0.9 while
 * pressed, 1 when busy and 0 when hidden. A press while active and allowed plays the attached
 * AudioSource. A release under those flags waits timeToWaitBeforeLoading seconds and loads
 * sceneToLoad, additively when ItIsAnAdditiveScene is set.
 */
using System.Collections;
using UnityEngine;

public class ButtonCharacterMenuBack : MonoBehaviour
{
	public bool ItIsAnAdditiveScene;

	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	private AudioSource audioSource;

	public int sceneToLoad = 2;

	public float timeToWaitBeforeLoading = 1f;

	public bool visibleOnStart = true;

	private bool allowPress = true;

	private bool isActive = true;

	public ButtonCharacterMenuBack()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		this.SetButtonVisible(this.visibleOnStart);
		// Repeats the alpha SetButtonVisible just chose, as isPressed is still false here.
		this.thisColor.a = this.visibleOnStart ? 0.5f : 0f;
		this.thisObject.SetRGBA(this.thisColor);
		// This class never assigns a clip to the AudioSource, so it plays whatever clip the source
		// was set up with.
		this.audioSource = base.audio;
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		if (this.isActive)
		{
			if (this.allowPress)
			{
				this.audioSource.Play();
				Debug.Log(base.gameObject.name + " Began");
				if (!this.isPressed)
				{
					this.thisColor.a = 0.9f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = true;
		}
	}

	private IEnumerator onGUIUp(TouchWrapper pTouch)
	{
		if (this.isActive)
		{
			if (this.allowPress)
			{
				Debug.Log(base.gameObject.name + " Ended");
				if (this.isPressed)
				{
					this.thisColor.a = 0.5f;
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
		// The wait counts scaled time. Time.timeScale is not reset before loading, so any changed
		// scale carries into the next scene.
		yield return new WaitForSeconds(this.timeToWaitBeforeLoading);
		this.allowPress = true;
		if (this.ItIsAnAdditiveScene)
		{
			// LoadLevelAdditive keeps the current scene's objects and adds the new scene's.
			// LoadLevel replaces them.
			Application.LoadLevelAdditive(this.sceneToLoad);
		}
		else
		{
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
				this.thisColor.a = 0.9f;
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

	public void SetIsActive(bool mVal)
	{
		this.isActive = mVal;
	}

	public void AvoidAllowPress(float waitTime)
	{
		// Overlapping calls each start a timer, and the first to end turns presses back on.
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
