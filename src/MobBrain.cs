/*
 * Runs a mob's simple AI on FixedUpdate and drives MobRoam for movement and MobAnimator for clips.
 * A decision picks idle or roaming and sets the time of the next decision. Being hit can start a
 * timed flee, and when it ends, movement stops and a new decision is forced. MobDie stops
 * everything, plays the death clip and schedules the object's destruction.
 */
using UnityEngine;


/// <summary>
/// Ensures the components exist, since Awake fetches them without null checks.
/// </summary>
[RequireComponent(typeof(MobAnimator))]
[RequireComponent(typeof(MobRoam))]
[RequireComponent(typeof(MobAttack))]
[RequireComponent(typeof(MobController))]

public class MobBrain : MonoBehaviour {

	//our own components:
	private MobRoam mobRoamComponent;
	private MobAnimator mobAnimatorComponent;
	private MobAttack mobAttackComponent;
	private Transform myTransform;
	
	//mob control stats:
	public bool DoesRoam;
	public float RoamDistance;
	public bool isAggressive;//if this is set to false, the mob will flee when hit.
	public float AttackRange;
	public int HitAmount = 5;
	/// <summary>
	/// Compared with an integer from 1 to 99, so the default 25 wins on 24 of 99 values, about 24%.
	/// </summary>
	public float PercentChanceRoam = 25f;

	//when the mob has died, this is set to true:
	public bool IsDead;
	/// <summary>
	/// Set by MobDie to 60 seconds after death; FixedUpdate destroys the object once Time.time
	/// passes it.
	/// </summary>
	private float timeToDestroy;//time for the mob to disappear after he has died.

	//logging in inspector:
	public bool debugLog;

	//disabled aggression for X seconds after being hit:
	private float stopFleeingOrChasingTime;
	/// <summary>
	/// Setting this to 0 forces DecideTask on the next FixedUpdate.
	/// </summary>
	public float nextActionTime;


	public enum MobStates
	{
		None,
		Idle,
		Roaming,
		Chasing,
		Fleeing,
		Attacking,
		Death
	}


	//called automatically at beginning, before first frame update:
	void Awake()
	{
		mobRoamComponent = GetComponent<MobRoam>();
		mobAnimatorComponent = GetComponent<MobAnimator>();
		mobAttackComponent = GetComponent<MobAttack>();

		//save our own transform:
		myTransform = transform;

	}
	
	// Use this for initialization
	void Start () {

		DecideTask();
	}

	//called every frame:
	void FixedUpdate()
	{
		//if the mob is dead,
		if (IsDead)
		{
			//then destroy the mob once its time:
			if (timeToDestroy < Time.time)
			{
				//then destroy if its time:
				Destroy(gameObject);
			}
		}

		//if the mob is dead, don't continue:
		if (IsDead)
		{
			// A dead mob skips all AI. For a living mob, an expired flee timer stops movement and
			// zeroes nextActionTime so the next FixedUpdate decides. Otherwise DecideTask runs
			// whenever nextActionTime has passed.
			return;
		}
		

		//stop any fleeing or chasing if we need to:
		if (stopFleeingOrChasingTime != 0 && stopFleeingOrChasingTime < Time.time)
		{
			//stope the chasing:
			stopFleeingOrChasingTime = 0f;

			//stop movement:
			mobRoamComponent.StopAllMovement();

			//make the mob take new action right now:
			nextActionTime = 0f;

		}else{
			//only do something every few seconds:
			if (nextActionTime < Time.time)
			{
				//check to decide a mode (idle, roam) and put that in the mobroam and mobanimator.

				DecideTask();

			}
		}


	}

	//this is called every few seconds. Randomly pick what the mob will do. This is the main AI.
	void DecideTask()
	{
		// Integer Random.Range excludes its maximum, so the next decision comes 10 to 29 seconds
		// later.
		nextActionTime = Time.time + UnityEngine.Random.Range(10, 30);//do a new random action every 10 to 30 seconds.


		//if this mob should be roaming:
		if (DoesRoam)
		{
			//roam with a PercentChanceRoam chance:
			if (UnityEngine.Random.Range(1, 100) < PercentChanceRoam)
			{
                //get the intended roaming position as our own position right now (we are the center of the circle):
                mobRoamComponent.StartRoaming(myTransform.position, RoamDistance);

				//set the animation for roaming (walking):
				mobAnimatorComponent.DoAnimation(MobBrain.MobStates.Roaming);

			}else{

                //stop the mob from roaming:
                mobRoamComponent.StopRoaming();

				//set the animation to idle:
				mobAnimatorComponent.DoAnimation(MobBrain.MobStates.Idle);

			}

		}else{//if this mob should not be roaming:

			//stop the mob from roaming:
			mobRoamComponent.StopRoaming();

			//set the animation for idle:
			mobAnimatorComponent.DoAnimation(MobBrain.MobStates.Idle);

		}


	}


	//DEATH START:
	public void MobDie()
	{
		// Repeated calls, such as further hits on a dead mob, return here, so the destroy time is
		// not pushed back.
		if (IsDead)
		{
			return;
		}

		//the mob is dead now, and disappears after a while:
		IsDead = true;
		timeToDestroy = Time.time + 60f;

		//stop any roaming or fleeing, and play the death animation:
		mobRoamComponent.StopAllMovement();
		// StopAllMovement zeroes the controller's forward override first, so the body does not
		// keep walking during the death clip.
		mobAnimatorComponent.DoAnimation(MobBrain.MobStates.Death);

		//the body can be looted now, so the action button changes:
		UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
	}
	//DEATH END

	//called when the monster has been hit:
	public void GetHit()
	{
		//if the mob is not aggressive:
		if (!isAggressive)
		{
			//start fleeing:
			StartFleeing();
		}
	}


	/// <summary>
	/// The mob runs along its current heading for 7 to 14 seconds; the integer maximum is excluded.
	/// Another hit while fleeing restarts the timer. Only non-aggressive mobs get here through
	/// GetHit.
	/// </summary>
	void StartFleeing()
	{
		//pick a random time to flee:
		int _randTimeToFlee = UnityEngine.Random.Range(7, 15);

		//set disable chasing time:
		stopFleeingOrChasingTime = Time.time + _randTimeToFlee;

		//start fleeing:
		mobRoamComponent.StartFleeing();

		//set the animation to start fleeing (running animation most likely):
		mobAnimatorComponent.DoAnimation(MobBrain.MobStates.Fleeing);
	}


}
