/*
 * When pressed, asks the _Manager MainMenuManager to toggle its window panel with the Back
 * argument.
 */
using UnityEngine;

public class CancelBackAction : MonoBehaviour
{
	Transform _transform;

	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "Back", string.Empty);
	}
}
