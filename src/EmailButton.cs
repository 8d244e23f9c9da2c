/*
 * Opens a mail draft with a preset subject and an empty body.
 */
using UnityEngine;

public class EmailButton : MonoBehaviour {
	
	void ButtonAction(){
		
		Action();
		
	}
	
	private void Action(){
		
		string email = "contact@game-site.example";
		string subject = MyEscapeURL("Ingame Contact");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		
	}
	
	string MyEscapeURL (string url) {
		return WWW.EscapeURL(url).Replace("+", "%20");

	}
}
