/*
 * Drives a resizable box area in a physics lab scene. It registers a LabObjectNewton record for
 * the box, publishes the box's values as named program variables, and keeps the record, the
 * transform and the edge visuals in step each frame. Each spatial value has two copies: a baseline
 * (x0, dLength0, ...) that holds the start-of-run setup, and a live copy (x, dLength, ...) used
 * while running or paused. In the stop state, the selected box's transform is saved into the
 * baseline, and the baseline is then pushed back into the live copy and the transform; in run or
 * pause, the transform is read into the live copy instead. Outside writes arrive through
 * WriteBLToObj or through the property panel, and the panel's builder and reader depend on the
 * same fixed row order.
 */
using System;
using UnityEngine;


/// <summary>
/// Awake must run before Start and Update, because it creates labObj, which every other method
/// uses.
/// </summary>
public class _AreaObj_ZuNiJieZhi_S : _CubeArea_S
{
	/// <summary>
	/// Record for this box in Lab3D.labObjs. It is created in Awake and holds both the baseline and
	/// the live values that the other methods read and write.
	/// </summary>
	public LabObjectNewton labObj;

	/// <summary>
	/// Body scale seen at the last check; Update compares it with gmeBody's current scale to notice
	/// a resize and set isNeedRefreshArrow.
	/// </summary>
	Vector3 oldGmeBodyScale; // 用于边线刷新

	/// <summary>
	/// The LineRenderers on these eight objects and the four YZ objects below draw twelve edge
	/// lines. Start and Update enable or disable them, together with the highlight mesh, according
	/// to labObj.isVisible, and ReFreshArrow recolors them.
	/// </summary>
	public GameObject gmeEdgeXY1, gmeEdgeXY2, gmeEdgeXY3, gmeEdgeXY4, gmeEdgeXY_1, gmeEdgeXY_2, gmeEdgeXY_3, gmeEdgeXY_4;
	public GameObject gmeEdgeYZ1, gmeEdgeYZ2, gmeEdgeYZ3, gmeEdgeYZ4;
	public GameObject gmeCubeHighLight;
	/// <summary>
	/// Set when the edges need recoloring; Update clears it and calls ReFreshArrow once, so several
	/// sets before one Update cost a single refresh.
	/// </summary>
	public bool isNeedRefreshArrow;

	public override void Awake() // 正方体组件创建后运行 1
	{
		base.Awake();

		fMin_Scale_X = 0.1f;
		fMin_Scale_Y = 0.1f;
		fMin_Scale_Z = 0.1f;

		labObj = new LabObjectNewton();
		labObj.gmeObj = gameObject;

		// Post-increment: with ObjNameNO at 5, the object is named AreaObj5 and the counter
		// becomes 6, which is why the display name below uses ObjNameNO - 1.
		name = "AreaObj" + (Lab3D.ObjNameNO++);
		labObj.name = name;

		// 显示名称不能与已有物体重复
		int iNameAdd = 0;
		labObj.showName = "AreaObj" + (Lab3D.ObjNameNO - 1 + iNameAdd);
		// On each match, the suffix is raised by one and i is set to -1, so the loop's increment
		// restarts the scan at index 0 and the new name is checked against every object again.
		// Example: if AreaObj5 and AreaObj6 are both already shown, the name goes AreaObj5, then
		// AreaObj6, then AreaObj7. labObj is added to the list only at the end of Awake, so it
		// cannot match itself here.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs [i] == labObj)
			{
				continue;
			}
			if (labObj.showName == Lab3D.labObjs [i].showName) // 注意必须完全一致，不能有空格
			{
				iNameAdd++;
				labObj.showName = "AreaObj" + (Lab3D.ObjNameNO - 1 + iNameAdd);
				i = -1; // 重名后从头检查
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = "UIAreaObjNewton";
		labObj.type = "Square";
		labObj.iNewtonType = 1001;
		labObj.iSelectOrder = 2;

		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;
		// Every position, rotation and velocity axis is set to Fixed.
		labObj.limitPXType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitPYType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitPZType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitEXType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitEYType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitEZType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitVXType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitVYType = LabObject.LimitMoveType.Fixed;//0
		labObj.limitVZType = LabObject.LimitMoveType.Fixed;//0

		labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
		labObj.fMetallic = 0;
		labObj.fSmoothness = 0.5f;
		labObj.strAlbedo = string.Empty;
		labObj.strNormalMap = string.Empty;
		labObj.strHeightMap = string.Empty;
		labObj.fHeightMapLevel = 0.0f;
		labObj.colEmission = new Color(0, 0, 0);
		labObj.fEmissionLevel = 0;

		labObj.InitNewtonObject(gameObject);

		// Sizes map the body's scale axes as x to length, y to height and z to width, multiplied
		// by NewtonCommon.dScale; Refresh, PreparObjDatasForRun and ApplyPropertyPanel apply the
		// same mapping in reverse by dividing.
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
		labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;

		// Two tuning values with defaults 0.1 and 2. Entries 0 and 1 of dNewtonDatas0 are the
		// baseline and the matching entries of dNewtonDatas are the live copy; both lists need at
		// least two entries, because later code indexes them directly.
		labObj.dNewtonDatas0.Add(0.1);
		labObj.dNewtonDatas0.Add(2);

		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
		labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);

		// Only slot 0 of strDates and colorDates is used: the panel edits both, and ReFreshArrow
		// paints every edge with colorDates[0].
		labObj.strDates.Add("被反弹时间");
		labObj.colorDates.Add(new Color(1f, 0.92156863f, 0.64705884f, 1f));

		labObj.isMenuEnable = true;
		// Two menu entries, translation and rotation, both enabled; strMenu and iMenuState are
		// parallel arrays indexed alike.
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0); // 菜单显示的位置
		labObj.labMenu.iCount = 2; // 修改菜单控制项个数 (已弃用)
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = Lab3D.strTranslation;
		labObj.labMenu.iMenuState[0] = (int)LabMenu.MenuState.isEnable;
		labObj.labMenu.strMenu[1] = Lab3D.strRotation;
		labObj.labMenu.iMenuState[1] = (int)LabMenu.MenuState.isEnable;

		labObj.settingDialogName = "ObjSetDialog";

		// Registration comes last, after the name search, so the record is fully filled before it
		// appears in Lab3D.labObjs.
		Lab3D.labObjs.Add(labObj);
	}

	/// <summary>
	/// Pushes the baseline into the live values and the transform, then publishes 13 program
	/// variables named showName plus a suffix, each holding its current value as text, and finally
	/// sets the edge renderers' visibility.
	/// </summary>
	public override void Start () // 3 运行 1
	{
		base.Start(); // to lateUpdate

		// Forces one edge recolor on the first Update, and stores the current body scale so that
		// Update does not see a false resize.
		isNeedRefreshArrow = true;
		oldGmeBodyScale = gmeBody.transform.localScale;
		// Runs before the variables are created, so their initial values come from the baseline
		// just copied into the live fields.
		PreparObjDatasForRun(); // 设置初始值

		LabProgram.BL bl;

		bl = new LabProgram.BL();
		// Names use showName as it is at this moment; RefreshBL later finds each entry by the text
		// before the first underscore. The entries stay linked only while that text equals
		// labObj.showName, and a display name that itself contains an underscore would be cut
		// there and not match.
		bl.name = labObj.showName + "_参数1";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.dNewtonDatas[0].ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_参数2";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.dNewtonDatas[1].ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_x";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "_y";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.y.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_z";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.z.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_rx";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.rx.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_ry";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.ry.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_rz";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.rz.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_dLength";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.dLength.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_dWidth";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.dWidth.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_dHeight";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		bl.strInitValue = labObj.dHeight.ToString ();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		// Booleans are published as "1" or "0"; WriteBLToObj reads them back with a 0.5 threshold.
		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_isEnable";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		if (labObj.isEnable)
		{
			bl.strInitValue = "1";
		}
		else
		{
			bl.strInitValue = "0";
		}
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + "_isVisible";
		bl.strType = string.Empty;
		bl.strNote = "环境";
		if (labObj.isVisible) {
			bl.strInitValue = "1";
		}
		else
		{
			bl.strInitValue = "0";
		}
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);

		// Applies once here the same visibility rule that Update applies every frame, so the first
		// frame is already correct.
		if (labObj.isVisible)
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = true;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = false;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	public override void Update ()
	{
		base.Update(); // change labObj

		// 选择了该物体时，更新物体数值
		if (Lab3D.lastSelectedGmeObjName == gameObject.name)
		{
			// 停止状态
			if (Lab3D.iPlayStation == 0)
			{
				// Must run before the PreparObjDatasForRun call further down. The drag or resize
				// just made in the scene is first saved into the baseline, so copying the baseline
				// back to the transform keeps it; in the other order, the transform would be reset
				// to the old baseline and the edit lost.
				DealObjDatasInUpdate_Stop(); // 物体数值更新
			}
			// 模拟运行或暂停状态
			else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
			{
				// In run or pause, the transform is read into the live values only, so the
				// baseline stays as the setup to return to.
				DealObjDatasInUpdate_RuningAndPause();
			}
		}

		// Area的边缘刷新
		if (oldGmeBodyScale.x != gmeBody.transform.localScale.x || oldGmeBodyScale.y != gmeBody.transform.localScale.y || oldGmeBodyScale.z != gmeBody.transform.localScale.z)
		{
			// A change on any scale axis, found by exact float comparison, marks the edges for
			// recoloring and records the new scale.
			isNeedRefreshArrow = true;
			oldGmeBodyScale = gmeBody.transform.localScale;
		}

		if (isNeedRefreshArrow)
		{
			isNeedRefreshArrow = false;
			ReFreshArrow();
		}

		// In the stop state this runs for every box each frame, selected or not. It resets the
		// live values and the transform to the baseline, so while stopped the baseline is the only
		// state that persists.
		if (Lab3D.iPlayStation == 0)
		{
			PreparObjDatasForRun(); // 设置初始值
		}

		// Republishes the current values into the program variables every frame, in every play
		// state.
		RefreshBL();

		// The renderers follow labObj.isVisible every frame, so a visibility change written
		// through WriteBLToObj shows on the next Update.
		if (labObj.isVisible)
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = true;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = true;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeEdgeXY1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY4.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeXY_4.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ1.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ2.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ3.GetComponent<LineRenderer>().enabled = false;
			gmeEdgeYZ4.GetComponent<LineRenderer>().enabled = false;
			gmeCubeHighLight.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	// 刷新BL
	void RefreshBL()
	{
		// Scans every program variable, not just this box's. Entries without an underscore are
		// skipped, and the rest are matched by the text before the first underscore.
		int j;
		for (j = 0; j < LabProgram.BLs.Count; j++)
		{
			if (!LabProgram.BLs[j].name.Contains("_"))
			{
				continue;
			}

			// Example: for "AreaObj5_dLength" the first underscore is at index 8, so the prefix is
			// "AreaObj5" and bLName is "_dLength", keeping the underscore so it matches the case
			// labels below.
			int i = LabProgram.BLs[j].name.IndexOf("_");
			if (LabProgram.BLs[j].name.Substring(0, i) != labObj.showName)
			{
				continue;
			}

			int k = LabProgram.BLs[j].name.IndexOf("_");
			string bLName = LabProgram.BLs [j].name.Substring (k, LabProgram.BLs [j].name.Length - k);

			// The time stamp is set on every matched entry, including one whose suffix has no case
			// below and whose value is left unchanged.
			LabProgram.BLs[j].dLabTime = NewtonCommon.dNewtonTimeNow;

			switch (bLName)
			{
			case "_参数1":
				LabProgram.BLs[j].strValue = labObj.dNewtonDatas[0].ToString();
				break;
			case "_参数2":
				LabProgram.BLs[j].strValue = labObj.dNewtonDatas[1].ToString();
				break;
			case "_x":
				LabProgram.BLs[j].strValue = labObj.x.ToString();
				break;
			case "_y":
				LabProgram.BLs[j].strValue = labObj.y.ToString();
				break;
			case "_z":
				LabProgram.BLs[j].strValue = labObj.z.ToString();
				break;
			case "_rx":
				LabProgram.BLs[j].strValue = labObj.rx.ToString();
				break;
			case "_ry":
				LabProgram.BLs[j].strValue = labObj.ry.ToString();
				break;
			case "_rz":
				LabProgram.BLs[j].strValue = labObj.rz.ToString();
				break;
			case "_dLength":
				LabProgram.BLs[j].strValue = labObj.dLength.ToString();
				break;
			case "_dWidth":
				LabProgram.BLs[j].strValue = labObj.dWidth.ToString();
				break;
			case "_dHeight":
				LabProgram.BLs[j].strValue = labObj.dHeight.ToString();
				break;
			case "_isEnable":
				if (labObj.isEnable)
				{
					LabProgram.BLs[j].strValue = "1";
				}
				else
				{
					LabProgram.BLs[j].strValue = "0";
				}
				break;
			case "_isVisible":
				if (labObj.isVisible)
				{
					LabProgram.BLs[j].strValue = "1";
				}
				else
				{
					LabProgram.BLs[j].strValue = "0";
				}
				break;
			}
		}
	}

	/// <summary>
	/// Applies a value written to one of this box's program variables. strSubBL is the suffix
	/// without its underscore, and the new value is read from LabProgram.strValue_tmp, so the
	/// caller must set that first. float.Parse throws on text that is not a number, and a suffix
	/// with no matching case does nothing.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		strSubBL = "_" + strSubBL;

		switch (strSubBL)
		{
		case "_isEnable":
			// 0.5 and above counts as true: "1" or "0.5" enable, while "0.49" or "0" disable.
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				labObj.isEnable = true;
			}
			else
			{
				labObj.isEnable = false;
			}
			break;
		case "_isVisible":
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				labObj.isVisible = true;
			}
			else
			{
				labObj.isVisible = false;
			}
			break;
		case "_参数1":
			// Parsed as float and then widened, so the stored double carries only float precision.
			// In the stop state the baseline is updated too; otherwise the PreparObjDatasForRun
			// call in the next stop-state Update would copy the old baseline back over this value.
			labObj.dNewtonDatas[0] = (double)float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
			}
			ReFreshArrow();
			break;
		case "_参数2":
			labObj.dNewtonDatas[1] = (double)float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
			}
			ReFreshArrow();
			break;
		case "_参数3":
			// Replaces only the z component of the first vector, keeping its x and y.
			labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
			}
			ReFreshArrow();
			break;
		case "_x":
			// Position and rotation follow one rule. In the stop state, the baseline is changed
			// and PreparObjDatasForRun moves the transform to it at once; in run or pause, only
			// the live value changes and Refresh moves the transform.
			labObj.x = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.x0 = labObj.x;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_y":
			labObj.y = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.y0 = labObj.y;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_z":
			labObj.z = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.z0 = labObj.z;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_rx":
			labObj.rx = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.rx0 = labObj.rx;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_ry":
			labObj.ry = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.ry0 = labObj.ry;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_rz":
			labObj.rz = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.rz0 = labObj.rz;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_dLength":
			labObj.dLength = float.Parse(LabProgram.strValue_tmp);
			// Negative sizes are clamped to 0, so "-3" gives a length of 0 and a zero x scale on
			// the body.
			if (labObj.dLength < 0)
			{
				labObj.dLength = 0;
			}
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dLength0 = labObj.dLength;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_dWidth":
			labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
			if (labObj.dWidth < 0)
			{
				labObj.dWidth = 0;
			}
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dWidth0 = labObj.dWidth;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		case "_dHeight":
			labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
			if (labObj.dHeight < 0)
			{
				labObj.dHeight = 0;
			}
			if (Lab3D.iPlayStation == 0)
			{
				labObj.dHeight0 = labObj.dHeight;
				PreparObjDatasForRun();
			}
			else
			{
				Refresh();
			}
			break;
		}
	}

	/// <summary>
	/// Pushes the live values into the transform, dividing by dScale to turn record units back into
	/// scene units, and leaves the baseline untouched. Example: if dScale were 10, x = 25 would
	/// place the box at 2.5.
	/// </summary>
	public void Refresh()
	{
		transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
		transform.eulerAngles = new Vector3((float)labObj .rx, (float)labObj .ry, (float)labObj .rz);
	}

	// 刷新显示边线
	void ReFreshArrow()
	{
		// Only the color of the twelve edge lines changes here; their positions are not touched.
		// Reading .material gives each renderer its own material instance, so only these lines are
		// recolored.
		gmeEdgeXY1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];

		gmeEdgeXY_1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY_2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY_3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeXY_4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];

		gmeEdgeYZ1.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeYZ2.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeYZ3.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
		gmeEdgeYZ4.GetComponent<LineRenderer>().material.color = labObj.colorDates[0];
	}

	// 用于启以时刷新数据初始值（生产前就显示的属性值）
	public void PreparObjDatasForRun()
	{
		// Resets the live values from the baseline, then places the transform, rotation and body
		// scale from them. It is called from Start, from every stop-state Update and after
		// stop-state writes in WriteBLToObj, so anything stored only in the live fields is lost
		// while stopped.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;

		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;

		labObj.dWidth = labObj.dWidth0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dLength = labObj.dLength0;

		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];

		//====================
		transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
	}

	// 停止状态下监视物体
	public void DealObjDatasInUpdate_Stop()
	{
		// Reads the scene back into the baseline by multiplying by dScale, the inverse of
		// PreparObjDatasForRun. Rotations come from eulerAngles, which Unity reports in the 0 to
		// 360 range, so an entered -90 is stored back as 270 while the box is selected.
		labObj.x0 = transform.position.x * NewtonCommon.dScale;
		labObj.y0 = transform.position.y * NewtonCommon.dScale;
		labObj.z0 = transform.position.z * NewtonCommon.dScale;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;

		labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
		labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
	}

	// 运行与暂停状态中监视物体
	public void DealObjDatasInUpdate_RuningAndPause()
	{
		// Same readback as DealObjDatasInUpdate_Stop, but into the live values, leaving the
		// baseline as it was when the run started.
		labObj.x = transform.position.x * NewtonCommon.dScale;
		labObj.y = transform.position.y * NewtonCommon.dScale;
		labObj.z = transform.position.z * NewtonCommon.dScale;

		labObj.rx = gameObject.transform.eulerAngles.x;
		labObj.ry = gameObject.transform.eulerAngles.y;
		labObj.rz = gameObject.transform.eulerAngles.z;

		labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
		labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
		labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
	}

	/// <summary>
	/// Rebuilds the shared Lab3D.propertySets list as 20 rows filled from the baseline values.
	/// ApplyPropertyPanel reads the rows back by position, so both methods must keep this order: 0
	/// title, 1 name, 2 and 3 the two tuning values, 4 dropdown, 5 color, 6 divider, 7 title, 8 to
	/// 10 length, depth and height, 11 title, 12 to 14 X, Y and Z, 15 divider, 16 title, 17 to 19
	/// rx, ry and rz.
	/// </summary>
	void SetPropertyPanel()
	{
		// The list is shared, so clearing it first drops rows left by any earlier object.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 331);
		Lab3D.PropertyContentHeight = 275f;
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasEnable = true;
		Lab3D.isPropertySetsFormHasVisible = true;
		Lab3D.isPropertySetsFormHasLockPosition = true;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "基本属性";
		propertySet.strType = "标题";
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = "物体名称";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "可编辑名称";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true; //设置为字符文本时才这样 
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = "参数1";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		// The panel shows and edits the baseline of each tuning value, not the live one.
		propertySet.dProperty = labObj.dNewtonDatas0[0];
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "参数2";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = labObj.dNewtonDatas0[1];
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = "环境名称";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "下拉列表";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dropdownLists.Add("被反弹时间");
		propertySet.dropdownLists.Add("选项2");
		propertySet.dropdownLists.Add("选项3");
		propertySet.strProperty = labObj.strDates[0];
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = "颜色";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "颜色";
		propertySet.colProperty = labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);

		// 增加分割线
		propertySet = new PropertySet();
		propertySet.strType = "分割线";
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "环境尺寸";
		propertySet.strType = "标题";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "长";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		// The value is formatted with Lab3D.strNumberRule and parsed back with double.Parse, so
		// the panel shows it rounded to that format. The rounded number is what ApplyPropertyPanel
		// stores if the row is left as it is.
		propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "深";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		// Depth is dWidth0, the body's z scale.
		propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "高";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "位置";
		propertySet.strType = "标题";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "X";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "Y";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "Z";
		propertySet.strEnd = "米";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = float.MinValue;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// 增加分割线
		propertySet = new PropertySet();
		propertySet.strType = "分割线";
		Lab3D.propertySets.Add(propertySet);

		//==================
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "姿态";
		propertySet.strType = "标题";
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "rx";
		propertySet.strEnd = "度";
		propertySet.strType = "可编辑文本";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// Angle rows are limited to -360 to 360 inclusive, while the other numeric rows allow the
		// whole float range.
		propertySet.dmin = -360;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = "ry";
		propertySet.strEnd = "度";
		propertySet.strType = "可编辑文本";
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
		propertySet.strName = "rz";
		propertySet.strEnd = "度";
		propertySet.strType = "可编辑文本";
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

	// 应用属性面版
	void ApplyPropertyPanel()
	{
		// Reads the rows with a running index that steps over titles and dividers; each i++
		// without a read skips one such row. Adding or removing a row in SetPropertyPanel
		// therefore needs the same change here.
		int i = 0;

		i++; // 标题
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
		labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
		labObj.strDates[0] = Lab3D.propertySets[i++].strProperty;
		labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
		i++; // 分割线
		i++; // 标题

		labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
		labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;	
		labObj.dHeight0 = Lab3D.propertySets[i++].dProperty;
		i++; // 标题

		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		i++; // 分割线
		i++; // 标题

		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;

		// The transform is placed from the baseline directly, and only the two tuning values are
		// copied to the live list here. In the stop state, the live position and size catch up on
		// the next Update through PreparObjDatasForRun.
		transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
		transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
		gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));

		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];

		// Recolors the edges with the color just read from row 5.
		ReFreshArrow();
	}
}
