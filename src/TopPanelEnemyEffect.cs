using UnityEngine;

/// <summary>
/// Shows and hides the enemy stat panel ("EnemyStatUI") at once, with no slide. It starts
/// hidden; EnemyStatBar shows it on a hit.
/// </summary>
public class TopPanelEnemyEffect : MonoBehaviour {
	/// <summary>
	/// Viewport offset of the hidden place, off the top of the screen.
	/// </summary>
	public Vector3 HiddenOffset = new Vector3(0f, 1f, 0f);

	bool isVisible = false;
	bool isStarted = false;

	Vector3 shownPosition;

	void Start() {
		// The shown place is where the scene put the panel.
		shownPosition = transform.position;
		isStarted = true;
		ToggleVisible(isVisible);
	}

	public void ToggleVisible(bool _visible) {
		isVisible = _visible;

		if (isStarted) {
			transform.position = _visible ? shownPosition : shownPosition + HiddenOffset;
		}
	}
}
