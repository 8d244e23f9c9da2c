/*
 * Moves a building-part preview each frame to the point 15 units along the camera's centre ray, on
 * a half-unit grid and at right-angle rotation. With StayOnFloor set, it first drops the part onto
 * the terrain. It then snaps the part to the hit collider according to whichever Snap flags are
 * set, tints it green or red, and marks it unplaceable when its renderer's bounds contain the
 * player. isPlacable and the last snapped pose are public fields that LateUpdate refreshes.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Deployable_BuildingComponent : MonoBehaviour
{

	private Transform _transform;
	private Transform playerTransform;

	/// <summary>
	/// Set per part. CheckColliders tests these flags in a fixed order, and the first branch whose
	/// flag, name or tag and level all match wins.
	/// </summary>
	public bool StayOnFloor = false;
	public bool DontNeedSnapping = false;
	public bool SnapToWallColliders = false;
	public bool SnapToFoundationColliders = false;
	public bool SnapToFoundation = false;
	public bool SnapToRoof = false;
	public bool SnapToPanelSides = false;
	public bool SnapToPanel = false;
	public bool MustBeOnWater = false;
	public bool MustBeOnWall = false;

	/// <summary>
	/// Only the top corners are kept; CalcPositons derives them from position and localScale, not
	/// from the mesh.
	/// </summary>
	private Vector3 v3FrontTopLeft;
	private Vector3 v3FrontTopRight;
	private Vector3 v3BackTopLeft;
	private Vector3 v3BackTopRight;

	public Vector3 lastSnappedPosition;
	public Quaternion lastSnappedRotation;

	/// <summary>
	/// Read once in Start and compared by every level check.
	/// </summary>
	string loadedLevelName = "";

	public bool isPlacable = true;

	void Start()
	{
		loadedLevelName = Application.loadedLevelName;
		_transform = transform;
		playerTransform = GameObject.FindWithTag("Player").transform;
	}

	void LateUpdate()
	{
		Ray screenRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));

		// The hit test and endOfRay both use 15 units, so the preview sits at the ray's far end
		// whether or not the ray hits anything.
		float distanceBetweenPlayerAndCollider = 15f;
		RaycastHit hit;
		bool isHit = Physics.Raycast(screenRay.origin, screenRay.direction, out hit, distanceBetweenPlayerAndCollider);

		Vector3 endOfRay = screenRay.origin + screenRay.direction * 15f;

		// Half-unit grid: 3.3 * 2 = 6.6, which rounds to 7 and gives 3.5.
		Vector3 pos = new Vector3(Mathf.Round(endOfRay.x * 2.0f) * 0.5f, Mathf.Round(endOfRay.y * 2.0f) * 0.5f, Mathf.Round(endOfRay.z * 2.0f) * 0.5f);

		Vector3 playerRot = playerTransform.eulerAngles;
		playerRot.x = Mathf.Round(playerRot.x / 90) * 90;
		playerRot.y = Mathf.Round(playerRot.y / 90) * 90;
		playerRot.z = Mathf.Round(playerRot.z / 90) * 90;
		_transform.eulerAngles = playerRot;

		// Takes the highest terrain sample under the top corners, rounds it up to a quarter, then
		// sinks it 1.25. For example, 10.1 gives ceil(40.4) = 41, which is 10.25, and 10.25 - 1.25
		// gives 9.0.
		if (StayOnFloor)
		{
			// The corners are taken at the new position, so the terrain is sampled where the part goes.
			_transform.position = pos;
			CalcPositons();

			float frontLeftHeight = Terrain.activeTerrain.SampleHeight(v3FrontTopLeft);
			float frontRightHeight = Terrain.activeTerrain.SampleHeight(v3FrontTopRight);
			float backLeftHeight = Terrain.activeTerrain.SampleHeight(v3BackTopLeft);
			float backRightHeight = Terrain.activeTerrain.SampleHeight(v3BackTopRight);

			float highest = Mathf.Max(new[] { frontLeftHeight, frontRightHeight, backLeftHeight, backRightHeight });

			pos.y = Mathf.Ceil(highest * 4.0f) * 0.25f - 1.25f;
			if (loadedLevelName == "Volcanic")
			{
				pos.y += 229f;
			}

			// Parts that must be on water are never placed below 255.819.
			if (MustBeOnWater && pos.y < 255.819f)
			{
				pos = new Vector3(pos.x, 255.819f, pos.z); // Apply y position
			}
		}

		_transform.position = pos;

		// On a miss with StayOnFloor set, isPlacable and the colours keep their values from
		// earlier frames.
		if (isHit)
		{
			CheckColliders(hit.collider);
		}
		else if (StayOnFloor == false)
		{
			isPlacable = false;
			SetColors(Color.red);
		}

		// The pose is recorded before the player-overlap test, so it is stored even on a frame
		// that then turns red.
		lastSnappedPosition = _transform.position;
		lastSnappedRotation = _transform.rotation;

		// Needs a Renderer on this object; its world bounds are tested against the player's
		// position.
		if (GetComponent<Renderer>().bounds.Contains(playerTransform.position))
		{
			isPlacable = false;
			SetColors(Color.red);
		}
	}

	/// <summary>
	/// In CaveWorld every branch fails, so the part always turns red there. When nothing matches,
	/// even DontNeedSnapping, it also turns red.
	/// </summary>
	void CheckColliders(Collider _collider)
	{
		string name = _collider.name;
		string tag = _collider.tag;

		if (SnapToFoundationColliders == true && name == "FoundationSide" && loadedLevelName != "CaveWorld")
		{
			var snapTransform = _collider.transform;
			_transform.position = new Vector3(snapTransform.position.x, snapTransform.position.y, snapTransform.position.z);
			isPlacable = true;
			SetColors(Color.green);
		}
		else if (MustBeOnWall == true && tag == "BuildingWood" && loadedLevelName != "CaveWorld")
		{
			RaycastHit hit;
			// A second centre ray with no length limit is cast to get the wall's hit point and
			// normal.
			Ray screenRay2 = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));

			if (Physics.Raycast(screenRay2, out hit)) {
				Vector3 forwardOfPlayer = GameObject.FindWithTag("Player").transform.position;
				Debug.DrawLine(screenRay2.origin, hit.point, Color.red);

				// Offsets 0.3 from the wall along the horizontal normal and takes y from the wall
				// collider; a hit at x 5 with normal (1,0,0) gives x 5.3.
				var newPos = new Vector3(hit.point.x + hit.normal.x * 0.3f, _collider.transform.position.y, hit.point.z + hit.normal.z * 0.3f);
				_transform.position = newPos;
				_transform.rotation = _collider.transform.rotation;
				isPlacable = true;
				SetColors(Color.green);
			} else {
				// On a miss, isPlacable and the colours keep their earlier values.
				return;
			}

		}
		else if (SnapToRoof == true && name == "FoundationRoofBox" && loadedLevelName != "CaveWorld")
		{
			var snapTransform = _collider.transform;
			_transform.position = new Vector3(snapTransform.position.x, snapTransform.position.y, snapTransform.position.z);
			isPlacable = true;
			SetColors(Color.green);
		}
		else if (SnapToWallColliders == true && name == "FoundationWallBox" && loadedLevelName != "CaveWorld")
		{ 
			_transform.position = _collider.transform.position;
			_transform.rotation = _collider.transform.rotation;

			isPlacable = true;
			SetColors(Color.green);
		}
		else if (SnapToFoundation == true && tag == "BuildingFoundation" && loadedLevelName != "CaveWorld")
		{
			_transform.position = _collider.transform.position;
			isPlacable = true;
			SetColors(Color.green);
		}
		else if (SnapToPanel == true && name == "Deployed_Wooden panel(Clone)" && loadedLevelName != "CaveWorld")
		{
			// Places the part 2.5 below the panel's position.
			float newY = _collider.transform.position.y - 2.5f;
			_transform.position = new Vector3(_collider.transform.position.x, newY, _collider.transform.position.z);

			isPlacable = true;
			SetColors(Color.green);
		}
		else if (SnapToPanelSides == true && name == "PanelSideBox" && loadedLevelName != "CaveWorld")
		{
			_transform.position = _collider.transform.position;
			_transform.rotation = _collider.transform.rotation;


			isPlacable = true;
			SetColors(Color.green);
		}
		else if (DontNeedSnapping == true && loadedLevelName != "CaveWorld")
		{
			isPlacable = true;
			SetColors(Color.green);
		}
		else
		{
			isPlacable = false;
			SetColors(Color.red);
		}
	}

	void CalcPositons()
	{
		// Treats the part as a unit cube scaled by localScale and ignores rotation. Position
		// (0,0,0) and scale (4,1,2) give front top left (-2,0.5,-1).
		Vector3 pos = _transform.position;
		Vector3 scale = _transform.localScale;

		v3FrontTopLeft = new Vector3(pos.x - (scale.x * 0.5f), pos.y + (scale.y * 0.5f), pos.z - (scale.z * 0.5f));
		v3FrontTopRight = new Vector3(pos.x + (scale.x * 0.5f), pos.y + (scale.y * 0.5f), pos.z - (scale.z * 0.5f));

		v3BackTopLeft = new Vector3(pos.x - (scale.x * 0.5f), pos.y + (scale.y * 0.5f), pos.z + (scale.z * 0.5f));
		v3BackTopRight = new Vector3(pos.x + (scale.x * 0.5f), pos.y + (scale.y * 0.5f), pos.z + (scale.z * 0.5f));
	}

	void SetColors(Color color)
	{
		// Needs a Renderer on this object. Every child renderer is tinted too, enabled or not.
		GetComponent<Renderer>().material.color = color;

		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).GetComponent<Renderer>() != null)
			{
				base.transform.GetChild(i).GetComponent<Renderer>().material.color = color;
			}
		}
	}
}
