/*
 * Drives a draggable lab object. Awake registers it with Lab3D under position limits, and Start
 * sets up the shared scene camera and names. Each frame, Update reacts to the trigger state that
 * OnTriggerEnter and OnTriggerExit set. While inside "est", the object's height below a fixed
 * level moves zhizhen along z and stretches shui. Update also toggles gravity, clamps position
 * through Lab3D, and sets tanHuangTc's lower limit and shuiTra's collider from tanHuang's world x.
 */
using UnityEngine;

public partial class fulidedaxiao072 : MonoBehaviour
{
	/// <summary>
	/// Scale of shui captured in Awake, used as the base for stretching and restored outside "est".
	/// </summary>
	Vector3 Shui_s0;
	/// <summary>
	/// True while inside a trigger named "est" or "pad"; s records which one.
	/// </summary>
	private bool b;

	private float maxy;

	public Transform zhizhen;

	public Transform shui;

	private string s;

	private GameObject gmeObjMain;

	private LabObject labObj;

	public Transform tanHuang;

	public TCControler tanHuangTc;

	private float disScale;

	public Transform shuiTra;

	public phy_chu_VRMove vrMoveInstance;

	private void Awake()
	{
		Shui_s0 = shui.transform.localScale;
		gmeObjMain = base.gameObject;
		labObj = new LabObject();
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		labObj.limitPXType = 2;
		labObj.limitPYType = 2;
		labObj.limitPZType = 2;
		// Lab3D.FixPosition applies these bounds in Update.
		labObj.limitMinPosition = new Vector3(-0.7f, 0.27f, 0f);
		labObj.limitMaxPosition = new Vector3(0.7f, 0.48f, 0f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		labObj.isUseGravity = false;
		labObj.isKinematic = false;
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0.01f, 0.27f, -0.58f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.01f, 0.24f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "HappyRigibodyLab0720";
		Lab3D.currentSceneTitleName = "HappyRigibodyLab0720";
		Lab3D.currentSceneNotesName = "HappyRigibodyLab0720";
		Lab3D.titleNamePY = "HappyRigibodyLab0720";
		Lab3D.labScene.iniTCamrea(GameObject.Find("HappyRigibodyLab0720").GetComponent<Camera>(), 1);
	}

	private void Update()
	{
		bool inLiquid = false;
		// Velocity is zeroed every frame, so the object moves only by dragging and position
		// fixing.
		base.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		if (b)
		{
			if (s == "est")
			{
				inLiquid = true;
			}
		}
		else
		{
			zhizhen.localPosition = new Vector3(zhizhen.localPosition.x, zhizhen.localPosition.y, 0.22538f - 2.7f * disScale);
		}
		if (inLiquid)
		{
			// Fraction 0..1 of the 0.02 band below maxy, e.g. y = 0.31 with maxy 0.32 gives 0.01 /
			// 0.02 = 0.5, and y below 0.30 gives 1.
			float depth = Mathf.Clamp(maxy - base.transform.position.y, 0f, 0.02f) / 0.02f;
			float pointerZ = 0.22538f - 2.7f * disScale + depth * disScale;
			zhizhen.localPosition = new Vector3(zhizhen.localPosition.x, zhizhen.localPosition.y, pointerZ);
			// With depth 0.5, the z scale grows by 0.1 over Shui_s0.z.
			float waterZ = Shui_s0.z + depth * 0.2f;
			shui.transform.localScale = new Vector3(shui.transform.localScale.x, shui.transform.localScale.y, waterZ);
		}
		else
		{
			shui.transform.localScale = Shui_s0;
		}
		// Gravity is off while the object is on the Attract layer with mouseState 1; otherwise
		// labObj.isUseGravity is restored.
		if (gmeObjMain.layer == LayerMask.NameToLayer("Attract") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
			}
		}
		else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
		}
		Lab3D.FixPosition(labObj);
		Vector3 springPosition = tanHuang.position;
		// x in (-0.085, -0.02) or (-0.17, -0.115) gives the 0.4 lower y limit; any other x gives
		// 0.275.
		bool raised = (springPosition.x < -0.02f && springPosition.x > -0.085f) || (springPosition.x > -0.17f && springPosition.x < -0.115f);
		if (raised)
		{
			// Refresh runs only when the limit changes.
			if (tanHuangTc.min.y != 0.4f)
			{
				tanHuangTc.min = new Vector3(tanHuangTc.min.x, 0.4f, tanHuangTc.min.z);
				tanHuangTc.Refresh();
			}
		}
		else if (tanHuangTc.min.y != 0.275f)
		{
			tanHuangTc.min = new Vector3(tanHuangTc.min.x, 0.275f, tanHuangTc.min.z);
			tanHuangTc.Refresh();
		}
		springPosition = tanHuang.position;
		// The collider is off across (-0.115, -0.02), which covers the first band plus the gap to
		// -0.085, and on elsewhere, including the second band.
		if (springPosition.x > -0.115f && springPosition.x < -0.02f)
		{
			shuiTra.GetComponent<MeshCollider>().enabled = false;
		}
		else
		{
			shuiTra.GetComponent<MeshCollider>().enabled = true;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "est" || other.name == "pad")
		{
			b = true;
			// maxy is reset on each entry as the reference level for depth.
			maxy = 0.32f;
			s = other.name;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.name == "est" || other.name == "pad")
		{
			b = false;
			// With s cleared, Update leaves the "est" branch and restores shui.
			s = string.Empty;
		}
	}
}
