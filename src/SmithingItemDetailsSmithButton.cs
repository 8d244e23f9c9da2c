/*
 * Handles the smith button on the item details panel. A left click inside its GUITexture swaps in
 * the hover texture and calls StartSmith on the details panel. The click is ignored while an
 * overlapping window is open, unless the object is tagged ConfirmDropButton. Update checks every
 * frame and restores the normal texture 0.75 seconds after the click.
 */
using UnityEngine;

public class SmithingItemDetailsSmithButton : MonoBehaviour {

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
				GameObject.FindWithTag("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab>().StartSmith();
			}
		}
	}

	void StartHover() {
		if (thisGUITexture != null) {
			thisGUITexture.texture = hoverTexture;
		}
		// The hover texture stays until this time; HandleHovering restores the normal texture
		// after it.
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
