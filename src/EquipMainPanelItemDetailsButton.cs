/*
 * Turns a click on an equip cell named "EquipCell <n>" into opening the item details window. It
 * saves the slot number, builds the item string from PlayerEquipPrefab and skips empty slots. It
 * then stores that string for EquipItemDetailsPrefab, opens the window and refreshes it.
 * EquipItemTakeOff later reads the saved slot number.
 */
using UnityEngine;

public class EquipMainPanelItemDetailsButton : MonoBehaviour
{
    public Rect thisButtonRect;
    GUITexture thisGUITexture;

    
    void Awake()
    {
        thisGUITexture = GetComponent<GUITexture>();
        thisButtonRect = thisGUITexture.GetScreenRect();
    }

    void Start()
    {
    }

    void Update()
    {
        HandleInput();
    }

    public void SetActive(bool active)
    {
    }

    void HandleInput()
    {
        if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
            // The object name carries the slot: "EquipCell 4" splits into "EquipCell" and "4", and
            // slot 4 is used.
            string[] nameSplit = transform.name.Split(' ');

            // if its an inventory item
            if (nameSplit[0] == "EquipCell")
            {
				// The slot number is stored before the empty check, so it changes even when the
				// click goes no further.
				ClientMemory.Set("CurrentSelectedEquipItemDetailsCellNum", int.Parse(nameSplit[1]));

                // get equip item string
                string itemString = GameObject.FindWithTag("EquipPanel").GetComponent<PlayerEquipPrefab>().GetThisInventoryItemString(int.Parse(nameSplit[1]));

                if (InventoryItemFunctions.ParseInventoryItemsFromString(itemString)[0].ItemName == "empty")
                {
                    return;
                }

				// save it to memory
				ClientMemory.Set("CurrentSelectedEquipItem", GameObject.FindWithTag("EquipPanel").GetComponent<PlayerEquipPrefab>().GetThisInventoryItemString(int.Parse(nameSplit[1])));

                // activate details window
                GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("ItemDetails Equip", "Crafting", string.Empty, string.Empty);

                // update details window with item
                GameObject.FindWithTag("EquipItemDetailsPanel").GetComponent<EquipItemDetailsPrefab>().UpdateDisplay("ItemDetailsEquip");
            }
        }
    }
}
