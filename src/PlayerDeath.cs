using UnityEngine;
using System.Collections;

/// <summary>
/// On the player. DoDeath (run by the death window) marks the player dead, takes the controls
/// away, and lets the body sway to the side and then fall over.
/// </summary>
public class PlayerDeath : MonoBehaviour {

	public bool isDead = false;

	/// <summary>
	/// Seconds for the sway to the side, then the same again for the fall.
	/// </summary>
	float FallTime = 0.5f;

	float SwayAngle = 15f;

	public void DoDeath() {
		// A second call does not fall again.
		if (isDead) {
			return;
		}
		isDead = true;

		ThirdPersonCharacter character = GetComponent<ThirdPersonCharacter>();
		if (character != null) {
			character.IsControllable = false;
			if (character.m_Animator != null) {
				character.m_Animator.SetFloat("Forward", 0f);
				character.m_Animator.SetFloat("Turn", 0f);
			}
		}

		StartCoroutine(FallOver());
	}

	/// <summary>
	/// Tips the body about its forward axis: SwayAngle degrees over FallTime, then on to 90 over
	/// another FallTime.
	/// </summary>
	IEnumerator FallOver() {
		float angle = 0f;
		while (angle < 90f) {
			float speed = angle < SwayAngle ? SwayAngle / FallTime : (90f - SwayAngle) / FallTime;
			float step = Mathf.Min(speed * Time.deltaTime, 90f - angle);
			transform.Rotate(0f, 0f, step);
			angle += step;
			yield return null;
		}
	}
}
