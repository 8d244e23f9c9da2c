using UnityEngine;

public class ControlPanelButtonEffect : MonoBehaviour {
	
	//The coordinates that set when and what button activates when selecting hover
	public Rect thisButtonRect;
	
	private Transform _transform;
	
	private GUITexture thisGUITexture;
	
	private bool wasHighlighted = false;

	void Awake()
	{
		thisGUITexture = GetComponent<GUITexture>();
		
		thisButtonRect = (thisGUITexture.GetScreenRect () );
		
		_transform = transform;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		HandleInput();
	}
	
	/// <summary>
	/// A touch begun inside fires ButtonAction, and keeps firing every frame while it stays down
	/// inside; a mouse press fires only on its press frame.
	/// </summary>
	void HandleInput()
	{
		// Single push
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			
			
			if (touch.phase == TouchPhase.Began) 
			{
				if (GetComponent<GUITexture>().HitTest(touch.position) ) 
				{
					//Tells this button as main pushed one
					wasHighlighted = true;
					
					gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );									
				}
			}
			
			//Check if finger is still held inside the button
			else if(wasHighlighted && touch.phase != TouchPhase.Ended)
			{
				// Sliding outside stops the repeats but keeps wasHighlighted until the touches
				// lift.
				if (GetComponent<GUITexture>().HitTest(touch.position) ) 
				{
					//Makes button continually press action
					wasHighlighted = true;
					
					gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
				}
			}	
			
		}
		//Second Touch Push
		else if (Input.touchCount == 2) {
			// With two touches a fresh press wins over a held one, first touch before second.
			Touch touch1 = Input.touches[0];
			Touch touch2 = Input.touches[1];
			
			//First Input Method	
			if (touch1.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch1.position)) 
			{
				//Tells this button as main pushed one
				wasHighlighted = true;
				
				gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
			}else		
			//Second Input Method	
			if (touch2.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch2.position)) 
			{
				//Tells this button as main pushed one
				wasHighlighted = true;
				
				gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
			}else
			
			//Check if the original last touch is still held inside the button
			if(wasHighlighted && touch1.phase != TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch1.position))
			{
				//Makes button continually press action
				wasHighlighted = true;
			
				gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
			}
			
			//Check if the other button in the multitouch is highlighted
			else if(wasHighlighted && touch2.phase != TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch2.position))
			{
				//Makes button continually press action
				wasHighlighted = true;
			
				gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
			}			
		}
		// Mouse detection
		else if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			//Makes button continually press action
			wasHighlighted = true;
			
			gameObject.BroadcastMessage("ButtonAction",SendMessageOptions.DontRequireReceiver );
		}else if(wasHighlighted)
		{
            //Set false so button is not pushed
            wasHighlighted = false;
            // Reached only with no touches or more than two, so release fires on the frame after
            // the last finger lifts, or the frame after a mouse press.
            gameObject.BroadcastMessage("ButtonActionRelease", SendMessageOptions.DontRequireReceiver);
		}
	}
}
