/*
 * Swaps in hoverTexture when a touch begins or the mouse is pressed over this GUITexture. After
 * hovertimeHighlighted seconds it restores texture and broadcasts ButtonAction to this object and
 * its children, so the action fires on a later frame than the press.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	
	//Size
	public float xSize;
	public float ySize;
	public float xHoverSize;
	public float yHoverSize;
	
	//Hovering 
	public Texture2D texture;
	public Texture2D hoverTexture;
	float hoverTime;
	float hovertimeHighlighted = 0.25f;
	
	void Update () {
		HandleHovering();	
		HandleInput();
	}
	
	void HandleInput()
	{
		// Single push
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began) {
				if (GetComponent<GUITexture>().HitTest(touch.position)) {
					StartHover();
				}
			}
		}
		// Mouse detection
		else if (Input.GetMouseButtonDown(0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				StartHover();
			}
		}
	}
	
	void StartHover()
	{
		hoverTime = Time.time + hovertimeHighlighted;
		
		if(hoverTexture != null)
		{
			GetComponent<GUITexture>().texture = hoverTexture;
		}
	}
	
	void HandleHovering()
	{
		// A hoverTime of 0 means no press is pending; a press at 3.0s sets 3.25, so the action
		// fires on the first frame after 3.25.
		if(hoverTime != 0 && hoverTime < Time.time)
		{
			if(texture != null)
			{
				GetComponent<GUITexture>().texture = texture;
			}
			
			hoverTime = 0;
			gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
		}
	}
}
