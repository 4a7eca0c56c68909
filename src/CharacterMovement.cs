/*
 * Moves a CharacterController sideways from the shared static horizontal value, jumps when the
 * static jump flag is set, and applies gravity every frame.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {

	public static  float horizontal = 0;
	public static bool jump;
	
	public float speed = 1.0f;
	public float jumpSpeed = 8.0f;		
	public float gravity = 20.0f;

	private Vector3 moveDirection = Vector3.zero;		// directions
	
	
	void Update() {

		CharacterController controller = GetComponent<CharacterController>();
		
		// Input and the jump flag are read only on grounded frames. In the air, the last velocity
		// carries on while gravity accumulates.
		if (controller.isGrounded) 
		{
			moveDirection = new Vector3(horizontal,0,0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (jump)
			{
				moveDirection.y = jumpSpeed;
				jump =false;
			}
		}		
		// Example: with jumpSpeed 8 and gravity 20, upward speed reaches zero after 0.4 s.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);		
	}
}
