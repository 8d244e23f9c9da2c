/*
 * Removes the box's Rigidbody on its first hit against a collider tagged as foundation, wood,
 * terrain or building, ending its physics motion.
 */
using UnityEngine;

public class PhysicsBoxHandler : MonoBehaviour {
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "BuildingFoundation" || collision.collider.tag == "BuildingWood" || collision.collider.tag == "terrain" || collision.collider.tag == "building")
        {
            Destroy(GetComponent<Rigidbody>());
        }
    }
}
