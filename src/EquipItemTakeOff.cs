/*
 * Click button that unequips the item in the slot saved under
 * CurrentSelectedEquipItemDetailsCellNum, then closes the details window through the main menu
 * manager. A click also swaps in the hover texture for 0.75 seconds, after which Update restores
 * the normal texture.
 */
using UnityEngine;

public class EquipItemTakeOff : MonoBehaviour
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
        thisGUITexture.texture = texture;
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
			// While an overlap window is open, clicks are ignored unless this object is tagged
			// ConfirmDropButton.
			if (GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && transform.tag != "ConfirmDropButton")
			{
				return;
			}

			StartHover();

			// get selected cell
			int slotNum = ClientMemory.GetInt("CurrentSelectedEquipItemDetailsCellNum");

			InventoryItemFunctions.UnwearItem(slotNum);

			// close window
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
        }
    }

    void StartHover()
    {
        if (thisGUITexture != null)
        {
            thisGUITexture.texture = hoverTexture;
        }
        // hoverTimeLast is the moment the hover look ends; HandleHovering resets the texture on
        // every frame after Time.time passes it.
        hoverTimeLast = Time.time + hoverTimeLength;
    }

    void StopHover()
    {
        if (thisGUITexture != null)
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
