/*
 * Registers a box-shaped lab object in the shared Lab3D.labObjs list on Awake and keeps its scale
 * in step with three sizes stored in floatDates. SetPropertyPanel fills Lab3D.propertySets with
 * five entries in a fixed order: name, width, length, height and the disabled flag.
 * ApplyPropertyPanel reads those entries back by the same positions, so it needs that list still
 * in place and in that order. Each frame, Update switches the movement limits according to the
 * disabled flag in boolDates[0] and resets rotation.
 */
using UnityEngine;
using System;

public class _HeiHeZi_S : MonoBehaviour
{
	public LabObject labObj;
	
	void Awake ()
	{
		// The shared counter is read and then incremented, so ObjNameNO - 1 below equals the
		// number used in this object's name.
		gameObject.name = "HeiHeZi" + (Lab3D.ObjNameNO++);
		labObj = new LabObject ();
		labObj.name = gameObject.name;
		labObj.type = "Cube";
		labObj.prefabName = "Cube";
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.strMenu [0] = "StandarOprate";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "DragPull";
		labObj.labMenu.iMenuState [1] = 2;
		labObj.labMenu.isShowing = false;
		
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		// floatDates holds width (X), length (Z) and height in centimetres, in that order; the
		// defaults are 38, 38 and 16.
		labObj.floatDates.Add (38);
		labObj.floatDates.Add (38);
		labObj.floatDates.Add (16);
		
		// boolDates[0] is the disabled flag edited by the last panel entry.
		labObj.boolDates.Add (false);
		labObj.parentName = String.Empty;
		int iAdd = 0;
		// iAdd counts how many suffixes were skipped to reach a showName no registered object
		// uses.
		labObj.showName = "Cube" + (Lab3D.ObjNameNO - 1 + iAdd);
		labObj.gmeObj = gameObject;
		
		int i = 0;
		// On a clash the suffix is bumped and i is set to -1, so the loop's increment restarts the
		// scan at index 0 and the final name differs from every registered showName. For example,
		// with ObjNameNO now 5 and "Cube4" taken, the name becomes "Cube5".
		for (i = 0; i < Lab3D.labObjs.Count; i++) {
			if (Lab3D.labObjs [i] == labObj) {
				continue;
			}
			if (labObj.showName == Lab3D.labObjs [i].showName) {
				iAdd++;
				labObj.showName = "Cube" + (Lab3D.ObjNameNO - 1 + iAdd);
				i = -1;
			}
		}
		labObj.isMenuEnable = true;
		labObj.isRigidbody = false;
		
		labObj.limitPZType = 2;
		labObj.limitPYType = 2;
		labObj.limitPXType = 2;
		
		labObj.limitEZType = 1;
		labObj.limitEYType = 1;
		labObj.limitEXType = 1;
		
		// Update restores these bounds every frame while the disabled flag is off.
		labObj.limitMinPosition = new Vector3 (-1.2f, 0, -0.35f);
		labObj.limitMaxPosition = new Vector3 (1.2f, 1f, 0.35f);

		labObj.settingDialogName = "BoxSettingDialog";
		
		labObj.limitVZType = 0;
		labObj.limitVYType = 0;
		labObj.limitVXType = 0;
		
		labObj.isSeparateXZ = false;
		
		labObj.isCastShadows = true;
		
		labObj.limitMinEulerAngles = Vector3.zero;

		Lab3D.labObjs.Add (labObj);
	}
	
	void Start ()
	{
		// Width and length are divided by 50 and height by 20, so the defaults 38, 38 and 16 give
		// a scale of (0.76, 0.8, 0.76); length goes to Z.
		gameObject.transform.localScale = new Vector3 (labObj.floatDates [0] / 50, labObj.floatDates [2] / 20, labObj.floatDates [1] / 50);
	}
	
	void Update ()
	{
		// While the object is disabled, all limit types become 1 and limitMinPosition is pinned to
		// the current position; otherwise the position types and default bounds are restored.
		if (labObj.boolDates [0]) {
			labObj.limitPXType = 1;
			labObj.limitPYType = 1;
			labObj.limitPZType = 1;
			
			labObj.limitEXType = 1;
			labObj.limitEYType = 1;
			labObj.limitEZType = 1;
			
			labObj.limitMinPosition = gameObject.transform.position;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			
			labObj.limitMinPosition = new Vector3 (-1.2f, 0, -0.35f);
			labObj.limitMaxPosition = new Vector3 (1.2f, 1f, 0.35f);
		}
		
		// Rotation is forced back to zero every frame, whatever the flag.
		gameObject.transform.eulerAngles = Vector3.zero;
	}

	public void SetPropertyPanel ()
	{
		PropertySet propertySet;
		
		// The shared list is cleared first, so the five entries below occupy indices 0 to 4, which
		// ApplyPropertyPanel relies on.
		Lab3D.propertySets.Clear ();
		
		propertySet = new PropertySet ();
		propertySet.strType = "Plane";
		propertySet.strName = "Name";
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.strEnd = "";
		propertySet.isNameOrder = true;
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add (propertySet);
		
		propertySet = new PropertySet ();
		propertySet.strType = "Number";
		propertySet.strName = "宽(长X轴)";
		propertySet.strPlaceholder = "";
		propertySet.fProperty = labObj.floatDates [0];
		propertySet.strEnd = "厘米(cm)";
		propertySet.isdminInclude = true;
		// Bounds are inclusive: width 10 to 150, length 10 to 80 and height 5 to 50.
		propertySet.dmin = 10;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = 150;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add (propertySet);
		
		propertySet = new PropertySet ();
		propertySet.strType = "Number";
		propertySet.strName = "长(长Z轴)";
		propertySet.strPlaceholder = "";
		propertySet.fProperty = labObj.floatDates [1];
		propertySet.strEnd = "厘米(cm)";
		propertySet.isdminInclude = true;
		propertySet.dmin = 10;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = 80;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add (propertySet);
		
		propertySet = new PropertySet ();
		propertySet.strType = "Number";
		propertySet.strName = "高(高X,Z轴)";
		propertySet.strPlaceholder = "";
		propertySet.fProperty = labObj.floatDates [2];
		propertySet.strEnd = "厘米(cm)";
		propertySet.isdminInclude = true;
		propertySet.dmin = 5;
		propertySet.isdmaxInclude = true;
		propertySet.dmax = 50;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		Lab3D.propertySets.Add (propertySet);
		
		propertySet = new PropertySet ();
		propertySet.strType = "Boolean";
		propertySet.strName = "禁用(Disabled)";
		propertySet.strPlaceholder = "";
		propertySet.bProperty = labObj.boolDates [0];
		propertySet.strEnd = "";
		Lab3D.propertySets.Add (propertySet);
		
		Lab3D.isPropertySetsFormHasBLButton = false;
		
		Lab3D.rectPropertyRect = new Rect (0, 0, 230, 180);
	}
	
	public void ApplyPropertyPanel ()
	{
		// k walks the entries in the order SetPropertyPanel added them; reordering either method
		// breaks this mapping.
		int k = 0;
		labObj.showName = Lab3D.propertySets [k++].strProperty;	
		labObj.floatDates [0] = Lab3D.propertySets [k++].fProperty;		
		labObj.floatDates [1] = Lab3D.propertySets [k++].fProperty;			
		labObj.floatDates [2] = Lab3D.propertySets [k++].fProperty;					
		labObj.boolDates [0] = Lab3D.propertySets [k++].bProperty;			
		// Uses the same scaling as Start, so the new sizes take effect at once.
		gameObject.transform.localScale = new Vector3 (labObj.floatDates [0] / 50, labObj.floatDates [2] / 20, labObj.floatDates [1] / 50);
	}
}
