using UnityEngine;

/// <summary>
/// Right-stick look on "thirdPersonCam": iPhoneAnalogSticks hands it the swipe, and each frame it turns the player by
/// the swipe's x.
/// </summary>
public class MouseLookiPhone : MonoBehaviour {
	
	public FPSWalkeriPhone fpsWalkeriPhone;
	
	Vector2 swipe = Vector2.zero;
	
	public void SetInput( Vector2 input )
	{
		swipe = input;
	}
	
	public void CustomUpdate()
	{
		fpsWalkeriPhone.SetRotDirection( swipe.x );
		fpsWalkeriPhone.CustomRotate();
	}
}
