/*
 * Registers the attached GameObject as a lab object in the shared Lab3D.labObjs list when it
 * wakes. Awake picks a kind from the name prefix, renames the object with the global
 * Lab3D.ObjNameNO counter and finds a display name no other registered object uses. It then fills
 * in default transform, material, data lists and a two-item menu. Only when the main camera's
 * CameraMain_S reports global creation does it open a settings panel bound to the new lab object.
 */
using UnityEngine;
using System;

public partial class _TanHuang_S : MonoBehaviour
{
	public GameObject gmeCube = null;  //cube预制物
    public GameObject gmeSpring = null;//调弹问预制物
	public GameObject gmeCollider = null;//进行碰撞的***
	public LabObjectNewton labObj;
	public LabObjectNewton labObjOther1;
	public LabObjectNewton labObjOther2;


	/// <summary>
	/// is anyRefresh
	/// </summary>
	public bool isNeedRefresh = false;
	private string stringOld0 = string.Empty;
	private string stringOld1 = string.Empty;
	private int iType;
	private double oldScale;
	private double dEp = 1;
	private bool isFisrtiPlayStation_0 = false;
	private float sourceDistance = 0;
	private Vector3 oldPosition1;
	private Vector3 oldPosition2;


	public void Awake()
	{
		// Records the world scale in effect at creation.
		oldScale = NewtonCommon.dScale;
		labObj = new LabObjectNewton();
		labObj.gmeObj = this.gameObject;

		// "Fog" gives kind 1 and "Video" gives kind 2. The post-increment uses the current counter
		// value and then advances it, so with a counter of 5 the object becomes "New Fog 5" and
		// the counter becomes 6.
		if (this.gameObject.name.StartsWith("Fog") == true)
		{
			iType = 1;
			this.gameObject.name = "New Fog " + (Lab3D.ObjNameNO++);
		}
		else if (this.gameObject.name.StartsWith("Video") == true)
		{
			iType = 2;
			this.gameObject.name = "New Video " + (Lab3D.ObjNameNO++);
		}
		labObj.name = this.gameObject.name;

		// Tries "New Cube N" starting from the number just used (ObjNameNO - 1) and raises the
		// offset by one on each clash. For example, if "New Cube 5" is taken, the next try is "New
		// Cube 6", until no other list entry matches.
		int a = 0;
		bool isNameUsed = true;
		while (isNameUsed)
		{
			isNameUsed = false;
			if (iType == 1)
			{
				labObj.showName = "New Cube " + (Lab3D.ObjNameNO - 1 + a);
			}
			else if (iType == 2)
			{
				labObj.showName = "New Cube " + (Lab3D.ObjNameNO - 1 + a);
			}

			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				// Skips the entry that is this same lab object, so it cannot clash with itself.
				if (Lab3D.labObjs[i] == labObj)
				{
					continue;
				}
				if (labObj.showName == Lab3D.labObjs[i].showName)
				{
					a += 1;
					isNameUsed = true;
					break;
				}
			}
		}

		labObj.parentName = string.Empty;
		if (iType == 1)
		{
			labObj.prefabName = "Fog";
			labObj.type = "Sphere";
			labObj.iNewtonType = 501;
		}
		else if (iType == 2)
		{
			labObj.prefabName = "Video";
			labObj.type = "FlyCube";
			labObj.iNewtonType = 502;
		}

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;
		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;

		labObj.colObject = new Color(0.8f, 0.8f, 0.8f);
		labObj.fMetallic = 0f;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = string.Empty;
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0f;
		labObj.colEmission = new Color(0f, 0f, 0f);
		labObj.fEmissionLevel = 0f;

		// The per-kind lists below are filled only after this call.
		labObj.InitNewtonObject(this.gameObject);

		// Kind 1 gets one string slot and one vector pair, and kind 2 gets two of each.
		if (iType == 1)
		{
			labObj.strDates.Add(string.Empty);
		}
		else if (iType == 2)
		{
			labObj.strDates.Add(string.Empty);
			labObj.strDates.Add(string.Empty);
		}

		if (iType == 1)
		{
			labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
			labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
		}
		else if (iType == 2)
		{
			labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
			labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
			labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
			labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
		}

		// Each value goes into dNewtonDatas0 and dNewtonDatas together, so index i refers to the
		// same quantity in both. Index 1 is twice the creation scale.
		labObj.dNewtonDatas0.Add(10);
		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
		labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2);
		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
		labObj.dNewtonDatas0.Add(0);
		labObj.dNewtonDatas.Add(0);
		labObj.dNewtonDatas0.Add(0);
		labObj.dNewtonDatas.Add(0);
		labObj.intDates.Add(0);
		labObj.boolDates.Add(true);

		if (iType == 1)
		{
			labObj.colorDates.Add(new Color(0, 1, 1));
		}

		// These sizes grow with the current world scale.
		labObj.floatDates.Add(0.15f * (float)NewtonCommon.dScale);
		labObj.floatDates.Add(0.2f * (float)NewtonCommon.dScale);
		labObj.floatDates.Add(0.03f * (float)NewtonCommon.dScale);

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0);
		// Both menu arrays are sized to match iCount.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "生成烟雾";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "点击消失";
		labObj.labMenu.iMenuState[1] = 2;

		labObj.settingDialogName = "_PrefabsUI/Prefab-ObjectSetting_Cube";
		// The object is registered before the early return, so it is listed even when no panel is
		// opened.
		Lab3D.labObjs.Add(labObj);

		bool isGlobalCreating = Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating;
		if (isGlobalCreating == false)
		{
			return;
		}

		Lab3D.lastSelectedGmeObjName = string.Empty;
		SetPropertyPanel();

		string settingDialogName = labObj.settingDialogName;
		GameObject gmeParentForForm = GameObject.Find("_ObjNewtonMax");
		GameObject objectUIOfName = Instantiate(UnityEngine.Resources.Load(settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;

		//gmeParentForForm为UI的父物体
		objectUIOfName.transform.SetParent(gmeParentForForm.transform);
		// The scale is PanelFormScaleBase / PanelFormScale on each axis. For example, a base of 1
		// and a scale of 2 give 0.5.
		objectUIOfName.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

		RectTransform rectID = objectUIOfName.GetComponent<RectTransform>();
		Rect rect = gmeParentForForm.GetComponent<RectTransform>().rect;
		// The panel is placed half the parent's width to the left of its anchor.
		rectID.anchoredPosition = new Vector2(-rect.width / 2, 0f);  //instantiate UI just in canvas

		// Binds the panel to this lab object so its settings apply here.
		objectUIOfName.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

		if (CameraMain_S.Is3D || CameraMain_S.IsVR)
		{
			// In 3D or VR the panel keeps its x and y, but its local z is set to 0.
			objectUIOfName.transform.localPosition = new Vector3(objectUIOfName.transform.localPosition.x, objectUIOfName.transform.localPosition.y, 0);
		}
	}
}
