/*
 * Places a beam-emitting lab object on the desk and traces its light. Each frame a ray is cast
 * from the dianTongRay child along its negative right axis. When the ray lands on a collider named
 * "_StartPoint", FanSheLit mirrors it from surface to surface and places a spot light from the
 * "_ShouDianTong_blue_S" resource at each bounce. Awake registers a LabObjectOptics record in
 * Lab3D.labObjs, Start applies it through PreparObjDatasForRun, and Update copies the live
 * transform back into it, clamps it, retraces the beam and destroys spots left over from longer
 * paths. The two panel methods exchange the same record through Lab3D.propertySets by fixed row
 * position.
 */
using UnityEngine;

public class _ShouDianTong_blue_S : MonoBehaviour
{
    /// <summary>
    /// Child whose position is the ray origin; the beam travels along its negative right axis, not
    /// its forward axis.
    /// </summary>
    public GameObject    dianTongRay;

    public Light    beamLight;
    public static bool HitBool;

    /// <summary>
    /// Child found by name prefix in Awake; PreparObjDatasForRun tints its material with the record
    /// colour.
    /// </summary>
    GameObject   DengPao;
    /// <summary>
    /// Child found by name prefix in Awake; it gets the same tint as DengPao and beamLight.
    /// </summary>
    GameObject   GuangZhu;

    Ray ray;      // defines a ray with a startPoint and direction
    RaycastHit hit; // holds results of raycast intersection calculation
    /// <summary>
    /// Layers the beam ray must pass through: built each frame in Update and used inverted in both
    /// raycasts.
    /// </summary>
    LayerMask mask;
    /// <summary>
    /// Spot lights placed along the traced path, indexed by bounce order; the array only grows, one
    /// slot at a time in FanSheLit.
    /// </summary>
    GameObject[] SportLit;

    /// <summary>
    /// Number of spots placed during the current frame's trace.
    /// </summary>
    int NamNumber;
    /// <summary>
    /// Highest spot count reached so far; Update destroys spots from index NamNumber up to this
    /// bound.
    /// </summary>
    int NamNymberEnd;

    /// <summary>
    /// Upper bound of the FanSheLit loop, raised by one after each successful bounce.
    /// </summary>
    public int nReflections = 1;
    float angle;      // the calculated angle from which to reflect (inDirection will bounce off of) 
    Vector3 inDirection;          // inherited direction, the direction the thing came flying from
    /// <summary>
    /// Previous hit point, kept so the next segment length can be measured from it.
    /// </summary>
    Vector3 Hit_Point;
    Vector3 Ray_star;
    /// <summary>
    /// Smoothed segment length that dims each spot and widens its cone; see the worked numbers in
    /// FanSheLit.
    /// </summary>
    float Distance;

    /// <summary>
    /// Camera-mode flags that let Update switch the position limit types only once when the main
    /// camera's projection changes.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;
    
    #region AwakeAndStart

    LabObjectOptics  labObj;
    void Awake()
    {
        // DengPao and GuangZhu must be found here, before Start calls PreparObjDatasForRun, which
        // recolours both.
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "DengPao");

        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangZhu");

        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;
        labObj.prefabName = "_ShouDianTong_blue_S";

        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.isMenuEnable = true;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.colorDates.Add(new Color(0f, 0f, 1f));

        labObj.settingDialogName = "_ShouDianTong_blue_S";

        // ObjNameNO is read and then incremented, so each instance gets a distinct suffix on its
        // scene name.
        gameObject.name = "_ShouDianTong_blue_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int bi = 0;
        // Picks a display name no other lab object uses. Example: if ObjNameNO is now 5 and "弧激光5"
        // exists, bi becomes 1, the name becomes "弧激光6", and setting i to -1 restarts the scan
        // from the first object.
        labObj.showName = "弧激光" + (Lab3D.ObjNameNO + bi);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                bi++;
                labObj.showName = "弧激光" + (Lab3D.ObjNameNO + bi);
                i = -1;
            }
        }
        labObj.parentName = "";

        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(0,0,0);

        // Two menu entries; both are given state 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "爱心发射灯";
        labObj.labMenu.strMenu[1] = "3D设置";

        labObj.iSelectOrder = 1;

        Lab3D.labObjs.Add(labObj);

        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;

        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;

        // Scale y is stored as width and z as height; PreparObjDatasForRun rebuilds localScale as
        // (length, width, height), so the round trip keeps the original axes.
        labObj.dLength0 = transform.localScale.x;
        labObj.dHeight0 = transform.localScale.z;
        labObj.dWidth0 = transform.localScale.y;


        // Keeps the object inside the desktop bounds, inset by 1 on x, by 1 at the top and 2 at
        // the bottom on y, and by 1.25 on z.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                              Lab3D.labScene.desktopMax.y - 1f,
                                              Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                              Lab3D.labScene.desktopMin.y + 2f,
                                              Lab3D.labScene.desktopMin.z + 1.25f);

        // An orthographic main camera sets limit type 0 on all three axes; a perspective camera
        // sets type 2. Update redoes this choice whenever the projection changes.
        if (Camera.main.orthographic)
        {
            Is3D = true;
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.type = TYPE.BEAM;
    }

    void Start()
    {
        // Must run first, because it copies x0..rz0 into x..rz, and the variables below read
        // x..rz.
        PreparObjDatasForRun();

        LabProgram.BL programBL = null;

        // Registers six program variables with the current position (x, y, z) and rotation (rx,
        // ry, rz) as text. They are added in that order, and each group of three shares one name.
        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的坐标";
        programBL.strInitValue = labObj.x.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);

        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的坐标";
        programBL.strInitValue = labObj.y.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);

        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的坐标";
        programBL.strInitValue = labObj.z.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);

        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的傾斜角度";
        programBL.strInitValue = labObj.rx.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);

        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的傾斜角度";
        programBL.strInitValue = labObj.ry.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);

        programBL = new LabProgram.BL();
        programBL.name = labObj.showName + "的傾斜角度";
        programBL.strInitValue = labObj.rz.ToString();
        programBL.strValue = programBL.strInitValue;
        programBL.strType = "";
        programBL.strNote = "";
        LabProgram.BLs.Add(programBL);
    }
    #endregion

    #region Update AND FanSheLit() ()
    void Update()
    {
        // Copies the transform into x0..rz0 before clamping, so the record follows any drag made
        // since the last frame.
        DealObjDatasInUpdate_RuningAndPause();

        if (!UnityEngine.Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (UnityEngine.Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The beam is rebuilt every frame from the current pose of dianTongRay, so moving the
        // object moves the whole path at once.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
        // Layer 2 and the object's own named layer are excluded from the raycast, so the beam does
        // not stop on them.
        mask = (1 << 2) | (1 << LayerMask.NameToLayer("_ShouDianTong_blue_S"));

        // The placed-spot count restarts every frame, before the ray is cast. FanSheLit recounts
        // it from zero.
        NamNumber = 0;

        // Only a first hit on "_StartPoint" produces spots. A hit named "_ShouDianTong_blue_S"
        // also calls FanSheLit, but its first pass skips anything not named "_StartPoint", so the
        // loop ends with no spot.
        if (Physics.Raycast(ray, out hit, 1000f, ~mask))
        {
            if (hit.collider.name == "_StartPoint" || hit.collider.name == "_ShouDianTong_blue_S")
            {
                FanSheLit();
            }
        }

        // Remembers the largest spot count reached, so spots from longer paths in earlier frames
        // can be found and removed.
        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        }

        // Destroys slots from NamNumber up to the remembered maximum. Example: with 3 spots before
        // and 1 now, NamNymberEnd is 3, so iCount takes 3 then 2, destroying indices 2 and 1 and
        // keeping index 0.
        for (int iCount = NamNymberEnd; iCount > NamNumber; iCount--)
        {
            Destroy(SportLit[iCount - 1]);
        }
    }
   
    /// <summary>
    /// Follows the beam from the hit Update already found. Each pass reflects the direction about
    /// the hit normal, moves the ray to the hit point, and places or reuses a spot light there.
    /// Each spot's intensity and cone angle come from the previous spot's values and the running
    /// Distance.
    /// </summary>
    public void FanSheLit()
    {
        nReflections = 1;

        // nReflections grows only after a bounce succeeds, and `continue` skips that growth. The
        // loop therefore runs while each new ray hits a "_StartPoint" collider and stops at the
        // first miss, or after 200 passes when two mirrors face each other.
        for (int iCount = 0; iCount < nReflections && iCount < 200; iCount++)
        {
            // Grows the array by one slot whenever the next index is past its end.
            if (SportLit == null || SportLit.Length <= NamNumber)
                System.Array.Resize(ref SportLit, NamNumber + 1);

            if (iCount != 0)
            {
                // Casts the ray built on the previous pass. A miss, or a hit on anything but
                // "_StartPoint", leaves nReflections unchanged, so the loop ends.
                if (!Physics.Raycast(ray, out hit, 1000f, ~mask) || hit.collider.name != "_StartPoint")
                    continue;

                // Averages the previous Distance with the new segment length. Example: first
                // segment 4 gives Distance 2; a second segment of 6 gives (2+6)/2 = 4.
                Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2f;

                print(Distance);

                // Reflection: angle is the incidence angle measured from the surface. Rotating
                // toward the normal by twice that angle mirrors the direction. Example: hitting
                // head-on gives 180-90 = 90, a 180° turn; at 45° incidence the angle is 135-90 =
                // 45, a 90° turn.
                angle = Vector3.Angle(inDirection, hit.normal) - 90f;
                inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2.0f * angle * Mathf.Deg2Rad, 0.0f);
                Ray_star = hit.point;
                Hit_Point = hit.point;

                ray = new Ray(Ray_star, inDirection);

                // Reuses a spot with the expected name if one exists, so spots persist between
                // frames instead of being recreated.
                SportLit[NamNumber] = GameObject.Find(gameObject.name + "_ShouDianTong_blue_S" + NamNumber);
                if (SportLit[NamNumber] == null)
                {
                    SportLit[NamNumber] = Instantiate(Resources.Load("_ShouDianTong_blue_S")) as GameObject;
                    SportLit[NamNumber].name = gameObject.name + "_ShouDianTong_blue_S" + NamNumber;
                }

                SportLit[NamNumber].transform.position = Ray_star;
                SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
                SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                // NamNumber is at least 1 here, because a bounce pass only runs after the first
                // pass placed a spot. Example: with Distance 4, the spot is 4 dimmer than the
                // previous one and its cone is 120° wider.
                SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30f;
            }
            else
            {
                if (hit.collider.name != "_StartPoint")
                    continue;

                // The first Distance is half the source-to-hit length. Example: a hit 4 units away
                // gives 2.
                Distance = Vector3.Distance(dianTongRay.transform.position, hit.point)/2f;

                // The incoming direction is taken from source to hit point, not from the ray, then
                // reflected as in the bounce branch.
                Vector3 temp = hit.point - dianTongRay.transform.position;

                angle = Vector3.Angle(temp, hit.normal) - 90f;
                inDirection = Vector3.RotateTowards(temp, hit.normal, 2.0f * angle * Mathf.Deg2Rad, 0.0f);
                Ray_star = hit.point;
                Hit_Point = hit.point;

                ray = new Ray(Ray_star, inDirection);

                SportLit[NamNumber] = GameObject.Find(gameObject.name + "_ShouDianTong_blue_S" + NamNumber);
                if (SportLit[NamNumber] == null)
                {
                    SportLit[NamNumber] = Instantiate(Resources.Load("_ShouDianTong_blue_S")) as GameObject;
                    SportLit[NamNumber].name = gameObject.name + "_ShouDianTong_blue_S" + NamNumber;
                }

                SportLit[NamNumber].transform.position = Ray_star;
                SportLit[NamNumber].transform.LookAt(ray.GetPoint(1f));
                SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                // Example: with Distance 2, intensity is beamLight's minus 2, and the cone is
                // beamLight's plus 2 + 60 degrees.
                SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30f;
            }

            // Reached only after a spot is placed. Raising nReflections allows one more pass for
            // the next bounce.
            NamNumber++;
            nReflections++;
        }
    }
    #endregion

    #region PreparObjDatasForRun () ()
    /// <summary>
    /// Pushes the stored start pose, scale and colour onto the scene object. It runs from Start and
    /// again after the property panel is applied.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        MeshRenderer r = DengPao.GetComponent<MeshRenderer>();
        r.material.color = labObj.colorDates[0];

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        beamLight.color = labObj.colorDates[0];

        MeshRenderer s = GuangZhu.GetComponent<MeshRenderer>();
        s.material.color = labObj.colorDates[0];

        // Intensity scales with the colour's alpha. Example: alpha 1 gives 8, alpha 0.5 gives 4.
        beamLight.intensity = labObj.colorDates[0].a * 8f;

    }
    #endregion

    #region DealObjDatasInUpdate_RuningAndPause () ()
    /// <summary>
    /// Runs each frame, both while running and while paused, so x0..rz0 hold the live pose that
    /// SetPropertyPanel shows.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    #endregion    
    
    #region ShowSetProperty()
    /// <summary>
    /// Builds the property panel rows in a fixed order. ApplyPropertyPanel reads them back by
    /// index, so adding, removing or reordering rows here means changing the indices there.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        PropertySet ps = null;

        ps = new PropertySet();
        ps.strName = ""; ps.strCenter = ""; ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "标签"; ps.strType = ""; ps.strProperty = labObj.showName; ps.strPlaceholder = "";
        ps.strEnd = "";
        ps.isNameOrder = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "颜色"; ps.strType = "color"; ps.strEnd = "";
        ps.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ps);

        // Five blank rows at indices 3 to 7; together with the heading row at 8,
        // ApplyPropertyPanel skips them with i += 6.
        for (int k = 0; k < 5; k++)
        {
            ps = new PropertySet();
            ps.strType = "";
            Lab3D.propertySets.Add(ps);
        }

        ps = new PropertySet();
        ps.strName = ""; ps.strCenter = "x轴光束方向"; ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows the
        // rounded value. x is limited to -1..1 inclusive, y to 0..1 and z to -0.75..0.75.
        ps.strName = "x"; ps.strType = "number"; ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.strEnd = ""; ps.strPlaceholder = ""; 
        ps.dmin = -1; ps.dmax = 1; ps.isdMinMax = true;ps.isStrCannotEmpty = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "y"; ps.strType = "number"; ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.strEnd = ""; ps.strPlaceholder = ""; 
        ps.dmin = 0; ps.dmax = 1;
        ps.isdMinMax = true; ps.isStrCannotEmpty = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "z"; ps.strType = "number"; ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.strEnd = ""; ps.strPlaceholder = ""; 
        ps.dmin = -0.75; ps.dmax = 0.75;
        ps.isdMinMax = true; ps.isStrCannotEmpty = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = ""; ps.strCenter = "光束发射方向(度)"; ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        // Rotations accept -360..360 inclusive, although the suffix text shows 0~360.
        ps.strName = "绕x轴旋转°"; ps.strType = "number"; ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.dmin = -360; ps.dmax = 360;
        ps.isdMinMax = true; ps.isStrCannotEmpty = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;
        ps.strEnd = "(0~360度)";
        ps.strPlaceholder = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "绕y轴旋转°"; ps.isStrCannotEmpty = true; ps.strType = "number";ps.strEnd = "(0~360度)";ps.dmin = -360;ps.dmax = 360; ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

        ps.isdMinMax = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "绕z轴旋转°"; ps.strType = "number"; ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.dmin = -360; ps.dmax = 360;
        ps.strEnd = "(0~360度)"; ps.strPlaceholder = "";
        ps.isdMinMax = true; ps.isStrCannotEmpty = true;
        ps.isdminInclude = true; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        // Panel size is 450 by 256, with 200 of content height.
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200f;

        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;
    }
    #endregion

    #region ApplyPropertyPanel()
    /// <summary>
    /// Reads the panel rows by position: label at 1, colour at 2, x/y/z at 9 to 11, and rotations
    /// at 13 to 15, after the heading row at 12. It then re-applies the record through
    /// PreparObjDatasForRun, which moves and recolours the object.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;

        i++; // 画线

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

        i += 6;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++; // 画线

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        PreparObjDatasForRun();
    }
    #endregion
}

/// <summary>
/// 手电筒的对象类型
/// </summary>
public static class TYPE
{
    /// <summary>
    /// Type tag that Awake stores in labObj.type for this beam object.
    /// </summary>
    public const string BEAM = "BEAM";
}
