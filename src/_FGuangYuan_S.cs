/*
 * Registers a lab object for its GameObject in the shared Lab3D.labObjs list and keeps that record
 * in step with the transform and the main camera mode. Awake builds the record from the transform.
 * Start copies the stored start values onto the transform and publishes six variables to
 * LabProgram.BLs. Update copies the transform back into the start fields every frame.
 * SetPropertyPanel fills Lab3D.propertySets in a fixed row order, and ApplyPropertyPanel reads
 * those rows back by index, so the two must change together.
 */
using UnityEngine;
using System;

public class _FGuangYuan_S : MonoBehaviour
{
	/// <summary>
	/// Only one flag is set in Awake, and Update flips both together, so the limit types are
	/// rewritten only once per camera-mode change rather than every frame.
	/// </summary>
	bool Is2D, Is3D;
    /// <summary>
    /// Created in Awake; Start and Update rely on Unity running Awake first.
    /// </summary>
    LabObjectOptics labObj;

    // Use this for initialization.
    void Awake()
	{        
        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;

		//object name.
		gameObject.name = "LightSource" + Lab3D.ObjNameNO++;
		// Lab3D.ObjNameNO was post-incremented on the line above, so if it was 5 the GameObject is
		// named LightSource5 and the counter is now 6.
		labObj.name=name;

		//show name.
		int no=0;
		// The candidate starts at the counter value, e.g. "Item 6", and the loop raises the offset
		// until no other registered object has the same showName.
		labObj.showName= "Item "+(Lab3D.ObjNameNO+no);
		for (int i=0; i<Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i]!=labObj && labObj.showName==Lab3D.labObjs[i].showName)
			{
				no++;
				labObj.showName="Item "+(Lab3D.ObjNameNO+no);
				// Setting i to -1 restarts the scan at index 0 after the loop increment, so each
				// new candidate is checked against every object; with "Item 6" and "Item 7" taken,
				// the result is "Item 8".
				i=-1;
			}
		}

        //parentname.
        labObj.parentName = string.Empty;

        labObj.prefabName = "ManageObj";
        labObj.type= LabSceneRight.FGuangYuan_S;
        labObj.iSelectOrder = 0;

		// Snapshot of the transform at creation, kept separately from the x0..rz0 start fields
		// below.
		labObj.position0=transform.position;					
		labObj.eulerAngles0=transform.eulerAngles;
		labObj.scale0=transform.localScale;

		//cast shadows.
		labObj.isCastShadows=true;

		//bool.
		labObj.isRigidbody=false;
		
		//when camera view is 2D.
		if (Camera.main.orthographic){
            // The orthographic branch applies limit type 0 on every axis and the perspective
            // branch applies type 2; Update keeps these in step when the camera changes later.
            Is3D = true;
            //limit object's position.
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        } else{
            Is2D = true;
            //limit object's position.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
		}

        //limit the max & min-position of object.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        // The limits are the desktop bounds shrunk inward by 1 on x, by 2 at the bottom and 1 at
        // the top of y, and by 1.25 on z; desktop x from -2 to 2 gives an allowed x of -1 to 1.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        //limit the euler angles of object.
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		//start pos.
		labObj.x0=transform.position.x;		
		// PreparObjDatasForRun copies these start values onto the transform, and
		// DealObjDatasInUpdate_RuningAndPause overwrites them from the transform every frame.
		labObj.y0=transform.position.y;		
		labObj.z0=transform.position.z;
		
		//start euler-angles.
		labObj.rx0= transform.eulerAngles.x;
		labObj.ry0= transform.eulerAngles.y;
		labObj.rz0= transform.eulerAngles.z;
		
		//start size.	
		labObj.dLength0=transform.localScale.x;
		// Scale x maps to dLength, y to dWidth and z to dHeight; PreparObjDatasForRun writes them
		// back in the same axis order.
		labObj.dWidth0=transform.localScale.y;
		labObj.dHeight0=transform.localScale.z;

        //is menu.
        labObj.isMenuEnable=true;
		labObj.labMenu=new LabMenu();
        labObj.labMenu.menuPosition=new Vector3(0,0,0);
		// iCount must equal the length of both strMenu and iMenuState, so adding an entry means
		// changing all three.
		labObj.labMenu.iCount=2;
		labObj.labMenu.strMenu=new string[2];
		labObj.labMenu.iMenuState=new int[2];
		labObj.labMenu.isShowing=false;
		labObj.labMenu.strMenu[0]="Properties";
		labObj.labMenu.iMenuState[0]=2;
		labObj.labMenu.strMenu[1]="Remove";
		labObj.labMenu.iMenuState[1]=2;

		//name.		
        labObj.settingDialogName=LabSceneRight.FGuangYuan_S;

        // The object joins the list only after its showName is chosen, so the duplicate scan
        // compared it against the other objects.
        Lab3D.labObjs.Add(labObj);

		return;
	}

	// Use this for initialization.
	void Start()
	{
		// Must run before the variables are built, because it fills x..rz, which are read below as
		// the initial values.
		PreparObjDatasForRun();

        LabProgram.BL bl;

        //posi x.
        bl = new LabProgram.BL();
        // Each variable name is showName plus a fixed suffix; renaming the object later in
        // ApplyPropertyPanel does not rename entries already added.
        bl.name = labObj.showName + "(NUDB tiobwh)";
        bl.strType = string.Empty;
        bl.strNote = "Position X";
        // Initial and current values both start as the string form of the current field.
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //posi y.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "(NUDB woeblw)";
        bl.strType = string.Empty;
        bl.strNote = "Position Y";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

		//posi z.
		bl=new LabProgram.BL();
		bl.name=labObj.showName+"(NUDB tbwobr)";
		bl.strType=string.Empty;
		bl.strNote="Position Z";
		bl.strInitValue=labObj.z.ToString();
		bl.strValue=bl.strInitValue;
        LabProgram.BLs.Add (bl);

		//euler angle x.
		bl=new LabProgram.BL();
        bl.name = labObj.showName + "(NUDB wrrbb)";
        bl.strType = string.Empty;
        bl.strNote = "Euler Angle X";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //euler angle y.
        bl = new LabProgram.BL();
		bl.name=labObj.showName+"(NUDB st ebwfee)";
		bl.strType=string.Empty;
		bl.strNote="Euler Angle Y";
		bl.strInitValue=labObj.ry.ToString();
		bl.strValue=bl.strInitValue;
        LabProgram.BLs.Add(bl);

        //euler angle z.
        bl = new LabProgram.BL();
		bl.name=labObj.showName+"(NUDB wtgetb)";
		bl.strType=string.Empty;
		bl.strNote="Euler Angle Z";
		bl.strInitValue=labObj.rz.ToString();
		bl.strValue=bl.strInitValue;
        LabProgram.BLs.Add(bl);
	}
	
	// Simulate next frame.
	void Update()
    {        
		// Runs first, so the start fields follow the transform every frame; SetPropertyPanel shows
		// these values.
		DealObjDatasInUpdate_RuningAndPause();

        //posi.
        if (!Camera.main.orthographic && Is3D)
        {
			// The camera switched to perspective while the orthographic limits were active, so
			// type 2 is applied once and the flags are flipped so this branch stays idle until the
			// camera changes back.
			labObj.limitPXType=2;
			labObj.limitPYType=2;
			labObj.limitPZType=2;

            Is3D = false;
			Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)//camera view is 2D.
        {
			// This is the reverse change, back to orthographic, which restores type 0 on every
			// axis.
			labObj.limitPXType=0;
			labObj.limitPYType=0;
			labObj.limitPZType=0;

			Is3D = true;
			Is2D = false;
        }

		// Both calls receive labObj after the limit types are updated, so they see the limits for
		// the current camera mode.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
    }
	
	public virtual void PreparObjDatasForRun()
	{
		// Resets the current fields to the start fields and pushes them to the transform; position
		// and angles equal the transform's own values because Update keeps them in step.
		labObj.x=labObj.x0;
		labObj.y=labObj.y0;
		labObj.z=labObj.z0;

		labObj.rx=labObj.rx0;
		labObj.ry=labObj.ry0;
		labObj.rz=labObj.rz0;

		// The size start values are set only in Awake, so this restores the scale captured at
		// creation.
		labObj.dLength=labObj.dLength0;
		labObj.dHeight=labObj.dHeight0;
		labObj.dWidth=labObj.dWidth0;

		//posi.
		gameObject.transform.position=new Vector3((float)labObj.x,
		                                       (float)labObj.y,
		                                       (float)labObj.z);
		
		//euler angles.
		gameObject.transform.eulerAngles=new Vector3((float)labObj.rx,
		                                             (float)labObj.ry,
		                                             (float)labObj.rz);

		//size.
		gameObject.transform.localScale=new Vector3(
			(float)labObj.dLength,
			(float)labObj.dWidth,
			(float)labObj.dHeight);
	}
	
	/// <summary>
	/// Stores the object's current position and euler angles as its initial datas.
	/// </summary>
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
        #region ---posi.

        //save init pos.
        labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
        #endregion

        #region ---three rotate angle.
        //save init euler angles.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
        #endregion
	}


	/// <summary>
	/// Rebuilds the list at indices 0 to 10: title, name, line, position title, X, Y, Z, angle
	/// title, then angle X, Y and Z.
	/// </summary>
	void SetPropertyPanel()
	{		
		PropertySet ps;

		Lab3D.propertySets.Clear();

		//--------------------------------------------------
		ps=new PropertySet();
		ps.strName=string.Empty;
		ps.strCenter="Light Source";
		ps.strType="Title";
		Lab3D.propertySets.Add(ps);

		//name.
		ps=new PropertySet();
		ps.strName="Name";
		ps.strEnd=string.Empty;
		ps.strType=PropertySet.Str;
		ps.strPlaceholder=string.Empty;
		ps.strProperty=labObj.showName;
		ps.isStrCannotEmpty=true;
		ps.isNameOrder=true;
		Lab3D.propertySets.Add(ps);

		//
		ps=new PropertySet();
		ps.strType="Line";
		Lab3D.propertySets.Add(ps);

		//--------------------------------------------------
		ps=new PropertySet();
		ps.strName=string.Empty;
		ps.strCenter="Position";
		ps.strType="Title";
		Lab3D.propertySets.Add(ps);

		//
		ps=new PropertySet();
		ps.strName="X";
		ps.strEnd="m";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;

		// Formatting with Lab3D.strNumberRule and parsing back makes the panel show the value as
		// that rule formats it rather than at full precision.
		ps.dProperty=double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		
		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        // Position bounds in metres are X -1..1, Y 0..1 and Z -0.75..0.75, all inclusive; they are
        // separate from the limitMin/MaxPosition set in Awake.
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);
		
		//
		ps=new PropertySet();
		ps.strName="Y";
		ps.strEnd="m";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;
		
		ps.dProperty=double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));

		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);
		
		//
		ps=new PropertySet();
		ps.strName="Z";
		ps.strEnd="m";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;
		
		ps.dProperty=double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);
		
		//--------------------------------------------------
		ps=new PropertySet();
		ps.strName=string.Empty;
		ps.strCenter="Euler Angles";
		ps.strType="Title";
		Lab3D.propertySets.Add(ps);

		//
		ps=new PropertySet();
		ps.strName="X";
		ps.strEnd="°";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;

		ps.dProperty=double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        // Each angle accepts -360 to 360 degrees, with both ends included.
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);
		
		//
		ps=new PropertySet();
		ps.strName="Y";
		ps.strEnd="°";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;

		ps.dProperty=double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);

		//
		ps=new PropertySet();
		ps.strName="Z";
		ps.strEnd="°";
		ps.strType=PropertySet.Double;
		ps.strPlaceholder=string.Empty;

		ps.dProperty=double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));

		ps.isStrCannotEmpty=true;
		ps.isdMinMax=true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
		
		Lab3D.propertySets.Add(ps);

		//--------------------------------------------------
		Lab3D.PropertyContentHeight=300;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.isPropertySetsFormHasBLButton = false;
		Lab3D.isPropertySetsFormHasInitButton=false;
		
		return;
	}
	
	/// <summary>
	/// Reads rows at fixed indices: 1 is the name, 4 to 6 the position and 8 to 10 the angles; it
	/// then applies them through PreparObjDatasForRun.
	/// </summary>
	void ApplyPropertyPanel()
	{
		int iPropertyNO=0;
		
		//title.
		iPropertyNO++;

		//name.
		labObj.showName=Lab3D.propertySets[iPropertyNO++].strProperty;

		//line + title.
		iPropertyNO++;
		// Skips index 2, the line, and index 3, the position title.
		iPropertyNO++;
		
		//
		labObj.x0=Lab3D.propertySets[iPropertyNO++].dProperty;
		labObj.y0=Lab3D.propertySets[iPropertyNO++].dProperty;
		labObj.z0=Lab3D.propertySets[iPropertyNO++].dProperty;

		//title.
		iPropertyNO++;
		
		labObj.rx0=Lab3D.propertySets[iPropertyNO++].dProperty;
		labObj.ry0=Lab3D.propertySets[iPropertyNO++].dProperty;
		labObj.rz0=Lab3D.propertySets[iPropertyNO++].dProperty;

		// Pushes the edited start values onto the transform right away.
		PreparObjDatasForRun();		
	}
}

/// <summary>
/// 光源的对象类型和设置面板名称
/// </summary>
public static class LabSceneRight
{
	/// <summary>
	/// Used both as labObj.type and as settingDialogName.
	/// </summary>
	public const string FGuangYuan_S = "FGuangYuan_S";
}
