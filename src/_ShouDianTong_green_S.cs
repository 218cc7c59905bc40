/*
 * Turns a scene object into a green flashlight that registers itself with the lab framework and
 * traces its beam through GeLass1 mirrors each frame. Awake fills a LabObjectOptics record with
 * naming, movement limits, color and menu data, and adds it to Lab3D.labObjs. Start applies the
 * stored pose and publishes six pose variables. Update writes the live pose back into the record,
 * casts the beam, and places one spot light per bounce, reusing lights from earlier frames and
 * destroying extras. SetPropertyPanel and ApplyPropertyPanel share a fixed row layout in
 * Lab3D.propertySets, so the two must change together.
 */
using UnityEngine;

public class _ShouDianTong_green_S : MonoBehaviour 
{
	public GameObject dianTongRay;

	public Light beamLight ;

	public static bool HitBool;

	private GameObject DengPao;

	private GameObject GuangZhu;


	private Ray ray;
	private RaycastHit hit;
	private LayerMask mask;
	/// <summary>
	/// Holds one bounce light per slot, in bounce order; slot n is the object named after this
	/// flashlight plus "_Lit" and n. The array survives across frames.
	/// </summary>
	GameObject[] SportLit ;//电光源 预制体
	/// <summary>
	/// Counts the bounce lights placed in the current frame. Update sets it to 0 before tracing.
	/// </summary>
	private int NamNumber; 
	/// <summary>
	/// Holds the largest per-frame light count seen so far; it is never lowered. Update destroys
	/// the slots between this count and the current one.
	/// </summary>
	private int NamNymberEnd;
	public int nReflections ;

	private float angle ; //反射角度
	private Vector3 inDirection; 
	private Vector3 Hit_Point ; // 第反射点
	private Vector3 Ray_star ;
	/// <summary>
	/// Starts as half the first segment; each later bounce averages it with the new segment length.
	/// </summary>
	private float Distance; //距离差


	/// <summary>
	/// Both flags start true, so the first Update writes the limit types for whichever projection
	/// the main camera uses. After that the flags alternate, so the limits are rewritten only when
	/// the projection changes.
	/// </summary>
	private bool Is2D = true;
	private bool Is3D = true;

	private LabObjectOptics labObj;
	
	void Awake() 
	{
		// These two children are looked up here because PreparObjDatasForRun, first called from
		// Start, recolors both meshes.
		DengPao = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LitBody");
		GuangZhu = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "LitColor");

		labObj = new LabObjectOptics();
		
		labObj.gmeObj = this.gameObject;

		// The post-increment puts the counter's old value in the object name, so showName below is
		// built from the value one higher.
		this.gameObject.name = "Optics_360_ShouDianjgTong_green" + Lab3D.ObjNameNO++;
		labObj.name = this.gameObject.name;

		int a = 0;
		labObj.showName = "电光源" + (Lab3D.ObjNameNO + a) ;

		// Restarts the scan from the first entry after each clash, so the final showName differs
		// from every registered one. Example: the counter is now 5 and suffixes 5 and 6 are taken,
		// so a reaches 2 and the suffix becomes 7.
		for (int b = 0; b < Lab3D.labObjs.Count; b++)
		{
			if (Lab3D.labObjs[b] == labObj)
			{
				continue;
			}

			if (labObj.showName == Lab3D.labObjs[b].showName)
			{
				a++;
				labObj.showName = "电光源" + (Lab3D.ObjNameNO + a);
				b = -1;
			}
		}
		
		labObj.parentName = "";

		labObj.prefabName = "Optics_ShouDianTong_green";
		labObj.type = "Lit";
		labObj.iSelectOrder = 1;

		labObj.position0 = this.transform.position;
		labObj.eulerAngles0 = this.transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		
		labObj.isCastShadows = true;
		
		labObj.isRigidbody = false;

		// Chooses limit type 0 for an orthographic main camera and 2 otherwise. Update repeats the
		// same choice when the projection changes.
		if (Camera.main.orthographic)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}

		// Shrinks the desktop bounds by 1 on X, by 2 at the bottom and 1 at the top on Y, and by
		// 1.25 on Z.
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;

		// This single color is the light's only color entry. Its alpha sets the beam intensity in
		// PreparObjDatasForRun.
		labObj.colorDates.Add(new Color(0.0f, 1.0f, 0.0f));
		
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

		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "bimDataEdit";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "bimModify";
		labObj.labMenu.iMenuState[1] = 2;
		
		labObj.settingDialogName = "ObjParameterSettingDialog";
		
		// The record is added only after the name check, so the loop above never compares it with
		// itself in the list.
		Lab3D.labObjs.Add(labObj);
	}
	
	void Start() 
	{
		// Must run first, because the variables below read labObj.x through rz, which this call
		// copies from the stored initial values.
		PreparObjDatasForRun();

		{
			// Publishes position and rotation as six variables named showName plus ".x" through
			// ".rz", each starting with its current value as text.
			LabProgram.BL bL;
			
			
			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".x";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.x.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);

			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".y";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.y.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);

			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".z";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.z.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);

			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".rx";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.rx.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);

			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".ry";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.ry.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);

			bL = new LabProgram.BL();
			bL.name = labObj.showName + ".rz";
			bL.strType = "";
			bL.strNote = "";
			bL.strInitValue = labObj.rz.ToString();
			bL.strValue = bL.strInitValue;
			LabProgram.BLs.Add(bL);
		}
	}	
	
	void Update() 
	{
		// Copies the live transform into the initial pose fields every frame, so a later
		// PreparObjDatasForRun restores where the object was last placed.
		DealObjDatasInUpdate_RuningAndPause();

		if (Camera.main.orthographic)
		{
			if (Is2D)
			{
				labObj.limitPXType = 0;

				labObj.limitPYType = 0;

				labObj.limitPZType = 0;

				Is3D = true;
				Is2D = false;
			}
		}
		else if (Is3D)
		{
			labObj.limitPXType = 2;

			labObj.limitPYType = 2;

			labObj.limitPZType = 2;

			Is3D = false;
			Is2D = true;
		}

		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);

		// The beam runs along the negative local X axis of dianTongRay.
		ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
		// The shift binds before the OR, so the mask is layer 2 (bit value 4) plus LitLayer. The
		// ~mask below makes the raycast skip both layers.
		mask = 4 | 1 << LayerMask.NameToLayer("LitLayer");

		// The reflection count restarts every frame.
		NamNumber = 0;

		// The result goes into the hit field, which FanSheLit reads as its first bounce.
		if (UnityEngine.Physics.Raycast(ray, out hit, 1000, ~mask))
		{
			if (hit.collider.name == "GeLass1" || hit.collider.name == "GeLass2")
			{
				FanSheLit();
			}
		}

		if (NamNymberEnd < NamNumber)
		{
			NamNymberEnd = NamNumber;
		}

		// Example: the previous frame placed 3 lights and this frame placed 1, so slots 2 and 1
		// are destroyed.
		for (int i = NamNymberEnd; i > NamNumber; i--)
		{
			Destroy(SportLit[i - 1]);
		}
	}
	
	//反射灯
	public void FanSheLit()
	{
		// The loop bound grows by one after each placed light, so tracing continues while every
		// bounce lands on GeLass1. It stops at the first miss, at a hit on any other collider or
		// after 200 passes when two mirrors face each other.
		nReflections = 1;

		for (int i = 0; i < nReflections && i < 200; i++)
		{
			// Grows the array one slot at a time, so index NamNumber is always valid before a
			// light is stored there.
			if (SportLit == null || SportLit.Length <= NamNumber)
			{
				System.Array.Resize(ref SportLit, NamNumber + 1);
			}

			if (i == 0)
			{
				if (hit.collider.name != "GeLass1")
				{
					continue;
				}

				// Example: the flashlight sits 2 units from the mirror, so Distance is 1.
				Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
				Vector3 dis = hit.point - dianTongRay.transform.position;
				// Reflects the beam by turning it toward the surface normal by twice the excess
				// over 90 degrees, converted to radians. Example: at 45 degrees of incidence, the
				// angle to the normal is 135, so angle is 45 and the direction turns 90 degrees.
				angle = Vector3.Angle(dis, hit.normal) - 90;
				//光向发射的方向偏移
				inDirection = Vector3.RotateTowards(dis, hit.normal, 2 * angle * 0.0174532924f, 0f);
				Ray_star = hit.point;
				Hit_Point = hit.point;
				// Replaces the field ray, so the next pass casts from this bounce point along the
				// reflected direction.
				ray = new Ray(Ray_star, inDirection);

				// Looks up a light left from an earlier frame by name and loads the Default222
				// resource only when none exists.
				SportLit[NamNumber] = GameObject.Find(this.gameObject.name + "_Lit" + NamNumber);
				if (SportLit[NamNumber] == null)
				{
					SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("Default222"));
					SportLit[NamNumber].name = this.gameObject.name + "_Lit" + NamNumber;
				}

				//生成灯光
				SportLit[NamNumber].transform.position = Ray_star;
				SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
				SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
				// With Distance 1, intensity is the beam's minus 1 and the spot angle widens by 31
				// degrees, 1 plus 1 times 30.
				SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance ;
				SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;
				NamNumber++;
				nReflections++;
			}
			else
			{
				// Overwrites the hit field with the next surface along the reflected ray.
				if (!Physics.Raycast(ray, out hit, 1000, ~mask))
				{
					continue;
				}

				if (hit.collider.name != "GeLass1")
				{
					continue;
				}

				// Example: the previous Distance is 1 and this segment is 3 units, so Distance
				// becomes 2.
				Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
				print(Distance);
				angle = Vector3.Angle(inDirection, hit.normal) - 90;
				//光向发射的方向偏移
				inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * 2 * 0.0174532924f, 0f);
				Ray_star = hit.point;
				Hit_Point = hit.point;
				ray = new Ray(Ray_star, inDirection);

				SportLit[NamNumber] = GameObject.Find(this.gameObject.name + "_Lit" + NamNumber);
				if (SportLit[NamNumber] == null)
				{
					SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("Default222"));
					SportLit[NamNumber].name = this.gameObject.name + "_Lit" + NamNumber;
				}

				SportLit[NamNumber].transform.position = Ray_star;
				SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
				SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
				// Each bounce starts from the previous light's values, so every extra bounce dims
				// the light further and widens its spot angle by Distance times 30.
				SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
				SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;
				NamNumber++;
				nReflections++;
			}
		}
	}
	
	


	/// <summary>
	/// Copies the initial pose and size into the live fields, applies them to the transform, and
	/// colors both child meshes and the beam. Start calls it, and ApplyPropertyPanel calls it after
	/// edits.
	/// </summary>
	public virtual void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		
		labObj.y = labObj.y0;
		
		labObj.z = labObj.z0;

		labObj.rx = labObj.rx0;
		
		labObj.ry = labObj.ry0;
		
		labObj.rz = labObj.rz0;

		labObj.dLength = labObj.dLength0;

		labObj.dWidth = labObj.dWidth0;
		
		labObj.dHeight = labObj.dHeight0;

		this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
		
		this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

		this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		
		DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
		GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

		beamLight.color = labObj.colorDates[0];
		// Alpha 1 gives intensity 8, and alpha 0.5 gives 4.
		beamLight.intensity = labObj.colorDates[0].a * 8;
    }
	
	
	
	/// <summary>
	/// Position and rotation are copied here, but scale is not.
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
	
	
	
	/// <summary>
	/// Rows are added in a fixed order: header 0, name 1, color 2, blanks 3 to 7, position header
	/// 8, X Y Z 9 to 11, rotation header 12, rotations 13 to 15, then a blank and a header.
	/// ApplyPropertyPanel reads rows by these indices.
	/// </summary>
	private void SetPropertyPanel() 
	{
		PropertySet propertySet;
		
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
		
		Lab3D.PropertyContentHeight = 200;
		
		Lab3D.isPropertySetsFormHasInitButton = false;
		
		Lab3D.isPropertySetsFormHasBLButton = false;

		{
			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "属性设置";
			propertySet.strType = "label";
			Lab3D.propertySets.Add(propertySet);
		}
		
		{
			propertySet = new PropertySet();
			propertySet.strName = "对象名";
			propertySet.strEnd = "";
			propertySet.strType = "";
			propertySet.strPlaceholder = "";
			propertySet.strProperty = labObj.showName;
			propertySet.isStrCannotEmpty = true;
			propertySet.isNameOrder = true;
			Lab3D.propertySets.Add(propertySet);
		}

		{
			//颜色选择器
			propertySet = new PropertySet();
			propertySet.strName = "光颜色/数值";
			propertySet.strEnd = "";
			propertySet.strType = "color";
			propertySet.colProperty = labObj.colorDates[0];
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}
		
		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}
		
		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "位置";
			propertySet.strType = "label";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "X坐标";
			propertySet.strEnd = "米";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			// The value is formatted with Lab3D.strNumberRule and parsed back, so the field starts
			// in that number format. X may range from -1 to 1 meter, both ends included.
			propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -1.0;
			propertySet.isdminInclude = true;
			propertySet.dmax = 1.0;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "Y坐标";
			propertySet.strEnd = "米";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = 0.0;
			propertySet.isdminInclude = true;
			propertySet.dmax = 1.0;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}
		
		{
			propertySet = new PropertySet();
			propertySet.strName = "Z坐标";
			propertySet.strEnd = "米";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -0.75;
			propertySet.isdminInclude = true;
			propertySet.dmax = 0.75;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "旋转角度";
			propertySet.strType = "label";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "X旋转角度";
			propertySet.strEnd = "度";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360.0;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360.0;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}
		
		{
			propertySet = new PropertySet();
			propertySet.strName = "Y旋转角度";
			propertySet.strEnd = "度";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360.0;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360.0;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "Z旋转角度";
			propertySet.strEnd = "度";
			propertySet.strType = "float";
			propertySet.strPlaceholder = "";
			propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
			propertySet.isStrCannotEmpty = true;
			propertySet.isdMinMax = true;
			propertySet.dmin = -360.0;
			propertySet.isdminInclude = true;
			propertySet.dmax = 360.0;
			propertySet.isdmaxInclude = true;
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strType = "";
			Lab3D.propertySets.Add(propertySet);
		}

		{
			propertySet = new PropertySet();
			propertySet.strName = "";
			propertySet.strCenter = "说明";
			propertySet.strType = "label";
			Lab3D.propertySets.Add(propertySet);
		}
	}
	
	/// <summary>
	/// Walks the rows with a moving index: name from row 1, color from row 2, then a skip of six
	/// rows to X at 9. After Z, one header is skipped to reach the rotations at 13 to 15.
	/// </summary>
	private void ApplyPropertyPanel()
	{
		int aIndex = 0;

		aIndex++;
		
		{
			labObj.showName = Lab3D.propertySets[aIndex++].strProperty;
		}

		{
			labObj.colorDates[0] = Lab3D.propertySets[aIndex++].colProperty;			
		}

		aIndex += 6;
		
		{
			labObj.x0 = Lab3D.propertySets[aIndex++].dProperty;
		}
		
		{
			labObj.y0 = Lab3D.propertySets[aIndex++].dProperty;			
		}
		
		{
			labObj.z0 = Lab3D.propertySets[aIndex++].dProperty;			
		}

		aIndex++;
		
		{
			labObj.rx0 = Lab3D.propertySets[aIndex++].dProperty;			
		}
		
		{
			labObj.ry0 = Lab3D.propertySets[aIndex++].dProperty;			
		}
		
		{
			labObj.rz0 = Lab3D.propertySets[aIndex++].dProperty;			
		}
		
		// Applies the edited values to the transform, meshes and beam at once.
		PreparObjDatasForRun();
    }
}
