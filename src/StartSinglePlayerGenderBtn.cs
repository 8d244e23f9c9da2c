using UnityEngine;

public class StartSinglePlayerGenderBtn : MonoBehaviour
{
	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		GameObject.FindWithTag ("GenderSelectPanel").GetComponent<GenderSelectPanelPrefab> ().CreateNewGame ();
	}
}
