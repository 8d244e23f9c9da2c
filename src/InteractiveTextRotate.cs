/*
 * Turns the object about its vertical axis to face the main camera every frame, ignoring the
 * height gap between them. It then turns it 180 degrees, so its forward axis points away from the
 * camera.
 */
using UnityEngine;

public class InteractiveTextRotate : MonoBehaviour
{
    Camera cam;

	// Use this for initialization
	void Awake ()
    {
        cam = Camera.main;
        Vector3 v = cam.transform.position - transform.position;
        // Keeping only the height gap and subtracting it gives a target level with the object.
        v.x = v.z = 0f;
        transform.LookAt(cam.transform.position - v);
        transform.Rotate(0f, 180f, 0f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 v = cam.transform.position - transform.position;
        v.x = v.z = 0f;
        transform.LookAt(cam.transform.position - v);
        transform.Rotate(0f, 180f, 0f);
    }
}
