/*
 * Turns a GUITexture into the button that switches the details panel between its recipe and
 * effects views. A left click inside it shows the hover texture for 0.75 seconds and calls
 * ToggleDetailsRecipe. The click is ignored while an overlap window is open, unless the button is
 * tagged ConfirmDropButton.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingItemDetailsDetailsRecipeBtn : MonoBehaviour {
	public Rect thisButtonRect;
	GUITexture thisGUITexture;
	public float xSize, ySize, xHoverSize, yHoverSize;
	public Texture2D texture, hoverTexture;
	
	private float hoverTimeLast, hoverTimeLength = 0.75f, dragItemSpeed = 0.75f;
	private bool currentlyDragging;

	
	void Awake(){
		thisGUITexture = gameObject.GetComponent<GUITexture>();
		thisButtonRect = thisGUITexture.GetScreenRect();
	}
	
	void Start(){
		
		thisGUITexture.texture = texture;
	}
	
	void Update () {
		
		HandleInput();
		HandleHovering();
		
	}
	
	
	void HandleInput() {
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			
			// An open overlap window blocks the click for every button not tagged
			// ConfirmDropButton.
			if(GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && transform.tag != "ConfirmDropButton"){
				return;
			}
			
			StartHover();
			
			GameObject.FindWithTag("CraftingItemDetailsPanel").GetComponent<CraftingItemDetailsPrefab>().ToggleDetailsRecipe();
			
		} 
	}
	
	void StartHover(){
		if(thisGUITexture != null){
			thisGUITexture.texture = hoverTexture;
		}
		
		hoverTimeLast = Time.time + hoverTimeLength;
		
	}
	
	void StopHover(){
		if(thisGUITexture != null){
			thisGUITexture.texture = texture;
		}
	}
	
	void HandleHovering(){
		if(hoverTimeLast < Time.time){
			StopHover();
		}
	}
}
