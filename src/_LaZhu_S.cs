using UnityEngine;

public class _LaZhu_S : MonoBehaviour
{
	#region --<Start>--
	GameObject S_1 {get; set;}
	GameObject S_2 {get; set;}
	
	GameObject S1_Cub_0 {get; set;}
	GameObject S1_Cub_1 {get; set;}
	GameObject S2_Cub_0 {get; set;}
	GameObject S2_Cub_1 {get; set;}
	
	
	int XunHuangNum {get; set;}
	int XunHuangNumEnd {get; set;}
	GameObject[] XuLaZhu {get; set;} = new GameObject[250];
	
	GameObject BangDingObj {get; set;}
	GameObject BangDingPos {get; set;}
	
	
	
	bool Is2D {get; set;}
	bool Is3D {get; set;}
	LabObjectOptics labObj {get; set;}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake()
	{
		this.S_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "S_1");
		
		this.S_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "S_2");
		
		this.S1_Cub_0 = Lab3D.GetChildGameObjectStartsWith(this.S_1, "S1_Cub_0");
		this.S1_Cub_1 = Lab3D.GetChildGameObjectStartsWith(this.S_1, "S1_Cub_1");
		
		this.S2_Cub_0 = Lab3D.GetChildGameObjectStartsWith(this.S_2, "S1_Cub_0");
		this.S2_Cub_1 = Lab3D.GetChildGameObjectStartsWith(this.S_2, "S1_Cub_1");
		
		
		
		
		labObj = new LabObjectOptics();
		labObj.gmeObj = this.gameObject;
		
		// The post-increment gives this object the counter's current value as its scene name and
		// leaves the counter one higher. With ObjNameNO at 5, the name is "_LaZhu_5" and the
		// counter becomes 6.
		this.gameObject.name = "_LaZhu_" + (Lab3D.ObjNameNO++);
		labObj.name = this.gameObject.name;
		
		//显示名称不重复
		int iNO = 0;
		bool isUsed = true;
		while(isUsed)
		{
			labObj.showName = "_LaZhu_" + (Lab3D.ObjNameNO + iNO);
			// The whole list is rescanned after every bump, because an entry earlier in the list
			// may already hold the new candidate.
			isUsed = false;
			for(int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				// The self check lets this run again once labObj is in the list without matching
				// its own name.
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
		
		// The move box is the desktop shrunk by 1 on X, 2 on the bottom and 1 on the top of Y, and
		// 1.25 on Z. A desktop running from 0 to 10 on every axis gives a box from (1,2,1.25) to
		// (9,9,8.75).
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1.0f,Lab3D.labScene.desktopMin.y+2.0f,Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1.0f,Lab3D.labScene.desktopMax.y-1.0f,Lab3D.labScene.desktopMax.z-1.25f);
		
		labObj.limitEXType = 1;
		labObj.limitEYType = 2;
		labObj.limitEZType = 1;
		
		// Only the Y euler angle can vary, across 0 to 360; X and Z stay at 0.
		labObj.limitMinEulerAngles = new Vector3(0.0f,0f,0.0f);
		labObj.limitMaxEulerAngles = new Vector3(0.0f,360.0f,0.0f);
		
		// These four slots keep a fixed order: S1_Cub_0, S1_Cub_1, S2_Cub_0, S2_Cub_1.
		// PreparObjDatasForRun, LateUpdate and DealObjDatasInUpdate_RuningAndPause all index them
		// that way.
		labObj.vector3Dates.Add(this.S1_Cub_0.transform.position);
		labObj.vector3Dates.Add(this.S1_Cub_1.transform.position);
		labObj.vector3Dates.Add(this.S2_Cub_0.transform.position);
		labObj.vector3Dates.Add(this.S2_Cub_1.transform.position);
		
		// Slot 0 sets whether S_1 is active and slot 1 sets whether S_2 is active. Both start
		// hidden.
		labObj.boolDates.Add(false);
		labObj.boolDates.Add(false);
		
		// "_None_" means no link. It must match the first dropdown entry in SetPropertyPanel, so
		// that choosing it clears the link.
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
		
		labObj.dLength0 = this.gameObject.transform.localScale.x;
		labObj.dWidth0 = this.gameObject.transform.localScale.y;
		labObj.dHeight0 = this.gameObject.transform.localScale.z;
		
		labObj.isMenuEnable = true;
		
		//
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0,0,0);
		// iCount has to equal the length of both menu arrays.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "Move";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "Setting...";
		labObj.labMenu.iMenuState[1] = 2;
		
		labObj.settingDialogName = "_WinLaZhu_";
		
		
		// The object is registered last, so it joins the list only after every field above is
		// filled in.
		Lab3D.labObjs.Add(labObj);
	}
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start()
	{
		// This must run before the variables below are made, because it copies x0..rz0 into x..rz
		// and those are the initial values. Running in Start also means every object in the loaded
		// scene has already registered in Awake, so links by display name can resolve.
		PreparObjDatasForRun();
		
		
		LabProgram.BL bL0 = null;
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".x";
		bL0.strType = string.Empty;
		bL0.strNote = "这是X坐标";
		bL0.strInitValue = labObj.x.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".y";
		bL0.strType = string.Empty;
		bL0.strNote = "这是Y坐标";
		bL0.strInitValue = labObj.y.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".z";
		bL0.strType = string.Empty;
		bL0.strNote = "这是Z坐标";
		bL0.strInitValue = labObj.z.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".rx";
		bL0.strType = string.Empty;
		bL0.strNote = "这是X欧拉角";
		bL0.strInitValue = labObj.rx.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".ry";
		bL0.strType = string.Empty;
		bL0.strNote = "这是Y欧拉角";
		bL0.strInitValue = labObj.ry.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
		
		bL0 = new LabProgram.BL();
		bL0.name = labObj.showName + ".rz";
		bL0.strType = string.Empty;
		bL0.strNote = "这是Z欧拉角";
		bL0.strInitValue = labObj.rz.ToString();
		bL0.strValue = bL0.strInitValue;
		LabProgram.BLs.Add(bL0);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
		//
		DealObjDatasInUpdate_RuningAndPause();
		
		//固定透视问题
		if(UnityEngine.Camera.main.orthographic == false)
		{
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
			// Emitter points are only stored when the mouse button is released, and only while any
			// cube is on the Default layer. Mid-drag positions are never saved here.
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
			if(this.S_1.GetComponent<S_1>().S1_[iOut] == null)
			{
				break;
			}
			
			if(S_2.GetComponent<S_1>().S1_[iOut] == null)
			{
				break;
			}
			
			float fDistance = Vector3.Distance(this.S_1.GetComponent<S_1>().S1_[iOut].transform.position , S_2.GetComponent<S_1>().S1_[iOut].transform.position);
			
			// Connectors are found by the name "<object name>..XuLaZhu<index>". An existing piece
			// is reused instead of being created again each frame.
			XuLaZhu[iOut] = GameObject.Find(this.gameObject.name + "..XuLaZhu" + iOut);
			if(XuLaZhu[iOut] == null)
			{
				XuLaZhu[iOut] = Instantiate(Resources.Load("XuLaZhu")) as GameObject;
				XuLaZhu[iOut].name = this.gameObject.name + "..XuLaZhu" + iOut;
				XuLaZhu[iOut].transform.SetParent(this.gameObject.transform);
			}
			
			XuLaZhu[iOut].transform.position = S_2.GetComponent<S_1>().S1_[iOut].transform.position;
			// The connector sits on the S_2 point and faces the matching S_1 point. Its uniform
			// scale is 18 times the gap, so points 0.5 apart give a scale of 9.
			XuLaZhu[iOut].transform.LookAt(this.S_1.GetComponent<S_1>().S1_[iOut].transform);
			
			XuLaZhu[iOut].transform.localScale = new Vector3(fDistance*18,fDistance*18,fDistance*18);
			
			XunHuangNum++;
		}
		
		//
		if(XunHuangNumEnd < XunHuangNum)
		{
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
		// This resets the live pose from the stored pose. The transform is then rebuilt from those
		// values, so the stored pose wins over any position the object was dragged to.
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		this.labObj.dLength = this.labObj.dLength0;
		this.labObj.dHeight = this.labObj.dHeight0;
		this.labObj.dWidth = this.labObj.dWidth0;
		
		this.transform.position = new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
		this.transform.eulerAngles = new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
		this.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

		
		S1_Cub_0.transform.position = labObj.vector3Dates[0];
		
		S1_Cub_1.transform.position = labObj.vector3Dates[1];
		
		S2_Cub_0.transform.position = labObj.vector3Dates[2];
		
		S2_Cub_1.transform.position = labObj.vector3Dates[3];
		
		// The count is set before the emitters are activated from the stored flags.
		this.S_1.GetComponent<S_1>().SetGuangXianShuLiang(2);
		S_2.GetComponent<S_1>().SetGuangXianShuLiang(2);
		
		this.S_1.SetActive(labObj.boolDates[0]);
		S_2.SetActive(labObj.boolDates[1]);
		
		//
		if(labObj.optStrDates[0] != "_None_")
		{
			for(int i = 0; i < Lab3D.labObjs.Count;i++)
			{
				if(labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
				{
					// The link goes through the registered scene name, not the display name, and
					// the target's child beginning with "Plane" is used as the link point.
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
		
		this.labObj.vector3Dates[2] = S2_Cub_0.transform.position;
		
		this.labObj.vector3Dates[3] = S2_Cub_1.transform.position;
	}
	#endregion
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void SetPropertyPanel()
	{
		// The order of entries here is a contract with ApplyPropertyPanel, which reads them back
		// by position. Title rows sit at indexes 0, 8 and 12.
		Lab3D.propertySets.Clear();
		
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 470f, 256f);
		
		Lab3D.PropertyContentHeight = 200.0f;
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;
		
		PropertySet propertySet9 = new PropertySet();
		propertySet9.strName = string.Empty;
		propertySet9.strCenter = "位置位置";
		propertySet9.strType = "title";
		Lab3D.propertySets.Add(propertySet9);
		
		//显示名称
		PropertySet propertySet0 = new PropertySet();
		propertySet0.strName = "显示名称";
		propertySet0.strEnd = string.Empty;
		propertySet0.strType = "string";
		propertySet0.strPlaceholder = string.Empty;
		propertySet0.strProperty = labObj.showName;
		propertySet0.isStrCannotEmpty = true;
		propertySet0.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet0);
		
		PropertySet propertySet16 = new PropertySet();
		propertySet16.strName = "启用X轴激光器设备";
		propertySet16.strEnd = string.Empty;
		propertySet16.strType = "checkbox";
		propertySet16.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add(propertySet16);
		
		//
		PropertySet propertySet66 = new PropertySet();
		propertySet66.strName = "选择光源连接器对象";
		propertySet66.strEnd = string.Empty;
		propertySet66.strType = "dropdown";
		propertySet66.strPlaceholder = string.Empty;
		// Every dropdown starts with "_None_", followed by the display names of objects whose type
		// is one of the three listed. Objects registered after the panel is built do not appear in
		// it.
		propertySet66.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				propertySet66.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		propertySet66.strProperty = labObj.optStrDates[0];
		Lab3D.propertySets.Add(propertySet66);
		
		//
		PropertySet propertySet67 = new PropertySet();
		propertySet67.strName = "指示方向对象";
		propertySet67.strEnd = string.Empty;
		propertySet67.strType = "dropdown";
		propertySet67.strPlaceholder = string.Empty;
		propertySet67.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				propertySet67.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		propertySet67.strProperty = labObj.optStrDates[1];
		Lab3D.propertySets.Add(propertySet67);
		
		PropertySet propertySet34 = new PropertySet();
		propertySet34.strName = "激光线启动按钮";
		propertySet34.strEnd = string.Empty;
		propertySet34.strType = "checkbox";
		propertySet34.bProperty = labObj.boolDates[1];
		Lab3D.propertySets.Add(propertySet34);
		
		//
		PropertySet propertySet77 = new PropertySet();
		propertySet77.strName = "呈现命中对象..Z轴阻挡";
		propertySet77.strEnd = string.Empty;
		propertySet77.strType = "dropdown";
		propertySet77.strPlaceholder = string.Empty;
		propertySet77.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				propertySet77.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		propertySet77.strProperty = labObj.optStrDates[2];
		Lab3D.propertySets.Add(propertySet77);
		
		//
		PropertySet propertySet75 = new PropertySet();
		propertySet75.strName = "选择命中对象";
		propertySet75.strEnd = string.Empty;
		propertySet75.strType = "dropdown";
		propertySet75.strPlaceholder = string.Empty;
		propertySet75.dropdownLists.Add("_None_");
		for(int i = 0; i < Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i].type == "_GuangXianZhongJie_Panel"
				|| Lab3D.labObjs[i].type == "_GuangXianDiTai_"
				|| Lab3D.labObjs[i].type == "_XuanZhuan_")
			{
				propertySet75.dropdownLists.Add(Lab3D.labObjs[i].showName);
			}
		}
		propertySet75.strProperty = labObj.optStrDates[3];
		Lab3D.propertySets.Add(propertySet75);
		
		
		PropertySet propertySet1 = new PropertySet();
		propertySet1.strName = string.Empty;
		propertySet1.strCenter = "物理坐标";
		propertySet1.strType = "title";
		Lab3D.propertySets.Add(propertySet1);
		
		PropertySet propertySet3 = new PropertySet();
		propertySet3.strName = "位置.X坐标";
		propertySet3.strEnd = "m";
		propertySet3.strType = "number";
		propertySet3.strPlaceholder = string.Empty;
		// The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows it
		// rounded to that rule. X is limited to -1..1, Y to 0..1 and Z to -0.75..0.75, with both
		// ends included.
		propertySet3.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet3.isStrCannotEmpty = true;
		propertySet3.isdMinMax = true;
		propertySet3.dmin = -1;
		propertySet3.isdminInclude = true;
		propertySet3.dmax = 1;
		propertySet3.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet3);
		
		PropertySet propertySet2 = new PropertySet();
		propertySet2.strName = "位置.Y坐标";
		propertySet2.strEnd = "m";
		propertySet2.strType = "number";
		propertySet2.strPlaceholder = string.Empty;
		propertySet2.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet2.isStrCannotEmpty = true;
		propertySet2.isdMinMax = true;
		propertySet2.dmin = 0;
		propertySet2.isdminInclude = true;
		propertySet2.dmax = 1;
		propertySet2.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet2);
		
		PropertySet propertySet4 = new PropertySet();
		propertySet4.strName = "位置.Z坐标";
		propertySet4.strEnd = "m";
		propertySet4.strType = "number";
		propertySet4.strPlaceholder = string.Empty;
		propertySet4.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet4.isStrCannotEmpty = true;
		propertySet4.isdMinMax = true;
		propertySet4.dmin = -0.75;
		propertySet4.isdminInclude = true;
		propertySet4.dmax = 0.75;
		propertySet4.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet4);
		
		
		PropertySet propertySet8 = new PropertySet();
		propertySet8.strName = string.Empty;
		propertySet8.strCenter = "欧拉角坐标";
		propertySet8.strType = "title";
		Lab3D.propertySets.Add(propertySet8);
		
		PropertySet propertySet6 = new PropertySet();
		propertySet6.strName = "俯仰角";
		propertySet6.strEnd = "度";
		propertySet6.strType = "number";
		propertySet6.strPlaceholder = string.Empty;
		propertySet6.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet6.isStrCannotEmpty = true;
		propertySet6.isdMinMax = true;
		// All three angles accept -360..360, both ends included.
		propertySet6.dmin = -360;
		propertySet6.isdminInclude = true;
		propertySet6.dmax = 360;
		propertySet6.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet6);
		
		PropertySet propertySet5 = new PropertySet();
		propertySet5.strName = "水平方向角";
		propertySet5.strEnd = "度";
		propertySet5.strType = "number";
		propertySet5.strPlaceholder = string.Empty;
		propertySet5.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet5.isStrCannotEmpty = true;
		propertySet5.isdMinMax = true;
		propertySet5.dmin = -360;
		propertySet5.isdminInclude = true;
		propertySet5.dmax = 360;
		propertySet5.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet5);
		
		PropertySet propertySet24 = new PropertySet();
		propertySet24.strName = "横滚角";
		propertySet24.strEnd = "度";
		propertySet24.strType = "number";
		propertySet24.strPlaceholder = string.Empty;
		propertySet24.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet24.isStrCannotEmpty = true;
		propertySet24.isdMinMax = true;
		propertySet24.dmin = -360;
		propertySet24.isdminInclude = true;
		propertySet24.dmax = 360;
		propertySet24.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet24);
	}
	
	
	
	
	
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void ApplyPropertyPanel()
	{
		// Index 0 is the first title row and is skipped. The reads that follow must track the
		// order used in SetPropertyPanel, one to one.
		int i = 0;
		i++;
		
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		labObj.optStrDates[0] = Lab3D.propertySets[i++].strProperty;
		labObj.optStrDates[1] = Lab3D.propertySets[i++].strProperty;
		labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
		labObj.optStrDates[2] = Lab3D.propertySets[i++].strProperty;
		labObj.optStrDates[3] = Lab3D.propertySets[i++].strProperty;
		
		// The next two skips step over the title rows at indexes 8 and 12.
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		
		// The edited values are applied at once. This repositions the object and rebuilds its
		// emitter links from the new names.
		PreparObjDatasForRun();
	}
}
