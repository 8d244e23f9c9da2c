/*
 * When pressed, passes YesOrNo to the single-player panel to confirm or cancel deleting the
 * selected cell.
 */
using UnityEngine;

public class SureDeleteButton : MonoBehaviour
{
	public bool YesOrNo;

	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
		GameObject.FindWithTag ("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab> ().ConfirmDeleteSelectedCell (YesOrNo);
	}
}
