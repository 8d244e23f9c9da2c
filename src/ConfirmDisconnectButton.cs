/*
 * Returns to the title screen by loading the scene named Titlescreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfirmDisconnectButton : MonoBehaviour 
{
	private void ButtonAction()
	{	
		Action();
	}
	
	private void Action()
	{
		SceneManager.LoadScene("Titlescreen");
	}
}
