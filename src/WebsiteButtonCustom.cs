/*
 * Opens whatever address is set in the url field when the button action runs.
 */
using UnityEngine;

public class WebsiteButtonCustom : MonoBehaviour {
	
	public string url;
	
	void ButtonAction(){
		
		Action();
		
	}
	
	private void Action(){
		
		Application.OpenURL(url);
		
	}
		
}
