/*
 * Switches the camera rig between three display modes, chosen by Lab3D.showModel and keyed by the
 * strings from AiVF0Wc6T(3038), (6098) and (3030). UpdateShowModel runs the one-time setup for the
 * requested mode: it activates extra displays, moves canvases into world space and instantiates
 * cameras from Resources. It records the mode in NowShowModel and sets Is3D or IsVR so the setup
 * is not repeated. ChangeLEDShow then reorders camera depths so the chosen camera draws on top.
 * For mode 3030 it also calls ChangeUiControl, which moves players to other layers and uses
 * IsChange to swap standalone input for VR input.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// The three mode checks are not exclusive, so the 3038 and 6098 blocks fall through to the
    /// 3030 check, which returns unless 3030 was requested.
    /// </summary>
    public void UpdateShowModel()
    {
        if (Lab3D.showModel == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3038))
        {
            // Before any 3D or VR setup has run, there are no other cameras to reorder, so mode
            // 3038 needs no change.
            if (!Is3D && !IsVR)
            {
                return;
            }

            NowShowModel = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3038);
            ChangeLEDShow(NowShowModel);
        }

        if (Lab3D.showModel == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6098))
        {
            // Is3D means the display setup already ran, so only the recorded mode is refreshed.
            if (Is3D)
            {
                NowShowModel = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6098);
            }
            else
            {
                // Each typeOf3D value has its own display setup; types 11548 and 11702 abort
                // without changing any state when fewer than two or three displays are connected.
                if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2262))
                {
                    N3D();
                    Screen.SetResolution(1600, 900, true);
                }
                else if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6470))
                {
                    All3DChange(Lab3D.typeOf3D);
                    Screen.SetResolution(1600, 900, true);
                    UnityEngine.Cursor.visible = false;
                }
                else if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11548))
                {
                    // Display.displays holds the main display at index 0, so index 1 exists only
                    // when Length is at least 2.
                    if (UnityEngine.Display.displays.Length < 2)
                    {
                        return;
                    }

                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                    {
                        UnityEngine.Display.displays[1].Activate();
                    }

                    // The fullscreen resolution copies the second display's rendering size; a
                    // 1920x1080 secondary display gives 1920x1080.
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }
                else if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11702))
                {
                    if (UnityEngine.Display.displays.Length < 3)
                    {
                        return;
                    }

                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                    {
                        UnityEngine.Display.displays[1].Activate();
                    }

                    UnityEngine.Display.displays[2].Activate();
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }

                NowShowModel = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6098);
                ChangeLEDShow(NowShowModel);
                // Set only after ChangeLEDShow, so that call still reorders depths before the
                // multi-display early return in ChangeLEDShow starts to apply on later calls.
                Is3D = true;
            }

            ChangeLEDShow(NowShowModel);
        }

        // Everything below is the 3030 setup; any other mode ends here.
        if (Lab3D.showModel != sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3030))
        {
            return;
        }

        // IsVR means the setup below already ran, so only the camera depths are switched.
        if (IsVR)
        {
            NowShowModel = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3030);
            ChangeLEDShow(NowShowModel);
            return;
        }

        if (gmeCameraMain != null && gmeCameraMain.GetComponent<AudioListener>() != null)
        {
            gmeCameraMain.GetComponent<AudioListener>().enabled = false;
        }

        // The SDK coroutine starts only when object 12492 is absent, and it runs asynchronously
        // while the rest of this setup continues.
        if (GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12492)) == null)
        {
            StartCoroutine(ChangeVRSDK(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13010)));
        }

        var inputManager = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12270));
        if (inputManager != null)
        {
            // Standalone input is disabled, and the VR input and pointer components are added only
            // if missing, so repeats do not duplicate them.
            inputManager.GetComponent<StandaloneInputModule>().enabled = false;
            if (!inputManager.GetComponent<VRInputModule>())
            {
                inputManager.AddComponent<VRInputModule>();
            }

            if (!inputManager.GetComponent<VRPointer>())
            {
                inputManager.AddComponent<VRPointer>();
            }
        }

        gme_CanvasMain = GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3368));
        if (gme_CanvasMain != null)
        {
            if (gme_CanvasMain.GetComponent<WorldCanvasRaycast>() == null)
            {
                gme_CanvasMain.AddComponent<WorldCanvasRaycast>();
            }

            // The canvas goes into world space with WorldCanvasRaycast instead of
            // GraphicRaycaster, at (0, 0.781, 0.584) and scale 0.0035, so 1000 canvas units span
            // 3.5 world units.
            gme_CanvasMain.GetComponent<GraphicRaycaster>().enabled = false;
            gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gme_CanvasMain.layer = UnityEngine.LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2078));
            gme_CanvasMain.transform.position = new Vector3(0f, .781f, .584f);
            gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
        }

        gmeCanvas.AddComponent<WorldCanvasRaycast>();
        gmeCanvas.GetComponent<GraphicRaycaster>().enabled = false;
        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gmeCanvas.transform.tag = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12550);
        gmeCanvas.layer = UnityEngine.LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12246));
        gmeCanvas.transform.position = new Vector3(0f, .781f, .584f);
        gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
        gmeCanvas.GetComponent<RectTransform>().sizeDelta = _canvasScl;
        PlaneBackUI.AddComponent<WorldCanvasRaycast>();
        PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = false;

        if (GameObject.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12558)) == null && Cl_UICamera == null)
        {
            // The UI camera sits behind the canvas on -z at half the canvas's world height divided
            // by tan 30°: a 1000-unit-tall canvas at scale 0.0035 gives 1.75 / 0.577, or about
            // 3.03 units.
            Cl_UICamera = (GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12592)), gmeCanvas.transform.position + new Vector3(0f, 0f, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2f) * gmeCanvas.transform.localScale.y / Mathf.Tan(30f / 180f * Mathf.PI)), Quaternion.identity);
            foreach (Transform t in Cl_UICamera.transform)
            {
                // Children 12632 and 12676 each get a render texture from Resources and start
                // inactive, and are taken only while L_UI or R_UI is still unset.
                if (t.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12632) && L_UI == null)
                {
                    L_UI = t.gameObject;
                    L_UI.GetComponent<Camera>().targetTexture = (RenderTexture) UnityEngine.Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12644));
                    t.gameObject.SetActive(false);
                }
                else if (t.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12676) && R_UI == null)
                {
                    R_UI = t.gameObject;
                    R_UI.GetComponent<Camera>().targetTexture = (RenderTexture) UnityEngine.Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12688));
                    t.gameObject.SetActive(false);
                }
            }
        }

        // Unlike the UI camera, this camera is instantiated on every run of the 3030 setup, at the
        // UI camera's position.
        Cl_CavMainCamer = (GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(12722)), Cl_UICamera.transform.position, Quaternion.identity);
        if (gme_CanvasMain != null)
        {
            gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
        }
        // Depth -2 puts the main and UI cameras below the VR cameras, which ChangeLEDShow raises
        // later.
        base.gameObject.GetComponent<Camera>().depth = -2;
        Cl_UICamera.GetComponent<Camera>().depth = -2;
        NowShowModel = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3030);
        IsVR = true;
    }

    /// <summary>
    /// Unity draws cameras from lowest to highest depth, so the camera with the largest depth here
    /// ends up on top.
    /// </summary>
    public void ChangeLEDShow(string model)
    {
        // Mode 3038 lifts the main camera to depth 2, shows the cursor, and lowers the VR head
        // camera if VR was set up.
        if (model == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3038))
        {
            base.gameObject.GetComponent<Camera>().depth = 2;
            UnityEngine.Cursor.visible = true;
            if (Is3D || IsVR)
            {
                Cl_UICamera.GetComponent<Camera>().depth = 2;
            }

            if (IsVR)
            {
                ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
            }

            return;
        }

        if (model == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6098))
        {
            if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2262))
            {
                return;
            }

            // Multi-display types keep their depths once Is3D is set; only the first call during
            // setup, made before Is3D becomes true, reorders them.
            if ((Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11548) || Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11702)) && Is3D)
            {
                return;
            }

            base.gameObject.GetComponent<Camera>().depth = -1;
            if (Lab3D.typeOf3D == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6470))
            {
                UnityEngine.Cursor.visible = false;
            }

            Cl_UICamera.GetComponent<Camera>().depth = 0;
            if (IsVR)
            {
                ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
                Cl_CavMainCamer.GetComponent<Camera>().depth = 0;
            }

            return;
        }

        // Mode 3030 ranks the cameras 12722 camera, VR head, then main and UI at -2, and sets
        // IsChange so ChangeUiControl switches to VR input.
        if (model == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3030))
        {
            base.gameObject.GetComponent<Camera>().depth = -2;
            Cl_UICamera.GetComponent<Camera>().depth = -2;
            ShowLine.VR_Head.GetComponent<Camera>().depth = 1;
            Cl_CavMainCamer.GetComponent<Camera>().depth = 2;
            IsChange = true;
            ChangeUiControl();
            if (!Is3D)
            {
                return;
            }

            // When the 3D setup has also run, its L_E and R_Cam cameras are lowered as well.
            L_E.GetComponent<Camera>().depth = -2;
            R_Cam.GetComponent<Camera>().depth = -2;
        }
    }

    /// <summary>
    /// Applies IsChange: true selects the VR input module and world raycasting, and false restores
    /// the standalone module.
    /// </summary>
    public void ChangeUiControl()
    {
        foreach (var o in Lab3D.Players)
        {
            if (o != null)
            {
                // Null entries in Players and PlayerControllers are skipped; the rest move to
                // layers 396 and 8668.
                o.layer = UnityEngine.LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(396));
            }
        }
        foreach (var o in Lab3D.PlayerControllers)
        {
            if (o != null)
            {
                o.layer = UnityEngine.LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8668));
            }
        }

        foreach (var c in Lab3D.labObjs)
        {
            // Clears the player-control selection on every lab object so no object stays selected
            // across the input switch.
            c.isPlayerControlSelected = false;
        }

        EnveManger.GetComponent<VRInputModule>().enabled = IsChange;
        EnveManger.GetComponent<StandaloneInputModule>().enabled = !IsChange;
        ChangeUICanvas(gmeCanvas);
        ChangeUICanvas(gme_CanvasMain);

        // Without PlaneBackUI, only its raycaster and camera switch is skipped; the input and
        // canvas changes above already took effect.
        if (PlaneBackUI == null)
        {
            return;
        }

        PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = !IsChange;
        PlaneBackUI.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
        // In VR the canvas takes events through the VR head camera; otherwise worldCamera is
        // cleared.
        if (IsChange)
        {
            PlaneBackUI.GetComponent<Canvas>().worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
        }
        else
        {
            PlaneBackUI.GetComponent<Canvas>().worldCamera = null;
        }
    }
}
