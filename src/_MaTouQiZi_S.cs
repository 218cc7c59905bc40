/*
 * Registers the game object this component sits on as a lab item and keeps its position and
 * rotation in sync with that record. Awake fills a LabObjectOptics record, adds it to the shared
 * Lab3D.labObjs list and makes its display name unique among the other items. Start writes the
 * starting pose to the transform and publishes six program variables (X, Y, Z, RX, RY, RZ) to
 * LabProgram.BLs. Each frame, Update copies the transform back into the record and switches the
 * position limit types when the main camera's projection changes. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed row order, and ApplyPropertyPanel reads the rows back by index, so
 * the two must stay aligned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class _MaTouQiZi_S : MonoBehaviour
{
    /// <summary>
    /// These flags hold the projection mode last handled, so Update rewrites the limit types only
    /// when Camera.main.orthographic changes. Exactly one of them is true after Awake.
    /// </summary>
    private bool Is2D;
	private bool Is3D;
	/// <summary>
	/// This record is shared through Lab3D.labObjs. The x0…rz0 fields are the baseline that edits
	/// and dragging change; x…rz are working copies that PreparObjDatasForRun derives from that
	/// baseline.
	/// </summary>
	private LabObjectOptics labObj;

	void Awake()
    {
		int i;

		{
			labObj = new LabObjectOptics ();

			labObj.gmeObj = this.gameObject;
			labObj.type = "QiuXingMaTou_S";
			labObj.prefabName = "2018-0-23-Lab/Prefabs/QiuXingMaTou_S";
			labObj.parentName = string.Empty;
			// ObjNameNO is read and then incremented, so the game object and showName end in
			// different numbers. For example, if ObjNameNO is 4, the object is named
			// "QiuXingMaTou_S4", the counter becomes 5, and showName ends in 5.
			this.gameObject.name = "QiuXingMaTou_S" + Lab3D.ObjNameNO++;
			labObj.name = this.gameObject.name;
			labObj.showName = "球形马头  " + Lab3D.ObjNameNO;
			labObj.settingDialogName = "LabObj_MaTouQiZi_S_Panel";

			labObj.isMenuEnable = true;
			labObj.labMenu = new LabMenu ();
			labObj.labMenu.isShowing = false;
			// iCount, strMenu and iMenuState must all describe the same two entries.
			labObj.labMenu.iCount = 2;
			labObj.labMenu.strMenu = new string[2];
			labObj.labMenu.strMenu [0] = "参数设置";
			labObj.labMenu.strMenu [1] = "删除";
			labObj.labMenu.menuPosition = new Vector3 (0f, 0f, 0f);
			labObj.labMenu.iMenuState = new int[2];
			labObj.labMenu.iMenuState [0] = 2;
			labObj.labMenu.iMenuState [1] = 2;

			labObj.iSelectOrder = 0;

			labObj.isCastShadows = true;
			labObj.isRigidbody = false;

			// The record stores length from scale x, width from scale y and height from scale z.
			// PreparObjDatasForRun reverses this mapping as (dLength, dWidth, dHeight), so a scale
			// survives the round trip unchanged.
			labObj.dLength0 = this.gameObject.transform.localScale.x;
			labObj.dHeight0 = this.gameObject.transform.localScale.z;
			labObj.dWidth0 = this.gameObject.transform.localScale.y;

			// An orthographic camera gives limit type 0 and sets Is3D. A perspective camera gives
			// type 2 and sets Is2D. Update applies the same mapping when the projection changes at
			// runtime.
			if (Camera.main.orthographic) {
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			} else {
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}

			labObj.x0 = this.gameObject.transform.position.x;
			// The allowed box is inset from the desktop bounds. The minimum corner moves in by (1,
			// 2, 1.25) and the maximum corner by (1, 1, 1.25), so if desktopMin.y is 0, the lowest
			// allowed y is 2.
			labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x+1f, Lab3D.labScene.desktopMin.y+2f, Lab3D.labScene.desktopMin.z+1.25f);
			labObj.y0 = this.gameObject.transform.position.y;
			labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x-1f, Lab3D.labScene.desktopMax.y-1f, Lab3D.labScene.desktopMax.z-1.25f);
			labObj.z0 = this.gameObject.transform.position.z;

			labObj.eulerAngles0 = transform.eulerAngles;
			labObj.rx0 = this.gameObject.transform.eulerAngles.x;
			labObj.limitEXType = 0;
			labObj.ry0 = this.gameObject.transform.eulerAngles.y;
			labObj.limitEYType = 0;
			labObj.rz0 = this.gameObject.transform.eulerAngles.z;
			labObj.limitEZType = 0;
			labObj.position0 = transform.position;
				
			labObj.scale0 = transform.localScale;
			Lab3D.labObjs.Add (labObj);
		}


		// This loop compares the name against every other registered item. The record itself is
		// already in the list, so it is skipped.
		int nameIndex = 0;

		for (i = 0; i < Lab3D.labObjs.Count; i++) {
			if (Lab3D.labObjs [i] == labObj) {
				continue;
			}
				
			if (labObj.showName == Lab3D.labObjs [i].showName) { 
				nameIndex++;
				labObj.showName = "球形马头  " + (Lab3D.ObjNameNO + nameIndex);
				// Each clash tries the next number and restarts the scan at index 0 after the
				// loop's increment. For example, if ObjNameNO is 5 and names ending in 5 and 6
				// both exist, the loop settles on 7.
				i = -1;
			}
		}
	}

	void Start ()
    {
		// This must run first, because the variables below read the working fields x…rz that it
		// sets.
		PreparObjDatasForRun ();

		{
			LabProgram.BL bl;

			bl = new LabProgram.BL ();
			// The variable names are built from showName, which Awake has already made unique.
			// Every one of the six entries gets the same note text.
			bl.name = labObj.showName + "_X";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.x.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);

			bl = new LabProgram.BL ();
			bl.name = labObj.showName + "_Y";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.y.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);


			bl = new LabProgram.BL ();
			bl.name = labObj.showName + "_Z";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.z.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);

			bl = new LabProgram.BL ();
			bl.name = labObj.showName + "_RX";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.rx.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);

			bl = new LabProgram.BL ();
			bl.name = labObj.showName + "_RY";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.ry.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);

			bl = new LabProgram.BL ();
			bl.name = labObj.showName + "_RZ";
			bl.strType = string.Empty;
			bl.strInitValue = labObj.rz.ToString();
			bl.strValue = bl.strInitValue;
			bl.strNote = "单位：秒";
			LabProgram.BLs.Add (bl);
		}
	}

	void Update()
    {	
		{
			// The transform is captured into the baseline before the limit and fix calls, so the
			// baseline holds whatever pose the object had at the start of the frame.
			DealObjDatasInUpdate_RuningAndPause ();

			// The limit types are rewritten only on a transition, so the flag pair prevents
			// redoing the work every frame.
			if (Camera.main.orthographic == false && Is3D == true) {

				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;

			} else if (Camera.main.orthographic == true && Is2D == true) {

				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;

			}

			Lab3D.FixPosition (labObj);
			Lab3D.FixVelocity (labObj);
		}
	}
    
	/// <summary>
	/// Resets the working values from the baseline and pushes them to the transform. This is used
	/// both at Start and after the property panel is applied.
	/// </summary>
	public virtual void PreparObjDatasForRun()
    {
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
                
			gameObject.transform.position = new Vector3(
				(float)labObj.x,
				(float)labObj.y,
				(float)labObj.z
			);
			gameObject.transform.eulerAngles = new Vector3(
				(float)labObj.rx,
				(float)labObj.ry,
				(float)labObj.rz
			);
			gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		}
	}
    
	/// <summary>
	/// Copies the live transform into the baseline each frame, so moving the object in the scene
	/// becomes its new starting pose.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
		{
			labObj.x0 = gameObject.transform.position.x;
			labObj.y0 = gameObject.transform.position.y;
			labObj.z0 = gameObject.transform.position.z;
                
			// Euler angles read back from the transform use Unity's normalised form and can differ
			// from the values that were written, for example -90 reads back as 270.
			labObj.rx0 = gameObject.transform.eulerAngles.x;
			labObj.ry0 = gameObject.transform.eulerAngles.y;
			labObj.rz0 = gameObject.transform.eulerAngles.z;          
		}
	}
    
	/// <summary>
	/// Rebuilds the shared property list from scratch. The row order here is the index contract
	/// that ApplyPropertyPanel depends on: 0 label, 1 name, 2 line, 3 label, 4–6 X/Y/Z, 7 label,
	/// 8–10 rotations.
	/// </summary>
	private void SetPropertyPanel()
    {
		PropertySet propertySet;

		{
			Lab3D.propertySets.Clear ();

			propertySet = new PropertySet ();
			propertySet.strName = string.Empty;
			propertySet.strCenter = "物体名称";
			propertySet.strType = "Label";
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName = "名称";
			propertySet.strEnd = string.Empty;
			propertySet.strType = "Text";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strProperty = labObj.showName;
			propertySet.isStrCannotEmpty = true;
			propertySet.isNameOrder = true;
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strType = "Line";
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName = string.Empty;
			propertySet.strCenter = "场景中心为原点(100, 100, 100)";
			propertySet.strType = "Label";
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName="X坐标";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "~";
			propertySet.dmin = -1;
			propertySet.dmax = 1;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			// Formatting with Lab3D.strNumberRule and parsing the result back rounds the value
			// that is shown in the panel.
			propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);


			propertySet = new PropertySet ();
			propertySet.strName="Y坐标";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "~";
			propertySet.dmin = 0;
			propertySet.dmax = 1;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName="Z坐标";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "~";
			propertySet.dmin = -0.75;
			propertySet.dmax = 0.75;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName = string.Empty;
			propertySet.strCenter = "逆时针为正";
			propertySet.strType = "Label";
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName="绕X轴";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "°";
			// Rotations accept -360 to 360 inclusive. The position rows use narrower ranges: X -1
			// to 1, Y 0 to 1, Z -0.75 to 0.75.
			propertySet.dmin = -360;
			propertySet.dmax = 360;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName="绕Y轴";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "°";
			propertySet.dmin = -360;
			propertySet.dmax = 360;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);

			propertySet = new PropertySet ();
			propertySet.strName="绕Z轴";
			propertySet.strType = "Number";
			propertySet.strPlaceholder = string.Empty;
			propertySet.strEnd = "°";
			propertySet.dmin = -360;
			propertySet.dmax = 360;
			propertySet.isdminInclude = true;
			propertySet.isdmaxInclude = true;
			propertySet.isdMinMax = true;
			propertySet.isStrCannotEmpty = true;
			propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
			Lab3D.propertySets.Add (propertySet);


			// This sets a fixed panel size, and both extra form buttons are turned off.
			Lab3D.rectPropertyRect= new Rect (0f, 0f, 450, 356f);
			Lab3D.PropertyContentHeight = 300;
			Lab3D.isPropertySetsFormHasInitButton = false;
			Lab3D.isPropertySetsFormHasBLButton = false;
		}
	}
 
	/// <summary>
	/// Reads the rows back by position. Label and line rows are skipped with a bare i++, giving
	/// index 1 for the name, 4–6 for position and 8–10 for rotation.
	/// </summary>
	private void ApplyPropertyPanel()
    {
		int i = 0;

		{
			i++;
			labObj.showName = Lab3D.propertySets [i++].strProperty;
			i++;
			i++;

			labObj.x0 = Lab3D.propertySets [i++].dProperty;
			labObj.y0 = Lab3D.propertySets [i++].dProperty;
			labObj.z0 = Lab3D.propertySets [i++].dProperty;
			i++;
			labObj.rx0 = Lab3D.propertySets [i++].dProperty;
			labObj.ry0 = Lab3D.propertySets [i++].dProperty;
			labObj.rz0 = Lab3D.propertySets [i++].dProperty;
			// The edited baseline takes effect on the object immediately instead of waiting for a
			// later run.
			PreparObjDatasForRun ();
		}
	}

}
