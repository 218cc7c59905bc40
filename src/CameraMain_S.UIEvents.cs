/*
 * Sets up camera-side UI handling for the 3D lab scene: it makes UI controls pickable by colliders
 * and tags, slides and locks the bottom panels, opens a color picker, starts drag-to-create from
 * QJX buttons and toggles a firewall object. Many handlers set Lab3D.isMouseCtrlButton so other
 * input code can tell a UI press from a scene press. ChangeUIModel leaves a child named "Tmp" as a
 * marker, so a later call on the same target does nothing. The drag handler reads tmpMouseX and
 * tmpMouseY as the pointer position and sets relativeX, relativeY and the creating flags for later
 * frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class CameraMain_S : MonoBehaviour {
    /// <summary>
    /// Scans the direct children of Tar and one level below children named "JZ" or starting with
    /// "Line" or "Ball", giving their Button, Slider and Scrollbar controls box colliders and tags,
    /// and turning off raycasting on Text so labels do not block hits.
    /// </summary>
    public void ChangeUIModel(GameObject Tar) {
        foreach (Transform child in Tar.transform) {
            if (child.name=="Tmp") {
                return; //不要让temp变成现在的tmparent
            }
        }

        foreach (Transform child in Tar.transform) {
            // Only these containers are searched one level deeper, and the container itself still
            // goes through the checks below.
            if (child.name=="JZ"|| child.name.StartsWith("Line") || child.name.StartsWith("Ball")) {
                foreach (Transform tChild in child) {  
                    if(tChild.GetComponent<Button>()!=null)
                    {
                        AddBox(tChild.gameObject, "Button");
                    }
                    if (tChild.GetComponent<Slider>() != null) {
                        AddBox(tChild.gameObject, "Slider"); 
                    }
                    if (tChild.GetComponent<Scrollbar>() != null) {
                        AddBox(tChild.gameObject, "Scrollbar");
                    }
                    if (tChild.GetComponent<Text>()!= null) {
                        tChild.GetComponent<Text>().raycastTarget=false;
                    }
                }
            }
            if(child.GetComponent<Button>() != null)
            {
                AddBox(child.gameObject, "Button");

            }
            if (child.GetComponent<Slider>() != null) {
                AddBox(child.gameObject, "Slider");
            }
            if (child.GetComponent<Scrollbar>() != null) {
                AddBox(child.gameObject, "Scrollbar");
            }
            if (child.GetComponent<Text>() != null) {
                child.GetComponent<Text>().raycastTarget = false;
            }

        }


        // Added after the scan so the marker is never scanned itself, and its presence stops the
        // first loop from repeating the work.
        GameObject tmp = new GameObject();//放用来装东西的地方
        tmp.name = "Tmp";
        tmp.transform.parent = Tar.transform;
    }
    /// <summary>
    /// Fits the collider to the RectTransform with zero depth, so a 160x30 control gets a 160x30x0
    /// box, then tags it with type. A control holding both a Button and a Slider ends up tagged
    /// "Slider", because ChangeUIModel calls this in the order Button, Slider, Scrollbar.
    /// </summary>
    void AddBox(GameObject target,string type) {
        if(target.GetComponent<BoxCollider>()==null)
        target.gameObject.AddComponent<BoxCollider>();
        if (target.GetComponent<BoxCollider>() != null) {
            target.GetComponent<BoxCollider>().size = new Vector3(target.GetComponent<RectTransform>().rect.width, target.GetComponent<RectTransform>().rect.height,0);
        }
        target.transform.tag = type;
    }

    public GameObject Instantiate3DText() {
        // The prefab is chosen by Lab3D.str3DText and placed at height 0.1 with the camera's
        // rotation; the as cast yields null when the loaded asset is not a GameObject.
        return GameObject.Instantiate(Resources.Load("Prefabs/Text3D/" + Lab3D.str3DText), new Vector3(0, 0.1f, 0), this.transform.rotation) as GameObject;
    }
    public void OnCameraInit() {
        Lab3D.isCameraInit = true;
    }
    public void sOnButtonClearClick() {
        ClearAll();
    }

    public void OnPanelBottomLock() {
        GameObject tarGme = GameObject.Find("ImagePBLockUnLockPanel");
        RawImage ri = tarGme.GetComponent<RawImage>();
        RawImage buttonRi = tarGme.GetComponent<RawImage>();
        // Flips the lock flag and swaps the image: "spread" when unlocking, "self-locking" when
        // locking.
        if (isPanelBottomLocked) {
            isPanelBottomLocked = false;
            buttonRi.texture = Resources.Load("Textures/spread") as Texture;
        } else {
            isPanelBottomLocked = true;
            ri.texture = Resources.Load("Textures/self-locking") as Texture;
        }
    }
    public void OnPanelBottomMouseDown() {
        Lab3D.isMouseCtrlButton = true;
    }
    /// <summary>
    /// 打开颜色设置框，颜色确定后回写到gmeSource的Image上。
    /// </summary>
    public void ShowColorBox(GameObject gmeSource, Color color) {
        GameObject gmeCanvas = GameObject.Find("Canvas");
        GameObject gmeColorSetting = (GameObject)Instantiate(Resources.Load("ColorSetting"), Vector3.zero, Quaternion.identity);
        gmeColorSetting.transform.SetParent(gmeCanvas.transform);
        // Divides out the panel scale, so with base 1 and current scale 2 the picker is drawn at
        // 0.5.
        gmeColorSetting.transform.localScale = Vector3.one * (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // A 1920-wide canvas places the picker at x = -960 from its anchor.
        gmeColorSetting.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmeCanvas.GetComponent<RectTransform>().rect.width / 2, 0);
        gmeColorSetting.GetComponent<_ColorSetting_S>().color = color;
        gmeColorSetting.GetComponent<_ColorSetting_S>().gmeReturn = gmeSource;
    }

    public void OnPanelQJXButtonsMouseDown() {

        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so [0] holds the
        // minimum corner and [2] the maximum.
        Vector3[] v = new Vector3[4];

        Lab3D.isMouseCtrlButton = true;

        foreach (LabQJX.QJXButton btn in Lab3D.labQJX.buttons) {
            // A button whose Count is zero cannot start a drag.
            if (btn.Count == 0) continue;
            GameObject btnGme = GameObject.Find(btn.gmeObjBtnName);
            RectTransform rt = btnGme.GetComponent<RectTransform>();
            rt.GetWorldCorners(v);
            float x1 = v[0].x;
            float x2 = v[2].x;
            float y2 = v[2].y;
            float y1 = v[0].y;
            if (tmpMouseX >= x1 && tmpMouseX <= x2 && tmpMouseY >= y1 && tmpMouseY <= y2) {
                // Players and their controllers go to the Ignore Raycast layer so picking during
                // the drag passes through them.
                foreach (GameObject gmePlayer in Lab3D.Players) {
                    gmePlayer.layer = LayerMask.NameToLayer("Ignore Raycast");
                }
                foreach (GameObject gmePlayerController in Lab3D.PlayerControllers) {
                    gmePlayerController.layer = LayerMask.NameToLayer("Ignore Raycast");
                }
                btn.isCreating = true;
                isGloabCreating = true;
                // Moving the button onto the canvas frees it from its panel, and the stored offset
                // keeps the pointer on the spot where the button was grabbed.
                btnGme.transform.SetParent(gmeCanvas.transform);
                relativeX = btnGme.transform.position.x - tmpMouseX;
                relativeY = btnGme.transform.position.y - tmpMouseY;
            }
        }
    }
    /// <summary>
    /// Moves the toggle button down to y -100 and the panel up to y 37; the hide handler below
    /// swaps the two positions.
    /// </summary>
    public void OnImagePBManualControlShowDown() {
        isPanelBottomShowed = true;
        GameObject tarGme = GameObject.Find("ImagePBManalControlShowButton");
        GameObject tarControlGme = GameObject.Find("Panel ControlBottom");
        RectTransform btnTransform = tarGme.GetComponent<Image>().rectTransform;
        btnTransform.anchoredPosition = new Vector2(0, -100);
        RectTransform transform = tarControlGme.GetComponent<Image>().rectTransform;
        transform.anchoredPosition = new Vector2(0, 37);


        Lab3D.isMouseCtrlButton = true;
    }
    public void OnImagePBManualControlHideDown() {
        GameObject tarButtonGme = GameObject.Find("ImagePBManalControlShowButton");
        GameObject tarPanelGme = GameObject.Find("Panel ControlBottom");
        RectTransform btnTransform = tarButtonGme.GetComponent<Image>().rectTransform;
        btnTransform.anchoredPosition = new Vector2(0, 37);
        RectTransform transform = tarPanelGme.GetComponent<Image>().rectTransform;
        transform.anchoredPosition = new Vector2(0, -100);
        isPanelBottomShowed = false;

        Lab3D.isMouseCtrlButton = true;
    }
    public void OnButtonTestClick() {
        LabObject tarLabObj = Lab3D.FindLabObjectByNameSW("FIREWALL");

        // Unity's Destroy runs at the end of the frame, so gmeObj can still be retagged after it.
        if (tarLabObj != null) {   // 删除防火墙
            Destroy(tarLabObj.gmeObj);
            Lab3D.labObjs.Remove(tarLabObj);
            // 为了防止建立联系时把联系物体也删除，暂时摆正
            Lab3D.RemoveAllLinkeds();
            tarLabObj.gmeObj.tag = "FormerObjs";
        } else {
            // Whichever branch runs, the player lists and every lab object's links are rebuilt
            // below.
            Instantiate(Resources.Load("Prefabs/FormerObjs/FIREWALL_F"), new Vector3(0, -0.0004f, 0), Quaternion.identity);
        }
        // 建立联系
        Lab3D.UpdatePlayerAndPlayerControl();
        foreach (LabObject labObj in Lab3D.labObjs) {
            Lab3D.UpdateLinkTos(labObj);
        }
    }
    public void OnPanelControlDown() {
        // Keeps the first canvas child whose name begins "Slider Wall " as the pressed control
        // until OnPanelControlUp clears it.
        Lab3D.gmePanelControlDown = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "Slider Wall ");
        NoMove();
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPanelControlUp() {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
}
