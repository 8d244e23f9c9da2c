using UnityEngine;

/// <summary>
/// Slides a HUD panel (TopBarPanel, TopStatBar, BottomBar, ControlPanel) off the screen to hide
/// it and back to show it. The object stays active, so GameObject.Find still finds it, and its
/// buttons are out of reach while hidden.
/// </summary>
public class TopPanelEffect : MonoBehaviour {
	bool StartVisible = true;

	/// <summary>
	/// Viewport offset of the hidden place; 1 up takes any on-screen panel off the top.
	/// </summary>
	public Vector3 HiddenOffset = new Vector3(0f, 1f, 0f);

	public float SlideSpeed = 4f;

	bool isVisible;
	bool wasToggled = false;

	Vector3 shownPosition;
	Transform _transform;

	void Start() {
		// The shown place is where the scene put the panel. A toggle made before Start wins over
		// StartVisible.
		_transform = transform;
		shownPosition = _transform.position;

		if (!wasToggled) {
			isVisible = StartVisible;
		}

		if (!isVisible) {
			_transform.position = shownPosition + HiddenOffset;
		}
	}

	void Update() {
		Vector3 _target = isVisible ? shownPosition : shownPosition + HiddenOffset;
		_transform.position = Vector3.MoveTowards(_transform.position, _target, SlideSpeed * Time.deltaTime);
	}

	public void ToggleVisible(bool _visible) {
		isVisible = _visible;
		wasToggled = true;

		// The bottom bar's BottomBarConstantRelay hears it too: shown again, it re-equips the held item.
		BottomBarConstantRelay _relay = GetComponent<BottomBarConstantRelay>();
		if (_relay != null) {
			_relay.ToggleVisible(_visible);
		}
	}
}
