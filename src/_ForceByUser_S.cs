/*
 * Represents a user-set force vector in the Newton lab scene, drawn as an arrow that can follow a
 * reference object. Awake builds and registers a LabObjectNewton. That object holds a position and
 * a force in two lists, plus a start and end time in two more. The "0" lists keep the values
 * edited while stopped, and the plain lists hold the live values used while running or paused.
 * Start publishes thirteen entries into LabProgram.BLs. Update calls Refresh according to the play
 * state, recomputes the force's magnitude and angles, and RefreshBL copies them into those
 * entries. WriteBLToObj writes edits back the other way. SetPropertyPanel and ApplyPropertyPanel
 * rely on the same fixed row order in Lab3D.propertySets.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class _ForceByUser_S : MonoBehaviour
{
    /// <summary>
    /// gmeArrow and gmeLine are shown or hidden with SetActive to follow isVisible. gmeArrow's
    /// layer is also tested in Refresh to detect an arrow drag.
    /// </summary>
    public GameObject gmeArrow;
    /// <summary>
    /// The MeshRenderers of gmeShapeArrow and gmeShapeLine are switched on only inside the force's
    /// active time window. Their GameObjects stay active.
    /// </summary>
    public GameObject gmeShapeArrow;
    public GameObject gmeLine;
    public GameObject gmeShapeLine;
    /// <summary>
    /// Created in Awake and added to Lab3D.labObjs. Every other method reads and writes this
    /// instance.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Static and built lazily on first use, so all instances share it. It maps an entry-name
    /// suffix to a case in RefreshBL's switch.
    /// </summary>
    private static Dictionary<string, int> dic_strDicBLOutputs;
    /// <summary>
    /// Also static and lazy. It numbers the same suffixes differently from dic_strDicBLOutputs, so
    /// each switch must stay paired with its own map.
    /// </summary>
    private static Dictionary<string, int> dic_strDicBLs;

    void Awake()
    {
        // Refresh re-aims the object along the force every frame, so this facing only matters
        // until the first Refresh.
        this.transform.LookAt(this.transform.position + new Vector3(1, 0, 0)); //让新时体的x轴指向水平正方向，这样看方便

        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;
        // The counter is post-incremented. If ObjNameNO was 5, the name becomes "_ForceByUser5"
        // and ObjNameNO becomes 6, so the showName below starts from 6 - 1 = 5.
        gameObject.name = "_ForceByUser" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        int i = 0;
        labObj.showName = "运动物体" + (Lab3D.ObjNameNO - 1 + i);
        // On a clash i grows and iii is set to -1, so the scan restarts at index 0 after the
        // loop's increment. The result differs from every registered showName. If "运动物体5" and
        // "运动物体6" exist, the name settles on "运动物体7".
        for (int iii = 0; iii < Lab3D.labObjs.Count; iii++)
        {
            if (Lab3D.labObjs[iii] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[iii].showName)
            {
                i++;
                labObj.showName = "运动物体" + (Lab3D.ObjNameNO - 1 + i);
                iii = -1;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "_ForceByUser_S";
        labObj.type = "_ForceByUser_S";
        labObj.iNewtonType = 200;
        labObj.iSelectOrder = 0;

        // The creation transform is recorded as the object's initial placement.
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

        labObj.colObject = NewtonCommon.colVectorF_ManMade;

        labObj.fMetallic = 0;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        labObj.InitNewtonObject(gameObject);

        // strDates[0] holds the internal name of the reference object. When it is empty, Refresh
        // does not move the transform.
        labObj.strDates.Add(string.Empty);
        // dNewtonDatas[0] is the start time and [1] is the end time. Starting at 0 and ending at
        // 1e30 makes the force active from time zero with no practical end.
        labObj.dNewtonDatas0.Add(0.0);
        labObj.dNewtonDatas0.Add(1e30);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);

        // Index 0 is the position relative to the reference object, in units multiplied by
        // NewtonCommon.dScale. Index 1 is the force, which starts as (10, 0, 0).
        labObj.dNewtonVector0.Add(new Vector3(0, 0, 0));
        labObj.dNewtonVector.Add(new Vector3(0, 0, 0));
        labObj.dNewtonVector0.Add(new Vector3(10, 0, 0));//用于显示箭头
        labObj.dNewtonVector.Add(new Vector3(10, 0, 0));//用于显示箭头

        // boolDates[0] allows the arrow tip to be dragged to set the force. boolDates[1] makes the
        // force follow the reference object's velocity while not stopped.
        labObj.boolDates.Add(true);
        labObj.boolDates.Add(false);

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount has to match the lengths of strMenu and iMenuState, both 2 here.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "计算";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "设置";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "Forms/_ForceByUserPropertySetDialog_Form";

        Lab3D.labObjs.Add(labObj);

        // The property panel and the settings dialog are only created while the main camera's
        // isGloabCreating is set. Otherwise Awake ends after registration.
        if (!Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating)
            return;

        // Clearing the selection makes Update put this object and its arrow back on the Default
        // layer.
        Lab3D.lastSelectedGmeObjName = string.Empty;
        // The panel rows must exist before the dialog below is created.
        SetPropertyPanel();

        GameObject goCanvasPropertySetting = GameObject.Find("CanvasPropertySetting");

        // The dialog is loaded by path and placed under CanvasPropertySetting. Its scale undoes
        // the current panel scale: base 1 with scale 2 gives 0.5.
        GameObject goPrefabPropertySettingObj = GameObject.Instantiate(Resources.Load(labObj.settingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        goPrefabPropertySettingObj.transform.SetParent(goCanvasPropertySetting.transform);
        goPrefabPropertySettingObj.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        RectTransform goPrefabPropertySettingObjRect = goPrefabPropertySettingObj.GetComponent<RectTransform>();
        Rect goCanvasPropertySettingRect = goCanvasPropertySetting.GetComponent<RectTransform>().rect;
        // Shifts the dialog left by half the canvas width.
        goPrefabPropertySettingObjRect.anchoredPosition = new Vector2(-goCanvasPropertySettingRect.width / 2, 0);
        // Gives the dialog this labObj to edit.
        goPrefabPropertySettingObj.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR mode the local z is zeroed so the dialog sits in the canvas plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            goPrefabPropertySettingObj.transform.localPosition = new Vector3(goPrefabPropertySettingObj.transform.localPosition.x,
                goPrefabPropertySettingObj.transform.localPosition.y, 0);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Copies the stored values into the live lists first, so the initial strings below come
        // from the stored settings.
        PreparObjDatasForRun();

        #region 为程序面板-表达式 - 各输入编辑框添加内容
        // Each entry name is showName plus a suffix. RefreshBL and WriteBLToObj look entries up by
        // that suffix, so these suffixes must match the dictionary keys exactly.
        LabProgram.BL bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[0].x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "x";
        bl.name = labObj.showName + "_x";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[0].y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "y";
        bl.name = labObj.showName + "_y";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[0].z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "z";
        bl.name = labObj.showName + "_z";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[1].x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "Fx";
        bl.name = labObj.showName + "_para внешн";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[1].y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "Fy";
        bl.name = labObj.showName + "_Fy";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonVector[1].z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "Fz";
        bl.name = labObj.showName + "_Fz";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        // Update recomputes aR, aFYJ and aFWJ from the force each frame, and RefreshBL overwrites
        // this entry with the new value.
        bl.strInitValue = labObj.aR.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "力的大小";
        bl.name = labObj.showName + "_力大小";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.aFYJ.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "俯仰角";
        bl.name = labObj.showName + "_俯仰角";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.aFWJ.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "方位角";
        bl.name = labObj.showName + "_方位角";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonDatas[0].ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "开始时间";
        bl.name = labObj.showName + "_t_нач";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strInitValue = labObj.dNewtonDatas[1].ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "结束时间";
        bl.name = labObj.showName + "_t_кон";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strNote = "-";
        bl.name = labObj.showName + "_状态_是否可用";
        // Booleans are stored as "1" or "0". WriteBLToObj reads them back as true when the parsed
        // value is at least 0.5.
        if (labObj.isEnable == true)
            bl.strInitValue = "1";
        else
            bl.strInitValue = "0";
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.strNote = "是否可见";
        bl.name = labObj.showName + "_状态_是否可见";
        if (labObj.isVisible == true)
            bl.strInitValue = "1";
        else
            bl.strInitValue = "0";
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        #endregion

        #region 更新箭头显示状态
        // Brings the arrow and line objects in line with isVisible. When hiding, it also drops
        // this object's selection and UI layer, so no hidden arrow stays selected.
        if (labObj.isVisible == true)
        {
            if (gmeArrow.activeSelf == false)
            {
                gmeArrow.SetActive(true);
                gmeLine.SetActive(true);
            }
        }
        else if (gmeArrow.activeSelf == true)
        {
            gmeArrow.SetActive(false);
            gmeLine.SetActive(false);
            if (Lab3D.lastSelectedGmeObjName == gameObject.name)
                Lab3D.lastSelectedGmeObjName = string.Empty;
            if (gameObject.layer == LayerMask.NameToLayer("UI"))
                gameObject.layer = LayerMask.NameToLayer("Default");
        }
        #endregion
    }

    // Update is called once per frame
    void Update()
    {
        #region 更新物体层
        // The UI layer marks the selected object. Every object that is not the last selected one
        // is put back on Default, which also stops Refresh from treating the arrow as dragged.
        if (Lab3D.lastSelectedGmeObjName != gameObject.name)
        {
            gameObject.layer = LayerMask.NameToLayer("Default");
            gmeArrow.layer = LayerMask.NameToLayer("Default");
            gmeShapeArrow.layer = LayerMask.NameToLayer("Default");
        }
        #endregion

        // When stopped, Refresh runs and the live values are then reset from the stored ones. When
        // running or paused, only Refresh runs. Any other state does neither.
        if (Lab3D.iPlayStation == (int)PlayStation.Stop)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == (int)PlayStation.Running || Lab3D.iPlayStation == (int)PlayStation.Pause)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        #region 更新力的分量、模、俯仰角和方位角
        labObj.ax = labObj.dNewtonVector[1].x;
        labObj.ay = labObj.dNewtonVector[1].y;
        labObj.az = labObj.dNewtonVector[1].z;
        // For a force of (3, 4, 0), aR is 5.
        labObj.aR = Math.Sqrt(labObj.ax * labObj.ax + labObj.ay * labObj.ay + labObj.az * labObj.az);
        // v is the length of the force's projection on the horizontal x-z plane. aFYJ is the
        // elevation in degrees: for (3, 4, 0), atan2(4, 3) gives about 53.13. A vertical force has
        // v = 0 and gets ±90 by the sign of y, and a zero force gets 0.
        double v = Math.Sqrt(labObj.ax * labObj.ax + labObj.az * labObj.az);
        if (v != 0)
            labObj.aFYJ = Math.Atan2(labObj.ay, v) * 180 / Math.PI;
        else if (labObj.ay > 0)
            labObj.aFYJ = 90;
        else if (labObj.ay < 0)
            labObj.aFYJ = -90;
        else
            labObj.aFYJ = 0;

        if (v != 0)
        {
            // acos gives 0 to 180 degrees measured from +x in the x-z plane, and a negative z
            // flips the sign, so aFWJ spans -180 to 180. For (0, 0, -2): v = 2, acos(0) = 90, and
            // the result is -90.
            labObj.aFWJ = Math.Acos(labObj.ax / v) * 180 / Math.PI;
            if (labObj.az < 0)
                labObj.aFWJ = -labObj.aFWJ;
        }
        else
            labObj.aFWJ = 0;
        #endregion

        // Runs after the angles are updated so the entries carry this frame's values.
        RefreshBL();

        #region 更新箭头显示状态
        // Same visibility sync as in Start, but it leaves Lab3D.lastSelectedGmeObjName untouched.
        if (labObj.isVisible == true)
        {
            if (gmeArrow.activeSelf == false)//启动位于起始位置的箭头
            {
                gmeArrow.SetActive(true);
                gmeLine.SetActive(true);
            }
        }
        else
        {
            if (gmeArrow.activeSelf == true)
            {
                gmeArrow.SetActive(false);
                gmeLine.SetActive(false);
                if (gameObject.layer == LayerMask.NameToLayer("UI"))
                    gameObject.layer = LayerMask.NameToLayer("Default");
            }
        }
        #endregion
    }

    /// <summary>
    /// 将物体数据写入编辑栏和编辑框
    /// </summary>
    private void RefreshBL()
    {
        #region 刷新BL数据
        // Visits every entry and keeps those whose text before the first "_" equals the current
        // showName. Because the prefix stops at the first underscore, a showName containing "_"
        // would match no entry.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;
            int iIndex = LabProgram.BLs[i].name.IndexOf("_");
            // For "运动物体5_t_кон" the prefix is "运动物体5" and strSubBL is "_t_кон". Later underscores,
            // as in "_状态_是否可用", stay in the suffix.
            string strSubBL = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("_"), LabProgram.BLs[i].name.Length - iIndex); //注意这儿所提取出来的子字符串里都是带“_”的
            // Every entry that matches the prefix gets the current simulation time, even if its
            // suffix is not in the map.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            if (strSubBL == null)
                continue;
            if (dic_strDicBLOutputs == null)
            {
                Dictionary<string, int> dic = new Dictionary<string, int>(13);
                dic.Add("_x", 0);
                dic.Add("_y", 1);
                dic.Add("_z", 2);
                dic.Add("_para внешн", 3);
                dic.Add("_Fy", 4);
                dic.Add("_Fz", 5);
                dic.Add("_力大小", 6);
                dic.Add("_俯仰角", 7);
                dic.Add("_方位角", 8);
                dic.Add("_t_нач", 9);
                dic.Add("_t_кон", 10);
                dic.Add("_状态_是否可用", 11);
                dic.Add("_状态_是否可见", 12);
                dic_strDicBLOutputs = dic;
            }
            int iBLColumn = 0;
            // Entries with an unknown suffix are left unchanged.
            if (!dic_strDicBLOutputs.TryGetValue(strSubBL, out iBLColumn))
                continue;
            // The cases write the live lists, not the stored "0" lists, so the entries show
            // running values during a run.
            switch (iBLColumn)
            {
                case 0:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case 1:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case 2:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case 3:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].x.ToString();
                    break;
                case 4:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].y.ToString();
                    break;
                case 5:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].z.ToString();
                    break;
                case 6:
                    LabProgram.BLs[i].strValue = labObj.aR.ToString();
                    break;
                case 7:
                    LabProgram.BLs[i].strValue = labObj.aFYJ.ToString();
                    break;
                case 8:
                    LabProgram.BLs[i].strValue = labObj.aFWJ.ToString();
                    break;
                case 9:
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                    break;
                case 10:
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[1].ToString();
                    break;
                case 11:
                    if (labObj.isEnable)
                        LabProgram.BLs[i].strValue = "1";
                    else
                        LabProgram.BLs[i].strValue = "0";
                    break;
                case 12:
                    if (labObj.isVisible)
                        LabProgram.BLs[i].strValue = "1";
                    else
                        LabProgram.BLs[i].strValue = "0";
                    break;
                default:
                    continue;
            }
        }
        #endregion
    }

    /// <summary>
    /// 将编辑栏中的数据写入物体
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the suffix without its underscore, for example "x", which becomes "_x"
        // and case 2. The new value is read from LabProgram.strValue_tmp, not from this parameter.
        strSubBL = "_" + strSubBL;
        if (strSubBL == null)
            return;
        if (dic_strDicBLs == null)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>(13);
            dic.Add("_状态_是否可用", 0);
            dic.Add("_状态_是否可见", 1);
            dic.Add("_x", 2);
            dic.Add("_y", 3);
            dic.Add("_z", 4);
            dic.Add("_para внешн", 5);
            dic.Add("_Fy", 6);
            dic.Add("_Fz", 7);
            dic.Add("_力大小", 8);
            dic.Add("_俯仰角", 9);
            dic.Add("_方位角", 10);
            dic.Add("_t_нач", 11);
            dic.Add("_t_кон", 12);
            dic_strDicBLs = dic;
        }
        int iBLColumn = 0;
        if (!dic_strDicBLs.TryGetValue(strSubBL, out iBLColumn))
            return;
        switch (iBLColumn)
        {
            case 0:
                // "1" gives true and "0.3" gives false.
                labObj.isEnable = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
                break;
            case 1:
                labObj.isVisible = float.Parse(LabProgram.strValue_tmp) >= 0.5f;
                break;
            case 2:
            case 3:
            case 4:
                // Vector3 is a struct and the list indexer returns a copy, so one component is
                // changed on the copy and the whole vector is written back.
                Vector3 vPosition = labObj.dNewtonVector[0];
                if (iBLColumn == 2)
                    vPosition.x = float.Parse(LabProgram.strValue_tmp);
                else if (iBLColumn == 3)
                    vPosition.y = float.Parse(LabProgram.strValue_tmp);
                else
                    vPosition.z = float.Parse(LabProgram.strValue_tmp);
                labObj.dNewtonVector[0] = vPosition;
                // While not stopped, Refresh(1) only re-aims and resizes the arrow. While stopped,
                // the stored copy is updated too, or DealObjDatasInUpdate_Stop would undo the edit
                // on the next frame.
                if (Lab3D.iPlayStation != (int)PlayStation.Stop)
                    Refresh(1);
                else
                    labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                break;
            case 5:
            case 6:
            case 7:
                Vector3 vForce = labObj.dNewtonVector[1];
                if (iBLColumn == 5)
                    vForce.x = float.Parse(LabProgram.strValue_tmp);
                else if (iBLColumn == 6)
                    vForce.y = float.Parse(LabProgram.strValue_tmp);
                else
                    vForce.z = float.Parse(LabProgram.strValue_tmp);
                labObj.dNewtonVector[1] = vForce;
                if (Lab3D.iPlayStation != (int)PlayStation.Stop)
                    Refresh(1);
                else
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                break;
            case 8:
            case 9:
            case 10:
                if (iBLColumn == 8)
                    labObj.aR = float.Parse(LabProgram.strValue_tmp);
                else if (iBLColumn == 9)
                    labObj.aFYJ = float.Parse(LabProgram.strValue_tmp);
                else
                    labObj.aFWJ = float.Parse(LabProgram.strValue_tmp);
                // Rebuilds the force from magnitude, elevation and azimuth, in degrees: Fy =
                // R·sin(elev), the horizontal part is R·cos(elev), Fx = horizontal·cos(az), Fz =
                // horizontal·sin(az). The ±90 and ±270 checks force the cosine terms to exactly 0.
                // For R = 5, elev = 0, az = 90, the result is (0, 0, 5).
                double dFy = labObj.aR * Math.Sin(labObj.aFYJ * Math.PI / 180);
                double dFxz = 0;
                if (labObj.aFYJ != 90 && labObj.aFYJ != -90 && labObj.aFYJ != 270 && labObj.aFYJ != -270)
                    dFxz = labObj.aR * Math.Cos(labObj.aFYJ * Math.PI / 180);
                double dFx = 0;
                if (labObj.aFWJ != 90 && labObj.aFWJ != -90 && labObj.aFWJ != 270 && labObj.aFWJ != -270)
                    dFx = dFxz * Math.Cos(labObj.aFWJ * Math.PI / 180);
                double dFz = dFxz * Math.Sin(labObj.aFWJ * Math.PI / 180);
                // Update recomputes these from dNewtonVector[1] on the next frame anyway.
                labObj.ax = dFx;
                labObj.ay = dFy;
                labObj.az = dFz;
                // The force is narrowed from double to float here.
                labObj.dNewtonVector[1] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                if (Lab3D.iPlayStation != (int)PlayStation.Stop)
                    Refresh(1);
                else
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
                break;
            case 11:
                // Times are parsed as double because dNewtonDatas holds doubles.
                labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != (int)PlayStation.Stop)
                    Refresh(1);
                else
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                break;
            case 12:
                labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != (int)PlayStation.Stop)
                    Refresh(1);
                else
                    labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 更新物体位置、箭头朝向、长度和显示状态
    /// </summary>
    public void Refresh(int iType = 0)
    {
        // iType 0 does the full update: position, drag and velocity lock. Any other value, such as
        // the 1 passed by WriteBLToObj, skips straight to the arrow's direction, length and
        // time-window visibility.
        if (iType == 0)
        {
            #region 更新物体位置
            if (labObj.strDates[0] != string.Empty)
            {
                // If the reference name no longer resolves to an object, strDates[0] is cleared
                // below, and later frames skip the position update.
                if (Lab3D.FindLabObjectByName(labObj.strDates[0]) != null)
                {
                    GameObject gmeRefObj = Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj;
                    // While this object is selected and being dragged, with mouseState 1 and the
                    // UI layer: when stopped, the stored position follows the drag; when paused,
                    // the live position follows; when running, the transform is snapped back to
                    // the live position.
                    if (gameObject.layer == LayerMask.NameToLayer("UI") && Lab3D.lastSelectedGmeObjName == labObj.name && Lab3D.mouseState == 1)
                    {
                        if (Lab3D.iPlayStation == (int)PlayStation.Stop)
                        {
                            // InverseTransformPoint gives the position in the reference object's
                            // local space, which is then multiplied by dScale. With dScale 10, a
                            // local (0.2, 0, 0) becomes (2, 0, 0).
                            labObj.dNewtonVector0[0] = gmeRefObj.transform.InverseTransformPoint(gameObject.transform.position);
                            labObj.dNewtonVector0[0] = new Vector3((float)(labObj.dNewtonVector0[0].x * NewtonCommon.dScale),
                                (float)(labObj.dNewtonVector0[0].y * NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].z * NewtonCommon.dScale));
                        }
                        else if (Lab3D.iPlayStation == (int)PlayStation.Pause)
                        {
                            labObj.dNewtonVector[0] = gmeRefObj.transform.InverseTransformPoint(gameObject.transform.position);
                            labObj.dNewtonVector[0] = new Vector3((float)(labObj.dNewtonVector[0].x * NewtonCommon.dScale),
                                (float)(labObj.dNewtonVector[0].y * NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z * NewtonCommon.dScale));
                        }
                        else if (Lab3D.iPlayStation == (int)PlayStation.Running)
                        {
                            gameObject.transform.position = gmeRefObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[0].x / NewtonCommon.dScale),
                                (float)(labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z / NewtonCommon.dScale)));
                        }
                    }
                    else if (Lab3D.iPlayStation == (int)PlayStation.Stop)
                    {
                        // When not dragging, the position is divided by dScale and mapped through
                        // the reference transform. Stopped uses the stored position; running or
                        // paused uses the live one.
                        gameObject.transform.position = gmeRefObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector0[0].x / NewtonCommon.dScale),
                            (float)(labObj.dNewtonVector0[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector0[0].z / NewtonCommon.dScale)));
                    }
                    else
                    {
                        gameObject.transform.position = gmeRefObj.transform.TransformPoint(new Vector3((float)(labObj.dNewtonVector[0].x / NewtonCommon.dScale),
                            (float)(labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(labObj.dNewtonVector[0].z / NewtonCommon.dScale)));
                    }
                }
                else
                    labObj.strDates[0] = string.Empty;
            }
            #endregion

            #region 拖动箭头时更新力
            // Dragging the arrow tip sets Fx and Fy from the tip's offset times dScale /
            // dVectorFScale, and Fz is kept. With a 0.5 offset, dScale 10 and dVectorFScale 2, Fx
            // = 2.5. When locked, this only applies while stopped.
            if (gmeArrow.layer == LayerMask.NameToLayer("UI") && Lab3D.mouseState == 1 && labObj.boolDates[0])
            {
                if (Lab3D.iPlayStation == (int)PlayStation.Stop || !labObj.boolDates[1])
                {
                    Vector3 vArrowPosition = gmeArrow.transform.position;
                    labObj.dNewtonVector[1] = new Vector3((vArrowPosition.x - gameObject.transform.position.x) * (float)NewtonCommon.dScale / (float)NewtonCommon.dVectorFScale,
                        (vArrowPosition.y - gameObject.transform.position.y) * (float)NewtonCommon.dScale / (float)NewtonCommon.dVectorFScale, labObj.dNewtonVector[1].z);
                }
                // While stopped, the stored force follows, so the reset at the end of
                // DealObjDatasInUpdate_Stop keeps the dragged value.
                if (Lab3D.iPlayStation == (int)PlayStation.Stop)
                    labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
            }
            #endregion

            #region 锁定时力的方向与位移或力物体的速度方向一致
            // When locked and not stopped, the force keeps its magnitude but takes the direction
            // of the reference object's velocity. With |F| = 5 and velocity (0, 2, 0), vR = 2 and
            // F becomes (0, 5, 0). A speed of zero leaves the force unchanged.
            if (labObj.boolDates[1] && Lab3D.iPlayStation != (int)PlayStation.Stop && labObj.strDates[0] != string.Empty)
            {
                // The cast gives null when the reference is not a LabObjectNewton, and then an
                // error is logged.
                LabObjectNewton labObjRef = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
                if (labObjRef == null)
                    Debug.LogError("位移或力物体不是新顿物体");
                else if (labObjRef.vR != 0)
                {
                    double dF = labObj.dNewtonVector[1].magnitude;
                    labObj.dNewtonVector[1] = new Vector3((float)(dF / labObjRef.vR * labObjRef.vx), (float)(dF / labObjRef.vR * labObjRef.vy), (float)(dF / labObjRef.vR * labObjRef.vz));
                }
            }
            #endregion
        }

        #region 更新箭头朝向、长度及颜色
        gameObject.transform.LookAt(gameObject.transform.position + labObj.dNewtonVector[1]);
        // Length = |F|·dVectorFScale / dScale, the inverse of the drag conversion above, so a
        // dragged tip stays where it was dropped.
        gameObject.GetComponent<_NewtonVector_S>().SetLength((float)(labObj.dNewtonVector[1].magnitude * NewtonCommon.dVectorFScale / NewtonCommon.dScale));
        gameObject.GetComponent<_NewtonVector_S>().SetColor(labObj.colObject);
        #endregion

        #region 只在作用时间内显示箭头
        // The window is half-open. With start 2 and end 5 the arrow is drawn from t = 2 and hidden
        // from t = 5 onward. Only the renderers change.
        if (NewtonCommon.dNewtonTimeNow >= labObj.dNewtonDatas[0] && NewtonCommon.dNewtonTimeNow < labObj.dNewtonDatas[1])
        {
            gmeShapeLine.GetComponent<MeshRenderer>().enabled = true;
            gmeShapeArrow.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeShapeLine.GetComponent<MeshRenderer>().enabled = false;
            gmeShapeArrow.GetComponent<MeshRenderer>().enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// Copies the stored values into the live ones. Start calls it before building the entries.
    /// </summary>
    public void PreparObjDatasForRun()
    {
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
    }

    public void DealObjDatasInUpdate_Stop()
    {
        // Refresh runs before the reset, so a drag applied this frame reaches the stored lists
        // first. The live lists are then restored from the stored ones, discarding any other live
        // change made while stopped.
        Refresh();
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
    }

    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // No reset here, so the live values carry on from frame to frame.
        Refresh();
    }

    /// <summary>
    /// Rebuilds the shared Lab3D.propertySets from the stored values. ApplyPropertyPanel reads
    /// these rows by position: 0 title, 1 name, 2 reference, 3 start, 4 end, 5 color, 6
    /// boolDates[0], 7–8 spaces, 9 title, 10–12 position, 13 title, 14–16 force, 17 lock. Any added
    /// or reordered row must be matched there.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 281);
        Lab3D.PropertyContentHeight = 225f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        #region 添加标题
        PropertySet set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = "属性设置";
        set.strType = DefBaseCommon.strPropertyTitle;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体名称
        set = new PropertySet();
        set.strName = "物体名称";
        set.strEnd = string.Empty;
        set.strType = DefBaseCommon.strPropertyName;
        set.strPlaceholder = string.Empty;
        set.strProperty = labObj.showName;
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加力或速度物体名称
        set = new PropertySet();
        set.strName = "位移或力物体";
        set.strEnd = string.Empty;//这两行是为了设成Dropdown
        set.strType = DefBaseCommon.strPropertyDropdown;
        set.strPlaceholder = string.Empty;
        // The list starts with "无" and then offers only objects whose internal name starts with
        // "_MovingObject". If no entry matches strDates[0], strProperty is left unset.
        set.dropdownLists.Add("无");
        foreach (LabObject gObj in Lab3D.labObjs)
        {
            if (!gObj.name.StartsWith("_MovingObject"))
                continue;
            set.dropdownLists.Add(gObj.showName);
            if (gObj.name == labObj.strDates[0])
            {
                set.strProperty = gObj.showName;
            }
        }
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体开始时刻
        set = new PropertySet();
        set.strName = "开始时刻";
        set.strEnd = "s";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        // Both times are limited to 0 through float.MaxValue, inclusive. The default end of 1e30
        // is below float.MaxValue (about 3.4e38).
        set.dProperty = labObj.dNewtonDatas0[0];
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体结束时刻
        set = new PropertySet();
        set.strName = "结束时刻";
        set.strEnd = "s";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = labObj.dNewtonDatas0[1];
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体颜色
        set = new PropertySet();
        set.strName = "运动物体颜色";
        set.strEnd = string.Empty;
        set.strType = DefBaseCommon.strPropertyColor;
        set.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体可见性
        set = new PropertySet();
        set.strName = "可见性";
        set.strEnd = string.Empty;
        set.strType = DefBaseCommon.strPropertyBool;
        set.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加空行
        set = new PropertySet();
        set.strType = DefBaseCommon.strPropertySpace;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strType = DefBaseCommon.strPropertySpace;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体开始时的初始位置
        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = "初始位置";
        set.strType = DefBaseCommon.strPropertyTitle;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "xqпод";
        set.strEnd = "m";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // at that format's precision.
        set.dProperty = double.Parse(labObj.dNewtonVector0[0].x.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "yqпод";
        set.strEnd = "m";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.dNewtonVector0[0].y.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "zqпод";
        set.strEnd = "m";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.dNewtonVector0[0].z.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体初始位移或力（速度）
        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = "力";
        set.strType = DefBaseCommon.strPropertyTitle;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "Fx0";
        set.strEnd = "N";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.dNewtonVector0[1].x.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "Fy0";
        set.strEnd = "N";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.dNewtonVector0[1].y.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "Fz0";
        set.strEnd = "N";
        set.strType = DefBaseCommon.strPropertyDouble;
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.dNewtonVector0[1].z.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
        #endregion

        #region 添加物体是否锁定位置
        set = new PropertySet();
        set.strName = "位置锁定";
        set.strEnd = string.Empty;
        set.strType = DefBaseCommon.strPropertyBool;
        set.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(set);
        #endregion
    }

    /// <summary>
    /// Walks the rows with a running index i in the order SetPropertyPanel wrote them. The bare i++
    /// lines step over the title and space rows.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;
        string strObjName = string.Empty;

        i++;

        #region 处理物体名称
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        #endregion

        #region 处理力或速度物体名称
        // The dropdown returns a showName, which is mapped back to the internal name. "无" or any
        // name that is not found clears the reference.
        strObjName = Lab3D.propertySets[i++].strProperty;
        if (Lab3D.FindLabObjectByShowName(strObjName) != null)
            labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strObjName).name;
        else
            labObj.strDates[0] = string.Empty;
        #endregion

        #region 设置物体开始作用时间
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
        #endregion

        #region 设置物体结束作用时间
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
        #endregion

        // The live times follow at once, so the new window applies immediately in any play state.
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];

        #region 设置新顿物体的颜色
        labObj.colObject = Lab3D.propertySets[i++].colProperty;
        #endregion

        #region 处理物体可见性
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        #endregion

        i++;
        i++;
        i++;

        #region 设置物体开始作用时的位置 
        // C# evaluates arguments left to right, so the three i++ reads take rows 10, 11 and 12 as
        // x, y and z in order.
        labObj.dNewtonVector0[0] = new Vector3((float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty);
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        #endregion

        i++;

        #region 设置物体初始位移或力（速度）
        // The chained assignment sets the live and stored force to the same vector from rows
        // 14–16.
        labObj.dNewtonVector[1] = labObj.dNewtonVector0[1] = new Vector3((float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty, (float)Lab3D.propertySets[i++].dProperty);
        #endregion

        #region 设置物体是否锁定位置
        // Row 17 is the last row SetPropertyPanel adds.
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        #endregion
    }
}
