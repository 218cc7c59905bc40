/*
 * When its object is clicked with the mouse or hit by the VR trigger, it calls
 * OnPressDownJieXianZhu on the ElectricsDevice above it. It passes its Number and GetJieXianDian
 * as a callback for its children's world positions. Awake finds the device once, and both press
 * paths return when none was found. The mouse path first checks UI state, and the VR path first
 * checks the modal level.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ElectricsDeviceJieXianZhu_S:MonoBehaviour {
    /// <summary>
    /// 节线柱序号
    /// </summary>
    public int Number;
    private ElectricsDevice device;
    private GameObject gmeObjLayerForCreateElecWire;
    private GameObject Device_Steamvr;

    void Awake()
    {
        // GetComponentInParent searches this object first, then its ancestors.
        device = gameObject.GetComponentInParent<ElectricsDevice>();
        if (device == null)
        {
            Debug.Log(transform.parent.name + ":" + name + " object does not have a ElectricsDevice component.");
            return;
        }
    }

    private void Update()
    {
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }
      


        if (CameraMain_S.IsVR)
        {
            if (ShowLine.ShotObj
            && ShowLine.ShotObj == this.gameObject
            )
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    // The press is handled only while TriggerByVR is 0 or 1, and each handled
                    // press flips it. Example: 0, press handled, 1, press handled, 0.
                    if (ShowLine.TriggerByVR == 0 || ShowLine.TriggerByVR == 1)
                    {
                        if (device == null)
                        {
                            return;
                        }
                        // Passes the method itself rather than its result, so the device reads the
                        // child positions whenever it calls back.
                        device.OnPressDownJieXianZhu(this.Number, GetJieXianDian);

                        if (ShowLine.TriggerByVR == 0)
                        {
                            ShowLine.TriggerByVR = 1;
                        }
                        else
                        {
                            ShowLine.TriggerByVR = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 点击创建节线柱的节线
    /// </summary>
    void OnMouseDown()
    {
        GameObject gmePanel = GameObject.Find("/UICanvasGame/Image_PanelEquipmentPlacement");
        if (gmePanel == null)
            return;

        // Clicks that land on a UI element are not treated as presses on this object.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            return;

        GameObject gmeBtn = Lab3D.GetChildGameObjectByName(gmePanel, "Panel_JieXianZhu");
        if (gmeBtn != null)
        {
            RectTransform rectBtn = gmeBtn.GetComponent<RectTransform>();
            // Hit test on the panel's rect. It spans x from position.x to x plus the scaled width,
            // and is centered vertically on position.y. Example: position (100,200), width 50,
            // height 20, scale 1 gives x 100 to 150 and y 190 to 210. Outside this area the panel
            // is hidden and handling continues. Inside, an active panel stops the press and an
            // inactive one lets it continue.
            if (Lab3D.mouseX < rectBtn.position.x
                || Lab3D.mouseX > rectBtn.position.x + rectBtn.rect.width * gmeBtn.transform.lossyScale.x
                || Lab3D.mouseY < rectBtn.position.y - 0.5f * rectBtn.rect.height * gmeBtn.transform.lossyScale.y
                || Lab3D.mouseY > rectBtn.position.y + 0.5f * rectBtn.rect.height * gmeBtn.transform.lossyScale.y)
            {
                gmeBtn.SetActive(false);
            }
            else if (gmeBtn.activeSelf)
            {
                return;
            }
        }

        // Unlike ElectricsDeviceHotArea, this only reads the shared flag and never sets it.
        if (Lab3D.isMouseCtrlButton)
            return;

        if (device == null)
            return;

        device.OnPressDownJieXianZhu(this.Number, GetJieXianDian);
    }
    /// <summary>
    /// 获取所属的节线的点的新的世界坐标
    /// </summary>
    /// <returns></returns>
    public Vector3[] GetJieXianDian()
    {
        // One entry per direct child in child order, so a post with no children yields an empty
        // array.
        Vector3[] vecPos = new Vector3[transform.childCount];
        for (int i = 0; i < vecPos.Length; i++)
        {
            vecPos[i] = transform.GetChild(i).position;
        }

        return vecPos;
    }
}
