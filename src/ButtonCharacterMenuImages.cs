/*
 * Shows one of four text images and sets a difficulty caption whenever this button is touched. The
 * choice follows playerTextToShow: 1 gives Hard, 2 Very Hard, 3 Easy, and any other value Normal.
 * Awake shows only TextImage3 before any touch but leaves the caption as it is. The button's tint
 * alpha is 0.8 at rest and 0.95 while pressed.
 */
using UnityEngine;

public class ButtonCharacterMenuImages : MonoBehaviour
{
	public GameObject TextImage1;

	public GameObject TextImage2;

	public GameObject TextImage3;

	public GameObject TextImage4;

	public GUIText gameDifficultyText;

	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	private AudioSource audioSource;

	public int playerTextToShow = 1;

	/// <summary>
	/// No method in this class changes allowPress or isActive, so both stay true.
	/// </summary>
	private bool allowPress = true;

	private bool isActive = true;

	public ButtonCharacterMenuImages()
	{
	}

	private void Awake()
	{
		this.TextImage1.SetActiveRecursively(false);
		this.TextImage2.SetActiveRecursively(false);
		this.TextImage3.SetActiveRecursively(true);
		this.TextImage4.SetActiveRecursively(false);
	}

	private void Start()
	{
		// A GUIQuadObj on this GameObject and an attached AudioSource are both needed before the
		// first touch.
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		this.thisColor.a = 0.8f;
		this.thisObject.SetRGBA(this.thisColor);
		this.audioSource = base.audio;
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		// The sound and the image swap run on every press. The flags gate only the tint and
		// isPressed.
		this.audioSource.Play();
		if (this.isActive)
		{
			if (this.allowPress)
			{
				Debug.Log(base.gameObject.name + " Began");
				if (!this.isPressed)
				{
					this.thisColor.a = 0.95f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = true;
		}
		// Only the selected image is active afterwards. For example, playerTextToShow = 5 falls
		// through to TextImage4 and the Normal caption.
		if (this.playerTextToShow == 1)
		{
			this.TextImage1.SetActiveRecursively(true);
			this.TextImage2.SetActiveRecursively(false);
			this.TextImage3.SetActiveRecursively(false);
			this.TextImage4.SetActiveRecursively(false);
			this.gameDifficultyText.text = "Game difficulty : Hard.";
		}
		else
		{
			if (this.playerTextToShow == 2)
			{
				this.TextImage1.SetActiveRecursively(false);
				this.TextImage2.SetActiveRecursively(true);
				this.TextImage3.SetActiveRecursively(false);
				this.TextImage4.SetActiveRecursively(false);
				this.gameDifficultyText.text = "Game difficulty : Very Hard.";
			}
			else
			{
				if (this.playerTextToShow == 3)
				{
					this.TextImage1.SetActiveRecursively(false);
					this.TextImage2.SetActiveRecursively(false);
					this.TextImage3.SetActiveRecursively(true);
					this.TextImage4.SetActiveRecursively(false);
					this.gameDifficultyText.text = "Game difficulty : Easy.";
				}
				else
				{
					this.TextImage1.SetActiveRecursively(false);
					this.TextImage2.SetActiveRecursively(false);
					this.TextImage3.SetActiveRecursively(false);
					this.TextImage4.SetActiveRecursively(true);
					this.gameDifficultyText.text = "Game difficulty : Normal.";
				}
			}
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
					this.thisColor.a = 0.8f;
					this.thisObject.SetRGBA(this.thisColor);
				}
			}
			this.isPressed = false;
		}
	}
}
