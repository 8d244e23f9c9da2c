/*
 * A button that, on a left mouse press over its GUITexture, passes its own object name to the
 * smithing details panel's ChangeQuantityToSmith. It shows its hover texture for 0.75 seconds
 * before HandleHovering puts the normal texture back. Presses are ignored while the
 * MainMenuManager's OverlapWindowString is non-empty, unless the object is tagged
 * ConfirmDropButton.
 */
using UnityEngine;

public class SmithingItemDetailsChangeQuantity : MonoBehaviour
{
	public Rect thisButtonRect;
	GUITexture thisGUITexture;
	
	public float xSize;
	public float ySize;
	public float xHoverSize;
	public float yHoverSize;
		
	public Texture2D texture;
	public Texture2D hoverTexture;

	float hoverTimeLength = 0.75f;
	float hoverTimeLast;
	
	float dragItemSpeed = 0.75f;
	bool currentlyDragging;	
	
	void Awake ()
	{
		thisGUITexture = GetComponent<GUITexture> ();		
		thisButtonRect = thisGUITexture.GetScreenRect ();
	}
	
	// Use this for initialization
	void Start ()
	{
		thisGUITexture.texture = texture;
	}
	
	// Update is called once per frame
	void Update ()
	{
		HandleInput ();
		HandleHovering ();
	}
	
	void HandleInput ()
	{
		if (Input.GetMouseButtonDown (0) && this.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			if (GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().OverlapWindowString != string.Empty && this.transform.tag != "ConfirmDropButton") {
				return;
			}
			this.StartHover ();
			GameObject.FindWithTag ("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab> ().ChangeQuantityToSmith (this.transform.name);
		}
	}

	void StartHover ()
	{
		if (thisGUITexture != null) {
			thisGUITexture.texture = hoverTexture;
		}
		hoverTimeLast = Time.time + hoverTimeLength;
	}

	void StopHover ()
	{
		if (thisGUITexture != null) {
			thisGUITexture.texture = texture;
		}
	}

	void HandleHovering ()
	{
		// Once the time has passed, StopHover runs every frame; before any press hoverTimeLast is
		// 0, so the normal texture simply stays.
		if (hoverTimeLast < Time.time) {
			this.StopHover ();
		}
	}
}
