using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Take button: on click it shows the hover texture, asks the progress panel to take the crafted
/// item, and reverts the texture shortly after.
/// </summary>
public class CraftingProgressTakeButton : MonoBehaviour {
	
	// Buttons
	public Rect thisButtonRect;
	private GUITexture thisGUITexture;
	
	public float xSize;
	public float ySize;
	public float xHoverSize;
	public float yHoverSize;
	
	public Texture2D texture;
	public Texture2D hoverTexture;
	
	
	private float hoverTimeLast;
	private bool currentlyDragging = false;
	
	/// <summary>
	/// Seconds the hover texture stays after a click. A click at t = 10 reverts on the first frame
	/// after t = 10.75.
	/// </summary>
	private float hoverTimeLength = 0.75f;
	private float dragItemSpeed = 0.75f;



	private void Awake () {
		// Texture
		
		thisGUITexture = GetComponent<GUITexture>();
		
		
		// Button Rects
		
		thisButtonRect = thisGUITexture.GetScreenRect();
		
	}
	
	
	// Use this for initialization
	private void Start () {
		
		thisGUITexture.texture = texture;

	}
	
	
	// Update is called once per frame
	private void Update () {
		
		// Input runs before hovering, so a click sets hoverTimeLast before the revert check in the
		// same frame.
		HandleInput();			
		
		
		HandleHovering();		
		
	}
	
	
	private void HandleInput () {
		// hover over button detection if button is active (hidden button objects are inactive)
		
		// button clicked
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)){


			// any dialog windows open?
			if (GameObject.Find ("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && this.transform.tag != "ConfirmDropButton") {

				// Clicks are ignored while an overlap window is open, except on objects tagged
				// ConfirmDropButton.
				return;

			}


			// hover state
			StartHover();
			
			// take crafted item
			GameObject.FindWithTag("CraftingProgressPanel").GetComponent<CraftingProgressPrefab>().TakeCraftedItemsToInventory();
			
			
		}
		
	}


	private void StartHover(){
		
		// hover state
		if(thisGUITexture != null){
			
			thisGUITexture.texture = hoverTexture;
			
		}
		
		// set last hover time
		hoverTimeLast = Time.time + hoverTimeLength;
		
	}
	
	
	private void StopHover(){
		
		// hover state
		if(thisGUITexture != null){
			
			thisGUITexture.texture = texture;
			
		}
		
	}
	
	
	private void HandleHovering () {
		// check if a button is still active but not being hovered over anymore
		
		if(hoverTimeLast < Time.time){
			// turn off hover effect
			
			StopHover();
			
		}
		
	}
	
	
	
}
