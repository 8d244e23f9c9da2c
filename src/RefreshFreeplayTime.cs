/*
 * ButtonAction only forwards to the public Action method.
 */
using UnityEngine;

public class RefreshFreeplayTime : MonoBehaviour {

    void ButtonAction()
    {
        Action();
    }

    public void Action()
    {

    }
}
