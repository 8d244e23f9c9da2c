/*
 * Relays ButtonAction to Action, which calls SwitchGender on the Gender object with an empty
 * string.
 */
using UnityEngine;

public class ChangeGenderBtn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	public void Action()
	{
		GameObject.Find("Gender").GetComponent<ChangeGender>().SwitchGender(string.Empty);
	}
}
