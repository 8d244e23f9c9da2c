/*
 * Steers a mob by rotating its transform and sets how fast it goes by writing overrideVert and
 * isRunning on MobController. The start and stop methods set one mode: roaming around a home
 * point, chasing or following a target, fleeing, or walking to a position. Update then applies the
 * active mode every frame. Roaming walks forward, takes occasional random turns, and turns back
 * toward home once the mob leaves the allowed radius.
 */
using UnityEngine;

public class MobRoam : MonoBehaviour {

	//our own movement controller, for rotation usage:
	private MobController myController;
	private Transform myTransform;

	//custom roaming:
	public Vector3 currentHomePosition;
	/// <summary>
	/// These modes only steer; actual motion comes from the controller values each start method
	/// writes.
	/// </summary>
	public bool isRoaming;
	private float roamingDistance;
	/// <summary>
	/// StartFollowPlayer also uses this as its target; Update keeps the mob facing it every frame.
	/// </summary>
	public Transform currentChasingTarget;
	/// <summary>
	/// Set by both fleeing methods and cleared by StopAllMovement. Update does not read it, so a
	/// fleeing mob keeps its heading.
	/// </summary>
	public bool isFleeing;

	//custom chasing:
	public float RotateSpeed = 3f;

	//turning left or right:
	public float directionTurning;
	/// <summary>
	/// Time a turn was chosen. Update waits 3 seconds after it before rotating or choosing another
	/// turn, and a value in the future delays both.
	/// </summary>
	private float lastTurnTime;

	//going to a target position:
	public Vector3 goingToTarget;

	//logging in inspector:
	public bool isDebugging = false;


	//called at start before first frame:
	void Awake()
	{
		//get our controller:
		myController = GetComponent<MobController>();

		//get our own transform:
		myTransform = transform;
	}


	//our own roaming handling below:

	//used to start roaming:
	public void StartRoaming(Vector3 _homePos, float _roamDistance)
	{
        //set the center point to roam around in a radius:
        currentHomePosition = _homePos;

		//set distance:
		roamingDistance = _roamDistance;

		//set roaming mode:
		isRoaming = true;

		//allow the mob to walk:
		myController.isRunning = false;

		//walk forward:
		myController.overrideVert = 1f;
	}

	//used to stop roaming:
	public void StopRoaming()
	{

		//stop roaming:
		isRoaming = false;

		//stop the mob:
		myController.overrideVert = 0f;
	}


	//used to start chasing another thing:
	public void StartChasing(Transform _target)
	{
        //stop roaming while chasing:
        isRoaming = false;

		//look at target object:
		myTransform.LookAt(_target);

		//set the target we are chasing:
		currentChasingTarget = _target;

		//set running to true (mob can run):
		myController.isRunning = true;

		//walk forward:
		myController.overrideVert = 1f;
	}

	//used to stop chasing:
	public void StopChasing()
	{
        //clear chasing target:
        currentChasingTarget = null;

		//stop the chasing walking forwardly:
		myController.overrideVert = 0f;
	}


	//used to fleeing running away from another thing's position:
	public void StartFleeingFromTarget(Transform _target)
	{
		//stop roaming while fleeing:
		isRoaming = false;

		//rotate to the same direction:
		myTransform.rotation = _target.rotation;

		//set fleeing true:
		isFleeing = true;

		//walk forward, moving away from the target being fled from:
		myController.overrideVert = 1f;

		//set running to true (mob can run):
		myController.isRunning = true;


	}

	//used to fleeing running away from our current position (damage was received):
	public void StartFleeing()
	{
        //stop roaming while fleeing:
        isRoaming = false;

		//set fleeing true:
		isFleeing = true;

		//walk forward:
		myController.overrideVert = 1f;

		//set running to true (mob can run):
		myController.isRunning = true;
	}



	//stop all action:
	public void StopAllMovement()
	{
        //stop everything:
        isRoaming = false;
		// Stops forward motion and clears every mode except goingToTarget. Update keeps facing
		// that target and can still run the arrival reset.
		isFleeing = false;
		currentChasingTarget = null;

		//stop moving:
		myController.overrideVert = 0f;
	}


	//used to follow player when told too:
	public void StartFollowPlayer(Transform _playerTransform)
	{
		//stop roaming while following:
		isRoaming = false;

        //look at target object:
        myTransform.LookAt(_playerTransform);

		//set the target we are following:
		currentChasingTarget = _playerTransform;

		//set running to false (mob walks):
		myController.isRunning = false;

		//walk forward:
		myController.overrideVert = 1f;

	}


	//used when we tell the mob to go somewhere:
	public void GoToTarget(Vector3 _targetPos)
	{
        // Vector3.zero means "no target" in Update, so a target at the world origin is never
        // followed. Roaming and chase flags stay set here, but Update checks this target first.
        goingToTarget = _targetPos;

		//look at target object:
		myTransform.LookAt(_targetPos);

		//don't run, just walks:
		myController.isRunning = false;

		//walk forward:
		myController.overrideVert = 1f;
	}



	//used to start turning left or right:
	public void TurnLeftOrRight()
	{
		// The turn is applied in Update 3 seconds later as a single-frame yaw of directionTurning
		// * 45 * 8 * deltaTime degrees, about 6 degrees at 60 frames per second, after which
		// directionTurning returns to 0. Otherwise each frame has a 5% chance to pick a new turn.
		lastTurnTime = Time.time;

		//0 for left, 1 for right:
		if (Random.Range(0, 2) == 0)
		{
			//turn left:
			directionTurning = -1f;
		}else{
			//turn right:
			directionTurning = 1f;
		}
	}

	//called every frame:
	void Update()
	{
        
        // Each frame, the first of these that applies steers the mob: a GoToTarget position, then
        // a chase or follow target, then roaming. Coming within 3 units of the position clears it,
        // switches to the idle clip and stops movement.
        if (goingToTarget != Vector3.zero)
        {
            //keep facing the target:
            myTransform.LookAt(goingToTarget);

            //once in range of the target, stop:
            if (Vector3.Distance(myTransform.position, goingToTarget) < 3f)
            {
                //reset target:
                goingToTarget = Vector3.zero;

                //mob will now be idle:
                GetComponent<MobAnimator>().DoAnimation(MobBrain.MobStates.Idle);

                //stop any roaming or movement:
                StopAllMovement();
            }

        }
        else if (currentChasingTarget != null)
        {
            //rotate to target each update when chasing:
            myTransform.LookAt(currentChasingTarget);
        }
        else if (isRoaming)
        {

            //if we should be turning, and 3 seconds have passed since deciding to turn:
            if (directionTurning != 0f && lastTurnTime + 3f < Time.time)
            {
                //turn based on direction calculated earlier:
                myTransform.Rotate(new Vector3(0f, (directionTurning * 45f) * 8f * Time.deltaTime, 0f));

                //we stopped turning and we are back to normal roaming pattern
                directionTurning = 0f;
            }
            else if (Random.Range(0, 100) < 5 && lastTurnTime + 3f < Time.time)
            {
                //pick random new direction to turn in:
                TurnLeftOrRight();
            }


            //if we are further away from the home position than the roaming distance:
            if (Vector3.Distance(myTransform.position, currentHomePosition) > roamingDistance)
            {
                //look at the home position:
                lastTurnTime = Time.time + 3f;//give at least 3 second for roaming to do something.
                // While outside the radius, every frame faces home and sets lastTurnTime 3 seconds
                // ahead. Random turns stay blocked until 6 seconds after the last frame spent
                // outside.
                myTransform.LookAt(currentHomePosition);
            }
        }

    }//Update() END
}
