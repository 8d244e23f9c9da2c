using UnityEngine;

public class CheckboxEffect : MonoBehaviour {
	
	int isTicked;
	
	GameObject tick;

	private AudioListener audioListener;
	
	/// <summary>
	/// State is stored under this object's name, so objects with equal names share it; 1 shows the
	/// tick, any other value hides it.
	/// </summary>
	void Awake()
	{
		tick = transform.Find("Tick").gameObject;

		// Needs a main camera with an AudioListener and a child named Tick.
		audioListener = Camera.main.GetComponent<AudioListener>();



		//Grab the int from Client Memory to see if the tick should be shown or not
		
		isTicked = ClientMemory.GetInt(transform.name);
		
		//Set this content according to the isTicked int
		
		if(isTicked == 1)
		{
			tick.SetActive(true);
		}
		else
		{
			tick.SetActive(false);
		}
	}

	void Update () {
		HandleInput();
	}
	
	void HandleInput()
	{
		// Single push
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began) {
				if (GetComponent<GUITexture>().HitTest(touch.position)) {
					ToggleTick();
				}
			}
		}
		// Mouse detection
		else if (Input.GetMouseButtonDown(0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				ToggleTick();
			}
		}
	}
	
	//When a user has tapped this content
	void ToggleTick()
	{
		//If current value is true
		if(isTicked > 0)
		{
			//Disable it
			tick.SetActive(false);
			
			//Change boolean value to negative to show false
			isTicked = -1;
			
			// Unticking also disables the main camera's AudioListener and stores -1; ticking
			// enables it and stores 1.
			audioListener.enabled = false;
			
			//Set the boolean value based on this false state
			ClientMemory.Set(transform.name, isTicked);
		}
		//If current value is false
		else if(isTicked < 1)
		{
			//Show the tick
			tick.SetActive(true);
			
			audioListener.enabled = true;
			
			//Set integer to positive 1, to indicate it is now true
			isTicked = 1;
			
			//set this info to clientprefs
			
			ClientMemory.Set(transform.name, isTicked);
		}
		
		
	}
}
