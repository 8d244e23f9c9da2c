using UnityEngine;

public class ControlPanelActionButton : MonoBehaviour {

	private Transform _transform;

	private ThirdPersonController playerController;
	
	private Player playerManager;
	private ThirdPersonUserControl PlayerInput;
    
    private float lastToggleTime = 0;

	private MainMenuManager mainMenu;

	// Use this for initialization
	void Start () {
	
		mainMenu = GameObject.Find("_Manager").GetComponent<MainMenuManager>();

		_transform = transform;
		
		playerManager = GameObject.Find("_PlayerManager").GetComponent<Player>();

		// PlayerInput is fetched only for these three buttons and needs the Player present at
		// Start.
		if(_transform.name == "JumpButtonImage" 
		   || _transform.name == "CrouchButtonImage"
		   || _transform.name == "RunButtonImage"
		   )
		{
			PlayerInput = GameObject.FindWithTag("Player").GetComponent<ThirdPersonUserControl>();		
		}
	}
	
	/// <summary>
	/// Polls FindWithTag each frame until a Player exists.
	/// </summary>
	void Update () {
	
		//If the player controller is null
		//AND
		//it can find a game object of type player
		if(playerController == null 
		   && GameObject.FindWithTag("Player") != null)
		{
			//Grab the player controller script
			playerController = GameObject.FindWithTag("Player").GetComponent<ThirdPersonController>();	
		}
	}

	void ButtonAction()
	{
		Action();
	}
	
	public void Action()
	{
		// An open menu window blocks every control.
		if (mainMenu.anyWindowOpen)
						return;

		// The object name selects the action: the part before '_' picks the button, an optional
		// second part such as Interact its mode.
		string [] _splitButtonType = _transform.name.Split('_');

		if (_splitButtonType [0] == "ActionButtonImage")
		{
			// ActionButtonImage and ActionButtonImage_Interact interact; any other suffix calls
			// TriggerObject.
			if(_splitButtonType.Length == 1)
			{
				WeaponController.instance.TryInteract(true);
			}else
			{
					//Check if this is a user interaction method
					if(_splitButtonType[1] != null && _splitButtonType[1] == "Interact")
					{
						WeaponController.instance.TryInteract(true);
					}else
					{
					WeaponController.instance.TriggerObject(true);
					}
			}		
		}


		// The cooldown is stamped even without an Interact suffix, so presses within 0.5 s are
		// dropped.
		if (_splitButtonType [0] == "SecondaryActionButtonImage")
		{
			
			//Check if this is a user interaction method
			//Then set the user state back to default
			if (lastToggleTime + 0.5f < Time.time) 
			{		
					//Check if this is a user interaction method
					if(_splitButtonType.Length > 1 && _splitButtonType[1] != null && _splitButtonType[1] == "Interact")
					{
						WeaponController.instance.TryInteract(false);
					}

			      lastToggleTime = Time.time;
		    }		
		}else
		if (_transform.name == "JumpButtonImage")
		{	
					// While held, ButtonAction can arrive every frame; the 0.5 s stamp limits
					// repeats to about two per second.
					if(lastToggleTime + 0.5f < Time.time)
					{
				          // Jump while crouching stands up instead.
				          if (PlayerInput.IsCrouching)
				          {
                               PlayerInput.ToggleCrouch();
				          }
				          else
				          {
							   PlayerInput.IsJumping = true;
				          }
                          lastToggleTime = Time.time;
               }
		}else
		if (_splitButtonType [0] == "ReloadButtonImage")
		{
			//Check if this weapon can be reloaded
			//This checks if difference between the button's last reload_time press
			//IS LESS than 2.2 seconds. If it is, it means the press is too fast
			//And does not register...
			if(lastToggleTime + 2.2f < Time.time)
            {
				GameObject.Find("_Controllers").GetComponent<WeaponController>().ReloadCurrentGun();
                lastToggleTime = Time.time;
            }

		
		}else
		if (_transform.name == "CrouchButtonImage")
		{	
			if(lastToggleTime + 0.5f < Time.time)
			{
				//Use the player input script's own parameter for this script.
				//This will manage necessary eye-candy like sound, lerp etc
				//as well as prevent multiple toggle calls from sloppy code
				PlayerInput.ToggleCrouch();
				lastToggleTime = Time.time;
			}
		}else
		if (_transform.name == "RunButtonImage")
		{	
			if(lastToggleTime + 0.5f < Time.time)
			{
				PlayerInput.ToggleWalk();
				lastToggleTime = Time.time;
			}
		}else		
		if (_splitButtonType [0] == "AimActionButtonImage")
		{
			if(lastToggleTime + 0.5f < Time.time)
			{
				GameObject.Find("_Controllers").GetComponent<WeaponController>().ToggleAimGun();
				lastToggleTime = Time.time;
			}			
		}
	}
}
