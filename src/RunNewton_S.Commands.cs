using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

#if VALVE
using Valve.VR;
#endif


public partial class RunNewton_S : MonoBehaviour
{
    public void PerparForRun()
    {
        foreach (LabObject lo in Lab3D.labObjs)
        {
            lo.isEnable = lo.isInitEnable;
            lo.isVisible = lo.isInitVisible;
            LabObjectNewton labObjNe = lo as LabObjectNewton;
            if (lo.name.StartsWith("_NaturalConstant"))
            {
                if (labObjNe != null)
                {
                    foreach (TextValue tv in labObjNe.textValues)
                    {
                        tv.value = labObjNe.dicValue[tv.name];
                    }
                }
            }
            if (lo.name.StartsWith("_Table"))
            {
                LabObjectTable labObjNe2 = lo as LabObjectTable;
                labObjNe2.dRecordStepTime = 0;
            }
            if (lo.name.StartsWith("_MovingObject"))
            {
                lo.gmeObj.SendMessage("OnMouseDownSimNe");
            }
        }
        foreach (NewtonCommon.FlashGo fl in NewtonCommon.flashGos)
        {
            GameObject.DestroyImmediate(fl.gmeFlash);
        }
        NewtonCommon.flashGos.Clear();

        LabProgram.Init_BLs_Value();        
        LabProgram.BLs[0].strValue = "0";
        NewtonCommon.dNewtonTimeNow = 0;
        LabProgram.Init_BLs_dLabTime();
        NewtonCommon.iFixedUpdateCount = 0; 
        NewtonCommon.dNewtonTimeNow_Old_Update = 0;

    }

    public void RunNewton()
    {
        if (Lab3D.iPlayStation != 0)
        {
            StopNewton();
        }
        NewtonCommon.iNeedPreCompute = 0;
        isInPause = false;
        dNextPauseTime = NewtonCommon.dPauseTime;
        NewtonCommon.dFDTime_TS = 1 / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
        NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
        Lab3D.iPlayStation = 1;
        PerparForRun();
        Lab3D.fTimeWhenRun = Time.time;
        Time.timeScale = 1.0F;
    }

    public void PauseNewton()
    {
        Time.timeScale = 0;
        Lab3D.iPlayStation = 1;

        foreach (LabObjectNewton labObjNe in NewtonCommon.labObjNewtons)
        {
            if (labObjNe.iNewtonType > 99)
            {
                labObjNe.ry_pause = labObjNe.ry;
                labObjNe.rz_pause = labObjNe.rz;
                labObjNe.x_pause = labObjNe.x;
                labObjNe.y_pause = labObjNe.y;
                labObjNe.z_pause = labObjNe.z;
            }
            if (labObjNe.iNewtonType < 145)
            {
                labObjNe.vx_pause = labObjNe.vx;
                labObjNe.vy_pause = labObjNe.vy;
                labObjNe.vz_pause = labObjNe.vz;
                labObjNe.wx_pause = labObjNe.wx;
                labObjNe.wy_pause = labObjNe.wy;
                labObjNe.wz_pause = labObjNe.wz;
            }
        }
    }

    public void StopNewton()
    {
        Lab3D.iPlayStation = 0;
        isInPause = false;
        dNextPauseTime = NewtonCommon.dPauseTime;
        PerparForRun();
        NewtonCommon.Set_to_Prepar_Compute();
    }


    public void ObjectListNewton()
    {
        GameObject gme = GameObject.Find("Table_ListNewton");
        if (gme == null)
        {
            gme = GameObject.Instantiate(Resources.Load("Dialog/Table_ListNewton"), Vector3.zero, Quaternion.identity) as GameObject;
            gme.transform.SetParent(gmeCanvasMain.transform);
            gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform rt = gme.GetComponent<RectTransform>();
            Rect r = gmeCanvasMain.GetComponent<RectTransform>().rect;
            rt.anchoredPosition = new Vector2(-r.width / 2, 0);
            gme.name = "Table_ListNewton";
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
            }
        }
    }

    public void SettingNewton()
    {
        string strModuleSettingFormName;

        GameObject gmeSetting = null;
        GameObject gmeSettingXYZ = null;
        if (Lab3D.lastSelectedGmeObjName != null
            && Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) != null
            && Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.layer == LayerMask.NameToLayer("UIPanel30"))
        {
            LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
            strModuleSettingFormName = labObj.settingDialogName;
            gmeSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvasMain, strModuleSettingFormName);
            labObj.gmeObj.SendMessageUpwards("OnSettingNewton");

            if (gmeSetting == null)
            {
                gmeSetting = GameObject.Instantiate(Resources.Load(strModuleSettingFormName), Vector3.zero, Quaternion.identity) as GameObject;
                gmeSetting.transform.SetParent(gmeCanvasMain.transform);
                gmeSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                RectTransform rt2 = gmeSetting.GetComponent<RectTransform>();
                Rect r2 = gmeCanvasMain.GetComponent<RectTransform>().rect;
                rt2.anchoredPosition = new Vector2(-r2.width / 2, 0);
            }
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                gmeSetting.transform.localPosition = new Vector3(gmeSetting.transform.localPosition.x, gmeSetting.transform.localPosition.y, 0);
            }
        }
        else
        {
            gmeSettingXYZ = GameObject.Find("Blue3_Setting");
            if (gmeSettingXYZ == null)
            {
                gmeSettingXYZ = GameObject.Instantiate(Resources.Load("Dialog/Blue3_Setting"), Vector3.zero, Quaternion.identity) as GameObject;
                gmeSettingXYZ.transform.SetParent(gmeCanvasMain.transform);
                gmeSettingXYZ.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                RectTransform rt3 = gmeSettingXYZ.GetComponent<RectTransform>();
                Rect r3 = gmeCanvasMain.GetComponent<RectTransform>().rect;
                rt3.anchoredPosition = new Vector2(-r3.width / 2, 0);
                gmeSettingXYZ.name = "Blue3_Setting";
                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    gmeSettingXYZ.transform.localPosition = new Vector3(gmeSettingXYZ.transform.localPosition.x, gmeSettingXYZ.transform.localPosition.y, 0);
                }
            }
        }
    }

    public void DeleteNewton()
    {
        if (Lab3D.lastSelectedGmeObjName != null)
        {
            LabObject select = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
            if (select != null)
            {
                GameObject mg = select.gmeObj;
                if (mg != null)
                {
                    if (mg.layer == LayerMask.NameToLayer("UIPanel30"))
                    {
                        int i = 0;
                        while (i < LabProgram.BLs.Count)
                        {
                            if (LabProgram.BLs[i].name.StartsWith( select.showName + "[*]"))
                            {
                                LabProgram.BLs.RemoveAt(i);
                                i--;
                            }
                            i++;
                        }
                        GameObject.DestroyImmediate(mg);
                        int iTable = 0;
                        LabObjectTable labObjTable = null;
                        while (iTable < Lab3D.labObjs.Count)
                        {
                            labObjTable = Lab3D.labObjs[iTable] as LabObjectTable;
                            if (labObjTable != null)
                            {
                                break;
                            }
                            iTable++;
                        }
                        if (labObjTable != null)
                        {
                            labObjTable.dicForPreOut.Clear();
                            for (int i2 = 0; i2 < labObjTable.listForPreOut.Count; i2++)
                            {
                                if (labObjTable.listForPreOut[i2].originalLabObj == select)
                                {
                                    labObjTable.listForPreOut.RemoveAt(i2);

                                    i2--;
                                }
                                else labObjTable.dicForPreOut[labObjTable.listForPreOut[i2].name] = i2;
                            }
                            labObjTable.dRecordStepTime = 0;
                        }
                        Lab3D.labObjs.Remove(select);
                        NewtonCommon.labObjNewtons.Remove(select as LabObjectNewton);
                        if (select.bxivProject != null)
                        {
                            GameObject mgXV = select.bxivProject.gmeXV;
                            GameObject mgYV = select.bxivProject.gmeYV;
                            GameObject mgZV = select.bxivProject.gmeZV;
                            GameObject mgResultantV = select.bxivProject.gmeResultantV;
                            Lab3D.labObjs.Remove(select.bxivProject);
                            if (select.vectorXCross != null)
                            {
                                GameObject gmeVectorXCross = select.vectorXCross.gmeObj;
                                GameObject gmeVectorYCross = select.vectorYCross.gmeObj;
                                GameObject gmeVectorZCross = select.vectorZCross.gmeObj;
                                Lab3D.labObjs.Remove(select.vectorXCross);
                                Lab3D.labObjs.Remove(select.vectorYCross);
                                Lab3D.labObjs.Remove(select.vectorZCross);
                                GameObject.DestroyImmediate(gmeVectorXCross);
                                GameObject.DestroyImmediate(gmeVectorYCross);
                                GameObject.DestroyImmediate(gmeVectorZCross);
                            }
                            GameObject.DestroyImmediate(mgXV);
                            GameObject.DestroyImmediate(mgYV);
                            GameObject.DestroyImmediate(mgZV);
                            GameObject.DestroyImmediate(mgResultantV);
                        }
                        if (select.name.StartsWith("_MovingObject") || select.name.StartsWith("_Table"))
                        {
                            LabObjectNewton labObjNe = select as LabObjectNewton;
                            foreach (LabObjectNewton.VectorNewton vn in labObjNe.vectorNewtons)
                            {
                                foreach (GameObject gme in vn.gmeVectors)
                                {
                                    GameObject.DestroyImmediate(gme);
                                }
                                vn.gmeVectors.Clear();

                                foreach (_NewtonVector_S nv in vn.scripts)
                                {
                                    GameObject.DestroyImmediate(nv);
                                }
                                vn.scripts.Clear();
                            }
                            labObjNe.vectorNewtons.Clear();
                            foreach (LabObjectNewton.VectorNewton vn in labObjNe.vectorNewtonsFlash)
                            {
                                foreach (GameObject gme in vn.gmeVectors)
                                {
                                    GameObject.DestroyImmediate(gme);
                                }
                                vn.gmeVectors.Clear();

                                foreach (_NewtonVector_S nv in vn.scripts)
                                {
                                    GameObject.DestroyImmediate(nv);
                                }
                                vn.scripts.Clear();
                            }
                            labObjNe.vectorNewtonsFlash.Clear();
                        }

                        NewtonCommon.iNeedPreCompute = 1;

                    }
                }
            }
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
