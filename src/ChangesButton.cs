/*
 * Opens an external page listing recent changes when the button action runs.
 */
using UnityEngine;

public class ChangesButton : MonoBehaviour {

	
	void ButtonAction(){

		Action();

	}
	
	private void Action(){
		
		Application.OpenURL("http://www.game-site.example/recent-changes/");
		
	}

}
