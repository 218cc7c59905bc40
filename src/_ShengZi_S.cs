/*
 * Registers a rope in the lab at scene start by building a LabObjectNewton record of its type,
 * name, look, Newton data and menu, then adding it to Lab3D.labObjs. The rope kind is read from
 * the GameObject name prefix, and that kind sets how many data slots and vectors are reserved.
 * Only for objects created interactively, where CameraMain_S.isGloabCreating is set, it also opens
 * a property panel bound to the new record.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绳子
/// </summary>
public partial class _ShengZi_S : MonoBehaviour
{
    public GameObject gmeCube;
    public GameObject gmeLine;
    public GameObject gmeCollider;
    public GameObject gmeColliderB;
    public GameObject gmeColliderC;
    /// <summary>
    /// Filled in Awake with the first 60 children of gmeLine, so the array must already hold at
    /// least 60 slots and gmeLine must have at least 60 children, or indexing throws.
    /// </summary>
    public Transform[] tFLineColliders;
    public LabObjectNewton labObj;
    public LabObjectNewton labObjOther1;
    public LabObjectNewton labObjOther2;
    public LabObjectNewton labObjHuaLun1;
    public LabObjectNewton labObjHuaLun2;
    public bool isNeedRefresh = false;

    string stringOld0 = string.Empty;
    string stringOld1 = string.Empty;
    string stringOld2 = string.Empty;
    string stringOld3 = string.Empty;

    /// <summary>
    /// Stays 1 when the name matches neither prefix, and in that case the name is left unchanged.
    /// </summary>
    int iType = 1;
    bool isFisrtiPlayStation_0 = false;
    Vector3 oldPosition1;
    Vector3 oldPosition2;

    /// <summary>
    /// /******************************************************************************************
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    ///                         脚本加载时，即本轮加载场景后第一帧
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    /// 
    /// ******************************************************************************************/
    /// </summary>
    public void Awake()
    {
        labObj = new LabObjectNewton();
        labObj.gmeObj = this.gameObject;

        for (int i = 0; i < 60; i++)
        {
            tFLineColliders[i] = gmeLine.transform.GetChild(i);
        }

        // The counter is post-incremented, so with ObjNameNO at 5 the rope is named prefix+5 and
        // ObjNameNO becomes 6.
        if (this.gameObject.name.StartsWith(Common.strShengName1))
        {
            iType = 1;
            this.name = Common.strShengName1 + Lab3D.ObjNameNO++;//1号绳子；
        }
        else if (this.gameObject.name.StartsWith(Common.strShengName2))
        {
            iType = 2;
            this.name = Common.strShengName2 + Lab3D.ObjNameNO++;//2号绳子；
        }
        labObj.name = this.gameObject.name;

        // Searches for a display name no other registered object uses: it starts from ObjNameNO -
        // 1, the number just put into the name, and counts up. With 5 already shown by another
        // object, the offset grows to 1 and the rope shows 6.
        int iNameOffset = 0;
        bool isNameUsed = true;
        while (isNameUsed)
        {
            if (iType == 1)
            {
                labObj.showName = LabLanguage.Translate("Lab666") + (Lab3D.ObjNameNO - 1 + iNameOffset);
            }
            else if (iType == 2)
            {
                labObj.showName = LabLanguage.Translate("Lab666") + (Lab3D.ObjNameNO - 1 + iNameOffset);
            }

            isNameUsed = false;
            for (int iLabObjCount = 0; iLabObjCount < Lab3D.labObjs.Count; iLabObjCount++)
            {
                // Skips this rope's own record so it cannot clash with itself.
                if (Lab3D.labObjs[iLabObjCount] == labObj)
                {
                    continue;
                }
                else if (labObj.showName == Lab3D.labObjs[iLabObjCount].showName)
                {
                    isNameUsed = true;
                    iNameOffset++;
                    break;
                }
            }
        }

        labObj.parentName = "";

        if (iType == 1)
        {
            labObj.prefabName = LabLanguage.Translate("Lab666");
            labObj.type = LabLanguage.Translate("Lab100");
            labObj.iNewtonType = 601;//602受力，601位置固定
        }
        else if (iType == 2)
        {
            labObj.prefabName = LabLanguage.Translate("Lab666");
            labObj.type = LabLanguage.Translate("Lab100");
            labObj.iNewtonType = 602;
        }
        labObj.iSelectOrder = 1;//1小0大

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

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
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = "";
        labObj.strNormalMap = "";
        labObj.strHeightMap = "";
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0.0f;

        labObj.InitNewtonObject(this.gameObject);

        // Kind 2 reserves four string slots, kind 1 three; code elsewhere that reads them by index
        // depends on these counts.
        if (iType == 1)
        {
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
        }
        else if (iType == 2)
        {
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
        }

        // dNewtonVector0 and dNewtonVector grow together, so each index pairs an initial value
        // with its current one: one pair for kind 1, two for kind 2.
        if (iType == 1)
        {
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));//1初始的位置；
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));//1当前的位置；
        }
        else if (iType == 2)
        {
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));//1初始的位置；
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));//1当前的位置；
            labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));//2初始的位置；
            labObj.dNewtonVector.Add(new Vector3(0, 0, 0));//2当前的位置；
        }

        // Length starts at twice NewtonCommon.dScale, and the current length begins as a copy of
        // it.
        labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2);//绳子长度；
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);

        labObj.boolDates.Add(true);//创建之初显示其属性面板

        // Only kind 1 gets a colour entry, so colorDates is empty for kind 2.
        if (iType == 1)
        {
            labObj.colorDates.Add(new Color(1, 1, 0));
        }

        // With dScale at 10, the diameter is 0.3.
        labObj.floatDates.Add(0.03f * (float)NewtonCommon.dScale);//直径
        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount, strMenu and iMenuState must agree in size; both entries start open.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = LabLanguage.Translate("Lab680");
        labObj.labMenu.iMenuState[0] = 2;//0不存在；1收起;2打开
        labObj.labMenu.strMenu[1] = LabLanguage.Translate("Lab781");
        labObj.labMenu.iMenuState[1] = 2;//0不存在；1收起;2打开
        labObj.settingDialogName = "PanelPropertyNewton";

        // Registration happens before the early return, so ropes rebuilt while a scene opens are
        // listed too.
        Lab3D.labObjs.Add(labObj);

        if (!Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)//如果是打开场景创建的物体，则不再打开属性面板！
        {
            return;
        }

        // Cleared before SetPropertyPanel so the panel set-up does not carry over the previous
        // selection.
        Lab3D.lastSelectedGmeObjName = string.Empty;
        SetPropertyPanel();

        string strPropertyPanelName = labObj.settingDialogName;

        GameObject gmeCanvas = GameObject.Find("Canvas");
        // The prefab is loaded from Resources by the name in settingDialogName, so that resource
        // must exist.
        GameObject tGo2 = Instantiate(Resources.Load(strPropertyPanelName), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        tGo2.transform.SetParent(gmeCanvas.transform);
        // The scale is uniform, PanelFormScaleBase / PanelFormScale; with base 1 and scale 2 the
        // panel is drawn at half size.
        tGo2.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        RectTransform rt = tGo2.GetComponent<RectTransform>();
        Rect rectForm = gmeCanvas.GetComponent<RectTransform>().rect;

        // Shifts the panel left by half the canvas width, e.g. -960 on a 1920-wide canvas.
        rt.anchoredPosition = new Vector2(-rectForm.width / 2, 0);

        // Binds the panel to this rope's record so the panel's edits apply to this rope.
        tGo2.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR the local z is reset to 0 so the panel sits in the canvas plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            tGo2.transform.localPosition = new Vector3(tGo2.transform.localPosition.x, tGo2.transform.localPosition.y, .0f);
        }
    }
}
