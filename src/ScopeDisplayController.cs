/*
 * Shows the scope slot for the gun in the selected constant inventory slot and handles attaching
 * or detaching a scope. RefreshDisplay reads the gun's record from GunAmmoManager. It shows either
 * an empty icon with "Attach", or the attached scope's icon with "Detach". AttachDetachScope opens
 * the Scopes window when nothing is attached. Otherwise it returns the attached scope to the
 * inventory and clears it on the gun.
 */
using UnityEngine;

public class ScopeDisplayController : MonoBehaviour
{
    public GameObject ScopeDetailsHolder;

    public Texture2D EmptyScopeIcon;
    public Texture2D RedDotScopeIcon;
    public Texture2D HolographicScopeIcon;
    public Texture2D FourTimeScopeIcon;
    public GUITexture CurrentScopeTexture;

    public GUIText AttachText;

    GunAmmoManager gunManager;


    // Use this for initialization
    void Start()
    {
        gunManager = GameObject.Find("_Controllers").GetComponent <GunAmmoManager>();
    }

    public void RefreshDisplay()
    {
        Inventory_Item _selectedGun = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        // Any item whose gun type is None hides the scope panel.
        if (_selectedGun.InventoryItemGunTypeObject != Inventory_Item.InventoryItemGunType.None)
        {
            Inventory_Item _gun = gunManager.FindGun(_selectedGun.ItemName);
            ScopeDetailsHolder.SetActive(true);

            // An empty CurrentScopeAttached means no scope. Otherwise it holds the item name that
            // getItemClass looks up.
            if (_gun.CurrentScopeAttached == string.Empty)
            {
                Debug.Log("No scope attached");
                CurrentScopeTexture.texture = EmptyScopeIcon;
                AttachText.text = "Attach";
            }
            else
            {
                Debug.Log("Scope attached");
                CurrentScopeTexture.texture = InventoryItemList.getItemClass(_gun.CurrentScopeAttached).ItemTexture;
                AttachText.text = "Detach";
            }
        }
        else
        {
            ScopeDetailsHolder.SetActive(false);
        }
    }

    public void AttachDetachScope()
    {
        Inventory_Item _selectedGun = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        // Assumes the selected item is a gun that FindGun can find; the gun type is not checked
        // here.
        Inventory_Item _gun = gunManager.FindGun(_selectedGun.ItemName);
        


        if (_gun.CurrentScopeAttached == string.Empty)
        {
            Debug.Log("no scope");
            GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Scopes", string.Empty);
        }
        else
        {
            Inventory_Item _currScope = InventoryItemList.getItemClass(
                gunManager.FindGun(_selectedGun.ItemName).CurrentScopeAttached);

            Debug.Log("curr scope: " + _currScope.ItemName);

            // The scope is added back to the inventory before the gun's record is cleared.
            InventoryItemFunctions.AddItemToInventory(_currScope, true);

            gunManager.FindGun(_selectedGun.ItemName).CurrentScopeAttached = string.Empty;
        }
        // Refreshing afterwards brings the icon and the button text in line with the new state.
        RefreshDisplay();
    }


}
