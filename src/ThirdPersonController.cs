using UnityEngine;

/// <summary>
/// Marks the player's character controller object; the control panel buttons look it up on the
/// object tagged "Player". Movement itself is done by ThirdPersonUserControl and
/// ThirdPersonCharacter.
/// </summary>
public class ThirdPersonController : MonoBehaviour {
}
