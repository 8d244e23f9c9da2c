using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the title scene. It creates the Titlescreen objects the title scripts look
/// up, loads the scene, steps frames and reads commands from standard input: click NAME, wait SECONDS, show, quit.
/// </summary>
public static class Program {

	/// <summary>The active GUITexts, and which tick boxes are ticked.</summary>
	static void Show () {
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText> ())
			if (t.enabled && t.text != "") Console.WriteLine (t.name + ": " + t.text);
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture> ())
			if (t.name == "Tick" && t.enabled) Console.WriteLine ("ticked: " + t.transform.parent.name);
	}

	public static int Main () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The redeem key asks a time server: the local stand-in, so no run reaches the internet.
		TimeServer timeServer = new TimeServer (System.Net.IPAddress.Loopback, 0);
		PlayerPrefs.SetString ("TimeServer", "127.0.0.1");
		PlayerPrefs.SetInt ("TimeServerPort", timeServer.Port);
		Host.RegisterScene ("Titlescreen", 0, Scenes.BuildTitle);
		Host.LoadScene ("Titlescreen");
		Host.Step (2);
		Scenes.RemoteSettingsArrive ();
		Console.WriteLine ("Titlescreen loaded. Commands: click NAME, wait SECONDS, show, quit");
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] parts = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts [1] : "";
			switch (parts [0]) {
			case "click":
				GameObject go = GameObject.Find (arg);
				if (go == null || go.GetComponent<GUITexture> () == null) { Console.WriteLine ("no button " + arg); break; }
				Host.Click (go.GetComponent<GUITexture> ());
				Host.Wait (0.3f);
				Console.WriteLine ("clicked " + arg);
				break;
			case "wait":
				Host.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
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
		}
		if (Host.QuitRequested) Console.WriteLine ("The game quit.");
		return 0;
	}
}
