/*
 * Puts out fire on a player who enters this water trigger.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour {


	//this is the time between being allowed to be put out once:
	private float lastTime;


	//put out fire on players entering the water:
	void OnTriggerEnter(Collider _collider)
	{
		//only once per cooldown:
		if (Time.time > lastTime)
		{
			// Only players with a PlayerFire component start the two-second cooldown, so other
			// colliders never block the next player.
			if (_collider.tag == "Player" && _collider.GetComponent<PlayerFire>() != null)
			{
				//no longer on fire:
				_collider.GetComponent<PlayerFire>().StopFire();

				//only hit cooldown once:
				lastTime = Time.time + 2f;
			}
		}

	}

}
