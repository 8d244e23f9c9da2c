/*
 * Switches between the recipe selection and the progress view. On start, a stored finish time of 0
 * means no job and shows selection. A finish time of -1 (finished but not taken) or a positive
 * time shows progress. StartSmithingProgress and StopSmithingProgress swap the views when a job is
 * started or taken.
 */
using UnityEngine;

public class SmithingPanelPrefab : MonoBehaviour {

	public GameObject SmithProgressObject;
	public GameObject SmithSelectionObject;

	void Start () {
		int tmpSmithingFinishTime = ClientMemory.GetInt ("SmithingFinishTime");
		if (tmpSmithingFinishTime == 0) {
			SmithSelectionObject.SetActive (true);
		} else if (tmpSmithingFinishTime == -1 || tmpSmithingFinishTime > 0) {
			SmithProgressObject.SetActive (true);
		}
	}

	public void StartSmithingProgress() {
		SmithProgressObject.SetActive (true);
		SmithProgressObject.GetComponent<SmithingProgressPrefab> ().Restart ();
		SmithSelectionObject.SetActive (false);
	}

	public void StopSmithingProgress() {
		SmithProgressObject.SetActive (false);
		SmithSelectionObject.SetActive (true);
	}
}
