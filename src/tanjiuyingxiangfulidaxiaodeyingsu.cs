/*
 * Registers this object with Lab3D as a LabObject with position limits, and sets the scene names
 * and camera in Start. OnTriggerEnter and OnTriggerExit set b and s for the triggers named
 * DaBTianPingParent or qhvfwz. Each frame, Update reads them to move zhizhen along z and to
 * stretch shui or yanshui by how far the object sits below maxy. Update also zeroes the rigidbody
 * velocity, sets gravity, calls Lab3D.FixPosition, and uses tanHuang's world x to pick
 * tanHuangTc.min.y and to turn the shuiTra and yanShuiTra mesh colliders on or off.
 */
using UnityEngine;

public partial class tanjiuyingxiangfulidaxiaodeyingsu : MonoBehaviour
{
	Vector3 yanshui_s0, Shui_s0;
	private bool b;

	private float maxy;

	public Transform zhizhen;

	public Transform shui;

	public Transform yanshui;

	private string s;

	private GameObject gmeObjMain;

	private LabObject labObj;

	public Transform tanHuang;

	public TCControler tanHuangTc;

	public float yanShuiScale;

	private float disScale;

	public Transform shuiTra;

	public Transform yanShuiTra;

	public phy_chu_VRMove vrMoveInstance;

	private void Awake()
	{
		gmeObjMain = gameObject;
		labObj = new LabObject();
		Lab3D.labObjs.Add(labObj);
		labObj.name = gmeObjMain.name;
		labObj.gmeObj = gmeObjMain;
		labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		labObj.limitMinPosition = new Vector3(-0.7f, 0.27f, 0f);
		labObj.limitMaxPosition = new Vector3(0.7f, 0.48f, 0f);
		labObj.limitPXType = 2;
		labObj.limitPYType = 2;
		labObj.limitPZType = 2;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.isUseGravity = false;
		labObj.isKinematic = false;
		// The starting scales are kept so Update can restore shui and yanshui whenever the object
		// is not in their trigger.
		yanshui_s0 = yanshui.transform.localScale;
		Shui_s0 = shui.transform.localScale;
	}

	private void Start()
	{
		Lab3D.currentSceneName = "Science/MechanicalEngineering/Mechanics/SimpleMechanics/JiuYeShouCe/TanJiuYingXiangFuLiDaXiaoDeYingSu";
		Lab3D.currentSceneNotesName = "ChuYan/MechanicalEngineering/Mechanics/SimpleMechanics/JiuYeShouCe";
		Lab3D.currentSceneTitleName = "探究影响浮力大小的因素";
		Lab3D.titleNamePY = "tanjiuyingxiangfulidaxiaodeyingsu";
		Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
		Lab3D.labScene.iniTCamrea(GameObject.Find("bbbCamrea").GetComponent<Camera>(), 1);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.232f, -0.44f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.18f, 0f);
	}

	private void Update()
	{
		bool bInShui = false;
		bool bInYanShui = false;
		// Velocity is cleared every frame, so the rigidbody never keeps moving between frames on
		// its own.
		GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		if (b)
		{
			if (s == "DaBTianPingParent")
			{
				bInShui = true;
			}
			if (s == "qhvfwz")
			{
				bInYanShui = true;
			}
		}
		else
		{
			zhizhen.localPosition = new Vector3(zhizhen.localPosition.x, zhizhen.localPosition.y, 0.22538f - 2.7f * disScale);
		}
		if (bInShui)
		{
			// Depth is a 0 to 1 fraction of a 0.02 band below maxy. For example, at y = 0.31 with
			// maxy 0.32 it is 0.01 / 0.02 = 0.5, which adds 0.5 * disScale to zhizhen's z and 0.1
			// to shui's z scale.
			float fShuiDepth = Mathf.Clamp(maxy - transform.position.y, 0f, 0.02f) / 0.02f;
			zhizhen.localPosition = new Vector3(zhizhen.localPosition.x, zhizhen.localPosition.y, 0.22538f - 2.7f * disScale + fShuiDepth * disScale);
			shui.localScale = new Vector3(shui.localScale.x, shui.localScale.y, Shui_s0.z + fShuiDepth * 0.2f);
		}
		else
		{
			shui.localScale = Shui_s0;
		}
		if (bInYanShui)
		{
			float fYanShuiDepth = Mathf.Clamp(maxy - transform.position.y, 0f, 0.02f) / 0.02f;
			// This is the same depth fraction as in water, but the zhizhen offset is also
			// multiplied by yanShuiScale.
			zhizhen.localPosition = new Vector3(zhizhen.localPosition.x, zhizhen.localPosition.y, 0.22538f - 2.7f * disScale + fYanShuiDepth * disScale * yanShuiScale);
			yanshui.localScale = new Vector3(yanshui.localScale.x, yanshui.localScale.y, yanshui_s0.z + fYanShuiDepth * 0.2f);
		}
		else
		{
			yanshui.localScale = yanshui_s0;
		}
		// While the object is on this layer and Lab3D.mouseState is 1, gravity is off. Otherwise
		// it follows labObj.isUseGravity, which Awake sets to false.
		if (gmeObjMain.layer == LayerMask.NameToLayer("UnreadableLayer") && Lab3D.mouseState == 1)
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
		Vector3 vctTanHuangPos = tanHuang.position;
		// In any of these four x bands, min.y becomes 0.4; elsewhere it becomes 0.275. The
		// inequality checks call Refresh only when the value actually changes.
		if ((vctTanHuangPos.x < -0.125f && vctTanHuangPos.x > -0.165f) || (vctTanHuangPos.x > -0.07f && vctTanHuangPos.x < -0.04f) || (vctTanHuangPos.x > 0.032f && vctTanHuangPos.x < 0.068f) || (vctTanHuangPos.x > 0.12f && vctTanHuangPos.x < 0.155f))
		{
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
		Vector3 vctTanHuangPosShui = tanHuang.position;
		// Inside this x band the shuiTra collider is turned off, and it is turned back on outside
		// it.
		if (vctTanHuangPosShui.x > -0.115f && vctTanHuangPosShui.x < -0.02f)
		{
			shuiTra.GetComponent<MeshCollider>().enabled = false;
		}
		else
		{
			shuiTra.GetComponent<MeshCollider>().enabled = true;
		}
		Vector3 vctTanHuangPosYanShui = tanHuang.position;
		if (vctTanHuangPosYanShui.x > 0.08f && vctTanHuangPosYanShui.x < 0.11f)
		{
			yanShuiTra.GetComponent<MeshCollider>().enabled = false;
		}
		else
		{
			yanShuiTra.GetComponent<MeshCollider>().enabled = true;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "DaBTianPingParent" || other.name == "qhvfwz")
		{
			b = true;
			// maxy is fixed at 0.32 on entry, so depth is always measured from that height.
			maxy = 0.32f;
			s = other.name;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.name == "DaBTianPingParent" || other.name == "qhvfwz")
		{
			b = false;
			// Clearing s makes Update drop both the bInShui and bInYanShui cases on the next
			// frame.
			s = string.Empty;
		}
	}
}
