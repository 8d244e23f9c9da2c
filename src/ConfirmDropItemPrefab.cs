/*
 * Backs a dialog that confirms dropping an inventory item. Start reads the cell number stored
 * under "SelectedItemCellNumToDrop" in ClientMemory and finds that item in the parsed player
 * inventory. It then fills in the title, the description and the Yes/No texts. WindowButtonFired
 * either goes back to the inventory window or drops the item. Dropping packs the item into a box
 * list, asks the master client to spawn the box above the player, removes the item locally and
 * posts a chat message.
 */
using UnityEngine;
using System.Collections.Generic;
public class ConfirmDropItemPrefab : MonoBehaviour
{
    public GUIText TitleText;
    public GUIText DescriptionText;

    Inventory_Item currItem;
    // Use this for initialization
    void Start()
    {
        UpdateDisplay();
    }

    void UpdateDisplay ()
    {
        List<Inventory_Item> _items = InventoryItemFunctions.ParseInventoryItemsFromString(MultiplayerMemory.instance.PlayerInventory);
        int _cellNum = ClientMemory.GetInt("SelectedItemCellNumToDrop");
        // currItem keeps the amount and name read when the dialog opened, for use in the message
        // after confirming. A cell number outside the list throws at the indexer.
        currItem = _items[_cellNum];
        int _amount = (int)currItem.ItemAmount;
        string _itemName = currItem.ItemName;
        TitleText.text = Languages.instance.Translate("Are you sure") + "..?";
        DescriptionText.text = Languages.instance.Translate("Are you sure you would like to drop") + " " + _amount + " x " + _itemName;
        GameObject.Find("OverlapConfirmButton").GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Yes");
        GameObject.Find("OverlapDeclineButton").GetComponentInChildren<GUIText>().text = Languages.instance.Translate("No");

    }

    public void WindowButtonFired(string _name)
    {
        if (_name == "OverlapDeclineButton")
        {
            // Go back to inventory
            GameObject.Find("Button_Config_Window").GetComponent<ButtonActionToggleWindowPanel>().Action();
        }
        else if (_name == "OverlapConfirmButton")
        {
            GameObject _panel = GameObject.FindWithTag("InventoryPanel");
            if (_panel != null)
            {
                _panel.GetComponent<PlayerInventoryPrefab>().SelectedItemBorder.SetActive(false);
            }

            // then drop it
            int _cellNum = ClientMemory.GetInt("SelectedItemCellNumToDrop");
            // The item sent to the box is fetched again by its slot, apart from currItem.
            Inventory_Item _item = InventoryItemFunctions.GetInvItemsAtSlotNumber(_cellNum);
            List<Inventory_Item> _items = new List<Inventory_Item>();
            _items.Add(_item);
            // The box list is padded with empty items to 17 entries, so the dropped item sits
            // alone in slot 0.
            while (_items.Count < 17)
            {
                _items.Add(new Inventory_Empty());
            }

            string _itemList = InventoryItemFunctions.ParseInventoryItemsToString(_items);

            Vector3 _spawnPos = GameObject.FindWithTag("Player").transform.position + new Vector3(0f, 1f, 0f);
            // Only the master client is asked to spawn the box, one unit above the object tagged
            // Player, with the serialized item list.
            GameObject.Find ("MULTIPLAYER").GetComponent<RpcHandler> ().DeployBoxItems(PhotonTargets.MasterClient, _spawnPos + Vector3.zero, Quaternion.identity, _itemList);


            InventoryItemFunctions.DropSelectedItem();
            // The selected-item details are cleared after the drop, and -1 stands for "no cell".
            ClientMemory.Set("CurrentSelectedItemDetails", string.Empty);
            ClientMemory.Set("CurrentSelectedItemDetailsCellNum", -1);

            // show dropped message
            string _szPluralSingle = string.Empty;
            int _amount = (int)currItem.ItemAmount;
            // An amount of 1 uses ItemName and any other amount uses PluralName. For example, 3
            // gives "You dropped 3 " followed by the plural name.
            if (_amount == 1)
            {
                _szPluralSingle = currItem.ItemName;
            }
            else
            {
                _szPluralSingle = currItem.PluralName;
            }

            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You dropped") + " " + _amount + " " + _szPluralSingle + ".");
            GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
        }
    }
}
