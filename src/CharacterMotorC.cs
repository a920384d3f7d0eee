using UnityEngine;

/// <summary>
/// Moves the CharacterController each frame by inputMoveDirection at movement.maxForwardSpeed, with
/// gravity, and jumps while grounded and inputJump is held. FPSInputControllerC sets the input and
/// myControll changes the speed.
/// </summary>
[RequireComponent (typeof(CharacterController))]
public class CharacterMotorC : MonoBehaviour {

	[System.Serializable]
	public class CharacterMotorMovement {
		public float maxForwardSpeed = 6.0f;
		public float gravity = 20.0f;
		// The move made in the last frame, per second.
		[HideInInspector]
		public Vector3 velocity;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public float jumpHeight = 1.0f;

	[HideInInspector]
	public Vector3 inputMoveDirection = Vector3.zero;
	[HideInInspector]
	public bool inputJump = false;

	private CharacterController controller;

	void Awake () {
		controller = GetComponent<CharacterController>();
	}

	void Update () {
		Vector3 velocity = inputMoveDirection * movement.maxForwardSpeed;
		velocity.y = movement.velocity.y;
		if (controller.isGrounded) {
			// The take-off speed that reaches jumpHeight against gravity.
			velocity.y = inputJump ? Mathf.Sqrt(2 * jumpHeight * movement.gravity) : 0;
		}
		velocity.y -= movement.gravity * Time.deltaTime;

		controller.Move(velocity * Time.deltaTime);
		movement.velocity = controller.velocity;
	}
}
