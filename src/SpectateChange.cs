/*
 * Moves the spectator view to the previous or next player, chosen by IsPrevious, through the
 * SpectatorController on the object named "SPECTATOR".
 */
using UnityEngine;

public class SpectateChange : MonoBehaviour {

    public bool IsPrevious = false;

    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
        if (IsPrevious)
        {
            GameObject.Find("SPECTATOR").GetComponent<SpectatorController>().SpectatorPreviousPlayer();
        }
        else
        {
            GameObject.Find("SPECTATOR").GetComponent<SpectatorController>().SpectatorNextPlayer();
        }
    }
}
