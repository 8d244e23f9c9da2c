using UnityEngine;

/// <summary>
/// On the main camera in game scenes: orbits the target (the player, or the player being
/// spectated) at DEFAULT_DISTANCE behind a point offset from it. Mouse or touch axes turn the
/// yaw and pitch objectives, scaled by MOUSE_SENSITIVITY, and the camera eases towards them.
/// Recoil pushes _pitchObjective from outside.
/// </summary>
public class OrbitCamera : MonoBehaviour {
	Transform target;

	public float DEFAULT_DISTANCE = 3f;
	public float MOUSE_SENSITIVITY = 5f;

	/// <summary>
	/// SetSensitivity maps the settings value 0..1 onto this range.
	/// </summary>
	float MIN_SENSITIVITY = 1f;
	float MAX_SENSITIVITY = 10f;

	float MIN_PITCH = -40f;
	float MAX_PITCH = 80f;

	/// <summary>
	/// How quickly the camera eases towards its objectives, per second (Lerp holds t at 1).
	/// </summary>
	float SMOOTHING = 12f;

	public float _pitchObjective = 10f;
	float _yawObjective = 0f;

	float _pitch;
	float _yaw;
	float _distance;

	/// <summary>
	/// x to the right, y up from the target, z along the view (negative is back).
	/// </summary>
	Vector3 targetOffset = new Vector3(0.65f, 2.45f, -0.4f);

	Transform _transform;

	void Start() {
		_transform = transform;

		_yaw = _yawObjective = _transform.eulerAngles.y;
		_pitch = _pitchObjective;
		_distance = DEFAULT_DISTANCE;

		if (PlayerPrefs.HasKey("AimSensitivity")) {
			SetSensitivity(PlayerPrefs.GetFloat("AimSensitivity"));
		}
	}

	void LateUpdate() {
		if (target == null) {
			if (GameObject.FindWithTag("Player") == null) {
				return;
			}
			target = GameObject.FindWithTag("Player").transform;
		}

		if (GameController.instance == null || !GameController.instance.pausedInput) {
			float _x;
			float _y;
			if (SystemInfo.deviceType != DeviceType.Handheld) {
				_x = Input.GetAxis("Mouse X");
				_y = Input.GetAxis("Mouse Y");
			} else {
				_x = CFInput.GetAxis("Mouse X");
				_y = CFInput.GetAxis("Mouse Y");
			}

			_yawObjective += _x * MOUSE_SENSITIVITY;
			_pitchObjective -= _y * MOUSE_SENSITIVITY;
		}

		_pitchObjective = Mathf.Clamp(_pitchObjective, MIN_PITCH, MAX_PITCH);

		float _ease = SMOOTHING * Time.deltaTime;
		_pitch = Mathf.Lerp(_pitch, _pitchObjective, _ease);
		_yaw = Mathf.Lerp(_yaw, _yawObjective, _ease);
		_distance = Mathf.Lerp(_distance, DEFAULT_DISTANCE, _ease);

		_transform.rotation = Quaternion.Euler(_pitch, _yaw, 0f);
		_transform.position = target.position + Vector3.up * targetOffset.y + _transform.right * targetOffset.x + _transform.forward * (targetOffset.z - _distance);
	}

	/// <summary>
	/// 0 gives MIN_SENSITIVITY and 1 MAX_SENSITIVITY.
	/// </summary>
	public void SetSensitivity(float _value) {
		MOUSE_SENSITIVITY = MIN_SENSITIVITY + _value * (MAX_SENSITIVITY - MIN_SENSITIVITY);
	}

	public void SetTarget(Transform _target) {
		target = _target;
	}

	public void SetTargetOffset(Vector3 _offset) {
		targetOffset = _offset;
	}

	/// <summary>
	/// Puts the camera straight at these values, without easing (used after a teleport).
	/// </summary>
	public void SetValues(float _newPitch, float _newYaw, float _newDistance) {
		_pitch = _pitchObjective = _newPitch;
		_yaw = _yawObjective = _newYaw;
		_distance = _newDistance;
	}

	public float GetPitch() {
		return _pitch;
	}

	public float GetYaw() {
		return _yaw;
	}

	public float GetDistance() {
		return _distance;
	}
}
