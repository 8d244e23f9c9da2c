using UnityEngine;

public class ImpactEffectDeath : MonoBehaviour {

	private float timeToDie;

	void Awake (){
		// The effect removes itself two seconds after it is created.
		timeToDie = Time.time + 2f;
	}

	// Update is called once per frame
	void Update () {

		if(timeToDie < Time.time){

			Destroy(gameObject);

		}
	
	}
}
