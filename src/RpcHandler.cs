using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "MULTIPLAYER", beside its PhotonView: the game's RPCs for world objects, clothing, shots and
/// chat. Each sender takes its targets, and its [PunRPC] receiver makes the change on every client
/// the call reaches, finding the object by name (GameObject.Find); objects spawned here get names
/// no other object in the room has. Outside a room (single player) PUN sends nothing and this
/// client is the only one, so a call for everyone or for the master client is made here directly
/// and one for the others only is dropped.
/// </summary>
public class RpcHandler : Photon.MonoBehaviour {

	/// <summary>
	/// Resources path of the box a dropped item lies in; it needs an InworldItem and an Item_Crate.
	/// </summary>
	string DropBoxPrefab = "Prefabs/Multiplayer/ItemDropBox";

	/// <summary>
	/// A deployed item's object is the prefab at this folder + its ItemName, e.g.
	/// "Prefabs/Deployed/Wooden chest".
	/// </summary>
	string DeployedPrefabFolder = "Prefabs/Deployed/";

	/// <summary>
	/// Empty slots a deployed container (CanStoreItems) starts with.
	/// </summary>
	int ContainerSlots = 16;

	/// <summary>
	/// In a room the RPC _method goes to _targets; outside one, _here makes the change on this
	/// client when the targets include it.
	/// </summary>
	void Send(PhotonTargets _targets, System.Action _here, string _method, params object[] _args) {
		if (PhotonNetwork.room != null) {
			photonView.RPC(_method, _targets, _args);
		} else if (_targets != PhotonTargets.Others && _targets != PhotonTargets.OthersBuffered) {
			_here();
		}
	}

	#region object busy flag

	public void ChangeObjectUsingBusyStatus(PhotonTargets _targets, string _objectName, bool _isBusy) {
		Send(_targets, () => SetObjectBusyStatus(_objectName, _isBusy), "SetObjectBusyStatus", _objectName, _isBusy);
	}

	[PunRPC]
	void SetObjectBusyStatus(string _objectName, bool _isBusy) {
		GameObject _object = GameObject.Find(_objectName);
		if (_object != null && _object.GetComponent<InworldItem>() != null) {
			_object.GetComponent<InworldItem>().IsBeingUsed = _isBusy;
		}
	}

	#endregion

	#region loot contents

	/// <summary>
	/// _contents is an inventory string (InventoryItemFunctions.ParseInventoryItemsToString); it
	/// becomes the object's PhotonView instantiationData[0], where the item inventory reads it.
	/// </summary>
	public void ChangeObjectLootContents(PhotonTargets _targets, string _objectName, string _contents) {
		Send(_targets, () => SetObjectLootContents(_objectName, _contents), "SetObjectLootContents", _objectName, _contents);
	}

	[PunRPC]
	void SetObjectLootContents(string _objectName, string _contents) {
		GameObject _object = GameObject.Find(_objectName);
		if (_object != null) {
			SetContents(_object, _contents);
		}
	}

	/// <summary>
	/// The first opening of a random-loot container: every client stores the contents and marks it
	/// populated; the player who opened it then goes on into it (InworldItem.ActivateAfterPopulating).
	/// </summary>
	public void SetRandomLootContents(PhotonTargets _targets, string _objectName, string _contents) {
		Send(_targets, () => PopulateRandomLoot(_objectName, _contents, true), "SetObjectRandomLoot", _objectName, _contents);
	}

	[PunRPC]
	void SetObjectRandomLoot(string _objectName, string _contents, PhotonMessageInfo _info) {
		PopulateRandomLoot(_objectName, _contents, _info.sender != null && _info.sender.IsLocal);
	}

	void PopulateRandomLoot(string _objectName, string _contents, bool _openHere) {
		GameObject _object = GameObject.Find(_objectName);
		if (_object == null) {
			return;
		}
		SetContents(_object, _contents);

		InworldItem _worldItem = _object.GetComponent<InworldItem>();
		if (_worldItem == null) {
			return;
		}
		_worldItem.IsPopulated = true;
		if (_openHere) {
			_worldItem.ActivateAfterPopulating();
		}
	}

	/// <summary>
	/// Replaces instantiationData with a copy holding _contents first, as prefab clones may share
	/// one array. A container without a PhotonView gets one.
	/// </summary>
	static void SetContents(GameObject _object, string _contents) {
		PhotonView _view = _object.GetComponent<PhotonView>();
		if (_view == null) {
			_view = _object.AddComponent<PhotonView>();
		}

		object[] _data;
		if (_view.instantiationData == null || _view.instantiationData.Length == 0) {
			_data = new object[1];
		} else {
			_data = (object[])_view.instantiationData.Clone();
		}
		_data[0] = _contents;
		_view.instantiationData = _data;
	}

	#endregion

	#region spawned and removed objects

	/// <summary>
	/// Asks the master client to put a box holding _itemList (an inventory string) at _position.
	/// </summary>
	public void DeployBoxItems(PhotonTargets _targets, Vector3 _position, Quaternion _rotation, string _itemList) {
		Send(_targets, () => SpawnDropBox(_position, _rotation, _itemList), "SpawnDropBox", _position, _rotation, _itemList);
	}

	[PunRPC]
	void SpawnDropBox(Vector3 _position, Quaternion _rotation, string _itemList) {
		SpawnForEveryone(DropBoxPrefab, "ItemDropBox_" + NewObjectNumber("ItemDropBox_"), _position, _rotation, _itemList);
	}

	/// <summary>
	/// Asks the master client to place the deployable _itemName; one that can store items starts
	/// with ContainerSlots empty slots.
	/// </summary>
	public void DeployObj(PhotonTargets _targets, string _itemName, Vector3 _position, Quaternion _rotation, bool _canStoreItems) {
		Send(_targets, () => SpawnDeployedObject(_itemName, _position, _rotation, _canStoreItems), "SpawnDeployedObject", _itemName, _position, _rotation, _canStoreItems);
	}

	[PunRPC]
	void SpawnDeployedObject(string _itemName, Vector3 _position, Quaternion _rotation, bool _canStoreItems) {
		string _contents = string.Empty;
		if (_canStoreItems) {
			List<Inventory_Item> _slots = new List<Inventory_Item>();
			while (_slots.Count < ContainerSlots) {
				_slots.Add(new Inventory_Empty());
			}
			_contents = InventoryItemFunctions.ParseInventoryItemsToString(_slots);
		}
		SpawnForEveryone(DeployedPrefabFolder + _itemName, _itemName + "_" + NewObjectNumber(_itemName + "_"), _position, _rotation, _contents);
	}

	/// <summary>
	/// Run by the master client: all clients, and those joining later (buffered), make the object.
	/// </summary>
	void SpawnForEveryone(string _prefab, string _objectName, Vector3 _position, Quaternion _rotation, string _contents) {
		Send(PhotonTargets.AllBuffered, () => SpawnWorldObject(_prefab, _objectName, _position, _rotation, _contents), "SpawnWorldObject", _prefab, _objectName, _position, _rotation, _contents);
	}

	/// <summary>
	/// An empty _contents leaves the object's own.
	/// </summary>
	[PunRPC]
	void SpawnWorldObject(string _prefab, string _objectName, Vector3 _position, Quaternion _rotation, string _contents) {
		GameObject _prefabObject = Resources.Load(_prefab, typeof(GameObject)) as GameObject;
		if (_prefabObject == null) {
			Debug.Log("RpcHandler: there is no prefab " + _prefab);
			return;
		}

		GameObject _object = (GameObject)Instantiate(_prefabObject, _position, _rotation);
		_object.name = _objectName;
		if (_contents != string.Empty) {
			SetContents(_object, _contents);
		}
	}

	/// <summary>
	/// A random number no object named _prefix + number has yet, e.g. "ItemDropBox_48213377".
	/// </summary>
	static int NewObjectNumber(string _prefix) {
		int _number = Random.Range(10000, 100000000);
		while (GameObject.Find(_prefix + _number) != null) {
			_number = Random.Range(10000, 100000000);
		}
		return _number;
	}

	/// <summary>
	/// Removes a world object (one taken by a player) everywhere.
	/// </summary>
	public void RemoveObject(PhotonTargets _targets, string _objectName) {
		Send(_targets, () => RemoveWorldObject(_objectName), "RemoveWorldObject", _objectName);
	}

	[PunRPC]
	void RemoveWorldObject(string _objectName) {
		GameObject _object = GameObject.Find(_objectName);
		if (_object == null) {
			return;
		}
		if (Minimap.instance != null) {
			Minimap.instance.RemoveIcon(_object);
		}
		// Hidden at once, so it cannot be found or touched before it is destroyed.
		_object.SetActive(false);
		Destroy(_object);
	}

	#endregion

	#region players' clothing

	/// <summary>
	/// _itemIds: the worn equip items' ItemIDs joined by ';', shown by ClothesHolderHandler on the
	/// player object named _playerName.
	/// </summary>
	public void SetClothingAppearance(PhotonTargets _targets, string _playerName, string _itemIds) {
		Send(_targets, () => SetPlayerClothingItems(_playerName, _itemIds), "SetPlayerClothingItems", _playerName, _itemIds);
	}

	[PunRPC]
	void SetPlayerClothingItems(string _playerName, string _itemIds) {
		GameObject _player = GameObject.Find(_playerName);
		if (_player != null && _player.GetComponentInChildren<ClothesHolderHandler>() != null) {
			_player.GetComponentInChildren<ClothesHolderHandler>().SetRemoteVisualClothing(_itemIds);
		}
	}

	/// <summary>
	/// The character's cosmetics (gender and the "mask,shirt,pants" outfit string) shown by
	/// CosmeticsHolder on the player object named _playerName.
	/// </summary>
	public void SetPlayerClothing(PhotonTargets _targets, string _playerName, string _gender, string _outfitString) {
		Send(_targets, () => SetPlayerCosmetics(_playerName, _gender, _outfitString), "SetPlayerCosmetics", _playerName, _gender, _outfitString);
	}

	[PunRPC]
	void SetPlayerCosmetics(string _playerName, string _gender, string _outfitString) {
		GameObject _player = GameObject.Find(_playerName);
		if (_player != null && _player.GetComponentInChildren<CosmeticsHolder>() != null) {
			// false: received, so not sent on again.
			_player.GetComponentInChildren<CosmeticsHolder>().DoVisualClothing(_gender, _outfitString, false);
		}
	}

	#endregion

	#region shots

	/// <summary>
	/// A shot from _from that hit at _to: the others hear it and see its impact effect number _effect
	/// (BulletEffectsSoundsManager).
	/// </summary>
	public void TellOtherPlayersBulletData(PhotonTargets _targets, Vector3 _from, Vector3 _to, int _effect) {
		Send(_targets, () => ShowBulletData(_from, _to, _effect), "ShowBulletData", _from, _to, _effect);
	}

	[PunRPC]
	void ShowBulletData(Vector3 _from, Vector3 _to, int _effect) {
		if (BulletEffectsSoundsManager.instance == null) {
			return;
		}
		BulletEffectsSoundsManager.instance.PlayOtherPlayerShotSound(_from);
		BulletEffectsSoundsManager.instance.ShowParticleEffect(_effect, _to);
	}

	#endregion

	#region chat

	/// <summary>
	/// A chat line from the game (GameNetworking), shown in each reached player's chat panel.
	/// </summary>
	public void SendChatMessage(PhotonTargets _targets, string _message) {
		Send(_targets, () => ReceiveChatMessage(_message), "ReceiveChatMessage", _message);
	}

	[PunRPC]
	void ReceiveChatMessage(string _message) {
		ChatFunctions.AddChatMessage("system", _message);
	}

	#endregion
}
