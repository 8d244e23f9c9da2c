/*
 * Draws the equipped items into the cells named "EquipCellItemImage <n>" and shows a durability
 * bar for degradable items. It also builds the ';'-joined item string that
 * EquipMainPanelItemDetailsButton stores for the details window.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerEquipPrefab : MonoBehaviour
{
    public GameObject[] itemHealthBars;
    float progressBarFullSize = 0.0491675f;

    void Start()
    {
        Refresh();
    }
    
    public void Refresh()
    {
        List<Inventory_Item> items = InventoryItemFunctions.GetEquipItems();

        for (int n = 0; n < items.Count; n++)
        {
            // Slots 1, 2 and 3 are skipped, so their images and bars are left as they are.
            if (n == 1 || n == 2 || n == 3)
            {
                continue;
            }

            Inventory_Item item = items[n];

            if (item.ItemName != "empty")
            {
                GameObject.Find("EquipCellItemImage " + n).GetComponent<GUITexture>().texture = item.ItemTexture;

                // item durability bar
                itemHealthBars[n].SetActive(item.ItemDegradable);
                if (item.ItemDegradable)
                {
                    // Integer health is cast to float first, so 30 of 60 gives 0.5 and the bar is
                    // half of progressBarFullSize wide.
                    float barProgress = (float)item.CurrentHealth / (float)item.ItemMaxHealth;
                    Transform healthBar = itemHealthBars[n].transform.FindChild("CellHealthBar").transform;
                    healthBar.localScale = new Vector3(barProgress * progressBarFullSize, 1.371525f, 0.62265f);
                }
            }
            else
            {
                GameObject.Find("EquipCellItemImage " + n).GetComponent<GUITexture>().texture = null;
                
                itemHealthBars[n].SetActive(false);
            }
        }
    }

    public string GetThisInventoryItemString(int _buttonNumber)
    {
        Inventory_Item item = InventoryItemFunctions.GetEquipItems()[_buttonNumber];

        // Adding the char ';' to a string concatenates it, so ID 12, amount 1 and health 80 give
        // "12;1;80".
        return item.ItemID.ToString() + ';' + item.ItemAmount.ToString() + ';' + item.CurrentHealth.ToString();
    }
}
