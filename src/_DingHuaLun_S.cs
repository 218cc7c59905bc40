/*
 * Registers a scene object as a LabObjectNewton in the shared Lab3D.labObjs list, gives it a
 * unique display name, and keeps its coordinates in sync between the Unity transform, the lab
 * object's fields and the named variables in LabProgram.BLs. Awake builds the lab object and its
 * menu. Start places the object from its start values and publishes five variables. Each frame,
 * the selected object copies its transform into the start values when stopped, or into the current
 * values while running or paused. Values written from outside arrive through WriteBLToObj, and the
 * property panel is built and read back by list position.
 */
using UnityEngine;



/// <summary>
/// gmeSphereWai and gmeSphereNei are set in the inspector; both have their MeshRenderer toggled,
/// while only gmeSphereWai also takes the colour and has its SphereCollider switched.
/// </summary>
public class _DingHuaLun_S : MonoBehaviour 
{


	/// <summary>
	/// Created in Awake; every other method reads and writes state through it, so Awake must run
	/// before any of them.
	/// </summary>
	public LabObjectNewton labObj;
	
	public GameObject gmeSphereWai;
	public GameObject gmeSphereNei;





    public void Awake()
    {
        

		labObj = new LabObjectNewton();
		labObj.gmeObj = gameObject;

		// ObjNameNO is post-incremented, so this object takes the current counter value and
		// showName below recovers that value by subtracting one.
		gameObject.name = "DingHuaLun_" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;


		// Raises iNameIndex until showName differs from every registered object's showName.
		// Setting b to -1 restarts the scan after each clash, because a new suffix can clash with
		// an entry already passed. Example: counter 5 gives suffix 5; if that is taken it tries 6
		// and rescans from the start.
		int iNameIndex = 0;
		labObj.showName = "·̶¨ÂÖ" + (Lab3D.ObjNameNO - 1 + iNameIndex);
		for (int b = 0; b < Lab3D.labObjs.Count; b++)
		{
			if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
			{
				iNameIndex++;
				labObj.showName = "·̶¨ÂÖ" + (Lab3D.ObjNameNO - 1 + iNameIndex);
				b = -1;
			}
		}

		labObj.position0 = transform.position;


		labObj.parentName = "";
		labObj.prefabName = "_DingHuaLun_S";
		



		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;


		

		labObj.type = "¶¨ÂÖ";

		labObj.isSeparateXZ = false;

		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		
		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;

		labObj.iNewtonType = 1500;


		labObj.colObject = new Color(0.6784314f, 0.8862745f, 1.0f,0.5019608f);

		labObj.isRigidbody = false;
		labObj.isCastShadows = true;


		labObj.InitNewtonObject(gameObject);

		labObj.colorDates.Add(new Color(0.6784314f, 0.6784314f, 0.6784314f,1.0f));

		


		labObj.labMenu = new LabMenu();
		
		labObj.isMenuEnable = true;

		// iCount, strMenu and iMenuState are kept at the same length, one slot per menu item.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.strMenu[0] = "ÊôÐÔ";
		labObj.labMenu.strMenu[1] = "É¾³ý";


		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iMenuState[1] = 2;

		labObj.labMenu.isShowing = false;

		labObj.labMenu.menuPosition = new Vector3(30,30,0);







		labObj.settingDialogName = "InitSetPropertyDialog";

		
        // The object joins the shared list only here, so the name scan above compares it only
        // against objects registered earlier.
        Lab3D.labObjs.Add(labObj);


    }




	/// <summary>
	/// Resets current coordinates from x0, y0 and z0, places the transform and applies the colour
	/// before publishing, so the variables start from those values; flags are published as "1" or
	/// "0".
	/// </summary>
	void Start () 
	{

		PreparObjDatasForRun();

		Refresh();


		LabProgram.BL bl;


		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".x";

		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = "";
		bl.strNote = "";

		LabProgram.BLs.Add(bl);

		





		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".y";

		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = "";
		bl.strNote = "";

		LabProgram.BLs.Add(bl);






		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".z";

		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		bl.strType = "";
		bl.strNote = "";

		LabProgram.BLs.Add(bl);





		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".isEnable";

		if (labObj.isEnable == true) { bl.strInitValue = "1"; }
        else { bl.strInitValue = "0"; }

		bl.strValue = bl.strInitValue;
		bl.strType = "";
		bl.strNote = "";

		LabProgram.BLs.Add(bl);



	
		bl = new LabProgram.BL();
        bl.name = labObj.showName + ".isVisible";

        if (labObj.isVisible == true) { bl.strInitValue = "1"; }
        else { bl.strInitValue = "0"; }

		bl.strValue = bl.strInitValue;
		bl.strType = "";
		bl.strNote = "";

		LabProgram.BLs.Add(bl);




		if (labObj.isVisible == true)
		{
			gmeSphereWai.GetComponent<MeshRenderer>().enabled = true;
			gmeSphereNei.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeSphereWai.GetComponent<MeshRenderer>().enabled = false;
			gmeSphereNei.GetComponent<MeshRenderer>().enabled = false;
		}


	}
	


	

	/// <summary>
	/// Only the object named in lastSelectedGmeObjName copies its transform back: into start values
	/// when iPlayStation is 0, into current values when it is 1 or 2.
	/// </summary>
	void Update()
	{
		


        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {

			if (Lab3D.iPlayStation == 0)
			{
				DealObjDatasInUpdate_Stop();
			}
			else if (Lab3D.iPlayStation == 1)
			{
                DealObjDatasInUpdate_RuningAndPause();
			}
			else if (Lab3D.iPlayStation == 2)
			{
                DealObjDatasInUpdate_RuningAndPause();
			}

        }



        // While stopped, every instance then resets current values and transform from the start
        // values; for the selected object these were just copied from the transform, so a dragged
        // object stays where it was put.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }


        RefreshBL();



		if (labObj.isVisible == true)
		{
			gmeSphereWai.GetComponent<MeshRenderer>().enabled = true;
			gmeSphereNei.GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			gmeSphereWai.GetComponent<MeshRenderer>().enabled = false;
			gmeSphereNei.GetComponent<MeshRenderer>().enabled = false;
		}


		// With isEnable false the collider becomes a trigger, so it stops blocking other bodies
		// but still reports overlaps.
		if (labObj.isEnable == true)
		{
			gmeSphereWai.GetComponent<SphereCollider>().isTrigger = false;
		}
		else
		{
			gmeSphereWai.GetComponent<SphereCollider>().isTrigger = true;
		}


	}







    



    /// <summary>
    /// Updates only variables whose name before the first dot equals this object's showName,
    /// stamping each with the current Newton time. Example: "Obj3.isEnable" splits into "Obj3" and
    /// ".isEnable", which is written as "1" or "0". Names without a dot are skipped.
    /// </summary>
    void RefreshBL()
	{

        for (int i = 0; i < LabProgram.BLs.Count; i++)
		{

			if (LabProgram.BLs[i].name.Contains("."))
			{
				
				

                int b = LabProgram.BLs[i].name.IndexOf(".");

				// strTmp keeps the dot, so suffixes compare as ".x", ".y" and so on; an unknown
				// suffix leaves the value untouched.
				string strTmp = LabProgram.BLs[i].name.Substring(b, LabProgram.BLs[i].name.Length-b);

                if (labObj.showName == LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")))
                {

					LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

			

					if (strTmp == ".x")
					{
						LabProgram.BLs[i].strValue = labObj.x.ToString();
					}





					else if (strTmp == ".y")
					{
						LabProgram.BLs[i].strValue = labObj.y.ToString();
					}




					else if (strTmp == ".z")
					{
						LabProgram.BLs[i].strValue = labObj.z.ToString();
					}
					




					else if (strTmp == ".isEnable")
					{
                        if (labObj.isEnable == true) { LabProgram.BLs[i].strValue = "1"; }
                        else { LabProgram.BLs[i].strValue = "0"; }
					}
					




					else if (strTmp == ".isVisible")
					{
						if (labObj.isVisible == true) { LabProgram.BLs[i].strValue = "1"; }
                        else { LabProgram.BLs[i].strValue = "0"; }
                    }

				}

			}

        }



	}



	





    //******  Íâ²¿Ëã·¨ÑùÀý´úÂë  ¿ªÊ¼******

    public void WriteBLToObj(string strSubBL)
    {


		// The caller passes the suffix without its dot and leaves the new value in
		// LabProgram.strValue_tmp; float.Parse throws if that text is not a number.
		strSubBL = "." + strSubBL;

		if (strSubBL == ".x")
		{
			labObj.x = float.Parse(LabProgram.strValue_tmp);
			// In stop mode the value becomes the start value and PreparObjDatasForRun re-places
			// the transform; while running or paused only the transform moves and x0 is kept for
			// the next reset.
			if (Lab3D.iPlayStation == 0)
			{
				labObj.x0 = labObj.x;
				PreparObjDatasForRun();
			}
			else
			{
				// Lab units divided by dScale give scene units; if dScale were 10, x of 25 would
				// place the object at 2.5.
				gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
			}
		}
		else if (strSubBL == ".y")
		{
			labObj.y = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.y0 = labObj.y;
				PreparObjDatasForRun();
			}
			else
			{
				gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
			}
		}
		else if (strSubBL == ".z")
		{
			labObj.z = float.Parse(LabProgram.strValue_tmp);
			if (Lab3D.iPlayStation == 0)
			{
				labObj.z0 = labObj.z;
				PreparObjDatasForRun();
			}
			else
			{
				gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
			}
		}









		else if (strSubBL == ".isVisible")
        {
            // Any value of 0.5 or more counts as true, so "0.7" shows and "0.4" hides; the
            // renderers follow in the next Update.
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isVisible = true; }
            else { labObj.isVisible = false; }

		}




		else if (strSubBL == ".isEnable")
        {
			if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isEnable = true; }
            else { labObj.isEnable = false; }

		}


	}
	//******  Íâ²¿Ëã·¨ÑùÀý´úÂë  ½áÊø******






	

	public void PreparObjDatasForRun()
    {

		// Rotation fields are restored too, but only the position is pushed to the transform.
		labObj.x = labObj.x0;

		labObj.y = labObj.y0;

		labObj.z = labObj.z0;



		gameObject.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        


		labObj.rx = labObj.rx0;

		labObj.ry = labObj.ry0;

		labObj.rz = labObj.rz0;



	}




	
	
	public void DealObjDatasInUpdate_Stop()
	{
		// Inverse of the placement formula: if dScale were 10, a transform at 2.5 would store x0
		// as 25. Rotations come from eulerAngles in degrees.
		labObj.x0 = transform.position.x * NewtonCommon.dScale;
		labObj.y0 = transform.position.y * NewtonCommon.dScale;
		labObj.z0 = transform.position.z * NewtonCommon.dScale;
		

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		
	}

	

	public void DealObjDatasInUpdate_RuningAndPause()
	{
		// Same conversion into current values, so start values stay fixed while running or paused.
		labObj.x = transform.position.x * NewtonCommon.dScale;
		labObj.y = transform.position.y * NewtonCommon.dScale;
		labObj.z = transform.position.z * NewtonCommon.dScale;
		

		labObj.rx = gameObject.transform.eulerAngles.x;
		labObj.ry = gameObject.transform.eulerAngles.y;
		labObj.rz = gameObject.transform.eulerAngles.z;

    }
    
    


	//******  ÊôÐÔÃæ°å  ¿ªÊ¼   ******
	void SetPropertyPanel()
    {

        PropertySet propertySet;


        // Rebuilds the shared list in a fixed order: text, name, colour, image, text, then x0, y0,
        // z0. ApplyPropertyPanel reads entries by position, so any change to this order needs the
        // same change there.
        Lab3D.propertySets.Clear();



		propertySet = new PropertySet();
        propertySet.strType = "ÎÄ×Ö";
        propertySet.strCenter = "¾­µäÁ¦Ñ§Ä£Äâ";
        propertySet.strName = "";

        Lab3D.propertySets.Add(propertySet);





		propertySet = new PropertySet();
		propertySet.isNameOrder = true;
		propertySet.strType = "InputField";
		propertySet.strProperty = labObj.showName;
		propertySet.strName = "Ãû×Ö";
		propertySet.strEnd = "";
		propertySet.strPlaceholder = "";
		propertySet.isStrCannotEmpty = true;
		Lab3D.propertySets.Add(propertySet);




		
		propertySet = new PropertySet();
        propertySet.strType = "ColorInputField";
        propertySet.strName = "¶¨ÂÖÑÕÉ«   [ÎäÖÓÏôÃæÀñ:Ìá¹©]";

        propertySet.colProperty = labObj.colObject;
        propertySet.strEnd = "";

        Lab3D.propertySets.Add(propertySet);




        propertySet = new PropertySet();
		propertySet.strType = "Í¼Æ¬";
		Lab3D.propertySets.Add(propertySet);




		propertySet = new PropertySet();
        propertySet.strType = "ÎÄ×Ö";
        propertySet.strCenter = "UMOUI 3D Ä£ÐÍÏµÍ³";
        propertySet.strName = "";

        Lab3D.propertySets.Add(propertySet);




		
		propertySet = new PropertySet();
        propertySet.strType = "NumberInputField";
        propertySet.strName = "¶¨ÂÖ×ø±êx0";
		// x0 passes through the Lab3D.strNumberRule format before parsing, so the panel shows the
		// formatted value.
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "";
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;

        propertySet.isdminInclude = true;
        // Bounds span the full float range, so any float-sized coordinate is accepted.
        propertySet.dmin = float.MinValue;



        propertySet.isdmaxInclude = true;
        propertySet.dmax = float.MaxValue;



        Lab3D.propertySets.Add(propertySet);




		propertySet = new PropertySet();
        propertySet.strType = "NumberInputField";
        propertySet.strName = "¶¨ÂÖ×ø±êy0";
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "";
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;

        propertySet.isdminInclude = true;
        propertySet.dmin = float.MinValue;



        propertySet.isdmaxInclude = true;
        propertySet.dmax = float.MaxValue;



        Lab3D.propertySets.Add(propertySet);




        propertySet = new PropertySet();
        propertySet.strType = "NumberInputField";
        propertySet.strName = "¶¨ÂÖ×ø±êz0";
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strEnd = "";
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;

        propertySet.isdminInclude = true;
        propertySet.dmin = float.MinValue;



        propertySet.isdmaxInclude = true;
        propertySet.dmax = float.MaxValue;



        Lab3D.propertySets.Add(propertySet);







        Lab3D.isPropertySetsFormHasLockPosition = true;

        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasEnable = true;

        Lab3D.isPropertySetsFormHasBLButton = true;



        Lab3D.rectPropertyRect = new Rect(0,0,450,156);
        Lab3D.PropertyContentHeight = 100.0f;


    }


	/// <summary>
	/// n follows SetPropertyPanel's order: entry 0 is skipped, 1 is the name, 2 the colour, 3 and 4
	/// are skipped, 5 to 7 are x0, y0 and z0.
	/// </summary>
	void ApplyPropertyPanel()
	{

		int n;
		
		n = 0;


		n++;
		labObj.showName = Lab3D.propertySets[n++].strProperty;

        labObj.colObject = Lab3D.propertySets[n++].colProperty;


		n += 2;
        labObj.x0 = Lab3D.propertySets[n++].dProperty;
        labObj.y0 = Lab3D.propertySets[n++].dProperty;
        labObj.z0 = Lab3D.propertySets[n++].dProperty;

        // Only the start values and transform change here; the current x, y and z follow at the
        // next PreparObjDatasForRun, which Update runs each frame while stopped.
        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));



        Refresh();




	}


    /// <summary>
    /// Only gmeSphereWai's material takes colObject; gmeSphereNei is not recoloured here.
    /// </summary>
    public void Refresh()
    {

		gmeSphereWai.GetComponent<MeshRenderer>().material.color = labObj.colObject;

	}

}
//******  ÊôÐÔÃæ°å  ½áÊø   ******
