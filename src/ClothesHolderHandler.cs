/*
 * Shows the local or remote character's head and vest clothing and sets hair visibility from an
 * equipment list. For the local player, RefreshAllVisualClothing reads the equipped items,
 * switches the matching objects on, and broadcasts the item IDs through RpcHandler. A receiving
 * client passes that ID string to SetRemoteVisualClothing. It turns the string back into items and
 * runs the same refresh with an explicit list, so nothing is sent again. CurrentWornObjects
 * remembers what each slot shows, so the next refresh can hide it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClothesHolderHandler : MonoBehaviour {

	//our own transform:
	private Transform myTransform;

	//the clothing here, for head, hair, and body:
	public GameObject[] clothingObjectArray;

	//our hair (needed for enabling/disabling):
	public GameObject hairGameObject;

	//the one being worn currently per slot (0-5):
	public List<GameObject> CurrentWornObjects;

	void Awake()
	{
		//save our own transform:
		myTransform = transform;

		//create current worn objects items boxes:
		CurrentWornObjects = new List<GameObject>(0);
		// Six placeholder entries let slot indices be assigned directly; only index 0 (head) and
		// index 5 (vest) are used below.
		for (int i=0; i<6; i++)
		{
			CurrentWornObjects.Add(null);
		}
	}


	//find name and return the clothing visual, locally (not InventoryItem class, this is the prefab for it):
	GameObject FindClothingObjectByName(string _name)
	{
		for (int i=0; i<clothingObjectArray.Length; i++)
		{
			//if we found a match by name:
			if (clothingObjectArray[i].name == _name)
			{
				//return this object:
				return clothingObjectArray[i];
			}
		}

		//if nothing was found:
		return null;
	}

	//called on startup and everytime the clothing has changed, to switch the renders on and off per inventory item:
	public void RefreshAllVisualClothing(List<Inventory_Item> itemList = null)
	{
		// A null list means the local player, whose data is then broadcast; a supplied list comes
		// from a remote message and is only applied.
		if (itemList == null)
		{
			RefreshSlotVisualClothing("head");
			RefreshSlotVisualClothing("vest");
			// PhotonTargets.All includes this client, so it also receives its own broadcast.
			TellOtherPlayersMyClothingData();

			//check to see if we should be without hair:
			CheckToHideHair();
		}else{
			RefreshSlotVisualClothing("head", itemList);
			RefreshSlotVisualClothing("vest", itemList);
			CheckToHideHair(itemList);
		}
	}


	/// <summary>
	/// The slot's previous object is hidden before the new one is shown, so each slot keeps at most
	/// one active object. The list needs at least six entries because the vest reads index 5.
	/// </summary>
	void RefreshSlotVisualClothing(string _slotType, List<Inventory_Item> itemList = null)
	{
		List<Inventory_Item> ItemList;
		if (itemList == null)
		{
			//get our current equps:
			ItemList = InventoryItemFunctions.GetEquipItems();
		}else{
			ItemList = itemList;
		}


		if (_slotType == "head")
		{

			//first, turn off prior worn item:
			if (CurrentWornObjects[0] != null)
				CurrentWornObjects[0].SetActive(false);

			// The name "empty" marks a free slot: the old object stays hidden and nothing new is
			// shown. Any other name must match an object in clothingObjectArray, since the lookup
			// result is used directly.
			if (ItemList[0].ItemName != "empty")
			{
				Debug.Log("EquipItems[0].ItemName:"+ItemList[0].ItemName);
				FindClothingObjectByName(ItemList[0].ItemName).SetActive(true);

				//update current worn item:
				CurrentWornObjects[0] = FindClothingObjectByName(ItemList[0].ItemName);
			}

		}else if (_slotType == "vest")
		{

			//first, turn off prior worn item:
			if (CurrentWornObjects[5] != null)
				CurrentWornObjects[5].SetActive(false);

			//if the string is not empty, we have an item worn in this slot:
			if (ItemList[5].ItemName != "empty")
			{
				FindClothingObjectByName(ItemList[5].ItemName).SetActive(true);

				//update current worn item:
				CurrentWornObjects[5] = FindClothingObjectByName(ItemList[5].ItemName);
			}
		}

	}


	//tell the other players what our clothing data is:
	void TellOtherPlayersMyClothingData()
	{
		//get our current equps:
		List<Inventory_Item> ItemList = InventoryItemFunctions.GetEquipItems();

		// Item IDs are joined in slot order, e.g. 12, 0, 7 give "12;0;7;" and then "12;0;7" once
		// the last character is cut. At least one item is needed for that cut.
		string _curData = "";
		for (int i=0; i<ItemList.Count; i++)
		{
			//get the id:
			int _id = ItemList[i].ItemID;

			//set it for sending
			_curData += _id.ToString()+";";

		}
		//remove last ;
		_curData = _curData.Substring(0, _curData.Length-1);


		//send my name as param1:
		string _nameParam = GameObject.FindWithTag("Player").transform.name;

		GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().SetClothingAppearance(PhotonTargets.All, _nameParam, _curData);
	}


	//looks at equps and checks to see if we should be showing our hair or not:
	void CheckToHideHair(List<Inventory_Item> itemList = null)
	{

		List<Inventory_Item> ItemList;
		if (itemList == null)
		{
			//get our current equps:
			ItemList = InventoryItemFunctions.GetEquipItems();
		}else{
			ItemList = itemList;
		}

		//is there any reason to hide the hair?
		bool _hideHair = false;
		// One item with DoesHideHairWhenWorn is enough, so the scan stops at the first; with none,
		// the hair is shown again.
		for (int i=0; i<ItemList.Count; i++)
		{
			//if the item hides the hair:
			if (ItemList[i].DoesHideHairWhenWorn)
			{
				_hideHair = true;
				break;
			}
		}

		//if we should hide hair, we dont show our hair:
		if (_hideHair)
		{
			hairGameObject.SetActive(false);
		}else{

			//show hair:
			hairGameObject.SetActive(true);
		}
	}


	//sets up clothing for remote players by receiving their item ids:
	public void SetRemoteVisualClothing(string _itemIds)
	{

		List<Inventory_Item> ItemList = new List<Inventory_Item>();

		// Expects the string built by TellOtherPlayersMyClothingData; int.Parse throws on an empty
		// or non-numeric part. The list keeps the sender's slot order, which the refresh relies on
		// for indices 0 and 5.
		string[] _curStringItems = _itemIds.Split(';');
		for (int i=0; i<_curStringItems.Length; i++)//loop each and get data:
		{
			//get the id:
			int _itemID = int.Parse(_curStringItems[i]);

			//get the item by its id:
			Inventory_Item _curItem = InventoryItemList.getItemFromId(_itemID);
			
			//set list:
			ItemList.Add(_curItem);
		}
		//call refresh on them as a remote player:
		RefreshAllVisualClothing(ItemList);
	}

}
