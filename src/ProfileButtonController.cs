/*
 * Edits a profile of name, email and zip, kept in PlayerPrefs under "Profile " plus the field
 * name. Awake loads saved values into two copies: the originals, which Back restores, and the new
 * values, which OnGUI binds to editable text areas. Update polls the buttons: field buttons play a
 * sound and record which field was last chosen, Next saves the edited values and Back saves the
 * originals. UpdateProfile is the single write path, updating PlayerPrefs, the label and the
 * sound.
 */
using UnityEngine;

[System.Serializable]
public class ProfileButtonController : MonoBehaviour
{
	public GUIText nameText;
	public GUIText emailText;
	public GUIText zipText;
	
	public ButtonCheatMenuOpenKeyboard nameButton;
	public ButtonCheatMenuOpenKeyboard emailButton;
	public ButtonCheatMenuOpenKeyboard zipButton;
	public ButtonCharacterMenuBack backButton;
	public ButtonCharacterMenuBack nextButton;
	
	public AudioClip menuAccept;
	public AudioClip valid;
	public AudioClip invalid;
	private string originalNameText;
	private string originalEmailText;
	private string originalZipText;
	
	private string newNameText;
	private string newEmailText;
	private string newZipText;
	
	private string lastPressed;
	private AudioSource audioSource;
	
	private string cheatTextBak;
	private bool playedOnce;
	
	private bool isDemo;
	
	private bool iWhatEverythingToggled;
	
	/// <summary>
	/// Non-null defaults let Awake skip missing keys and still build labels from empty strings.
	/// </summary>
	public ProfileButtonController()
	{
		originalNameText = string.Empty;
		originalEmailText = string.Empty;
		originalZipText = string.Empty;
		
		newNameText = string.Empty;
		newEmailText = string.Empty;
		newZipText = string.Empty;
		
		lastPressed = string.Empty;
		cheatTextBak = "Cheat code.";
		
		iWhatEverythingToggled = true;
	}
	
	public virtual void Awake ()
	{
		if(PlayerPrefs.HasKey("Profile Name"))
		{
			originalNameText = PlayerPrefs.GetString("Profile Name");
			newNameText = originalNameText;
		}
		if(PlayerPrefs.HasKey("Profile Email"))
		{
			originalEmailText = PlayerPrefs.GetString("Profile Email");
			newEmailText = originalEmailText;
		}
		if(PlayerPrefs.HasKey("Profile Zip"))
		{
			originalZipText = PlayerPrefs.GetString("Profile Zip");
			newZipText = originalZipText;
		}
		
		nameText.text = "Name: "+originalNameText;
		emailText.text = "Email: "+originalEmailText;
		zipText.text = "Zip: "+originalZipText+"\n\n*Name (Handle) is Required";
		
		// On a 480-pixel-wide screen the zip label shows only the required-name note, without the
		// stored zip.
		if(Screen.width == 480)
		{
			zipText.pixelOffset = new Vector2(-281,-153);
			zipText.text = "\n\n*Name (Handle) is Required";
		}
		
		// The sound source is this object's own AudioSource, used by OpenKeyboard and
		// UpdateProfile.
		audioSource = audio;
		
		if(isDemo == false && PlayerPrefs.GetInt("demoMode") == 1)
			isDemo = true;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if(nameButton.GetIsPressed())
		{
			OpenKeyboard(newNameText);
			nameButton.SetIsPressed(false);
			lastPressed = "Name";
		}
		
		if(emailButton.GetIsPressed())
		{
			OpenKeyboard(newEmailText);
			emailButton.SetIsPressed(false);
			lastPressed = "Email";
		}
		
		if(zipButton.GetIsPressed())
		{
			OpenKeyboard(newZipText);
			zipButton.SetIsPressed(false);
			lastPressed = "Zip";
		}
		
		if(nextButton.GetIsPressed())
		{
			UpdateProfile(newNameText,"Name");
			UpdateProfile(newEmailText,"Email");
			UpdateProfile(newZipText,"Zip");
		}
		if(backButton.GetIsPressed())
		{
			UpdateProfile(originalNameText,"Name");
			UpdateProfile(originalEmailText,"Email");
			UpdateProfile(originalZipText,"Zip");
		}
	}
	
	/// <summary>
	/// Each text area starts at 31% of screen width and is half the width wide, with height taken
	/// from width as well. For example, on 800x480 the name box is at (248, 120) and is 400 by 48.
	/// </summary>
	public virtual void OnGUI ()
	{
		var screenWidth = Screen.width;
		var screenHeight = Screen.height;
		newNameText = GUI.TextArea(new Rect(screenWidth*.31f, screenHeight*.25f, screenWidth*.5f, screenWidth*.06f), newNameText);
		newEmailText = GUI.TextArea(new Rect(screenWidth*.31f, screenHeight*.4f, screenWidth*.5f, screenWidth*.06f), newEmailText);
		newZipText = GUI.TextArea(new Rect(screenWidth*.31f, screenHeight*.56f, screenWidth*.5f, screenWidth*.06f), newZipText);
		
		// The labels are moved every GUI pass, with x based on screen height. For example, a
		// height of 480 gives x = -530, and the name label gets y = -134.4.
		zipText.pixelOffset = new Vector2(0-Screen.height-50,(0-Screen.height)*.5f);
		nameText.pixelOffset = new Vector2(0-Screen.height-50,(0-Screen.height)*.28f);
		emailText.pixelOffset = new Vector2(0-Screen.height-50,(0-Screen.height)*.4f);
		
		// Return or a typed newline commits the field, with the newline removed wherever it was
		// typed.
		if(Input.GetKeyUp(KeyCode.Return) || (newNameText != string.Empty && newNameText.Contains("\n")))
		{
			if(newNameText.Contains("\n"))
				newNameText = newNameText.Replace("\n","");
			UpdateProfile(newNameText,"Name");
		}
		// Each field checks Return on its own, so one Return press saves all three fields in the
		// same pass.
		if(Input.GetKeyUp(KeyCode.Return) || (newEmailText != string.Empty && newEmailText.Contains("\n")))
		{
			if(newEmailText.Contains("\n"))
				newEmailText = newEmailText.Replace("\n","");
			UpdateProfile(newEmailText,"Email");
		}
		if(Input.GetKeyUp(KeyCode.Return) || (newZipText != string.Empty && newZipText.Contains("\n")))
		{
			if(newZipText.Contains("\n"))
				newZipText = newZipText.Replace("\n","");
			UpdateProfile(newZipText,"Zip");
		}
	}
	
	/// <summary>
	/// Plays the accept clip and sets playedOnce; the text passed in is not read here.
	/// </summary>
	public virtual void OpenKeyboard (string withText)
	{
		playedOnce = true;
		audioSource.clip = menuAccept;
		audioSource.Play();
	}
	
	/// <summary>
	/// Writes the value even if it is empty, then shows it on the matching label. It plays the
	/// source's current clip, which is menuAccept once a field button has been pressed, and only if
	/// nothing is already playing.
	/// </summary>
	public virtual void UpdateProfile (string value, string param)
	{
		PlayerPrefs.SetString("Profile "+param,value);
		if(param == "Name")
			nameText.text = "Saved Name as: "+value;
		if(param == "Email")
			emailText.text = "Saved Email as: "+value;
		if(param == "Zip")
			zipText.text = "Saved Zip as: "+value;
		if(!audioSource.isPlaying)
			audioSource.Play();
	}
}
