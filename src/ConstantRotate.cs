/*
 * Turns this object each frame; only the z part is scaled by deltaTime and rotateSpeed.
 */
using UnityEngine;

public class ConstantRotate : MonoBehaviour
{
    Transform trans;

    public Vector3 rotateVector;
    public float rotateSpeed;

    void Start()
    {
        trans = transform;
    }

    void Update()
    {
        trans.Rotate(rotateVector.x, rotateVector.y, rotateVector.z * Time.deltaTime * rotateSpeed);
    }
}
