/*
 * Lets the user drag a UI panel around the canvas while keeping it inside the canvas bounds, and
 * forwards strings from platform callbacks to Lab3D. It clears saved prefs and resets the
 * resolution on quit. Each frame it counts frames; once per updateInterval it computes the FPS,
 * reports it through OnFrameChanged, and feeds a ring buffer of recent samples. When the buffer's
 * average falls, it lowers the quality state and reports the new state through OnQualityChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour {

    /// <summary>
    /// 控制面板的移动
    /// </summary>
    public void OnPanelControlMove() {
        RectTransform rectPanel;//当前操作面板
        RectTransform rectCanvas;//Canvas
        float panelWidth;
        float panelHeight;
        Rect rectCurPanel;
        float kScaleScreenX, kScaleScreenY;
        if (Lab3D.gmePanelControlDown == null) {
            return;
        }
        _PanelShowModal_S panelshowmodal_s = Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>();
        if (panelshowmodal_s != null) {
            // A panel whose modal level is below the current global level is ignored, so panels
            // behind a modal cannot be dragged.
            if (Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>().iShowModalLevel < Lab3D.iShowModalLevel) {
                return;
            }
        }
        rectPanel = Lab3D.gmePanelControlDown.GetComponent<RectTransform>();
        rectCanvas = gmeCanvas.GetComponent<RectTransform>();
        float offsetX=0, offsetY=0;
        rectCurPanel = rectPanel.rect;
        // Width and height include localScale, so clamping uses the displayed size.
        panelWidth = rectCurPanel.width*rectPanel.localScale.x;
        rectCurPanel = rectPanel.rect;
        panelHeight = rectCurPanel.height*rectPanel.localScale.y;
        Vector3 pos = Input.mousePosition;
        // The offset is measured from the mouse position stored in Lab3D; this method only reads
        // it.
        offsetX = pos.x - Lab3D.mouseX;
        offsetY = pos.y - Lab3D.mouseY;
        // Moves of 1 pixel or less on both axes are ignored.
        if (Mathf.Abs(offsetX) > 1f || Mathf.Abs(offsetY) > 1f) {
            if (Is3D || IsVR) {
                kScaleScreenX = Screen.width / gmeCanvas.GetComponent<RectTransform>().rect.width;
                kScaleScreenY = Screen.height / gmeCanvas.GetComponent<RectTransform>().rect.height;
                // Divides the pixel offset by the screen-to-canvas ratio and multiplies by 0.0035.
                // For example, a 1920-wide screen over a 1920-wide canvas gives a ratio of 1, so a
                // 100 px drag moves the panel 0.35.
                rectPanel.Translate(new Vector3(offsetX / (kScaleScreenX / 0.0035f), offsetY / (kScaleScreenY / 0.0035f), 0));
            } else {
                Vector3 offset = new Vector3(offsetX, offsetY, 0);
                rectPanel.Translate(offset);
            }
        }
        Vector2 curPanelPosition = rectPanel.anchoredPosition;
        // Keeps x between -canvasWidth+panelWidth/2+1 and -panelWidth/2-1. For a 1600 canvas and a
        // 400 panel, that range is -1399 to -201.
        if (curPanelPosition.x > -panelWidth / 2f - 1) {
            rectPanel.anchoredPosition = new Vector2(-panelWidth / 2f - 1, rectPanel.anchoredPosition.y);
        } else if (curPanelPosition.x < -rectCanvas.rect.width + panelWidth / 2f + 1) {
            rectPanel.anchoredPosition = new Vector2(-rectCanvas.rect.width + panelWidth / 2f + 1, rectPanel.anchoredPosition.y);
        }
        curPanelPosition = rectPanel.anchoredPosition;
        // Keeps y symmetric about zero. For a 900 canvas and a 300 panel, that range is -300 to
        // 300.
        if (curPanelPosition.y > (rectCanvas.rect.height - panelHeight) / 2f) {
            rectPanel.anchoredPosition = new Vector2(rectPanel.anchoredPosition.x, (rectCanvas.rect.height - panelHeight) / 2f);
        } else if (curPanelPosition.y < (-rectCanvas.rect.height + panelHeight) / 2f) {
            rectPanel.anchoredPosition = new Vector2(rectPanel.anchoredPosition.x, (-rectCanvas.rect.height + panelHeight) / 2f);
        }
    }

    public void WindowsActivate(string parameter) {//Windows使用
        Lab3D.FunAW(parameter, cameraMain);
    }

    public void WindowsLoadName(string parameter) {//Windows使用
        // The name is appended to the string returned by aofd.FunGetX(2329) before the scene
        // loads.
        Lab3D.FunLoadScene(aofd.FunGetX(2329)+parameter);
    }
    public void WindowsLoadResource(string parameter) {//Windows使用
        Lab3D.strTitleNameDatas = parameter;
    }
    /// <summary>
    /// 使用安卓
    /// </summary>
    /// <param name="parameter"></param>
    public void AndroidLoadName(string parameter) {//Android使用
        Lab3D.FunLoadScene(aofd.FunGetX(2329)+parameter);
    }
    public void AndroidLoadResource(string parameter) {//Android使用
        Lab3D.strTitleNameDatas = parameter;
    }

    void OnApplicationQuit() {
        // Every saved PlayerPrefs key is erased, and the window returns to 1600x900 windowed.
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }

    public void AndroidActivate(string parameter)//Android使用
    {
        Lab3D.FunAA(parameter);
    }

    /// <summary>
    /// Runs fun once after time real seconds; used to resume FPS checks.
    /// </summary>
    IEnumerator WaitForSeconds(float time, Action fun) {
        yield return new UnityEngine.WaitForSeconds(time);
        fun();
    }

    IEnumerator ChangeVRSDK(string name) {
        yield return 0;
    }

    /// <summary>
    /// These accessors wrap the static delegates gm and gn, which Update_Frame and Check_Frame
    /// invoke.
    /// </summary>
    public static event ChangeFrame OnFrameChanged {
        add { gm += value; }
        remove { gm -= value; }
    }

    public static event ChangeQuality OnQualityChanged {
        add { gn += value; }
        remove { gn -= value; }
    }

    void Start() {
        ShowText = GameObject.Find("ShowText");   //UI显示框
        isFirstUpdate = true;                     //第一帧初始化场景摄像机
        Init_Frame();
    }

    void Init_Frame() {//Start
        isCheck_Frame = true;
        curState_Frame = 0;
        // State 0 means the starting quality level 3 with a 120 fps target.
        QualitySettings.SetQualityLevel(3);
        QualitySettings.antiAliasing = initAntiAliasing_OS_WINDOWS;
        Application.targetFrameRate = 120;
    }
    void Update_Frame() {//每帧要执行的方法
        frames++;

        if (Time.realtimeSinceStartup > lastInterval + updateInterval) {
            // For example, 45 frames in 0.5 s gives 90 fps.
            fps = (float)(frames / (Time.realtimeSinceStartup - lastInterval));
            frames = 0;
            lastInterval = Time.realtimeSinceStartup;

            if (gm != null)
                gm(fps);

            if (isCheck_Frame)
                Check_Frame(fps);
        }
    }


    void Check_Frame(float curFPS) {
        // Samples fill the list until updateCount_Frame; after that the oldest slot is overwritten
        // and the index wraps. Averaging starts only with the first sample after the list is full.
        if (list_fps.Count < updateCount_Frame) {
            list_fps.Add(curFPS);
        } else {
            list_fps[curCount_Frame] = curFPS;

            curCount_Frame++;
            if (curCount_Frame >= updateCount_Frame)
                curCount_Frame = 0;

            float totalFPS = 0;
            for (int i = 0; i < list_fps.Count; i++) {
                totalFPS += list_fps[i];
            }

            float averageFPS = totalFPS / updateCount_Frame;

            if (curState_Frame == 0) {
                // On a drop to 30 fps or less, it moves to state 1 and lowers quality, pausing
                // checks for 5 s while old samples remain in the buffer.
                if (averageFPS <= 30) {
                    isCheck_Frame = false;
                    curState_Frame = 1;
                    QualitySettings.SetQualityLevel(2);
                    QualitySettings.antiAliasing = 2;

                    if (gn != null)
                        gn(curState_Frame);
                    base.StartCoroutine(WaitForSeconds(5, delegate () {
                        isCheck_Frame = true;
                    }));
                }
            } else if (curState_Frame == 1) {
                // State 2 only notifies listeners and leaves isCheck_Frame false, so no further
                // checks run.
                if (averageFPS <= 20) {
                    isCheck_Frame = false;
                    curState_Frame = 2;

                    if (gn != null)
                        gn(curState_Frame);
                }
            }
        }

    }
}

/// <summary>
/// Signatures for the FPS and quality-state events.
/// </summary>
public delegate void ChangeFrame(float fps);
public delegate void ChangeQuality(int state);
