/*
 * Unity component holding a string, with ButtonAction delegating to Action.
 */
using UnityEngine;

public class GenderCellSelect : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and exposes it in the Inspector.
    /// </summary>
    public string genderCell;

    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
    }
}
