using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes the game loads (title, loading, match), loads the title,
/// steps frames and reads commands from standard input: click NAME, wait SECONDS, axis NAME VALUE, join NAME,
/// leave NAME, say TEXT, show, quit.
/// </summary>
public static class Program {

	/// <summary>The active GUITexts and uGUI texts, which tick boxes are ticked, and in a game scene the player's
	/// needs, position and inventory, read through the game's own functions.</summary>
	static void Show () {
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText> ())
			if (t.enabled && t.text != "") Console.WriteLine (t.name + ": " + t.text);
		foreach (UnityEngine.UI.Text t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text> ())
			if (t.enabled && t.text != "") Console.WriteLine (t.name + ": " + t.text);
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture> ())
			if (t.name == "Tick" && t.enabled) Console.WriteLine ("ticked: " + t.transform.parent.name);
		GameObject player = GameObject.FindWithTag ("Player");
		if (player == null) return;
		Vector3 p = player.transform.position;
		Console.WriteLine ("player: health " + PlayerFunctions.GetPlayerHealth () + ", hunger " + PlayerFunctions.GetPlayerHunger ()
			+ ", thirst " + PlayerFunctions.GetPlayerThirst () + ", at " + p.x.ToString ("0.0") + " " + p.y.ToString ("0.0") + " " + p.z.ToString ("0.0"));
		List<Inventory_Item> items = InventoryItemFunctions.GetInventoryItems (0);
		string inventory = string.Join (", ", Enumerable.Range (0, items.Count).Where (i => items [i].ItemName != "empty")
			.Select (i => i + ": " + items [i].ItemName + ((int)items [i].ItemAmount > 1 ? " x" + (int)items [i].ItemAmount : "")));
		Console.WriteLine ("inventory: " + (inventory == "" ? "empty" : inventory));
	}

	/// <summary>The button by its name; a control button renamed by its mode ("ActionButtonImage_Use") by the first part.</summary>
	static GUITexture FindButton (string name) {
		GameObject go = GameObject.Find (name);
		if (go != null) return go.GetComponent<GUITexture> ();
		return UnityEngine.Object.FindObjectsOfType<GUITexture> ().FirstOrDefault (t => t.name.StartsWith (name + "_"));
	}

	static PhotonPlayer RemotePlayer (string name) {
		return PhotonNetwork.otherPlayers.FirstOrDefault (p => p.NickName == name);
	}

	public static int Main () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The redeem key asks a time server: the local stand-in, so no run reaches the internet.
		TimeServer timeServer = new TimeServer (System.Net.IPAddress.Loopback, 0);
		PlayerPrefs.SetString ("TimeServer", "127.0.0.1");
		PlayerPrefs.SetInt ("TimeServerPort", timeServer.Port);
		Host.RegisterScene ("Titlescreen", 0, Scenes.BuildTitle);
		Host.RegisterScene ("LoadingScreen", 2, Scenes.BuildLoading);
		Host.RegisterScene ("LOBBY", 3, Scenes.BuildMatch);
		Host.LoadScene ("Titlescreen");
		Host.Step (2);
		Scenes.RemoteSettingsArrive ();
		Console.WriteLine ("Titlescreen loaded. Commands: click NAME, wait SECONDS, axis NAME VALUE, join NAME, leave NAME, say TEXT, show, quit");
		string scene = Application.loadedLevelName;
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] parts = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts [1] : "";
			switch (parts [0]) {
			case "click":
				GUITexture button = FindButton (arg);
				if (button == null) { Console.WriteLine ("no button " + arg); break; }
				Host.Click (button);
				Host.Wait (0.3f);
				Console.WriteLine ("clicked " + arg);
				break;
			case "wait":
				Host.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
				break;
			case "axis":
				int space = arg.LastIndexOf (' ');
				float value;
				if (space < 0 || !float.TryParse (arg.Substring (space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) { Console.WriteLine ("axis NAME VALUE"); break; }
				Host.SetAxis (arg.Substring (0, space), value);
				break;
			case "join":
				if (!PhotonNetwork.inRoom) { Console.WriteLine ("not in a room"); break; }
				// The other player joins with the properties its name panel gives before a match.
				PhotonPlayer other = PhotonHost.AddRemotePlayer (arg, Scenes.MatchStartProperties ());
				// In a match, the other player's game sends its avatar: it comes into view 10 m ahead of the player.
				GameObject me = GameObject.FindWithTag ("Player");
				if (Application.loadedLevel == 3 && me != null) Scenes.RemoteAvatar (other, me.transform.position + me.transform.forward * 10f + me.transform.right * 0.65f);
				Host.Step ();
				Console.WriteLine (arg + " joined the room");
				break;
			case "leave":
				if (RemotePlayer (arg) == null) { Console.WriteLine ("no player " + arg + " in the room"); break; }
				PhotonHost.RemoveRemotePlayer (RemotePlayer (arg));
				Host.Step ();
				Console.WriteLine (arg + " left the room");
				break;
			case "say":
				// uGUI's part: the chat field is selected, the line typed, the press on the send button takes the selection
				// from the field, and the button's OnClick calls the chat.
				ChatController chat = UnityEngine.Object.FindObjectOfType<ChatController> ();
				if (chat == null) { Console.WriteLine ("no chat here"); break; }
				chat.OnSelect (null);
				chat.GetComponent<UnityEngine.UI.InputField> ().text = arg;
				chat.OnDeselect (new UnityEngine.EventSystems.PointerEventData { pointerCurrentRaycast = new UnityEngine.EventSystems.RaycastResult { gameObject = chat.sendButton } });
				chat.SendChatMessage ();
				Host.Step ();
				break;
			case "show":
				Show ();
				break;
			case "quit":
				return 0;
			case "":
				break;
			default:
				Console.WriteLine ("unknown command " + parts [0]);
				break;
			}
			if (Application.loadedLevelName != scene) {
				scene = Application.loadedLevelName;
				Console.WriteLine (scene + " loaded.");
			}
		}
		if (Host.QuitRequested) Console.WriteLine ("The game quit.");
		return 0;
	}
}
