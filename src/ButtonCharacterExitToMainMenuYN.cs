/*
 * Opens the exit confirmation prompt. Start caches the quad and audio source, and it must run
 * before any touch because both handlers use them. A touch plays menuBack and raises alpha to 1. A
 * release while active and allowed drops alpha back to 0.85 and activates the yes and no objects.
 * AvoidAllowPress blocks presses for a set time through CustomWait.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Opens the exit confirmation by activating the yes and no objects and clearing their Flip.
/// </summary>
public class ButtonCharacterExitToMainMenuYN : MonoBehaviour
{
	public GameObject yesButton;

	public GameObject noButton;

	public GUIQuadObj yesButtonGui;

	public GUIQuadObj noButtonGui;

	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	public AudioClip menuBack;

	private AudioSource audioSource;

	public bool visibleOnStart = true;

	private bool allowPress = true;

	private bool isActive = true;

	public ButtonCharacterExitToMainMenuYN()
	{
	}

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		// Alpha changes go through this copy of Tint, so the quad's RGB is kept.
		this.thisColor = this.thisObject.Tint;
		this.SetButtonVisible(this.visibleOnStart);
		this.thisColor.a = this.visibleOnStart ? 0.85f : 0f;
		this.thisObject.SetRGBA(this.thisColor);
		// An AudioSource must be on the same object, and menuBack becomes its clip.
		this.audioSource = base.audio;
		this.audioSource.clip = this.menuBack;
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
					this.thisColor.a = 1f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			// This is recorded even while presses are blocked.
			this.isPressed = true;
		}
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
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
		// Only a release while active and allowed opens the prompt.
		if (!this.isActive || !this.allowPress)
		{
			return;
		}
		// Passing true activates each object and all of its children.
		this.yesButton.SetActiveRecursively(true);
		this.noButton.SetActiveRecursively(true);
		// The no handler sets these back to true when it closes the prompt.
		this.yesButtonGui.Flip = false;
		this.noButtonGui.Flip = false;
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

	public void AvoidAllowPress(float waitTime)
	{
		// Each call starts its own timer, so with overlapping calls the shortest wait ends the
		// block.
		this.allowPress = false;
		base.StartCoroutine(this.CustomWait(waitTime));
	}

	private IEnumerator CustomWait(float waitTime)
	{
		// The wait counts scaled time, so with timeScale at 0 presses stay blocked.
		yield return new WaitForSeconds(waitTime);
		this.allowPress = true;
		yield break;
	}

	private void ResetTheGame()
	{
	}
}
