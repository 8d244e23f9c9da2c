using UnityEngine;

public class ObjectHider : MonoBehaviour {

	private bool isHidden = false;

	private float timeToGoVisible;

	private Transform _transform;

	// Use this for initialization
	void Start () {
		_transform = transform;
	}

	public void SetHidden()
	{
		GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
		isHidden = true;
		// Drops the object 1000 units unless a restore is still pending; SetVisible adds the same
		// 1000 back, so both values must match.
		if (timeToGoVisible == 0f) {
			_transform.position = new Vector3(_transform.position.x, _transform.position.y - 1000f, _transform.position.z);
		}
		timeToGoVisible = Time.time + 0.2f;
	}

	void Update(){
		// Zero means no restore is pending, so each hide restores only once.
		if(Time.time > timeToGoVisible && timeToGoVisible != 0f){
			SetVisible();
		}
	}

	void SetVisible(){
		_transform.position = new Vector3(_transform.position.x, _transform.position.y + 1000f, _transform.position.z);
		GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1f);
		timeToGoVisible = 0f;
	}

}
