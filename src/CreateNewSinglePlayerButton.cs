/*
 * When pressed, asks the tagged single-player panel to create a new game named MyWorld.
 */
using UnityEngine;

public class CreateNewSinglePlayerButton : MonoBehaviour
{
	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
		GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ().CreateNewGame ("MyWorld");
	}
}
