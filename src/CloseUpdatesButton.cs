/*
 * Closes the updates window by asking MainMenuManager to toggle its window panel back.
 */
using UnityEngine;

public class CloseUpdatesButton : MonoBehaviour {
	
	void ButtonAction(){

		Action();

	}
	
	private void Action(){

		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
	}

}
