/*
 * Forwards a button press to StartSpectatorMode on the object tagged DeathWindow.
 */
using UnityEngine;

public class StartSpectatingButton : MonoBehaviour
{
    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
		GameObject.FindWithTag("DeathWindow").GetComponent<DeathWindowPrefab>().StartSpectatorMode();
    }
}
