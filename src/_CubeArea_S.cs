/*
 * Maintains a resizable box region: a body child whose local scale sets the box size, plus twelve
 * handle children, four in each of the XY, YZ and XZ planes, placed on the box's corners. Awake
 * looks up the body and handles by child name, and Start lays the handles out, then hides them and
 * parks them far away. Each Update shows the handles and lays them out again only while the area
 * or one of its handles is on the mouse-raycast layer and the linked lab object is visible and
 * mouse-operable. Set_Corner_XY_Size is the one routine that positions and scales the handles from
 * the body's scale and the camera, and each CornerAdjust method calls it after changing the body
 * so the handles follow the new box. IsInArea and IsInArea_Vector3 test a world point against that
 * box in the area's local space.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CubeArea_S : MonoBehaviour
{
	/// <summary>
	/// Lab object that owns this GameObject, found on the first Update and cached; its isVisible
	/// and isMouseOperateEnable flags decide whether handles are shown.
	/// </summary>
	private LabObject labObj;

	/// <summary>
	/// Child named BodyCollider; its localScale is the box's full size along each local axis of the
	/// area, read by the containment tests and by the handle layout.
	/// </summary>
	public GameObject gmeBody;

	/// <summary>
	/// Handle fields are overwritten in Awake, which replaces any Inspector assignment; each
	/// handle's localPosition is written by the layout and read back by its CornerAdjust method as
	/// the target corner.
	/// </summary>
	public GameObject gme_Corner_LBB_XY;

	public GameObject gme_Corner_RTB_XY;

	public GameObject gme_Corner_RBB_YZ;

	public GameObject gme_Corner_RTF_YZ;

	public GameObject gme_Corner_LTB_XZ;

	public GameObject gme_Corner_RTF_XZ;

	/// <summary>
	/// OtherSide handles sit on the face opposite their partner's, with one in-plane coordinate
	/// mirrored as well (x for the XY handles, y for YZ, z for XZ).
	/// </summary>
	public GameObject gme_Corner_LBB_XY_OtherSide;

	public GameObject gme_Corner_RTB_XY_OtherSide;

	public GameObject gme_Corner_RBB_YZ_OtherSide;

	public GameObject gme_Corner_RTF_YZ_OtherSide;

	public GameObject gme_Corner_LTB_XZ_OtherSide;

	public GameObject gme_Corner_RTF_XZ_OtherSide;

	/// <summary>
	/// Lower bounds the CornerAdjust methods apply to the doubled handle coordinate on each axis
	/// before it is averaged with the old body size.
	/// </summary>
	public float fMin_Scale_X;

	public float fMin_Scale_Y;

	public float fMin_Scale_Z;

	/// <summary>
	/// Distance each handle is pushed outward from its face along that face's normal, so it sits
	/// just off the body surface.
	/// </summary>
	public float fPanel;

	private bool isFirstUpdate = true;

	// Use this for initialization
	public virtual void Awake()
	{
		// Each name must match an existing child, since every later method uses these fields
		// directly.
		gme_Corner_LBB_XY = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LBB_XY");
		gme_Corner_RTB_XY = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTB_XY");
		gme_Corner_RBB_YZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RBB_YZ");
		gme_Corner_RTF_YZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_YZ");
		gme_Corner_LTB_XZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LTB_XZ");
		gme_Corner_RTF_XZ = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_XZ");
		gme_Corner_LBB_XY_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LBB_XY_OtherSide");
		gme_Corner_RTB_XY_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTB_XY_OtherSide");
		gme_Corner_RBB_YZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RBB_YZ_OtherSide");
		gme_Corner_RTF_YZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_YZ_OtherSide");
		gme_Corner_LTB_XZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_LTB_XZ_OtherSide");
		gme_Corner_RTF_XZ_OtherSide = Lab3D.GetChildGameObjectByName(gameObject, "Corner_RTF_XZ_OtherSide");
		gmeBody = Lab3D.GetChildGameObjectByName(gameObject, "BodyCollider");
	}

	/// <summary>
	/// Needs Awake to have filled every handle field and needs Camera.main, which the layout reads.
	/// </summary>
	public virtual void Start()
	{
		// Layout runs before the handles are hidden and parked, so the far-off position below
		// lasts only until Update next shows them and Set_Corner_XY_Size puts them back on the
		// corners.
		Set_Corner_XY_Size();
		gme_Corner_LBB_XY.SetActive(false);
		gme_Corner_RTB_XY.SetActive(false);
		gme_Corner_RBB_YZ.SetActive(false);
		gme_Corner_RTF_YZ.SetActive(false);
		gme_Corner_LTB_XZ.SetActive(false);
		gme_Corner_RTF_XZ.SetActive(false);
		gme_Corner_LBB_XY_OtherSide.SetActive(false);
		gme_Corner_RTB_XY_OtherSide.SetActive(false);
		gme_Corner_RBB_YZ_OtherSide.SetActive(false);
		gme_Corner_RTF_YZ_OtherSide.SetActive(false);
		gme_Corner_LTB_XZ_OtherSide.SetActive(false);
		gme_Corner_RTF_XZ_OtherSide.SetActive(false);
		// Parks each handle far outside the scene; Update's hide branch only deactivates handles
		// and leaves them where they last were.
		gme_Corner_LBB_XY.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTB_XY.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RBB_YZ.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTF_YZ.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_LTB_XZ.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTF_XZ.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_LBB_XY_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTB_XY_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RBB_YZ_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTF_YZ_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_LTB_XZ_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
		gme_Corner_RTF_XZ_OtherSide.transform.position = new Vector3(100000000, 100000000, 100000000);
	}

	/// <summary>
	/// Each frame ends in one of two states: all twelve handles shown and laid out, or all twelve
	/// hidden.
	/// </summary>
	public virtual void Update()
	{
		// The lab object is looked up once on the first frame and kept for every later frame.
		if (isFirstUpdate == true)
		{
			isFirstUpdate = false;
			labObj = Lab3D.FindLabObjectByGameObject(base.gameObject);
		}
		// Unity returns -1 for an unknown layer name, and no object can be on layer -1, so if that
		// layer does not exist the handles always stay hidden.
		int raycastLayer = LayerMask.NameToLayer("PartMouseRaycast");
		// A single handle on the raycast layer is enough to show the whole set, even when the area
		// itself is on another layer.
		if (base.gameObject.layer == raycastLayer
			|| gme_Corner_LBB_XY.layer == raycastLayer
			|| gme_Corner_RTB_XY.layer == raycastLayer
			|| gme_Corner_RBB_YZ.layer == raycastLayer
			|| gme_Corner_RTF_YZ.layer == raycastLayer
			|| gme_Corner_LTB_XZ.layer == raycastLayer
			|| gme_Corner_RTF_XZ.layer == raycastLayer
			|| gme_Corner_LBB_XY_OtherSide.layer == raycastLayer
			|| gme_Corner_RTB_XY_OtherSide.layer == raycastLayer
			|| gme_Corner_RBB_YZ_OtherSide.layer == raycastLayer
			|| gme_Corner_RTF_YZ_OtherSide.layer == raycastLayer
			|| gme_Corner_LTB_XZ_OtherSide.layer == raycastLayer
			|| gme_Corner_RTF_XZ_OtherSide.layer == raycastLayer)
		{
			// Both flags must be true; otherwise control falls through to the hide block below.
			if (labObj.isVisible == true && labObj.isMouseOperateEnable == true)
			{
				gme_Corner_LBB_XY.SetActive(true);
				gme_Corner_RTB_XY.SetActive(true);
				gme_Corner_RBB_YZ.SetActive(true);
				gme_Corner_RTF_YZ.SetActive(true);
				gme_Corner_LTB_XZ.SetActive(true);
				gme_Corner_RTF_XZ.SetActive(true);
				gme_Corner_LBB_XY_OtherSide.SetActive(true);
				gme_Corner_RTB_XY_OtherSide.SetActive(true);
				gme_Corner_RBB_YZ_OtherSide.SetActive(true);
				gme_Corner_RTF_YZ_OtherSide.SetActive(true);
				gme_Corner_LTB_XZ_OtherSide.SetActive(true);
				gme_Corner_RTF_XZ_OtherSide.SetActive(true);
				// Layout is redone on every shown frame, after activation, so the handles follow
				// body size changes and camera movement; the return skips the hide block.
				Set_Corner_XY_Size();
				return;
			}
		}
		// Reached when nothing is on the raycast layer, or the lab object is hidden or not
		// mouse-operable.
		gme_Corner_LBB_XY.SetActive(false);
		gme_Corner_RTB_XY.SetActive(false);
		gme_Corner_RBB_YZ.SetActive(false);
		gme_Corner_RTF_YZ.SetActive(false);
		gme_Corner_LTB_XZ.SetActive(false);
		gme_Corner_RTF_XZ.SetActive(false);
		gme_Corner_LBB_XY_OtherSide.SetActive(false);
		gme_Corner_RTB_XY_OtherSide.SetActive(false);
		gme_Corner_RBB_YZ_OtherSide.SetActive(false);
		gme_Corner_RTF_YZ_OtherSide.SetActive(false);
		gme_Corner_LTB_XZ_OtherSide.SetActive(false);
		gme_Corner_RTF_XZ_OtherSide.SetActive(false);
	}

	/// <summary>
	/// Converts the world point into the area's local space and compares each coordinate with half
	/// the body's scale, so the box is centred on the area's origin and the body's own position and
	/// rotation play no part; points exactly on a face count as inside. Example: body scale (2,4,6)
	/// accepts local (1,-2,2.9) and rejects (1.1,0,0).
	/// </summary>
	public bool IsInArea(float x, float y, float z)
	{
		Vector3 worldPosition = new Vector3(x, y, z);
		Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
		if (Mathf.Abs(localPosition.y) <= gmeBody.transform.localScale.y / 2f)
		{
			if (Mathf.Abs(localPosition.x) <= gmeBody.transform.localScale.x / 2f)
			{
				if (Mathf.Abs(localPosition.z) <= gmeBody.transform.localScale.z / 2f)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Same test as IsInArea taking a Vector3; only the order of the axis checks differs, which
	/// does not change the result.
	/// </summary>
	public bool IsInArea_Vector3(Vector3 worldPosition)
	{
		Vector3 localPosition = transform.InverseTransformPoint(worldPosition);
		if (Mathf.Abs(localPosition.x) <= gmeBody.transform.localScale.x / 2f)
		{
			if (Mathf.Abs(localPosition.y) <= gmeBody.transform.localScale.y / 2f)
			{
				if (Mathf.Abs(localPosition.z) <= gmeBody.transform.localScale.z / 2f)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Lays out all twelve handles: each block sets a handle's local position on a body corner,
	/// offset by fPanel along its face normal, then computes a size and writes it as the handle's
	/// scale. Position must be set before size in each block, because in perspective mode the size
	/// comes from the handle's new world distance to the main camera.
	/// </summary>
	private void Set_Corner_XY_Size()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 areaScale = base.gameObject.transform.localScale;
		// Orthographic size depends only on the camera zoom, so it is computed once and shared by
		// every handle; e.g. orthographicSize 5 with f_Corner_BiLi 0.02 gives 5 * 0.02 * 1.6 =
		// 0.16.
		float orthoSize = UnityEngine.Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
		float size;
		float width;
		float height;
		float depth;

		gme_Corner_LBB_XY.transform.localPosition = new Vector3(-bodyScale.x / 2f, -bodyScale.y / 2f, -bodyScale.z / 2f - fPanel);
		// In perspective mode the size grows linearly with the handle's distance to the camera,
		// which keeps its apparent size about the same as the view zooms.
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_LBB_XY.transform.position, Camera.main.transform.position);
		// Dividing by the area object's own scale on each axis offsets that scale where it applies
		// to the handle; e.g. size 0.16 with area scale x of 2 gives width 0.08.
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		// Only the two in-plane sizes are clamped to the body, so an XY handle never extends past
		// its face; the size across the face stays unclamped.
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		gme_Corner_LBB_XY.transform.localScale = new Vector3(width, height, depth);

		gme_Corner_RTB_XY.transform.localPosition = new Vector3(bodyScale.x / 2f, bodyScale.y / 2f, -bodyScale.z / 2f - fPanel);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTB_XY.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		gme_Corner_RTB_XY.transform.localScale = new Vector3(width, height, depth);

		gme_Corner_LBB_XY_OtherSide.transform.localPosition = new Vector3(bodyScale.x / 2f, -bodyScale.y / 2f, bodyScale.z / 2f + fPanel);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_LBB_XY_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		gme_Corner_LBB_XY_OtherSide.transform.localScale = new Vector3(width, height, depth);

		gme_Corner_RTB_XY_OtherSide.transform.localPosition = new Vector3(-bodyScale.x / 2f, bodyScale.y / 2f, bodyScale.z / 2f + fPanel);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTB_XY_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		gme_Corner_RTB_XY_OtherSide.transform.localScale = new Vector3(width, height, depth);

		// YZ handles sit on the x faces: height and depth are clamped to the body's y and z sizes
		// and written to the handle's y and x scale, with the unclamped width on its z axis.
		gme_Corner_RBB_YZ.transform.localPosition = new Vector3(bodyScale.x / 2f + fPanel, -bodyScale.y / 2f, -bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RBB_YZ.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RBB_YZ.transform.localScale = new Vector3(depth, height, width);

		gme_Corner_RTF_YZ.transform.localPosition = new Vector3(bodyScale.x / 2f + fPanel, bodyScale.y / 2f, bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTF_YZ.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RTF_YZ.transform.localScale = new Vector3(depth, height, width);

		gme_Corner_RBB_YZ_OtherSide.transform.localPosition = new Vector3(-bodyScale.x / 2f - fPanel, bodyScale.y / 2f, -bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RBB_YZ_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RBB_YZ_OtherSide.transform.localScale = new Vector3(depth, height, width);

		gme_Corner_RTF_YZ_OtherSide.transform.localPosition = new Vector3(-bodyScale.x / 2f - fPanel, -bodyScale.y / 2f, bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTF_YZ_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (height > bodyScale.y)
		{
			height = bodyScale.y;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RTF_YZ_OtherSide.transform.localScale = new Vector3(depth, height, width);

		// XZ handles sit on the y faces: width and depth are clamped to the body's x and z sizes,
		// and the scale vector puts depth on the handle's y axis and the unclamped height on its z
		// axis.
		gme_Corner_LTB_XZ.transform.localPosition = new Vector3(-bodyScale.x / 2f, bodyScale.y / 2f + fPanel, -bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_LTB_XZ.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_LTB_XZ.transform.localScale = new Vector3(width, depth, height);

		gme_Corner_RTF_XZ.transform.localPosition = new Vector3(bodyScale.x / 2f, bodyScale.y / 2f + fPanel, bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTF_XZ.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RTF_XZ.transform.localScale = new Vector3(width, depth, height);

		gme_Corner_LTB_XZ_OtherSide.transform.localPosition = new Vector3(-bodyScale.x / 2f, -bodyScale.y / 2f - fPanel, bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_LTB_XZ_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_LTB_XZ_OtherSide.transform.localScale = new Vector3(width, depth, height);

		gme_Corner_RTF_XZ_OtherSide.transform.localPosition = new Vector3(bodyScale.x / 2f, -bodyScale.y / 2f - fPanel, -bodyScale.z / 2f);
		size = Camera.main.orthographic ? orthoSize : Lab3D.f_Corner_BiLi * Vector3.Distance(gme_Corner_RTF_XZ_OtherSide.transform.position, Camera.main.transform.position);
		width = size / areaScale.x;
		height = size / areaScale.y;
		depth = size / areaScale.z;
		if (width > bodyScale.x)
		{
			width = bodyScale.x;
		}
		if (depth > bodyScale.z)
		{
			depth = bodyScale.z;
		}
		gme_Corner_RTF_XZ_OtherSide.transform.localScale = new Vector3(width, depth, height);
	}

	/// <summary>
	/// Resizes the body in x and y so the handle's current local position becomes the new corner
	/// while the opposite corner stays put. Doubling the coordinate gives the width a box centred
	/// on the origin would need; averaging with the old width gives the width with the far edge
	/// fixed, and shifting the area by a quarter of the difference recentres it. Example: old width
	/// 4, handle at x -3: newX 6, width (6+4)/2 = 5, deltaX (4-6)/4 = -0.5, so the edges go from
	/// -2..2 to -3..2. An unmoved handle changes nothing.
	/// </summary>
	private void CornerAdjust_LBB_XY()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_LBB_XY.transform.localPosition;
		// The sign flip turns this negative-side coordinate into a positive size.
		float newX = -cornerPosition.x * 2f;
		float newY = -cornerPosition.y * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, (newY + bodyScale.y) / 2f, gmeBody.transform.localScale.z);
		float deltaX = (bodyScale.x - newX) / 4f;
		float deltaY = (bodyScale.y - newY) / 4f;
		// TransformPoint turns the local shift into a world position, so the move follows the
		// area's rotation and scale; Set_Corner_XY_Size then puts every handle back on the new
		// box.
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, deltaY, 0f);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Mirror of the LBB_XY case for the corner at positive x and y: the coordinates are doubled
	/// without a sign change and the shift is negated, so a growing box moves the area toward +x
	/// and +y.
	/// </summary>
	private void CornerAdjust_RTB_XY()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTB_XY.transform.localPosition;
		float newX = cornerPosition.x * 2f;
		float newY = cornerPosition.y * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, (newY + bodyScale.y) / 2f, gmeBody.transform.localScale.z);
		float deltaX = -(bodyScale.x - newX) / 4f;
		float deltaY = -(bodyScale.y - newY) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, deltaY, 0f);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the +z face at +x, -y: x is read as is and y negated, with shift signs chosen so
	/// the corner opposite in x and y stays fixed.
	/// </summary>
	private void CornerAdjust_LBB_XY_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_LBB_XY_OtherSide.transform.localPosition;
		float newX = cornerPosition.x * 2f;
		float newY = -cornerPosition.y * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, (newY + bodyScale.y) / 2f, gmeBody.transform.localScale.z);
		float deltaX = -(bodyScale.x - newX) / 4f;
		float deltaY = (bodyScale.y - newY) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, deltaY, 0f);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the +z face at -x, +y; the signs mirror the previous method.
	/// </summary>
	private void CornerAdjust_RTB_XY_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTB_XY_OtherSide.transform.localPosition;
		float newX = -cornerPosition.x * 2f;
		float newY = cornerPosition.y * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, (newY + bodyScale.y) / 2f, gmeBody.transform.localScale.z);
		float deltaX = (bodyScale.x - newX) / 4f;
		float deltaY = -(bodyScale.y - newY) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, deltaY, 0f);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// YZ version for the handle on the +x face at -y, -z: resizes y and z in the same halfway
	/// manner and keeps the body's x size.
	/// </summary>
	private void CornerAdjust_RBB_YZ()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RBB_YZ.transform.localPosition;
		float newY = -cornerPosition.y * 2f;
		float newZ = -cornerPosition.z * 2f;
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (newY + bodyScale.y) / 2f, (newZ + bodyScale.z) / 2f);
		float deltaY = (bodyScale.y - newY) / 4f;
		float deltaZ = (bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(0f, deltaY, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Corner at positive y and z on the +x face, so both shifts are negated.
	/// </summary>
	private void CornerAdjust_RTF_YZ()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTF_YZ.transform.localPosition;
		float newY = cornerPosition.y * 2f;
		float newZ = cornerPosition.z * 2f;
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (newY + bodyScale.y) / 2f, (newZ + bodyScale.z) / 2f);
		float deltaY = -(bodyScale.y - newY) / 4f;
		float deltaZ = -(bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(0f, deltaY, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the -x face at +y, -z.
	/// </summary>
	private void CornerAdjust_RBB_YZ_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RBB_YZ_OtherSide.transform.localPosition;
		float newY = cornerPosition.y * 2f;
		float newZ = -cornerPosition.z * 2f;
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (newY + bodyScale.y) / 2f, (newZ + bodyScale.z) / 2f);
		float deltaY = -(bodyScale.y - newY) / 4f;
		float deltaZ = (bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(0f, deltaY, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the -x face at -y, +z.
	/// </summary>
	private void CornerAdjust_RTF_YZ_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTF_YZ_OtherSide.transform.localPosition;
		float newY = -cornerPosition.y * 2f;
		float newZ = cornerPosition.z * 2f;
		if (newY < fMin_Scale_Y)
		{
			newY = fMin_Scale_Y;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3(gmeBody.transform.localScale.x, (newY + bodyScale.y) / 2f, (newZ + bodyScale.z) / 2f);
		float deltaY = (bodyScale.y - newY) / 4f;
		float deltaZ = -(bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(0f, deltaY, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// XZ version for the handle on the +y face at -x, -z: resizes x and z and keeps the body's y
	/// size.
	/// </summary>
	private void CornerAdjust_LTB_XZ()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_LTB_XZ.transform.localPosition;
		float newX = -cornerPosition.x * 2f;
		float newZ = -cornerPosition.z * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, gmeBody.transform.localScale.y, (newZ + bodyScale.z) / 2f);
		float deltaX = (bodyScale.x - newX) / 4f;
		float deltaZ = (bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, 0f, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Corner at positive x and z on the +y face, so both shifts are negated.
	/// </summary>
	private void CornerAdjust_RTF_XZ()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTF_XZ.transform.localPosition;
		float newX = cornerPosition.x * 2f;
		float newZ = cornerPosition.z * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, gmeBody.transform.localScale.y, (newZ + bodyScale.z) / 2f);
		float deltaX = -(bodyScale.x - newX) / 4f;
		float deltaZ = -(bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, 0f, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the -y face at -x, +z.
	/// </summary>
	private void CornerAdjust_LTB_XZ_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_LTB_XZ_OtherSide.transform.localPosition;
		float newX = -cornerPosition.x * 2f;
		float newZ = cornerPosition.z * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, gmeBody.transform.localScale.y, (newZ + bodyScale.z) / 2f);
		float deltaX = (bodyScale.x - newX) / 4f;
		float deltaZ = -(bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, 0f, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Handle on the -y face at +x, -z.
	/// </summary>
	private void CornerAdjust_RTF_XZ_OtherSide()
	{
		Vector3 bodyScale = gmeBody.transform.localScale;
		Vector3 cornerPosition = gme_Corner_RTF_XZ_OtherSide.transform.localPosition;
		float newX = cornerPosition.x * 2f;
		float newZ = -cornerPosition.z * 2f;
		if (newX < fMin_Scale_X)
		{
			newX = fMin_Scale_X;
		}
		if (newZ < fMin_Scale_Z)
		{
			newZ = fMin_Scale_Z;
		}
		gmeBody.transform.localScale = new Vector3((newX + bodyScale.x) / 2f, gmeBody.transform.localScale.y, (newZ + bodyScale.z) / 2f);
		float deltaX = -(bodyScale.x - newX) / 4f;
		float deltaZ = (bodyScale.z - newZ) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(deltaX, 0f, deltaZ);
		base.gameObject.transform.position = worldPosition;
		Set_Corner_XY_Size();
	}
}
