/*
 * Opens the language window by toggling the window panel with the first three arguments empty and
 * the fourth set to "Language".
 */
using UnityEngine;

public class LanguagePanelAction : MonoBehaviour 
{
	private void ButtonAction()
	{
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, 
		                                                                              string.Empty, 
		                                                                              string.Empty,
		                                                                              "Language");
	}
}
