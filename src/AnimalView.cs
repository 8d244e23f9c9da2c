/*
 * Copies whether a Player-tagged collider is inside this trigger into the parent AnimalBrain's
 * PlayerInRange, which gates its sight check.
 */
using UnityEngine;

public class AnimalView : MonoBehaviour {

    AnimalBrain myBrain;

    // Use this for initialization
    void Start() {
        myBrain = gameObject.GetComponentInParent<AnimalBrain>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && myBrain != null) {
            myBrain.PlayerInRange = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && myBrain != null) {
            myBrain.PlayerInRange = false;
        }
    }
}
