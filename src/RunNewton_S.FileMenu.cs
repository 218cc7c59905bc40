/*
 * Handles the lab's file menu: finding a scene record by name, choosing one in the native open
 * dialog, writing the whole scene to a binary record, and resetting the scene to empty.
 * LoadFromFile passes the chosen path to LoadFromFileKernel, while LoadLabScene only stores a
 * resolved path in Lab3D.strParameter. SaveToFileKernel writes canvas size, global and scene
 * settings, every lab object and program variables in a fixed order, so a reader must consume
 * fields in that same order. NewAll calls ClearAll first, then rebuilds globals, the ruler, a
 * helper object and the camera.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;


public partial class RunNewton_S : MonoBehaviour
{
    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadLabScene(string t)
    {
        // Cuts the last segment off Application.dataPath, so "/app/Game_Data" becomes "/app" and
        // record folders are looked up beside the data folder.
        String path=UnityEngine.Application.dataPath.Substring(0, UnityEngine.Application.dataPath.LastIndexOf("/"));
        string fileName;

        // The first existing folder among LabScene, Books and Records wins, and the others are not
        // tried even if the record is missing there; t = "Lens" with LabScene present gives
        // "/app/LabScene/Lens/Record.rcd".
        if (System.IO.Directory.Exists(path + "/LabScene"))
        {
            fileName = path + "/LabScene/" + t + "/Record.rcd";
        }
        else if (System.IO.Directory.Exists(path + "/Books"))
        {
            fileName = path + "/Books/" + t + "/Record.rcd";
        }
        else if (System.IO.Directory.Exists(path + "/Records"))
        {
            fileName = path + "/Records/" + t + "/Record.rcd";
        }
        else
        {
            // With none of the folders present, Lab3D.strParameter keeps whatever value it had
            // before.
            return;
        }

        if (!System.IO.File.Exists(fileName))
        {
            return;
        }

        // Only a path to an existing file is stored; the load itself is driven elsewhere from this
        // field.
        Lab3D.strParameter = fileName;
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadFromFile()
    {
        string fileName = string.Empty;
        OpenFileName ofn;

		// The loading flag is set before the dialog and is not cleared anywhere in this method.
		Lab3D.isLoading = true;
        Lab3D.mouseX = -3000000f;// 先按确认键，再调用文件打开窗口，避免文件打开窗口中的键盘事件及按钮消息被传入程序中
        Lab3D.mouseY = -3000000f;//
        ofn = new OpenFileName();
        ofn.structSize = Marshal.SizeOf(ofn);
        ofn.filter = "*.rcd heldRecord\0*.rcd\0All Files\0*.*\0"; //如果文件类型不唯一，中间用"\0"表示结束，"\0\0"表示全部结束。    *.rcd heldRecord\0*.rcd
        // The buffers are filled with 1024 and 256 null characters so the native dialog has room
        // to write the chosen path and title; maxFile and maxFileTitle pass those capacities.
        ofn.file = new string(new char[1024]);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string(new char[256]);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        ofn.initialDir = UnityEngine.Application.dataPath;
        ofn.title = "Open a heldRecord to load";
        ofn.defExt = "rcd";//显示文件的类型
                           //注意 一下项目不一定要全选 但是0x00000008项不要缺少
        ofn.flags = 0x00080000 | 0x00001000 | 0x00000200 | 0x00000008 | 0x00000800;//OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST| OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR 

		// On cancel or failure fileName stays empty, so nothing is loaded.
		if (WinDll.GetOpenFileName(ofn)) {
			fileName = ofn.file;
		}

        if (fileName != string.Empty)
        {
            LoadFromFileKernel(fileName);
        }
        // The precompute flag is set to 2 even when no file was chosen.
        NewtonCommon.iNeedPreComputeByApplyButton = 2;// 打开需要预处理的文件时，进行一次预处理
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveToFile()
    {
        // Only a message box is shown; SaveToFileKernel is not called from here.
        Lab3D.ShowMessageBox("选择了保存", "提示", 0, null);
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveToFileKernel(string fileName)
    {
        FileStream fs1;
        BinaryWriter binWriter;
        int i;
        string sVersion;

        if (fileName != string.Empty)
        {
            // FileMode.Create truncates an existing file of the same name.
            fs1 = new FileStream(fileName, FileMode.Create);
            binWriter = new BinaryWriter(fs1);

            // 是否为3D版本方式保存
            binWriter.Write("FormVersion:");
            // The version string follows the "FormVersion:" marker and is also kept as the current
            // file version.
            sVersion = "4.90";
            Lab3D.strNowFileVersion = "4.90";
            binWriter.Write(sVersion);

            // Five floats follow: canvas scale x, y, z, then the canvas rect width and height.
            binWriter.Write(gmeCanvasMain.transform.localScale.x);
            binWriter.Write(gmeCanvasMain.transform.localScale.y);
            binWriter.Write(gmeCanvasMain.transform.localScale.z);
            binWriter.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.width);
            binWriter.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.height);

            // 保存场景全局数据，每次仅存储一份
            NewtonCommon.Save(binWriter);

            // 当前场景名称
            binWriter.Write(Lab3D.currentSceneName);
            binWriter.Write(Lab3D.currentSceneTitleName);

            // 笔记名
            binWriter.Write(Lab3D.currentSceneNotesName);

            // 分场景类型保存
            binWriter.Write(Lab3D.currentSceneType);

            // 时间流逝比例
            binWriter.Write(Lab3D.fTimeScale);

            // 基础环境变量
            binWriter.Write(Lab3D.standardAP);
            binWriter.Write(Lab3D.standardT);
            binWriter.Write(Lab3D.standardV);
            binWriter.Write(Lab3D.standardR);

            // 当前环境
            binWriter.Write(Lab3D.environmentT);
            binWriter.Write(Lab3D.environmentQiTi);

            // 大数名、自然数值规则
            binWriter.Write(Lab3D.strNumberRule);

            // 播放区播放状态
            binWriter.Write(Lab3D.iPlayStation);

            // 编辑区站点索引
            binWriter.Write(Lab3D.iEditStation);

            // Scene-level data is written before the object name counter and the object list.
            Lab3D.labScene.Save(binWriter);
            //
            binWriter.Write(Lab3D.ObjNameNO);

            // 记录实验对象总数
            binWriter.Write(Lab3D.labObjs.Count);

            // 记录实验对象
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // Each object is preceded by its ToString text, so a reader can choose the type
                // before reading that object's own data; the count written just before says how
                // many such pairs follow.
                binWriter.Write(Lab3D.labObjs[i].ToString());// 对象类型名称
                Lab3D.labObjs[i].Save(binWriter);
            }

            // 记录程序变量
            LabProgram.Save(binWriter);

            // Flushing before closing ensures buffered bytes reach the file.
            binWriter.Flush();
            binWriter.Close();
            fs1.Close();
        }
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("选择了保存", "提示", 0, null);
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void NewAll()
    {
		GameObject gmeObj;
		GameObject gmeObj1;
        RectTransform gmeRt;

        //
        ClearAll();
        NewtonCommon.Init();// 参数初始化
        // The state passes through -1 and ends at 0, the only value left after the method.
        NewtonCommon.iNewState = -1;
        NewtonCommon.iNewState = 0;// 新场景已经装载
        NewtonCommon.labCoordinate3D.dScale = 1d;

        // Ruler
        gmeObj = GameObject.Find("Ruler");
		if (gmeObj != null)
        {
            // DestroyImmediate removes the old ruler at once, so it is gone before the new "Ruler"
            // is created in the same frame.
            UnityEngine.Object.DestroyImmediate(gmeObj);
        }
        gmeObj = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ruler"), Vector3.zero, Quaternion.identity) as GameObject;
        gmeObj.name = "Ruler";
        gmeQiJianXiang.SetActive(false);

        //
        gmeObj1 = GameObject.Find("GameObject");
        // The helper object is created only when absent; an existing one keeps its current
        // placement.
        if (gmeObj1 == null)
        {
            gmeObj1 = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/GameObject"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeObj1.transform.SetParent(gmeCanvasMain.transform);
            // Every axis is scaled by PanelFormScaleBase / PanelFormScale, e.g. base 1 and scale 2
            // give 0.5.
            gmeObj1.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmeRt = gmeObj1.GetComponent<RectTransform>();
            // Placed at minus 40% of the canvas width and a ninth of its height, e.g. a 1000x900
            // canvas gives (-400, 100).
            gmeRt.anchoredPosition = new Vector2(-gmeCanvasMain.GetComponent<RectTransform>().rect.width / 2.5f, gmeCanvasMain.GetComponent<RectTransform>().rect.height / 9);
            if (CameraMain_S.Is3D || CameraMain_S.IsVR)
            {
                // In 3D or VR mode the depth is zeroed so the object sits on the canvas plane.
                gmeObj1.transform.localPosition = new Vector3(gmeObj1.transform.localPosition.x, gmeObj1.transform.localPosition.y, 0f);
            }
        }

        //
        Lab3D.labScene.backGroundColor1 = NewtonCommon.colBackground;
        // The camera is restored from the scene's initial background, position, look-at point and
        // field of view.
        Camera.main.backgroundColor = Lab3D.labScene.backGroundColor1;
        gmeCameraMain.transform.position = Lab3D.labScene.initCameraPosition1;
        gmeCameraMain.transform.LookAt(Lab3D.labScene.initLookAtPosition1);
        gmeCameraMain.GetComponent<Camera>().fieldOfView = Lab3D.labScene.initFieldOfView1Value;

        //
        Lab3D.isMouseCtrlButton = true;
    }

    //
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ClearAll(int type = 0)
    {
        int i;
        LabObjectNewton lbOb;
        IEnumerator<LabObjectNewton.VectorNewton> ie;
        LabObjectNewton.VectorNewton vnAx;

        #region >>>>所有对象
        // Destroy removes game objects only at the end of the frame, while the lists below are
        // emptied right away.
        if (Lab3D.labObjs.Count!=0)
{
        for (i = 0; i < Lab3D.labObjs.Count; i++)// 对象
        {
            if (Lab3D.labObjs[i].gmeObj != null)
            {
                // 删除对象
                UnityEngine.Object.Destroy(Lab3D.labObjs[i].gmeObj.gameObject);
            }

            lbOb = Lab3D.labObjs[i] as LabObjectNewton;
            if (lbOb != null)
            {
                // Each Newton object's vector arrows are separate game objects and are destroyed
                // as well.
                ie = lbOb.vectorNewtons.GetEnumerator();
                while (ie.MoveNext())// 对象的向量组
                {
                    vnAx = ie.Current;
                    foreach (GameObject gmeAx in vnAx.gmeVectors)
                    {
                        UnityEngine.Object.Destroy(gmeAx);
                    }
                }
            }
        }
        }
            
        Lab3D.labObjs.Clear();
        NewtonCommon.labObjNewtons.Clear();
        #endregion

        // The type parameter is not read; every call clears the same collections.
        Lab3D.PlayerControllers.Clear();
        Lab3D.Players.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.psWorlds.Clear();

        NewtonCommon.discoveryNotes.Init();

        // Resetting the counter to 1 restarts object numbering for the new scene.
        Lab3D.ObjNameNO = 1;// lab对象流水号，按需要恢复到默认值
        Lab3D.lastSelectedGmeObjName = string.Empty;
        Lab3D.strCurrentFileName = string.Empty;
        LabProgram.Init();
    }
}
