/*
 * Turns touches into movement and look input for a first-person controller. The first finger that
 * lands in the lower-left rectangle becomes the movement stick, and the first that lands anywhere
 * else becomes the look stick. Each stick is tracked by its fingerId until that touch ends.
 * Movement offsets from the rectangle's center get a 4-pixel dead zone and limits before going to
 * SetMoveDirection, while look drags pass raw deltas to SetInput. After handling every touch, the
 * script drives both controllers' CustomUpdate.
 */
using UnityEngine;

public class iPhoneAnalogSticks : MonoBehaviour {
	int touchZoneWidth = 140;
	int touchZoneHeight = 140;
	
	public FPSWalkeriPhone fpsWalkeriPhone;
	public MouseLookiPhone look2;

    bool leftStickDown;
	bool rightStickDown;

	Rect leftStickBounds;
	Vector2 leftStickCenter;
	
	Vector3 tempVector = new Vector3(0,0,0);
    
	int leftStickTouchId = -1;
	int rightStickTouchId = -1;
	
	ButtonStatesStick bPadStickCompo;
    bool isLeftSDown;

    
    Touch touch;
    int count;

    Vector3 lastMousePosition;

    Vector2 lDiff = new Vector2(0,0);
    Vector3 lDiff3 = new Vector3(0,0,0);


    void Start() {
        iPhoneSettings.screenCanDarken = false;

        count = Input.touchCount;
		// Each touch zone is a little under half the screen in each direction, so a 1024x768
		// screen gives 487x365.
		touchZoneWidth = (int)(Screen.width/2.1f);
		touchZoneHeight = (int)(Screen.height/2.1f);

		//left analog stick bound, the left half screen
		leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);

		//pivot point for vector3, for converting origin
		leftStickCenter = new Vector2(touchZoneWidth * 0.5f, touchZoneHeight * 0.5f);

		bPadStickCompo = GameObject.Find("bPadStick").GetComponent(typeof(ButtonStatesStick)) as ButtonStatesStick;

		Input.multiTouchEnabled = true;

        lastMousePosition = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        print("iphoneanalogSticks");
    }
    
	void Update() {
        count = Input.touchCount;
        for( int i = 0; i < count; ++i)
		{
            touch = Input.GetTouch (i);
			
			//BEGIN TOUCH
			if( touch.phase == TouchPhase.Began )
			{
                // A new touch is offered to the movement stick first. The continue skips the look
                // check, so one finger never claims both sticks.
                if (leftStickDown == false)
                {
                    leftStickDown = IsThumbInsideBounds(touch.position, leftStickBounds);
                    if (leftStickDown)
                    {
                        leftStickTouchId = touch.fingerId;
                        continue;
                    }
                }
                if (rightStickDown == false)
				{
                    // A touch outside the rectangle claims the look stick if it is free. A second
                    // finger inside the rectangle while the movement stick is held is ignored.
                    rightStickDown = !IsThumbInsideBounds(touch.position, leftStickBounds);
                    if( rightStickDown )
                    {
                        rightStickTouchId = touch.fingerId;
                    }
				}
			}
            
			//MOVING TOUCH
			else if (touch.phase == TouchPhase.Moved) 
			{
                if (leftStickDown && leftStickTouchId == touch.fingerId)
				{
                    // Touch positions count from the bottom-left corner, so a finger above the
                    // center gives positive y, which becomes forward z.
                    lDiff = touch.position-leftStickCenter;
                    lDiff3 = new Vector3(lDiff.x,0,lDiff.y);

                    bPadStickCompo.CustomUpdate(true,(int)touch.position.x,(int)touch.position.y);
                        
                    // x gets a dead zone of ±4 and is clamped to ±70 without rescaling, so the
                    // strafe value stays in pixels. An offset of 100 becomes 70.
                    if (lDiff3.x<-4) {
                        if (lDiff3.x<-70)
                        {
                            lDiff3.x = -70;
                        }
                    }else if (lDiff3.x>4){
                        if (lDiff3.x>70)
                        {
                            lDiff3.x = 70;
                        }       
                    }else{
                        lDiff3.x = 0;
                    }

                    if (lDiff.y < -4 || lDiff.y > 4)
                    {
                        tempVector = lDiff3;

                        if (lDiff.y < 0)
                        {
                            if (lDiff.y < -64)
                            {
                                // The backward limit is ((-64+4)/64) × 100 = -93.75.
                                tempVector.z = ((-64+4)/64f) * 100;
                                fpsWalkeriPhone.SetMoveDirection(tempVector);
                            }
                            else
                            {
                                // Backward is scaled toward percent: lDiff.y -36 gives
                                // (-32/64)*100 = -50. Past -64, z stays at its value for -64.
                                tempVector.z = ((lDiff.y+4)/64) * 100;
                                fpsWalkeriPhone.SetMoveDirection(tempVector);                            
                            }
                        }

                        if (lDiff.y > 0)
                        {
                            if (lDiff.y > 70)
                            {
                                // The forward limit is ((70-4)/70) × 100 ≈ 94.3, so backward and
                                // forward peaks differ slightly.
                                tempVector.z = ((70-4)/70f) * 100;
                                fpsWalkeriPhone.SetMoveDirection(tempVector);
                            }else
                            {
                                // Forward: lDiff.y 39 gives (35/70)*100 = 50. Past 70, z stays at
                                // its value for 70.
                                tempVector.z = ((lDiff.y-4)/70) * 100;
                                fpsWalkeriPhone.SetMoveDirection(tempVector);
                            }
                        }       

                    }else
                    {

                        // Inside the vertical dead zone only the strafe value is sent, with no
                        // forward motion.
                        tempVector = lDiff3;
                        tempVector.z = 0;
                        fpsWalkeriPhone.SetMoveDirection(tempVector);
                    }
                }
                
                
                if( rightStickDown && rightStickTouchId == touch.fingerId )
				{
					//rotate the player
                    look2.SetInput(touch.deltaPosition);
				}
					
			}
			//STATIONARY TOUCH
			else if( touch.phase == TouchPhase.Stationary ) 
			{
                if (rightStickDown && rightStickTouchId == touch.fingerId) {
                    // A finger held still sends zero, so rotation stops instead of repeating the
                    // last drag delta.
                    look2.SetInput(Vector2.zero);
				}
			}

			//ENDED OR CANCELLED TOUCH
		    else if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) 
		    {
                if( leftStickDown && leftStickTouchId == touch.fingerId ) 
				{

                    // Lifting the movement finger moves the pad graphic back to the fixed point
                    // 75,245 and clears the stored direction, so the player stops.
                    bPadStickCompo.CustomUpdate(false, 75, 245);

					leftStickDown = false;
					
					fpsWalkeriPhone.SetMoveDirection( Vector3.zero );
					
					leftStickTouchId = -1;
                                   
				}
				
				if( rightStickDown &&  rightStickTouchId == touch.fingerId ) 
				{
					rightStickDown = false;					
					
                    look2.SetInput(Vector2.zero);
					rightStickTouchId = -1;
				}
			
			}
		}
	        
        // Both controllers update here, after the touch loop, so they use this frame's input.
        look2.CustomUpdate();
		fpsWalkeriPhone.CustomUpdate();	
	}

    
    
	public bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds) 
	{
		return analogBounds.Contains( touchPosition );
	}
}
