/*
 * Shared click handler for many menu buttons: a click briefly shows the hover texture, then
 * dispatches on the object's tag or name. Inventory, item inventory and equip cells broadcast a
 * message carrying the object name to this object and its children. Other buttons call a method on
 * a panel found by tag, and constant inventory cells also equip the clicked weapon. Clicks are
 * blocked while an overlap window is open, except on the confirm drop buttons themselves.
 */
using UnityEngine;

public class InventoryCellEffect : MonoBehaviour
{

    public Rect thisButtonRect;
    GUITexture thisGUITexture;

    public float xSize;
    public float ySize;
    public float xHoverSize;
    public float yHoverSize;

    public Texture2D texture;
    public Texture2D hoverTexture;

    float hoverTimeLast;
    float hoverTimeLength = 0.75f;
    bool currentlyDragging;
    float dragItemSpeed = 0.75f;

    void Awake()
    {
        thisGUITexture = GetComponent<GUITexture>();
        thisButtonRect = thisGUITexture.GetScreenRect();
    }

    void Start()
    {
		// With no texture set, the GUITexture keeps its current image, and the hover swaps below
		// are skipped too.
		if (texture != null)
		{
			thisGUITexture.texture = texture;
		}
    }

    void Update()
    {
        HandleInput();
        HandleHovering();
    }

    void HandleInput()
    {
        if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
			// dont allow clicking of stuff until confirmed or cancel
			if (GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && transform.tag != "ConfirmDropButton")
			{
				return;
			}

			StartHover();

			string functionName = string.Empty;

				// type of inventory
				if (transform.tag == "InventoryItem") 
				{
					functionName = "InventoryCellButtonAction";
					// BroadcastMessage reaches only this object and its children;
					// DontRequireReceiver avoids an error when none of them has the method.
					BroadcastMessage(functionName, transform.name, SendMessageOptions.DontRequireReceiver); // tell the inventory panel prefab that object was clicked

				}
				else if (transform.name == "TakeAllButton")
				{
					functionName = "TakeAllButton";
					// This button is matched by name rather than tag, and the chain stops at the
					// first match, so an InventoryItem-tagged object named TakeAllButton
					// broadcasts instead.
					GameObject.FindGameObjectWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>().TakeAllItems();

				}
				else if (transform.tag == "ItemInventoryItem")
				{
                    functionName = "ItemInventoryCellButtonAction";
                    BroadcastMessage(functionName, transform.name, SendMessageOptions.DontRequireReceiver); // tell the inventory panel prefab that object was clicked
                }
                else if (transform.tag == "EquipItem")
				{
					functionName = "EquipCellButtonAction";
					BroadcastMessage(functionName, transform.name, SendMessageOptions.DontRequireReceiver); // tell the inventory panel prefab that object was clicked
				}
				else if (transform.tag == "ItemDetailsButton")
				{
					GameObject.FindWithTag("ItemDetailsPanel").GetComponent<ItemDetailsPrefab>().ItemDetailsButtonFired(transform.name);
				}
				else if (transform.tag == "ConfirmDropButton")
				{
					GameObject.FindWithTag("OverlapConfirmWindow").GetComponent<ConfirmDropItemPrefab>().WindowButtonFired(transform.name);
				}
				else if (transform.tag == "CraftingScrollPanelButton")
				{
					GameObject.FindWithTag("CraftingPanel").GetComponent<CraftingMainPanelPrefab>().ScrollItems(transform.name);
				}
				else if (transform.tag == "SmithingScrollPanelButton")
				{
					GameObject.FindWithTag("SmithingPanel").GetComponent<SmithingMainPanelPrefab>().ScrollItems(transform.name);
				}
                else if (transform.tag == "ConstantInventoryItem")
                {
                    // set current cell
                    string[] nameSplit = transform.name.Split(' ');
                    // The second space-separated word of the name is the cell number; it both
                    // marks the active cell and indexes the constant inventory list.
                    int cellNum = int.Parse(nameSplit[1]);
                    GameObject.Find("ConstantInventory").GetComponent<ConstantInventoryPrefab>().SetNewCellActive(cellNum);

                    Inventory_Item item = InventoryItemFunctions.GetInventoryItems(Inventory.Mode.Constant)[cellNum];
                    WeaponController.instance.WearWeapon(item);
                }

		}
    }

    void StartHover()
    {
        if (texture != null)
        {
			thisGUITexture.texture = hoverTexture;
		}
        // Hover lasts 0.75 seconds: HandleHovering restores the normal texture on the first frame
        // after Time.time passes hoverTimeLast.
        hoverTimeLast = Time.time + hoverTimeLength;
    }

    void StopHover()
    {
        if (texture != null)
        {
			thisGUITexture.texture = texture;
		}
    }

    void HandleHovering()
    {
        if (hoverTimeLast < Time.time)
        {
            StopHover();
        }
    }
}
