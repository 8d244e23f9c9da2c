/*
 * Picks a language by the number after the first space in this object's name, so "Flag 3" passes
 * 3.
 */
using UnityEngine;
using System;

public class ChooseLanguage : MonoBehaviour 
{
	private void ButtonAction()
	{	
		Action();
	}

	private void Action()
	{
		GameObject.FindWithTag("LanguagePanel").GetComponent<LanguagePanel>().ChoseLanguage(int.Parse(transform.name.Split(' ')[1]));
	}
}
