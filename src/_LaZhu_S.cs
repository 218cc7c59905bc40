/*
 * Sets up a lab object made of two child groups, S_1 and S_2, each holding two movable cubes, and
 * keeps its saved state in a LabObjectOptics record registered in Lab3D.labObjs. Awake builds that
 * record. Start restores the scene from it through PreparObjDatasForRun and publishes six
 * coordinate variables to LabProgram.BLs. Each frame, Update copies the live transform and cube
 * positions back into the record, and LateUpdate stretches one XuLaZhu prefab instance between
 * each matching pair of entries in the two groups' S_1 components. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads them back by position and then
 * reapplies the record through PreparObjDatasForRun.
 */
using UnityEngine;

/// <summary>
/// Drives one _LaZhu_ instance; the LabObjectOptics record in labObj is the single store that the
/// lifecycle methods, the property panel and the restore step all read and write.
/// </summary>
public class _LaZhu_S : MonoBehaviour
{
	#region --<Start>--
	/// <summary>
	/// The two child groups; each one carries an S_1 component that PreparObjDatasForRun configures
	/// and LateUpdate reads.
	/// </summary>
	GameObject S_1 {get; set;}
	GameObject S_2 {get; set;}
	
	/// <summary>
	/// Cube handles whose world positions are mirrored in labObj.vector3Dates[0..3], in the order
	/// S1_Cub_0, S1_Cub_1, S2_Cub_0, S2_Cub_1.
	/// </summary>
	GameObject S1_Cub_0 {get; set;}
	GameObject S1_Cub_1 {get; set;}
	GameObject S2_Cub_0 {get; set;}
	GameObject S2_Cub_1 {get; set;}
	
	
	/// <summary>
	/// Reset to 1 each LateUpdate and raised by one per drawn pair, so after the loop it equals the
	/// pair count plus one.
	/// </summary>
	int XunHuangNum {get; set;}
	/// <summary>
	/// Highest XunHuangNum seen so far; it marks how far back LateUpdate must look for leftover
	/// XuLaZhu instances to destroy.
	/// </summary>
	int XunHuangNumEnd {get; set;}
	/// <summary>
	/// Holds the XuLaZhu instances by pair index; with 250 slots, at most 249 pairs can be drawn.
	/// </summary>
	GameObject[] XuLaZhu {get; set;} = new GameObject[250];
	
	GameObject BangDingObj {get; set;}
	GameObject BangDingPos {get; set;}
	
	
	
	/// <summary>
	/// Exactly one of these flags is true after Awake; Update uses them to change the position
	/// limit types only when the camera projection actually flips.
	/// </summary>
	bool Is2D {get; set;}
	bool Is3D {get; set;}
	LabObjectOptics labObj {get; set;}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake()
	{
		this.S_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "S_1");
		
		this.S_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "S_2");
		
		// S_2's cubes are looked up below with the same "S1_Cub_" prefixes, but searched under S_2
		// rather than S_1.
		this.S1_Cub_0 = Lab3D.GetChildGameObjectStartsWith(this.S_1, "S1_Cub_0");
		this.S1_Cub_1 = Lab3D.GetChildGameObjectStartsWith(this.S_1, "S1_Cub_1");
		
		this.S2_Cub_0 = Lab3D.GetChildGameObjectStartsWith(this.S_2, "S1_Cub_0");
		this.S2_Cub_1 = Lab3D.GetChildGameObjectStartsWith(this.S_2, "S1_Cub_1");
		
		
		
		
		labObj = new LabObjectOptics();
		labObj.gmeObj = this.gameObject;
		
		// The counter is read and then incremented, so a counter value of 3 gives the name
		// "_LaZhu_3" and leaves the counter at 4.
		this.gameObject.name = "_LaZhu_" + (Lab3D.ObjNameNO++);
		labObj.name = this.gameObject.name;
		
		//显示名称不重复
		int iNO = 0;
		bool isUsed = true;
		while(isUsed)
		{
			// Candidate display names start at the already-incremented counter. With the counter
			// at 4, the loop tries "_LaZhu_4", then "_LaZhu_5" if another object uses that, and
			// stops at the first name nobody else has.
			labObj.showName = "_LaZhu_" + (Lab3D.ObjNameNO + iNO);
			isUsed = false;
			for(int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				// labObj is not added to the list until the end of Awake, so the inequality test
				// only guards against comparing the record with itself.
				if(Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
				{
					isUsed = true;
					iNO++;
					break;
				}
			}
		}
		
		labObj.parentName = string.Empty;
		labObj.prefabName = "_LaZhu_";
		labObj.type = "_LaZhu_";
		
		labObj.iSelectOrder = 0;
		
		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = this.transform.localScale;
		
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		
		// An orthographic main camera selects limit type 0 and sets Is3D; a perspective camera
		// selects type 2 and sets Is2D. Update repeats the same mapping whenever the projection
		// changes later.
		if(UnityEngine.Camera.main.orthographic == true)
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
		
		// Keeps the allowed position inside the desktop bounds, inset by 1 on X, 1.25 on Z, 2 from
		// the bottom and 1 from the top on Y.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1.0f,Lab3D.labScene.desktopMin.y+2.0f,Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1.0f,Lab3D.labScene.desktopMax.y-1.0f,Lab3D.labScene.desktopMax.z-1.25f);
		
		// Y rotation uses a different limit type from X and Z, and its 0 to 360 range is the only
		// one that is not fixed at zero.
		labObj.limitEXType = 1;
		labObj.limitEYType = 2;
		labObj.limitEZType = 1;
		
		labObj.limitMinEulerAngles = new Vector3(0.0f,0f,0.0f);
		labObj.limitMaxEulerAngles = new Vector3(0.0f,360.0f,0.0f);
		
		// This index order is shared with PreparObjDatasForRun,
		// DealObjDatasInUpdate_RuningAndPause and LateUpdate, so all four must change together.
		labObj.vector3Dates.Add(this.S1_Cub_0.transform.position);
		labObj.vector3Dates.Add(this.S1_Cub_1.transform.position);
		labObj.vector3Dates.Add(this.S2_Cub_0.transform.position);
		labObj.vector3Dates.Add(this.S2_Cub_1.transform.position);
		
		// boolDates[0] sets whether S_1 is active and boolDates[1] whether S_2 is; both start
		// false, so both groups stay hidden until they are enabled in the panel.
		labObj.boolDates.Add(false);
		labObj.boolDates.Add(false);
		
		// Four binding slots holding display names, or "_None_" for no binding: slots 0 and 1
		// configure S_1's component and slots 2 and 3 configure S_2's.
		labObj.optStrDates.Add("_None_");
		labObj.optStrDates.Add("_None_");
		labObj.optStrDates.Add("_None_");
		labObj.optStrDates.Add("_None_");
		
		labObj.x0 = this.gameObject.transform.position.x;
		labObj.y0 = this.gameObject.transform.position.y;
		labObj.z0 = this.gameObject.transform.position.z;
			
		labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		
		// Scale X, Y and Z map to length, width and height; PreparObjDatasForRun writes them back
		// in the same mapping.
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;
		
		labObj.isMenuEnable = true;
		
		//
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0,0,0);
		// iCount has to match the length of both arrays below.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "Move";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "Setting...";
		labObj.labMenu.iMenuState[1] = 2;
		
		labObj.settingDialogName = "_WinLaZhu_";
		
		
		// The record is registered last, after its display name has been checked against every
		// other object.
		Lab3D.labObjs.Add(labObj);
	}
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start()
	{
		// Must run first: it copies x0..rz0 into x..rz, which the variables below read as their
		// initial values.
		PreparObjDatasForRun();
		
		
		LabProgram.BL bl = null;
		
		// Each variable is named after the display name at this moment, for example "_LaZhu_4.x",
		// and starts with strValue equal to strInitValue.
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".x";
		bl.strType = string.Empty;
		bl.strNote = "这是X坐标";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".y";
		bl.strType = string.Empty;
		bl.strNote = "这是Y坐标";
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".z";
		bl.strType = string.Empty;
		bl.strNote = "这是Z坐标";
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".rx";
		bl.strType = string.Empty;
		bl.strNote = "这是X欧拉角";
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".ry";
		bl.strType = string.Empty;
		bl.strNote = "这是Y欧拉角";
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		
		bl = new LabProgram.BL();
		bl.name = labObj.showName + ".rz";
		bl.strType = string.Empty;
		bl.strNote = "这是Z欧拉角";
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
		//
		DealObjDatasInUpdate_RuningAndPause();
		
		//固定透视问题
		if(UnityEngine.Camera.main.orthographic == false)
		{
			// Changes the limit types only on the frame the projection flips; the flag swap stops
			// them from being rewritten every frame.
			if(Is3D == true)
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
			if(Is2D == true)
			{
				labObj.limitPXType = 0;
				labObj.limitPYType = 0;
				labObj.limitPZType = 0;
				Is3D = true;
				Is2D = false;
			}
		}
		
		//
		Lab3D.FixPosition(labObj);
		
		//
		Lab3D.FixVelocity(labObj);
	}
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void LateUpdate()
	{
		//基于方块
		if(this.S1_Cub_0.layer == LayerMask.NameToLayer("Default")
			|| this.S1_Cub_1.layer == LayerMask.NameToLayer("Default")
			|| this.S2_Cub_0.layer == LayerMask.NameToLayer("Default")
			|| this.S2_Cub_1.layer == LayerMask.NameToLayer("Default"))
		{
			// Saves cube positions on the frame the left button is released while any cube is on
			// the Default layer.
			if(Input.GetMouseButtonUp(0))
			{
				labObj.vector3Dates[0] = S1_Cub_0.transform.position;
				
				labObj.vector3Dates[1] = S1_Cub_1.transform.position;
				
				labObj.vector3Dates[2] = S2_Cub_0.transform.position;
				
				labObj.vector3Dates[3] = S2_Cub_1.transform.position;
			}
		}
		
		//
		XunHuangNum = 1;
		
		for(int iOut = 0; iOut < XunHuangNum; iOut++)
		{
			// The walk stops at the first index where either group's S1_ entry is null, so pairs
			// are only drawn across the prefix both groups fill.
			if(this.S_1.GetComponent<S_1>().S1_[iOut] == null)
			{
				break;
			}
			
			if(S_2.GetComponent<S_1>().S1_[iOut] == null)
			{
				break;
			}
			
			float fDistance = Vector3.Distance(this.S_1.GetComponent<S_1>().S1_[iOut].transform.position , S_2.GetComponent<S_1>().S1_[iOut].transform.position);
			
			// Reuses an instance by its unique name, for example "_LaZhu_3..XuLaZhu0", and
			// instantiates the prefab as a child only when none is found.
			XuLaZhu[iOut] = GameObject.Find(this.gameObject.name + "..XuLaZhu" + iOut);
			if(XuLaZhu[iOut] == null)
			{
				XuLaZhu[iOut] = Instantiate(Resources.Load("XuLaZhu")) as GameObject;
				XuLaZhu[iOut].name = this.gameObject.name + "..XuLaZhu" + iOut;
				XuLaZhu[iOut].transform.SetParent(this.gameObject.transform);
			}
			
			// The instance sits on S_2's entry and faces S_1's entry.
			XuLaZhu[iOut].transform.position = S_2.GetComponent<S_1>().S1_[iOut].transform.position;
			XuLaZhu[iOut].transform.LookAt(this.S_1.GetComponent<S_1>().S1_[iOut].transform);
			
			// Uniform scale grows with the gap; a distance of 0.5 gives a scale of 9 on every
			// axis.
			XuLaZhu[iOut].transform.localScale = new Vector3(fDistance*18,fDistance*18,fDistance*18);
			
			XunHuangNum++;
		}
		
		//
		if(XunHuangNumEnd < XunHuangNum)
		{
			// Keeps the maximum so that instances from frames with more pairs can still be found
			// and removed.
			XunHuangNumEnd = XunHuangNum;
		}
		
		//
		for(int i = XunHuangNumEnd - 1; i >= XunHuangNum - 1;i--)
		{
			Destroy(XuLaZhu[i]);
		}
	}
	
	
	
	#endregion
	
	#region --全部--
	//
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
	{
		// Resets the working values x..rz and the sizes to their saved baselines before they are
		// pushed to the transform.
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		this.labObj.dLength = this.labObj.dLength0;
		this.labObj.dHeight = this.labObj.dHeight0;
		this.labObj.dWidth = this.labObj.dWidth0;
		
		// The stored values are narrowed to float for the transform.
		this.transform.position = new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
		this.transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
		this.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		
		// Puts the cubes back at the positions saved in vector3Dates.
		S1_Cub_0.transform.position = labObj.vector3Dates[0];
		
		S1_Cub_1.transform.position = labObj.vector3Dates[1];
		
		S2_Cub_0.transform.position = labObj.vector3Dates[2];
		
		S2_Cub_1.transform.position = labObj.vector3Dates[3];
		
		this.S_1.GetComponent<S_1>().SetGuangXianShuLiang(2);
		S_2.GetComponent<S_1>().SetGuangXianShuLiang(2);
		
		// Group visibility comes straight from the two checkbox values.
		this.S_1.SetActive(labObj.boolDates[0]);
		S_2.SetActive(labObj.boolDates[1]);
		
		//
		if(labObj.optStrDates[0] != "_None_")
		{
			for(int i = 0; i < Lab3D.labObjs.Count;i++)
			{
				if(labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
				{
					this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
					this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, "Plane");
					this.S_1.GetComponent<S_1>().S1_Cub_1 = true;
					break;
				}
			}
		}
		else
		{
			this.S_1.GetComponent<S_1>().S1_Cub_1 = false;
		}
		
		//
		if(labObj.optStrDates[1] != "_None_")
		{
			for(int i = 0; i < Lab3D.labObjs.Count;i++)
			{
				if(labObj.optStrDates[1] == Lab3D.labObjs[i].showName)
				{
					// Slots 0 and 1 both write BangDingObj and BangDingPos on S_1's component, so
					// when both are set, slot 1's target is the one left in place; only the flag
					// assigned differs.
					this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
					this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, "Plane");
					this.S_1.GetComponent<S_1>().S1_Cub_2 = true;
					break;
				}
			}
		}
		else
		{
			this.S_1.GetComponent<S_1>().S1_Cub_2 = false;
		}
		
		//
		if(labObj.optStrDates[2] != "_None_")
		{
			for(int i = 0; i < Lab3D.labObjs.Count;i++)
			{
				if(labObj.optStrDates[2] == Lab3D.labObjs[i].showName)
				{
					// Slots 2 and 3 follow the same pattern on S_2's component, and slot 3
					// overwrites slot 2's target when both are set.
					S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
					S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, "Plane");
					S_2.GetComponent<S_1>().S2_Cub_1 = true;
					break;
				}
			}
		}
		else
		{
			S_2.GetComponent<S_1>().S2_Cub_1 = false;
		}
		
		//
		if(labObj.optStrDates[3] != "_None_")
		{
			for(int i = 0; i < Lab3D.labObjs.Count;i++)
			{
				if(labObj.optStrDates[3] == Lab3D.labObjs[i].showName)
				{
					S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
					S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, "Plane");
					S_2.GetComponent<S_1>().S2_Cub_2 = true;
					break;
				}
			}
		}
		else
		{
			S_2.GetComponent<S_1>().S2_Cub_2 = false;
		}
	}
		
	
	//
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{
		//坐标
		this.labObj.x0 = this.gameObject.transform.position.x;
		
		//坐标
		this.labObj.y0 = this.gameObject.transform.position.y;
		
		//坐标
		this.labObj.z0 = this.gameObject.transform.position.z;
		
		//欧拉角参数
		this.labObj.rx0 = this.gameObject.transform.eulerAngles.x;
		
		//欧拉角参数
		this.labObj.ry0 = this.gameObject.transform.eulerAngles.y;
		
		//欧拉角参数
		this.labObj.rz0 = this.gameObject.transform.eulerAngles.z;
		
		//
		labObj.vector3Dates[0] = S1_Cub_0.transform.position;
		
		labObj.vector3Dates[1] = S1_Cub_1.transform.position;
		
		// Keeps the cube slots in the same order that Awake set up.
		this.labObj.vector3Dates[2] = S2_Cub_0.transform.position;
		
		this.labObj.vector3Dates[3] = S2_Cub_1.transform.position;
	}
	#endregion
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void SetPropertyPanel()
	{
		// Rebuilds the panel from scratch. Entry order is 0 title, 1 display name, 2 and 3 slot
		// checkbox and binding, 4 binding, 5 checkbox, 6 and 7 bindings, 8 title, 9 to 11
		// position, 12 title and 13 to 15 angles; ApplyPropertyPanel reads by these exact indices.
		Lab3D.propertySets.Clear();
		
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 470f, 256f);
		
		Lab3D.PropertyContentHeight = 200.0f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		
		PropertySet psPositionTitle = new PropertySet();
		psPositionTitle.strName = string.Empty;
		psPositionTitle.strCenter = "位置位置";
		psPositionTitle.strType = "title";
		Lab3D.propertySets.Add(psPositionTitle);
		
		//显示名称
		PropertySet psShowName = new PropertySet();
		psShowName.strName = "显示名称";
		psShowName.strEnd = string.Empty;
		psShowName.strType = "string";
		psShowName.strPlaceholder = string.Empty;
		psShowName.strProperty = labObj.showName;
		psShowName.isStrCannotEmpty = true;
		psShowName.isNameOrder = true;
		Lab3D.propertySets.Add(psShowName);
		
		PropertySet psXLaserEnabled = new PropertySet();
		psXLaserEnabled.strName = "启用X轴激光器设备";
		psXLaserEnabled.strEnd = string.Empty;
		psXLaserEnabled.strType = "checkbox";
		// The first checkbox edits boolDates[0], the S_1 visibility.
		psXLaserEnabled.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add(psXLaserEnabled);
		
		//
		PropertySet psConnector = new PropertySet();
		psConnector.strName = "选择光源连接器对象";
		psConnector.strEnd = string.Empty;
		psConnector.strType = "dropdown";
		psConnector.strPlaceholder = string.Empty;
		// Each binding dropdown lists "_None_" followed by the display names of objects whose type
		// is one of three connector types.
		psConnector.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				psConnector.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		psConnector.strProperty = labObj.optStrDates[0];
		Lab3D.propertySets.Add(psConnector);
		
		//
		PropertySet psDirectionTarget = new PropertySet();
		psDirectionTarget.strName = "指示方向对象";
		psDirectionTarget.strEnd = string.Empty;
		psDirectionTarget.strType = "dropdown";
		psDirectionTarget.strPlaceholder = string.Empty;
		psDirectionTarget.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				psDirectionTarget.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		psDirectionTarget.strProperty = labObj.optStrDates[1];
		Lab3D.propertySets.Add(psDirectionTarget);
		
		PropertySet psLaserOn = new PropertySet();
		psLaserOn.strName = "激光线启动按钮";
		psLaserOn.strEnd = string.Empty;
		psLaserOn.strType = "checkbox";
		// The second checkbox edits boolDates[1], the S_2 visibility, even though it appears after
		// two bindings.
		psLaserOn.bProperty = labObj.boolDates[1];
		Lab3D.propertySets.Add(psLaserOn);
		
		//
		PropertySet psZBlocker = new PropertySet();
		psZBlocker.strName = "呈现命中对象..Z轴阻挡";
		psZBlocker.strEnd = string.Empty;
		psZBlocker.strType = "dropdown";
		psZBlocker.strPlaceholder = string.Empty;
		psZBlocker.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				psZBlocker.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		psZBlocker.strProperty = labObj.optStrDates[2];
		Lab3D.propertySets.Add(psZBlocker);
		
		//
		PropertySet psHitTarget = new PropertySet();
		psHitTarget.strName = "选择命中对象";
		psHitTarget.strEnd = string.Empty;
		psHitTarget.strType = "dropdown";
		psHitTarget.strPlaceholder = string.Empty;
		psHitTarget.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				psHitTarget.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		psHitTarget.strProperty = labObj.optStrDates[3];
		Lab3D.propertySets.Add(psHitTarget);
		
		
		PropertySet psCoordTitle = new PropertySet();
		psCoordTitle.strName = string.Empty;
		psCoordTitle.strCenter = "物理坐标";
		psCoordTitle.strType = "title";
		Lab3D.propertySets.Add(psCoordTitle);
		
		PropertySet psX = new PropertySet();
		psX.strName = "位置.X坐标";
		psX.strEnd = "m";
		psX.strType = "number";
		psX.strPlaceholder = string.Empty;
		// Formatting with Lab3D.strNumberRule and then parsing rounds the shown value to that
		// rule's precision.
		psX.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		psX.isStrCannotEmpty = true;
		psX.isdMinMax = true;
		// X allows -1 to 1 inclusive, Y allows 0 to 1 and Z allows -0.75 to 0.75.
		psX.dmin = -1;
		psX.isdminInclude = true;
		psX.dmax = 1;
		psX.isdmaxInclude = true;
		Lab3D.propertySets.Add(psX);
		
		PropertySet psY = new PropertySet();
		psY.strName = "位置.Y坐标";
		psY.strEnd = "m";
		psY.strType = "number";
		psY.strPlaceholder = string.Empty;
		psY.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		psY.isStrCannotEmpty = true;
		psY.isdMinMax = true;
		psY.dmin = 0;
		psY.isdminInclude = true;
		psY.dmax = 1;
		psY.isdmaxInclude = true;
		Lab3D.propertySets.Add(psY);
		
		PropertySet psZ = new PropertySet();
		psZ.strName = "位置.Z坐标";
		psZ.strEnd = "m";
		psZ.strType = "number";
		psZ.strPlaceholder = string.Empty;
		psZ.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		psZ.isStrCannotEmpty = true;
		psZ.isdMinMax = true;
		psZ.dmin = -0.75;
		psZ.isdminInclude = true;
		psZ.dmax = 0.75;
		psZ.isdmaxInclude = true;
		Lab3D.propertySets.Add(psZ);
		
		
		PropertySet psAngleTitle = new PropertySet();
		psAngleTitle.strName = string.Empty;
		psAngleTitle.strCenter = "欧拉角坐标";
		psAngleTitle.strType = "title";
		Lab3D.propertySets.Add(psAngleTitle);
		
		PropertySet psPitch = new PropertySet();
		psPitch.strName = "俯仰角";
		psPitch.strEnd = "度";
		psPitch.strType = "number";
		psPitch.strPlaceholder = string.Empty;
		psPitch.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		psPitch.isStrCannotEmpty = true;
		psPitch.isdMinMax = true;
		// Each angle accepts -360 to 360 inclusive, which is wider than the 0 to 360 Y rotation
		// limit set in Awake.
		psPitch.dmin = -360;
		psPitch.isdminInclude = true;
		psPitch.dmax = 360;
		psPitch.isdmaxInclude = true;
		Lab3D.propertySets.Add(psPitch);
		
		PropertySet psYaw = new PropertySet();
		psYaw.strName = "水平方向角";
		psYaw.strEnd = "度";
		psYaw.strType = "number";
		psYaw.strPlaceholder = string.Empty;
		psYaw.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		psYaw.isStrCannotEmpty = true;
		psYaw.isdMinMax = true;
		psYaw.dmin = -360;
		psYaw.isdminInclude = true;
		psYaw.dmax = 360;
		psYaw.isdmaxInclude = true;
		Lab3D.propertySets.Add(psYaw);
		
		PropertySet psRoll = new PropertySet();
		psRoll.strName = "横滚角";
		psRoll.strEnd = "度";
		psRoll.strType = "number";
		psRoll.strPlaceholder = string.Empty;
		psRoll.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		psRoll.isStrCannotEmpty = true;
		psRoll.isdMinMax = true;
		psRoll.dmin = -360;
		psRoll.isdminInclude = true;
		psRoll.dmax = 360;
		psRoll.isdmaxInclude = true;
		Lab3D.propertySets.Add(psRoll);
	}
	
	
	
	
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ApplyPropertyPanel()
	{
		// Starting at 1 skips the position title at index 0.
		int i = 0;
		i++;
		
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		
		// These reads must follow SetPropertyPanel's order exactly: checkbox, two bindings,
		// checkbox, two bindings.
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		labObj.optStrDates[0] = Lab3D.propertySets[i++].strProperty;
		labObj.optStrDates[1] = Lab3D.propertySets[i++].strProperty;
		labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
		labObj.optStrDates[2] = Lab3D.propertySets[i++].strProperty;
		labObj.optStrDates[3] = Lab3D.propertySets[i++].strProperty;
		
		// Skips the coordinate title at index 8, and the step before the angles skips the angle
		// title at index 12.
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		
		// Reapplies the edited baselines immediately, moving the object and rebinding the groups.
		PreparObjDatasForRun();
	}
}
