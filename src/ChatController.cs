/*
 * Drives the chat input field. Selecting it shows a dark background and the send button, and
 * deselecting it hides them and clears the text. SendChatMessage posts the text locally and to the
 * server, then applies a five-second cooldown. Start finds the UI objects by name, so the handlers
 * and sending depend on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChatController : MonoBehaviour, ISelectHandler, IDeselectHandler
{
	InputField inputField;
	Image inputBackground;
	Text inputText;
	public GameObject sendButton;
	/// <summary>
	/// Time.time before which sends are refused; it starts at 0, so the first send passes as soon
	/// as game time passes 0.
	/// </summary>
	float lastMessageTime;
	Text coordsText;

	// Use this for initialization
	void Start ()
	{
		inputField = GameObject.Find ("InputChat").GetComponent<InputField> ();
		inputBackground = GameObject.Find ("InputChat").GetComponent<Image> ();
		inputText = GameObject.Find ("InputChatText").GetComponent<Text> ();
		inputBackground.overrideSprite = Resources.Load<Sprite> ("Images/GUI/Transparent 1");
		sendButton.SetActive (false);
		coordsText = GameObject.Find ("Coords").GetComponent<Text> ();
	}

	public void OnSelect (BaseEventData data)  
	{  
		inputBackground.overrideSprite = Resources.Load<Sprite> ("Images/GUI/blackTrans 1");
		sendButton.SetActive (true);
	}

	public void OnDeselect (BaseEventData data)  
	{  
		// A press on the send button takes the selection first; the text stays for the button to send.
		PointerEventData pointer = data as PointerEventData;
		// Only pointer events carry a raycast, so a deselect from keyboard or navigation always
		// clears the field.
		if (pointer != null && pointer.pointerCurrentRaycast.gameObject != null && pointer.pointerCurrentRaycast.gameObject.transform.IsChildOf (sendButton.transform))
			return;
		inputBackground.overrideSprite = Resources.Load<Sprite> ("Images/GUI/Transparent 1");
		sendButton.SetActive (false);
		inputField.text = string.Empty;
		inputText.text = string.Empty;
	}

	public void SendChatMessage ()
	{
		// Example: a send at 12.0 sets the limit to 17.0, so a send at 16.9 gets the wait notice
		// and one at 17.1 goes through.
		if (lastMessageTime < Time.time) {
			string tempMessage = inputField.text;
			// Text that is empty, longer than 80 characters or a single space is dropped silently
			// and starts no cooldown.
			if (tempMessage.Length < 1 || tempMessage.Length > 80 || tempMessage == " ")
				return;
			
			// Each message carries the player name and the current Coords text ahead of the typed
			// text.
			ChatFunctions.AddChatMessage ("game", PhotonNetwork.playerName + ": " + coordsText.text + ": " + inputField.text);
			ChatFunctions.AddChatMessageToServer (PhotonNetwork.playerName + ": " + coordsText.text + ": " + inputField.text);
			lastMessageTime = Time.time + 5;
			inputField.text = string.Empty;
			inputText.text = string.Empty;
			inputBackground.overrideSprite = Resources.Load<Sprite> ("Images/GUI/Transparent 1");
			sendButton.SetActive (false);
		} else {
			ChatFunctions.AddChatMessage ("game", "You typed too fast, please wait..");
		}
	}
}
