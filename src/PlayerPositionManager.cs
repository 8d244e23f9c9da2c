using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component has no effect.
/// </summary>
public class PlayerPositionManager : MonoBehaviour
{

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
