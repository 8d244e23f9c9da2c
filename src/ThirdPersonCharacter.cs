using UnityEngine;

/// <summary>
/// The game's own copy of the Standard Assets third person character. Move turns the character
/// towards the wanted direction, moves it (through its CharacterController when it has one, else
/// by its transform) and feeds the animator's "Forward", "Turn", "Crouch" and "OnGround".
/// While IsControllable is false ThirdPersonUserControl passes no input on.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour {

	public bool IsControllable = true;

	public Animator m_Animator;

	float m_MovingTurnSpeed = 360f;
	float m_StationaryTurnSpeed = 180f;

	/// <summary>
	/// Units per second at full input; crouching moves at m_CrouchSpeedMultiplier of it.
	/// </summary>
	float m_MoveSpeed = 4f;
	float m_CrouchSpeedMultiplier = 0.5f;
	float m_JumpPower = 6f;
	float m_GravityPower = 20f;

	CharacterController m_Controller;
	bool m_IsGrounded = true;
	float m_VerticalSpeed;
	float m_TurnAmount;
	float m_ForwardAmount;

	void Awake() {
		if (m_Animator == null) {
			m_Animator = GetComponentInChildren<Animator>();
		}
		m_Controller = GetComponent<CharacterController>();
	}

	/// <summary>
	/// move is a world direction of length 0 to 1 (longer is cut to 1). Jumping needs the ground
	/// under the character and no crouch.
	/// </summary>
	public void Move(Vector3 move, bool crouch, bool jump) {
		move.y = 0f;
		if (move.magnitude > 1f) {
			move = move.normalized;
		}

		// Turn is the signed angle from the facing to the wanted direction, in radians: 0 straight
		// ahead, about 1.57 for a move to the right.
		Vector3 localMove = transform.InverseTransformDirection(move);
		localMove.y = 0f;
		m_TurnAmount = Mathf.DeltaAngle(0f, Quaternion.LookRotation(localMove).eulerAngles.y) * Mathf.Deg2Rad;
		m_ForwardAmount = localMove.z;

		float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
		transform.Rotate(0f, m_TurnAmount * turnSpeed * Time.deltaTime, 0f);

		Vector3 velocity = move * m_MoveSpeed;
		if (crouch) {
			velocity *= m_CrouchSpeedMultiplier;
		}

		if (m_Controller != null) {
			if (m_IsGrounded && jump && !crouch) {
				m_VerticalSpeed = m_JumpPower;
			} else {
				m_VerticalSpeed -= m_GravityPower * Time.deltaTime;
			}
			velocity.y = m_VerticalSpeed;
			m_Controller.Move(velocity * Time.deltaTime);
			m_IsGrounded = m_Controller.isGrounded;
			if (m_IsGrounded) {
				m_VerticalSpeed = 0f;
			}
		} else {
			// Without a controller the character keeps its height and stays on the ground.
			transform.position = transform.position + velocity * Time.deltaTime;
			m_IsGrounded = true;
		}

		UpdateAnimator(crouch);
	}

	void UpdateAnimator(bool crouch) {
		if (m_Animator == null) {
			return;
		}
		m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
		m_Animator.SetFloat("Turn", m_TurnAmount, 0.1f, Time.deltaTime);
		m_Animator.SetBool("Crouch", crouch);
		m_Animator.SetBool("OnGround", m_IsGrounded);
		if (!m_IsGrounded) {
			m_Animator.SetFloat("Jump", m_VerticalSpeed);
		}
	}
}
