/*
 * Drives one SteamVR hand controller in a Unity lab scene: each frame it reads the controller pose
 * and button edges into the static ShowLine state, points a stylus ray to pick objects, grabs them
 * by ray or by trigger contact, moves them freely or along Lab3D translate controls, and puts them
 * back under their former parent on release. The controller also moves the player rig, either by a
 * dashed parabolic arc that teleports on trackpad release or by sliding with the touchpad. All
 * grab, selection and input state lives in ShowLine and Lab3D statics, so other scripts see the
 * same values. Update must call PlayerInputTest first, because every later step reads the
 * per-frame flags and pose it refreshes. Start must run CreateArc after the shared material
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;
using Valve.VR;

public partial class JD_VR_Ctr : MonoBehaviour
{

    //模型平面初始化
    public GameObject TCControlPlane = null;
    /// <summary>
    /// Set by ChooseUse when the grabbed LabObject has a "PlayControl" link. CtrUse then routes the
    /// object through MoveGameObjectByVROperator instead of parenting it to the hand.
    /// </summary>
    public bool isHasTCBoxA = false;

    /// <summary>
    /// VRCanvasPos is the target the VR canvas snaps to on start and on each menu press.
    /// </summary>
    public GameObject VRCanvasPos;
    public GameObject VRCanvas;
    /// <summary>
    /// HandModel supplies the pose that PlayerInputTest copies into ShowLine every frame, and the
    /// origin and direction of the teleport arc; most paths assume it is assigned.
    /// </summary>
    public GameObject HandModel;


    /// <summary>
    /// Dark grey is used when the ray points at nothing selectable; colorStay is a translucent
    /// green used over selectable objects and UI.
    /// </summary>
    Color colorExit = new Color(0.302f, 0.302f, 0.302f, 1.0f);
    Color colorStay = new Color(61f / 255f, 1, 0, 180f / 255f);


    /// <summary>
    /// RayOrigin is where the stylus line starts. While nothing is being pointed at, both line ends
    /// are set here, so the line has zero length.
    /// </summary>
    public GameObject RayOrigin;
    /// <summary>
    /// Marker that GetHitTime places 0.1 units above the arc's hit point; it is shown only while
    /// the arc hits something.
    /// </summary>
    public GameObject BiaoDian;

    /// <summary>
    /// Result of the last ray cast in RayCastObj. ChooseUse reads hit.point on the trigger-press
    /// frame to place the grab marker and compute the grab offset.
    /// </summary>
    RaycastHit hit;

    //初始化LineRenderer
    LineRenderer _stylusLine;

    //改变颜色
    Material handMater;

    /// <summary>
    /// Shown while ShowLine.SoftState is 1 or 2; Update skips all controller handling while it is
    /// shown.
    /// </summary>
    public GameObject MessageText;

    /// <summary>
    /// Parent of the arc segments. DrawArc activates it and PlayerMove deactivates it when the
    /// trackpad is released.
    /// </summary>
    public GameObject Line_Parent;

    //创建抛物线射线
    //控制碰撞点
    public LayerMask HitLayer;
    //碰撞间隔
    [Range(0, 1f)]
    private float segmentBreak = 0.08f;
    //初速度
    [Range(0, 10)]
    private float startVelocity = 5;

    //抛物线的总时间
    private float currentTime = 0;
    /// <summary>
    /// Scroll offset of the arc dashes. It grows at 0.2 times real time and wraps in DrawArc, so
    /// the dashes appear to flow along the arc.
    /// </summary>
    private float currentTimeOffset = 0;

    //击中的时间
    private float hitTime = 0;

    //设置一条抛物线的时间
    private float arcDuration = 2.0f;

    //弧线的时间偏移量
    float arcTimeOffset = 0;

    //控制弧度不受重力影响的一些参数
    private bool IsUseGravity = true;

    //设置有多少条线
    private int segmentCount = 10;

    //存储线的列表
    private List<LineRenderer> LineRendererList;
    /// <summary>
    /// Filled by GetHitTime each time DrawArc runs.
    /// </summary>
    private RaycastHit hitInfo;

    /// <summary>
    /// True only when the latest GetHitTime found a hit on HitLayer; PlayerMove teleports on
    /// release only in that case.
    /// </summary>
    private bool _canMove = false;
    /// <summary>
    /// relativeVector3 is the offset from the held object's pivot to the grab point. Moves subtract
    /// it so the grabbed point, not the pivot, follows the ray or hand. arcSpeed is the arc's
    /// initial velocity.
    /// </summary>
    Vector3 localPosition, relativeVector3, arcSpeed;

    public float LMD = 1;

    /// <summary>
    /// Read as the trackpad press: it drives isAxisPressed and its per-frame edges, and releasing
    /// it also clears TouchInt.
    /// </summary>
    public SteamVR_Action_Boolean hapticAction;

    /// <summary>
    /// Read as the trigger: it drives isTriggerPressed, its per-frame edges and Lab3D.mouseState.
    /// </summary>
    public SteamVR_Action_Boolean uiInteractAction;

    public SteamVR_Action_Vector2 touchPos;

    /// <summary>
    /// Touch start and end on the trackpad; touchPos is sampled only while it is touched.
    /// </summary>
    public SteamVR_Action_Boolean touch;

    /// <summary>
    /// Each press snaps the VR canvas to VRCanvasPos.
    /// </summary>
    public SteamVR_Action_Boolean menu;

    public SteamVR_Input_Sources handType;

    /// <summary>
    /// Touch angle from the previous frame, used to get the slide direction. It is reset to 0 when
    /// touch ends.
    /// </summary>
    private float LastFrameAngle;

    private float _moveAngle;

    public GameObject HeadVR;
    /// <summary>
    /// Clears the static trigger and UI flags, because static fields outlive a scene reload. Makes
    /// sure ShowLine.VRcontroller_obj refers to an object with the expected name: HandModel if it
    /// is assigned, otherwise a new empty GameObject.
    /// </summary>
    private void Awake()
    {
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.IsVRUI = false;
        if (HandModel != null)
        {
            ShowLine.VRcontroller_obj = HandModel;
            HandModel.name = ShowLine.VRcontroller_name;
        }
        else
        {
            ShowLine.VRcontroller_obj = new GameObject(ShowLine.VRcontroller_name);
        }
    }
    /// <summary>
    /// Finds the control plane and canvas by name, creates the hit marker, builds the stylus
    /// LineRenderer and the arc segments, then registers HandModel as the controller through
    /// VRStart.
    /// </summary>
    void Start()
    {
        #region 射线初始化
        // Prefers "TCControlPlane_VR" and falls back to "XR_MoveParent"; Update repeats this
        // lookup while the field is still null.
        if (GameObject.Find("TCControlPlane_VR"))
        {
            TCControlPlane = GameObject.Find("TCControlPlane_VR");
        }
        else if (TCControlPlane = GameObject.Find("XR_MoveParent"))
        {
            TCControlPlane = GameObject.Find("XR_MoveParent");
        }
        VRCanvas = GameObject.Find("CanvasVR");

        //初始位置
        ShowLine.HitPos = new GameObject("HitPoints");
        if (BiaoDian != null)
        {
            BiaoDian.SetActive(false);
        }
        // Stylus line tapers from 3 mm at the controller to 1 mm at the far end.
        _stylusLine = gameObject.AddComponent<LineRenderer>();
        _stylusLine.startWidth = 0.003f;
        _stylusLine.endWidth = 0.001f;
        // Instantiate gives this controller its own material copy, so recolouring does not change
        // the shared asset. The same instance is handed to every arc segment, so one colour change
        // affects the stylus and the arc together.
        _stylusLine.material = handMater = (Material)Instantiate(Resources.Load("material/New Red2"));
        // Must follow the material assignment, because CreateArc passes handMater to each segment.
        CreateArc();
        VRStart();
        #endregion
    }

    /// <summary>
    /// Runs in a fixed order: input and pose, object placement during creation, release, rig
    /// movement, UI pointing, then picking or controlling. Several branches return early, which
    /// skips everything after them, including the save of the last controller position.
    /// </summary>
    void Update()
    {
        // Recreates the hit marker if it was destroyed, because later steps parent and move it
        // without checking for null.
        if (ShowLine.HitPos == null)
        {
            ShowLine.HitPos = new GameObject("HitPoints");
        }
        if (TCControlPlane == null)
        {
            if (GameObject.Find("TCControlPlane_VR"))
            {
                TCControlPlane = GameObject.Find("TCControlPlane_VR");
            }
            else
            {
                TCControlPlane = GameObject.Find("XR_MoveParent");
            }
        }

        // SoftState 1 or 2 shows the message and freezes all controller handling for the frame.
        // SoftState 0 hides the message; any other value leaves its visibility unchanged.
        if (MessageText != null)
        {
            if (ShowLine.SoftState == 1 || ShowLine.SoftState == 2)
            {
                if (!MessageText.activeSelf)
                {
                    MessageText.SetActive(true);
                }
                return;
            }
            if (ShowLine.SoftState == 0 && MessageText.activeSelf)
            {
                MessageText.SetActive(false);
            }
        }

        // Must come first: it clears and re-derives this frame's press and release flags and
        // copies the hand pose that every later step reads.
        PlayerInputTest();
        // Only the start of the stylus is set here; each branch below decides where it ends.
        _stylusLine.SetPosition(0, RayOrigin.transform.position);

        if (ShowLine.IsCreating)
        {
            VRCreatOBJ(ShowLine.QJXState);
        }

        // Runs before the Droping and UI returns, so a trigger release or a requested release
        // (IsResUse) always drops the held object.
        if (ShowLine.TriggerReleasedThisFrame || ShowLine.IsResUse)
        {
            ReleasedUse();
        }

        // While the rig is moving, the stylus collapses to its origin and no picking or grabbing
        // happens.
        if (ShowLine.Droping)
        {
            _stylusLine.SetPosition(1, RayOrigin.transform.position);
            PlayerMove(ShowLine.MoveState);
            return;
        }

        // Over VR UI, the selection is cleared and the hit marker hidden, so a trigger press on
        // the UI cannot also grab a scene object.
        if (ShowLine.IsVRUI)
        {
            _stylusLine.SetPosition(1, ShowLine.UIHit_Pos);
            handMater.color = colorStay;
            ShowLine.ShotObj = null;
            ShowLine.ObjInSelecting = null;
            if (ShowLine.HitPos.activeSelf)
            {
                ShowLine.HitPos.SetActive(false);
            }
            return;
        }

        // Restores the previous object from the name Lab3D kept, after the reference was lost.
        if (ShowLine.lastUseObj == null && Lab3D.lastSelectedGmeObjName != string.Empty)
        {
            ShowLine.lastUseObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
        }

        // Picking only happens while nothing is held. Rig movement starts only when MoveState is
        // not -1 and the trackpad is held, so it cannot begin during a grab.
        if (ShowLine.UseObj == null)
        {
            ChooseUse();
            if (ShowLine.MoveState != -1 && ShowLine.isAxisPressed)
            {
                ShowLine.Droping = true;
            }
        }
        else
        {
            CtrUse();
        }

        if (!ShowLine.HitPos.activeSelf)
        {
            ShowLine.HitPos.SetActive(true);
        }
        // Saved last, so next frame's controller delta covers one frame. Frames that returned
        // early skip this, so the next delta can span several frames.
        ShowLine.VRcontroller_Lastpos = ShowLine.VRcontroller_pos;
    }

    /// <summary>
    /// Runs after all Update calls, so the held object ends every frame on the Default layer
    /// whatever layer changes were made during the frame.
    /// </summary>
    private void LateUpdate()
    {
        if (ShowLine.UseObj != null)
        {
            ShowLine.UseObj.layer = LayerMask.NameToLayer("Default");
        }

    }

    /// <summary>
    /// Places a newly created object while ShowLine.IsCreating is set. Mode 2 follows the
    /// controller ray onto a plane; mode 1 follows the ray onto the Ground layer within 10 units. A
    /// trigger or trackpad release ends the creation; for any other mode only the rotation is
    /// reset.
    /// </summary>
    private void VRCreatOBJ(int i)
    {
        Vector3 dir;
        Ray r;
        int mask;
        RaycastHit groundHit;
        LabObject tmpLabObj;

        if (ShowLine.isCreatingObj != null)
        {
            // Rotation is forced to identity every frame, so a new object is never tilted by the
            // controller.
            ShowLine.isCreatingObj.transform.rotation = Quaternion.identity;
        }

        if (i == 2)
        {
            // The plane is given by normal (0,0,1) through the world origin, and is intersected
            // with the controller ray.
            dir = ShowLine.Plane_Line_Point(new Vector3(0, 0, 1), Vector3.zero, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
            ShowLine.isCreatingObj.transform.position = dir;

            // Removing VRGameObject and clearing IsCreating finalises the object, before
            // ReleasedUse returns it to its parent.
            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                ReleasedUse();
            }
        }
        else if (i == 1)
        {
            r = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            // Bit mask with only the Ground layer set, so the ray ignores everything else.
            mask = 1 << LayerMask.NameToLayer("Ground");
            if (Physics.Raycast(r, out groundHit, 10, mask))
            {
                ShowLine.isCreatingObj.transform.position = groundHit.point;
            }

            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                // A second cast at release decides the outcome: if the ray is on the ground the
                // object is finalised there, otherwise the last selected LabObject is deleted by
                // name.
                if (Physics.Raycast(r, out groundHit, 10, mask))
                {
                    Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                    ShowLine.isCreatingObj.transform.position = groundHit.point;
                }
                else
                {
                    tmpLabObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
                    if (tmpLabObj != null)
                    {
                        Lab3D.DeleteLabObject(tmpLabObj.gmeObj.name);
                    }
                    else
                    {
                        MonoBehaviour.print("Check your pervious creating object");
                    }
                }
                ReleasedUse();
            }
        }
    }

    /// <summary>
    /// Ends a grab. It clears IsResUse first so a requested release runs once, returns early if
    /// nothing is held, and otherwise restores the object to its recorded parent. It then records
    /// the object as last used, with its root name in Lab3D, and clears every grab field so
    /// ChooseUse can pick again next frame.
    /// </summary>
    private void ReleasedUse()
    {
        ShowLine.IsResUse = false;
        if (ShowLine.UseObj == null)
        {
            return;
        }
        // Applies to objects that were parented to the controller: created objects (VRGameObject),
        // or objects without TCControler that have a parent. Other objects were moved in place and
        // keep their parent.
        if (ShowLine.UseObj.GetComponent<VRGameObject>() != null
            || (ShowLine.UseObj.GetComponent<TCControler>() == null && ShowLine.UseObj.transform.parent != null))
        {
            // World position is captured before reparenting and applied again afterwards, so the
            // object stays where it was dropped.
            Vector3 dir = ShowLine.UseObj.transform.position;
            if (ShowLine.HitParnet != null)
            {
                ShowLine.UseObj.transform.parent = ShowLine.HitParnet.transform;
                // SetSiblingIndex puts the object back at the child index ChooseUse recorded,
                // keeping the parent's child order.
                ShowLine.UseObj.transform.SetSiblingIndex(ShowLine.ChildIndex);
                ShowLine.HitParnet.layer = LayerMask.NameToLayer("New Layer");
            }
            else
            {
                ShowLine.UseObj.transform.parent = null;
            }
            ShowLine.UseObj.transform.position = dir;
        }

        ShowLine.lastUseObj = ShowLine.UseObj;
        // The root's name is stored, so Lab3D's selection always refers to the top-level object.
        Lab3D.lastSelectedGmeObjName = ShowLine.lastUseObj.transform.root.name;
        Lab3D.isMouseSelected = false;
        ShowLine.UseObj = null;
        ShowLine.HitParnet = null;
        ShowLine.ObjInHandforTrigger = null;
        ShowLine.HitPos.transform.SetParent(null);
        ShowLine.UsedByTrigger = false;
        ShowLine.UsedByRay = false;
    }
    /// <summary>
    /// 平移物体
    /// </summary>
    /// <param name="i"></param>
    private void PlayerMove(int i)
    {
        // Mode 0 is arc teleport. The arc is redrawn every frame while the trackpad is held, and
        // the jump happens on release.
        if (i == 0)
        {
            DrawArc();

            //放置位置
            if (ShowLine.AxisReleasedThisFrame)
            {
                if (_canMove)
                {
                    // Moves the rig root so the head, not the rig origin, lands over Drop_point:
                    // the head's local offset is removed and its height added back. Example:
                    // Drop_point (2,0.1,3) and head local (0.5,1.6,0.2) give root (1.5,0.1,2.8),
                    // assuming the root is not rotated.
                    gameObject.transform.root.position = ShowLine.Drop_point - ShowLine.VR_Head.transform.localPosition + new Vector3(0, ShowLine.VR_Head.transform.localPosition.y, 0);
                }
                Line_Parent.SetActive(false);
                ShowLine.Droping = false;
            }
        }
        else if (i == 1)
        {
            // Mode 1 slides the rig at 0.2 units per second: TouchInt 1 goes along the pointing
            // direction, 2 goes back, 3 goes to the controller's left, and 4 to its right.
            // TouchInt 0 does not move the rig.
            if (ShowLine.TouchInt == 1)
            {
                transform.root.Translate(ShowLine.VRcontroller_dir * 0.2f * Time.deltaTime);
            }
            else if (ShowLine.TouchInt == 2)
            {
                transform.root.Translate(-ShowLine.VRcontroller_dir * 0.2f * Time.deltaTime);
            }
            else if (ShowLine.TouchInt == 3)
            {
                transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * 0.2f * Time.deltaTime);
            }
            else if (ShowLine.TouchInt == 4)
            {
                transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * 0.2f * Time.deltaTime);
            }

            // A trackpad release ends sliding; PlayerInputTest also resets TouchInt to 0 on that
            // release.
            if (ShowLine.AxisReleasedThisFrame)
            {
                ShowLine.Droping = false;
            }
        }
    }


    #region CtrUse
    /// <summary>
    /// 抓住物体
    /// </summary>
    private void CtrUse()
    {
        // True when the held object has an entry in Lab3D.tranCtrls, so its motion must follow
        // that control.
        bool ctrObj = false;

        // Puts the previously used object back on "New Layer" while a different object is held.
        if (ShowLine.lastUseObj != null && ShowLine.lastUseObj != ShowLine.UseObj)
        {
            ShowLine.CheckChild(ShowLine.lastUseObj, "New Layer");
        }

        for (int i = 0; i < Lab3D.tranCtrls.Count; i++)
        {
            if (Lab3D.tranCtrls[i].gameObject == ShowLine.UseObj)
            {
                ctrObj = true;
                break;
            }
        }

        //射线控制
        if (ShowLine.UsedByRay)
        {
            // HitPos is a child of the held object since the grab, so the stylus end follows the
            // grabbed point.
            _stylusLine.SetPosition(1, ShowLine.HitPos.transform.position);
            // Constrained or linked objects are moved by the controller delta through
            // MoveGameObjectByVROperator. All other objects become children of the controller and
            // follow it rigidly.
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || ctrObj || isHasTCBoxA))
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
            }
            else
            {
                if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
                {
                    // The current parent is re-recorded only if a parent was recorded at grab
                    // time, so ReleasedUse restores the parent the object had just before it moved
                    // to the hand.
                    if (ShowLine.HitParnet != null && ShowLine.UseObj.transform.parent != null)
                    {
                        ShowLine.HitParnet = ShowLine.UseObj.transform.parent.gameObject;
                    }
                    ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                    // Stores the object's offset relative to the controller right after it becomes
                    // the controller's child.
                    localPosition = ShowLine.UseObj.transform.localPosition;
                }
                if (!ShowLine.IsCreating)
                {
                    // CtrOBJ is skipped while an object is being created, because VRCreatOBJ
                    // positions it then.
                    ShowLine.CtrOBJ();
                }
            }
        }
        //扳机控制
        else if (ShowLine.UsedByTrigger)
        {
            if (ShowLine.UseObj.GetComponent<VRGameObject>() == null
                && (ShowLine.UseObj.GetComponent<TCControler>() != null || ctrObj || isHasTCBoxA))
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
            }
            else if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            // A trigger grab uses hand contact, not the ray, so the stylus collapses to its
            // origin.
            _stylusLine.SetPosition(1, RayOrigin.transform.position);
        }
    }
    #endregion


    #region ChooseUse
    /// <summary>
    /// 抓住之前选定
    /// </summary>
    private void ChooseUse()
    {
        LabObject tmpLabObj;

        if (ShowLine.ObjInHandforTrigger != null)
        {
            ShowLine.ObjInHandforRay = null;
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforTrigger;
            _stylusLine.SetPosition(1, RayOrigin.transform.position);
        }
        else
        {
            RayCastObj();
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforRay;
        }

        // An object hit with the "Mask" tag gets a VR_Hight component once, with StateObj 1.
        if (ShowLine.NormalTr != null)
        {
            if (ShowLine.NormalTr.GetComponent<VR_Hight>() == null)
            {
                ShowLine.NormalTr.AddComponent<VR_Hight>();
                ShowLine.NormalTr.GetComponent<VR_Hight>().StateObj = 1;
            }
        }

        // Everything below runs only on the frame the trigger goes down.
        if (!ShowLine.TriggerPressedThisFrame)
        {
            return;
        }

        ShowLine.UseObj = ShowLine.ObjInSelecting;
        // Grab modes need TriggerByVR to be 0. The parent and sibling index are saved so
        // ReleasedUse can return the object to the same place.
        if (ShowLine.ObjInHandforTrigger != null && ShowLine.TriggerByVR == 0)
        {
            if (ShowLine.ObjInHandforTrigger.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforTrigger.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByTrigger = true;
        }
        else if (ShowLine.ObjInHandforRay != null && ShowLine.TriggerByVR == 0)
        {
            // The hit marker is parented to the object at the ray's hit point, so it moves with
            // the object during a ray grab.
            ShowLine.HitPos.transform.parent = ShowLine.UseObj.transform;
            ShowLine.HitPos.transform.position = hit.point;
            if (ShowLine.ObjInHandforRay.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforRay.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByRay = true;
        }

        if (ShowLine.UseObj != null)
        {
            Lab3D.lastSelectedGmeObjName = ShowLine.UseObj.transform.root.name;
            // The previous object returns to "New Layer" and the new object's hierarchy goes to
            // "Default".
            if (ShowLine.lastUseObj != null && ShowLine.lastUseObj != ShowLine.UseObj)
            {
                ShowLine.CheckChild(ShowLine.lastUseObj, "New Layer");
            }
            ShowLine.CheckChild(ShowLine.UseObj, "Default");

            if (ShowLine.UsedByRay)
            {
                // Example: hit at (1,1,0) on an object at (1,0,0) gives (0,1,0). Later moves set
                // the position to the new point minus (0,1,0), so the grabbed point stays under
                // the ray.
                relativeVector3 = hit.point - ShowLine.UseObj.transform.position;
            }
            else if (ShowLine.UsedByTrigger)
            {
                relativeVector3 = ShowLine.VRcontroller_pos - ShowLine.UseObj.transform.position;
            }

            // Reset for every new grab, then set if any link of the grabbed LabObject has linkType
            // "PlayControl".
            isHasTCBoxA = false;
            tmpLabObj = Lab3D.FindLabObjectByGameObject(ShowLine.UseObj);
            if (tmpLabObj != null)
            {
                foreach (Lab3D.LinkedTo tmpLT in tmpLabObj.linkedTos)
                {
                    if (tmpLT.linkType == "PlayControl")
                    {
                        isHasTCBoxA = true;
                        ShowLine.RayCastPoint = hit.point;
                        break;
                    }
                }
            }
            ShowLine.RayCastPoint = hit.point;
            Lab3D.FindLabObjectByName(ShowLine.UseObj.name);
        }
        else if (!ShowLine.IsVRUI && ShowLine.lastUseObj != null && Lab3D.mouseState == 1)
        {
            ShowLine.CheckChild(ShowLine.lastUseObj, "New Layer");
        }
    }
    #endregion

    #region RayCastObj
    /// <summary>
    /// 射线检测物体 
    /// </summary>
    private void RayCastObj()
    {
        Ray r;
        LayerMask layer1, layer2, layer3, layer4;

        if (ShowLine.ObjInHandforRay != null)
        {
            handMater.color = colorStay;
        }
        else if (ShowLine.ShotObj != null
            && (ShowLine.ShotObj.name.StartsWith("Gun") || ShowLine.ShotObj.name.StartsWith("Row") || ShowLine.ShotObj.name.StartsWith("Mole")
            || ShowLine.ShotObj.name.StartsWith("Lab_TC_N2P") || ShowLine.ShotObj.name.StartsWith("Lab_TC_P2N")))
        {
            handMater.color = colorStay;
        }
        else
        {
            handMater.color = colorExit;
        }

        // For 0.2 s after fTimeTriggleExit (when it is non-zero), no ray is cast and the stylus
        // collapses, so the ray does not pick up the object the hand just left.
        if (Time.time - ShowLine.fTimeTriggleExit < 0.2f && ShowLine.fTimeTriggleExit != 0)
        {
            _stylusLine.SetPosition(1, RayOrigin.transform.position);
            return;
        }

        if (ShowLine.TriggerByVR == 0)
        {
            ShowLine.ShotObj = null;
        }
        ShowLine.ObjInHandforRay = null;
        // TriggerByVR 2 keeps ShotObj fixed until the trigger is released, then returns to 0.
        if (!ShowLine.isTriggerPressed && ShowLine.TriggerByVR == 2)
        {
            ShowLine.TriggerByVR = 0;
        }

        r = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        layer2 = 1 << LayerMask.NameToLayer("TCControlPlane");
        layer3 = 1 << LayerMask.NameToLayer("Player");
        layer1 = 1 << LayerMask.NameToLayer("UI");
        // Two passes: if anything on the UI layer lies within 100 units, the real cast sees only
        // UI. Otherwise it sees every layer except TCControlPlane and Player. The second cast
        // overwrites hit.
        if (Physics.Raycast(r, out hit, 100, layer1))
        {
            layer4 = layer1;
        }
        else
        {
            layer4 = ~(layer2 | layer3);
        }

        if (Physics.Raycast(r, out hit, 100, layer4))
        {
            if (ShowLine.TriggerByVR != 2)
            {
                ShowLine.ShotObj = hit.collider.gameObject;
            }
            ShowLine.HitPos.transform.position = hit.point;
            ShowLine.NormalTr = null;

            // Checked in order: a Mask tag marks the object for highlight only, "Box" names grab
            // their root object, "show_text" names shoot their parent, and "Gun" names shoot the
            // collider itself. Anything else grabs whatever CheckParent returns.
            if (hit.collider.transform.tag == "Mask")
            {
                ShowLine.NormalTr = hit.collider.gameObject;
            }
            else if (hit.collider.name.StartsWith("Box"))
            {
                ShowLine.ObjInHandforRay = hit.collider.transform.root.gameObject;
            }
            else if (hit.collider.name.StartsWith("show_text"))
            {
                if (ShowLine.TriggerByVR == 0 || ShowLine.TriggerByVR == 2)
                {
                    ShowLine.ShotObj = hit.collider.transform.parent.gameObject;
                }
            }
            else if (hit.collider.name.StartsWith("Gun"))
            {
                if (ShowLine.TriggerByVR == 0)
                {
                    ShowLine.ShotObj = hit.collider.gameObject;
                }
            }
            else
            {
                ShowLine.ObjInHandforRay = ShowLine.CheckParent(hit.collider.transform);
            }

            // A trigger press on a Teleport-tagged collider moves all players and player
            // controllers to "New Layer", clears isPlayerControlSelected on every LabObject, then
            // puts only the hit collider on Default.
            if (ShowLine.TriggerPressedThisFrame && hit.collider.transform.tag == "Teleport")
            {
                foreach (GameObject tmpGO in Lab3D.Players)
                {
                    tmpGO.layer = LayerMask.NameToLayer("New Layer");
                }
                foreach (GameObject tmpGO in Lab3D.PlayerControllers)
                {
                    tmpGO.layer = LayerMask.NameToLayer("New Layer");
                }
                foreach (LabObject tmpLO in Lab3D.labObjs)
                {
                    tmpLO.isPlayerControlSelected = false;
                }
                hit.collider.gameObject.layer = LayerMask.NameToLayer("Default");
            }

            _stylusLine.SetPosition(1, hit.point);
        }
        //射线未击中任何物体
        else
        {
            if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforTrigger == null)
            {
                HandVibrate(1000, colorExit);
            }
            ShowLine.ObjInHandforRay = null;
            ShowLine.ShotObj = null;
            // On a miss, the stylus extends 6 units along the pointing direction.
            _stylusLine.SetPosition(1, ShowLine.VRcontroller_dir * 6 + RayOrigin.transform.position);
        }
    }
    #endregion

    /// <summary>
    /// Sets the shared pointer material to the given colour.
    /// </summary>
    private void HandVibrate(ushort i, Color co)
    {
        handMater.color = co;
    }

    /// <summary>
    /// Moves a held object by controller motion. It uses the first Lab3D translate control
    /// registered for the object; failing that, a "PlayControl" link; failing both, it translates
    /// freely by the controller delta. Afterwards it lets Lab3D fix the position and notifies the
    /// parent of certain named objects.
    /// </summary>
    private void MoveGameObjectByVROperator(GameObject tmpGmeObj, Vector3 oldPosition, Vector3 newPosotion)
    {
        Vector3 v3 = Vector3.zero;
        bool canMove = false;
        LabObject tmpLabObject = null;
        RaycastHit planeHit;
        float x;
        float y;
        float z;

        // Looked up by name before moving, because the link fallback and FixPosition need the
        // LabObject.
        tmpLabObject = Lab3D.FindLabObjectByName(tmpGmeObj.name);

        #region move
        foreach (Lab3D.TranslateControl tmoWR in Lab3D.tranCtrls)
        {
            if (tmoWR.gameObject != tmpGmeObj)
            {
                continue;
            }
            // Type 0 follows the controller delta in world space, with no constraint.
            if (tmoWR.type == 0)
            {
                tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
            }
            else
            {
                // The plane is defined in the object's parent space: parented there, reset to the
                // control's position, then turned by the control's rotation.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = tmoWR.position;
                TCControlPlane.transform.Rotate(tmoWR.rotate);
                if (ShowLine.UsedByRay)
                {
                    // The plane is moved to the grab point, and the controller ray is cast against
                    // the TCControlPlane layer alone, so the object slides across the plane under
                    // the ray.
                    TCControlPlane.transform.position = ShowLine.RayCastPoint;
                    Ray r = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
                    int mask = 1 << LayerMask.NameToLayer("TCControlPlane");
                    if (Physics.Raycast(r, out planeHit, 100, mask))
                    {
                        tmpGmeObj.transform.position = planeHit.point - relativeVector3;
                    }
                }
                else if (ShowLine.UsedByTrigger)
                {
                    // For a trigger grab, the controller position is projected onto the plane
                    // along the plane's local up axis.
                    v3 = Math3D.GetFootOfPlane3D(ShowLine.VRcontroller_pos,
                         TCControlPlane.transform.TransformDirection(0, 1, 0),
                          TCControlPlane.transform.position);
                    tmpGmeObj.transform.position = v3 - relativeVector3;
                }

                // Type 1 with isCheckMinMax clamps each local axis on its own. Example: min
                // (0,0,0), max (1,1,1) and local (1.4,-0.2,0.5) give (1,0,0.5).
                if (tmoWR.type == 1 && tmoWR.isCheckMinMax == true)
                {
                    x = tmpGmeObj.transform.localPosition.x;
                    y = tmpGmeObj.transform.localPosition.y;
                    z = tmpGmeObj.transform.localPosition.z;
                    if (x < tmoWR.min.x)
                    {
                        x = tmoWR.min.x;
                    }
                    if (x > tmoWR.max.x)
                    {
                        x = tmoWR.max.x;
                    }
                    if (y < tmoWR.min.y)
                    {
                        y = tmoWR.min.y;
                    }
                    if (y > tmoWR.max.y)
                    {
                        y = tmoWR.max.y;
                    }
                    if (z < tmoWR.min.z)
                    {
                        z = tmoWR.min.z;
                    }
                    if (z > tmoWR.max.z)
                    {
                        z = tmoWR.max.z;
                    }
                    tmpGmeObj.transform.localPosition = new Vector3(x, y, z);
                }

                // Types 2 and 3 project the local position onto the line from lineBegin to
                // lineEnd; they differ only in the last argument passed to GetFootOfLine3D.
                if (tmoWR.type == 2)
                {
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tmoWR.lineBegin, tmoWR.lineEnd, false);
                }
                else if (tmoWR.type == 3)
                {
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tmoWR.lineBegin, tmoWR.lineEnd, true);
                }
            }
            // Only the first matching control is applied, and the fallbacks below are skipped.
            canMove = true;
            break;
        }
        #endregion

        // The linked object sets the plane position, then the plane is laid flat with a 90° turn
        // about X and moved to the grab point. The ray starts from this component's transform, not
        // from HandModel.
        if (tmpLabObject != null && canMove == false)
        {
            foreach (Lab3D.LinkedTo lt in tmpLabObject.linkedTos)
            {
                if (lt.linkType == "PlayControl")
                {
                    TCControlPlane.transform.position = Lab3D.FindLabObjectByGuid(lt.guid).gmeObj.transform.position;
                    TCControlPlane.transform.rotation = Quaternion.identity;
                    TCControlPlane.transform.Rotate(90, 0, 0);
                    TCControlPlane.transform.position = ShowLine.RayCastPoint;
                    Ray r = new Ray(transform.position, transform.forward);
                    int mask = 1 << LayerMask.NameToLayer("TCControlPlane");
                    if (Physics.Raycast(r, out planeHit, 100, mask))
                    {
                        if (ShowLine.UsedByRay)
                        {
                            tmpGmeObj.transform.position = planeHit.point - relativeVector3;
                        }
                        else if (ShowLine.UsedByTrigger)
                        {
                            tmpGmeObj.transform.position = transform.position - relativeVector3;
                        }
                    }
                    // canMove is set even when the plane was not hit, so the free-translate
                    // fallback does not run. The z coordinate is always copied from the linked
                    // object.
                    canMove = true;
                    tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y,
                    Lab3D.FindLabObjectByGuid(lt.guid).gmeObj.transform.position.z);
                    break;
                }
            }
        }

        if (canMove == false)
        {
            tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
        }
        Lab3D.FixPosition(tmpLabObject);
        // Records the final position for other ShowLine users.
        ShowLine.oldPositionUsedByMove = tmpGmeObj.transform.position;
        ShowLine.isFirstMove = false;

        // SendMessage with default options logs an error when no component on the parent has the
        // named method.
        if (tmpGmeObj.name == "L_Table")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("LTable_vr");
        }
        else if (tmpGmeObj.name == "Auxi_L_Table")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Auxi_LTable_vr");
        }
        else if (tmpGmeObj.name == "Table")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Table_vr");
        }
        else if (tmpGmeObj.name == "Table2")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Table2_vr");
        }
        else if (tmpGmeObj.name == "XRman")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("XRman_VR");
        }
        else if (tmpGmeObj.name == "Cala")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Cala_vr");
        }
        else if (tmpGmeObj.name == "Ammeter")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Ammeter_vr");
        }
        else if (tmpGmeObj.name == "Ammeter_NTE")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Ammeter_NTE_vr");
        }
        else if (tmpGmeObj.name == "Ammeter_NTP")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Ammeter_NTP_vr");
        }
        else if (tmpGmeObj.name == "Voltmeter_NPN")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Voltmeter_NPN_vr");
        }
        else if (tmpGmeObj.name == "Voltmeter_PNP")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("Voltmeter_PNP_vr");
        }
        else if (tmpGmeObj.name == "CoilCtr_EEE")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("CoilCtr_EEE_vr");
        }
    }

    /// <summary>
    /// Builds segmentCount (10) LineRenderers under Line_Parent, all starting disabled. They have
    /// shadows and probes turned off and share handMater, so the arc colour follows the pointer
    /// colour.
    /// </summary>
    private void CreateArc()
    {
        LineRendererList = new List<LineRenderer>(segmentCount);
        for (int i = 0; i < segmentCount; i++)
        {
            GameObject gameObject = new GameObject("segmentZero->" + i);
            LineRendererList.Add(gameObject.AddComponent<LineRenderer>());
            LineRendererList[i].startWidth = 0.01f;
            LineRendererList[i].endWidth = 0.01f;
            LineRendererList[i].material = handMater;


            LineRendererList[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            LineRendererList[i].receiveShadows = false;
            LineRendererList[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            LineRendererList[i].reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            LineRendererList[i].enabled = false;
            gameObject.transform.SetParent(Line_Parent.transform);
        }
    }

    /// <summary>
    /// 抛物线部分
    /// </summary>
    private void DrawArc()
    {
        if (Line_Parent.activeSelf == false)
        {
            Line_Parent.SetActive(true);
        }

        float fTimeStep = arcDuration / segmentCount;
        arcSpeed = HandModel.transform.forward * startVelocity;

        //超过设定的值后重新计时
        currentTimeOffset = (Time.time - arcTimeOffset) * 0.2f;
        // The offset wraps once it exceeds 0.28 (0.2 + 0.08), which is after 1.4 s of real time,
        // because it grows at 0.2 per second.
        if (currentTimeOffset > fTimeStep + segmentBreak)
        {
            currentTimeOffset = 0;
            arcTimeOffset = Time.time;
        }

        float fTime = currentTimeOffset;
        // GetHitTime also moves the marker, sets _canMove and recolours the material.
        hitTime = GetHitTime(out hitInfo);

        int i;
        for (i = 0; i < segmentCount; i++)
        {
            float fNextTime = fTime + fTimeStep;

            Vector3 prePos = GetTimePosition(fTime);
            Vector3 pos = GetTimePosition(fNextTime);

            SetPostion(i, prePos, pos);

            // Example with offset 0 and hitTime 0.5: dash 0 covers 0 to 0.2 and t becomes 0.28;
            // dash 1 covers 0.28 to 0.48, then t becomes 0.56 and the loop stops at i = 1.
            fTime += fTimeStep + segmentBreak;
            if (fTime > hitTime)
            {
                break;
            }
        }

        // After a break, i still points at the dash just drawn, so HideLine(i) disables it too. In
        // the example only dash 0 stays visible. With no hit, i reaches 10 and nothing is hidden.
        HideLine(i);
    }

    /// <summary>
    /// 设置线段的起始点和结束点
    /// </summary>
    /// <param name="index"></param>
    /// <param name="StartPostion"></param>
    /// <param name="endPostion"></param>
    public void SetPostion(int index, Vector3 StartPostion, Vector3 endPostion)
    {
        LineRendererList[index].enabled = true;
        LineRendererList[index].SetPosition(0, StartPostion);
        LineRendererList[index].SetPosition(1, endPostion);
    }
    /// <summary>
    /// 抛物线上面的每一个点
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public Vector3 GetTimePosition(float time)
    {

        Vector3 gravity = IsUseGravity ? Physics.gravity : Vector3.zero;

        //改成手柄的位置
        Vector3 pos = HandModel.transform.position + time * arcSpeed + 0.5f * time * time * gravity;


        return pos;

    }

    /// <summary>
    /// 提供当前抛物线击中碰撞器的时间
    /// </summary>
    /// <returns></returns>
    public float GetHitTime(out RaycastHit hitInfo)
    {

        float preTime = 0;//预先的时间
        float fTimeStep = arcDuration / segmentCount;

        Vector3 prPos = GetTimePosition(preTime);
        hitInfo = default(RaycastHit);

        for (int i = 0; i < segmentCount; i++)
        {
            float fNextTime = fTimeStep + preTime;

            Vector3 Pos = GetTimePosition(fNextTime);

            if (Physics.Linecast(prPos, Pos, out hitInfo, HitLayer))
            {
                _canMove = true;
                Vector3 hitPos = hitInfo.point + Vector3.up * 0.1f;
                BiaoDian.transform.position = hitPos;
                ShowLine.Drop_point = hitPos;
                BiaoDian.SetActive(true);

                float distance = Vector3.Distance(prPos, Pos);
                float newOffsetTime = hitInfo.distance;
                handMater.color = Color.green;
                // Example: chord 0.2 to 0.4 s, 1.0 unit long, hit 0.25 along it, gives 0.2 + 0.25
                // × 0.2 = 0.25.
                return preTime + (newOffsetTime / distance) * fTimeStep;
            }
            else
            {
                // Each missed chord turns the pointer red and hides the marker; a later hit
                // reverses this in the same call.
                _canMove = false;
                handMater.color = Color.red;
                BiaoDian.SetActive(false);
            }

            prPos = Pos;
            preTime = fNextTime;
        }

        //在抛物线时间内没有发现任何碰撞体，返回一个最大值
        return float.MaxValue;
    }

    /// <summary>
    /// 隐藏线
    /// </summary>
    /// <param name="Num"></param>
    public void HideLine(int Num)
    {
        // Disables segments from Num to the end; Num equal to segmentCount disables nothing.
        for (int i = Num; i < segmentCount; i++)
        {
            LineRendererList[i].enabled = false;
        }

    }
    /// <summary>
    /// Registers HandModel as the controller and seeds the last position, so the first frame's
    /// movement delta is not measured from the origin.
    /// </summary>
    private void VRStart()
    {
        ShowLine.HandState = 1;
        ShowLine.VRcontroller_obj = HandModel;
        ShowLine.VRcontroller_Lastpos = HandModel.transform.position;
        if (VRCanvas != null && VRCanvasPos != null)
        {
            // Lerp with t = 1 returns the target exactly, so the canvas jumps straight to
            // VRCanvasPos.
            VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1);
        }
    }

    /// <summary>
    /// Looks up the controller's trigger and trackpad models by name every frame until each is
    /// found, then adds VR_Hight once: StateObj 2 for the trigger, 3 for the trackpad.
    /// </summary>
    private void AddHighLight()
    {
        if (!ShowLine.Obj_trigger)
        {
            ShowLine.Obj_trigger = GameObject.Find("ViveFocusPlus_ControllerModel_Right_TriggerModel");
            if (ShowLine.Obj_trigger)
            {
                if (ShowLine.Obj_trigger.GetComponent<VR_Hight>() == null)
                {
                    ShowLine.Obj_trigger.AddComponent<VR_Hight>();
                    ShowLine.Obj_trigger.GetComponent<VR_Hight>().StateObj = 2;
                }
            }
        }
        if (!ShowLine.Obj_trackpad)
        {
            ShowLine.Obj_trackpad = GameObject.Find("ViveFocusPlus_ControllerModel_Right_TrackpadModel");
            if (ShowLine.Obj_trackpad)
            {
                if (ShowLine.Obj_trackpad.GetComponent<VR_Hight>() == null)
                {
                    ShowLine.Obj_trackpad.AddComponent<VR_Hight>();
                    ShowLine.Obj_trackpad.GetComponent<VR_Hight>().StateObj = 3;
                }
            }
        }
    }

    /// <summary>
    /// Copies the hand pose into ShowLine and turns SteamVR action edges into ShowLine flags. The
    /// ...ThisFrame flags are cleared first and set only on a real transition, so each press or
    /// release is reported in exactly one frame.
    /// </summary>
    private void PlayerInputTest()
    {
        AddHighLight();

        ShowLine.VRcontroller_pos = HandModel.transform.position;
        ShowLine.VRcontroller_rot = HandModel.transform.rotation;
        ShowLine.VRcontroller_dir = HandModel.transform.forward;

        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.TriggerReleasedThisFrame = false;
        ShowLine.AxisPressedThisFrame = false;
        ShowLine.AxisReleasedThisFrame = false;

        if (uiInteractAction.GetStateDown(handType))
        {
            if (!ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerPressedThisFrame = true;
            }
            ShowLine.isTriggerPressed = true;
            // mouseState 1 marks the trigger as down for Lab3D and for ChooseUse's deselect
            // branch.
            Lab3D.mouseState = 1;
            // The static CameraMain_S.IsChange flag makes ChangeUiControl run only once, on the
            // first trigger press.
            if (!CameraMain_S.IsChange)
            {
                CameraMain_S.IsChange = true;
                GameObject.Find("TCControlPlane").GetComponent<CameraMain_S>().ChangeUiControl();
            }
        }
        else if (uiInteractAction.GetStateUp(handType))
        {
            if (ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerReleasedThisFrame = true;
            }
            ShowLine.isTriggerPressed = false;
            Lab3D.mouseState = 0;
        }

        if (touch.GetStateDown(handType))
        {
            ShowLine.isAxisTouch = true;
        }
        else if (touch.GetStateUp(handType))
        {
            ShowLine.isAxisTouch = false;
            ShowLine.Touch_angel = LastFrameAngle = 0;
        }

        if (hapticAction.GetStateDown(handType))
        {
            if (!ShowLine.isAxisPressed)
            {
                ShowLine.AxisPressedThisFrame = true;
            }
            ShowLine.isAxisPressed = true;
        }
        else if (hapticAction.GetStateUp(handType))
        {
            if (ShowLine.isAxisPressed)
            {
                ShowLine.AxisReleasedThisFrame = true;
            }
            ShowLine.isAxisPressed = false;
            ShowLine.TouchInt = 0;
        }

        if (menu.GetStateDown(handType))
        {
            if (VRCanvas != null && VRCanvasPos != null)
            {
                VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1);
            }
        }

        if (ShowLine.isAxisTouch)
        {
            ShowLine.TouchPos = touchPos.GetAxis(handType);
            // Touch angle is measured from the pad's +X axis.
            ShowLine.Touch_angel = ShowLine.Angle(new Vector2(1, 0), ShowLine.TouchPos);
            ShowLine.Touch_dif_angel = LastFrameAngle - ShowLine.Touch_angel;

            // Only changes of 1 to 20 degrees count as sliding: a positive change gives direction
            // 0, a negative one gives 1. Larger jumps, such as 359 to 1, leave the direction
            // unchanged.
            if (ShowLine.Touch_dif_angel > 1 && ShowLine.Touch_dif_angel < 20)
            {
                ShowLine.Sliding_Dir = 0;
            }
            else if (ShowLine.Touch_dif_angel < -1 && ShowLine.Touch_dif_angel > -20)
            {
                ShowLine.Sliding_Dir = 1;
            }

            // Sectors: 45–135 gives 1 (forward), 315–45 gives 4 (right), 225–315 gives 2 (back),
            // 135–225 gives 3 (left). Angles exactly on a boundary, or exactly 180, leave TouchInt
            // unchanged.
            if (ShowLine.Touch_angel > 45 && ShowLine.Touch_angel < 135)
            {
                ShowLine.TouchInt = 1;
            }
            else if ((ShowLine.Touch_angel > 0 && ShowLine.Touch_angel < 45) || (ShowLine.Touch_angel > 315 && ShowLine.Touch_angel < 360))
            {
                ShowLine.TouchInt = 4;
            }
            else if (ShowLine.Touch_angel > 225 && ShowLine.Touch_angel < 315)
            {
                ShowLine.TouchInt = 2;
            }
            else if ((ShowLine.Touch_angel > 135 && ShowLine.Touch_angel < 180) || (ShowLine.Touch_angel > 180 && ShowLine.Touch_angel < 225))
            {
                ShowLine.TouchInt = 3;
            }

            LastFrameAngle = ShowLine.Touch_angel;
        }

        // During a ray grab, hand movement over 5 mm since the last frame is compared with the
        // pointing direction. Within 45° gives Move_State 2, from 135° to 180° gives 1, and angles
        // in between leave it unchanged.
        if (ShowLine.UsedByRay && ShowLine.UseObj != null
            && Vector3.Distance(ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos) > 0.005f)
        {
            ShowLine.Move_Dir = ShowLine.VRcontroller_pos - ShowLine.VRcontroller_Lastpos;
            ShowLine.Move_Angle = Vector3.Angle(ShowLine.Move_Dir, ShowLine.VRcontroller_dir);
            if (ShowLine.Move_Angle >= 0 && ShowLine.Move_Angle <= 45)
            {
                ShowLine.Move_State = 2;
            }
            else if (ShowLine.Move_Angle <= 180 && ShowLine.Move_Angle >= 135)
            {
                ShowLine.Move_State = 1;
            }
        }
    }


    /// <summary>
    /// Hand-contact events go to ShowLine only while nothing is held, so touching other colliders
    /// during a grab does not change the selection.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandEnterObj(other);
        }}

    private void OnTriggerStay(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandStayObj(other);
        }}

    private void OnTriggerExit(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandExitObj(other);
        }

    }
}
