// Stand-in for Photon PUN classic (one machine, in-process): PhotonNetwork, PhotonView, PhotonPlayer, Room, RoomOptions,
// PunRPC, Photon.MonoBehaviour/PunBehaviour and ExitGames' Hashtable. No server: rooms live in this process, the local
// player is the only real client. Connect, lobby, join, create, leave and disconnect answer on a later frame
// (Host.Later) with PUN's callbacks sent to every MonoBehaviour on an active object; RPCs run on this machine
// for targets that include the local player, and those meant for remote players are recorded (PhotonHost.SentRpcs),
// as are this client's networked instantiations (PhotonHost.SentInstantiations).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace ExitGames.Client.Photon {
	/// <summary>Photon's Hashtable: a dictionary whose indexer answers null for a missing key, enumerated as DictionaryEntry.</summary>
	public class Hashtable : Dictionary<object, object> {
		public Hashtable () { }
		public new object this [object key] {
			get { object v; TryGetValue (key, out v); return v; }
			set { base [key] = value; }
		}
		public new IEnumerator<DictionaryEntry> GetEnumerator () {
			foreach (KeyValuePair<object, object> kv in (Dictionary<object, object>)this) yield return new DictionaryEntry (kv.Key, kv.Value);
		}
	}
}

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return PhotonView.Get (this); } }
	}

	/// <summary>PUN's callbacks as virtual methods (the one the game overrides); the sender calls each one once per component.</summary>
	public class PunBehaviour : MonoBehaviour {
		public virtual void OnJoinedLobby () { }
	}
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

[AttributeUsage (AttributeTargets.Method)]
public class PunRPC : Attribute { }

/// <summary>
/// Carries only the sender, unlike PUN's PhotonMessageInfo, which also gives the timestamp and the
/// PhotonView the message came through.
/// </summary>
public struct PhotonMessageInfo {
	public readonly PhotonPlayer sender;
	public PhotonMessageInfo (PhotonPlayer player) { sender = player; }
}

public class TypedLobby { }

public class RoomOptions {
	public byte MaxPlayers;
	public bool IsOpen = true;
	public bool IsVisible = true;
	public Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby = new string[0];
}

public class RoomInfo {
	protected string nameField;
	protected int maxPlayersField;
	protected bool openField = true, visibleField = true;
	protected readonly Hashtable customPropertiesField = new Hashtable ();
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer> ();

	public int PlayerCount { get { return players.Count; } }
	public Hashtable CustomProperties { get { return customPropertiesField; } }
	public Hashtable customProperties { get { return customPropertiesField; } }
}

public class Room : RoomInfo {
	internal int nextActorNr = 1;
	internal int masterClientId;
	internal string[] propertiesListedInLobby = new string[0];

	internal Room (string roomName, RoomOptions options) {
		nameField = roomName;
		maxPlayersField = options.MaxPlayers;
		openField = options.IsOpen;
		visibleField = options.IsVisible;
		if (options.CustomRoomProperties != null) PhotonNetwork.MergeProps (customPropertiesField, PhotonNetwork.StringKeys (options.CustomRoomProperties));
		if (options.CustomRoomPropertiesForLobby != null) propertiesListedInLobby = options.CustomRoomPropertiesForLobby;
	}

	public string Name { get { return nameField; } }
	public int MaxPlayers { get { return maxPlayersField; } }
	/// <summary>
	/// Read-only in this stub, unlike PUN, where the master client can set IsOpen and IsVisible on
	/// the room to close it or hide it from random joins.
	/// </summary>
	public bool IsOpen { get { return openField; } }
	public bool IsVisible { get { return visibleField; } }

	/// <summary>Without expected values the change is made at once; with them the "server" checks and sets them on a
	/// later frame.</summary>
	public bool SetCustomProperties (Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false) {
		if (propertiesToSet == null) return false;
		Hashtable props = PhotonNetwork.StringKeys (propertiesToSet), expected = PhotonNetwork.StringKeys (expectedValues);
		// Neither branch sends OnPhotonCustomRoomPropertiesChanged, unlike PUN, which calls that
		// callback on scripts when room properties change.
		if (expected == null || expected.Count == 0) {
			PhotonNetwork.MergeProps (customPropertiesField, props);
			return true;
		}
		PhotonNetwork.Later (delegate {
			if (PhotonNetwork.room != this || !PhotonNetwork.PropsMatch (customPropertiesField, expected)) return;
			PhotonNetwork.MergeProps (customPropertiesField, props);
		});
		return true;
	}
}

public class PhotonPlayer {
	int actorId;
	string nickName = "";
	readonly bool local;
	readonly Hashtable customPropertiesField = new Hashtable ();

	public PhotonPlayer (bool isLocal, int actorID, string name) { local = isLocal; actorId = actorID; nickName = name ?? ""; }

	public int ID { get { return actorId; } internal set { actorId = value; } }
	public string NickName { get { return nickName; } set { nickName = value ?? ""; } }
	public bool IsLocal { get { return local; } }
	public Hashtable CustomProperties { get { return customPropertiesField; } }
	public Hashtable customProperties { get { return customPropertiesField; } }

	/// <summary>As PUN: without expected values merged at once (null values remove keys) and
	/// OnPhotonPlayerPropertiesChanged sent; with them checked and set on a later frame.</summary>
	public void SetCustomProperties (Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false) {
		if (propertiesToSet == null) return;
		Hashtable props = PhotonNetwork.StringKeys (propertiesToSet), expected = PhotonNetwork.StringKeys (expectedValues);
		if (expected == null || expected.Count == 0) {
			PhotonNetwork.MergeProps (customPropertiesField, props);
			PhotonNetwork.SendToAll ("OnPhotonPlayerPropertiesChanged", this, props);
			return;
		}
		PhotonNetwork.Later (delegate {
			if (!PhotonNetwork.PropsMatch (customPropertiesField, expected)) return;
			PhotonNetwork.MergeProps (customPropertiesField, props);
			PhotonNetwork.SendToAll ("OnPhotonPlayerPropertiesChanged", this, props);
		});
	}

	public static PhotonPlayer Find (int ID) {
		Room r = PhotonNetwork.room;
		return r == null ? null : r.players.FirstOrDefault (p => p.actorId == ID);
	}

	public override bool Equals (object p) { PhotonPlayer pp = p as PhotonPlayer; return pp != null && GetHashCode () == pp.GetHashCode (); }
	public override int GetHashCode () { return actorId; }
	public override string ToString () { return string.Format ("#{0:00} '{1}'", actorId, nickName); }
}

public class PhotonView : Photon.MonoBehaviour {
	internal const int MaxViewIds = 1000;
	internal int viewIdField;
	public int ownerId;
	public object[] instantiationData;

	/// <summary>Setting it registers the view for Find; the owner is the actor whose range (ID * 1000) it is in.</summary>
	public int viewID {
		get { return viewIdField; }
		set {
			PhotonNetwork.UnregisterView (this);
			ownerId = value / MaxViewIds;
			viewIdField = value;
			PhotonNetwork.RegisterView (this);
		}
	}
	public PhotonPlayer owner { get { return PhotonPlayer.Find (ownerId); } }
	public bool isOwnerActive { get { return ownerId != 0 && PhotonPlayer.Find (ownerId) != null; } }
	public bool isMine {
		get { return ownerId == PhotonNetwork.player.ID || (!isOwnerActive && PhotonNetwork.isMasterClient); }
	}

	void OnDestroy () { PhotonNetwork.UnregisterView (this); }

	public static PhotonView Get (Component component) { return component.GetComponent<PhotonView> (); }
	public static PhotonView Find (int viewID) { return PhotonNetwork.FindView (viewID); }

	/// <summary>Runs the [PunRPC] methods named methodName on this object here when the target includes the local
	/// player; every remote receiver gets an entry in PhotonHost.SentRpcs.</summary>
	public void RPC (string methodName, PhotonTargets target, params object[] parameters) {
		if (!PhotonNetwork.CanSendRpc (methodName)) return;
		Room r = PhotonNetwork.room;
		bool here;
		if (target == PhotonTargets.MasterClient) {
			PhotonPlayer master = PhotonNetwork.masterClient;
			here = master == PhotonNetwork.player;
			if (!here && master != null) PhotonHost.Record (master, this, methodName, parameters);
		} else {
			// Buffered targets act like their unbuffered forms: the call is recorded only for
			// players already in the room, whereas PUN's server also keeps buffered RPCs and
			// delivers them to players who join later.
			here = target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered;
			foreach (PhotonPlayer p in r.players.ToList ()) if (!p.IsLocal) PhotonHost.Record (p, this, methodName, parameters);
		}
		if (here) ExecuteRpc (methodName, parameters, PhotonNetwork.player);
	}

	public void RPC (string methodName, PhotonPlayer targetPlayer, params object[] parameters) {
		if (!PhotonNetwork.CanSendRpc (methodName)) return;
		if (targetPlayer == null) { Debug.LogError ("RPC " + methodName + " has no target player."); return; }
		if (targetPlayer.IsLocal) ExecuteRpc (methodName, parameters, PhotonNetwork.player);
		else PhotonHost.Record (targetPlayer, this, methodName, parameters);
	}

	internal void ExecuteRpc (string methodName, object[] parameters, PhotonPlayer sender) {
		object[] args = parameters ?? new object[0];
		int receivers = 0;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour> ()) {
			if (mb == null) continue;
			for (Type t = mb.GetType (); t != null && t != typeof (UnityEngine.MonoBehaviour); t = t.BaseType) {
				MethodInfo m = null;
				object[] call = null;
				foreach (MethodInfo c in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (c.Name != methodName || !c.IsDefined (typeof (PunRPC), true)) continue;
					call = RpcArguments (c.GetParameters (), args, sender);
					if (call != null) { m = c; break; }
				}
				if (m == null) continue;
				receivers++;
				PhotonNetwork.Invoke (m, mb, call);
				break;
			}
		}
		if (receivers == 0)
			Debug.LogError ("PhotonView with ID " + viewIdField + " has no method \"" + methodName + "\" marked with the [PunRPC] property that takes " + args.Length + " argument(s).");
	}

	object[] RpcArguments (ParameterInfo[] ps, object[] args, PhotonPlayer sender) {
		bool withInfo = ps.Length == args.Length + 1 && ps [ps.Length - 1].ParameterType == typeof (PhotonMessageInfo);
		if (ps.Length != args.Length && !withInfo) return null;
		for (int i = 0; i < args.Length; i++) if (!PhotonNetwork.Fits (ps [i].ParameterType, args [i])) return null;
		if (!withInfo) return args;
		object[] call = new object[ps.Length];
		Array.Copy (args, call, args.Length);
		call [args.Length] = new PhotonMessageInfo (sender);
		return call;
	}
}

public static class PhotonNetwork {
	internal enum State { Disconnected, Connecting, ConnectedToMaster, Joining, Joined, Leaving, Disconnecting }

	internal static State state;
	internal static bool inLobby;
	internal static Room currentRoom;
	internal static PhotonPlayer localPlayer = new PhotonPlayer (true, -1, "");
	internal static readonly List<Room> rooms = new List<Room> ();
	internal static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView> ();
	internal static readonly Dictionary<int, int> lastViewSubId = new Dictionary<int, int> ();
	internal static readonly List<GameObject> instantiated = new List<GameObject> ();

	public static bool autoJoinLobby = true;

	public static bool connected { get { return state == State.ConnectedToMaster || state == State.Joining || state == State.Joined || state == State.Leaving; } }
	public static bool inRoom { get { return state == State.Joined; } }
	public static Room room { get { return currentRoom; } }
	public static PhotonPlayer player { get { return localPlayer; } }
	public static string playerName { get { return localPlayer.NickName; } set { localPlayer.NickName = value; } }
	public static PhotonPlayer masterClient { get { return currentRoom == null ? null : PhotonPlayer.Find (currentRoom.masterClientId); } }
	public static bool isMasterClient { get { return currentRoom != null && currentRoom.masterClientId == localPlayer.ID; } }
	public static PhotonPlayer[] playerList { get { return currentRoom == null ? new PhotonPlayer[0] : currentRoom.players.ToArray (); } }
	public static PhotonPlayer[] otherPlayers { get { return currentRoom == null ? new PhotonPlayer[0] : currentRoom.players.Where (p => !p.IsLocal).ToArray (); } }

	public static bool ConnectUsingSettings (string version) {
		if (state != State.Disconnected) { Debug.LogWarning ("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + state); return false; }
		// The version argument is never read, unlike PUN, where clients with different game
		// versions are kept apart and do not see each other's rooms.
		state = State.Connecting;
		Later (delegate {
			if (state != State.Connecting) return;
			state = State.ConnectedToMaster;
			ArriveOnMaster ();
		});
		return true;
	}

	/// <summary>Joins an open, visible, not full room whose lobby-listed properties match; else OnPhotonRandomJoinFailed.</summary>
	public static bool JoinRandomRoom (Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers) {
		if (!StartJoining ("JoinRandomRoom")) return false;
		Hashtable expected = StringKeys (expectedCustomRoomProperties);
		Later (delegate {
			if (state != State.Joining) return;
			Room found = rooms.FirstOrDefault (r => r.IsOpen && r.IsVisible && (r.MaxPlayers == 0 || r.PlayerCount < r.MaxPlayers)
				&& (expectedMaxPlayers == 0 || r.MaxPlayers == expectedMaxPlayers)
				&& (expected == null || expected.Keys.All (k => r.propertiesListedInLobby.Contains (k) && Equals (r.CustomProperties [k], expected [k]))));
			if (found != null) { EnterRoom (found); return; }
			state = State.ConnectedToMaster;
			SendToAll ("OnPhotonRandomJoinFailed", (short)32760, "No match found");
		});
		return true;
	}

	public static bool CreateRoom (string roomName, RoomOptions roomOptions, TypedLobby typedLobby) {
		if (!StartJoining ("CreateRoom")) return false;
		// typedLobby is not read, unlike PUN, where the room is listed in that lobby.
		string n = string.IsNullOrEmpty (roomName) ? Guid.NewGuid ().ToString () : roomName;
		RoomOptions options = roomOptions ?? new RoomOptions ();
		Later (delegate {
			if (state != State.Joining) return;
			// A taken name ends the operation with no callback, unlike PUN, which answers
			// OnPhotonCreateRoomFailed; state returns to ConnectedToMaster so another operation
			// may start.
			if (rooms.Any (r => r.Name == n)) { state = State.ConnectedToMaster; return; }
			Room created = new Room (n, options);
			rooms.Add (created);
			EnterRoom (created);
		});
		return true;
	}

	/// <summary>Leaves on a later frame (OnLeftRoom); the client then comes back to the master server / lobby.</summary>
	public static bool LeaveRoom () {
		if (state != State.Joined) { Debug.LogWarning ("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + state); return false; }
		state = State.Leaving;
		Later (delegate {
			if (currentRoom != null) LeaveCurrentRoom ();
			if (state != State.Leaving) return;
			state = State.ConnectedToMaster;
			Later (delegate { if (state == State.ConnectedToMaster && currentRoom == null && !inLobby) ArriveOnMaster (); });
		});
		return true;
	}

	public static void Disconnect () {
		if (state == State.Disconnected || state == State.Disconnecting) { Debug.LogWarning ("Can't execute Disconnect() while not connected. Nothing changed. State: " + state); return; }
		state = State.Disconnecting;
		Later (delegate {
			if (state != State.Disconnecting) return;
			if (currentRoom != null) LeaveCurrentRoom ();
			state = State.Disconnected;
			inLobby = false;
			SendToAll ("OnDisconnectedFromPhoton");
		});
	}

	/// <summary>Loads the prefab through Resources, clones it, gives its PhotonViews the local player as owner and new
	/// view IDs, and sends OnPhotonInstantiate to its scripts; the others' copy is recorded (PhotonHost.SentInstantiations).</summary>
	public static GameObject Instantiate (string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data) {
		if (!inRoom) { Debug.LogError ("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room. Current connectionStateDetailed: " + state); return null; }
		// The group argument is dropped because there are no interest groups here, unlike PUN,
		// where it picks the group the instantiation is sent in.
		return NetworkInstantiate (prefabName, position, rotation, data, localPlayer.ID, localPlayer);
	}

	// --- the one machine's "server" ---

	static bool StartJoining (string op) {
		if (state != State.ConnectedToMaster) { Debug.LogError (op + " failed. Client is not on the master server or not ready to call operations. State: " + state); return false; }
		state = State.Joining;
		return true;
	}

	static void ArriveOnMaster () {
		if (state != State.ConnectedToMaster) return;
		// With autoJoinLobby off, PUN calls OnConnectedToMaster at this point; this stub sends no
		// callback then, so a script waiting to reach the master server after connecting or
		// leaving a room is never told.
		if (autoJoinLobby) { inLobby = true; SendToAll ("OnJoinedLobby"); }
	}

	static void EnterRoom (Room r) {
		state = State.Joined;
		inLobby = false;
		currentRoom = r;
		localPlayer.ID = r.nextActorNr++;
		r.players.Add (localPlayer);
		if (r.masterClientId == 0 || PhotonPlayer.Find (r.masterClientId) == null) r.masterClientId = localPlayer.ID;
		SendToAll ("OnJoinedRoom");
	}

	/// <summary>As PUN on leaving: every networked-instantiated object goes; an emptied room is closed for good.</summary>
	static void LeaveCurrentRoom () {
		Room r = currentRoom;
		foreach (GameObject go in instantiated.ToList ()) if (go != null) UnityEngine.Object.Destroy (go);
		instantiated.Clear ();
		r.players.Remove (localPlayer);
		if (r.players.Count == 0) rooms.Remove (r);
		else if (r.masterClientId == localPlayer.ID) r.masterClientId = r.players.Min (p => p.ID);
		localPlayer.ID = -1;
		currentRoom = null;
		SendToAll ("OnLeftRoom");
	}

	/// <summary>The instantiation as it runs on this machine, sent by sender (this client's own are recorded as sent to the others).</summary>
	internal static GameObject NetworkInstantiate (string prefabName, Vector3 position, Quaternion rotation, object[] data, int ownerActor, PhotonPlayer sender) {
		GameObject prefab = Resources.Load (prefabName, typeof (GameObject)) as GameObject;
		if (prefab == null) { Debug.LogError ("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)"); return null; }
		PhotonView[] prefabViews = prefab.GetComponentsInChildren<PhotonView> (true);
		if (prefabViews.Length == 0) { Debug.LogError ("Failed to Instantiate prefab:" + prefabName + ". Prefab must have a PhotonView component."); return null; }
		// As PUN: the prefab's views carry the IDs and data while it is cloned, so the clone's Awake sees them.
		foreach (PhotonView v in prefabViews) { v.viewIdField = AllocateViewID (ownerActor); v.ownerId = ownerActor; v.instantiationData = data; }
		GameObject go;
		try { go = (GameObject)UnityEngine.Object.Instantiate (prefab, position, rotation); }
		finally { foreach (PhotonView v in prefabViews) { v.viewIdField = 0; v.ownerId = 0; v.instantiationData = null; } }
		PhotonView[] goViews = go.GetComponentsInChildren<PhotonView> (true);
		foreach (PhotonView v in goViews) RegisterView (v);
		instantiated.Add (go);
		if (sender.IsLocal) PhotonHost.SentInstantiations.Add (goViews [0]);
		go.BroadcastMessage ("OnPhotonInstantiate", new PhotonMessageInfo (sender), SendMessageOptions.DontRequireReceiver);
		return go;
	}

	static int AllocateViewID (int ownerActor) {
		int sub;
		lastViewSubId.TryGetValue (ownerActor, out sub);
		for (int i = 1; i < PhotonView.MaxViewIds; i++) {
			sub = sub % (PhotonView.MaxViewIds - 1) + 1;
			int id = ownerActor * PhotonView.MaxViewIds + sub;
			if (FindView (id) == null) { lastViewSubId [ownerActor] = sub; return id; }
		}
		throw new InvalidOperationException ("AllocateViewID() failed. The actor " + ownerActor + " is out of view IDs.");
	}

	internal static void RegisterView (PhotonView v) { if (v.viewIdField != 0) views [v.viewIdField] = v; }
	internal static void UnregisterView (PhotonView v) {
		PhotonView cur;
		if (views.TryGetValue (v.viewIdField, out cur) && ReferenceEquals (cur, v)) views.Remove (v.viewIdField);
	}
	internal static PhotonView FindView (int id) {
		PhotonView v;
		if (!views.TryGetValue (id, out v)) return null;
		if (v == null) { views.Remove (id); return null; }
		return v;
	}

	internal static bool CanSendRpc (string methodName) {
		if (currentRoom == null || state != State.Joined) { Debug.LogWarning ("RPCs can only be sent in rooms. Call of \"" + methodName + "\" gets executed locally only, if at all."); return false; }
		return true;
	}

	internal static Hashtable StringKeys (Hashtable h) {
		if (h == null) return null;
		Hashtable r = new Hashtable ();
		foreach (DictionaryEntry e in h) if (e.Key is string) r [e.Key] = e.Value;
		return r;
	}
	internal static void MergeProps (Hashtable target, Hashtable changes) {
		foreach (DictionaryEntry e in changes) { if (e.Value == null) target.Remove (e.Key); else target [e.Key] = e.Value; }
	}
	internal static bool PropsMatch (Hashtable current, Hashtable expected) {
		foreach (DictionaryEntry e in expected) if (!Equals (current [e.Key], e.Value)) return false;
		return true;
	}

	// --- answers on a later frame, and PUN's way of sending callbacks ---

	internal static void Later (Action a) { Host.Later (a); }

	/// <summary>As PUN's SendMonoMessage, to every script on an active object through the engine's own message
	/// dispatch: one value is passed as it is, several as an object[].</summary>
	internal static void SendToAll (string method, params object[] parameters) {
		UnityEngine.Engine.Broadcast (method, parameters.Length == 0 ? null : parameters.Length == 1 ? parameters [0] : parameters);
	}

	internal static bool Fits (Type type, object value) {
		return value == null ? !type.IsValueType || Nullable.GetUnderlyingType (type) != null : type.IsInstanceOfType (value);
	}

	internal static void Invoke (MethodInfo m, object target, object[] args) {
		try { m.Invoke (target, args); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture (e.InnerException).Throw (); }
	}
}
