using UnityEngine;
using System.Collections;

/// <summary>
/// Smooth follow.
/// </summary>

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    // The target we are following
    private Transform target;
    private Transform targetToCheck;
    // The distance in the x-z plane to the target
    public float distance =  10.0f;
    // the height we want the camera to be above the target
    public float height =  5.0f;
    public float heightDamping =  2.0f;
    public float rotationDamping =  3.0f;

    public bool collides = true;
    public bool collidesFollow =  true;

    private Transform cachedTransform;

    public Vector3 rayCastPos = Vector3.zero;
    public Vector3 mPlayerDirection = Vector3.zero;
	
	private RaycastHit hit;

    public bool playerInsideTrigger = false;
    public bool camInsideTrigger = false;
	
	/// <summary>
	/// The zero wait defers the lookups past the first frame. Both named objects must exist then,
	/// or reading transform from a null result throws.
	/// </summary>
	IEnumerator Start () 
	{
        cachedTransform = transform;
		yield return new WaitForSeconds(0);
        target = GameObject.Find("thirdPersonCamTarget").transform;
        targetToCheck = GameObject.Find("player").transform;
	}
    
    public void SetCollides(bool mVal)
    {
        collides = mVal;
    }

    // Update is called once per frame
    void LateUpdate ()
    {
        // Nothing happens until the delayed lookup in Start has set the target.
        if (!target) 
        {
            return;
        }

        //Get the destination rotation from camTarget
        float wantedRotationAngle = target.eulerAngles.y;

        // Calculate the current rotation angles
        float wantedHeight = target.position.y + height; //by height of the camtarget

        float currentCamRotAngle = transform.eulerAngles.y;
        float currentHeight = cachedTransform.position.y; //current heights

        //rotate towards camtarget
        currentCamRotAngle = Mathf.LerpAngle (currentCamRotAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentCamRotAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        cachedTransform.position = target.position; //equal to cam target position
        // Only yaw is used, so the camera sits distance behind on the x-z plane; height is set
        // separately.
        cachedTransform.position -= currentRotation * Vector3.forward * distance; //addition of distance

        // Set the height of the camera
		
		// position returns a copy, so it is edited and assigned back.
		Vector3 adjustCamHeight = cachedTransform.position; adjustCamHeight.y = currentHeight;
		cachedTransform.position = adjustCamHeight;

        // Always look at the target
        cachedTransform.LookAt (target);


        // While collides is set, rotationDamping is overwritten every frame, replacing the
        // inspector value.
        if (collides)
		{
            if (collidesFollow)
                rotationDamping = 10.0f;
            else
                rotationDamping = 5.0f;
		}
    }
}
