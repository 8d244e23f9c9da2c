/*
 * ToggleDoor flips the open flag and sets isMoving; the next Update snaps the rotation to openRot
 * or defaultRot and clears isMoving, so toggles while a move is pending are ignored.
 */
using UnityEngine;

public class Door: MonoBehaviour 
{
	//Flags
	bool open;

	Vector3 defaultRot;
	Vector3 openRot;

	public bool isMoving;

	//Private variables
	private Transform myTransform;

	//change this to fit door speed
	private float smooth = 1f;

	//how far door will rotate
	private float DoorOpenAngle = 90f;

	void Start()
	{
		myTransform = transform;
		defaultRot = myTransform.eulerAngles;
		// The open pose is the start pose turned DoorOpenAngle degrees about y, e.g. 0 becomes 90.
		openRot = new Vector3(defaultRot.x, defaultRot.y + DoorOpenAngle, defaultRot.z);
	}

	void Update()
	{
		if(isMoving)
		{
			Vector3 _moveVector = Vector3.zero;

			if(open == true)
			{
				myTransform.eulerAngles = openRot;

				isMoving = false;
			}

			
			if(open == false)
			{
				myTransform.eulerAngles = defaultRot;

				isMoving = false;
			}
		}
	}

	public void ToggleDoor()
	{
		if(!isMoving)
		{
			open =! open;
			
			isMoving = true;
		}
	}
}
