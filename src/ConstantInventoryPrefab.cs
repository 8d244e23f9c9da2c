/*
 * Drives the eight-cell constant inventory bar. It tracks the selected cell, saves it in
 * ClientMemory, equips its item and redraws the cells. Start restores the saved cell, and Update
 * cycles it with the mouse wheel. SetNewCellActive stores the choice, wears the item and calls
 * Refresh. Refresh redraws the selection border, the main item panel and each cell's image, amount
 * and health bar.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class ConstantInventoryPrefab : MonoBehaviour {
	
	
	
	public GameObject[] itemHealthBars;
	public GameObject SelectedItemBorder;
	
	public GameObject MainSelectedItem;
	public GameObject MainItemHealthBar;


	/// <summary>
	/// Cell index from 0 to 7; SetNewCellActive keeps it equal to the value saved in ClientMemory.
	/// </summary>
	public int SelectedCellNum;
	/// <summary>
	/// Health bar x scale at full health; Refresh multiplies it by the health ratio.
	/// </summary>
	private float progressBarFullSize = 0.0491675f;

	// Use this for initialization
	void Start () {

		SelectedCellNum = ClientMemory.GetInt("SelectedConstantInventoryCellNum");
		
		// On handheld devices the eight hotkey labels are hidden, and Update ignores the scroll
		// wheel there.
		if(SystemInfo.deviceType == DeviceType.Handheld){
			for(int i=0;i<8;i++)
				GameObject.Find("ConstantCellHotKeyText"+i).SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {

		if(SystemInfo.deviceType == DeviceType.Handheld){
			return;
		}

		if (Input.GetAxis("Mouse ScrollWheel") < 0){
			// Scrolling down moves to the next cell and wraps 7 to 0; scrolling up goes back and
			// wraps 0 to 7.
			int _setTo = (ClientMemory.GetInt("SelectedConstantInventoryCellNum")+1);
			if(_setTo > 7) _setTo = 0;
			
			SetNewCellActive(_setTo);
		}if (Input.GetAxis("Mouse ScrollWheel") > 0){
			int _setTo = (ClientMemory.GetInt("SelectedConstantInventoryCellNum")-1);
			if(_setTo < 0) _setTo = 7;
			
			SetNewCellActive(_setTo);
		}
		
	}




	public void Refresh(){

		SelectedItemBorder.SetActive(true);
		Vector3 _selected = GameObject.Find("ConstantCell "+SelectedCellNum).transform.position;
		SelectedItemBorder.transform.position = new Vector3(_selected.x, _selected.y, 246.7974f);

		
		List<Inventory_Item> _inventoryItems = InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant);
		
		Inventory_Item _item = _inventoryItems[SelectedCellNum];
		
		GUITexture _cellImage = GameObject.Find ("MainSelectedItemImage").GetComponent<GUITexture>();
		GUIText _cellText = GameObject.Find("MainSelectedItemNameText").GetComponent<GUIText>();
		
		_cellImage.texture = _item.ItemTexture;
		
		string _healthText = string.Empty;
		// Health appears in parentheses only for non-degradable items with health above zero;
		// degradable items show the bar instead.
		if(_item.ItemDegradable == false && _item.CurrentHealth > 0){
			_healthText = "("+_item.CurrentHealth+")";
		}
		
		if(_item.ItemName != "empty"){
			_cellText.text = _item.ItemName + _healthText;
		}
		else{
			_cellText.text = string.Empty;
		}
		
		MainItemHealthBar.SetActive(_item.ItemDegradable);
		if(_item.ItemDegradable){

			// Example: 50 of 100 health gives 0.5, so the bar width is 0.5 × 0.0491675 ≈ 0.0246.
			float progressTo = (float)_item.CurrentHealth / (float)_item.ItemMaxHealth;
			
			Transform progressbar = MainItemHealthBar.transform.FindChild("CellHealthBar").transform;
			progressbar.localScale = new Vector3(progressTo * progressBarFullSize, 1.371525f, 0.62265f);
		}
		
		
		for(int i=0;i<_inventoryItems.Count;i++){
			
			// Only cells 0 to 7 exist in the scene, so items past index 7 are skipped.
			if(i > 7) continue;

			_item = _inventoryItems[i];
			
			_cellImage = GameObject.Find ("ConstantCellImage"+i).GetComponent<GUITexture>();
			_cellText = GameObject.Find("ConstantCellText"+i).GetComponent<GUIText>();
			
			_cellImage.texture = _item.ItemTexture;
			
			if((int)_item.ItemAmount > 1 && _item.ItemName != "empty"){
				_cellText.text = _item.ItemAmount+"";
			}
			else{
				_cellText.text = string.Empty;
			}
			
			itemHealthBars[i].SetActive(_item.ItemDegradable);
			if(_item.ItemDegradable){

				float progressTo = (float)_item.CurrentHealth / (float)_item.ItemMaxHealth;

				Transform progressbar = itemHealthBars[i].transform.FindChild("CellHealthBar").transform;
				progressbar.localScale = new Vector3(progressTo * progressBarFullSize, 1.371525f, 0.62265f);
			}
			
		}
		
	}
	
	public void SetNewCellActive(int _cellNum){

		SelectedCellNum = _cellNum;
		ClientMemory.Set("SelectedConstantInventoryCellNum", SelectedCellNum);
		
		Inventory_Item _item = InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant)[_cellNum];
		WeaponController.instance.WearWeapon(_item);
		
		
		Refresh();
	}
	
	

}
