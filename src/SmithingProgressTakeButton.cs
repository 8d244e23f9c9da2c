/*
 * Handles the Take button of the progress view. A left click inside its GUITexture shows the hover
 * texture and asks the progress panel to move the smithed items into the inventory. The click is
 * skipped while an overlapping window is open, unless the object is tagged ConfirmDropButton. The
 * normal texture returns 0.75 seconds after the click, checked each frame.
 */
using UnityEngine;

public class SmithingProgressTakeButton : MonoBehaviour {
	
	public Rect thisButtonRect;
	private GUITexture thisGUITexture;
	public float xSize;
	public float ySize;
	
	public float xHoverSize;
	public float yHoverSize;
	public Texture2D texture;
	public Texture2D hoverTexture;
	
	float hoverTimeLast;
	float hoverTimeLength = 0.75f;
	private bool currentlyDragging = false;
	
	float dragItemSpeed = 0.75f;
	
	void Awake () {
		thisGUITexture = GetComponent<GUITexture>();
		thisButtonRect = thisGUITexture.GetScreenRect();
	}
	
	
	void Start () {
		thisGUITexture.texture = texture;
	}
	
	void Update () {
		HandleInput ();
		HandleHovering ();
	}
	
	void HandleInput() {
		if (Input.GetMouseButtonDown (0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				//Focus the click and stop it from going through to interface below
				if (GameObject.Find ("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && transform.tag != "ConfirmDropButton") {
					return;
				}
				StartHover();
				GameObject.FindWithTag("SmithingProgressPanel").GetComponent<SmithingProgressPrefab>().TakeSmithedItemsToInventory();
			}
		}
	}
	
	void StartHover() {
		if (thisGUITexture != null) {
			thisGUITexture.texture = hoverTexture;
		}
		// A take can be refused for lack of space; the button stays visible, so pressing it again
		// retries.
		hoverTimeLast = Time.time + hoverTimeLength;
	}
	
	void StopHover() {
		if (thisGUITexture != null) {
			thisGUITexture.texture = texture;
		}
	}
	
	void HandleHovering() {
		if (hoverTimeLast < Time.time) {
			StopHover ();
		}
	}
}
