/*
 * A tick box that, on a single touch starting over its GUITexture or a left mouse press over it,
 * sends ChangeSetting with its thisSetting string up its parent chain, with no receiver required.
 */
using UnityEngine;

public class SettingCheckbox : MonoBehaviour
{
	private int isTicked;
	public string thisSetting = string.Empty;
	Transform _transform;

	void Awake ()
	{
		_transform = transform;
	}

	// Update is called once per frame
	void Update ()
	{
		HandleInput ();
	}

	void HandleInput ()
	{
		if (Input.touchCount == 1) {
			Touch touch = Input.touches [0];
			if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture> ().HitTest (touch.position)) {
				Clicked ();
			}
		} else if (Input.GetMouseButtonDown (0) && this.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			Clicked ();
		}
	}

	void Clicked ()
	{
		SendMessageUpwards ("ChangeSetting", thisSetting, SendMessageOptions.DontRequireReceiver);
	}
}
