/*
 * A Unity component that wraps its GameObject in a LabObjectNewton record, registers it in
 * Lab3D.labObjs, and keeps the record, the transform and a list of named program variables in
 * step. Awake fills in the record's defaults, including one Newton data value shown as the
 * terrain's maximum height. Start then adds six "showName.suffix" entries to LabProgram.BLs. Each
 * frame, Update copies the transform back into the record when the object is the last one
 * selected, repositions it from the record, and refreshes those entries. WriteBLToObj handles
 * writes from the program side, and SetPropertyPanel/ApplyPropertyPanel fill and read back the
 * shared Lab3D.propertySets list by position.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class _YinLiZhiXin_S : MonoBehaviour
{
	public LabObjectNewton labObj;

	public GameObject gme3DText;

	public void Awake()
	{
		// The record is built here rather than in Start so other objects can find it in
		// Lab3D.labObjs from their own Start.
		this.labObj = new LabObjectNewton();
		this.labObj.gmeObj = base.gameObject;
		// The post-increment gives each instance a distinct GameObject name, e.g. a counter of 5
		// names this object "对象5" and leaves the counter at 6.
		base.gameObject.name = "对象" + Lab3D.ObjNameNO++;
		this.labObj.name = base.gameObject.name;
		// Searches upward from the same number for a display name no other registered object uses:
		// with the counter now 6, it tries "对象5", then "对象6", and so on; the loop ends only at the
		// first free name.
		for (int a = 0; ; a++)
		{
			this.labObj.showName = "对象" + (Lab3D.ObjNameNO - 1 + a);
			bool isNameUsed = false;
			for (int b = 0; b < Lab3D.labObjs.Count; b++)
			{
				// The self-check does not matter yet, since this record is only added to the list
				// at the end of Awake.
				if (Lab3D.labObjs[b] != this.labObj && this.labObj.showName == Lab3D.labObjs[b].showName)
				{
					isNameUsed = true;
					break;
				}
			}
			if (!isNameUsed)
			{
				break;
			}
		}
		this.labObj.parentName = string.Empty;
		this.labObj.prefabName = "prefab_subForm_HeightMap";
		this.labObj.type = "Model";
		this.labObj.iNewtonType = 1200;
		this.labObj.position0 = base.transform.position;
		this.labObj.eulerAngles0 = base.transform.eulerAngles;
		this.labObj.scale0 = base.transform.localScale;
		this.labObj.isCastShadows = true;
		this.labObj.isRigidbody = false;
		this.labObj.isSeparateXZ = false;
		this.labObj.limitPXType = 0;
		this.labObj.limitPYType = 0;
		this.labObj.limitPZType = 0;
		this.labObj.limitEXType = 0;
		this.labObj.limitEYType = 0;
		this.labObj.limitEZType = 0;
		this.labObj.limitVXType = 0;
		this.labObj.limitVYType = 0;
		this.labObj.limitVZType = 0;
		this.labObj.colObject = new Color(0.788235307f, 0.37254903f, 0f);
		this.labObj.fMetallic = 0f;
		this.labObj.fSmoothness = 0.5f;
		this.labObj.strAlbedo = string.Empty;
		this.labObj.strNormalMap = string.Empty;
		this.labObj.strHeightMap = string.Empty;
		this.labObj.fHeightMapLevel = 0f;
		this.labObj.colEmission = new Color(0f, 0f, 0f);
		this.labObj.fEmissionLevel = 0f;
		// Called before the two Newton data lists and colorDates are filled, so index 0 of each is
		// the first entry added below.
		this.labObj.InitNewtonObject(base.gameObject);
		// Index 0 of dNewtonDatas0 holds the start value of the maximum height; dNewtonDatas[0] is
		// the working copy that PreparObjDatasForRun resets from it.
		this.labObj.dNewtonDatas0.Add(1000000000000.0);
		this.labObj.dNewtonDatas.Add(this.labObj.dNewtonDatas0[0]);
		// colorDates[0] is the label text colour that Refresh applies to the TextMesh.
		this.labObj.colorDates.Add(new Color(0.768627465f, 0.768627465f, 0.768627465f, 1f));
		this.labObj.isMenuEnable = true;
		this.labObj.labMenu = new LabMenu();
		this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		// iCount and both arrays must stay the same length; each entry pairs a caption with the
		// state value at the same index.
		this.labObj.labMenu.iCount = 2;
		this.labObj.labMenu.strMenu = new string[2];
		this.labObj.labMenu.iMenuState = new int[2];
		this.labObj.labMenu.isShowing = false;
		this.labObj.labMenu.strMenu[0] = "移到这里";
		this.labObj.labMenu.iMenuState[0] = 2;
		this.labObj.labMenu.strMenu[1] = "删除";
		this.labObj.labMenu.iMenuState[1] = 2;
		this.labObj.settingDialogName = "ObjSettingDialog";
		Lab3D.labObjs.Add(this.labObj);
	}

	private void Start()
	{
		// Resets the working values from the start values first, so Refresh places the transform
		// at the stored start position.
		this.PreparObjDatasForRun();
		this.Refresh();
		LabProgram.BL bl;
		// Each entry is keyed as showName plus a suffix; RefreshBL and WriteBLToObj find entries
		// by that suffix, so the suffixes here must match theirs.
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".MaxHeight";
		bl.strType = string.Empty;
		bl.strInitValue = this.labObj.dNewtonDatas[0].ToString();
		bl.strNote = "最大高度值";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".X";
		bl.strType = string.Empty;
		bl.strInitValue = this.labObj.x.ToString();
		bl.strNote = "X坐标";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".Y";
		bl.strType = string.Empty;
		bl.strInitValue = this.labObj.y.ToString();
		bl.strNote = "Y坐标";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".Z";
		bl.strType = string.Empty;
		bl.strInitValue = this.labObj.z.ToString();
		bl.strNote = "Z坐标";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".的可用状态";
		bl.strType = string.Empty;
		// Boolean entries are stored as the text "True" or "False", while WriteBLToObj reads
		// incoming values as numbers.
		bl.strInitValue = "False";
		if (this.labObj.isEnable)
		{
			bl.strInitValue = "True";
		}
		bl.strNote = "对象的可用状态";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + ".的显示状态";
		bl.strType = string.Empty;
		bl.strInitValue = "False";
		if (this.labObj.isVisible)
		{
			bl.strInitValue = "True";
		}
		bl.strNote = "对象的显示状态";
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		if (this.labObj.isVisible)
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = true;
			this.gme3DText.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = false;
			this.gme3DText.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	private void Update()
	{
		// Only the last-selected object copies its transform back into the record, because that is
		// the one the user can be dragging.
		if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
		{
			// Play states 0 and 4 store the transform as the start values, states 1, 2 and 6 store
			// it only as the current values, and any other state copies nothing.
			if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 4)
			{
				this.DealObjDatasInUpdate_Stop();
			}
			else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2 || Lab3D.iPlayStation == 6)
			{
				this.DealObjDatasInUpdate_RuningAndPause();
			}
		}
		// Refresh writes the transform from x/y/z, so it must follow the copy-back above or a drag
		// would be undone within the frame.
		this.Refresh();
		if (Lab3D.iPlayStation == 0)
		{
			// In state 0 the working values are reset to the start values every frame, so edits to
			// x/y/z alone do not persist while stopped.
			this.PreparObjDatasForRun();
		}
		this.RefreshBL();
		if (this.labObj.isVisible)
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = true;
			this.gme3DText.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = false;
			this.gme3DText.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	private void RefreshBL()
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// Matches entries whose text before the first dot equals this object's display name;
			// the suffix taken below keeps its leading dot, e.g. "对象5.X" yields ".X".
			if (LabProgram.BLs[i].name.Contains(".") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == this.labObj.showName)
			{
				string a = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("."), LabProgram.BLs[i].name.Length - LabProgram.BLs[i].name.IndexOf("."));
				if (a == ".的显示状态")
				{
					if (this.labObj.isVisible)
					{
						LabProgram.BLs[i].strValue = "True";
					}
					else
					{
						LabProgram.BLs[i].strValue = "False";
					}
				}
				else if (a == ".的可用状态")
				{
					if (this.labObj.isEnable)
					{
						LabProgram.BLs[i].strValue = "True";
					}
					else
					{
						LabProgram.BLs[i].strValue = "False";
					}
				}
				else if (a == ".X")
				{
					LabProgram.BLs[i].strValue = this.labObj.x.ToString();
				}
				else if (a == ".Y")
				{
					LabProgram.BLs[i].strValue = this.labObj.y.ToString();
				}
				else if (a == ".Z")
				{
					LabProgram.BLs[i].strValue = this.labObj.z.ToString();
				}
				else if (a == ".MaxHeight")
				{
					LabProgram.BLs[i].strValue = this.labObj.dNewtonDatas[0].ToString();
				}
				// Every matched entry gets the current Newton time, even if the suffix matched
				// none of the cases.
				LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
			}
		}
	}

	/// <summary>
	/// The caller passes the suffix without its dot and puts the new value in
	/// LabProgram.strValue_tmp, which must parse as a number.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		strSubBL = "." + strSubBL;
		if (strSubBL == ".的显示状态")
		{
			// Boolean flags use a 0.5 threshold: "0.7" or "1" turns the object visible, "0" or
			// "0.2" hides it.
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				this.labObj.isVisible = true;
			}
			else
			{
				this.labObj.isVisible = false;
			}
		}
		else if (strSubBL == ".的可用状态")
		{
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
			{
				this.labObj.isEnable = true;
			}
			else
			{
				this.labObj.isEnable = false;
			}
		}
		else if (strSubBL == ".X")
		{
			this.labObj.x = float.Parse(LabProgram.strValue_tmp);
			// When stopped, the new coordinate also becomes the start value and everything is
			// reset from the start values; otherwise only the transform is moved.
			if (Lab3D.iPlayStation == 0)
			{
				this.labObj.x0 = this.labObj.x;
				this.PreparObjDatasForRun();
			}
			else
			{
				this.Refresh();
			}
		}
		else if (strSubBL == ".Y")
		{
			this.labObj.y = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				this.labObj.y0 = this.labObj.y;
				this.PreparObjDatasForRun();
			}
			else
			{
				this.Refresh();
			}
		}
		else if (strSubBL == ".Z")
		{
			this.labObj.z = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				this.labObj.z0 = this.labObj.z;
				this.PreparObjDatasForRun();
			}
			else
			{
				this.Refresh();
			}
		}
		else if (strSubBL == ".MaxHeight")
		{
			// The value passes through float, so precision is that of a float: 1000000000000
			// becomes 999999995904 after the round trip.
			this.labObj.dNewtonDatas[0] = (double)float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				this.labObj.dNewtonDatas0[0] = this.labObj.dNewtonDatas[0];
			}
		}
	}

	/// <summary>
	/// Copies start values into working values and places the transform at the start position,
	/// dividing by NewtonCommon.dScale: with dScale 100, x0 = 250 puts the object at 2.5.
	/// </summary>
	public void PreparObjDatasForRun()
	{
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
		base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
	}

	public void DealObjDatasInUpdate_Stop()
	{
		// Multiplying by dScale is the inverse of the division in Refresh, so a transform x of 2.5
		// with dScale 100 stores x0 = 250.
		this.labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
		this.labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
		this.labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
		this.labObj.rx0 = base.gameObject.transform.eulerAngles.x;
		this.labObj.ry0 = base.gameObject.transform.eulerAngles.y;
		this.labObj.rz0 = base.gameObject.transform.eulerAngles.z;
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
	}

	/// <summary>
	/// Records only the current values, so the start values stay as they were when stopped and
	/// PreparObjDatasForRun can return to them.
	/// </summary>
	public void DealObjDatasInUpdate_RuningAndPause()
	{
		this.labObj.x = base.transform.position.x * NewtonCommon.dScale;
		this.labObj.y = base.transform.position.y * NewtonCommon.dScale;
		this.labObj.z = base.transform.position.z * NewtonCommon.dScale;
		this.labObj.rx = base.gameObject.transform.eulerAngles.x;
		this.labObj.ry = base.gameObject.transform.eulerAngles.y;
		this.labObj.rz = base.gameObject.transform.eulerAngles.z;
	}

	private void SetPropertyPanel()
	{
		// Entry order matters: ApplyPropertyPanel reads the list back by index, with headers at
		// positions 0 and 5.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 181f);
		Lab3D.PropertyContentHeight = 125f;
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasEnable = true;
		Lab3D.isPropertySetsFormHasVisible = true;
		Lab3D.isPropertySetsFormHasLockPosition = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "对象及其参数";
		propertySet.strType = "Header";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "对象名称";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "String";
		propertySet.strPlaceholder = string.Empty;
		propertySet.strProperty = this.labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "地形最大高度";
		propertySet.strEnd = "米";
		propertySet.strType = "Float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = this.labObj.dNewtonDatas0[0];
		propertySet.isStrCannotEmpty = true;
		// The height must be greater than 0 (the minimum is excluded) and at most the largest
		// float value.
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = false;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "物体颜色";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "Color";
		propertySet.colProperty = this.labObj.colObject;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "颜色";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "Color";
		propertySet.colProperty = this.labObj.colorDates[0];
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = "对象";
		propertySet.strType = "Header";
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "X";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "Float";
		propertySet.strPlaceholder = string.Empty;
		// Rounds the start coordinate through Lab3D.strNumberRule before showing it, so the panel
		// shows the formatted value rather than full precision.
		propertySet.dProperty = double.Parse(this.labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -3.4028234663852886E+38;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "Y";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "Float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -3.4028234663852886E+38;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = "Z";
		propertySet.strEnd = string.Empty;
		propertySet.strType = "Float";
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(this.labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -3.4028234663852886E+38;
		propertySet.isdminInclude = true;
		propertySet.dmax = 3.4028234663852886E+38;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}

	private void ApplyPropertyPanel()
	{
		// Indices follow SetPropertyPanel: 1 name, 2 height, 3 object colour, 4 label colour, 6 to
		// 8 X, Y, Z; the two increments without reads skip the headers.
		int i = 0;
		i++;
		this.labObj.showName = Lab3D.propertySets[i++].strProperty;
		// A panel edit changes both the start value and the working copy, so the new height takes
		// effect immediately in any play state.
		this.labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
		this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
		this.labObj.colObject = Lab3D.propertySets[i++].colProperty;
		this.labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
		i++;
		this.labObj.x0 = Lab3D.propertySets[i++].dProperty;
		this.labObj.y0 = Lab3D.propertySets[i++].dProperty;
		this.labObj.z0 = Lab3D.propertySets[i++].dProperty;
		// The transform is moved to the new start position at once, but x/y/z are only updated
		// while stopped, so in other states the Refresh below moves it back to the current values.
		base.gameObject.transform.position = new Vector3((float)(this.labObj.x0 / NewtonCommon.dScale), (float)(this.labObj.y0 / NewtonCommon.dScale), (float)(this.labObj.z0 / NewtonCommon.dScale));
		if (Lab3D.iPlayStation == 0)
		{
			this.labObj.x = this.labObj.x0;
			this.labObj.y = this.labObj.y0;
			this.labObj.z = this.labObj.z0;
		}
		this.Refresh();
	}

	public void Refresh()
	{
		base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
		// Copying the camera's rotation keeps the label facing the same way as the camera view.
		this.gme3DText.transform.eulerAngles = Camera.main.transform.eulerAngles;
		this.gme3DText.GetComponent<TextMesh>().color = this.labObj.colorDates[0];
		// Object colour goes to the mesh material, while the label uses colorDates[0].
		base.gameObject.GetComponent<MeshRenderer>().material.color = this.labObj.colObject;
	}
}
