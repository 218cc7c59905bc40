/*
 * Registers this object as an entry in Lab3D.labObjs and keeps it in sync with the scene. Awake
 * gives it a unique display name, movement limits, a two-entry menu and one boolean option. Start
 * exposes its starting position and rotation as six LabProgram variables. Each Update copies the
 * transform back into the stored start values and switches the position limit type whenever the
 * main camera's projection changes. LateUpdate uses the main camera's facing to choose which pair
 * of child cameras renders and which textures show on the two mirror meshes. SetPropertyPanel
 * builds the shared property rows, and ApplyPropertyPanel reads them back by position, so both
 * must keep the same row order.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _QianWangJing_S : MonoBehaviour
{
  /// <summary>
  /// Child objects and render targets, all resolved once in Awake and used every frame by
  /// LateUpdate.
  /// </summary>
  private GameObject A_Mirror;
  private GameObject B_Mirror;
  private GameObject JingTou_A;
  private GameObject JingTou_A_Y;
  private GameObject JingTou_B;
  private GameObject JingTou_B_Y;
  private GameObject JingTong_Y;
  private GameObject CamMain;
  private GameObject A_camera_m;
  private GameObject A_camera_t;
  private GameObject B_camera_m;
  private GameObject B_camera_t;
  private RenderTexture A_mirror_m;
  private RenderTexture A_mirror_t;
  private RenderTexture B_mirror_m;
  private RenderTexture B_mirror_t;
  /// <summary>
  /// Look_A and Look_B both start true so the first LateUpdate always takes whichever branch
  /// matches the camera's current side.
  /// </summary>
  private bool Look_A = true;
  private bool Look_B = true;
  private float Dot_A;
  /// <summary>
  /// Is2D and Is3D both start true so the first Update writes the limit types for the current
  /// projection once.
  /// </summary>
  private bool Is2D = true;
  private bool Is3D = true;
  private LabObjectOptics labObj;

  /// <summary>
  /// Returns the string the lookup gives for the numeric id; every name and label in this class
  /// comes through here.
  /// </summary>
  private static string Str(int id)
  {
    return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Awake()
  {
    // CamMain is found by name and read every LateUpdate, so it must exist in the scene before
    // this object wakes.
    CamMain = GameObject.Find(Str(652));
    // Each child is located by name prefix under this object, so a renamed child leaves its field
    // null and fails when first used.
    A_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24608));
    B_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24628));
    JingTou_A = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24648));
    JingTou_A_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24670));
    JingTou_B = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24696));
    JingTou_B_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24718));
    JingTong_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24744));
    A_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24760));
    A_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24784));
    B_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24814));
    B_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, Str(24838));
    // Instantiate gives each instance its own copies of the loaded textures, so several of these
    // objects in one scene do not share render targets.
    A_mirror_m = (RenderTexture) UnityEngine.Object.Instantiate(Resources.Load(Str(24868)));
    A_mirror_t = (RenderTexture) UnityEngine.Object.Instantiate(Resources.Load(Str(24936)));
    B_mirror_m = (RenderTexture) UnityEngine.Object.Instantiate(Resources.Load(Str(25004)));
    B_mirror_t = (RenderTexture) UnityEngine.Object.Instantiate(Resources.Load(Str(25072)));

    this.labObj = new LabObjectOptics();
    this.labObj.gmeObj = this.gameObject;
    // ObjNameNO is post-incremented, so the object name uses the old counter and the next object
    // gets the next number.
    this.gameObject.name = Str(25140) + Lab3D.ObjNameNO++;
    this.labObj.name = this.gameObject.name;

    int nameIndex = 0;
    // The display name uses the counter after the increment. Example: if ObjNameNO was 3, the
    // object name ends in 3 and the first candidate showName ends in 4.
    labObj.showName = Str(25170) + (Lab3D.ObjNameNO + nameIndex);
    int index = 0;
    // On any clash the suffix grows and the scan restarts at 0, so the new candidate is checked
    // against every entry again. The loop ends only after a full pass finds no match. Example: if
    // names ending 4 and 5 exist, it settles on 6 with nameIndex 2.
    while (index < Lab3D.labObjs.Count)
    {
      if (!ReferenceEquals(Lab3D.labObjs[index], this.labObj) &&
          this.labObj.showName == Lab3D.labObjs[index].showName)
      {
        nameIndex++;
        labObj.showName = Str(25170) + (Lab3D.ObjNameNO + nameIndex);
        index = 0;
      }
      else
      {
        index++;
      }
    }

    labObj.parentName = string.Empty;
    this.labObj.prefabName = Str(25180);
    this.labObj.type = Str(25226);
    this.labObj.iSelectOrder = 0;
    labObj.position0 = transform.position;
    labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;
    labObj.isCastShadows = true;
    this.labObj.isRigidbody = false;

    // The limit type follows the main camera's projection. Update repeats this choice whenever the
    // projection changes later.
    if (Camera.main.orthographic)
    {
      this.labObj.limitPXType = 0;
      this.labObj.limitPYType = 0;
      this.labObj.limitPZType = 0;
    }
    else
    {
      this.labObj.limitPXType = 2;
      this.labObj.limitPYType = 2;
      this.labObj.limitPZType = 2;
    }

    // The allowed box is the desktop bounds pulled inward: 1 on x at both ends, 2 at the bottom
    // and 1 at the top on y, and 1.25 on z at both ends.
    labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                          Lab3D.labScene.desktopMin.y + 2f,
                                          Lab3D.labScene.desktopMin.z + 1.25f);
    this.labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                               Lab3D.labScene.desktopMax.y - 1f,
                                               Lab3D.labScene.desktopMax.z - 1.25f);
    this.labObj.limitEXType = 0;
    this.labObj.limitEYType = 0;
    this.labObj.limitEZType = 0;
    // boolDates[0] is this object's only option. While it is false, PreparObjDatasForRun keeps the
    // three _Y children visible.
    this.labObj.boolDates.Add(false);

    // The start values are captured from the transform. Length, width and height come from the
    // scale's x, y and z in that order.
    this.labObj.x0 = this.gameObject.transform.position.x;
    this.labObj.y0 = this.gameObject.transform.position.y;
    this.labObj.z0 = this.gameObject.transform.position.z;
    this.labObj.rx0 = this.gameObject.transform.eulerAngles.x;
    this.labObj.ry0 = this.gameObject.transform.eulerAngles.y;
    this.labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    this.labObj.dLength0 = this.gameObject.transform.localScale.x;
    this.labObj.dWidth0 = this.gameObject.transform.localScale.y;
    this.labObj.dHeight0 = this.gameObject.transform.localScale.z;

    labObj.isMenuEnable = true;
    this.labObj.labMenu = new LabMenu();
    this.labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
    // iCount has to match the lengths of both arrays below, which are two here.
    this.labObj.labMenu.iCount = 2;
    this.labObj.labMenu.strMenu = new string[2];
    this.labObj.labMenu.iMenuState = new int[2];
    this.labObj.labMenu.isShowing = false;
    this.labObj.labMenu.strMenu[0] = Str(14410);
    this.labObj.labMenu.iMenuState[0] = 2;
    this.labObj.labMenu.strMenu[1] = Str(14500);
    this.labObj.labMenu.iMenuState[1] = 2;
    this.labObj.settingDialogName = Str(14588);

    // The object is added only after every field is set, so anything scanning labObjs never sees a
    // half-built entry.
    Lab3D.labObjs.Add(this.labObj);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Start()
  {
    // This runs first so that labObj.x through rz hold the start values the variables below are
    // initialised from.
    PreparObjDatasForRun();
    LabProgram.BL bl=new LabProgram.BL(); 
    // Each variable is named showName plus a suffix at Start time. A later rename through
    // ApplyPropertyPanel does not touch entries already added here. strValue starts equal to the
    // initial value.
    bl.name = this.labObj.showName + Str(14718);
    bl.strType = string.Empty;
    bl.strNote = Str(14726);
    bl.strInitValue = this.labObj.x.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + Str(14740);
    bl.strType = string.Empty;
    bl.strNote = Str(14748);
    bl.strInitValue = this.labObj.y.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + Str(14762);
    bl.strType = string.Empty;
    bl.strNote = Str(14770);
    bl.strInitValue = this.labObj.z.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + Str(14784);
    bl.strType = string.Empty;
    bl.strNote = Str(14800);
    bl.strInitValue = this.labObj.rx.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + Str(14816);
    bl.strType = string.Empty;
    bl.strNote = Str(14832);
    bl.strInitValue = this.labObj.ry.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);

    bl = new LabProgram.BL();
    bl.name = this.labObj.showName + Str(14848);
    bl.strType = string.Empty;
    bl.strNote = Str(14864);
    bl.strInitValue = this.labObj.rz.ToString();
    bl.strValue = bl.strInitValue;
    LabProgram.BLs.Add(bl);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Update()
  {
    // Copying the transform into x0 through rz0 each frame makes wherever the object has been
    // moved its new starting pose.
    DealObjDatasInUpdate_RuningAndPause();
    if (!Camera.main.orthographic)
    {
      // The flag pair lets each branch run once per projection change instead of every frame.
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
    // Position and velocity are fixed after the limit types are updated, so the new limits apply
    // in the same frame.
    Lab3D.FixPosition(labObj);
    Lab3D.FixVelocity(labObj);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LateUpdate()
  {
    // The sign shows whether the camera looks along JingTou_A's up axis (zero or more) or against
    // it. Example: a forward of (0,0,1) against an up of (0,0,-1) gives -1, which takes the second
    // branch.
    this.Dot_A = Vector3.Dot(CamMain.transform.forward,
                             this.JingTou_A.transform.up);
    // The Look flag makes this run only when the sign flips, not every frame.
    if (this.Dot_A >= 0.0f && this.Look_B)
    {
      this.Look_B = false;
      this.Look_A = true;
      // On this side A_camera_m and B_camera_t render and their partners are switched off. The
      // activeSelf checks avoid redundant SetActive calls.
      if (!this.A_camera_m.activeSelf)
        A_camera_m.SetActive(true);
      if (this.A_camera_t.activeSelf)
        A_camera_t.SetActive(false);
      if (this.B_camera_m.activeSelf)
        B_camera_m.SetActive(false);
      if (!this.B_camera_t.activeSelf)
        B_camera_t.SetActive(true);
      // Look_A was just set true, so this block always runs when the branch is taken.
      if (this.Look_A)
      {
        A_camera_m.GetComponent<Camera>().targetTexture = this.A_mirror_m;
        B_camera_t.GetComponent<Camera>().targetTexture = this.B_mirror_t;
        // Unity's .material returns a per-renderer instance, so swapping mainTexture affects only
        // this mirror.
        this.A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_m;
        this.B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_t;
      }
    }
    else if (this.Dot_A < 0.0f && this.Look_A)
    {
      // This is the mirror case: A_camera_t and B_camera_m render, feeding the _t texture to A's
      // mirror and the _m texture to B's.
      this.Look_B = true;
      this.Look_A = false;
      if (this.A_camera_m.activeSelf)
        A_camera_m.SetActive(false);
      if (!this.A_camera_t.activeSelf)
        A_camera_t.SetActive(true);
      if (!this.B_camera_m.activeSelf)
        B_camera_m.SetActive(true);
      if (this.B_camera_t.activeSelf)
        B_camera_t.SetActive(false);
      if (this.Look_B)
      {
        this.A_camera_t.GetComponent<Camera>().targetTexture = this.A_mirror_t;
        this.B_camera_m.GetComponent<Camera>().targetTexture = this.B_mirror_m;
        this.A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_t;
        this.B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_m;
      }
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void PreparObjDatasForRun()
  {
    // The stored start values become the current values and are then pushed to the transform, so
    // calling this resets the pose.
    labObj.x = labObj.x0;
    labObj.y = labObj.y0;
    labObj.z = labObj.z0;
    labObj.rx = labObj.rx0;
    labObj.ry = labObj.ry0;
    labObj.rz = labObj.rz0;
    this.labObj.dLength = this.labObj.dLength0;
    this.labObj.dHeight = this.labObj.dHeight0;
    labObj.dWidth = labObj.dWidth0;
    base.gameObject.transform.position = new Vector3((float) this.labObj.x,
                                                     (float) this.labObj.y,
                                                     (float) this.labObj.z);
    base.gameObject.transform.eulerAngles = new Vector3((float) this.labObj.rx,
                                                        (float) this.labObj.ry,
                                                        (float) this.labObj.rz);
    // Scale is applied as (dLength, dWidth, dHeight), the x, y and z that Awake took them from.
    base.gameObject.transform.localScale = new Vector3((float) this.labObj.dLength,
                                                       (float) this.labObj.dWidth,
                                                       (float) this.labObj.dHeight);
    // All three _Y children share the single flag, so they are always shown or hidden together.
    JingTou_A_Y.SetActive(!this.labObj.boolDates[0]);
    JingTou_B_Y.SetActive(!this.labObj.boolDates[0]);
    JingTong_Y.SetActive(!this.labObj.boolDates[0]);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void DealObjDatasInUpdate_RuningAndPause()
  {
    // Only position and rotation are tracked. Scale stays at what Awake or PreparObjDatasForRun
    // set. Unity reports eulerAngles in the range 0 to 360, which sits inside the panel's -360 to
    // 360 range.
    this.labObj.x0 = this.gameObject.transform.position.x;
    this.labObj.y0 = this.gameObject.transform.position.y;
    this.labObj.z0 = this.gameObject.transform.position.z;
    labObj.rx0 = gameObject.transform.eulerAngles.x;
    this.labObj.ry0 = this.gameObject.transform.eulerAngles.y;
    labObj.rz0 = gameObject.transform.eulerAngles.z;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void SetPropertyPanel()
  {
    // The shared list is cleared first because ApplyPropertyPanel reads rows by absolute index.
    // The order is: header 0, name 1, option 2, five filler rows 3 to 7, header 8, x/y/z 9 to 11,
    // header 12, and rx/ry/rz 13 to 15.
    Lab3D.propertySets.Clear();
    Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 450f, 256f);
    Lab3D.PropertyContentHeight = 200f;
    Lab3D.isPropertySetsFormHasInitButton = false;
    Lab3D.isPropertySetsFormHasBLButton = false;

    PropertySet propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = Str(14992);
    propertySet.strType = Str(9806);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15012);
    propertySet.strEnd = string.Empty;
    propertySet.strType = Str(9818);
    propertySet.strPlaceholder = string.Empty;
    propertySet.strProperty = labObj.showName;
    // isStrCannotEmpty keeps the display name from being blanked. ApplyPropertyPanel copies this
    // row straight into showName.
    propertySet.isStrCannotEmpty = true;
    propertySet.isNameOrder = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(25254);
    propertySet.strEnd = string.Empty;
    propertySet.strType = Str(9874);
    // The checkbox shows the current value of the option that controls the _Y children.
    propertySet.bProperty = labObj.boolDates[0];
    Lab3D.propertySets.Add(propertySet);

    // These five rows carry only a type. They still count toward the indices that
    // ApplyPropertyPanel skips.
    propertySet = new PropertySet();
    propertySet.strType = Str(9780);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strType = Str(9780);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strType = Str(9780);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strType = Str(9780);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strType = Str(9780);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = Str(15106);
    propertySet.strType = Str(9806);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15126);
    propertySet.strEnd = Str(15142);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    // Formatting with strNumberRule and parsing back rounds the shown value to that rule's
    // precision. x is allowed from -1 to 1, inclusive at both ends.
    propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -1d;
    propertySet.isdminInclude = true;
    propertySet.dmax = 1d;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15148);
    propertySet.strEnd = Str(15142);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    // y is allowed from 0 to 1, inclusive at both ends.
    propertySet.dmin = 0d;
    propertySet.isdminInclude = true;
    propertySet.dmax = 1d;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15164);
    propertySet.strEnd = Str(15142);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    // z is allowed from -0.75 to 0.75, inclusive at both ends.
    propertySet.dmin = -0.75;
    propertySet.isdminInclude = true;
    propertySet.dmax = 0.75;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = string.Empty;
    propertySet.strCenter = Str(15180);
    propertySet.strType = Str(9806);
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15200);
    propertySet.strEnd = Str(15214);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    // Each rotation row accepts -360 to 360 degrees, inclusive at both ends.
    propertySet.dmin = -360d;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360d;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15220);
    propertySet.strEnd = Str(15214);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360d;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360d;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);

    propertySet = new PropertySet();
    propertySet.strName = Str(15234);
    propertySet.strEnd = Str(15214);
    propertySet.strType = Str(9848);
    propertySet.strPlaceholder = string.Empty;
    propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
    propertySet.isStrCannotEmpty = true;
    propertySet.isdMinMax = true;
    propertySet.dmin = -360d;
    propertySet.isdminInclude = true;
    propertySet.dmax = 360d;
    propertySet.isdmaxInclude = true;
    Lab3D.propertySets.Add(propertySet);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void ApplyPropertyPanel()
  {
    // The index walks the rows SetPropertyPanel built: it skips 0, reads 1 and 2, skips 3 to 8,
    // reads 9 to 11, skips 12 and reads 13 to 15. Adding or removing a row there shifts every read
    // here.
    int index = 0;
    index++;
    labObj.showName = Lab3D.propertySets[index++].strProperty;
    labObj.boolDates[0] = Lab3D.propertySets[index++].bProperty;
    index++;
    index++;
    index++;
    index++;
    index++;
    index++;
    this.labObj.x0 = Lab3D.propertySets[index++].dProperty;
    this.labObj.y0 = Lab3D.propertySets[index++].dProperty;
    labObj.z0 = Lab3D.propertySets[index++].dProperty;
    index++;
    this.labObj.rx0 = Lab3D.propertySets[index++].dProperty;
    this.labObj.ry0 = Lab3D.propertySets[index++].dProperty;
    this.labObj.rz0 = Lab3D.propertySets[index++].dProperty;
    // The new start values and option are applied at once, moving the object and updating the _Y
    // children's visibility.
    PreparObjDatasForRun();
  }
}
