/*
 * A button whose press runs an empty Action; currentMode is not used by it.
 */
using UnityEngine;

public class GameModeAction : MonoBehaviour
{
	public string currentMode;

	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
	}
}
