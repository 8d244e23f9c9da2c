/*
 * Once ShootArrow sets a positive power, Update resets the arrow's velocity every frame to 100
 * units along the main camera's forward direction. This continues until the first collision zeroes
 * the power and removes the Rigidbody.
 */
using UnityEngine;

public class ArrowProjectile : MonoBehaviour
{

    Rigidbody rb;
    Transform trans;
    float ShootPower;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        trans = transform;
    }

    public void ShootArrow(float _power)
    {
        ShootPower = _power;
    }

    void Update()
    {
        // while shooting, drive the arrow along the camera's forward direction.
        if (ShootPower > 0)
        {
            GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * 100;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Zeroing the power first stops Update from reaching for the Rigidbody that the next line
        // destroys.
        ShootPower = 0;

        Destroy(GetComponent<Rigidbody>());
    }
}
