// Stand-in for Photon PUN classic (one machine, in-process): the host side for tests — remote players joining and
// leaving the current room and instantiating, the RPCs and instantiations sent to them, and a reset of all Photon state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonHost {
	/// <summary>One RPC as a remote player would receive it.</summary>
	public class SentRpc {
		public PhotonPlayer To;
		public PhotonView View;
		public string Method;
		public object[] Args;
	}

	public static readonly List<SentRpc> SentRpcs = new List<SentRpc> ();

	/// <summary>The first PhotonView of each object this client network-instantiated: the others make the same.</summary>
	public static readonly List<PhotonView> SentInstantiations = new List<PhotonView> ();

	internal static void Record (PhotonPlayer to, PhotonView view, string method, object[] args) {
		SentRpcs.Add (new SentRpc { To = to, View = view, Method = method, Args = args ?? new object[0] });
	}

	/// <summary>A remote player joins the room the local player is in, with the properties it set before joining (as
	/// PUN hands them to the room with the join); OnPhotonPlayerConnected is sent.</summary>
	public static PhotonPlayer AddRemotePlayer (string name, ExitGames.Client.Photon.Hashtable properties = null) {
		Room r = PhotonNetwork.room;
		if (r == null) throw new InvalidOperationException ("PhotonHost.AddRemotePlayer: the local player is in no room.");
		PhotonPlayer p = new PhotonPlayer (false, r.nextActorNr++, name);
		if (properties != null) PhotonNetwork.MergeProps (p.CustomProperties, PhotonNetwork.StringKeys (properties));
		r.players.Add (p);
		PhotonNetwork.SendToAll ("OnPhotonPlayerConnected", p);
		return p;
	}

	/// <summary>A remote player's PhotonNetwork.Instantiate as it arrives here: the prefab through Resources, its views
	/// owned by that player, OnPhotonInstantiate sent by that player.</summary>
	public static GameObject Instantiate (PhotonPlayer from, string prefabName, Vector3 position, Quaternion rotation, object[] data) {
		Room r = PhotonNetwork.room;
		if (from == null || from.IsLocal || r == null || !r.players.Contains (from)) throw new ArgumentException ("PhotonHost.Instantiate: not a remote player of the current room: " + from);
		return PhotonNetwork.NetworkInstantiate (prefabName, position, rotation, data, from.ID, from);
	}

	/// <summary>A remote player leaves: its objects are destroyed (PUN's auto clean-up), OnPhotonPlayerDisconnected is
	/// sent, and if it was master the lowest remaining ID takes over.</summary>
	public static void RemoveRemotePlayer (PhotonPlayer p) {
		Room r = PhotonNetwork.room;
		if (p == null || p.IsLocal || r == null || !r.players.Contains (p)) throw new ArgumentException ("PhotonHost.RemoveRemotePlayer: not a remote player of the current room: " + p);
		r.players.Remove (p);
		foreach (PhotonView v in PhotonNetwork.views.Values.ToList ())
			if (v != null && v.ownerId == p.ID) {
				PhotonNetwork.UnregisterView (v);
				PhotonNetwork.instantiated.Remove (v.gameObject);
				UnityEngine.Object.Destroy (v.gameObject);
			}
		PhotonNetwork.SendToAll ("OnPhotonPlayerDisconnected", p);
		if (r.masterClientId == p.ID) r.masterClientId = r.players.Min (x => x.ID);
	}

	/// <summary>Back to a fresh, disconnected client: no rooms, views or recorded RPCs and instantiations (Host.Reset drops answers still pending).</summary>
	public static void Reset () {
		PhotonNetwork.state = PhotonNetwork.State.Disconnected;
		PhotonNetwork.inLobby = false;
		PhotonNetwork.currentRoom = null;
		PhotonNetwork.localPlayer = new PhotonPlayer (true, -1, "");
		PhotonNetwork.rooms.Clear ();
		PhotonNetwork.views.Clear ();
		PhotonNetwork.lastViewSubId.Clear ();
		PhotonNetwork.instantiated.Clear ();
		PhotonNetwork.autoJoinLobby = true;
		SentRpcs.Clear ();
		SentInstantiations.Clear ();
	}
}
