/*
 * Shows text from a TextAsset in an IMGUI window that the user can scroll by dragging one finger.
 * The text keeps coasting after release, resists being pulled past either end, can drift upward on
 * its own, and shows a small thumb indicator while it moves. Update owns all scroll state: it
 * turns touch motion or coasting into scrollVector. OnGUI and CreateWindow only read scrollVector
 * to place the label and the thumb. Start sets the scroll limits and sizes the window to the
 * screen.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class StartSkrollin : MonoBehaviour {

	public GUISkin gSkin;

	public GUIStyle WindowGuiStyle;

	public TextAsset introTextAsset;

	public TextAsset textAssetToDisplay;

	private string introText;
	private string textToDisplay;
	private string windowText;
	
	public Texture2D iconVector;

	public Texture2D backGroundTexture;

	public bool useBackgroundTexture =  true;

	public Rect backgroundWindowRect = new Rect(0,0,480,320 );

	//the higher the value, the bouncier the margins are
	public float marginSpringiness;


	//the higher the value, the faster 
	public float touchSpeed;
	
	//the higher the value, the quicker it glides to a halt
	public float coastSpeed;

	public bool autoScrollText = true;

	public float autoScrollTextSpeed = 0.5f;

	
	public float scrollMargin;
	public float scrollVector;

	private float scrollMin;
	private float scrollMax;

	
	private float resistance;
	private float marginPressure=0;

	private float deltaY = 0;
	private float startTime;

	private bool hazSkrollin = false;
	private bool izSkrollin = false;

	private float startingScrollPoint;
	
	public float maxScrollSize; //set this to the z-point where the first words are rendered
	public float textMarging =  0;
	public Rect textWindowRect;
	
	private Rect createdWindow;
	
	private Rect windowRect;
	
	// Use this for initialization
	public void Awake () {
		deltaY=0;
		hazSkrollin = false;
	}

	public void Start () {
		
		textToDisplay = textAssetToDisplay.text;
		hazSkrollin = true;
		
		// startingScrollPoint is never assigned here, so it stays 0. The text therefore starts at
		// the window top, scrollMax is 0, and the label can rise to -maxScrollSize.
		scrollMax = startingScrollPoint;
		scrollVector = startingScrollPoint;
		scrollMin = maxScrollSize;
		windowText = textToDisplay;
		
		windowRect = textWindowRect;
		windowRect.width = Screen.width*0.98f;
		windowRect.height = Screen.height*0.82f;
		windowRect.x = 10;
		windowRect.y = 10;
		
		
	}
	
	public void SetWindowText(string newText) {
		windowText =  newText;
	}

	public void OnGUI () {
		if (gSkin)
			GUI.skin = gSkin;
		else
			Debug.Log("StartMenuGUI: GUI Skin object is missing!");
		
		if (useBackgroundTexture)
			GUI.DrawTexture(backgroundWindowRect,backGroundTexture);
		
		createdWindow = GUI.Window(0, windowRect,CreateWindow,"");
		
		if (izSkrollin) {
			GUIStyle scrollBarStyle = new GUIStyle();	
			scrollBarStyle.normal.background = iconVector;
			
			// Maps the scroll range onto the window height minus the 25-pixel thumb. With
			// scrollMin 1000 and a height of 525 the divisor is 2, so a scrollVector of -500
			// places the thumb 250 pixels down.
			Vector2 linePosition = new Vector2(windowRect.x+windowRect.width-13,windowRect.y-scrollVector/(scrollMin/(windowRect.height-25)));
			
			
			// These two clamps keep the thumb inside the window while the text is pulled past
			// either end.
			if (linePosition.y < scrollMax+windowRect.y) {
				linePosition.y = scrollMax+windowRect.y;
			}
			
			if (linePosition.y > windowRect.y+windowRect.height-25) {
				linePosition.y = windowRect.y+windowRect.height-25;
			}
			

			GUI.Button(new Rect(linePosition.x,linePosition.y,12,25),"",scrollBarStyle);
		}
	}
	

	
	public void CreateWindow (int windowID) 
	{
		// The label's top follows scrollVector, and its height is maxScrollSize, so it slides
		// inside the window.
		GUI.Label(new Rect(textMarging, scrollVector,windowRect.width-(textMarging*2), scrollMin),  windowText,WindowGuiStyle);
	}
	
	
	public void Update() {
		if (hazSkrollin) {

			
			float lastScrollPos = scrollVector;
			
			resistance = 1.0f;
			marginPressure = 0;
			//stretch
			if (scrollVector>=scrollMax) {
				//text margin is limited;
				resistance = Mathf.Lerp(1.0f,0,Mathf.Abs((Mathf.Abs(scrollVector) - scrollMax)/scrollMargin));
				// Overshoot past the upper limit lowers resistance linearly. With scrollMax 0 and
				// scrollMargin 100, a scrollVector of 50 gives resistance 0.5, so drags move at
				// half speed. After release, a marginPressure of -0.5 × marginSpringiness ×
				// deltaTime pulls the text back each frame.
				marginPressure = -(1-resistance)*marginSpringiness * Time.deltaTime;
			}
			
			if (scrollVector<=-scrollMin) {
				//text margin is limited;
				resistance = Mathf.Lerp(1.0f,0,Mathf.Abs((Mathf.Abs(scrollVector) - scrollMin)/scrollMargin));
				// This mirrors the upper case at the lower limit, where the pressure pushes in the
				// positive direction.
				marginPressure = (1-resistance)*marginSpringiness * Time.deltaTime;
			}
			
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				
				// Touch y counts from the screen bottom and the window's from the top.
				if (IsThumbInsideBounds(new Vector2(touch.position.x, Screen.height - touch.position.y), windowRect)) {
					if (touch.phase == TouchPhase.Moved)
					{
						// A finger moving up lowers the label's y, so the text follows it.
						float deltaVector = -touch.deltaPosition.y;
						deltaY = deltaVector * touchSpeed*resistance;	
						
						scrollVector = Mathf.Clamp(scrollVector+deltaY,-(scrollMin+scrollMargin),scrollMax+scrollMargin);
						// Restarting the timer on each drag makes the coast after release begin at
						// full speed.
						startTime = Time.time;
					}	
				}
				
				
				
			}
			
			if (Input.touchCount < 1)
			{
				// Each frame deltaY shrinks toward 0 by a fraction equal to the time since the
				// last drag times coastSpeed. With coastSpeed 2, deltaY is halved at 0.25 s and
				// reaches 0 from 0.5 s on.
				deltaY = Mathf.Lerp(deltaY,0, (Time.time - startTime) * coastSpeed)*resistance;
				// Margin pressure is added only while no finger is down, so the text springs back
				// after release.
				scrollVector = Mathf.Clamp(scrollVector+deltaY,-(scrollMin+scrollMargin),scrollMax+scrollMargin)+marginPressure;
				
				
				if (autoScrollText) {
					// Resetting startTime every frame keeps the coast factor at one frame's worth.
					// deltaY therefore settles at a steady negative rate, and the text keeps
					// drifting upward.
					deltaY = deltaY - (autoScrollTextSpeed*Time.deltaTime);
					scrollVector = Mathf.Clamp(scrollVector+deltaY,-(scrollMin+scrollMargin),scrollMax+scrollMargin);
					startTime = Time.time;
				}
				
				
			}
			
			// The thumb shows while a finger is down or while the text moved more than 0.01 this
			// frame.
			if (Input.touchCount>0 || Mathf.Abs(lastScrollPos-scrollVector)>0.01f) {
				izSkrollin = true;
			} else {
				izSkrollin = false;
			}
		}
		
	}
	
	public bool IsThumbInsideBounds(Vector2 touchPosition, Rect rectBounds)
	{
		return rectBounds.Contains (touchPosition);
	}
}
