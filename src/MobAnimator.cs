/*
 * Turns a MobBrain state into one of the configured legacy Animation clip names and plays it
 * immediately.
 */
using UnityEngine;

public class MobAnimator : MonoBehaviour
{
	//names for each animation, so that they can be called by MobBrain.cs easily:
	public string[] IdleAnimations;
	public string WalkingAnimation;
	public string RunningAnimation;
	public string[] AttackingAnimations;
	public string DeathAnimation;

	private Animation myAnimation;
	private string currentAnimation;
	public int CurrentAnimState;
	private int lastAnimState;

	//called at beginning automatically:
	void Awake()
	{
		//get the custom animation component:
		myAnimation = GetComponent<Animation>();
	}

	//called by the MobBrain.cs script to DoAnimation. Pass in a mob state, then we play the matching animation:
	public void DoAnimation(MobBrain.MobStates mobState)
	{
		// The None state matches no branch, so the previous clip is played again. Integer
		// Random.Range excludes its maximum, so any index of the idle or attack arrays can be
		// chosen. A crossfade time of 0 switches clips at once.
		CurrentAnimState = (int)mobState;
		lastAnimState = CurrentAnimState;

		//if we want the mob to be idle:
		if (mobState == MobBrain.MobStates.Idle)
		{
			//pick a random idle animation:
			currentAnimation = IdleAnimations[UnityEngine.Random.Range(0, IdleAnimations.Length)];

		}else if (mobState == MobBrain.MobStates.Roaming)//if mob is roaming:
		{
			//do walking animation:
			currentAnimation = WalkingAnimation;

		}else if (mobState == MobBrain.MobStates.Chasing || mobState == MobBrain.MobStates.Fleeing)//if the mob is chasing or fleeing:
		{
			//play the running animation:
			currentAnimation = RunningAnimation;

		}else if (mobState == MobBrain.MobStates.Attacking)//if the mob is attacking another mob:
		{
			//pick a random attacking animation:
			currentAnimation = AttackingAnimations[UnityEngine.Random.Range(0, AttackingAnimations.Length)];
			
		}else if (mobState == MobBrain.MobStates.Death)//if the mob is just dying:
		{
			//play death anim:
			currentAnimation = DeathAnimation;
		}


		//play the decided animation with no crossfade:
		myAnimation.CrossFade(currentAnimation, 0f);

	}
}
