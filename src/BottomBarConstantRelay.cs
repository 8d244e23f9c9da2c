/*
 * Re-equips the selected constant-inventory item whenever the bottom bar is shown. Start caches
 * the inventory and weapon components by object name. ToggleVisible(true) refreshes the inventory
 * display, takes the item in the selected cell and hands it to WearWeapon. Hiding the bar does
 * nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BottomBarConstantRelay : MonoBehaviour {
	
	private ConstantInventoryPrefab invPrefab;
	private WeaponController wepController;
	// Use this for initialization
	void Start () {
		
		invPrefab = GameObject.Find("ConstantInventory").GetComponent<ConstantInventoryPrefab>();
		wepController = GameObject.Find("_Controllers").GetComponent<WeaponController>();
		
	}
	
	public void ToggleVisible(bool _isVisible){
		
		if(_isVisible){
			
			invPrefab.Refresh();
			
			int _cellNum = invPrefab.SelectedCellNum;
			Inventory_Item _item = InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant)[_cellNum];
			
			wepController.WearWeapon(_item);
			
			// The null check skips deselection when no player hit collider exists in the scene.
			if(GameObject.Find("PlayerHitCollider")!=null) GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().DeselectInteractiveObject();
		}
		
	}
}
