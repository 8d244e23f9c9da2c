/*
 * Button handler that cancels the consume progress on the object named ConsumeUI.
 */
using UnityEngine;

public class ConsumeCancelButton : MonoBehaviour
{
    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
        GameObject.Find("ConsumeUI").GetComponent<ConsumeUI>().CancelProgress();
    }
}
