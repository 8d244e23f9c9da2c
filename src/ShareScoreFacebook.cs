/*
 * Opens a social share page that points at the game's store listing.
 */
using UnityEngine;

public class ShareScoreFacebook : MonoBehaviour {
	
	void ButtonAction(){
		Action();
	}
	
	private void Action(){
		Application.OpenURL("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.ThriveIslandOnline");
	}
}
