using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmExitEffect : Photon.MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ButtonAction()
	{
		// Scenes above index 2 leave the match; earlier scenes quit the app.
		if(Application.loadedLevel > 2)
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
