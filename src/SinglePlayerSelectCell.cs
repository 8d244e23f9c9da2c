/*
 * When pressed, selects the cell numbered by the second word of this object's name, e.g. "Cell 1"
 * selects 1.
 */
using UnityEngine;

public class SinglePlayerSelectCell : MonoBehaviour
{
	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
		string[] cellArray = name.Split (' ');
		GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ().SelectNewCell (int.Parse (cellArray [1]));
	}
}
