/*
 * Turns the parent animal away from obstacles: while this trigger overlaps one tracked non-player
 * collider, each physics step calls AnimalBrain.RotateAnimal.
 */
using UnityEngine;

public class AnimalObstacle : MonoBehaviour {

    AnimalBrain myBrain;
    string collidingObjectName = string.Empty;
    bool isColliding;
    public bool isDebugLogging;

	// Use this for initialization
	void Start () {
        myBrain = gameObject.GetComponentInParent<AnimalBrain>();

	}

    void OnTriggerEnter(Collider other)
    {

   

        // Only one obstacle is tracked at a time; later overlaps are ignored until it leaves.
        if (collidingObjectName != string.Empty) {
            return;
        }

        // Other creatures and water colliders never count as obstacles.
        if (other.tag == "enemy" || other.tag == "animal" || other.name == "WaterCollectCollider" || other.name == "Water")
        {
            return;
        }
        if (other.tag != "Player") {
            collidingObjectName = other.name;
            isColliding = true;
        }
    }

    void OnTriggerExit(Collider other)
    {

        // Only the tracked collider, matched by name, clears the overlap.
        if (other.name != collidingObjectName) {
            return;
        }

        if (other.tag != "Player")
        {
            isColliding = false;
            collidingObjectName = string.Empty;
        }

    }

    void FixedUpdate() {
        if (isColliding == true) {
            myBrain.RotateAnimal();
        }
    }
}
