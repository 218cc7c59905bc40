/*
 * Runs the startup and idle frame logic for the Newton scene, and only once Lab3D.isUnlocked is
 * set. On the first frame it finds the canvases, camera and panelQJX. With no parameter string it
 * spawns an instance prefab and waits for NewtonCommon.iNewState to become 1. With a parameter
 * string it runs setup in that same frame. Setup places panelQJX to fit the screen aspect, loads
 * it, optionally loads the parameter file, resets the simulation clock with Time.timeScale at zero
 * and calls PerparForRun. In state 2, with iPlayStation at 1, each frame fades and expires the
 * entries of NewtonCommon.flashGos.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class RunNewton_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // While locked, nothing below runs, including the pause bookkeeping and first-frame
        // lookups.
        if (!Lab3D.isUnlocked)
        {
            return;
        }

        // Every frame, before any state branch, iPlayStation 3 is turned into 2 and the current
        // fixed-update count and Newton time are stored as the pause point.
        if (Lab3D.iPlayStation == 3)
        {
            Lab3D.iPlayStation = 2;
            NewtonCommon.iFixedUpdateCount_Pause = NewtonCommon.iFixedUpdateCount;
            NewtonCommon.dNewtonTimePauseNow = NewtonCommon.dNewtonTimeNow;
        }

        // Lookups happen only while the fields are null; setup later needs gmeCanvasMain for
        // parenting, canvas_S for the time button and gmeCameraMain for CameraMain_S.
        if (isFirstUpdate)
        {
            if (canvasMain_S == null)
            {
                gmeCanvasMain = GameObject.Find("Canvas");
                canvasMain_S = gmeCanvasMain.GetComponent<_CanvasMain_S>();
            }
            if (gmeCanvas == null)
            {
                gmeCanvas = GameObject.Find("Canvas_SYSTEM_UI_ENGLISH");
                canvas_S = gmeCanvas.GetComponent<Canvas_S>();
            }
            if (gmeCameraMain == null)
            {
                gmeCameraMain = GameObject.Find("UNREADABLE_CAMERA_NAME");
            }
        }

        // Set only on the first-frame parameter path, so setup below also loads
        // Lab3D.strParameter.
        bool loadFromParameter = false;
        if (isFirstUpdate)
        {
            // Cleared before any early return below, so this branch runs exactly once even when it
            // returns.
            isFirstUpdate = false;

            if (gmeQiJianXiang == null)
            {
                gmeQiJianXiang = GameObject.Find("panelQJX");
            }
            if (gmeQiJianXiang != null)
            {
                gmeQiJianXiang.SetActive(false);
            }

            // With no parameter, the first frame only shows the instance prefab; setup waits for
            // iNewState to become 1 in a later frame.
            if (Lab3D.strParameter == string.Empty)
            {
                GameObject goNewtonInstance = GameObject.Find("UNREADABLE_INSTANCE_NAME");
                // If an object with that name already exists, nothing is spawned.
                if (goNewtonInstance != null)
                {
                    return;
                }

                DateTime instanceDate = DateTime.Now;
                // Past a fixed cutoff month this returns without spawning, and later frames fall
                // to the iNewState branch.
                if (instanceDate.Year > 2020 || (instanceDate.Year == 2020 && instanceDate.Month > 5))
                {
                    return;
                }

                goNewtonInstance = UnityEngine.Object.Instantiate(Resources.Load("newton_instance"), Vector3.zero, Quaternion.identity) as GameObject;
                goNewtonInstance.transform.SetParent(gmeCanvasMain.transform);
                // Each axis gets PanelFormScaleBase / PanelFormScale; a base of 1 and a scale of 2
                // give 0.5, cancelling the form scale.
                goNewtonInstance.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                Rect canvasRect = gmeCanvasMain.GetComponent<RectTransform>().rect;
                // For a 1920x1080 canvas rect this gives x = -1920/2.7 ≈ -711 and y = 1080/8.5 ≈
                // 127.
                goNewtonInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(-canvasRect.width / 2.7f, canvasRect.height / 8.5f);
                // In 3D or VR the local z is zeroed so the instance sits on the canvas plane.
                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    Vector3 localPosition = goNewtonInstance.transform.localPosition;
                    goNewtonInstance.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0f);
                }
                // State 0 means waiting; each later frame returns in the else-if branch until
                // iNewState is 1.
                NewtonCommon.iNewState = 0;
                return;
            }

            DateTime runDate = DateTime.Now;
            // Same cutoff as above; if it passes, setup continues in this same frame with the
            // parameter load enabled.
            if (runDate.Year > 2020 || (runDate.Year == 2020 && runDate.Month > 5))
            {
                return;
            }
            loadFromParameter = true;
        }
        else if (NewtonCommon.iNewState != 1)
        {
            // Outside state 1, frames do nothing except fade flashes when the state is 2 and
            // iPlayStation is 1.
            if (NewtonCommon.iNewState == 2 && Lab3D.iPlayStation == 1)
            {
                UpdateFlashes();
            }
            return;
        }

        Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, 0f));
        Lab3D.labScene.rotation = Camera.main.transform.rotation;
        // Set to 2 at once, so setup runs only once per request to state 1.
        NewtonCommon.iNewState = 2;
        gmeQiJianXiang.SetActive(true);
        gmeQiJianXiang.transform.SetParent(gmeCanvasMain.transform);
        gmeQiJianXiang.transform.localScale = new Vector3(0.75f, 0.75f, 1f);

        Vector2 referenceResolution = gmeCanvasMain.GetComponent<CanvasScaler>().referenceResolution;
        // Per-axis ratios of the screen size to the canvas reference resolution.
        float fHeightScale = Screen.height / referenceResolution.y;
        float fWidthScale = Screen.width / referenceResolution.x;
        float fAspect = Screen.width / (float)Screen.height;
        RectTransform rtQiJianXiang = gmeQiJianXiang.GetComponent<RectTransform>();
        float fHalfPanelHeight = rtQiJianXiang.rect.height * 0.75f * 0.5f;
        // 1.7777778 is 16:9. Narrower screens stretch y; at a reference of 1920x1080 on a
        // 1440x1080 screen, fWidthScale is 0.75, so y = 540/0.75 - fHalfPanelHeight = 720 -
        // fHalfPanelHeight and x = -960.
        if (fAspect < 1.7777778f)
        {
            rtQiJianXiang.anchoredPosition = new Vector2(-referenceResolution.x / 2f, referenceResolution.y / 2f * fHeightScale / fWidthScale - fHalfPanelHeight);
        }
        else
        {
            // Wider screens stretch x; at a reference of 1920x1080 on a 2560x1080 screen, x = -960
            // * 1.333 ≈ -1280 and y = 540 - fHalfPanelHeight.
            rtQiJianXiang.anchoredPosition = new Vector2(-referenceResolution.x / 2f * fWidthScale / fHeightScale, referenceResolution.y / 2f - fHalfPanelHeight);
        }
        Lab3D.labQJX.AnchoredPosition = rtQiJianXiang.anchoredPosition;

        CameraMain_S cameraMain = gmeCameraMain.GetComponent<CameraMain_S>();
        // The camera receives the panel and its child whose name starts with "buttons".
        cameraMain.gmePanelQiJianXiang = GameObject.Find("panelQJX");
        cameraMain.gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(cameraMain.gmePanelQiJianXiang, "buttons");
        LoadNewtonQJX();
        gmeQiJianXiang.GetComponent<_PanelQiJianXiang_S>().OnButton_MovingObject();
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmePanelModuleButtons.SetActive(true);

        if (loadFromParameter)
        {
            // Any existing object with this name is destroyed first, so only one fresh
            // NewtonNowC37 instance carries the name.
            GameObject goCoordinate = GameObject.Find("UNREADABLE_COORDINATE_NAME");
            if (goCoordinate != null)
            {
                UnityEngine.Object.DestroyImmediate(goCoordinate);
            }
            goCoordinate = UnityEngine.Object.Instantiate(Resources.Load("NewtonNowC37"), Vector3.zero, Quaternion.identity) as GameObject;
            goCoordinate.name = "UNREADABLE_COORDINATE_NAME";
            NewtonCommon.gmeCoordinate = goCoordinate;
            // Its cube is hidden before LoadFromFileKernel reads the parameter string.
            NewtonCommon.gmeCoordinate.GetComponent<_Coordinate_S>().gmeCube.SetActive(false);
            LoadFromFileKernel(Lab3D.strParameter);
        }

        // The run starts stopped: time scale zero, counters and Newton times zeroed, and
        // fTimeWhenRun holding the current Time.time.
        Lab3D.iPlayStation = 0;
        Time.timeScale = 0f;
        Lab3D.fTimeWhenRun = Time.time;
        NewtonCommon.iFixedUpdateCount = 0;
        NewtonCommon.dNewtonTimeNow = 0d;
        NewtonCommon.dNewtonTimeNow_Old_Update = 0d;
        canvas_S.gmeButtonTime.SetActive(true);
        canvas_S.RefreshButtonTime();
        // Called last, after the clock reset and the time button refresh.
        PerparForRun();
    }

    private void UpdateFlashes()
    {
        // Expired flashes are destroyed and removed; the rest fade by the fraction of their
        // lifetime left.
        for (int index = 0; index < NewtonCommon.flashGos.Count; index++)
        {
            NewtonCommon.FlashGo flashGo = NewtonCommon.flashGos[index];
            if (Time.time > flashGo.dEndTime)
            {
                UnityEngine.Object.DestroyImmediate(flashGo.gmeFlash);
                NewtonCommon.flashGos.RemoveAt(index);
                // Stepping back after RemoveAt keeps the element that shifted into this slot from
                // being skipped.
                index--;
                continue;
            }

            Color color = flashGo.color;
            // Falls from 1 at start to 0 at end; with a start of 10, an end of 12 and a time of
            // 11.5, fFade = 0.5 / 2 = 0.25.
            float fFade = (float)((flashGo.dEndTime - Time.time) / (flashGo.dEndTime - flashGo.dStartTime));
            // Unmatched types keep their look but still expire above.
            switch (flashGo.strType)
            {
                case "UNREADABLE_FLASH_TYPE_MATERIAL":
                    if (flashGo.gmeFlash != null)
                    {
                        Material material = flashGo.gmeFlash.GetComponent<MeshRenderer>().material;
                        material.color = new Color(color.r, color.g, color.b, color.a * fFade);
                        material.SetFloat("UNREADABLE_METALLIC_PROPERTY", fFade * flashGo.fMetallic);
                        material.SetFloat("UNREADABLE_SMOOTHNESS_PROPERTY", fFade * flashGo.fSmoothness);
                    }
                    break;
                case "UNREADABLE_FLASH_TYPE_EMISSION":
                    if (flashGo.gmeFlash != null)
                    {
                        // All four emission channels are scaled, so the glow darkens rather than
                        // only turning transparent.
                        flashGo.gmeFlash.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(color.r * fFade, color.g * fFade, color.b * fFade, color.a * fFade));
                    }
                    break;
                case "UNREADABLE_FLASH_TYPE_VECTOR":
                    if (flashGo.gmeFlash != null)
                    {
                        flashGo.gmeFlash.GetComponent<_NewtonVector_S>().SetColor(new Color(color.r, color.g, color.b, color.a * fFade));
                    }
                    break;
                case "UNREADABLE_FLASH_TYPE_TEXT":
                    if (flashGo.gmeFlash != null)
                    {
                        flashGo.gmeFlash.GetComponent<TextMesh>().color = new Color(color.r, color.g, color.b, color.a * fFade);
                    }
                    break;
            }
        }
    }
}
