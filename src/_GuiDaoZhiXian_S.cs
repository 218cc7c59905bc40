/*
 * Builds and runs a straight box piece in a 3D physics lab, made of a box (gmeCube), two end
 * handles (gmeEdge_L, gmeEdge_R) and two more parts (gmeBi1, gmeBi2), all recorded in labObj and
 * registered in Lab3D.labObjs. Awake fills labObj with defaults. Start applies them and publishes
 * twelve named values to LabProgram.BLs. Update runs each frame: it reshapes the box from the
 * handle positions, syncs lab values with the transform according to Lab3D.iPlayStation, and
 * refreshes the published values. Lab values are Unity units times NewtonCommon.dScale, and each
 * quantity has a start copy (dNewtonDatas0, x0...) and a live copy (dNewtonDatas, x...).
 * WriteBLToObj writes named values back, and SetPropertyPanel and ApplyPropertyPanel fill and read
 * a settings form whose rows must stay in matching order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class _GuiDaoZhiXian_S : MonoBehaviour
{
    /// <summary>
    /// The lab record for this piece; Awake replaces whatever was assigned with a new
    /// LabObjectNewton, and every other method reads and writes through it.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Box whose local scale is (fLength, fHeight, fWidth); Refresh moves its world pose onto this
    /// object, and its BoxCollider's physics material carries bounciness and friction.
    /// </summary>
    public GameObject gmeCube;
    /// <summary>
    /// Handle kept at the box's local -x end; with gmeEdge_R it defines the box when a handle is on
    /// the layer checked in Update and Lab3D.mouseState is 1.
    /// </summary>
    public GameObject gmeEdge_L;
    public GameObject gmeEdge_R;
    /// <summary>
    /// Part whose y scale Refresh derives from dNewtonDatas0[3] and whose colour is colorDates[0];
    /// gmeBi2 is given the same x and z scale as this one.
    /// </summary>
    public GameObject gmeBi1;
    public GameObject gmeBi2;
    #region 属性
    /// <summary>
    /// Sizes in Unity units along the box's local x, z and y respectively; stored in lab units,
    /// multiplied by NewtonCommon.dScale, at dNewtonDatas indices 0, 1 and 2.
    /// </summary>
    float fLength = 1.0f;
    float fWidth = 0.2f;
    float fHeight = 0.1f;
    double dOldScale;
    /// <summary>
    /// Set every frame in Update; Refresh only gives the handles a visible scale while it is true,
    /// otherwise Update holds them at zero scale.
    /// </summary>
    bool isShowEdge;
    /// <summary>
    /// Lazily built lookup from a published-value suffix to the case number used by RefreshBL;
    /// static, so it is built once and shared by every instance.
    /// </summary>
    static Dictionary<string, int> cg;
    /// <summary>
    /// Same suffixes as cg but numbered in a different order, for WriteBLToObj only; swapping the
    /// two tables would route values to the wrong fields.
    /// </summary>
    static Dictionary<string, int> ci;
    #endregion

    /// <summary>
    /// Runs before Start and prepares everything Start relies on: a named, registered labObj whose
    /// two parameter lists hold seven entries each and a two-entry menu.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {

        labObj = new LabObjectNewton();
        #region  物体
        labObj.gmeObj = this.gameObject;
        // Post-increment: the GameObject takes the current counter value and the shared counter
        // moves on by one for the next object.
        this.gameObject.name = StringHelper.Get(32868) + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        // Tries display names from the number just given to the GameObject upward. Example:
        // ObjNameNO was 5, is now 6, so the first try ends in 5; if another registered object
        // already shows that name, iNameAdd becomes 1 and 6 is tried, rescanning the whole list
        // each time until no object matches.
        int iNameAdd = 0;
        bool isNameUsed = true;
        while (isNameUsed)
        {
            labObj.showName = StringHelper.Get(32902) + (Lab3D.ObjNameNO - 1 + iNameAdd);
            isNameUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isNameUsed = true;
                    iNameAdd++;
                    break;
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = StringHelper.Get(32914);
        labObj.type = StringHelper.Get(33010);
        labObj.iNewtonType = 1300;

        labObj.iSelectOrder = 1;

        // Keep the placement the piece had when created.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        #endregion
        #region  刚体
        labObj.isRigidbody = false;

        labObj.isSeparateXZ = false;
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        // Box colour, put on gmeCube's material by every Refresh and editable in the settings
        // form.
        labObj.colObject = new Color(0.7372549f, 0.7372549f, 0.7372549f);
        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;

        labObj.fHeightMapLevel = 0f;

        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0.0f;

        labObj.InitNewtonObject(this.gameObject);

        // Each Add to the start list is mirrored at once into the live list, and the rest of the
        // class reads them by fixed index: 0 length, 1 width, 2 height (lab units), 3 the value
        // behind the gmeBi y scale, 4 bounciness, 5 static friction, 6 dynamic friction.
        labObj.dNewtonDatas0.Add(fLength * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas0.Add(fWidth * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
        labObj.dNewtonDatas0.Add(fHeight * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[2]);
        // Index 3 starts at 0, so Refresh gives gmeBi1 and gmeBi2 a y scale of 0 until it is
        // changed.
        labObj.dNewtonDatas0.Add(0d * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[3]);
        // Bounciness starts at 0.5; both friction values start at 0.
        labObj.dNewtonDatas0.Add(0.5);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[4]);
        labObj.dNewtonDatas0.Add(0d);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[5]);
        labObj.dNewtonDatas0.Add(0d);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[6]);

        // Colour for gmeBi1 and gmeBi2, with alpha about one half.
        labObj.colorDates.Add(new Color(0.5019608f, 0.5019608f, 0.5019608f, 0.5019608f));
        #endregion
        #region  菜单
        labObj.isMenuEnable = true; labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0.0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = StringHelper.Get(9130);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = StringHelper.Get(9220);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = StringHelper.Get(25890);
        #endregion
        // Registered last, so the name loop above compared only against objects added before this
        // one.
        Lab3D.labObjs.Add(labObj);

    }

    /// <summary>
    /// Walks sub_transform and all its descendants depth-first; on every material whose shader name
    /// equals StringHelper.Get(2722), the float property named by StringHelper.Get(32070) is
    /// halved, so 0.5 becomes 0.25 and a second call on the same tree makes it 0.125.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetSmoothnessForChildren(Transform sub_transform)
    {
        MeshRenderer meshRenderer = sub_transform.gameObject.GetComponent<MeshRenderer>();

        if (meshRenderer != null)
        {
            for (int i = 0; i < meshRenderer.materials.Length; i++)
            {
                if (meshRenderer.materials[i].shader.name == StringHelper.Get(2722))
                {
                    meshRenderer.materials[i].SetFloat(StringHelper.Get(32070), meshRenderer.materials[i].GetFloat(StringHelper.Get(32070)) * 0.5f);
                }
            }
        }

        for (int i = 0; i < sub_transform.childCount; i++)
        {
            SetSmoothnessForChildren(sub_transform.GetChild(i));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        // Remembers the scale factor in effect when the piece starts.
        dOldScale = NewtonCommon.dScale;

        // PreparObjDatasForRun places the transform at the start pose, derives fLength, fWidth and
        // fHeight and sets the collider material; Refresh then lays out the box, handles and gmeBi
        // parts with those sizes, so the order matters.
        PreparObjDatasForRun();
        Refresh();

        #region 属性

        LabProgram.BL BL;

        // Twelve values are published as showName plus a suffix, each with its current text as
        // both value and initial value, in this order: indices 4, 5, 6, x, y, z, rx, ry, rz, index
        // 0, enabled, visible. RefreshBL and WriteBLToObj find them by the same suffixes, so a new
        // value needs an entry here and in both cg and ci.
        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.dNewtonDatas[4].ToString();
        BL.name = labObj.showName + StringHelper.Get(30796);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(30804);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.dNewtonDatas[5].ToString();
        BL.name = labObj.showName + StringHelper.Get(30816);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(32454);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.dNewtonDatas[6].ToString();
        BL.name = labObj.showName + StringHelper.Get(30844);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(30854);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.x.ToString();
        BL.name = labObj.showName + StringHelper.Get(26104);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26112);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.y.ToString();
        BL.name = labObj.showName + StringHelper.Get(26126);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26134);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.z.ToString();
        BL.name = labObj.showName + StringHelper.Get(26148);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26156);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.rx.ToString();
        BL.name = labObj.showName + StringHelper.Get(26170);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26186);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.ry.ToString();
        BL.name = labObj.showName + StringHelper.Get(26202);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26218);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.rz.ToString();
        BL.name = labObj.showName + StringHelper.Get(26234);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26250);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.strValue = BL.strInitValue = labObj.dNewtonDatas[0].ToString();
        BL.name = labObj.showName + StringHelper.Get(27698);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(27716);
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringHelper.Get(26394);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26412);
        // Booleans are published as one of two StringHelper strings, 3472 for true and 4032 for
        // false; WriteBLToObj instead reads a number and treats 0.5 or more as true.
        if (labObj.isEnable)
        {
            BL.strValue = BL.strInitValue = StringHelper.Get(3472);
        }
        else
        {
            BL.strValue = BL.strInitValue = StringHelper.Get(4032);
        }
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + StringHelper.Get(26422);
        BL.strType = string.Empty;
        BL.strNote = StringHelper.Get(26442);
        if (labObj.isVisible)
        {
            BL.strValue = BL.strInitValue = StringHelper.Get(3472);
        }
        else
        {
            BL.strValue = BL.strInitValue = StringHelper.Get(4032);
        }
        LabProgram.BLs.Add(BL);

        #endregion

        #region 此处为 添加游戏 初始化

        // Renderers match isVisible from the first frame; Update repeats this every frame.
        gmeCube.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeBi1.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeBi2.GetComponent<MeshRenderer>().enabled = labObj.isVisible;

        gmeEdge_L.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeEdge_R.GetComponent<MeshRenderer>().enabled = labObj.isVisible;

        #endregion

    }


    #region 数据处理

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        // Layer looked up by the name from StringHelper.Get(388). If either handle or the piece
        // itself is on it, the handles are shown; if a handle is on it while Lab3D.mouseState is
        // 1, the box is rebuilt from the handles below.
        int iEdgeLayer = LayerMask.NameToLayer(StringHelper.Get(388));

        if (gmeEdge_L.layer == iEdgeLayer || gmeEdge_R.layer == iEdgeLayer || this.gameObject.layer == iEdgeLayer)
        {
            isShowEdge = true;
            gmeEdge_L.SetActive(true);
            gmeEdge_R.SetActive(true);
        }
        else
        {
            isShowEdge = false;
            // When not shown, the handles are shrunk to zero scale rather than deactivated;
            // Refresh leaves their scale alone while isShowEdge is false.
            gmeEdge_L.transform.localScale = Vector3.zero;
            gmeEdge_R.transform.localScale = Vector3.zero;
        }

        if ((gmeEdge_L.layer == iEdgeLayer || gmeEdge_R.layer == iEdgeLayer) && Lab3D.mouseState == 1)
        {
            // The box spans the two handles: length is their local distance and centre their
            // midpoint. Example: handles at (-0.4, -0.3, 0) and (0, 0, 0) give fLength 0.5 and
            // centre (-0.2, -0.15, 0).
            fLength = Vector3.Distance(gmeEdge_L.transform.localPosition, gmeEdge_R.transform.localPosition);
            gmeCube.transform.localPosition = (gmeEdge_L.transform.localPosition + gmeEdge_R.transform.localPosition) / 2f;
            gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);

            // Angle about z from the left-minus-right offset: acos when x dominates and asin when
            // y dominates, with the sign taken from the other axis. With fDx -0.4, fDy -0.3,
            // fLength 0.5, acos(-0.8) is 143.13° and fDy < 0 makes it -143.13°. With fDx 0.3, fDy
            // -0.4, asin(-0.8) gives -53.13° and stays. Handles at x -0.5 and 0.5 give 180°.
            float fDx = gmeEdge_L.transform.localPosition.x - gmeEdge_R.transform.localPosition.x;
            float fDy = gmeEdge_L.transform.localPosition.y - gmeEdge_R.transform.localPosition.y;
            float fAngle = 0f;
            if (Mathf.Abs(fDx) >= Mathf.Abs(fDy))
            {
                fAngle = Mathf.Acos(fDx / fLength) * Mathf.Rad2Deg;
                if (fDy < 0f) { fAngle = -fAngle; }
            }
            else
            {
                fAngle = Mathf.Asin(fDy / fLength) * Mathf.Rad2Deg;
                if (fDx < 0f) { fAngle = -fAngle; }
            }

            // Box and both handles take the same z angle so the handles stay square to the box;
            // once no handle qualifies, Refresh moves this rotation onto the object and zeroes
            // these local angles.
            gmeCube.transform.localEulerAngles = new Vector3(0f, 0f, fAngle);
            gmeEdge_L.transform.localEulerAngles = new Vector3(0f, 0f, fAngle);
            gmeEdge_R.transform.localEulerAngles = new Vector3(0f, 0f, fAngle);

            // While stopped the new length also becomes the start length, so the stopped-state
            // copy from start to live keeps it; while running or paused only the live value
            // changes.
            if (Lab3D.iPlayStation == 0)
            {
                labObj.dNewtonDatas0[0] = fLength * NewtonCommon.dScale;
                labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
            }
            else
            {
                labObj.dNewtonDatas[0] = fLength * NewtonCommon.dScale;
            }
        }
        else
        {
            // With no drag, the layout is rebuilt every frame from fLength, fWidth and fHeight, so
            // changes to those fields appear on the next frame.
            Refresh();
        }

        // Stopped (0): capture transform and sizes as start values. Running or paused (1 or 2):
        // capture them as live values and reapply the collider material. Any other value skips
        // both.
        if (Lab3D.iPlayStation == 0)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // Runs after the capture above in the same frame, so the start values it copies back
        // already include any move just made; called first, it would push the older start pose
        // onto the transform.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Published values are refreshed after the sync, so they carry this frame's numbers.
        RefreshBL();

        gmeCube.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeBi1.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeBi2.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeEdge_L.GetComponent<MeshRenderer>().enabled = labObj.isVisible;
        gmeEdge_R.GetComponent<MeshRenderer>().enabled = labObj.isVisible;

        // A disabled piece gets trigger colliders, which in Unity report overlaps without blocking
        // other bodies; the handles' colliders are not touched.
        gmeCube.GetComponent<BoxCollider>().isTrigger = !labObj.isEnable;
        gmeBi1.GetComponent<BoxCollider>().isTrigger = !labObj.isEnable;
        gmeBi2.GetComponent<BoxCollider>().isTrigger = !labObj.isEnable;

        // This comes after the SetActive(true) above, so isMouseOperateEnable decides whether the
        // handles are active this frame.
        gmeEdge_L.SetActive(labObj.isMouseOperateEnable);
        gmeEdge_R.SetActive(labObj.isMouseOperateEnable);
    }

    /// <summary>
    /// Rewrites the text of this piece's published values from labObj. An entry matches when its
    /// name contains the separator from StringHelper.Get(8354) and the text before the first
    /// separator equals showName; the rest of the name, separator included, is looked up in cg.
    /// Every matching entry gets dLabTime set to the current lab time, even when its suffix is not
    /// in cg.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RefreshBL()
    {
        int i;
        int iIndex;
        string strSubBL = null;
        int iCase;

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(StringHelper.Get(8354)))
            {
                continue;
            }
            // Only the first separator is used, so a showName that itself contains the separator
            // never matches.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(StringHelper.Get(8354))) != labObj.showName)
            {
                continue;
            }

            iIndex = LabProgram.BLs[i].name.IndexOf(StringHelper.Get(8354));
            // The suffix starts with the separator, so the cg keys, which Start appended straight
            // onto showName, must also start with it for a lookup to succeed.
            strSubBL = LabProgram.BLs[i].name.Substring(iIndex, LabProgram.BLs[i].name.Length - iIndex);
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (strSubBL == null)
            {
                continue;
            }

            if (cg == null)
            {
                // Built on first use by any instance; cases 0 to 11 follow the order in which
                // Start registered the values.
                Dictionary<string, int> cgNew = new Dictionary<string, int>(12);
                cgNew.Add(StringHelper.Get(30796), 0);
                cgNew.Add(StringHelper.Get(30816), 1);
                cgNew.Add(StringHelper.Get(30844), 2);
                cgNew.Add(StringHelper.Get(26104), 3);
                cgNew.Add(StringHelper.Get(26126), 4);
                cgNew.Add(StringHelper.Get(26148), 5);
                cgNew.Add(StringHelper.Get(26170), 6);
                cgNew.Add(StringHelper.Get(26202), 7);
                cgNew.Add(StringHelper.Get(26234), 8);
                cgNew.Add(StringHelper.Get(27698), 9);
                cgNew.Add(StringHelper.Get(26394), 10);
                cgNew.Add(StringHelper.Get(26422), 11);
                cg = cgNew;
            }

            if (cg.TryGetValue(strSubBL, out iCase))
            {
                switch (iCase)
                {
                    case 0:
                        // ToString() without arguments formats with the current culture.
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[4].ToString();
                        break;
                    case 1:
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[5].ToString();
                        break;
                    case 2:
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[6].ToString();
                        break;
                    case 3:
                        LabProgram.BLs[i].strValue = labObj.x.ToString();
                        break;
                    case 4:
                        LabProgram.BLs[i].strValue = labObj.y.ToString();
                        break;
                    case 5:
                        LabProgram.BLs[i].strValue = labObj.z.ToString();
                        break;
                    case 6:
                        LabProgram.BLs[i].strValue = labObj.rx.ToString();
                        break;
                    case 7:
                        LabProgram.BLs[i].strValue = labObj.ry.ToString();
                        break;
                    case 8:
                        LabProgram.BLs[i].strValue = labObj.rz.ToString();
                        break;
                    case 9:
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                        break;
                    case 10:
                        if (labObj.isEnable)
                        {
                            LabProgram.BLs[i].strValue = StringHelper.Get(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = StringHelper.Get(4032);
                        }
                        break;
                    case 11:
                        if (labObj.isVisible)
                        {
                            LabProgram.BLs[i].strValue = StringHelper.Get(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = StringHelper.Get(4032);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 直接写入 BL 对应物体
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Writes LabProgram.strValue_tmp into the field named by strSubBL, which is passed without
        // the separator; prepending it here forms the same key Start used. Numbers go through
        // float.Parse or double.Parse, which throw on text that is not a number. While stopped,
        // the start copy is updated and PreparObjDatasForRun re-places the piece; in other states
        // the transform is moved directly and Refresh lays the parts out again.
        int iCase;
        strSubBL = StringHelper.Get(8354) + strSubBL;
        // Same suffixes as cg, but enabled and visible come first, so case numbers here differ
        // from those in RefreshBL.
        if (ci == null)
        {
            Dictionary<string, int> cii = new Dictionary<string, int>(12);
            cii.Add(StringHelper.Get(26394), 0);
            cii.Add(StringHelper.Get(26422), 1);
            cii.Add(StringHelper.Get(30796), 2);
            cii.Add(StringHelper.Get(30816), 3);
            cii.Add(StringHelper.Get(30844), 4);
            cii.Add(StringHelper.Get(26104), 5);
            cii.Add(StringHelper.Get(26126), 6);
            cii.Add(StringHelper.Get(26148), 7);
            cii.Add(StringHelper.Get(26170), 8);
            cii.Add(StringHelper.Get(26202), 9);
            cii.Add(StringHelper.Get(26234), 10);
            cii.Add(StringHelper.Get(27698), 11);
            ci = cii;
        }

        if (strSubBL != null && ci.TryGetValue(strSubBL, out iCase))
        {
            switch (iCase)
            {
                case 0:
                    // 0.5 or more means true: "1" and "0.7" enable, "0" and "0.3" disable.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isEnable = true; } else { labObj.isEnable = false; }
                    break;
                case 1:
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isVisible = true; } else { labObj.isVisible = false; }
                    break;
                case 2:
                    // While stopped the start copy must change too, because each stopped Update
                    // copies start onto live and would undo a live-only edit; in other states the
                    // start copy keeps the old value.
                    labObj.dNewtonDatas[4] = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonDatas0[4] = labObj.dNewtonDatas[4];
                    }
                    break;
                case 3:
                    labObj.dNewtonDatas[5] = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonDatas0[5] = labObj.dNewtonDatas[5];
                    }
                    break;
                case 4:
                    labObj.dNewtonDatas[6] = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonDatas0[6] = labObj.dNewtonDatas[6];
                    }
                    break;
                case 5:
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.x0 = labObj.x;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        // Lab units back to Unity units: with dScale 10, x = 25 puts the piece at
                        // 2.5. This case also reapplies rotation; the y and z cases below set only
                        // the position.
                        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                        Refresh();
                    }
                    break;
                case 6:
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.y0 = labObj.y;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                        Refresh();
                    }
                    break;
                case 7:
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                        Refresh();
                    }
                    break;
                case 8:
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rx0 = labObj.rx;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                        // The box's local rotation is cleared first because Refresh copies the
                        // box's world rotation onto this object; a leftover angle from a drag
                        // would otherwise be added to the value just set.
                        gmeCube.transform.localEulerAngles = Vector3.zero;
                        Refresh();
                    }
                    break;
                case 9:
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.ry0 = labObj.ry;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                        gmeCube.transform.localEulerAngles = Vector3.zero;
                        Refresh();
                    }
                    break;
                case 10:
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rz0 = labObj.rz;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                        gmeCube.transform.localEulerAngles = Vector3.zero;
                        Refresh();
                    }
                    break;
                case 11:
                    // A negative length is raised to 0, although the settings form only accepts
                    // lengths above 0.
                    labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dNewtonDatas[0] < 0d)
                    {
                        labObj.dNewtonDatas[0] = 0d;
                    }
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        // Running or paused: resize the box now in Unity units, leaving the start
                        // length as it was.
                        fLength = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
                        gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);
                        Refresh();
                    }
                    break;
                default:
                    break;
            }
        }


    }

    /// <summary>
    /// On every stopped frame, turns the current transform and sizes into start values (position
    /// and sizes times dScale, Euler angles as the transform reports them) and copies the three
    /// sizes into the live list. Example: with dScale 10, a transform x of 1.2 becomes x0 = 12.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.dNewtonDatas0[0] = fLength * NewtonCommon.dScale;
        labObj.dNewtonDatas0[1] = fWidth * NewtonCommon.dScale;
        labObj.dNewtonDatas0[2] = fHeight * NewtonCommon.dScale;



        // Unity reports Euler angles from 0 to 360, so a rotation set as -30 reads back here as
        // 330.
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = this.transform.position.z * NewtonCommon.dScale;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
    }

    /// <summary>
    /// While running or paused, copies the transform and sizes into the live values only, so the
    /// start values stay available for PreparObjDatasForRun; then reapplies bounciness and both
    /// friction values from indices 4 to 6 to the box collider's material.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = this.transform.position.x * NewtonCommon.dScale;
        labObj.y = this.transform.position.y * NewtonCommon.dScale;
        labObj.z = this.transform.position.z * NewtonCommon.dScale;

        labObj.rx = this.gameObject.transform.eulerAngles.x;
        labObj.ry = this.gameObject.transform.eulerAngles.y;
        labObj.rz = this.gameObject.transform.eulerAngles.z;

        labObj.dNewtonDatas[0] = fLength * NewtonCommon.dScale;
        labObj.dNewtonDatas[1] = fWidth * NewtonCommon.dScale;
        labObj.dNewtonDatas[2] = fHeight * NewtonCommon.dScale;

        gmeCube.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        // Bounciness of 0 or less is replaced with NewtonCommon.fTXXS_Min.
        if (gmeCube.GetComponent<BoxCollider>().material.bounciness <= 0f) { gmeCube.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min; }

        gmeCube.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeCube.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
    }

    /// <summary>
    /// 此处为 游戏运行前的 数据初始化
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // Copies every start value onto its live counterpart, divides the sizes by dScale into
        // fLength, fWidth and fHeight, moves the transform to the start pose and sets the collider
        // material. Example: dNewtonDatas0[0] = 10 with dScale 10 gives fLength 1. It does not lay
        // out the parts; the next Refresh does that.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];


        fLength = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);
        fHeight = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);


        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        #region 模拟原生
        //基本属性
        gmeCube.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        // Same bounciness floor as in the running-state method.
        if (gmeCube.GetComponent<BoxCollider>().material.bounciness <= 0f) { gmeCube.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min; }

        gmeCube.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeCube.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
        #endregion
    }

    /// <summary>
    /// Moves the box's world position and rotation onto this object, then clears the box's local
    /// pose and rescales it to (fLength, fHeight, fWidth). It also places the handles at the ends,
    /// resets their angles, sizes the gmeBi parts and sets colours. Update calls it every frame no
    /// handle is being used, so the pose a drag left on the box becomes the object's own pose.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Refresh()
    {
        this.gameObject.transform.position = gmeCube.transform.position;
        this.gameObject.transform.eulerAngles = new Vector3(gmeCube.transform.eulerAngles.x, gmeCube.transform.eulerAngles.y, gmeCube.transform.eulerAngles.z);

        gmeCube.transform.localPosition = Vector3.zero;
        gmeCube.transform.localScale = new Vector3(fLength, fHeight, fWidth);
        gmeCube.transform.localEulerAngles = Vector3.zero;

        // Handles sit half a length either side of centre: fLength 1 puts them at x -0.5 and 0.5.
        gmeEdge_L.transform.localPosition = new Vector3(-(gmeCube.transform.localScale.x / 2f), 0f, 0f);
        gmeEdge_R.transform.localPosition = new Vector3(gmeCube.transform.localScale.x / 2f, 0f, 0f);
        if (isShowEdge)
        {
            // Only when shown: 0.303 in x and y, and 3% more than the width in z, so fWidth 0.2
            // gives 0.206.
            gmeEdge_L.transform.localScale = new Vector3(0.303f, 0.303f, (fWidth * 1.03f));
            gmeEdge_R.transform.localScale = new Vector3(0.303f, 0.303f, (fWidth * 1.03f));
        }
        gmeEdge_L.transform.localEulerAngles = Vector3.zero;
        gmeEdge_R.transform.localEulerAngles = Vector3.zero;

        // The y scale is dNewtonDatas0[3] divided by (box y scale × dScale), taken from the start
        // copy. Example: 0.5 with box height 0.1 and dScale 10 gives 0.5 / (0.1 × 10) = 0.5.
        // gmeBi2 reuses gmeBi1's x and z scale.
        gmeBi1.transform.localScale = new Vector3(gmeBi1.transform.localScale.x, (float)labObj.dNewtonDatas0[3] / (gmeCube.transform.localScale.y * (float)NewtonCommon.dScale), gmeBi1.transform.localScale.z);
        gmeBi2.transform.localScale = new Vector3(gmeBi1.transform.localScale.x, (float)labObj.dNewtonDatas0[3] / (gmeCube.transform.localScale.y * (float)NewtonCommon.dScale), gmeBi1.transform.localScale.z);

        gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colObject;
        gmeBi1.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        gmeBi2.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }
    #region  数据窗口

    /// <summary>
    /// Fills Lab3D.propertySets with 22 rows in fixed order: a centred header; name; static
    /// friction, dynamic friction, bounciness; a header and two colours; a header, length, width,
    /// height and index 3; a header and x0, y0, z0; a row of type StringHelper.Get(6734); a header
    /// and rx0, ry0, rz0. ApplyPropertyPanel reads these back by position, so any inserted, removed
    /// or moved row needs the same change there.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 381f);
        Lab3D.PropertyContentHeight = 325f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        #region 属性显示设置

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = string.Empty;
            propertySet.strCenter = StringHelper.Get(26616);
            propertySet.strType = StringHelper.Get(6760);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26636);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6772);
            propertySet.strPlaceholder = string.Empty;
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(30880);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = labObj.dNewtonDatas0[5];
            propertySet.isStrCannotEmpty = true;
            // Friction accepts 0 up to float.MaxValue, both ends included.
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(30896);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = labObj.dNewtonDatas0[6];
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(30912);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = labObj.dNewtonDatas0[4];
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = true;
            // Bounciness is limited to 0 through 1; 0 is allowed, and the collider then receives
            // NewtonCommon.fTXXS_Min.
            propertySet.dmax = 1d;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = string.Empty;
            propertySet.strCenter = StringHelper.Get(26716);
            propertySet.strType = StringHelper.Get(6760);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(32792);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6902);
            propertySet.colProperty = labObj.colObject;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(32806);
            propertySet.strEnd = string.Empty;
            propertySet.strType = StringHelper.Get(6902);
            propertySet.colProperty = labObj.colorDates[0];
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = string.Empty;
            propertySet.strCenter = StringHelper.Get(26970);
            propertySet.strType = StringHelper.Get(6760);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(33040);
            propertySet.strEnd = StringHelper.Get(28682);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            // Formatting with Lab3D.strNumberRule and parsing back rounds the start value, so the
            // form shows, and on apply stores, the rounded number.
            propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            // Length, width and height must be above 0 because the minimum is excluded; the index
            // 3 row below accepts 0.
            propertySet.isdminInclude = false;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(32830);
            propertySet.strEnd = StringHelper.Get(28682);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[1].ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = false;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(33050);
            propertySet.strEnd = StringHelper.Get(28682);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[2].ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = false;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(32854);
            propertySet.strEnd = StringHelper.Get(28682);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[3].ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = string.Empty;
            propertySet.strCenter = StringHelper.Get(26828);
            propertySet.strType = StringHelper.Get(6760);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26848);
            propertySet.strEnd = StringHelper.Get(26864);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // Positions are in lab units and may take any value within ±float.MaxValue.
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26870);
            propertySet.strEnd = StringHelper.Get(26864);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26886);
            propertySet.strEnd = StringHelper.Get(26864);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strType = StringHelper.Get(6734);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = string.Empty;
            propertySet.strCenter = StringHelper.Get(26902);
            propertySet.strType = StringHelper.Get(6760);
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26922);
            propertySet.strEnd = StringHelper.Get(26936);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // Rotations are limited to -360 through 360.
            propertySet.dmin = -360d;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360d;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26942);
            propertySet.strEnd = StringHelper.Get(26936);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -360d;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360d;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        if (true)
        {
            propertySet.strName = StringHelper.Get(26956);
            propertySet.strEnd = StringHelper.Get(26936);
            propertySet.strType = StringHelper.Get(6802);
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -360d;
            propertySet.isdminInclude = true;
            propertySet.dmax = 360d;
            propertySet.isdmaxInclude = true;
        }
        Lab3D.propertySets.Add(propertySet);

        #endregion

    }

    /// <summary>
    /// Reads the form back by position, skipping rows with a bare i++: row 1 name; rows 2 to 4 into
    /// indices 5, 6, 4; rows 6 and 7 colours; rows 9 to 12 into indices 0 to 3; rows 14 to 16
    /// position; rows 19 to 21 rotation. Rows 0, 5, 8, 13, 17 and 18 are skipped. Values go to the
    /// start copies and at once to the live values, sizes and transform. The next stopped Update
    /// rebuilds start values from the transform and sizes, so it keeps these settings.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.dNewtonDatas0[5] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[6] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[4] = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.colObject = Lab3D.propertySets[i++].colProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i++;
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[2] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[3] = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Two skips: the row of type StringHelper.Get(6734), then the rotation header.
        i++;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];

        // Sizes come from the start values just read, converted back to Unity units.
        fLength = (float)(labObj.dNewtonDatas0[0] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas0[1] / NewtonCommon.dScale);
        fHeight = (float)(labObj.dNewtonDatas0[2] / NewtonCommon.dScale);

        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        this.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // Refresh applies the new sizes and colours; the collider material follows on the next
        // stopped frame through PreparObjDatasForRun, or through the running-state method.
        Refresh();
    }
    #endregion
}
