/*
 * Forwards ButtonAction to Action, which is empty, so clicking does nothing.
 */
using UnityEngine;

public class DifficultyCellSelect : MonoBehaviour
{
	public string difficultyCell;

    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
    }
}
