using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, a fresh PlayerPrefs file and an empty Photon server.</summary>
public abstract class GameTest : IDisposable {
	protected GameTest () {
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		Host.Reset ();
		PhotonHost.Reset ();
		PlayerPrefs.FilePath = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid ().ToString ("N") + ".txt");
		ClientMemory.stringVariables.Clear ();
		ClientMemory.intVariables.Clear ();
		ClientMemory.floatVariables.Clear ();
		PlayerFunctions.ResetPlayerStats ();
	}

	public void Dispose () {
		Exception[] thrown = Host.Exceptions.ToArray ();
		Host.Reset ();
		PhotonHost.Reset ();
		if (File.Exists (PlayerPrefs.FilePath)) File.Delete (PlayerPrefs.FilePath);
		// A script that threw inside an engine message fails the test, as it would break the job.
		if (thrown.Length > 0) throw thrown [0];
	}

	/// <summary>An object as a scene holds it, with its components.</summary>
	protected static GameObject Make (string name, params Type[] components) {
		GameObject go = new GameObject (name);
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	/// <summary>A GUITexture button at a viewport point, sized in pixels, with the scripts given.</summary>
	protected static GameObject Button (string name, float x, float y, params Type[] components) {
		GameObject go = Make (name, typeof (GUITexture));
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-20, -20, 40, 40);
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	/// <summary>Presses the mouse on the object's GUITexture and lets a ButtonEffect's 0.25 s pass.</summary>
	protected static void Click (GameObject button) {
		Host.Click (button.GetComponent<GUITexture> ());
		Host.Wait (0.3f);
	}

	/// <summary>The child, put under parent (keeping its place on screen).</summary>
	protected static GameObject Under (GameObject parent, GameObject child) {
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Connected and in a new room, with the player properties the name panel gives before a match.</summary>
	protected static void JoinRoom (string nick = "Me") {
		PhotonNetwork.ConnectUsingSettings ("1.5");
		Host.Step (3);
		PhotonNetwork.CreateRoom ("room", new RoomOptions { MaxPlayers = 22 }, null);
		Host.Step (3);
		PhotonNetwork.player.NickName = nick;
		PhotonNetwork.player.SetCustomProperties (Scenes.MatchStartProperties ());
	}

	/// <summary>Another player joining the room, alive and with nothing dealt yet, as that player's name panel sets it.</summary>
	protected static PhotonPlayer Remote (string nick) {
		return PhotonHost.AddRemotePlayer (nick, Scenes.MatchStartProperties ());
	}

	/// <summary>The title scene (build index 0) as the example builds it, loaded.</summary>
	protected static void Title () {
		Host.RegisterScene ("Titlescreen", 0, Scenes.BuildTitle);
		Host.LoadScene ("Titlescreen");
		Host.Step ();
	}

	/// <summary>The text a GUIText shows.</summary>
	protected static string Shown (string name) { return GameObject.Find (name).GetComponent<GUIText> ().text; }

	protected static GUIText Text (string name) {
		GameObject go = Make (name, typeof (GUIText));
		return go.GetComponent<GUIText> ();
	}
}
