using UnityEngine;

/// <summary>
/// On "MainMenus" in the title scene: slides the main menu buttons out of sight while a window or
/// panel is open and back when everything is closed.
/// </summary>
public class MainMenuSlider : MonoBehaviour {
	/// <summary>
	/// Viewport offset of the closed place; 1 to the left takes the menu off the screen.
	/// </summary>
	Vector3 ClosedOffset = new Vector3(-1f, 0f, 0f);

	public float SlideSpeed = 4f;

	bool isOpen = true;

	Vector3 openPosition;
	Transform _transform;

	void Start() {
		// The open place is where the scene put the menu.
		_transform = transform;
		openPosition = _transform.position;
	}

	void Update() {
		Vector3 _target = isOpen ? openPosition : openPosition + ClosedOffset;
		_transform.position = Vector3.MoveTowards(_transform.position, _target, SlideSpeed * Time.deltaTime);
	}

	public void SlideOpen() {
		isOpen = true;
	}

	public void SlideClose() {
		isOpen = false;
	}
}
