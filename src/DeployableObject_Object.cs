/*
 * Keeps a placement preview in front of the player every frame. LateUpdate turns it to right
 * angles, puts it on a quarter-unit grid, then raises it in quarter steps until its four bottom
 * corners clear the ground that SampleAnyHeight finds. Trigger colliders that are not on an ignore
 * list mark it unplaceable and tint it red, and TryDeploy reports the result. With MustBeInWater
 * set, the trigger handlers do nothing and height alone decides placement. Start must run first,
 * because LateUpdate and the trigger handlers use the transforms it caches.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DeployableObject_Object : MonoBehaviour
{

	private Transform _transform;
	private Transform playerTransform;

	/// <summary>
	/// Distance along the player's forward direction at which LateUpdate puts the object.
	/// </summary>
	public float DistanceFromPlayer;
	/// <summary>
	/// Divides the upper half-height of the mesh bounds for the four top corners; for example, a
	/// value of 2 puts them halfway between the bounds centre and the top.
	/// </summary>
	public float TopBoundMultiplier;

	/// <summary>
	/// World-space bounding corners rebuilt by CalcPositons; CheckTopFacesAboveFloor reads only the
	/// four bottom ones.
	/// </summary>
	private Vector3 v3FrontTopLeft;
	private Vector3 v3FrontTopRight;
	private Vector3 v3FrontBottomLeft;
	private Vector3 v3FrontBottomRight;
	private Vector3 v3BackTopLeft;
	private Vector3 v3BackTopRight;
	private Vector3 v3BackBottomLeft;
	private Vector3 v3BackBottomRight;

	public Vector3 lastSnappedPosition;
	public Quaternion lastSnappedRotation;

	private Color color = Color.green;

	public bool isPlacable = true;
	/// <summary>
	/// Number of blocking colliders overlapping now; it goes up on enter and down on exit, and only
	/// colliders that pass the ignore list count.
	/// </summary>
	private int blockingCount;

	/// <summary>
	/// When set, OnTriggerEnter and OnTriggerExit return without acting, and LateUpdate sets
	/// isPlacable from the target height alone.
	/// </summary>
	public bool MustBeInWater = false;

	void Start()
	{
		_transform = transform;
		// Needs an object tagged Player in the scene; FindWithTag returns null when there is none,
		// and reading .transform then throws.
		playerTransform = GameObject.FindWithTag("Player").transform;
	}

	void OnTriggerEnter(Collider _collider)
	{
		if (MustBeInWater == false) {
			
		
		// Player, floor, landscape and foundation-wall colliders and the BuildingFoundation and
		// BuildingWood tags never block placement.
		if (_collider.name != "PlayerHitCollider" && _collider.name != "WorldFloor" &&
			_collider.name != "PlayerTagController" && _collider.name != "Landscape" && _collider.name != "FoundationWallBox" &&  !_collider.tag.Equals("BuildingFoundation") && !_collider.name.Equals("Landscape") && _collider.name != "FoundationWallBox" && !_collider.tag.Equals("BuildingWood")) {
			isPlacable = false;
			blockingCount++;

			// A renderer on the object itself is tinted alone; otherwise each enabled child
			// renderer is tinted instead.
			if (GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color = Color.red;
			} else 
			{
				for (int i = 0; i < _transform.childCount; i++)
				{
					Renderer objectChildRenderer = base.transform.GetChild(i).GetComponent<Renderer>();
					if (objectChildRenderer != null && objectChildRenderer.enabled)
					{
						base.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.red;
					}
				}
			}
		}
		}

	}
	void OnTriggerExit(Collider _collider)
	{
		if (MustBeInWater == false) {
		// Leaving the last collider that is not on the ignore list turns placement back on.
		if (_collider.name != "PlayerHitCollider" && _collider.name != "WorldFloor" && _collider.name !=  "PlayerTagController" && _collider.name != "Landscape" && _collider.name != "FoundationWallBox" && !_collider.tag.Equals("BuildingFoundation") && !_collider.name.Equals("Landscape") && _collider.name != "FoundationWallBox" && !_collider.tag.Equals("BuildingWood") && --blockingCount < 1) {
			isPlacable = true;
			if (GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color = Color.green;
			} else 
			{
				for (int i = 0; i < _transform.childCount; i++)
				{
					Renderer objectChildRenderer = base.transform.GetChild(i).GetComponent<Renderer>();
					if (objectChildRenderer != null && objectChildRenderer.enabled)
					{
						base.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.green;
					}
				}
			}
			lastSnappedPosition = _transform.position;
			lastSnappedRotation = _transform.rotation;
		}
		}
	}

	/// <summary>
	/// Returns false in the CaveWorld and Volcanic levels whatever isPlacable holds; elsewhere it
	/// returns isPlacable.
	/// </summary>
	public bool TryDeploy()
	{
		if (Application.loadedLevelName == "CaveWorld" || Application.loadedLevelName == "Volcanic")
		{
			return false;
		} else if (!isPlacable) {
			return false;
		}
		return true;
	}

	void LateUpdate()
	{
		// Each Euler angle is rounded to the nearest multiple of 90: 134 gives 90 and 136 gives
		// 180.
		Vector3 playerRot = playerTransform.eulerAngles;
		playerRot.x = Mathf.Round(playerRot.x / 90) * 90;
		playerRot.y = Mathf.Round(playerRot.y / 90) * 90;
		playerRot.z = Mathf.Round(playerRot.z / 90) * 90;
		_transform.eulerAngles = playerRot;

		Vector3 pos = new Vector3();

		float x = _transform.position.x;
		float y = SampleAnyHeight(_transform.position);
		float z = _transform.position.z;

		_transform.position = new Vector3(x, y, z);

		pos = _transform.position;

		// Target point is the player's position plus DistanceFromPlayer along the player's forward
		// vector.
		pos = playerTransform.position + playerTransform.forward * DistanceFromPlayer;

		// Rounds to a quarter-unit grid: 3.13 * 4 = 12.52, which rounds to 13 and gives 3.25.
		float posX = Mathf.Round(pos.x * 4.0f) / 4.0f;
		float posY = Mathf.Round(pos.y * 4.0f) / 4.0f;
		float posZ = Mathf.Round(pos.z * 4.0f) / 4.0f;

		// The test uses the unrounded target height. Below 255.89 the object is held at 255.79 and
		// marked placeable; otherwise it is marked unplaceable.
		if (MustBeInWater == true && pos.y < 255.89f){
			posY = 255.79f;
			isPlacable = true;
			if (GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color = Color.green;
			} else 
			{
				for (int i = 0; i < _transform.childCount; i++)
				{
					Renderer objectChildRenderer = base.transform.GetChild(i).GetComponent<Renderer>();
					if (objectChildRenderer != null && objectChildRenderer.enabled)
					{
						base.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.green;
					}
				}
			}
		}
		else if (MustBeInWater == true)
		{
			isPlacable = false;

			if (GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color = Color.red;
			} else 
			{
				for (int i = 0; i < _transform.childCount; i++)
				{
					Renderer objectChildRenderer = base.transform.GetChild(i).GetComponent<Renderer>();
					if (objectChildRenderer != null && objectChildRenderer.enabled)
					{
						base.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.red;
					}
				}
			}
		}

		// The position has to be set before CalcPositons, because the corners are derived from the
		// current transform.
		_transform.position = new Vector3(posX, posY, posZ);

		CalcPositons();

		CheckTopFacesAboveFloor();

		DrawBox();

		lastSnappedPosition = _transform.position;
		lastSnappedRotation = _transform.rotation;
	}

	void CalcPositons()
	{

		// Needs a MeshFilter on this object; the bounds are in the mesh's local space.
		Bounds bounds = GetComponent<MeshFilter>().mesh.bounds;

		Vector3 center = bounds.center;
		Vector3 extents = bounds.extents;

		// In local space, front is -z and left is -x. With centre.y 0, extents.y 1 and
		// TopBoundMultiplier 2, the top corners sit at y 0.5.
		v3FrontTopLeft = new Vector3(center.x - extents.x, center.y + extents.y / this.TopBoundMultiplier, center.z - extents.z);
		v3FrontTopRight = new Vector3(center.x + extents.x, center.y + extents.y / this.TopBoundMultiplier, center.z - extents.z);
		v3FrontBottomLeft = new Vector3(center.x - extents.x, center.y - extents.y, center.z - extents.z);
		v3FrontBottomRight = new Vector3(center.x + extents.x, center.y - extents.y, center.z - extents.z);
		v3BackTopLeft = new Vector3(center.x - extents.x, center.y + extents.y / this.TopBoundMultiplier, center.z + extents.z);
		v3BackTopRight = new Vector3(center.x + extents.x, center.y + extents.y / this.TopBoundMultiplier, center.z + extents.z);
		v3BackBottomLeft = new Vector3(center.x - extents.x, center.y - extents.y, center.z + extents.z);
		v3BackBottomRight = new Vector3(center.x + extents.x, center.y - extents.y, center.z + extents.z);

		// TransformPoint applies position, rotation and scale, so the corners follow the snapped
		// rotation.
		v3FrontTopLeft = transform.TransformPoint(v3FrontTopLeft);
		v3FrontTopRight = transform.TransformPoint(v3FrontTopRight);
		v3FrontBottomLeft = transform.TransformPoint(v3FrontBottomLeft);
		v3FrontBottomRight = transform.TransformPoint(v3FrontBottomRight);
		v3BackTopLeft = transform.TransformPoint(v3BackTopLeft);
		v3BackTopRight = transform.TransformPoint(v3BackTopRight);
		v3BackBottomLeft = transform.TransformPoint(v3BackBottomLeft);
		v3BackBottomRight = transform.TransformPoint(v3BackBottomRight);

	}

	void CheckTopFacesAboveFloor()
	{
		// Raising the object changes only y, and the ground value for a corner does not depend on
		// its height, so corners already checked stay clear while later ones are lifted. Ground
		// 1.1 above a corner takes five 0.25 steps.
		while (SampleAnyHeight(v3FrontBottomLeft) > v3FrontBottomLeft.y)
		{
			MoveUp();
			CalcPositons();
		}

		while (SampleAnyHeight(v3FrontBottomRight) > v3FrontBottomRight.y)
		{
			MoveUp();
			CalcPositons();
		}

		while (SampleAnyHeight(v3BackBottomLeft) > v3BackBottomLeft.y)
		{
			MoveUp();
			CalcPositons();
		}

		while (SampleAnyHeight(v3BackBottomRight) > v3BackBottomRight.y)
		{
			MoveUp();
			CalcPositons();
		}
	}

	void MoveUp()
	{
		// A step of 0.25 matches the quarter grid that LateUpdate snaps to.
		_transform.position = new Vector3(_transform.position.x, _transform.position.y + 0.25f, _transform.position.z);
	}

	void DrawBox()
	{

	}

	/// <summary>
	/// Casts a ray up to 20 units from the screen centre. If it hits a collider whose parent is
	/// tagged BuildingFoundation or CaveFloor, it returns the parent's position.y plus half its
	/// localScale.y (for example y 10 and scale 2 give 11). A parentless BuildingFoundation
	/// collider gives the same top from its own transform. Otherwise it samples terrain height at
	/// _pos, and only in that case is _pos used.
	/// </summary>
	float SampleAnyHeight(Vector3 _pos)
	{
		Ray screenRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		RaycastHit hit;
		if (Physics.Raycast(screenRay.origin, screenRay.direction, out hit, 20.0f))
		{
			string tag = hit.collider.tag;
			string name = hit.collider.name;
			if (hit.collider.transform.parent != null)
			{
				Transform parent = hit.collider.transform.parent;
				if (!parent.tag.Equals("BuildingFoundation") && !parent.tag.Equals("CaveFloor"))
				{
					return Terrain.activeTerrain.SampleHeight(_pos);
				}
				return parent.position.y + parent.localScale.y / 2f;
			}
			else if (hit.collider.transform.tag.Equals("BuildingFoundation"))
			{
				return hit.collider.transform.position.y + hit.collider.transform.localScale.y / 2f;
			}
			else
			{
				return Terrain.activeTerrain.SampleHeight(_pos);
			}
		}
		else
		{
			return Terrain.activeTerrain.SampleHeight(_pos);
		}
	}
}
