using UnityEngine;

/// <summary>
/// Relabels one shared confirm dialog: in scene index 0 it asks to exit the game, and in any later
/// scene it asks to go back to the main menu.
/// </summary>
public class ConfirmExitPrefab : MonoBehaviour
{

    public GUIText windowMainText;
    public GUIText windowText;

    // Use this for initialization
    void Start()
    {
        GameObject.Find("OverlapConfirmButton").GetComponentInChildren<GUIText>( ).text = Languages.instance.Translate("Yes");
        GameObject.Find("OverlapDeclineButton").GetComponentInChildren<GUIText>( ).text = Languages.instance.Translate("No");

        // we are using this as exit game
        if (Application.loadedLevel < 1)
        {
            windowMainText.text = Languages.instance.Translate("Exit Game");
            windowText.text = Languages.instance.Translate("Are you sure you would like to exit the game") + "?";

        }
        // we are using this as exit confirm, go back to main menu
        else
        {
            windowMainText.text = Languages.instance.Translate("Back");
            windowText.text = Languages.instance.Translate("Are you sure you would like to exit to main menu")+"?";
        }

    }
}
