/*
 * Detects trigger contact from colliders whose tag is "Player"; takes no action.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DeathCollider : MonoBehaviour {

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
        }
    }
}
