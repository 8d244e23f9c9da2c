/*
 * When pressed, asks the ScopeSelected object's ScopeDisplayController to attach or detach a
 * scope.
 */
using UnityEngine;

public class attachDetachButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		GameObject.Find ("ScopeSelected").GetComponent<ScopeDisplayController> ().AttachDetachScope ();
	}
}
