using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part that the scene files would hold: the scenes and prefabs the game loads, built in code with just the
/// objects and Inspector fields the game's scripts look up. The start and the tests build them through these methods.
/// </summary>
public static partial class Scenes {

	public static GameObject Make (string name, Transform parent, params Type[] components) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent, false);
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	/// <summary>A GUITexture button at a viewport point, sized in pixels, with a label and the scripts given.</summary>
	public static GameObject Button (string name, Transform parent, float x, float y, string label, params Type[] components) {
		GameObject go = Make (name, parent, typeof (GUITexture), typeof (ButtonEffect));
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.zero;
		go.GetComponent<GUITexture> ().pixelInset = new Rect (-60, -20, 120, 40);
		foreach (Type t in components) go.AddComponent (t);
		if (label != null) Label (name.Replace ("Button", "") + "Text", go.transform, x, y, label);
		return go;
	}

	public static GUIText Label (string name, Transform parent, float x, float y, string text) {
		GUIText t = Make (name, parent, typeof (GUIText)).GetComponent<GUIText> ();
		t.transform.position = new Vector3 (x, y, 1);
		t.text = text;
		return t;
	}

	public static GameObject Prefab (string name, string tag, params Type[] components) {
		GameObject go = Make (name, null, components);
		go.tag = tag;
		Host.RegisterPrefab ("Example/" + name, go);
		return go;
	}

	/// <summary>MULTIPLAYER: the game's network object, its PhotonView (scene view 1), the RPCs and the match.</summary>
	public static GameObject Multiplayer () {
		GameObject mp = Make ("MULTIPLAYER", null, typeof (PhotonView), typeof (RpcHandler), typeof (GameNetworking));
		mp.GetComponent<PhotonView> ().viewID = 1;
		return mp;
	}

	/// <summary>The in-game HUD parts the menu manager hides and shows while a MULTIPLAYER object exists: the minimap,
	/// the coordinates, the chat, the players-left and time-left texts (the match scene fills them in).</summary>
	static void ManagerHud (MainMenuManager m) {
		m.MinimapObject = Make ("MinimapHud", null);
		m.coordsObject = Make ("Coords", null);
		m.chatObject = Make ("ChatHud", null);
		m.playerLeftText = Make ("PlayersLeftText", null);
		m.timeLeftText = Make ("TimeLeftText", null);
	}

	/// <summary>The player properties a player's name panel (GenderSelectPanelPrefab) gives before a match.</summary>
	public static ExitGames.Client.Photon.Hashtable MatchStartProperties () {
		return new ExitGames.Client.Photon.Hashtable { { "IsAlive", true }, { "PlayerKills", 0 }, { "DamageDealt", 0 }, { "KilledBy", "Nature" }, { "PositionKilled", -1 } };
	}

	/// <summary>The status bar every scene's warnings use (Resources "Prefabs/UI/StatusBarText"): a bar with its text,
	/// which fades and goes after three seconds.</summary>
	public static GameObject StatusBarPrefab () {
		GameObject bar = Make ("StatusBarText", null, typeof (GUITexture), typeof (StatusBarTextPrefab));
		Label ("StatusText", bar.transform, 0.5f, 0.08f, "");
		Host.RegisterPrefab ("Prefabs/UI/StatusBarText", bar);
		return bar;
	}
}
