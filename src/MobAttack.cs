/*
 * Copies the attack damage from MobBrain.HitAmount at Start; DoAttack returns false for every
 * target.
 */
using UnityEngine;

public class MobAttack : MonoBehaviour {
	private int HitAmount;

	// Use this for initialization
	void Start () {
		//get the mob brain to get the hit amount:
		HitAmount = GetComponent<MobBrain>().HitAmount;
	}
	
	//called every time the mob does an attack:
	public bool DoAttack(Transform _target)
	{
        return false;
    }
}
