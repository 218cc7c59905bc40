/*
 * Turns a hand-held red light model into a lab object that the scene can register, move and edit,
 * and that casts a beam which bounces between mirrors. Awake builds and registers the
 * LabObjectOptics record and picks a free display name. Start applies the stored pose and colour,
 * then publishes six program variables for position and rotation. Each frame Update copies the
 * transform back into the record, handles dragging, projection changes and limits, then casts the
 * beam; FanSheLit places one spot light per bounce, and Update destroys lights left over from
 * longer beams. SetPropertyPanel and ApplyPropertyPanel share one fixed row order.
 */
using UnityEngine;

public class _ShouDianTong_red_S : MonoBehaviour
{
    /// <summary>
    /// Origin of the beam; the ray leaves its position along its negative local X axis (-right).
    /// </summary>
    public GameObject dianTongRay;
    /// <summary>
    /// Base for the first bounced spot light's colour, intensity and spot angle;
    /// PreparObjDatasForRun sets its colour and intensity.
    /// </summary>
    public Light beamLight;

    public static bool HitBool;

    /// <summary>
    /// Lamp and beam meshes, found by child-name prefix in Awake and tinted with the object colour
    /// in PreparObjDatasForRun.
    /// </summary>
    GameObject DengPao;
    GameObject GuangZhu;
    /// <summary>
    /// Shared with FanSheLit: Update builds the first ray, and each bounce replaces it with the
    /// reflected one.
    /// </summary>
    Ray ray;//射线
    /// <summary>
    /// Filled by Update's raycast and read by FanSheLit on its first pass, so FanSheLit relies on
    /// Update having cast first.
    /// </summary>
    RaycastHit hit;//返回的信息
    LayerMask mask;

    /// <summary>
    /// Spot lights by bounce index; grown one slot at a time in FanSheLit and never shrunk, so
    /// entries at or past NamNumber may refer to destroyed objects.
    /// </summary>
    GameObject[] SportLit;//存储生成出来的灯光
    int NamNumber;//用来记录灯泡对象名字的值
    /// <summary>
    /// Highest NamNumber seen so far; Update destroys the indices from NamNumber up to this value.
    /// </summary>
    int NamNymberEnd;//用来记录反射灯泡最终存储的对象数量

    /// <summary>
    /// Public, but FanSheLit resets it to 1 on every call and raises it per bounce, so it acts as
    /// the loop bound.
    /// </summary>
    public int nReflections = 1;			//反射次数
    float angle;							//反射叠加角度
    Vector3 inDirection;					//入射方向
    Vector3 Hit_Point;					//光点
    Vector3 Ray_star;						//记录射线点
    /// <summary>
    /// Running average of segment lengths: half the first segment, then (previous + next segment) /
    /// 2; it lowers intensity and widens the spot angle.
    /// </summary>
    float Distance;						//记录灯光亮度与角度
    /// <summary>
    /// Record which projection the limit types were last set for, so Update reassigns them only
    /// when Camera.main.orthographic changes; an orthographic camera sets Is3D.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;

    LabObjectOptics labObj;

    void Awake()
    {
        // PreparObjDatasForRun reads a MeshRenderer from both results, so the model needs children
        // whose names start with these prefixes.
        DengPao = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ShouDianTongDengPao");
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "polySurface11");

        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        // ObjNameNO is read and then incremented, so with ObjNameNO at 5 the scene name ends in 5
        // and the first candidate display name below ends in 6.
        gameObject.name = "_ShouDianTong_red_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // Tries successive numbers until no other registered object has the same showName; if the
        // name ending in 6 is taken, the loop settles on 7.
        int ai = 0;
        while (true)
        {
            labObj.showName = "指示灯" + (Lab3D.ObjNameNO + ai);
            bool isNameUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // Skips this record itself; labObj is added to the list only at the end of Awake.
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    isNameUsed = true;
                    break;
                }
            }

            if (!isNameUsed)
            {
                break;
            }
            ai++;
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_ShouDianTong_red_S";
        labObj.type = "9";
        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Orthographic camera gives limit type 0 on every axis, perspective gives type 2; Update
        // redoes this whenever the projection flips.
        if (Camera.main.orthographic)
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

        // The movement box is the desktop bounds inset by 1 on X, by 2 at the Y bottom and 1 at
        // the Y top, and by 1.25 on both Z sides.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // colorDates[0] is the only colour entry; the panel, both meshes and the beam light all
        // use index 0, and its alpha sets beam intensity.
        labObj.colorDates.Add(new Color(1, 0, 0));

        // These initial pose fields mirror the transform; Update overwrites them every frame
        // through DealObjDatasInUpdate_RuningAndPause.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // Two menu entries, matching iCount 2, both with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "碰开";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "移除";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "Dialog-Robotics-Sport";

        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Applies the *0 pose to the transform first, so the variables below publish the run
        // values x to rz it just copied.
        PreparObjDatasForRun();

        LabProgram.BL BL = null;

        // Six program variables named showName plus _X0, _Y0, _Z0, _X0Euler, _Y0Euler and
        // _Z0Euler, each holding a run value as text with equal initial and current value.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_X0";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Y0";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Z0";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_X0Euler";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Y0Euler";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_Z0Euler";
        BL.strType = string.Empty;
        BL.strNote = "";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }



    void Update()
    {
        // Copies the current transform into the *0 fields first, so a later PreparObjDatasForRun
        // restores wherever the object now sits.
        DealObjDatasInUpdate_RuningAndPause();

        // On layer M with mouseState 1, any rigidbody is frozen and stopped; otherwise gravity
        // follows isUseGravity and only vertical velocity survives, so (3, -2, 1) becomes (0, -2,
        // 0).
        if ((gameObject.layer == LayerMask.NameToLayer("M")) && (Lab3D.mouseState == 1))
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Reacts to the camera switching projection at run time; the flags make each switch
        // reassign the limit types once rather than every frame.
        if ((!Camera.main.orthographic) && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Runs after the limit types are settled for this frame, so both calls see the current
        // projection's settings.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
        // 4 is the bit for layer 2, Unity's built-in Ignore Raycast layer; with layer M added and
        // the mask inverted below, the beam passes through both and hits everything else within
        // 1000 units.
        mask = 4 | (1 << LayerMask.NameToLayer("M"));

        // The count restarts every frame, before the ray is cast.
        NamNumber = 0;
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            // A first hit on Cube or UR_red_3 calls FanSheLit, but FanSheLit places a first light
            // only for Cube, so a UR_red_3 hit leaves NamNumber at 0 and the loop below removes
            // every light.
            if ((hit.collider.name == "Cube") || (hit.collider.name == "UR_red_3"))
            {
                FanSheLit();
            }
        }

        // Raises the high-water mark so the cleanup loop covers every slot ever filled.
        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        }

        // Destroys lights from the top index down to NamNumber: if the last beam had 3 bounces and
        // this one has 1, indices 2 and 1 go. FanSheLit recreates them from the prefab when the
        // beam grows again, as GameObject.Find no longer finds them.
        int i = NamNymberEnd;
        while (i > NamNumber)
        {
            Destroy(SportLit[i - 1]);
            i--;
        }
    }

    /// <summary>
    /// Follows the beam from mirror to mirror and puts a spot light at each hit point. nReflections
    /// is raised once per bounce, so the loop keeps going while each new ray hits a "Cube" and
    /// stops at the first miss, or after 200 passes when two mirrors face each other.
    /// </summary>
    public void FanSheLit()
    {
        // Only one pass is guaranteed; each light placed adds one more pass.
        nReflections = 1;

        for (int i = 0; i < nReflections && i < 200; i++)
        {
            // Grows the array by one slot when NamNumber reaches its length; NamNumber carries
            // across passes within a frame.
            if (SportLit == null || SportLit.Length <= NamNumber)
            {
                System.Array.Resize(ref SportLit, NamNumber + 1);
            }

            if (i == 0)
            {
                if (hit.collider.name == "Cube")
                {
                    // Distance starts as half the emitter-to-mirror length: a mirror 4 units away
                    // gives 2.
                    Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
                    Vector3 towards3Dhit = (hit.point - dianTongRay.transform.position);

                    // When the beam strikes the front face, its angle to the normal exceeds 90,
                    // and turning toward the normal by twice the excess mirrors it: at 45°
                    // incidence the angle is 135, the excess 45, and a 90° turn gives the
                    // reflection. Max magnitude delta 0 keeps the vector's length; Ray normalizes
                    // it.
                    angle = Vector3.Angle(towards3Dhit, hit.normal) - 90;
                    inDirection = Vector3.RotateTowards(towards3Dhit, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);   //初次反射灯光

                    Ray_star = hit.point;						//记录射线点
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    // Reuses a light already in the scene under this index's name before
                    // instantiating the ShouDianTongDengPao_2 prefab from Resources, so lights
                    // persist between frames.
                    SportLit[NamNumber] = GameObject.Find(this.gameObject.name + "__LitExt__" + NamNumber);
                    if (SportLit[NamNumber] == null)
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("ShouDianTongDengPao_2"));
                        SportLit[NamNumber].name = this.gameObject.name + "__LitExt__" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    // Points the spot one unit along the reflected ray.
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // With beam intensity 8 and Distance 2, the first spot gets intensity 6 and
                    // spot angle base + 2 + 60, i.e. base + 62.
                    SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;

                    NamNumber++;
                    // Raising the bound by one lets the next pass cast the reflected ray.
                    nReflections++;
                }
            }
            else
            {
                // A miss or a hit on anything but Cube places nothing, so nReflections stops
                // growing and the loop ends.
                if (Physics.Raycast(ray, out hit, 1000, ~mask) && (hit.collider.name == "Cube"))
                {
                    // Running average: previous Distance 2 and a 6-unit segment give (2 + 6) / 2 =
                    // 4.
                    Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
                    print(Distance);

                    angle = Vector3.Angle(inDirection, hit.normal) - 90;		//反射叠加角度
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);  //加大反射角度

                    Ray_star = hit.point;						//记录射线点
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    SportLit[NamNumber] = GameObject.Find(this.gameObject.name + "__LitExt__" + NamNumber);
                    if (SportLit[NamNumber] == null)
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("ShouDianTongDengPao_2"));
                        SportLit[NamNumber].name = this.gameObject.name + "__LitExt__" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // Each spot builds on the one before: intensity drops by Distance and the
                    // angle grows by 30 × Distance, so Distance 4 makes it 4 dimmer and 120
                    // degrees wider. Index NamNumber - 1 exists because passes after the first run
                    // only once a light was placed.
                    SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;

                    NamNumber++;
                    nReflections++;
                }
            }
        }
    }


    //初始化准备实例中运行态数据
    public virtual void PreparObjDatasForRun()
    {
        // Copies the stored *0 values into the run values and applies them; localScale takes
        // dLength, dWidth and dHeight as X, Y and Z, the order Awake read them in.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        beamLight.color = labObj.colorDates[0];

        Color c = labObj.colorDates[0];
        // Beam intensity is alpha times 8: opaque red gives 8, alpha 0.5 gives 4.
        beamLight.intensity = c.a * 8;
    }

    //收集机床对象在«运行态»或«暂停态»下对象实例数据
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Called every frame from Update, so the *0 fields hold the latest transform, including
        // moves made by dragging; Unity returns eulerAngles in the 0 to 360 range.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    //设置属性面板UI参数值
    void SetPropertyPanel()
    {
        // Rebuilds the rows in a fixed order: 0 attribute title, 1 name, 2 colour, 3 to 7 blank
        // spacers, 8 position title, 9 to 11 X0, Y0, Z0, 12 rotation title, 13 to 15 RX0, RY0,
        // RZ0. ApplyPropertyPanel reads by these indices, so any row added or moved here must
        // change there too.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertySet = null;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Item_LabObject_Attr";
        propertySet.strType = "Item_LabObject_TitleType";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_LabObject_Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Item_LabObject_StrType";
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_LabObject_Color";
        propertySet.strEnd = string.Empty;
        propertySet.strType = "Item_LabObject_ColorType";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        for (int i = 0; i < 5; i++)
        {
            propertySet = new PropertySet();
            propertySet.strType = "Item_LabObject_NullType";
            Lab3D.propertySets.Add(propertySet);
        }

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Item_LabObject_Position";
        propertySet.strType = "Item_LabObject_TitleType";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_X0";
        propertySet.strEnd = "Item_LabObject_LengthUnit";
        propertySet.strType = "Item_LabObject_FloatType";
        propertySet.strPlaceholder = string.Empty;
        // Formats with Lab3D.strNumberRule and parses back, so the shown value carries that
        // rounding; X0 accepts -1 to 1, both ends inclusive.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_Y0";
        propertySet.strEnd = "Item_LabObject_LengthUnit";
        propertySet.strType = "Item_LabObject_FloatType";
        propertySet.strPlaceholder = string.Empty;
        // Y0 accepts 0 to 1 and Z0 below accepts -0.75 to 0.75, both ends inclusive.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_Z0";
        propertySet.strEnd = "Item_LabObject_LengthUnit";
        propertySet.strType = "Item_LabObject_FloatType";
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Item_LabObject_Rotation";
        propertySet.strType = "Item_LabObject_TitleType";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_RX0";
        propertySet.strEnd = "Item_LabObject_AngleUnit";
        propertySet.strType = "Item_LabObject_FloatType";
        propertySet.strPlaceholder = string.Empty;
        // Each rotation row accepts -360 to 360 inclusive.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Item_RY0";
        propertySet.strEnd = "Item_LabObject_AngleUnit";
        propertySet.strType = "Item_LabObject_FloatType";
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
        propertySet.strName = "Item_RZ0";
        propertySet.strEnd = "Item_LabObject_AngleUnit";
        propertySet.strType = "Item_LabObject_FloatType";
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


    //应用属性面板UI参数值
    private void ApplyPropertyPanel()
    {
        // Walks the rows in SetPropertyPanel's order: skips title 0, reads name 1 and colour 2,
        // skips spacers 3 to 7 and title 8, reads positions 9 to 11, skips title 12, reads
        // rotations 13 to 15.
        int panelItemIndex = 0;

        panelItemIndex++;

        labObj.showName = Lab3D.propertySets[panelItemIndex++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[panelItemIndex++].colProperty;

        panelItemIndex++;
        panelItemIndex++;
        panelItemIndex++;
        panelItemIndex++;
        panelItemIndex++;

        panelItemIndex++;

        labObj.x0 = Lab3D.propertySets[panelItemIndex++].dProperty;
        labObj.y0 = Lab3D.propertySets[panelItemIndex++].dProperty;
        labObj.z0 = Lab3D.propertySets[panelItemIndex++].dProperty;

        panelItemIndex++;

        labObj.rx0 = Lab3D.propertySets[panelItemIndex++].dProperty;
        labObj.ry0 = Lab3D.propertySets[panelItemIndex++].dProperty;
        labObj.rz0 = Lab3D.propertySets[panelItemIndex++].dProperty;

        // Applies the edited pose and colour at once; Update's next copy then stores the same pose
        // back into the *0 fields.
        PreparObjDatasForRun();
    }
}
