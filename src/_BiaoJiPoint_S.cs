/*
 * Sets up a labelled marker object in the lab scene. Awake builds a LabObjectOptics record with a
 * unique display name, a two-entry menu, the child text-mesh label and the starting pose, then
 * adds it to Lab3D.labObjs. Start pushes that stored pose onto the transform and publishes six
 * program variables for position and rotation. Each frame, Update copies the live transform back
 * into the stored pose, switches position-limit types when the main camera's projection changes,
 * and lets Lab3D clamp the object. SetPropertyPanel and ApplyPropertyPanel fill and read back
 * Lab3D.propertySets by fixed index, so their entry order must stay identical.
 */
using UnityEngine;

public class _BiaoJiPoint_S : MonoBehaviour
{

	TextMesh BiaoJiText;
	/// <summary>
	/// Record which position-limit mode was last applied, so Update rewrites the limit types only
	/// once per camera projection change; Awake sets exactly one of them.
	/// </summary>
	bool Is2D, Is3D;
	void Awake ()
	{
		int n, nAdd;

		labObj = new LabObjectOptics ();
		labObj.prefabName = "BiaoJiPoint_S";
		labObj.type = "BiaoJiPoint_S";
		labObj.gmeObj = gameObject;
		// The object name uses the counter value before the increment, while showName starts from
		// the value after it, e.g. counter 3 gives name "BiaoJi3" and first candidate showName
		// "BiaoJi4".
		gameObject.name = "BiaoJi" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;
		labObj.iSelectOrder = 0;
		nAdd = 0;
		labObj.showName = "BiaoJi" + (Lab3D.ObjNameNO + nAdd);
		// Any clash bumps the suffix and rescans the whole list, so the final showName differs
		// from every registered one, e.g. with "BiaoJi4" and "BiaoJi5" taken, the candidate goes
		// 4, 5, then settles on 6.
		for (n = 0; n < Lab3D.labObjs.Count; n++) {
			if (labObj == Lab3D.labObjs [n])
				continue;
			if (labObj.showName == Lab3D.labObjs [n].showName) {
				nAdd++;
				labObj.showName = "BiaoJi" + (Lab3D.ObjNameNO + nAdd);
				// Setting -1 lets the loop increment restart the scan at index 0, so the new
				// candidate is checked against earlier entries too.
				n = -1;
			}
		}
		labObj.parentName = "";
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];  
		labObj.labMenu.strMenu [0] = "属 性";
		labObj.labMenu.strMenu [1] = "删 除";  
		labObj.labMenu.iMenuState = new int[2];  
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.iMenuState [1] = 2; 
		labObj.labMenu.isShowing = false;
		labObj.settingDialogName = "BiaoJiPoint_S";

		// The label text mesh comes from the first child whose name starts with "_BiaoJi"; the
		// label text is kept in strDates[0], which PreparObjDatasForRun and the property panel
		// both use.
		BiaoJiText = Lab3D.GetChildGameObjectStartsWith (this.gameObject, "_BiaoJi").GetComponent<TextMesh> ();
		labObj.strDates.Add (BiaoJiText.text);
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		// An orthographic main camera gives position-limit type 0 and sets Is3D; a perspective one
		// gives type 2 and sets Is2D. Update applies the same mapping later.
		if (Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}
		// The allowed position box is the desktop bounds pulled in by 1 on X, 1.25 on Z, and on Y
		// raised by 2 at the bottom and lowered by 1 at the top.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.isRigidbody = false;
		labObj.isCastShadows = true;

		// The record is added only after the name search, so that search compares it only against
		// objects registered before it.
		Lab3D.labObjs.Add (labObj);
	}

	private LabObjectOptics labObj;
	void Start ()
	{
		LabProgram.BL bl;

		// The runtime fields x..rz are filled from x0..rz0 here, so this call must come before
		// they are read into the variables below.
		PreparObjDatasForRun ();

		bl = new LabProgram.BL ();
		// Variable names are built from showName as it stands at Start, e.g. "BiaoJi4.x".
		bl.name = labObj.showName + ".x";
		bl.strInitValue = labObj.x.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "坐标 X 世界坐标";
		bl.strType = "";	
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + ".y";
		bl.strInitValue = labObj.y.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "坐标 Y 世界坐标";
		bl.strType = "";	
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + ".z";
		bl.strInitValue = labObj.z.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "坐标 Z 世界坐标";
		bl.strType = "";	
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + ".rx";
		bl.strInitValue = labObj.rx.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "X轴旋转角坐标 以度为单位 世界坐标";
		bl.strType = "";		
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + ".ry";
		bl.strInitValue = labObj.ry.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Y轴旋转角坐标 以度为单位 世界坐标";
		bl.strType = "";		
		LabProgram.BLs.Add (bl);

		bl = new LabProgram.BL ();
		bl.name = labObj.showName + ".rz";
		bl.strInitValue = labObj.rz.ToString ();
		bl.strValue = bl.strInitValue;
		bl.strNote = "Z轴旋转角坐标 以度为单位 世界坐标";
		bl.strType = "";		
		LabProgram.BLs.Add (bl);
	}

	void Update ()
	{
		// Copying first makes x0..rz0 track wherever the transform now is, so a later
		// PreparObjDatasForRun or property panel starts from the current pose.
		DealObjDatasInUpdate_RuningAndPause ();

		// Switch limit types only when the projection differs from the one recorded in Is2D/Is3D,
		// then flip both flags.
		if (!Camera.main.orthographic) {
			if (Is3D) {
				labObj.limitPXType = 2;
				labObj.limitPYType = 2;
				labObj.limitPZType = 2;
				Is3D = false;
				Is2D = true;
			}
		} else if (Is2D) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		// Lab3D clamps position and velocity after the limit types are updated for this frame.
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);
	}


	#region Object Runing Data Function

	/// <summary>
	/// Copies the stored x0..rz0, size and label into the runtime fields and onto the transform:
	/// scale first, then rotation, then position.
	/// </summary>
	public virtual void PreparObjDatasForRun ()
	{
		labObj.dLength = labObj.dLength0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dHeight = labObj.dHeight0;
		gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
	
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
	
		gameObject.transform.position = new Vector3 ((float)labObj.x, (float)labObj.y, (float)labObj.z);
	
		BiaoJiText.text = labObj.strDates [0];
	}

	public virtual void DealObjDatasInUpdate_RuningAndPause ()
	{
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	#endregion
	
	void SetPropertyPanel ()
	{
		PropertySet ps;
		int n;

		// Entries are appended in a fixed order of 16: title, name, time, five spaces, title, X,
		// Y, Z, title, three rotations. ApplyPropertyPanel reads them back by these positions.
		Lab3D.propertySets.Clear ();

		ps = new PropertySet ();
		ps.strName = "";
		ps.strCenter = "标记属性";
		ps.strType = "Title";
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "名称";
		ps.strEnd = "";
		ps.strProperty = labObj.showName;
		ps.strType = "string";
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.isNameOrder = true;
		Lab3D.propertySets.Add (ps);


		ps = new PropertySet ();
		ps.strName = "时间";
		ps.strEnd = "";
		ps.strProperty = labObj.strDates [0];
		ps.strType = "string";
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.isNameOrder = true;
		Lab3D.propertySets.Add (ps);

		for (n = 0; n < 5; n++) {
			ps = new PropertySet ();
			ps.strType = "Space";
			Lab3D.propertySets.Add (ps);
		}

		ps = new PropertySet ();
		ps.strName = "";
		ps.strCenter = "世界坐标";
		ps.strType = "Title";
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "标记物 X";
		ps.strType = "double";
		ps.strEnd = "米";
		// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
		// format.
		ps.dProperty = double.Parse (labObj.x0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		// X is limited to -1..1, Y to 0..1 and Z to -0.75..0.75 metres, all bounds inclusive.
		ps.dmin = -1.0;
		ps.dmax = 1.0;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);
	
		ps = new PropertySet ();
		ps.strName = "标记物 Y";	
		ps.strType = "double";
		ps.strEnd = "米";
		ps.dProperty = double.Parse (labObj.y0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.dmin = 0.0;
		ps.dmax = 1.0;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "标记物 Z";	
		ps.strType = "double";
		ps.strEnd = "米";	
		ps.dProperty = double.Parse (labObj.z0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.dmin = -0.75;
		ps.dmax = 0.75;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "";
		ps.strCenter = "旋转角度";
		ps.strType = "Title";
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "X轴旋转角度";	
		ps.strType = "double";
		ps.strEnd = "度(360度制)";	
		ps.dProperty = double.Parse (labObj.rx0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";		
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		// Each rotation angle accepts -360..360 degrees inclusive.
		ps.dmin = -360.0;
		ps.dmax = 360.0;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "Y轴旋转角度";	
		ps.strType = "double";
		ps.strEnd = "度(360度制)";	
		ps.dProperty = double.Parse (labObj.ry0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";		
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.dmin = -360.0;
		ps.dmax = 360.0;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);

		ps = new PropertySet ();
		ps.strName = "Z轴旋转角度";	
		ps.strType = "double";
		ps.strEnd = "度(360度制)";	
		ps.dProperty = double.Parse (labObj.rz0.ToString (Lab3D.strNumberRule));
		ps.strPlaceholder = "";		
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.isdmaxInclude = true;
		ps.dmin = -360.0;
		ps.dmax = 360.0;
		ps.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (ps);

		Lab3D.isPropertySetsFormHasBLButton = false;
		Lab3D.isPropertySetsFormHasInitButton = false;
		// These form settings hide the variable and init buttons and size the panel for the
		// entries above.
		Lab3D.PropertyContentHeight = 200.0f;
		Lab3D.rectPropertyRect = new Rect (0, 0, 450, 256);
	}

	void ApplyPropertyPanel ()
	{
		int n;
		n = 0;

		// The index walks the same layout SetPropertyPanel built; any entry added there must be
		// skipped or read here at the same position.
		++n;//标题	//0

		labObj.showName = Lab3D.propertySets [n++].strProperty;	//1

		labObj.strDates [0] = Lab3D.propertySets [n++].strProperty;	//2

		n += 5;//空行	//3-7

		++n;//标题	//8
 
		labObj.x0 = Lab3D.propertySets [n++].dProperty;	//9

		labObj.y0 = Lab3D.propertySets [n++].dProperty;	//10

		labObj.z0 = Lab3D.propertySets [n++].dProperty;	//11

		++n;//标题	//12

		labObj.rx0 = Lab3D.propertySets [n++].dProperty;	//13
	
		labObj.ry0 = Lab3D.propertySets [n++].dProperty;	//14

		labObj.rz0 = Lab3D.propertySets [n++].dProperty;	//15


		// Reapplies the edited name-independent values, label and pose to the transform at once.
		PreparObjDatasForRun ();
	}
}
