/*
 * Moves a CharacterController each frame from a horizontal and a vertical axis. Local players read
 * the axes from Input or CFInput; mobs copy overrideHoriz and overrideVert, which MobRoam writes.
 * Update runs GetInput, then DoMovement, then DoAnimations, so movement always uses this frame's
 * axes. DoMovement turns the axes into a velocity relative to the character's facing and scales it
 * by the speed for that direction. It keeps vertical speed across airborne frames, applies gravity
 * and calls Move. It also handles jumps, falls with fall damage, ladders, swimming limits and
 * footstep timing.
 */
using UnityEngine;

//USAGE:
//This script can be added to any player or creature, and it will have a movement controller.
//Local players are controlled from input, other characters from the override axis'.

//for this system to work, whatever the script is added to must have in its root a CharacterController.


public class MobController : MonoBehaviour {

	//our own transform:
	private Transform myTransform;

	//local control:
	public float axisHoriz;
	public float axisVert;

	//used by the custom AI we have on mobs to keep faster movements along their overriden axis':
	public float overrideHoriz;
	public float overrideVert;

	/// <summary>
	/// Velocity in units per second. Its y part carries over between airborne frames, so jump speed
	/// and gravity build up there.
	/// </summary>
	public Vector3 moveDirection;
	private CharacterController controller;
	public Animator anim;//our chars animator to change animations.

	//jumping:
	private bool startJumping;//flag to set true when we want to jump.
	/// <summary>
	/// Jumping takes two steps: DoJump sets startJumping, and DoMovement uses it on a grounded
	/// frame to set isJumping and the upward speed.
	/// </summary>
	private bool isJumping;//true when potentially jumping.
	private float lastJumpTime;
	/// <summary>
	/// Set when a drop of more than 2 units below the character is detected; startFallingHeight
	/// stores the height at that moment for fall damage on landing.
	/// </summary>
	private bool isFalling;//true if we should be falling (other systems use this).
	private float startFallingHeight;

	//dosen't move attacking:
	public bool dontMoveAttacking;

	//holders so that this script can work for PLAYERS or CREATURES:
	public bool IsPlayerInput;
	public bool IsHorsePlayerInput;

	//swimming:
	public bool IsSwimming;

	//jump sound:
	public AudioClip JumpSound;
	/// <summary>
	/// Lets DoJump accept one request per second; lastJumpTime applies a similar gate inside
	/// DoMovement.
	/// </summary>
	private float lastJumpStartTime;

	//thud sound:
	public AudioClip ThudSound;

	//footsteps sound:
	public AudioClip[] FootstepSounds;
	private float lastFootstepTime;

	//swimming sound:
	public AudioClip SwimSplash;
	public AudioClip SwimStroke1;
	public AudioClip SwimStroke2;
	private bool lastSwimStroke;


	//set to true if we should have a limit on how long the player should play fast animation:
	private float timeStartedMoving;
	/// <summary>
	/// Time.time when a speed boost ends; 0 means no boost. It is checked only on grounded or
	/// ladder frames.
	/// </summary>
	public float TimeToFinishFastMovement;

	//for local controll only:
	public float WalkForwardSpeed = 6.0f;//character walking speed
	public float RunForwardSpeed = 8.0f;//character running speed
	public float MoveBackSpeed = 6.0f;//char moveback speed
	public float StrafeSpeed = 6.0f;
	public float JumpSpeed = 8.0f;
	public float Gravity = 20.0f;

	//ladder climbing:
	public float ClimbLadderSpeed = 3f;

	//if he is doing anything (move in a direction):
	private bool isResting = true;
	/// <summary>
	/// Chooses RunForwardSpeed over WalkForwardSpeed for forward motion; MobRoam sets it for each
	/// behaviour, and StopSwim sets it back to true.
	/// </summary>
	public bool isRunning = true;

	//used to disable all movement:
	public bool DisableInput;
	/// <summary>
	/// Copied from the controller after every Move, so it reflects the end of the last frame.
	/// </summary>
	public bool IsGrounded;

	//climbing ladder:
	public bool IsClimbingLadder;
	public GameObject CurrentLadderObject;

    //footstep times:
    public float TimePerFootstepForwardRunning = 0.3f;
    public float TimePerFootstepForwardWalking = 0.2f;
    public float TimePerFootstepBack = 0.3f;
    public float TimePerFootstepStrafe = 0.3f;

	//swimming footsteps:
	public float TimePerStrokeSwim = 0.3f;

	public GameObject MyPlayerHitCollider;

	public bool IsControllable = true;

	//startup:
	void Awake ()
	{
		//save our character controller for movement, either local (player) or remote (mobs):
		controller = GetComponent<CharacterController>(); //save into myController

		//save the animator if exists:
		if (GetComponent<Animator>() != null)
		{
			// anim stays unset when this object has no Animator, yet the player, jump and ladder
			// paths call it. Those paths need an Animator here or one assigned in the inspector.
			anim = GetComponent<Animator>();
		}

		//save our transform:
		myTransform = transform;

		// Non-player characters turn off detectCollisions, so other rigidbodies and controllers do
		// not collide with them.
		if (IsPlayerInput)
		{
			//we want to always be running as a movement speed:
			anim.SetFloat("Running", 1f);//used by NEW animation system

		}else{
			//disable collider if not playerinput:
			GetComponent<CharacterController>().detectCollisions = false;
		}

	}

	//update:
	void Update ()
	{
		//do not allow user input:
		if (!IsControllable)
		{
			// With control off, no input, movement, gravity or animation update happens, so the
			// character stays where it is.
			return;
		}

		//get input:
		GetInput();

		//move any movement controlled objects:
		DoMovement();

		//animation:
		DoAnimations();

		//snap direction facing to cam:
		if (gameObject.tag == "Player")
		{
			// Only the object tagged Player turns to the main camera's yaw.
			SnapRotationToCam();
		}

	}

	//it is called automatically every time our character's contact with water state changes:
	public void HitWater()
	{

	}


	//called to start swimming:
	public void StartSwim()
	{
		IsSwimming = true;
	}

	//called to stop swimming:
	public void StopSwim()
	{
		IsSwimming = false;

		//stop any swimming animation:
		anim.SetBool("Swimming", false);//used by NEW animation system

		isRunning = true;

	}

	//called to start climbing a ladder:
	public void StartClimbingLadder()
	{
		//we are climbing a ladder:
		IsClimbingLadder = true;

		//set ladder animation:
		anim.SetBool("ClimbingLadder", true);//used by NEW animation system

	}

	//called to stop climbing a ladder:
	public void StopClimbingLadder()
	{
		IsClimbingLadder = false;

		//set no animation for climbing:
		anim.SetBool("ClimbingLadder", false);
	}



	//get movement input:
	void GetInput()
	{

		//if this is a player character that we can control locally (from input):
		if (IsPlayerInput || IsHorsePlayerInput)
		{

			//if the game engine wants to pause the input (chat speaking, map selector, etc...), then don't move around:
			if (GameController.instance.pausedInput)
			{
				// A paused player's axes are zeroed and nothing else runs, so the character stops
				// at once.
				axisVert = 0;
				axisHoriz = 0;
				return;
			}
			
		}


		//don't move attacking:
		if (dontMoveAttacking)
		{
			// While attacking, the axes keep last frame's values, and the DisableInput check below
			// is skipped too.
			return;
		}



		//player or remote creature movement:
		if (!IsPlayerInput && !IsHorsePlayerInput)
		{

			//if its remote (player or mob) apply received movement to our vars:
			axisHoriz = overrideHoriz;
			// Mobs and remote characters take their axes straight from the override values.
			axisVert = overrideVert;

		}else if (IsPlayerInput)
		{

			float _tempAxisHoriz = 0f;
			float _tempAxisVert = 0f;

			//this is a local player, so get movement input:
			if (SystemInfo.deviceType == DeviceType.Handheld)
			{
				// Handheld devices read touch controls through CFInput with the same axis names.
				_tempAxisHoriz = CFInput.GetAxis("Horizontal");
				_tempAxisVert = CFInput.GetAxis("Vertical");
			}else{
				_tempAxisHoriz = Input.GetAxis("Horizontal");
				_tempAxisVert = Input.GetAxis("Vertical");
			}

			//if swimming, make sure we can't move horizontally:
			if (IsSwimming)
			{
				//no horizontal movement (strafing left or right):
				_tempAxisHoriz = 0f;

				//no backwards movement if swimming:
				if (_tempAxisVert < 0f)
				{
					// Swimming allows forward only: sideways input is dropped and backward input
					// is clamped to 0.
					_tempAxisVert = 0;
				}
			}

			//if we JUST from someone moved all directions to none, stop attacking animations:
			if (axisHoriz == 0f && axisVert == 0f)
			{
				//if we did some input last frame:
				if (_tempAxisHoriz != 0f || _tempAxisVert != 0f)
				{
					// Reached when last frame had no movement and this frame has some. If the
					// weapon is firing, the attack floats are reset, so starting to move cancels
					// attack animations.
					if (WeaponController.instance.isFiring)
					{
						//stop attack animations:
						anim.SetFloat("Punching", 0f);
						anim.SetFloat("Kicking", 0f);
						anim.SetFloat("AttackingSword", 0f);
						anim.SetFloat("AttackingPickaxe", 0f);
					}
				}
			}


			axisHoriz = _tempAxisHoriz;
			axisVert = _tempAxisVert;

			// Only the stronger axis is kept, so movement is never diagonal. For example,
			// horizontal 0.6 and vertical 0.4 become (0.6, 0), and a tie keeps the vertical axis
			// because the test is strictly greater.
			if (axisVert != 0f || axisHoriz != 0f)
			{
				//if the horiz axis is bigger than the vert axis, make vert 0 and movement will be horizontal:
				if (Mathf.Abs(axisHoriz) > Mathf.Abs(axisVert))
				{
					axisVert = 0f;
				}else{
					axisHoriz = 0f;
				}
			}


		}else if (IsHorsePlayerInput)
		{

			float _tempAxisHoriz = 0f;
			float _tempAxisVert = 0f;

			//this is a local horse rider, so get movement input:
			if (Application.platform == RuntimePlatform.Android)
			{
				// The horse rider chooses touch input by the Android platform, not by device type,
				// and gets no swimming limits.
				_tempAxisHoriz = CFInput.GetAxis("Horizontal");
				_tempAxisVert = CFInput.GetAxis("Vertical");
			}else{
				_tempAxisHoriz = Input.GetAxis("Horizontal");
				_tempAxisVert = Input.GetAxis("Vertical");
			}



			axisHoriz = _tempAxisHoriz;
			axisVert = _tempAxisVert;

			if (axisVert != 0f || axisHoriz != 0f)
			{
				//if the horiz axis is bigger than the vert axis, make vert 0 and movement will be horizontal:
				if (Mathf.Abs(axisHoriz) > Mathf.Abs(axisVert))
				{
					axisVert = 0f;
				}else{
					axisHoriz = 0f;
				}
			}


		}

		//if we should be disabled:
		if (DisableInput)
		{
			// DisableInput is checked last, so it overrides every source, including mob override
			// values.
			axisVert = 0f;
			axisHoriz = 0f;
		}

	}


	//do jumping:
	public void DoJump()
	{

		//don't allow jumping if climbing ladder or swimming:
		if (IsClimbingLadder || IsSwimming)
		{
			// Requests are ignored while climbing or swimming, for non-player characters, during a
			// jump, and within a second of the last accepted request.
			return;
		}

		//1 second is used between jumps so the player does not "jump" again when clicking move after landing
		//on the ground from a jump.
		if (Time.time > lastJumpStartTime && (IsPlayerInput) && !isJumping && !IsSwimming)
		{
			startJumping = true;//local controller

			lastJumpStartTime = Time.time + 1f;
		}else{
			return;
		}

	}

	//do movement:
	void DoMovement()
	{

		//if climbing down an ladder, but are on the ground, stop climbing the ladder:
		if (axisVert < -0.01f && IsClimbingLadder && controller.isGrounded)
		{
			// Pressing down on a ladder while grounded ends the climb, so the character walks off
			// the bottom.
			StopClimbingLadder();
		}

		//if on ground
		if (controller.isGrounded || IsClimbingLadder)
		{
			//check if this local player has finished using a run potion to go back to normal speed:
			if (TimeToFinishFastMovement != 0 && IsPlayerInput && TimeToFinishFastMovement < Time.time)
			{
				//set speed back to normal:
				WalkForwardSpeed = 4f;
				// Restores the fixed speeds 4 and 6, not the inspector values.
				RunForwardSpeed = 6f;

				//stop waiting for him to stop using a potion (timer played out for potion time):
				TimeToFinishFastMovement = 0f;

				//send message:
				ChatFunctions.AddChatMessage("game", "Your speed brew has worn off.");
			}

			//don't move attacking:
			if (dontMoveAttacking)
			{
				// This return also skips gravity and Move, so a grounded attacker does not move at
				// all this frame.
				return;
			}
			
			
			//get any input (already done in GetInput):
			if (IsClimbingLadder)
			{
				//climb up and down:
				moveDirection = new Vector3(axisHoriz, axisVert, 0);
			}else{
				//move left, right, forward, and back:
				moveDirection = new Vector3(axisHoriz, 0, axisVert);
			}
			
			
			//change axis' to relative to ourselves (they are relative to the world as default):
            moveDirection = myTransform.TransformDirection(moveDirection);

			// Forward speed is ClimbLadderSpeed on a ladder, otherwise run or walk speed by
			// isRunning. The override values are tested too, so a mob's override picks the branch.
			// Moving down a ladder has a negative vertical axis and uses MoveBackSpeed. Example:
			// running forward at axis 1 with default speeds gives 8 units per second along the
			// facing.
			float _curSpeed = RunForwardSpeed;
			if (IsClimbingLadder)
			{
				_curSpeed = ClimbLadderSpeed;
			}else if (!isRunning)
			{
				_curSpeed = WalkForwardSpeed;
			}
			
			//multiply both axis' by moving speeds:
			if (axisVert > 0 || overrideVert > 0)
			{
				//then we are moving forward:
				moveDirection *= _curSpeed;

			}else if (axisVert < 0 || overrideVert < 0)
			{
				//moving back:
				moveDirection *= MoveBackSpeed;
				
			}else if (axisHoriz < 0 || axisHoriz > 0 || overrideHoriz < 0 || overrideHoriz > 0)
			{
				//moving left or right:
				moveDirection *= StrafeSpeed;
				
			}


			//keep track of idle time and start time:
			if (IsPlayerInput)
			{
				//if we have no direction:
				if (!isResting && axisVert == 0f && axisHoriz == 0f)
				{

					//stopped input just now, record that time:
					timeStartedMoving = 0f;

					//we are resting:
					isResting = true;

				}else if (IsPlayerInput && !isResting)
				{

					//if we just started moving:
					if (timeStartedMoving == 0f)
					{

						//record that time:
						timeStartedMoving = Time.time;

					}else{

						//if we have been moving for X seconds, reset timer:
						if (Time.time - timeStartedMoving > 3f)
						{
							//reset time:
							timeStartedMoving = Time.time;
						}

					}

				}

			}


			//if we are in a falling state or jump state, we reset ourselves to normal falling:
			if (isJumping || isFalling)
			{

				//if the player jumped, but landed our of the jump or fell, reset to normal state:
				if (isFalling)
				{

					//calculate fall height:
					float _fellHeight = startFallingHeight - myTransform.position.y;

					//if we fell more than 7 meters (determined by testing), do damage based on the fall height:
					if (_fellHeight > 7f)
					{
						// The height is truncated before multiplying, e.g. a 9.8 unit fall gives 9
						// * 3 = 27 damage; only non-player characters receive it, through
						// MobHealth.
						int _damage = (int)_fellHeight * 3;
						if (!IsPlayerInput)
						{
							//any other mob:
							GetComponent<MobHealth>().GetHit(_damage);

						}
					}
					
				}


				// The first grounded frame after a jump or fall ends both states.
				isJumping = false;
				isFalling = false;

				//stop falling animation:
				if (IsPlayerInput)
				{
					anim.SetBool("Jumping", false);//used by OLD animation system
					anim.SetBool("Falling", false);//used by NEW animation system
				}

			}else if (startJumping && lastJumpTime < Time.time)
			{
				// y is set after the horizontal velocity is scaled, so the jump keeps the current
				// ground speed and direction.
				lastJumpTime = Time.time + 1f;//1 second before another jump is allowed.

				//reset startjumping:
				startJumping = false;
				isJumping = true;
				
				//set animation:
				anim.SetBool("Jumping", true);//used by OLD animation system

				//custom move direction for jump:
				moveDirection.y = JumpSpeed;


			}else if (IsPlayerInput)//if the player is just walking on the ground:
			{

				//only if not climbing ladder:
				if (!IsClimbingLadder)
				{

					//do footstep:
					if (Time.time > lastFootstepTime)
					{

						// The interval depends on direction, checked in order: forward uses the
						// run or walk time, then backward, then strafing. No input chooses no
						// interval.
						bool _doFootstep = false;
						float _timeToWait = 0f;

						if (axisVert > 0)
						{
							//walking/running forward:
							_doFootstep = true;
							if (isRunning)
                            {
                                _timeToWait = TimePerFootstepForwardRunning;
                            }
                            else
                            {
                                _timeToWait = TimePerFootstepForwardWalking;
                            }

						}else if (axisVert < 0)
						{
							//walking backwards:
							_doFootstep = true;
							_timeToWait = TimePerFootstepBack;

						}else if (axisHoriz < 0 || axisHoriz > 0)
						{
							//strafing:
							_doFootstep = true;
							_timeToWait = TimePerFootstepStrafe;
						}

						//if we should do a footstep:
						if (_doFootstep)
						{
							//if swimming, pick a swimming stroke:
							if (IsSwimming)
							{
								// Swimming alternates between the two stroke clips and waits
								// TimePerStrokeSwim instead of the direction's interval.
								AudioClip _clip;

								//keep alternating between stroke 1 or 2:
								if (lastSwimStroke)
								{
									//stroke 1:
									_clip = SwimStroke1;

									lastSwimStroke = false;

								}else{
									//stroke2:
									_clip = SwimStroke2;

									lastSwimStroke = true;
								}
                                
								//set when to do the next footstep:
								lastFootstepTime = Time.time + TimePerStrokeSwim;

							}else{

								//do regular footstep:
								lastFootstepTime = Time.time + _timeToWait;
							}
						}

					}

				}

			}


		}else if (!controller.isGrounded && !IsClimbingLadder)//if we are not grounded and not climbing a ladder:
		{
			//is falling from high up, do raycast down 10 m to see when to go back to walking when falling:
			if (!isFalling)//dont do this when already falling or grounded
			{

				//do raycast, shoot down 10 meters from myhead:
				RaycastHit _hit;
				
				// The ray starts 1 unit above the transform position, so a hit distance above 3
				// means ground more than 2 units below. That marks a real fall rather than a short
				// hop. Once isFalling is set, no more casts happen until landing.
				float _raycastHeight = (myTransform.position.y + 1f);
				if (Physics.Raycast(new Vector3(myTransform.position.x, _raycastHeight, myTransform.position.z), (Vector3.down * 10), out _hit))//cast 10 meters down.
				{
					
					//get the distance to the ground right in front of us:
					float _distanceToGround = _hit.distance;
					
					//if its further than 3 meters under ground, we are now falling, stop jumping and start falling:
					if (_distanceToGround > 3 && !isFalling)
					{						
						//we are now falling, this is just the frame we realize that:
						isFalling = true;

						//set fall height so we know later how much damage to get while falling.
						startFallingHeight = myTransform.position.y;

						//start falling animation:
						if (IsPlayerInput)
						{
							anim.SetBool("Jumping", false);//used by OLD animation system
							anim.SetBool("Falling", true);//used by NEW animation system
						}

					}
					
				}				
								
			}
			
			//jumping with any direct (also includes strafing when jumped for side ways jumping).
			
			//get the current jumping speed (not X/Z movement):
			float _movDirY = moveDirection.y;
			
			//we aren't on ground, check for mid-air controll:
			moveDirection = new Vector3(axisHoriz, 0, axisVert);
			// Mid-air steering rebuilds horizontal velocity from the axes every frame, always at
			// RunForwardSpeed for forward input. The saved y keeps the jump or fall speed.
			moveDirection = myTransform.TransformDirection(moveDirection);
			
			float _curSpeed = RunForwardSpeed;
			
			//multiply both axis' by moving speeds:
			if (axisVert > 0 || overrideVert > 0)
			{
				//then we are moving forward:
				moveDirection *= _curSpeed;
				
			}else if (axisVert < 0 || overrideVert < 0)
			{
				//moving back:
				moveDirection *= MoveBackSpeed;
				
			}else if (axisHoriz < 0 || axisHoriz > 0 || overrideHoriz < 0 || overrideHoriz > 0)
			{
				//moving left or right:
				moveDirection *= StrafeSpeed;
			}
			
			//set jumping move dir for Y usage:
			moveDirection.y = _movDirY;
			
		}
    
        //gravity will be 0 when climbing ladders:
		if (!IsClimbingLadder)
		{
			// On the ground y is rebuilt as 0 each frame, so gravity adds only one step of
			// downward speed, which keeps the controller on the ground. In the air it builds up:
			// Gravity 20 and a 0.02 s frame subtract 0.4 per frame. Ladders get no gravity.
			moveDirection.y -= Gravity * Time.deltaTime;
		}

		//move:
		controller.Move(moveDirection * Time.deltaTime);

		//used by other scripts:
		IsGrounded = controller.isGrounded;
        
    }


	//this is used to snap the direction we are facing with the 3rd person camera:
	void SnapRotationToCam()
	{
        //snap to direction of camera:
		myTransform.rotation = Quaternion.Euler(myTransform.eulerAngles.x, Camera.main.transform.eulerAngles.y, myTransform.eulerAngles.z);
    }


	//do animations:
	void DoAnimations()
	{

		//only if not jumping locally:
		if ((IsPlayerInput) && !startJumping && !isJumping)
		{
			//if the input is paused, then set speed axis to 0:
			if (IsPlayerInput)
			{
                //if the game engine wants to pause the input (chat speaking, map selector, etc...), then don't move around:
                if (GameController.instance.pausedInput)
				{
					axisVert = 0f;
					axisHoriz = 0f;
				}
			}

			//send the default animation data:
			anim.SetFloat("Speed", axisVert);//used for running forward or backward animations
			// Only the local player drives these floats, and not while a jump is pending or
			// active.
			anim.SetFloat("Strafing", axisHoriz);//for strafing
		}
				
	}
}
