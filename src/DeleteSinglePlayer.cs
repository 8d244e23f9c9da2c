/*
 * When pressed, asks the tagged single-player panel to show the delete confirmation for its
 * selected cell.
 */
using UnityEngine;

public class DeleteSinglePlayer : MonoBehaviour
{
	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
		GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ().DeleteSelectedCell ();
	}
}
