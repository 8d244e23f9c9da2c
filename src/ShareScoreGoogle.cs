using UnityEngine;

/// <summary>
/// Opens a social share page that points at the game's store listing.
/// </summary>
public class ShareScoreGoogle : MonoBehaviour {
	
	void ButtonAction(){
		Action();
	}
	
	private void Action(){
		
		Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.example.ThriveIslandOnline");
		
	}
}
