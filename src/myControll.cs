/*
 * Drives the first-person player. Crouch, sprint, walk and double-tap sprint set the
 * CharacterMotorC's maxForwardSpeed, and crouch also resizes the CharacterController. Jumps,
 * landings and footsteps set the Animator State and play random clips, and the mouse buttons blend
 * the two IK limbs. P or Escape toggles pause through MouseLook, globals, Time.timeScale and
 * pauseControll. Update's blocks run in a fixed order, so a later block can overwrite the speed an
 * earlier one set.
 */
using UnityEngine;

public class myControll : MonoBehaviour {

	//Initiations
	public Animator myAnimator;
	public float forwardSpeed;
	public pauseControll PauseControll;
	[HideInInspector]
	public IKLimbC limbR, limbL;

	public AudioClip[] steps, sounds;

	Vector3[] initialLimbPos = new Vector3[2];
	/// <summary>
	/// Slot 0 is the double-tap countdown in seconds; slots 1 and 2 are the left and right limb
	/// blend weights.
	/// </summary>
	float[] alarm = new float[4];

	Vector3[] limbPos = new Vector3[2];
	GameObject controller;
	CharacterController charControll;
	[HideInInspector]
	public CharacterMotorC charMotor;
	Camera mainCamera;
	AudioSource audioSource;
	MouseLook controllerLook, cameraLook;

	float initialHeight, initialSpeed, h;
	public float crouchHeight = 1.5f, crouchSpeed = 1.35f;
	bool crouch;

	Animation animation;

	bool sprint, walk, walkBack;

	[HideInInspector]
	public bool jump;

	void Start () {

		Screen.lockCursor = true;

		myAnimator = gameObject.GetComponent (typeof(Animator)) as Animator;					//Components
		charControll = gameObject.GetComponent (typeof(CharacterController)) as CharacterController;
		charMotor = gameObject.GetComponent (typeof(CharacterMotorC)) as CharacterMotorC;

		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").camera;
        controller = GameObject.FindGameObjectWithTag("Controller");
		audioSource = gameObject.GetComponent (typeof(AudioSource)) as AudioSource;

		controllerLook = controller.GetComponent(typeof(MouseLook)) as MouseLook;
		cameraLook = mainCamera.GetComponent(typeof(MouseLook)) as MouseLook;

		limbL = GameObject.Find ("ikLimbL").GetComponent (typeof(IKLimbC)) as IKLimbC;
		limbR = GameObject.Find ("ikLimbR").GetComponent (typeof(IKLimbC)) as IKLimbC;

		// Both copies keep the motor's standing speed from start; releasing crouch restores
		// forwardSpeed, while other blocks restore initialSpeed.
		forwardSpeed = charMotor.movement.maxForwardSpeed;      //Input moving speed is set form the charactermotor script.
		initialHeight = charControll.height;
		initialSpeed = charMotor.movement.maxForwardSpeed;
		for (int i = 0; i < alarm.Length; i++) {
			alarm [i] = 0;
		}

		h = initialHeight;
	}

	/// <summary>
	/// Plays a random footstep only while the Animator's Speed is above 0.2, quieter when walking.
	/// The int Random.Range excludes its upper bound, so the index stays inside steps.
	/// </summary>
	void Step () {

		if (myAnimator.GetFloat ("Speed") > 0.2f) {

			audioSource.clip = steps [Mathf.RoundToInt(Random.Range (0, steps.Length))];
			audioSource.pitch = Random.Range (0.8f, 1.2f);
			audioSource.loop = false;

			if (walk) {
				audioSource.volume = Random.Range (0.15f, 0.25f);
			} else {
				audioSource.volume = Random.Range (0.25f, 0.35f);
			}

			audioSource.Play ();
		}
	}
	
	void Update () {

		if (Input.GetKeyDown (KeyCode.P) || Input.GetKeyDown (KeyCode.Escape)) { // Key That eneble ore disable pause
            PauseEvent();
        }

		// Re-locks the cursor every frame while not paused.
		if (!globals.pause) {
			Screen.lockCursor = true;
		}

		//#################### crouch ######################
		if (Input.GetKey (KeyCode.C)) {

			// Acts only when the crouch state changes, so the height drop (2 to 1.7, for example)
			// and the 0.15 center shift apply once per press. Release sets center y to 0.045
			// instead of adding the shift back.
			if (!crouch) {
				
				crouch = true;
				h = initialHeight * 0.85f;
				myAnimator.SetInteger("State", 1);
				charMotor.movement.maxForwardSpeed = crouchSpeed;

                Vector3 center = charControll.center;
                center.y += -0.15f;
                charControll.center = center;
                charControll.height = h;
			}

		} else {
			
			if (crouch) {
				
				crouch = false;
				h = initialHeight;
				myAnimator.SetInteger("State", 0);
				charMotor.movement.maxForwardSpeed = forwardSpeed;
				Vector3 center = charControll.center;
				center.y = 0.045f;
				charControll.center = center;
				Vector3 tmp = charControll.transform.position;
				charControll.transform.position = tmp;
                charControll.height = h;
			}

		}

		//================ SPRINT ================

		if (Input.GetKey (KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {

			if(!sprint ) {

				// Sprint speed is 2.5 × 4.4 = 11.
				charMotor.movement.maxForwardSpeed = 2.5f * 4.4f;
				walk = false;
				sprint = true;
			}

		} else {
			
			if(sprint) {
				
				// Releasing shift sets walk speed. If Alt is not held, the walk block below
				// restores initialSpeed, or crouchSpeed while crouched, in the same frame.
				charMotor.movement.maxForwardSpeed = 2.5f;
				walk = true;
				sprint = false;
			}
		}

		//================ WALK ================

		if (Input.GetKey (KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
			
			if(!walk ) {

				charMotor.movement.maxForwardSpeed = 2.5f;
				walk = true;
				sprint = false;
			}

		} else {
			
			if(walk ) {
				
				// Still crouched, the crouch speed comes back, not the standing one.
				charMotor.movement.maxForwardSpeed = crouch ? crouchSpeed : initialSpeed;
				walk = false;
			}
		}

		//======================== JUMP ===========================

		if (charControll.isGrounded) {

			// A landing after a jump resets State to 0 and plays sounds[2] or sounds[3], since
			// Random.Range(0, 2) yields 0 or 1.
			if (jump) {
				myAnimator.SetInteger("State", 0);
				jump = false;
				audioSource.clip = sounds[2 + Mathf.RoundToInt(Random.Range(0, 2))];
				audioSource.pitch = Random.Range(0.8f, 1.2f);
				audioSource.loop = false;
				audioSource.volume = Random.Range(0.4f, 0.45f);
				audioSource.Play();
			}

			// A jump starts only on a full Jump axis value and plays sounds[0] or sounds[1].
			if(Input.GetAxis("Jump") == 1.0f && !jump)
			{
				audioSource.clip = sounds[Mathf.RoundToInt(Random.Range(0, 2))];
				audioSource.pitch = Random.Range(0.8f, 1.2f);
				audioSource.loop = false;

				audioSource.volume = Random.Range(0.25f, 0.35f);
				audioSource.Play();


				myAnimator.SetInteger("State", -1);
				jump = true;
			}

		} else {

			// Any upward velocity while airborne also marks a jump, so a landing sound follows.
			if(charControll.velocity.y > 0f) {

				jump = true; 
				myAnimator.SetInteger("State", -1);
			}
			myAnimator.SetFloat("Vspeed", charControll.velocity.y); // sets the "Vspeed" in the animation
		}



		//================ Sprint on double click ================
		alarm[0] -= Time.deltaTime;
		// alarm[0] drains in seconds. A forward press sets it to 1, and a second press while it is
		// still above 0.7 (within 0.3 s) sprints. For example, presses 0.2 s apart leave 0.8, so
		// the sprint starts.
		if (Input.GetAxisRaw ("Vertical") == 1) { // if vertical axis is positive
			if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) {

				if(alarm[0] > 0.7f) {
					
					
					charMotor.movement.maxForwardSpeed = 2.5f * 4.4f;
					walk = false;
					sprint = true;
				} else {

					alarm[0] = 1;

					// A single press drops a sprint speed (above 9) back to the crouch or standing
					// speed.
					if(charMotor.movement.maxForwardSpeed > 9f) 
						charMotor.movement.maxForwardSpeed = crouch ? crouchSpeed : initialSpeed;

					
					sprint = false;
				}

				// With globals.adrenaline set, every forward press sprints regardless of timing.
				if(globals.adrenaline) {

					charMotor.movement.maxForwardSpeed = 2.5f * 4.4f;
					walk = false;
					sprint = true;

				}
			}
		}

		//Unsprints if not Forward
		if(Input.GetAxis("Vertical") == 0 && sprint) {

			charMotor.movement.maxForwardSpeed = crouch ? crouchSpeed : initialSpeed;
			sprint = false;
		}

		//BackWards
		if (Input.GetAxis ("Vertical") == -1) {
			
			// Only full backward input makes Speed negative for the Animator.
			myAnimator.SetFloat ("Speed", -charMotor.movement.velocity.magnitude);
			
		} else {
			
			myAnimator.SetFloat ("Speed", charMotor.movement.velocity.magnitude);
		} 


		//======================= BODY =============================
		if (Input.GetAxis ("Fire1") == 1) {
			if (alarm [1] < 1) {
				// Moves the weight 12 × deltaTime of the way to 1 (about 0.24 on the first frame
				// at 50 fps) and releases it at 7 × deltaTime. Lerp(0, 1, w) passes the weight
				// through, clamped to 0..1.
				alarm [1] = Mathf.Lerp (alarm [1], 1, Time.deltaTime * 12);
			}
			limbL.transition = Mathf.Lerp (0, 1, alarm [1]);
		} else {
			if (alarm [1] > 0) {
				alarm [1] = Mathf.Lerp (alarm [1], 0, Time.deltaTime * 7);
			}
			limbL.transition = Mathf.Lerp (0, 1, alarm [1]);

		}
		

		if (Input.GetAxis ("Fire2") == 1) {
			if (alarm [2] < 1) {
				alarm [2] = Mathf.Lerp (alarm [2], 1, Time.deltaTime * 12);
			}
			limbR.transition = Mathf.Lerp (0, 1, alarm [2]);
		} else {
			if (alarm [2] > 0) {
				alarm [2] = Mathf.Lerp (alarm [2], 0, Time.deltaTime * 7);
			}
			limbR.transition = Mathf.Lerp (0, 1, alarm [2]);

		}
	}

	/// <summary>
	/// cameraLook's enabled flag is the single toggle, and the controller look, cursor lock and
	/// globals.pause follow it. Time scale is set near zero, not to zero.
	/// </summary>
	void PauseEvent() {
		cameraLook.enabled = !cameraLook.enabled;
		controllerLook.enabled = cameraLook.enabled;
		Screen.lockCursor = cameraLook.enabled;
		globals.pause = !cameraLook.enabled;

		if (globals.pause) {
						PauseControll.Pause ();
						Time.timeScale = 0.00001f;
				} else {
						Time.timeScale = 1;
						PauseControll.Unpause ();
				}
	}

}
