/*
 * Opens the app's store listing through the market: URI scheme when the button action runs.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {
	public RateButton() {
	}

	private void ButtonAction(){
		Action();
	}
	
	private void Action(){
		Application.OpenURL("market://details?id=com.example.ThriveIslandOnline");
	}
}
