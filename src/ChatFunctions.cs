using UnityEngine;

public class ChatFunctions : MonoBehaviour
{

	/// <summary>
	/// Add local chat message to current open chat panel
	/// </summary>
	/// <param name="_msg">Message.</param>
	public static void AddChatMessage(string _msgType, string _msg)
	{
		// If no object named ChatPanel exists, the message is dropped silently.
		GameObject _gameObject = GameObject.Find ("ChatPanel");
		if (_gameObject != null) 
		{
			_gameObject.GetComponent<ChatPanelPrefab>().AddChatMessage(_msgType, _msg);
		}

	}

	/// <summary>
	/// Add a chat message to server, which will then send the message to all other clients
	/// </summary>
	/// <param name="_msg">Message.</param>
	public static void AddChatMessageToServer(string _msg)
	{
		// Expects an object named MULTIPLAYER carrying GameNetworking to exist.
		GameObject.Find ("MULTIPLAYER").GetComponent<GameNetworking> ().AddChatMessageToAllPlayers (_msg);
	}

}
