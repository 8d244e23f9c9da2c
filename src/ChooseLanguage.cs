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
		// The object name must look like "word N". N indexes the panel's reduced language list,
		// not allLanguages.
		string[] temp = transform.name.Split(' ');

		GameObject.FindWithTag("LanguagePanel").GetComponent<LanguagePanel>().ChoseLanguage(int.Parse(temp[1]));
	}
}
