/*
 * Opens the game's website in the browser when the button action runs.
 */
using UnityEngine;

public class WebsiteButton : MonoBehaviour {
	
	public WebsiteButton() {
	}

	public void ButtonAction(){
		Action();
	}
	
	private void Action(){
		Application.OpenURL("http://game-site.example");
	}
}
