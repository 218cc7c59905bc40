/*
 * Drives a fixed-step simulation clock for a Unity scene and the per-frame bookkeeping around it.
 * FixedUpdate turns a step counter into simulated time. It holds or restores that time while
 * NewtonCommon.iNeedPreCompute counts down, depending on Lab3D.iPlayStation, saves moving objects'
 * state, fires periodic pauses and shows or hides arc sub-pieces near spheres or box corners.
 * LateUpdate runs LabProgram.runcx while no error is flagged, records initial values while
 * stopped, and requests recomputation on mouse selection or pending apply presses. All
 * coordination goes through static fields of NewtonCommon, Lab3D and LabProgram.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices; //.MethodImpl(MethodImplOptions.NoInlining)
using UnityEngine;

public partial class RunNewton_S : MonoBehaviour {
    GameObject    gmeCameraMain;
    GameObject    gmeCanvasMain;
    /// <summary>
    /// Filled lazily by GameObject.Find in LateUpdate; the lookup is retried each frame while it
    /// stays null.
    /// </summary>
    GameObject    gmeQiJianXiang; 
    GameObject    gmeCanvas;
    Canvas_S      canvas_S;
    _CanvasMain_S canvasMain_S;
    bool          isFirstUpdate = true;
    /// <summary>
    /// Simulated time at which the next automatic pause fires; reset to dPauseTime whenever the
    /// clock restarts and advanced by dPauseTime each time a pause fires.
    /// </summary>
    double        dNextPauseTime; 
    bool          isInPause;

	[MethodImpl(MethodImplOptions.NoInlining)] void Awake () {
	    LabProgram.Init();//可能正在调用 输出提示
        // A tiny default contact offset means new colliders start generating contacts only when
        // they are almost touching.
        Physics.defaultContactOffset = 1e-30f;
    }
	
	// Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)] void Start () {
        // Cached in static NewtonCommon fields so other code can reach the trail objects; Find
        // yields null if no such object exists.
        NewtonCommon.gmeTrailRenderer = GameObject.Find("_TrailRenderer");
        NewtonCommon.gmeTrailRendererAlwaysShow = GameObject.Find("_TrailRendererAlwaysShow");
    }
	
	// FixedUpdate is called once per physical
    [MethodImpl(MethodImplOptions.NoInlining)] void FixedUpdate () {
        // In state 0 the counter drops by one per step, and steps run normally while it stays
        // positive. Starting at 3, two steps run (3→2, 2→1) and the third (1→0) resets; once it is
        // 0, every step freezes timeScale, zeroes the clock and returns.
        if ( Lab3D.iPlayStation == 0) {
            if (NewtonCommon.iNeedPreCompute > 0) NewtonCommon.iNeedPreCompute--;
            if (NewtonCommon.iNeedPreCompute == 0) {
                Time.timeScale = 0;
                NewtonCommon.dNewtonTimeNow = 0;
                NewtonCommon.dNewtonTimeNow_Old_Update = 0;
                NewtonCommon.iFixedUpdateCount = 0;
                dNextPauseTime = NewtonCommon.dPauseTime;
                LabProgram.BLs[0].strValue = "000";
                return;
            }
        }
        // State 2 uses the same countdown, but when it ends the clock is rewound to the saved
        // pause point instead of zero.
        if ( Lab3D.iPlayStation == 2) {
            if (NewtonCommon.iNeedPreCompute > 0) NewtonCommon.iNeedPreCompute--;
            if (NewtonCommon.iNeedPreCompute == 0) {
                NewtonCommon.dNewtonTimeNow = NewtonCommon.dNewtonTimePauseNow;
                NewtonCommon.dNewtonTimeNow_Old_Update = NewtonCommon.dNewtonTimeNow;
                NewtonCommon.iFixedUpdateCount = NewtonCommon.iFixedUpdateCount_Pause;
                dNextPauseTime = NewtonCommon.dPauseTime;
                LabProgram.BLs[0].strValue = NewtonCommon.dNewtonTimePauseNow.ToString();
                return;
            }
        }
        // State 3 lasts one step: it becomes 2 and stores the current count and time as the pause
        // point, then this step keeps advancing.
        if (Lab3D.iPlayStation == 3) {
            Lab3D.iPlayStation = 2;
            NewtonCommon.iFixedUpdateCount_Pause = NewtonCommon.iFixedUpdateCount;
            NewtonCommon.dNewtonTimePauseNow = NewtonCommon.dNewtonTimeNow;
        }
        NewtonCommon.iFixedUpdateCount ++;
        // Time comes from the step count, not a running sum, so rounding does not build up: count
        // 50, step 0.02, scale 1 gives 1.0.
        NewtonCommon.dNewtonTimeNow = NewtonCommon.iFixedUpdateCount * NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale;
        // Entry 0 of BLs shows the clock; it reads "000" while stopped.
        if (LabProgram.BLs.Count > 0) {
            if (Lab3D.iPlayStation == 0) {
                LabProgram.BLs[0].strValue = "000";
            } else {
                LabProgram.BLs[0].strValue = NewtonCommon.dNewtonTimeNow.ToString();
            }
        }

        //保存上一次的参数 用于跨步大小实验
        foreach (LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons) {
            // Only objects whose name starts with "_MovingObject" are saved, before this step
            // changes their position, rotation, velocity or angular velocity.
            if (labObjectNewton == null || !labObjectNewton.name.StartsWith("_MovingObject")) continue;    //弧_MovingObject
            labObjectNewton.rx_old = labObjectNewton.rx;
            labObjectNewton.ry_old = labObjectNewton.ry;
            labObjectNewton.rz_old = labObjectNewton.rz;            
            labObjectNewton.x_old = labObjectNewton.x;
            labObjectNewton.y_old = labObjectNewton.y;
            labObjectNewton.z_old = labObjectNewton.z;
            labObjectNewton.vx_old = labObjectNewton.vx;
            labObjectNewton.vy_old = labObjectNewton.vy;
            labObjectNewton.vz_old = labObjectNewton.vz;
            labObjectNewton.wx_old = labObjectNewton.wx;
            labObjectNewton.wy_old = labObjectNewton.wy;
            labObjectNewton.wz_old = labObjectNewton.wz;
        }
        if (NewtonCommon.dPauseTime != 0) {
            // Fires within half a step of the target or after it. With dPauseTime 1, step 0.02 and
            // scale 1, count 50 pauses and the target moves to 2; the target moves by only one
            // period per firing.
            if (Math.Abs(NewtonCommon.dNewtonTimeNow - dNextPauseTime) < NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale / 2 || NewtonCommon.dNewtonTimeNow >= dNextPauseTime) {
                Debug.Log(NewtonCommon.dNewtonTimeNow);
                dNextPauseTime += NewtonCommon.dPauseTime;
                PauseNewton();
            }
        }
        foreach (LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons) {
            // Types 141 to 144; fDegs and isUseds are read by the same index as gmeSubArcCubes, so
            // they need at least as many entries.
            if (labObjectNewton.iNewtonType > 140 && labObjectNewton.iNewtonType < 145) {   // _MovingObjectYHArc_S_140.cs
                List<GameObject> gmeSubArcCubes = labObjectNewton.gmeObj.GetComponent<_MovingObjectYH_S>().gmeSubArcCubes;// 获取旋转面片对象
                float[] fDegs = labObjectNewton.gmeObj.GetComponent<_MovingObjectYH_S>().fDegs;// 获取旋转角度
                bool[] isUseds = labObjectNewton.gmeObj.GetComponent<_MovingObjectYH_S>().isUseds;
                // Flags are cleared each step, so a piece stays visible only if something claims
                // it again this step.
                for (int i = 0; i < gmeSubArcCubes.Count;i++) {
                        isUseds[i] = false;// 初始化为未使用
                }                      
                foreach (LabObjectNewton labObjectNewton2 in NewtonCommon.labObjNewtons) {// 遍历旋转轴
                    // A sphere's centre is taken into the arc's local frame and must lie within
                    // half the width, plus a 0.1 margin, along z. It counts if dis1 < R and dis1 +
                    // 2·radius > R: with R 5 and radius 0.5, dis1 4.2 qualifies (5.2 > 5) but 3.9
                    // does not (4.9).
                    if (labObjectNewton2.iNewtonType == 100) {// 球体
                        Vector3 pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.transform.position);// 在旋转轴中的位置
                        if (pos1.z >= (float)(-labObjectNewton.dWidth / NewtonCommon.dScale * 0.5) - 0.1f && pos1.z <= (float)(labObjectNewton.dWidth / NewtonCommon.dScale * 0.5) + 0.1f) {// 检查z坐标范围
                            float dis1 = Mathf.Sqrt(pos1.x * pos1.x + pos1.y * pos1.y); //在旋转轴中的半径
                            float disSphere = (float)(labObjectNewton2.dR / NewtonCommon.dScale);//球的半径
                            float R  = (float)(labObjectNewton.dLength / NewtonCommon.dScale); //旋转轴传进来的半径
                            if (dis1 + disSphere * 2 > R && dis1 < R) { //如果半径范围有交集则显示这个范围点用来求交集
                                // Each piece whose angle is within one degree of the sphere's
                                // angle is switched on, so several pieces can be claimed at once.
                                float deg1 = (float)Math3D.XYToRad(pos1.x, pos1.y) * Mathf.Rad2Deg;//求旋转轴上球体的角度
                                for (int i = 0; i < gmeSubArcCubes.Count; i++){                                            
                                    if (deg1 >= fDegs[i] - 1 && deg1 <= fDegs[i] + 1){// 检查角度范围
                                        gmeSubArcCubes[i].SetActive(true);//启动 可显示的旋转面片
                                        isUseds[i] = true;
                                    }
                                }
                            }
                        }
                    } else if (labObjectNewton2.iNewtonType == 110 || labObjectNewton2.iNewtonType == 120 || labObjectNewton2.iNewtonType == 130) {
                        Vector3 pos1 = Vector3.zero;
                        for (int iM = 0; iM < 8; iM++){                                     // 遍历8个角
                            switch (iM){
                                case 0: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeTop_Right_Front.transform.position); break;
                                case 1: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeTop_Right_Back.transform.position); break;
                                case 2: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeTop_Left_Front.transform.position); break;
                                case 3: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeTop_Left_Back.transform.position); break;
                                case 4: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeBottom_Right_Front.transform.position); break;
                                case 5: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeBottom_Right_Back.transform.position); break;
                                case 6: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeBottom_Left_Front.transform.position); break;
                                case 7: pos1 = labObjectNewton.gmeObj.transform.InverseTransformPoint(labObjectNewton2.gmeObj.GetComponent<_MovingObject>().gmeBottom_Left_Back.transform.position); break;
                            }
                            if (pos1.z >= (float)(-labObjectNewton.dWidth / NewtonCommon.dScale * 0.5) && pos1.z <= (float)(labObjectNewton.dWidth / NewtonCommon.dScale * 0.5)) {// 检查z坐标
                                float disC = Mathf.Sqrt(pos1.x * pos1.x + pos1.y * pos1.y);// 计算角到中心的距离
                                float R = (float)(labObjectNewton.dLength / NewtonCommon.dScale); //旋转器械范围半径
                                if (disC > R * 0.75f && disC < R * 1.25f) {
                                    float deg1 = (float)Math3D.XYToRad(pos1.x, pos1.y) * Mathf.Rad2Deg;// 计算角度
                                    for (int i = 0; i < gmeSubArcCubes.Count; i++) {
                                        if (deg1 >= fDegs[i] - 1 && deg1 <= fDegs[i] + 1) {
                                            gmeSubArcCubes[i].SetActive(true);//启动
                                            isUseds[i] = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Pieces claimed above were already switched on; only the unclaimed ones are
                // hidden here.
                for (int i = 0; i < gmeSubArcCubes.Count; i++) {
                    if (!isUseds[i]) {
                        gmeSubArcCubes[i].SetActive(false);
                    }
                }
            }
        }
    }
	
    [MethodImpl(MethodImplOptions.NoInlining)] void LateUpdate () {
        // Whenever iNewState is 0, 1 or -1, "_QiJianXiang" is hidden every frame.
        if (NewtonCommon.iNewState == 0 || NewtonCommon.iNewState == 1 || NewtonCommon.iNewState == -1) {
            if (gmeQiJianXiang == null ) gmeQiJianXiang = GameObject.Find("_QiJianXiang");
            if (gmeQiJianXiang != null ) {
                gmeQiJianXiang.SetActive(false);
            }
        }
        if (!LabProgram.hasError) {
            // Runs once per frame until a result other than 1. Then it pauses if playing (state 1)
            // and, if no "_3DText_S" exists, copies CXs[0].cxs into strCXs_tmp and opens a
            // "_CanvasForm" panel. Setting hasError stops later runs.
            int ret = LabProgram.runcx(0);
            if (ret != 1) {
                if (Lab3D.iPlayStation == 1) {
                    PauseNewton();
                }
                if (GameObject.Find("_3DText_S") == null) {
                    LabProgram.strCXs_tmp.Clear();
                    for (int i = 0; i < LabProgram.CXs[0].cxs.Count; i++) {
                        LabProgram.strCXs_tmp.Add(LabProgram.CXs[0].cxs[i]);
                    }
                    gmeCanvas = (GameObject)GameObject.Instantiate(Resources.Load("_CanvasForm"), Vector3.zero, Quaternion.identity);
                    gmeCanvas.transform.SetParent(gmeCanvasMain.transform);
                    // Uniform scale of PanelFormScaleBase / PanelFormScale; base 1 and scale 2
                    // give 0.5.
                    gmeCanvas.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                    RectTransform gmeRect = gmeCanvas.GetComponent<RectTransform>();
                    Rect rect = gmeCanvasMain.GetComponent<RectTransform>().rect;
                    // Shifts the panel left by half the main canvas width.
                    gmeRect.anchoredPosition = new Vector2(-rect.width / 2 , 0);
                    if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
                        // In 3D or VR modes the panel's local z is zeroed so it sits in the canvas
                        // plane.
                        gmeCanvas.transform.localPosition = new Vector3(gmeCanvas.transform.localPosition.x, gmeCanvas.transform.localPosition.y, 0);
                    }
                }
                LabProgram.hasError = true;
            }
        }

        //保存初始信息以便显示比较
        if (Lab3D.iPlayStation == 0) {
            // Starts at 1 to skip the clock entry and skips name-text entries. This runs every
            // frame while stopped, so the values held when play starts become the initial ones.
            for (int i = 1; i < LabProgram.BLs.Count; i++) {
                if (LabProgram.BLs[i].name.IndexOf("_GameObjectNameText_") == -1) {
                    LabProgram.BLs[i].strInitValue = LabProgram.BLs[i].strValue;
                }
            }
            foreach (LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons) {
                labObjectNewton.isInitVisible = labObjectNewton.isVisible;
                labObjectNewton.isInitEnable = labObjectNewton.isEnable;
            }
        }

        // A selection counts only when stopped or paused, with mouseState 1, a selected object
        // name and no mouse control button active.
        bool isMouseSelect = (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2) && Lab3D.mouseState == 1 &&
                             Lab3D.lastSelectedGmeObjName != string.Empty && !Lab3D.isMouseCtrlButton;
        if (isMouseSelect || NewtonCommon.iNeedPreComputeByApplyButton > 0) {
            // The apply counter drops by one per frame, so each pending count triggers one more
            // frame of Set_to_Prepar_Compute; the pause target also restarts.
            if (NewtonCommon.iNeedPreComputeByApplyButton > 0) NewtonCommon.iNeedPreComputeByApplyButton--;
            NewtonCommon.Set_to_Prepar_Compute();
            dNextPauseTime = NewtonCommon.dPauseTime;
        }

        // While iNewState is 2 the button time display is refreshed every frame.
        if (NewtonCommon.iNewState == 2) {
            canvas_S.RefreshButtonTime();
        }
        // Stores this frame's simulated time so the next frame can compare against it.
        NewtonCommon.dNewtonTimeNow_Old_Update = NewtonCommon.dNewtonTimeNow;
    }
}
