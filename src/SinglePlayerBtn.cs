/*
 * Opens the store listing of a separate single-player app through the market: scheme.
 */
using UnityEngine;

public class SinglePlayerBtn : MonoBehaviour {
	
	void ButtonAction(){
		Action();
	}
	
	private void Action(){
		
		Application.OpenURL("market://details?id=com.example.ThriveIslandsFree");
		
	}
}
