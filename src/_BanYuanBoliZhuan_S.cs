/*
 * Turns this object and its four handle children into an interactive lab item that the user can
 * select, drag to resize, and edit through a property panel. Awake builds a LabObjectOptics record
 * with a unique display name, position limits, a two-entry menu and the starting transform, and
 * adds it to Lab3D.labObjs. Start restores the transform from that record and registers six
 * LabProgram.BLs entries. Each Update copies the live transform back into the record's "0" fields
 * and switches the position limit types when the camera projection changes. LateUpdate tracks
 * selection from the trigger or the mouse, drives the resize while a handle is held, and shows or
 * hides the handles. SetPropertyPanel fills Lab3D.propertySets, and ApplyPropertyPanel reads them
 * back by position and reapplies them through PreparObjDatasForRun.
 */
using UnityEngine;

public class _BanYuanBoliZhuan_S : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The object last found to be selected. Null hides the handles at the end of LateUpdate, and a
    /// name equal to this object's name shows them.
    /// </summary>
    private UnityEngine.GameObject ParentObj;
    private UnityEngine.GameObject CubLine_1;
    private UnityEngine.GameObject CubLine_2;
    private UnityEngine.GameObject CubLine_3;
    private UnityEngine.GameObject CubLine_4;
    /// <summary>
    /// Child markers that all four handles are moved onto after every drag frame, so the handles
    /// follow the object as it is rescaled.
    /// </summary>
    private UnityEngine.GameObject CubLinePos_1;
    private UnityEngine.GameObject CubLinePos_2;
    private UnityEngine.GameObject CubLinePos_3;
    private UnityEngine.GameObject CubLinePos_4;
    private UnityEngine.GameObject BanYuanBoLiZhuan;
    private UnityEngine.GameObject BoLi_1;
    /// <summary>
    /// Child whose world position the root moves to when a drag ends, which re-centres the root's
    /// pivot.
    /// </summary>
    private UnityEngine.GameObject Localpos;
    /// <summary>
    /// The handle currently grabbed; it picks which branch of the drag code runs.
    /// </summary>
    private UnityEngine.GameObject obj;
    /// <summary>
    /// Handle distance per unit of x scale, fixed in Awake. It turns a dragged distance back into a
    /// scale: Dis 2 at scale.x 0.5 gives Ratio 4, and a later Dis of 3 gives a uniform scale of
    /// 0.75.
    /// </summary>
    private float Ratio;
    private float Dis;
    /// <summary>
    /// Root z captured when a mouse drag starts and restored on mouse release. The trigger path
    /// neither sets nor restores it.
    /// </summary>
    private float Pos_Z;
    /// <summary>
    /// Is2D and Is3D act as one two-state flag: exactly one is true after Awake. Update flips both
    /// together so that a projection change is handled only once.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// True from the moment a handle on the named layer is grabbed until the button or trigger is
    /// released.
    /// </summary>
    private bool DrawMash;
    /// <summary>
    /// Limits the TCControler setup to the first frame of each drag. Both release paths set it back
    /// to true.
    /// </summary>
    private bool InOnce = true;
    private LabObjectOptics labObj;
    private TCControler TC;

    private void Awake()
    {
        // Each handle and marker is found among the children by name prefix. Everything after this
        // assumes every lookup found an object.
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13972));
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13994));
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14016));
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14038));
        CubLinePos_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16168));
        CubLinePos_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16196));
        CubLinePos_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16224));
        CubLinePos_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16252));
        BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16280));
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16318));
        Localpos = Lab3D.GetChildGameObjectStartsWith(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16332));

        // Taken from the unscaled child layout before anything is resized, so Ratio matches the
        // starting x scale.
        Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
        Ratio = Dis / gameObject.transform.localScale.x;

        // ObjNameNO is post-incremented, so each instance gets a different number. The handles are
        // then renamed with the root name in front of the same string used to find them.
        gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16352) + Lab3D.ObjNameNO++;
        // ParentObj starts as this object, so the first LateUpdate sees its own name and makes the
        // handles visible.
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;
        CubLine_1.name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13972);
        CubLine_2.name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13994);
        CubLine_3.name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14016);
        CubLine_4.name = gameObject.name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14038);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;

        // Builds showName from the counter, which is already one past this object's number, plus a
        // suffix. It scans every registered record and restarts with suffix + 1 on any clash. For
        // example, with the counter at 5 and names ending in 5 and 6 already taken, the name ends
        // in 7. The ReferenceEquals test skips this record, and the loop ends because the list is
        // finite.
        int suffix = 0;
        bool nameTaken;
        do
        {
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16392) + (Lab3D.ObjNameNO + suffix);
            nameTaken = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (!object.ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    suffix++;
                    nameTaken = true;
                    break;
                }
            }
        }
        while (nameTaken);

        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16406);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16460);
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera sets limit type 0 and Is3D. A perspective camera sets type 2 and
        // Is2D. Update applies the same mapping whenever the projection changes later.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        // Position limits are the desktop bounds pulled inward: 1 on each x side, 2 at the bottom
        // and 1 at the top in y, and 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // The value of N is formatted and parsed back, so zheSheLv0 holds the formatted number
        // rather than the raw float.
        labObj.zheSheLv0 = double.Parse(BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11564)));

        // vector3Dates layout: indices 0–3 are handle world positions and 4–7 are handle local
        // scales, in handle order. Start, PreparObjDatasForRun and
        // DealObjDatasInUpdate_RuningAndPause all index into this layout.
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.localScale);
        labObj.vector3Dates.Add(CubLine_2.transform.localScale);
        labObj.vector3Dates.Add(CubLine_3.transform.localScale);
        labObj.vector3Dates.Add(CubLine_4.transform.localScale);

        // The "0" fields hold the stored state. PreparObjDatasForRun copies them to the live
        // fields and the transform, and Update overwrites them with the live transform every
        // frame.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        // iCount must match the length of both arrays below. Both entries start with state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14410);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14500);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14588);

        // Registered only after every field is set, so other readers of labObjs never see a partly
        // built record.
        Lab3D.labObjs.Add(labObj);
    }

    private void Start()
    {
        // Puts the root transform, the N values and the handle scales back from the record. Handle
        // positions are not part of that method, so the next four lines restore them from indices
        // 0–3.
        PreparObjDatasForRun();
        CubLine_1.transform.position = labObj.vector3Dates[0];
        CubLine_2.transform.position = labObj.vector3Dates[1];
        CubLine_3.transform.position = labObj.vector3Dates[2];
        CubLine_4.transform.position = labObj.vector3Dates[3];

        // Adds six entries named showName plus a suffix, holding x, y, z, rx, ry and rz as just
        // copied by PreparObjDatasForRun. The names use the showName current at Start and are not
        // rebuilt here afterwards.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14718);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14726);
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14740);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14748);
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14762);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14770);
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14784);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14800);
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14816);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14832);
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14848);
        bl.strType = string.Empty;
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14864);
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    private void Update()
    {
        // Runs first, so the record reflects this frame's transform before the limits are applied.
        DealObjDatasInUpdate_RuningAndPause();

        // Acts only when the projection differs from the mode recorded in Is2D/Is3D. A switch to
        // perspective sets type 2 and a switch to orthographic sets type 0.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Runs after the limit types are updated, so both calls see the current types for this
        // record.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    private void LateUpdate()
    {
        // Trigger selection. A handle of this object becomes the drag target, and the root is
        // looked up from it. A drag starts only if the handle is on the named layer. Choosing the
        // root keeps it selected, and choosing anything else clears the selection.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4)
            {
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(956)))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj == gameObject)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // Mouse selection follows the same rules, using the ray's hit object and
        // Lab3D.lastSelectedGmeObjName. It also records the root z so the release can restore it.
        if (Input.GetMouseButtonDown(0))
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4)
            {
                obj = ForRay.Obj_ForPlayercontroller;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(956)))
                {
                    DrawMash = true;
                    Pos_Z = gameObject.transform.position.z;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // A mouse release takes priority. The trigger-release branch is checked only in frames
        // without a mouse release, and it does not restore Pos_Z.
        if (Input.GetMouseButtonUp(0))
        {
            // Release order matters. Unparent the body, attach the handles to it, move the root to
            // Localpos while the body keeps its world place, then reparent the body. The pivot
            // moves without the body moving visibly, and the handles travel with the body from
            // then on.
            if (DrawMash)
            {
                DrawMash = false;
                TC.enabled = false;
                InOnce = true;
                BanYuanBoLiZhuan.transform.SetParent(null);
                CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);
                CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);
                gameObject.transform.position = Localpos.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Pos_Z);
            }
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && DrawMash)
        {
            DrawMash = false;
            TC.enabled = false;
            InOnce = true;
            BanYuanBoLiZhuan.transform.SetParent(null);
            CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);
            CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);
            gameObject.transform.position = Localpos.transform.position;
            BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
        }

        // Each frame of a drag repeats one pattern for the grabbed handle. Detach the body, move
        // the root onto the opposite handle, reattach, so scaling grows away from the fixed side.
        // Detach all handles so the new scale does not move them. On the first frame only, set up
        // the grabbed handle's TCControler. Then rescale from the handle distance and snap all
        // handles onto the markers.
        if (DrawMash)
        {
            if (obj == CubLine_1)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_3.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                // CubLine_1's parent stands in for all four handles. They are always detached and
                // reattached together, so one check is enough.
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_1.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90f, transform.eulerAngles.y, 0f);
                    // Handles 1 and 2 use +10 and +0.01 x offsets from the opposite handle.
                    // Handles 3 and 4 use the mirrored -10 and -0.01.
                    TC.lineBegin = CubLine_3.transform.localPosition + new Vector3(10f, 0f, 0f);
                    TC.lineEnd = CubLine_3.transform.localPosition + new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
                // The scale is uniform on all three axes, so any unequal starting scale is
                // replaced by Dis / Ratio on each axis. With Ratio 4 and the handles 3 apart, the
                // scale becomes 0.75.
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                // Every handle, including the grabbed one, is put back on its marker each frame.
                // The next frame's drag moves the grabbed handle away from the marker again.
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_2)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_4.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_2.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90f, transform.eulerAngles.y, 0f);
                    TC.lineBegin = CubLine_4.transform.localPosition + new Vector3(10f, 0f, 0f);
                    TC.lineEnd = CubLine_4.transform.localPosition + new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_3)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_1.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_3.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90f, transform.eulerAngles.y, 0f);
                    TC.lineBegin = CubLine_1.transform.localPosition + new Vector3(-10f, 0f, 0f);
                    TC.lineEnd = CubLine_1.transform.localPosition - new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_4)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_2.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_4.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90f, transform.eulerAngles.y, 0f);
                    TC.lineBegin = CubLine_2.transform.localPosition + new Vector3(-10f, 0f, 0f);
                    TC.lineEnd = CubLine_2.transform.localPosition - new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_4.transform.position, CubLine_2.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
        }

        // Handle visibility follows ParentObj. Null hides the handles, this object's name shows
        // them, and any other selection hides them unless Lab3D.iShowModalLevel is 1. CubLine_1's
        // active state stands in for all four, so SetActive runs only on an actual change.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
        }
    }

    /// <summary>
    /// Copies every "0" field into its live field and applies the result to the root transform. The
    /// live fields are what Start uses for its six entries.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.zheSheLv = labObj.zheSheLv0;
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);

        // The same value is written to the ZheSheLv_S on BanYuanBoLiZhuan, BoLi_1 and this object,
        // so all three stay equal.
        BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        BoLi_1.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;

        // Only handle scales are restored here. Handle positions are restored by the caller, as in
        // Start.
        CubLine_1.transform.localScale = labObj.vector3Dates[4];
        CubLine_2.transform.localScale = labObj.vector3Dates[5];
        CubLine_3.transform.localScale = labObj.vector3Dates[6];
        CubLine_4.transform.localScale = labObj.vector3Dates[7];
    }

    /// <summary>
    /// Called every Update. It overwrites the "0" fields and vector3Dates with the live transform
    /// and handles, so a "0" value set elsewhere lasts only if it is pushed to the transform first,
    /// as ApplyPropertyPanel does. Unity reports eulerAngles in 0–360, so stored rotations are
    /// non-negative even though the panel accepts -360 to 360.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.vector3Dates[0] = CubLine_1.transform.position;
        labObj.vector3Dates[1] = CubLine_2.transform.position;
        labObj.vector3Dates[2] = CubLine_3.transform.position;
        labObj.vector3Dates[3] = CubLine_4.transform.position;
        labObj.vector3Dates[4] = CubLine_1.transform.localScale;
        labObj.vector3Dates[5] = CubLine_2.transform.localScale;
        labObj.vector3Dates[6] = CubLine_3.transform.localScale;
        labObj.vector3Dates[7] = CubLine_4.transform.localScale;
    }

    /// <summary>
    /// Rebuilds the shared panel list from scratch in a fixed order of 12 entries. Entry 0 is a
    /// header, 1 is the name, 2 is zheSheLv0, 3 is a separator, 4 is a header, 5–7 are x, y and z,
    /// 8 is a header, and 9–11 are rx, ry and rz. ApplyPropertyPanel reads by these indices, so
    /// both methods must change together.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet set;
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14992);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15012);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9818);
        set.strPlaceholder = string.Empty;
        set.strProperty = labObj.showName;
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16496);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        // The bounds are the float values 1.3 and 2.1 widened to double, both inclusive. The value
        // uses the same format as in Awake, while the position and rotation entries use
        // Lab3D.strNumberRule.
        set.dProperty = double.Parse(labObj.zheSheLv0.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11564)));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 1.2999999523162842;
        set.isdminInclude = true;
        set.dmax = 2.0999999046325684;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9780);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15106);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        // Inclusive edit ranges: x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75, and each
        // rotation from -360 to 360. Scale is not offered, so the "0" scale fields keep their
        // current values.
        set.dmin = -1;
        set.isdminInclude = true;
        set.dmax = 1;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15148);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = 0;
        set.isdminInclude = true;
        set.dmax = 1;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15164);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = -0.75;
        set.isdminInclude = true;
        set.dmax = 0.75;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15180);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15200);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = -360;
        set.isdminInclude = true;
        set.dmax = 360;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15220);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = -360;
        set.isdminInclude = true;
        set.dmax = 360;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15234);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = -360;
        set.isdminInclude = true;
        set.dmax = 360;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
    }

    /// <summary>
    /// Follows SetPropertyPanel's layout. It skips index 0, reads 1 and 2, skips 3 and 4, reads
    /// 5–7, skips 8 and reads 9–11.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int index = 0;
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        labObj.zheSheLv0 = Lab3D.propertySets[index++].dProperty;
        index++;
        index++;
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;
        // Pushes the new values into the transform and the three ZheSheLv_S components right away,
        // so the next Update snapshot keeps them instead of overwriting them.
        this.PreparObjDatasForRun();
    }
}
