/*
 * Deactivates its own object at start on every device that is not handheld.
 */
using UnityEngine;

public class IngameInventoryButton : MonoBehaviour
{

    private void Start()
    {
        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
            base.gameObject.SetActive(false);
        }
    }
}
