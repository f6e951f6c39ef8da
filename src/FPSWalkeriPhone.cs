/*
 * Moves an object that has a CharacterController along a direction set from outside, and turns it
 * about its vertical axis. Callers store input with SetMoveDirection and SetRotDirection, then
 * call CustomUpdate and CustomRotate each frame, since the class has no Update of its own. The
 * stored direction stays in place between frames until it is replaced. Start must run first
 * because it caches the controller and the transform.
 */
using UnityEngine;

[RequireComponent (typeof(CharacterController))]
public class FPSWalkeriPhone : MonoBehaviour {
	
	public float speed = 0.2f;
	private float jumpSpeed = 10.0f;
	private float gravity = 35.0f;
	public int rotateSpeed = 12;
	private float yRot = 0;
	
	Vector3 moveDirection = Vector3.zero;
	
	Vector3 moveSpeed = Vector3.zero;
	Vector3 baseDirection = Vector3.zero;
	
	bool allowMove = true;
	bool allowRot = true;
	
	CharacterController controller;
	Transform trans;
	
	float deltaTime;
	
	public void Start () {
		controller = GetComponent( typeof(CharacterController) ) as CharacterController;
		trans = transform;
		deltaTime = Time.deltaTime;
	}
	
	public float GetMoveDirection()
	{
		return moveDirection.magnitude;	
	}
	public float GetMoveDirectionSpeed()
	{
		return baseDirection.z;	
	}
	
	public float GetMoveStrafeSpeed()
	{
		return baseDirection.x;	
	}
	
	public void SetMoveSpeed( Vector3 moveSpeed )
	{
		moveDirection = moveSpeed;
	}
	
	public void SetAllowToMove( bool isAllowed )
	{
		allowMove = isAllowed;
	}	
	
	
	public void SetAllowToRot( bool isAllowed )
	{
		allowRot = isAllowed;
	}	
	
	
	public void CustomUpdate()
	{
		deltaTime = Time.deltaTime;
		
		
		moveDirection = baseDirection;
		// The stored direction is local to the object, so pushing the stick forward moves it along
		// its own facing.
		moveDirection = trans.TransformDirection(moveDirection);
		moveDirection *= speed;
	   
		// Movement, and the gravity pull with it, happens only when the scaled vector's squared
		// length reaches 0.1. With speed 0.2, a direction of length 1 gives 0.04 and does not
		// move, while length 2 gives 0.16 and does.
		if( moveDirection.sqrMagnitude >= 0.1f )
		{
			moveDirection.y -= gravity * deltaTime;
			if( allowMove == false )
				moveDirection = Vector3.zero;
	    	controller.Move(moveDirection * deltaTime);
		}
		
    	
	}
	
	public void CustomRotate()
	{
		// The turn rate in degrees per second is rotateSpeed times yRot, so 12 × 0.5 turns 6
		// degrees per second.
		trans.Rotate( 0, rotateSpeed * Time.deltaTime * yRot, 0 );
	}
	
	public void SetMoveDirection( Vector3 moveDir )
	{
		baseDirection = moveDir;
	}
	
	public void SetRotDirection( float rotSpeed )
	{
		yRot = rotSpeed;
	}
}
