using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmExitEffect : Photon.MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ButtonAction()
	{
		// Scenes after the title (index 0) go back to the main menu, leaving the match if in one; the title quits the app.
		if(Application.loadedLevel > 0)
		{
			if(PhotonNetwork.connected)
			{
				//Leave lobby
				PhotonNetwork.LeaveRoom();
				// Titlescreen loads from OnLeftRoom rather than here.
				PhotonNetwork.Disconnect();
			}else
			{
				//Back to title
				SceneManager.LoadScene("Titlescreen");
			}
		}else
		{
			Application.Quit();
		}
	}
	
	public void OnLeftRoom()
	{
		SceneManager.LoadScene("Titlescreen");
	}
}
