/*
 * Registers this object as a lab object of prefab type "AoTouJing_LX_S" in Lab3D's global list. It
 * keeps four child spheres placed symmetrically along the local x axis and sets the z scale of the
 * LiXiangAoTouJing child from their offset. Awake builds a LabObjectOptics record holding
 * position, rotation, scale, one float and four bools. Start resets the transform from that record
 * and publishes six LabProgram.BL entries, and Update copies the live transform back into the
 * record every frame. LateUpdate lets the user drag any one sphere and moves the other three to
 * match. The property-panel methods exchange the record with Lab3D.propertySets by a fixed index
 * order.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _AoTouJing_LX_S : MonoBehaviour
{
//	 非公有变量
  private GameObject LiXiangAoTouJing;
  private GameObject ZhuZhou;
  private GameObject GuangXin;
  private GameObject JiaoDianSphere_0;
  private GameObject JiaoDianSphere_1;
  private GameObject JiaoDianSphere_2_0;
  private GameObject JiaoDianSphere_2_1;
  /// <summary>
  /// Current distance between JiaoDianSphere_0 (or JiaoDianSphere_1 while that one is dragged) and
  /// this object, in world units; it is recomputed on every dragged frame.
  /// </summary>
  private float JiaoJu;
  /// <summary>
  /// Drag flags, one per sphere: set on the mouse press that hits that sphere and cleared on
  /// release. LateUpdate tests them in an else-if chain, so at most one drives the layout in a
  /// frame.
  /// </summary>
  private bool HitSphere_0;
  private bool HitSphere_0_2;
  private bool HitSphere_1;
  private bool HitSphere_1_2;
  /// <summary>
  /// Record which camera projection the position limit types were last set for, so Update rewrites
  /// the limits only when the projection changes.
  /// </summary>
  private bool Is2D;
  private bool Is3D;
  /// <summary>
  /// The record shared with Lab3D.labObjs; every other method reads or writes the object's state
  /// through it.
  /// </summary>
  private LabObjectOptics labObj;
  private ZheSheLv_S ZSL;
  private RaycastHit hit;
  private TCControler TC;

  /// <summary>
  /// Runs before Start, so every child reference, the record and its four boolDates entries exist
  /// before PreparObjDatasForRun reads them.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Awake()
  {
    // Children are found by name prefix; the distance on the next lines dereferences
    // JiaoDianSphere_0, so Awake throws if that child is absent.
    ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuZhou");
    GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangXin");
    JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
    JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
    JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_0");
    JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_2_1");
    LiXiangAoTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "LiXiangAoTouJing_S");
    // The starting offset becomes floatDates[0], the single value from which all four sphere
    // positions are later rebuilt.
    JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
    labObj = new LabObjectOptics();
    labObj.gmeObj = gameObject;
    // The post-increment uses the old counter here, while showName below uses the new value: with
    // ObjNameNO at 4, the name is "AoTouJing_LX_S_4" and the first showName tried is
    // "AoTouJing_LX_S5".
    gameObject.name = "AoTouJing_LX_S_" + Lab3D.ObjNameNO++;
    labObj.name = gameObject.name;
    int iNameNo = 0;
    labObj.showName = "AoTouJing_LX_S" + (Lab3D.ObjNameNO + iNameNo);
    // Whenever a clash is found the suffix grows by one and i is reset to -1, so the whole list is
    // scanned again from the start and the loop ends only on a showName no other entry uses.
    for (int i = 0; i < Lab3D.labObjs.Count; i++)
    {
      if (!object.ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
      {
        iNameNo++;
        labObj.showName = "AoTouJing_LX_S" + (Lab3D.ObjNameNO + iNameNo);
        i = -1;
      }
    }
    labObj.parentName = string.Empty;
    labObj.prefabName = "AoTouJing_LX_S";
    labObj.type = "Optics";
    labObj.iSelectOrder = 1;
    labObj.position0 = transform.position;
    labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;
    labObj.isCastShadows = true;
    labObj.isRigidbody = false;
    // An orthographic main camera gets limit type 0 on all axes and sets Is3D; a perspective
    // camera gets type 2 and sets Is2D. Update repeats the same mapping when the projection
    // switches.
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
    // Allowed positions are the desktop bounds inset by 1 on x, by 2.1 from the bottom and 1 from
    // the top on y, and by 1.25 on z.
    labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
    labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
    labObj.limitEXType = 0;
    labObj.limitEYType = 0;
    labObj.limitEZType = 0;
    // The layout of this list and of boolDates is read by index in PreparObjDatasForRun and the
    // panel methods. boolDates[0] shows GuangXin, [1] ZhuZhou, [2] JiaoDianSphere_0 and _1, and
    // [3] JiaoDianSphere_2_0 and _2_1; all start visible.
    labObj.floatDates.Add(JiaoJu);
    labObj.boolDates.Add(true);
    labObj.boolDates.Add(true);
    labObj.boolDates.Add(true);
    labObj.boolDates.Add(true);
    labObj.x0 = gameObject.transform.position.x;
    labObj.y0 = gameObject.transform.position.y;
    labObj.z0 = gameObject.transform.position.z;
    labObj.rx0 = gameObject.transform.eulerAngles.x;
    labObj.ry0 = gameObject.transform.eulerAngles.y;
    labObj.rz0 = gameObject.transform.eulerAngles.z;
    labObj.dLength0 = gameObject.transform.localScale.x;
    labObj.dWidth0 = gameObject.transform.localScale.y;
    labObj.dHeight0 = gameObject.transform.localScale.z;
    labObj.isMenuEnable = true;
    // Context menu with two entries, both given state 2.
    labObj.labMenu = new LabMenu();
    labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
    labObj.labMenu.iCount = 2;
    labObj.labMenu.strMenu = new string[2];
    labObj.labMenu.iMenuState = new int[2];
    labObj.labMenu.isShowing = false;
    labObj.labMenu.strMenu[0] = "Initialize";
    labObj.labMenu.iMenuState[0] = 2;
    labObj.labMenu.strMenu[1] = "Fix-S";
    labObj.labMenu.iMenuState[1] = 2;
    labObj.settingDialogName = "PanelCongif_IOSetting";
    // Added last, after every field is filled, so the list never holds a half-built record.
    Lab3D.labObjs.Add(labObj);
  }

  /// <summary>
  /// PreparObjDatasForRun must come first: it copies x0..rz0 into x..rz, and those copied values
  /// become the initial strings of the BL entries.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  // Use this for initialization
  private void Start()
  {
    LabProgram.BL bL;
    PreparObjDatasForRun();
    // Six BL entries, named from showName plus a suffix. Their initial values are, in order,
    // labObj.x, y, z, rx, ry and rz formatted as text.
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_MoveGuangXian";
    bL.strType = string.Empty;
    bL.strNote = "moveLight光线移动（初始化）";
    bL.strInitValue = labObj.x.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_LightOn";
    bL.strType = string.Empty;
    bL.strNote = "lightOn光线开关（初始化）";
    bL.strInitValue = labObj.y.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_Flip0";
    bL.strType = string.Empty;
    bL.strNote = "flipFirstLens视界拨动（初始化）";
    bL.strInitValue = labObj.z.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_YunDong";
    bL.strType = string.Empty;
    bL.strNote = "镜片运动（初始化）";
    bL.strInitValue = labObj.rx.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_Initialize";
    bL.strType = string.Empty;
    bL.strNote = "初始化模式MENU按钮对应动作";
    bL.strInitValue = labObj.ry.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
    bL = new LabProgram.BL();
    bL.name = labObj.showName + "_Flip1";
    bL.strType = string.Empty;
    bL.strNote = "flipSecondLens视界拨动（初始化）";
    bL.strInitValue = labObj.rz.ToString();
    bL.strValue = bL.strInitValue;
    LabProgram.BLs.Add(bL);
  }

  /// <summary>
  /// Each frame this saves the live transform into the record, keeps the limit types in step with
  /// the camera projection, then has Lab3D apply its position and velocity fixes.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  // Update is called once per frame
  private void Update()
  {
    DealObjDatasInUpdate_RuningAndPause();
    // Is3D and Is2D act as a latch: the limit types are rewritten only on the first frame after
    // the projection flips, not on every frame.
    if (!Camera.main.orthographic)
    {
      if (Is3D)
      {
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        Is3D = false;
        Is2D = true;
      }
    }
    else if (Is2D)
    {
      labObj.limitPXType = 0;
      labObj.limitPYType = 0;
      labObj.limitPZType = 0;
      Is3D = true;
      Is2D = false;
    }
    // Called after the limit types are updated, so FixPosition works with the limits for the
    // current projection.
    Lab3D.FixPosition(labObj);
    Lab3D.FixVelocity(labObj);
  }

  /// <summary>
  /// Runs after Update, so the sphere layout is rebuilt from positions already changed by the
  /// TCControler during this frame.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LateUpdate()
  {
    // A press counts only when ForRay reports an object named exactly like one of the four spheres
    // whose parent carries this object's name, so spheres of other instances are ignored.
    if (Input.GetMouseButtonDown(0) && ForRay.Obj_ForPlayercontroller != null)
    {
      string strHitName = ForRay.Obj_ForPlayercontroller.name;
      if ((strHitName == "JiaoDianSphere_0" || strHitName == "JiaoDianSphere_2_0" || strHitName == "JiaoDianSphere_1" || strHitName == "JiaoDianSphere_2_1")
        && ForRay.Obj_ForPlayercontroller.transform.parent.name == gameObject.name)
      {
        // The TCControler on the pressed sphere is switched on only for the length of the drag.
        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = true;
        if (strHitName == "JiaoDianSphere_0")
        {
          HitSphere_0 = true;
        }
        else if (strHitName == "JiaoDianSphere_2_0")
        {
          HitSphere_0_2 = true;
        }
        else if (strHitName == "JiaoDianSphere_1")
        {
          HitSphere_1 = true;
        }
        else
        {
          HitSphere_1_2 = true;
        }
      }
    }
    if (HitSphere_0)
    {
      // Dragging JiaoDianSphere_0 at local (p,0,0) puts JiaoDianSphere_2_0 at 2p, JiaoDianSphere_1
      // at -p and JiaoDianSphere_2_1 at -2p; with p = 0.1 they sit at 0.2, -0.1 and -0.2.
      JiaoDianSphere_2_0.transform.localPosition = 2f * JiaoDianSphere_0.transform.localPosition;
      JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_0.transform.localPosition;
      JiaoDianSphere_2_1.transform.localPosition = -2f * JiaoDianSphere_0.transform.localPosition;
      JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
      // The z scale falls by 3 for each unit of distance: a distance of 0.1 gives 1.46 - 0.3 =
      // 1.16.
      LiXiangAoTouJing.transform.localScale = new Vector3(1f, 1f, 1.46f - JiaoJu * 3f);
      // On release the TCControler is switched off and only JiaoDianSphere_0's local x is kept,
      // since the other three positions follow from it.
      if (Input.GetMouseButtonUp(0))
      {
        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
        labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
        HitSphere_0 = false;
      }
    }
    else if (HitSphere_0_2)
    {
      // Dragging the outer sphere works in the opposite direction: JiaoDianSphere_0 is set to half
      // of its offset, and the rest follow as in the first case.
      JiaoDianSphere_0.transform.localPosition = JiaoDianSphere_2_0.transform.localPosition / 2f;
      JiaoDianSphere_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition / 2f;
      JiaoDianSphere_2_1.transform.localPosition = -JiaoDianSphere_2_0.transform.localPosition;
      JiaoJu = Vector3.Distance(JiaoDianSphere_0.transform.position, gameObject.transform.position);
      LiXiangAoTouJing.transform.localScale = new Vector3(1f, 1f, 1.46f - JiaoJu * 3f);
      if (Input.GetMouseButtonUp(0))
      {
        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
        labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
        HitSphere_0_2 = false;
      }
    }
    else if (HitSphere_1)
    {
      // Mirror image of the first case: JiaoDianSphere_1 is the one dragged, and the distance is
      // measured from it.
      JiaoDianSphere_2_1.transform.localPosition = 2f * JiaoDianSphere_1.transform.localPosition;
      JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_1.transform.localPosition;
      JiaoDianSphere_2_0.transform.localPosition = -2f * JiaoDianSphere_1.transform.localPosition;
      JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
      LiXiangAoTouJing.transform.localScale = new Vector3(1f, 1f, 1.46f - JiaoJu * 3f);
      if (Input.GetMouseButtonUp(0))
      {
        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
        // Stored as JiaoDianSphere_0's x, which is the negated x of the dragged sphere, so
        // floatDates[0] keeps the same sign in every drag case.
        labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
        HitSphere_1 = false;
      }
    }
    else if (HitSphere_1_2)
    {
      // Outer sphere on the negative side: JiaoDianSphere_1 moves to half its offset, and the
      // positive-side spheres are set to the negations.
      JiaoDianSphere_1.transform.localPosition = JiaoDianSphere_2_1.transform.localPosition / 2f;
      JiaoDianSphere_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition / 2f;
      JiaoDianSphere_2_0.transform.localPosition = -JiaoDianSphere_2_1.transform.localPosition;
      JiaoJu = Vector3.Distance(JiaoDianSphere_1.transform.position, gameObject.transform.position);
      LiXiangAoTouJing.transform.localScale = new Vector3(1f, 1f, 1.46f - JiaoJu * 3f);
      if (Input.GetMouseButtonUp(0))
      {
        ForRay.Obj_ForPlayercontroller.GetComponent<TCControler>().enabled = false;
        labObj.floatDates[0] = JiaoDianSphere_0.transform.localPosition.x;
        HitSphere_1_2 = false;
      }
    }
  }

  /// <summary>
  /// Rebuilds the scene from the record: the working values x..dWidth are reset from their
  /// 0-suffixed copies, then applied to the transform, sphere positions, child scale and
  /// visibility.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void PreparObjDatasForRun()
  {
    labObj.x = labObj.x0;
    labObj.y = labObj.y0;
    labObj.z = labObj.z0;
    labObj.rx = labObj.rx0;
    labObj.ry = labObj.ry0;
    labObj.rz = labObj.rz0;
    labObj.dLength = labObj.dLength0;
    labObj.dHeight = labObj.dHeight0;
    labObj.dWidth = labObj.dWidth0;
    // localScale takes dLength, dWidth, dHeight in that order, matching how Awake read them from
    // localScale x, y and z.
    gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
    gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    // Uses the raw local x from floatDates[0]. In LateUpdate the scale comes from a world
    // distance, so the two agree only when that distance equals the local offset.
    JiaoDianSphere_0.transform.localPosition = new Vector3(labObj.floatDates[0], 0f, 0f);
    JiaoDianSphere_1.transform.localPosition = new Vector3(-labObj.floatDates[0], 0f, 0f);
    JiaoDianSphere_2_0.transform.localPosition = new Vector3(labObj.floatDates[0] * 2f, 0f, 0f);
    JiaoDianSphere_2_1.transform.localPosition = new Vector3(-labObj.floatDates[0] * 2f, 0f, 0f);
    // Same scale formula as LateUpdate: the panel range 0.05 to 0.2 gives z scales from 1.31 down
    // to 0.86.
    LiXiangAoTouJing.transform.localScale = new Vector3(1f, 1f, 1.46f - labObj.floatDates[0] * 3f);
    // Each sphere pair shares one flag, so the two spheres of a pair are always shown or hidden
    // together.
    GuangXin.SetActive(labObj.boolDates[0]);
    ZhuZhou.SetActive(labObj.boolDates[1]);
    JiaoDianSphere_0.SetActive(labObj.boolDates[2]);
    JiaoDianSphere_1.SetActive(labObj.boolDates[2]);
    JiaoDianSphere_2_0.SetActive(labObj.boolDates[3]);
    JiaoDianSphere_2_1.SetActive(labObj.boolDates[3]);
  }

  /// <summary>
  /// Copying the live transform into x0..rz0 every frame makes the current placement, including any
  /// drag, the state that PreparObjDatasForRun restores.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void DealObjDatasInUpdate_RuningAndPause()
  {
    labObj.x0 = gameObject.transform.position.x;
    labObj.y0 = gameObject.transform.position.y;
    labObj.z0 = gameObject.transform.position.z;
    labObj.rx0 = gameObject.transform.eulerAngles.x;
    labObj.ry0 = gameObject.transform.eulerAngles.y;
    labObj.rz0 = gameObject.transform.eulerAngles.z;
  }

  /// <summary>
  /// Fills Lab3D.propertySets with the panel rows. ApplyPropertyPanel reads them back by position,
  /// so adding, removing or moving a row here requires the same change there.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void SetPropertyPanel()
  {
    Lab3D.propertySets.Clear();
// 属性面板的大小（UGUI系统的大小）
    Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
// 一个属性条目的高度，一般不改
    Lab3D.PropertyContentHeight = 200f;
    Lab3D.isPropertySetsFormHasInitButton = false;
    Lab3D.isPropertySetsFormHasBLButton = false;
    PropertySet propertySet;
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = "Optics / AoTouJing_LX_S_M";
    propertySet.strType = "title";
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "ObjOptName";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "string";
    propertySet.strPlaceholder = string.Empty;
    propertySet.strProperty = labObj.showName;
    propertySet.isStrCannotEmpty = true;
    propertySet.isNameOrder = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "JiaoJu";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    // Rounded to two decimals through text: 0.123 becomes "0.12" and then 0.12. Accepted values
    // lie between 0.05 and 0.2 inclusive.
    propertySet.dProperty = double.Parse(labObj.floatDates[0].ToString("F2"));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0.05f;
    propertySet.isdminInclude = true;
    propertySet.dmax = 0.2f;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "BoolOptPropertyCanChange";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "bool";
    propertySet.bProperty = labObj.boolDates[0];
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "BoolOptPropertyHasChanged";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "bool";
    propertySet.bProperty = labObj.boolDates[1];
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "BoolOptPropertyHasJiaoJu";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "bool";
    propertySet.bProperty = labObj.boolDates[2];
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "BoolOptPropertyReflect";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "bool";
    propertySet.bProperty = labObj.boolDates[3];
    Lab3D.propertySets.Add(propertySet);
    // Row with no name, only the type "button"; it takes index 7, which ApplyPropertyPanel skips.
    propertySet = new PropertySet();
    propertySet.strType = "button";
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = "Position";
    propertySet.strType = "title";
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "XO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    // Position rows allow -1..1 for x, 0..1 for y and -0.75..0.75 for z, and the rotation rows
    // allow -360..360.
    propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -1;
    propertySet.isdminInclude = true;
    propertySet.dmax = 1;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "YO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = 0;
    propertySet.isdminInclude = true;
    propertySet.dmax = 1;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "ZO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -0.75;
    propertySet.isdminInclude = true;
    propertySet.dmax = 0.75;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = "Rotation";
    propertySet.strType = "title";
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "RXO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "RYO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
    propertySet = new PropertySet();
    propertySet.strName = "RZO";
    propertySet.strEnd = string.Empty;
    propertySet.strType = "number";
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
  }

  /// <summary>
  /// Reads the panel rows back by index: 0 title, 1 name, 2 the float, 3 to 6 the bools, 7 button,
  /// 8 title, 9 to 11 position, 12 title, 13 to 15 rotation.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ApplyPropertyPanel()
  {
// 属性面板的值和对象实际属性的关联，顺序与SetPropertyPanel一致
    int o = 0;
    // Skips the title row at index 0.
    o++;
// StrProperty : ObjOptName
    labObj.showName = Lab3D.propertySets[o++].strProperty;
// DProperty : JiaoJu
    labObj.floatDates[0] = (float)Lab3D.propertySets[o++].dProperty;
// BoolProperty : BoolOptPropertyCanChange
    labObj.boolDates[0] = Lab3D.propertySets[o++].bProperty;
// BoolProperty : BoolOptPropertyHasChanged
    labObj.boolDates[1] = Lab3D.propertySets[o++].bProperty;
// BoolProperty : BoolOptPropertyHasJiaoJu
    labObj.boolDates[2] = Lab3D.propertySets[o++].bProperty;
// BoolProperty : BoolOptPropertyReflect
    labObj.boolDates[3] = Lab3D.propertySets[o++].bProperty;
    // These two increments skip the button row (7) and the "Position" title row (8).
    o++;
    o++;
// DProperty : XO
    labObj.x0 = Lab3D.propertySets[o++].dProperty;
// DProperty : YO
    labObj.y0 = Lab3D.propertySets[o++].dProperty;
// DProperty : ZO
    labObj.z0 = Lab3D.propertySets[o++].dProperty;
    // Skips the "Rotation" title row at index 12.
    o++;
// DProperty : RXO
    labObj.rx0 = Lab3D.propertySets[o++].dProperty;
// DProperty : RYO
    labObj.ry0 = Lab3D.propertySets[o++].dProperty;
// DProperty : RZO
    labObj.rz0 = Lab3D.propertySets[o++].dProperty;
    // Applies the edited values to the object at once; any position or rotation not changed is
    // still the one Update saved in the last frame.
    PreparObjDatasForRun();
  }
}
