using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class gravity : MonoBehaviour {
	private float jumpSpeed = 12f;
	
	//how much downward force is added to our ball each second it is in the air.
	private float gravityForce = 40;
	
	//move direction based on the axis from the controller
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;
	private CharacterController controller;
	private Transform myTransform;

    public void Start() {
    	controller = GetComponent (typeof (CharacterController)) as CharacterController;
		myTransform = transform;
		print("start Gravity");
	}
   
   
    public void Update() {  
    	//Character on GROUND
    	if (grounded) {
                
        	//define our directional input as the axis on the ball.
       		moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
            // Turns local forward input into world space so movement follows the character's
            // facing.
            moveDirection = myTransform.TransformDirection(moveDirection);
            
        //jump!
        if (Input.GetButton("Jump")) {
            // Jump only starts while grounded, so holding the button in the air does nothing.
            moveDirection.y = jumpSpeed;
        }
    }
    //if the ball isn't grounded, apply gravity
    moveDirection.y -= gravityForce * Time.deltaTime;
    
    //move the ball along our movedirection and check if the ball is grounded or not
    CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
    
    // Grounded is taken from this frame's Move result; at 40 gravity and 12 jump speed the rise
    // lasts 0.3 seconds.
    grounded = (flags & CollisionFlags.Below) != 0;
    }

    public void Main (){
    }
}
