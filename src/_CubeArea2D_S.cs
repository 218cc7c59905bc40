/*
 * Maintains a box-shaped area whose size comes from a child body's local scale, with four corner
 * handles at opposite XY corners of the front and back faces. Awake finds the body and handles by
 * child name. Start sizes the handles, then hides them far away. Each Update shows and re-places
 * them only while this object or a handle is on the operate layer and the linked lab object is
 * visible and mouse-operable. Handle scale follows camera distance or orthographic size, and the
 * CornerAdjust methods turn a moved handle back into a new body size while keeping the opposite
 * corner fixed.
 */
using UnityEngine;

public class _CubeArea2D_S : MonoBehaviour
{
	/// <summary>
	/// Looked up once on the first Update and cached; it is null before that, and Update reads it
	/// only after the lookup.
	/// </summary>
	LabObject labObj;
	public GameObject gmeBody;
	public GameObject gme_Corner_LBB_XY;
	public GameObject gme_Corner_RTB_XY;
	public GameObject gme_Corner_LBB_XY_OtherSide;
	public GameObject gme_Corner_RTB_XY_OtherSide;

	/// <summary>
	/// Lower bounds on body width and height, applied by the CornerAdjust methods; the Z bound is
	/// not read in this class.
	/// </summary>
	public float fMin_Scale_X;
	public float fMin_Scale_Y;
	public float fMin_Scale_Z;

	/// <summary>
	/// Distance the handles sit past the front and back faces along local z.
	/// </summary>
	public float fPanel;
	bool isFirstUpdate = true;

	public virtual void Awake()
	{
		// Lookups go by exact child name, and Start and Update use all five results without null
		// checks, so each named child must exist.
		gmeBody = Lab3D.GetChildGameObjectByName(base.gameObject, "_Body");
		gme_Corner_LBB_XY = Lab3D.GetChildGameObjectByName(base.gameObject, "Corner_LBB_XY");
		gme_Corner_RTB_XY = Lab3D.GetChildGameObjectByName(base.gameObject, "Corner_RTB_XY");
		gme_Corner_LBB_XY_OtherSide = Lab3D.GetChildGameObjectByName(base.gameObject, "Corner_LBB_XY_OtherSide");
		gme_Corner_RTB_XY_OtherSide = Lab3D.GetChildGameObjectByName(base.gameObject, "Corner_RTB_XY_OtherSide");
	}

	public virtual void Start()
	{
		// The handles are sized before being hidden; the position change below also moves them
		// off-screen, so nothing shows until Update re-places them through Set_Corner_XY_Size.
		Set_Corner_XY_Size();

		gme_Corner_LBB_XY.SetActive(false);
		gme_Corner_RTB_XY.SetActive(false);
		gme_Corner_LBB_XY_OtherSide.SetActive(false);
		gme_Corner_RTB_XY_OtherSide.SetActive(false);

		gme_Corner_LBB_XY.transform.position = new Vector3(100000000f, 100000000f, 100000000f);
		gme_Corner_RTB_XY.transform.position = new Vector3(100000000f, 100000000f, 100000000f);
		gme_Corner_LBB_XY_OtherSide.transform.position = new Vector3(100000000f, 100000000f, 100000000f);
		gme_Corner_RTB_XY_OtherSide.transform.position = new Vector3(100000000f, 100000000f, 100000000f);
	}

	public virtual void Update()
	{
		if (isFirstUpdate)
		{
			isFirstUpdate = false;
			labObj = Lab3D.FindLabObjectByGameObject(base.gameObject);
		}

		// Any one of the five objects being on this layer is enough to pass the first test.
		int layerNum_Op = LayerMask.NameToLayer("OperateLayer");

		if (base.gameObject.layer == layerNum_Op
			|| gme_Corner_LBB_XY.layer == layerNum_Op
			|| gme_Corner_RTB_XY.layer == layerNum_Op
			|| gme_Corner_LBB_XY_OtherSide.layer == layerNum_Op
			|| gme_Corner_RTB_XY_OtherSide.layer == layerNum_Op)
		{
			if (labObj.isVisible && labObj.isMouseOperateEnable)
			{
				gme_Corner_LBB_XY.SetActive(true);
				gme_Corner_RTB_XY.SetActive(true);
				gme_Corner_LBB_XY_OtherSide.SetActive(true);
				gme_Corner_RTB_XY_OtherSide.SetActive(true);
				// This runs every frame while the handles are shown, so handle size follows camera
				// movement and body resizes.
				Set_Corner_XY_Size();
				return;
			}
		}

		// Any failed condition hides all four handles, including the case of a visible object that
		// is not mouse-operable.
		gme_Corner_LBB_XY.SetActive(false);
		gme_Corner_RTB_XY.SetActive(false);
		gme_Corner_LBB_XY_OtherSide.SetActive(false);
		gme_Corner_RTB_XY_OtherSide.SetActive(false);
	}

	/// <summary>
	/// Tests against a box centred on this object's local origin, with each axis extent equal to
	/// the body's local scale; points on an edge count as inside. Example: body scale (4,2,1)
	/// accepts local x in [-2,2], y in [-1,1] and z in [-0.5,0.5].
	/// </summary>
	public bool IsInArea(float x, float y, float z)
	{
		Vector3 vctWorldPos = new Vector3(x, y, z);
		Vector3 vctLocalPos = base.transform.InverseTransformPoint(vctWorldPos);

		if (!(Mathf.Abs(vctLocalPos.x) <= gmeBody.transform.localScale.x * 0.5f))
		{
			return false;
		}
		if (!(Mathf.Abs(vctLocalPos.y) <= gmeBody.transform.localScale.y * 0.5f))
		{
			return false;
		}
		if (!(Mathf.Abs(vctLocalPos.z) <= gmeBody.transform.localScale.z * 0.5f))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same test as IsInArea, with the point given as a Vector3.
	/// </summary>
	public bool IsInArea_Vector3(Vector3 worldPosition)
	{
		Vector3 vctLocalPos = base.transform.InverseTransformPoint(worldPosition);

		if (!(Mathf.Abs(vctLocalPos.x) <= gmeBody.transform.localScale.x * 0.5f))
		{
			return false;
		}
		if (!(Mathf.Abs(vctLocalPos.y) <= gmeBody.transform.localScale.y * 0.5f))
		{
			return false;
		}
		if (!(Mathf.Abs(vctLocalPos.z) <= gmeBody.transform.localScale.z * 0.5f))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// For each handle, places it at a body corner pushed fPanel beyond the face, then scales it to
	/// keep a steady on-screen size. Perspective scale is f_Corner_BiLi times camera distance, and
	/// orthographic scale is orthographicSize times f_Corner_BiLi times 1.6. Both are divided by
	/// this object's own scale so parent scaling cancels out. X and Y are capped at the body size
	/// so a handle never outgrows the box; Z is not capped.
	/// </summary>
	private void Set_Corner_XY_Size()
	{
		Vector3 vBody;
		Vector3 vScale;
		float fDistance;
		float fX;
		float fY;
		float fZ;
		float fOrthoSize;

		// Corner at left-bottom, front side
		vBody = gmeBody.transform.localScale;
		gme_Corner_LBB_XY.transform.localPosition = new Vector3(-vBody.x / 2f, -vBody.y / 2f, -vBody.z / 2f - fPanel);
		// Distance is measured after the new position is set, so it uses the handle's current
		// place. Example: with f_Corner_BiLi 0.02, distance 10 and object scale x 2, fX is 0.1.
		fDistance = Vector3.Distance(gme_Corner_LBB_XY.transform.position, Camera.main.transform.position);
		vScale = base.gameObject.transform.localScale;
		if (Camera.main.orthographic)
		{
			fOrthoSize = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
			fX = fOrthoSize / vScale.x;
			fY = fOrthoSize / vScale.y;
			fZ = fOrthoSize / vScale.z;
		}
		else
		{
			fX = Lab3D.f_Corner_BiLi * fDistance / vScale.x;
			fY = Lab3D.f_Corner_BiLi * fDistance / vScale.y;
			fZ = Lab3D.f_Corner_BiLi * fDistance / vScale.z;
		}
		if (fX > gmeBody.transform.localScale.x)
		{
			fX = gmeBody.transform.localScale.x;
		}
		if (fY > gmeBody.transform.localScale.y)
		{
			fY = gmeBody.transform.localScale.y;
		}
		gme_Corner_LBB_XY.transform.localScale = new Vector3(fX, fY, fZ);

		// Corner at right-top, front side
		vBody = gmeBody.transform.localScale;
		gme_Corner_RTB_XY.transform.localPosition = new Vector3(vBody.x / 2f, vBody.y / 2f, -vBody.z / 2f - fPanel);
		fDistance = Vector3.Distance(gme_Corner_RTB_XY.transform.position, Camera.main.transform.position);
		vScale = base.gameObject.transform.localScale;
		if (Camera.main.orthographic)
		{
			fOrthoSize = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
			fX = fOrthoSize / vScale.x;
			fY = fOrthoSize / vScale.y;
			fZ = fOrthoSize / vScale.z;
		}
		else
		{
			fX = Lab3D.f_Corner_BiLi * fDistance / vScale.x;
			fY = Lab3D.f_Corner_BiLi * fDistance / vScale.y;
			fZ = Lab3D.f_Corner_BiLi * fDistance / vScale.z;
		}
		if (fX > gmeBody.transform.localScale.x)
		{
			fX = gmeBody.transform.localScale.x;
		}
		if (fY > gmeBody.transform.localScale.y)
		{
			fY = gmeBody.transform.localScale.y;
		}
		gme_Corner_RTB_XY.transform.localScale = new Vector3(fX, fY, fZ);

		// Corner at left-bottom, other side
		vBody = gmeBody.transform.localScale;
		// The back-face handles have x mirrored, so this one sits at +x, -y and the next at -x,
		// +y.
		gme_Corner_LBB_XY_OtherSide.transform.localPosition = new Vector3(vBody.x / 2f, -vBody.y / 2f, vBody.z / 2f + fPanel);
		fDistance = Vector3.Distance(gme_Corner_LBB_XY_OtherSide.transform.position, Camera.main.transform.position);
		vScale = base.gameObject.transform.localScale;
		if (Camera.main.orthographic)
		{
			fOrthoSize = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
			fX = fOrthoSize / vScale.x;
			fY = fOrthoSize / vScale.y;
			fZ = fOrthoSize / vScale.z;
		}
		else
		{
			fX = Lab3D.f_Corner_BiLi * fDistance / vScale.x;
			fY = Lab3D.f_Corner_BiLi * fDistance / vScale.y;
			fZ = Lab3D.f_Corner_BiLi * fDistance / vScale.z;
		}
		if (fX > gmeBody.transform.localScale.x)
		{
			fX = gmeBody.transform.localScale.x;
		}
		if (fY > gmeBody.transform.localScale.y)
		{
			fY = gmeBody.transform.localScale.y;
		}
		gme_Corner_LBB_XY_OtherSide.transform.localScale = new Vector3(fX, fY, fZ);

		// Corner at right-top, other side
		vBody = gmeBody.transform.localScale;
		gme_Corner_RTB_XY_OtherSide.transform.localPosition = new Vector3(-vBody.x / 2f, vBody.y / 2f, vBody.z / 2f + fPanel);
		fDistance = Vector3.Distance(gme_Corner_RTB_XY_OtherSide.transform.position, Camera.main.transform.position);
		vScale = base.gameObject.transform.localScale;
		if (Camera.main.orthographic)
		{
			fOrthoSize = Camera.main.orthographicSize * Lab3D.f_Corner_BiLi * 1.6f;
			fX = fOrthoSize / vScale.x;
			fY = fOrthoSize / vScale.y;
			fZ = fOrthoSize / vScale.z;
		}
		else
		{
			fX = Lab3D.f_Corner_BiLi * fDistance / vScale.x;
			fY = Lab3D.f_Corner_BiLi * fDistance / vScale.y;
			fZ = Lab3D.f_Corner_BiLi * fDistance / vScale.z;
		}
		if (fX > gmeBody.transform.localScale.x)
		{
			fX = gmeBody.transform.localScale.x;
		}
		if (fY > gmeBody.transform.localScale.y)
		{
			fY = gmeBody.transform.localScale.y;
		}
		gme_Corner_RTB_XY_OtherSide.transform.localScale = new Vector3(fX, fY, fZ);
	}

	/// <summary>
	/// Reads the handle's local position as a new half-size, since it sits at minus half the width
	/// and height. It clamps the result to the minimums, moves the body only halfway toward it,
	/// then recentres so the right and top edges stay put.
	/// </summary>
	private void CornerAdjust_LBB_XY()
	{
		float fOld_X = gmeBody.transform.localScale.x;
		float fOld_Y = gmeBody.transform.localScale.y;

		float fNew_X = -gme_Corner_LBB_XY.transform.localPosition.x * 2f;
		float fNew_Y = -gme_Corner_LBB_XY.transform.localPosition.y * 2f;

		if (fNew_X < fMin_Scale_X)
		{
			fNew_X = fMin_Scale_X;
		}
		if (fNew_Y < fMin_Scale_Y)
		{
			fNew_Y = fMin_Scale_Y;
		}

		// Averaging the old and new sizes damps each adjustment. Example: with old width 4 and the
		// handle at x -1, the new width is 2 and the body becomes 3.
		gmeBody.transform.localScale = new Vector3((fNew_X + fOld_X) / 2f, (fNew_Y + fOld_Y) / 2f, gmeBody.transform.localScale.z);

		// The width changed by (new-old)/2, so the centre moves by half of that. Continuing the
		// example, the offset is 0.5, which puts the right edge at 0.5 + 1.5 = 2, where it was
		// before.
		float fOffset_X = (fOld_X - fNew_X) / 4f;
		float fOffset_Y = (fOld_Y - fNew_Y) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(fOffset_X, fOffset_Y, 0f);
		base.gameObject.transform.position = worldPosition;

		// Re-snaps all handles to the new body corners, which overwrites the moved handle's
		// position.
		Set_Corner_XY_Size();
	}

	/// <summary>
	/// Mirror of the left-bottom case: the handle sits at plus half the size, and the negated
	/// offset keeps the left and bottom edges fixed.
	/// </summary>
	private void CornerAdjust_RTB_XY()
	{
		float fOld_X = gmeBody.transform.localScale.x;
		float fOld_Y = gmeBody.transform.localScale.y;

		float fNew_X = gme_Corner_RTB_XY.transform.localPosition.x * 2f;
		float fNew_Y = gme_Corner_RTB_XY.transform.localPosition.y * 2f;

		if (fNew_X < fMin_Scale_X)
		{
			fNew_X = fMin_Scale_X;
		}
		if (fNew_Y < fMin_Scale_Y)
		{
			fNew_Y = fMin_Scale_Y;
		}

		gmeBody.transform.localScale = new Vector3((fNew_X + fOld_X) / 2f, (fNew_Y + fOld_Y) / 2f, gmeBody.transform.localScale.z);

		float fOffset_X = -(fOld_X - fNew_X) / 4f;
		float fOffset_Y = -(fOld_Y - fNew_Y) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(fOffset_X, fOffset_Y, 0f);
		base.gameObject.transform.position = worldPosition;

		Set_Corner_XY_Size();
	}

	/// <summary>
	/// This back-face handle sits at +x, -y, so x follows the right-edge rule and y the bottom-edge
	/// rule; the left and top edges stay fixed.
	/// </summary>
	private void CornerAdjust_LBB_XY_OtherSide()
	{
		float fOld_X = gmeBody.transform.localScale.x;
		float fOld_Y = gmeBody.transform.localScale.y;

		float fNew_X = gme_Corner_LBB_XY_OtherSide.transform.localPosition.x * 2f;
		float fNew_Y = -gme_Corner_LBB_XY_OtherSide.transform.localPosition.y * 2f;

		if (fNew_X < fMin_Scale_X)
		{
			fNew_X = fMin_Scale_X;
		}
		if (fNew_Y < fMin_Scale_Y)
		{
			fNew_Y = fMin_Scale_Y;
		}

		gmeBody.transform.localScale = new Vector3((fNew_X + fOld_X) / 2f, (fNew_Y + fOld_Y) / 2f, gmeBody.transform.localScale.z);

		float fOffset_X = -(fOld_X - fNew_X) / 4f;
		float fOffset_Y = (fOld_Y - fNew_Y) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(fOffset_X, fOffset_Y, 0f);
		base.gameObject.transform.position = worldPosition;

		Set_Corner_XY_Size();
	}

	/// <summary>
	/// This back-face handle sits at -x, +y, so the right and bottom edges stay fixed.
	/// </summary>
	private void CornerAdjust_RTB_XY_OtherSide()
	{
		float fOld_X = gmeBody.transform.localScale.x;
		float fOld_Y = gmeBody.transform.localScale.y;

		float fNew_X = -gme_Corner_RTB_XY_OtherSide.transform.localPosition.x * 2f;
		float fNew_Y = gme_Corner_RTB_XY_OtherSide.transform.localPosition.y * 2f;

		if (fNew_X < fMin_Scale_X)
		{
			fNew_X = fMin_Scale_X;
		}
		if (fNew_Y < fMin_Scale_Y)
		{
			fNew_Y = fMin_Scale_Y;
		}

		gmeBody.transform.localScale = new Vector3((fNew_X + fOld_X) / 2f, (fNew_Y + fOld_Y) / 2f, gmeBody.transform.localScale.z);

		float fOffset_X = (fOld_X - fNew_X) / 4f;
		float fOffset_Y = -(fOld_Y - fNew_Y) / 4f;
		Vector3 worldPosition = base.gameObject.transform.TransformPoint(fOffset_X, fOffset_Y, 0f);
		base.gameObject.transform.position = worldPosition;

		Set_Corner_XY_Size();
	}
}
