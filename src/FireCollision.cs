/*
 * Sets players on fire when they enter this trigger.
 */
using UnityEngine;

public class FireCollision : MonoBehaviour {

	//this is the time between being allowed to be burnt once:
	private float lastTime;

	void OnTriggerEnter(Collider _collider)
	{
		// The cooldown belongs to this fire object, so it covers every player entering it, not
		// each one separately.
		if (Time.time > lastTime && _collider.tag == "Player")
		{
				//this is a player, set the player on fire:
				_collider.GetComponent<PlayerFire>().SetOnFire();

			//wait 2 seconds to hit the player again:
			lastTime = Time.time + 2f;
		}
	}
}
