/*
 * Runs a timed use of a consumable with a shrinking bar and a countdown text. StartProgress stores
 * where the player stood and the item's TimeToUse. Update counts down and cancels if the player
 * moves more than three units from that spot. When time runs out, it applies the first aid or
 * painkiller effect, uses up one item and refreshes the HUD.
 */
using UnityEngine;

public class ConsumeUI : MonoBehaviour
{
    public GameObject ConsumeHolder;
    public GUIText ConsumeTimeLeftText;

    bool inProgress = false;
    float totalTime = -1f;
    float timeLeft = -1f;
    Inventory_Item currentItem;

    float progressbarFullSize = 0.0074f;
    public GameObject PivotBarObject;

    Transform playerTrans;
    Vector3 currentPosStartedUsing;

    public void StartProgress(Inventory_Item _item)
    {
        if (inProgress == false)
        {
            inProgress = true;
        }
        // Needs playerTrans, which is set only in Update after an object tagged Player is found.
        // Calling this again restarts the timer with the new item.
        currentPosStartedUsing = playerTrans.localPosition;
        ConsumeHolder.SetActive(true);
        currentItem = _item;
        totalTime = currentItem.TimeToUse;
        timeLeft = currentItem.TimeToUse;
    }


    public void CancelProgress()
    {
        // Stops the countdown and hides the UI; no item is used up.
        inProgress = false;
        ConsumeHolder.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing happens until an object tagged Player exists; its transform is then cached.
        if (playerTrans == null)
        {
            GameObject playerObject = GameObject.FindWithTag("Player");
            if (playerObject == null)
            {
                return;
            }
            playerTrans = playerObject.transform;
        }
        if (inProgress)
        {
            // Moving more than 3 units in local position from where the use began cancels it.
            if(Vector3.Distance(currentPosStartedUsing, playerTrans.localPosition) > 3f)
            {
                CancelProgress();
                return;
            }
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0)
            {
                timeLeft = 0f;
                inProgress = false;

                // When the timer ends, only FirstAid and Painkillers have an effect here. Any
                // other type just hides the UI.
                if (currentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.FirstAid)
                {
                    // First aid heals by the item's HungerHealAmount, then uses up one item. After
                    // that it re-equips the weapon from the selected constant inventory slot.
                    PlayerFunctions.AddPlayerHealth(currentItem.HungerHealAmount);
                    InventoryItemFunctions.DamageUseInventoryItem(1);
                    ChatFunctions.AddChatMessage("game", "You used a " + currentItem.ItemName+ "!");
                    GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
                    UIFunctions.UpdatePlayerProgressBars();
                    UIFunctions.RefreshConstantInventory();
                }
                else if (currentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Painkillers)
                {
                    InventoryItemFunctions.DamageUseInventoryItem(1);
                    ChatFunctions.AddChatMessage("game", "You used some " + currentItem.ItemName+ "!");
                    // Painkillers start health regen, with an end time 480 seconds from now.
                    GameObject.Find("_PlayerManager").GetComponent<Player>().StartRegeningHealth(Time.time + 480f);
                    GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
                    UIFunctions.UpdatePlayerProgressBars();
                    UIFunctions.RefreshConstantInventory();
                }
                ConsumeHolder.SetActive(false);
            }
            else
            {
                // The bar width is the share of time left times the full size. With 1.5 s left of
                // 3 s, that is 0.5 × 0.0074 = 0.0037.
                float _size = (timeLeft / totalTime);
                PivotBarObject.SetActive(true);
                PivotBarObject.transform.localScale = new Vector3(_size * progressbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
            }
            // Shows the time left rounded to two decimals; it shows 0 once the use is finished.
            ConsumeTimeLeftText.text = System.Math.Round(timeLeft, 2) + "";
        }
    }



}
