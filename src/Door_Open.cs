/*
 * Passes an activation on to the first Door component found on this object or its children.
 */
using UnityEngine;

public class Door_Open : MonoBehaviour
{

    void Start()
    {

    }
    void ActivateObject()
    {
        GetComponentInChildren<Door>().ToggleDoor();
    }

    void Update()
    {
    }
}
