/*
 * Passes a button press on to the main menu manager: ButtonAction, broadcast by a button effect,
 * calls Action, which hands this object's left panel, right panel and window names to
 * ToggleWindowPanel.
 */
using UnityEngine;

public class ButtonActionToggleWindowPanel : MonoBehaviour {
	
	public ButtonActionToggleWindowPanel[] childsButtons;
	
	public string leftPanel = string.Empty;
	
	public string rightPanel = string.Empty;
	
	public string window = string.Empty;
	
	public string currentLeftPanel = string.Empty;
	
	public string  currentRightPanel = string.Empty;
	
	private MainMenuManager manager;
	
	// Use this for initialization
	void Start () {
		
		currentLeftPanel = leftPanel;
		currentRightPanel = rightPanel;
		
		// Start must run before any press, because manager is only set here from the object named
		// _Manager.
		manager = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	public void Action()
	{
		manager.ToggleWindowPanel(leftPanel, rightPanel, window, string.Empty);
	}
}
