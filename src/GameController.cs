using UnityEngine;

/// <summary>
/// In-game state shared by the scene: whether player input is paused (menus, chat, death) and
/// whether the local player is out of the match.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;

	/// <summary>
	/// While true the player's mob controller and the orbit camera ignore input.
	/// </summary>
	public bool pausedInput = false;

	/// <summary>
	/// Set by the death and win windows; input then stays paused.
	/// </summary>
	public bool PlayerDead = false;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Pauses or resumes input. A dead player's input is never resumed.
	/// </summary>
	public void TogglePausedInput(bool _paused) {
		pausedInput = _paused || PlayerDead;
	}
}
