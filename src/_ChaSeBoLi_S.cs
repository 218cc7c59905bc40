/*
 * Turns its GameObject into a lab object and keeps that object in step with the scene. Awake
 * builds a LabObjectOptics record and registers it in Lab3D.labObjs. The record gets a unique
 * display name, a two-entry menu and position limits inset from the desktop bounds. Start restores
 * the saved pose and publishes six LabProgram.BL variables. Each Update copies the transform back
 * into the saved pose, switches the limit types when the camera projection changes, then calls
 * Lab3D.FixPosition and FixVelocity. SetPropertyPanel fills Lab3D.propertySets with a fixed row
 * layout that ApplyPropertyPanel reads back by index, so the two must change together.
 */
using UnityEngine;

public class _ChaSeBoLi_S : MonoBehaviour
{
  /// <summary>
  ///  _ChaSeBoLi_S.cs 文档最后修改时间：2018年9月21日13:09:03
  /// </summary>
  /// 
  private bool Is2D;
  /// <summary>
  /// Is2D and Is3D record which branch last set the position limit types; Update compares them with
  /// Camera.main.orthographic so the limits are rewritten only on the frame the projection flips.
  /// </summary>
  private bool Is3D;

  /// <summary>
  /// The record for this object; the same instance is added to Lab3D.labObjs, so changes made here
  /// are seen through that list.
  /// </summary>
  private LabObjectOptics labObj;

  #region Awake
  void Awake() 
  {
    int i;
    int iNameOffset;
    bool isNameUsed;

    labObj = new LabObjectOptics();
    labObj.gmeObj = this.gameObject;
    // ObjNameNO is post-incremented, so the GameObject name takes the old counter value and the
    // counter moves on. For example, a counter of 5 gives "_ChaSeBoLi_S5" and leaves the counter
    // at 6.
    this.gameObject.name = "_ChaSeBoLi_S" + Lab3D.ObjNameNO++;
    labObj.name = this.gameObject.name;                             //物体生成的名字  //一旦对象实例化（脚本中给属性赋值，会实时反应到界面上）

    // Searches for a free display name starting from the already incremented counter. With the
    // counter at 6 and "对象6" taken by another record, the offset rises to 1 and "对象7" is tried
    // next; the loop ends on the first name that matches no other record.
    iNameOffset = 0;
    isNameUsed = true;
    while (isNameUsed)
    {
      labObj.showName = "对象" + (Lab3D.ObjNameNO + iNameOffset);   //实验柜物体的名字  //一旦对象实例化（脚本中给属性赋值，会实时反应到界面上）
      isNameUsed = false;

      for (i = 0; i < Lab3D.labObjs.Count; i++)
      {
        // The reference check skips this record itself, so only other objects can block a name.
        if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
        {
          isNameUsed = true;
          iNameOffset++;
          break;
        }
      }
    }

    labObj.parentName = string.Empty;                                            //标识父物体，为空时，为新生成物体别的都不是父物体
    labObj.prefabName = "_ChaSeBoLi_S";
    labObj.type = "对象";    //物体类型
    labObj.iSelectOrder = 1;                                        //标识物体被中了的顺序，不能为0，必须大于0
    labObj.position0 = this.transform.position;      //获取场景中摆放物体的位置数组
    labObj.eulerAngles0 = this.transform.eulerAngles;                   //获取摆放物体的角度
    labObj.scale0 = this.transform.localScale;
    labObj.isCastShadows = true;
    labObj.isRigidbody = false;

    // An orthographic camera gets limit type 0 on all three axes and sets Is3D; a perspective
    // camera gets type 2 and sets Is2D. Update repeats this pairing later, so the two places must
    // stay consistent.
    if (Camera.main.orthographic == true)
    {
      labObj.limitPXType = 0;
      labObj.limitPYType = 0;
      labObj.limitPZType = 0;
      Is3D = true;
      Is2D = false;
    }
    else
    {
      labObj.limitPXType = 2;
      labObj.limitPYType = 2;
      labObj.limitPZType = 2;
      Is3D = false;
      Is2D = true;
    }

    // The limits are inset from the desktop bounds by 1 on x at both ends, by 2 at the bottom and
    // 1 at the top on y, and by 1.25 on z at both ends. A desktopMin.x of -5 gives a minimum x of
    // -4.
    labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);  //场景M
    labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);  //场景M
    labObj.limitEXType = 0;
    labObj.limitEYType = 0;
    labObj.limitEZType = 0;
    // These scalar copies are the saved pose that PreparObjDatasForRun restores from. Scale x, y
    // and z map to dLength0, dWidth0 and dHeight0 in that order.
    labObj.x0 = this.gameObject.transform.position.x;
    labObj.y0 = this.gameObject.transform.position.y;
    labObj.z0 = this.gameObject.transform.position.z;
    labObj.rx0 = this.gameObject.transform.eulerAngles.x;
    labObj.ry0 = this.gameObject.transform.eulerAngles.y;
    labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    labObj.dLength0 = this.gameObject.transform.localScale.x;
    labObj.dWidth0 = this.gameObject.transform.localScale.y;
    labObj.dHeight0 = this.gameObject.transform.localScale.z;

    labObj.isMenuEnable = true;
    // The menu arrays are sized to match iCount = 2, and each entry starts with state 2.
    labObj.labMenu = new LabMenu();
    labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
    labObj.labMenu.iCount = 2;
    labObj.labMenu.strMenu = new string[2];
    labObj.labMenu.iMenuState = new int[2];
    labObj.labMenu.isShowing = false;
    labObj.labMenu.strMenu[0] = "属性";
    labObj.labMenu.iMenuState[0] = 2;
    labObj.labMenu.strMenu[1] = "侧视图";
    labObj.labMenu.iMenuState[1] = 2;
    labObj.settingDialogName = "SetCustomOptics";
    // Registration comes last, so the record is fully filled in before other code can find it in
    // the list.
    Lab3D.labObjs.Add(labObj); //注意labObj和这个语句，哈哈
  }
  #endregion  //End Awake


  #region Start  //Start is called before the first frame update
  void Start()
  {
    #region PreparObjDatasForRun
    LabProgram.BL labProgramBL;      //连接语句使用

    // This must run first so that x through rz hold the saved pose before the variables below take
    // their initial values from them.
    PreparObjDatasForRun();

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_X";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "X位置";
    /**/labProgramBL.strInitValue = labObj.x.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_Y";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "Y位置";
    /**/labProgramBL.strInitValue = labObj.y.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_Z";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "Z位置";
    /**/labProgramBL.strInitValue = labObj.z.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_全局X";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "绕X轴度数";
    /**/labProgramBL.strInitValue = labObj.rx.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_全局Y";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "绕Y轴度数";
    /**/labProgramBL.strInitValue = labObj.ry.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);

    /**/labProgramBL = new LabProgram.BL();
    /**/labProgramBL.name = labObj.showName + "_全局Z";
    /**/labProgramBL.strType = string.Empty;
    /**/labProgramBL.strNote = "绕Z轴度数";
    /**/labProgramBL.strInitValue = labObj.rz.ToString();
    /**/labProgramBL.strValue = labProgramBL.strInitValue;
    /**/LabProgram.BLs.Add(labProgramBL);
    #endregion  //End PreparObjDatasForRun
  }
  #endregion  //End Start


  #region Update //Update is called once praram per frame
  void Update()
  {
    #region DealObjDatasInUpdate_RuningAndPause
    // Captures the current transform into the saved pose before the limits and fixes run. An
    // object moved in the scene therefore keeps its new place as the pose to restore.
    DealObjDatasInUpdate_RuningAndPause();
    #endregion  //End DealObjDatasInUpdate_RuningAndPause

    #region Fix Position
    // Mirrors the branch in Awake, but acts only on the frame the projection differs from the
    // stored flags.
    if (Camera.main.orthographic == false)
    {
      if (Is3D == true)
      {
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        Is3D = false;
        Is2D = true;
      }
    }
    else
    {
      if (Is2D == true)
      {
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        Is3D = true;
        Is2D = false;
      }
    }

    // Runs every frame after the limit types are settled, so the limits always match the current
    // projection.
    Lab3D.FixPosition(labObj);
    #endregion  //End Fix Position

    #region Fix Velocity
    Lab3D.FixVelocity(labObj);
    #endregion  //End Fix Velocity
  }
  #endregion  //End Update


  #region PreparObjDatasForRun
  /// <summary>
  /// Copies the saved fields into the live ones and pushes them to the transform, converting each
  /// double to float. The scale vector is built as (dLength, dWidth, dHeight) to match the x, y, z
  /// order captured in Awake. It is called from Start and ApplyPropertyPanel, and is virtual so
  /// subclasses can replace it.
  /// </summary>
  public virtual void PreparObjDatasForRun()
  {
    labObj.x = labObj.x0;   //place
    labObj.y = labObj.y0;
    labObj.z = labObj.z0;

    labObj.rx = labObj.rx0;
    labObj.ry = labObj.ry0;
    labObj.rz = labObj.rz0;

    labObj.dLength = labObj.dLength0;
    labObj.dHeight = labObj.dHeight0;
    labObj.dWidth = labObj.dWidth0;

    this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
    this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
  }
  #endregion  //End PreparObjDatasForRun


  #region DealObjDatasInUpdate_RuningAndPause
  /// <summary>
  /// Only position and rotation are refreshed each frame; the saved scale keeps the value captured
  /// in Awake or set elsewhere.
  /// </summary>
  public virtual void DealObjDatasInUpdate_RuningAndPause()
  {
    labObj.x0 = this.gameObject.transform.position.x;
    labObj.y0 = this.gameObject.transform.position.y;
    labObj.z0 = this.gameObject.transform.position.z;
    labObj.rx0 = this.gameObject.transform.eulerAngles.x;
    labObj.ry0 = this.gameObject.transform.eulerAngles.y;
    labObj.rz0 = this.gameObject.transform.eulerAngles.z;
  }
  #endregion  //End DealObjDatasInUpdate_RuningAndPause


  #region SetPropertyPanel//设定 属性 控件 //设置属性按钮
  /// <summary>
  /// Rebuilds the shared property list from scratch in a 450 by 356 panel. The rows are laid out at
  /// indices 0 to 10: title, name, line, title, X, Y, Z, title, and the three angles.
  /// ApplyPropertyPanel depends on exactly this order.
  /// </summary>
  private void SetPropertyPanel()
  {
    PropertySet propertyset;

    /**/Lab3D.propertySets.Clear();
    /**/Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
    /**/Lab3D.PropertyContentHeight = 300f;
    /**/Lab3D.isPropertySetsFormHasInitButton = false;
    /**/Lab3D.isPropertySetsFormHasBLButton = false;

    /*名称*/
    /**/propertyset = new PropertySet();
    /**/propertyset.strName = string.Empty;
    /**/propertyset.strCenter = "名称";
    /**/propertyset.strType = "Title";
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "名称";
    /**/propertyset.strEnd = string.Empty;
    /**/propertyset.strType = "Str";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.strProperty = labObj.showName;
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isNameOrder = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strType = "Line";
    /**/Lab3D.propertySets.Add(propertyset);

    /*位置*/
    /**/propertyset = new PropertySet();
    /**/propertyset.strName = string.Empty;
    /**/propertyset.strCenter = "位置";
    /**/propertyset.strType = "Title";
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "X位置";
    /**/propertyset.strEnd = "米";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = -1;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 1;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "Y位置";
    /**/propertyset.strEnd = "米";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = 0;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 1;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "Z位置";
    /**/propertyset.strEnd = "米";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = -0.75;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 0.75;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /*角度*/
    /**/propertyset = new PropertySet();
    /**/propertyset.strName = string.Empty;
    /**/propertyset.strCenter = "角度";
    /**/propertyset.strType = "Title";
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "绕X轴度数";
    /**/propertyset.strEnd = "度";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = -360;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 360;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "绕Y轴度数";
    /**/propertyset.strEnd = "度";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = -360;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 360;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);

    /**/propertyset = new PropertySet();
    /**/propertyset.strName = "绕Z轴度数";
    /**/propertyset.strEnd = "度";
    /**/propertyset.strType = "Double";
    /**/propertyset.strPlaceholder = string.Empty;
    /**/propertyset.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
    /**/propertyset.isStrCannotEmpty = true;
    /**/propertyset.isdMinMax = true;
    /**/propertyset.dmin = -360;
    /**/propertyset.isdminInclude = true;
    /**/propertyset.dmax = 360;
    /**/propertyset.isdmaxInclude = true;
    /**/Lab3D.propertySets.Add(propertyset);
  }
  #endregion  //End SetPropertyPanel


  #region ApplyPropertyPanel//刷新属性到脚本里面执行 //注意：只有会在脚本里面运行才编写代码
  /// <summary>
  /// Reads the rows back by position, using index++ to step over the titles and the line. The name
  /// comes from row 1, x0 to z0 from rows 4 to 6 and rx0 to rz0 from rows 8 to 10. Adding or
  /// reordering a row in SetPropertyPanel without changing this method would read the wrong
  /// entries.
  /// </summary>
  private void ApplyPropertyPanel()
  {
    int index;

    index = 0; //reset  //注意复位（index=0;），是索引dropboxModel中值发生变化的项

    index++;   //名称标题
    labObj.showName = Lab3D.propertySets[index++].strProperty;
    index++;   //分隔线

    index++;   //位置标题
    labObj.x0 = Lab3D.propertySets[index++].dProperty;
    labObj.y0 = Lab3D.propertySets[index++].dProperty;
    labObj.z0 = Lab3D.propertySets[index++].dProperty;

    index++;   //角度标题
    labObj.rx0 = Lab3D.propertySets[index++].dProperty;
    labObj.ry0 = Lab3D.propertySets[index++].dProperty;
    labObj.rz0 = Lab3D.propertySets[index++].dProperty;

    // Pushes the edited saved pose to the live fields and the transform straight away. The next
    // Update then captures that same pose back into the saved fields.
    PreparObjDatasForRun();
  }
  #endregion  //End ApplyPropertyPanel
}
