/*
 * Starts a single-player game from a save cell. A RespawnBtn replays the stored CurrentGameNumber
 * and sets CurrentLoadingLevel 1 to MainWorld; other buttons take the cell number from the second
 * word of their name and store it. PlaySelectedCell stores the cell's saved game ID as
 * CurrentGameID, destroys any _Multiplayer object, resets that game's ad time and multiplayer
 * flag, then loads LoadingScreen.
 */
using UnityEngine;

public class StartSinglePlayButton : MonoBehaviour
{
	void ButtonAction ()
	{
		Action ();
	}
	
	void Action ()
	{
		ClientMemory.SyncStorage ();

		string[] nameParts = name.Split (' ');
		if (nameParts [0] == "RespawnBtn") {
			int gameNumber = PlayerPrefs.GetInt ("CurrentGameNumber");
			PlayerPrefs.SetString ("CurrentLoadingLevel " + 1, "MainWorld");
			PlaySelectedCell (gameNumber);
		} else {
			int gameNumber = int.Parse (nameParts [1]);
			PlayerPrefs.SetInt ("CurrentGameNumber", gameNumber);
			PlaySelectedCell (gameNumber);
		}
	}

	public void PlaySelectedCell (int _cellNum)
	{
		string gameID = PlayerPrefs.GetString ("SavedGame" + _cellNum);

		// Set the current Game ID
		PlayerPrefs.SetString ("CurrentGameID", gameID);

		// Delete multiplayer if it exists
		if (GameObject.Find ("_Multiplayer") != null) {
			Destroy (GameObject.Find ("_Multiplayer").gameObject);
		}

		PlayerPrefs.SetFloat ("LastAdTime " + gameID, 0f);
		PlayerPrefs.SetInt ("PlayingMultiplayer " + gameID, 0);
		Application.LoadLevel ("LoadingScreen");
	}
}
