using UnityEngine;
using UnityEngine.SceneManagement;

public class LeaveLobbyButton : MonoBehaviour 
{
	private void ButtonAction()
	{	
		Action();
	}
	
	private void Action()
	{
		// When connected, the title screen loads once the room is left (GameNetworking.OnLeftRoom).
		// Only the offline path goes straight to the title screen.
		if(PhotonNetwork.connected)
		{		
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
		}
		else
		{
			SceneManager.LoadScene("Titlescreen");
		}
	}
}
