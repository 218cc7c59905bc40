/*
 * Sets up stereo or single-camera 3D viewing for this camera controller. All3DChange places left
 * and right eye cameras under the main camera, offset sideways, and each renders into its own
 * RenderTexture. A mouse-only overlay camera on each side and a UI camera child on each side draw
 * into those same textures, and a RendCame prefab picked by mode is spawned. N3D takes a different
 * path: one 3D camera prefab and screen-space canvases. L_Cam and R_Cam act as the "already built"
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// World-space lower-left corner of gmeCanvas, set in All3DChange. For example, a 1920x1080
    /// rect at scale 0.0035 and position (0, 0.781, 0.584) gives (-3.36, -1.109, 0.584).
    /// </summary>
    Vector3 LefeLow;
    /// <summary>
    /// IsChange true enables WorldCanvasRaycast and disables GraphicRaycaster, and false does the
    /// reverse. Cl_UICamera must already be assigned.
    /// </summary>
    void ChangeUICanvas(GameObject obj)
    {
        if (obj.GetComponent<WorldCanvasRaycast>() != null)
        {
            obj.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
        }
        if (obj.GetComponent<Canvas>() != null)
        {
            obj.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
        }
        if (obj.GetComponent<GraphicRaycaster>() != null)
        {
            obj.GetComponent<GraphicRaycaster>().enabled = !IsChange;
        }
    }

    void N3D()
    {
        GameObject cam = null;
        cam = (GameObject)Instantiate(Resources.Load("Prefabs/Camera/3DCamera"), Vector3.zero, Quaternion.identity);
        // 노말 카메라 Culling Layer 꺼줌 
        cameraMain.cullingMask = ~(1 << LayerMask.NameToLayer("Mouse") | 1 << LayerMask.NameToLayer("Canvas") | 1 << LayerMask.NameToLayer("UICanvas"));
        gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        gme_CanvasMain.GetComponent<Canvas>().worldCamera = cam.GetComponent<Camera>();
        // Moving both canvases to the Mouse layer takes them out of the main camera's mask set
        // above.
        gme_CanvasMain.layer = LayerMask.NameToLayer("Mouse");
        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        gmeCanvas.GetComponent<Canvas>().worldCamera = cam.GetComponent<Camera>();
        gmeCanvas.layer = LayerMask.NameToLayer("Mouse");
        // A zero local pose keeps the 3D camera locked to the main camera's view.
        cam.transform.parent = cameraMain.transform;
        cam.transform.localPosition = Vector3.zero;
        cam.transform.localRotation = Quaternion.identity;
        Cursor.visible = false;
    }

    public void All3DChange(string Num)
    {
        // Returns early if either eye exists, so repeat calls never create duplicate cameras.
        if (L_Cam != null || R_Cam != null)
        {
            return;
        }

        Mouse3D = (GameObject)Instantiate(Resources.Load("Prefabs/Camera/3D_Mouse"), Vector3.zero, Quaternion.identity);

        // 입체 캠 세팅
        L_Cam = new GameObject();
        L_Cam.name = "LCam";
        L_Cam.AddComponent<Camera>();
        L_E = L_Cam.GetComponent<Camera>();
        L_E.transform.parent = gmeCameraMain.transform;
        // With EyeDis 0.03 and ChangeLR 1 this is -0.03, and the right eye gets +0.03. A negative
        // ChangeLR swaps the sides.
        L_Cam.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Cam.transform.localRotation = Quaternion.identity;
        L_E.targetTexture = (RenderTexture)Resources.Load("Embeded_2560_720_ARGB32");
        L_E.cullingMask = ~(1 << LayerMask.NameToLayer("Mouse") | 1 << LayerMask.NameToLayer("Canvas") | 1 << LayerMask.NameToLayer("UICanvas"));
        // Eye cameras copy the main camera's field of view so both eyes frame the same view.
        L_E.nearClipPlane = 0.01f;
        L_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        L_E.depth = 1;

        // 마우스 세팅
        L_Mouse = Instantiate(L_Cam);
        L_Mouse.transform.parent = gmeCameraMain.transform;
        L_Mouse.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        L_Mouse.transform.localRotation = Quaternion.identity;
        L_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        L_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("Mouse");
        L_Mouse.GetComponent<Camera>().depth = 3;

        R_Cam = new GameObject();
        R_Cam.name = "RCam";
        R_Cam.AddComponent<Camera>();
        R_E = R_Cam.GetComponent<Camera>();
        R_Cam.transform.parent = gmeCameraMain.transform;
        R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Cam.transform.localRotation = Quaternion.identity;
        R_E.targetTexture = (RenderTexture)Resources.Load("Hashtag2");
        R_E.cullingMask = ~(1 << LayerMask.NameToLayer("Mouse") | 1 << LayerMask.NameToLayer("Canvas") | 1 << LayerMask.NameToLayer("UICanvas"));
        R_E.nearClipPlane = 0.01f;
        R_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        R_E.depth = 1;

        R_Mouse = Instantiate(R_Cam);
        R_Mouse.transform.parent = gmeCameraMain.transform;
        R_Mouse.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
        R_Mouse.transform.localRotation = Quaternion.identity;
        R_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        R_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("Mouse");
        R_Mouse.GetComponent<Camera>().depth = 3;

        // "SBS" selects the side-by-side prefab, and any other value selects the standard one.
        // Both spawn at (100, 100, 0).
        if (Num != "SBS")
        {
            RendCame = (GameObject)Instantiate(Resources.Load("Prefabs/Camera/RendCame"), new Vector3(100f, 100f, 0f), Quaternion.identity);
        }
        else
        {
            RendCame = (GameObject)Instantiate(Resources.Load("Prefabs/Camera/RendCame_SBS"), new Vector3(100f, 100f, 0f), Quaternion.identity);
        }
        // targetDisplay 1 is the second display.
        if (Num == "Display2")
        {
            RendCame.GetComponent<Camera>().targetDisplay = 1;
        }

        gme_CanvasMain = GameObject.Find("CameraContents/ChangeCanvas/CameraChange");

        // 캔버스 세팅
        gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gme_CanvasMain.layer = LayerMask.NameToLayer("UICanvas");
        gme_CanvasMain.transform.position = new Vector3(0f, 0.781f, 0.584f);
        gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);

        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gmeCanvas.tag = "WorldCanvas";
        // Canvas and UICanvas are excluded from the eye cameras, so only the UI cameras draw these
        // canvases.
        gmeCanvas.layer = LayerMask.NameToLayer("Canvas");
        gmeCanvas.transform.position = new Vector3(0f, 0.781f, 0.584f);
        gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
        gmeCanvas.GetComponent<RectTransform>().sizeDelta = _canvasScl;

        LefeLow = gmeCanvas.transform.position + new Vector3(-(gmeCanvas.GetComponent<RectTransform>().rect.width / 2) * gmeCanvas.transform.localScale.x, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2) * gmeCanvas.transform.localScale.y, 0);

        // 이전 컨텐츠들과의 호환성을 위해 비교검색
        if (GameObject.Find("CameraAssist") == null)
        {
            // UI Camera
            Cl_UICamera = (GameObject)Instantiate(Resources.Load("Prefabs/Camera/Cl_UICamera"), gmeCanvas.transform.position + new Vector3(0, 0, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2) * gmeCanvas.transform.localScale.y / Mathf.Tan(30 * Mathf.Deg2Rad)), Quaternion.identity);
        }

        // Only "3D" mode lowers the UI camera depth to 0.
        if (Num == "3D")
        {
            Cl_UICamera.GetComponent<Camera>().depth = 0;
        }

        gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
        gmeCanvas.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();

        // Children other than Camera1 and Camera2 are skipped.
        foreach (Transform tf in Cl_UICamera.transform)
        {
            if (tf.transform.name == "Camera1")
            {
                L_UI = tf.gameObject;
                // The UI cameras share the eye textures, so the UI appears in each eye's image.
                L_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("Embeded_2560_720_ARGB32");
            }
            else if (tf.transform.name == "Camera2")
            {
                R_UI = tf.gameObject;
                R_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("Hashtag2");
            }
            else
            {
                continue;
            }
        }
        L_UI.SetActive(true);
        R_UI.SetActive(true);
    }
}
