/*
 * Asks the panel tagged ScopeSelectionPanel to attach the scope numbered ScopeNumber, logging the
 * number first.
 */
using UnityEngine;
using System;

public class ScopeAttachButton : MonoBehaviour 
{
	public int ScopeNumber = 0;

	void Start()
	{

	}

	private void ButtonAction()
	{
		Action();
	}

	public void Action()
	{
		Debug.Log("touch: " + ScopeNumber);
		
		GameObject.FindWithTag("ScopeSelectionPanel").GetComponent<ScopePanelController>().TryAttachScope(ScopeNumber);
	}
}
