/*
 * Simulates a two-pan balance in the lab scene. Awake registers drag controls for the whole object
 * and for the three sliders luoMuLeft, luoMuRight and youMa, and builds a LabObject with two
 * install links at the pan centres and four saved floats; Start restores the transforms from those
 * floats. Update sums the masses of objects linked to each pan, adds the slider terms to the right
 * side and places the beam and pans from angleS, while FixedUpdate moves angleS toward balance.
 * massLeft/massRight pass from Update to FixedUpdate, and angleS passes back. LateUpdate applies
 * drag constraints and writes the slider positions and angleS into floatDates so they persist.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TuoPanTianPing_S : MonoBehaviour
{
    /// <summary>
    /// The object carrying this component; it is renamed in Awake and is the same object as
    /// labObj.gmeObj.
    /// </summary>
    private GameObject gmeObjMain;       //物体
    private GameObject hengLiang;        
    private GameObject luoMuLeft;
    private GameObject luoMuRight;
    private GameObject tuoPanLeft;
    private GameObject panXinLeft;
    private GameObject tuoPanRight;
    private GameObject panXinRight;
    private GameObject youMa;
    private GameObject diZuo;
    private GameObject gmeNieZi;
    private LabObject labObj;
    
    /// <summary>
    /// Recomputed from scratch in every Update and read by FixedUpdate, so they lag one frame
    /// behind the links.
    /// </summary>
    private float massLeft;
    private float massRight;
    
    /// <summary>
    /// anglePH is the target tilt in degrees, angleS the current tilt (clamped to ±6), angleV its
    /// rate and angleF the acceleration term used to change angleV.
    /// </summary>
    private float anglePH;// angle p H
    private float angleF;// angle force
    private float angleV;// angle v
    private float angleS;// angle speed

    void Awake()
    {
        Lab3D.TranslateControl tc;
        Lab3D.LinkByProperty lbp;
           
        gmeObjMain = transform.gameObject;
        // The counter increments on each Awake, so every balance gets a distinct name; labObj.name
        // copies it below.
        gmeObjMain.name = "mDT" + Lab3D.ObjNameNO++;

        //天平整体的开窗
        tc = new Lab3D.TranslateControl();
        tc.gameObject = base.gameObject;
        tc.type = 1;                    //1、开窗左右移动
        tc.isCheckMinMax = true;
        // The bounds are inset 0.15 in x and 0.05 in z from the desktop bounds.
        tc.min = new Vector3(Lab3D.labScene.desktopMin.x + 0.15f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.05f);
        tc.max = new Vector3(Lab3D.labScene.desktopMax.x - 0.15f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.05f);
        // 先设置，开窗之用
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90f, 0, 0);

        // Update later finds this entry by comparing gameObject and changes its rotate.
        Lab3D.tranCtrls.Add(tc);

        //**************************************************************
        // 横梁
        hengLiang = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_HengLiang"); 
        // 第一划码胡游码
        luoMuLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_LouMu_L");     

        //--------------------------------------------
        tc = new Lab3D.TranslateControl();
        tc.gameObject = luoMuLeft;
        tc.type = 3;            //0、边界内可移动，1、开窗左右移动，2、开窗斜向移动，3、可达边界内
        tc.isCheckMinMax = false;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90f, 0, 0f);
        // The default x of -0.115 stored in floatDates[0] lies inside this range from -0.123 to
        // -0.109.
        tc.lineBegin = new Vector3(-0.123f, 0f, 0f);
        tc.lineEnd = new Vector3(-0.109f, 0f, 0f);

        Lab3D.tranCtrls.Add(tc);

        // 第二划码胡游码
        luoMuRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_LuoMu_R");

        //--------------------------------------------
        tc = new Lab3D.TranslateControl();
        tc.gameObject = luoMuRight;
        tc.type = 3;            //0、边界内可移动，1、开窗左右移动，2、开窗斜向移动，3、可达边界内
        tc.isCheckMinMax = false;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90f, 0, 0f);
        // The default x of 0.115 in floatDates[1] lies inside this range from 0.109 to 0.123.
        tc.lineBegin = new Vector3(0.109f, 0f, 0f);
        tc.lineEnd = new Vector3(0.123f, 0f, 0f);

        Lab3D.tranCtrls.Add(tc);

        // 螺母及调节、附件
        gmeNieZi = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_Part_057");
        // 游码
        youMa = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_YouMa");

        //游码的XYZ边界比例设置
        //--------------------------------------------
        tc = new Lab3D.TranslateControl();
        tc.gameObject = youMa;
        tc.type = 3;            //0、边界内可移动，1、开窗左右移动，2、开窗斜向移动，3、可达边界内
        tc.isCheckMinMax = false;
        //开窗由于游码没刚体，无法使用SetInitFixPosition设置，所以先设置
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90f, 0, 0f);
        // The x span is 0.0848 - (-0.0645) = 0.1493, the divisor Update uses for the youMa mass
        // term. The y and z values match the ones Start writes.
        tc.lineBegin = new Vector3(-0.0645f, -0.0021f, -0.0288f);
        tc.lineEnd = new Vector3(0.0848f, -0.0021f, -0.0288f);

        Lab3D.tranCtrls.Add(tc);

        // 底座、立柱
        diZuo = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_Part_077new");
        // 左托盘
        tuoPanLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_TuoPan_L");
        panXinLeft = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_PanXin_L");
        // 右托盘
        tuoPanRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_TuoPan_R");
        panXinRight = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "_PanXin_R");

        //**************************************************************
        // labObj START
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;//物体名称
        labObj.parentName = string.Empty;
        labObj.prefabName = "_TuoPan_2019";//预设对应的prefab
        labObj.type = "各类质量天平";//类型名称

        labObj.position0 = transform.position;//物体位置
        labObj.eulerAngles0 = transform.eulerAngles;//物体的欧拉角度eulerAngles
        labObj.scale0 = transform.localScale;//物体的比例

        labObj.isCastShadows = false;
        labObj.isRigidbody = false;//没有刚体
        labObj.isUseGravity = false;
        labObj.isKinematic = true;

        // LateUpdate switches limitPZType between 1 and 2 depending on whether a YouMa link
        // exists.
        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2; //定义是左下顶点采样

        labObj.limitMinPosition = new Vector3(-0.6f, 0, -0.35f);//位置ZhuangTai的XYZ坐标最小值
        labObj.limitMaxPosition = new Vector3(0.6f, 0, 0.35f);//ZhuangTai的XYZ坐标最大值

        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        // End labObj ********************************************

        //连接Property H指令
        //确定拉线位置，都是相对大物体Transform计算的
        lbp = new Lab3D.LinkByProperty();
        // The order matters: this left-pan property must be index 0 and the right one index 1,
        // because UpdateLinkByPropertys writes by index. Update matches linkNameSW to pick the
        // side.
        lbp.linkType = "Installed";//连接类型安装
        lbp.linkNameSW = "_PanXin_L";//自动连接前面是否是以此字符开头
        lbp.maxLinkCount = 30;       //最多须连接Count物体
        lbp.rangeMin = new Vector3(-0.05f, -0.03f, -0.05f);       //最小连线装位置
        lbp.rangeMax = new Vector3(0.05f, 0.01f, 0.05f);        //最大连线安装位置

        labObj.linkByPropertys.Add(lbp);

        lbp = new Lab3D.LinkByProperty();
        lbp.linkType = "Installed";//连接类型安装
        lbp.linkNameSW = "_PanXin_R";//自动连接前面是否是以此字符开头
        lbp.maxLinkCount = 30;       //最多须连接Count物体
        lbp.rangeMin = new Vector3(-0.05f, -0.03f, -0.05f);       //最小连线装位置
        lbp.rangeMax = new Vector3(0.05f, 0.01f, 0.05f);        //最大连线安装位置

        labObj.linkByPropertys.Add(lbp);

        Lab3D.AddTCBoxA(labObj, "各类质量天平");//添加一个TranslateControl对象

        // The index order is fixed: Start reads and LateUpdate writes 0 left slider, 1 right
        // slider, 2 youMa x, 3 angleS. Update subtracts these same defaults, so each slider at its
        // default adds zero mass.
        labObj.floatDates.Add(-0.115f);  //luoMuLeft.transform.localPosition.x
        labObj.floatDates.Add(0.115f);   //luoMuRight.transform.localPosition.x
        labObj.floatDates.Add(-0.0645f); //youMa.transform.localPosition.x
        labObj.floatDates.Add(0);        //angleS

        labObj.isMenuEnable = true;//是否有菜单菜单使能
        //下面这一段一定要添加，否则菜单对象LabMenu默认会是空，即Null
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.strMenu[0] = "天平称量";
        // The menu arrays are sized to iCount, which is 1.
        labObj.labMenu.iMenuState = new int[1];
        //1为显示菜单且菜单可用，2为隐藏菜单
        labObj.labMenu.iMenuState[0] = 2;

        Lab3D.labObjs.Add(labObj);

        // Start overwrites angleS from floatDates[3]. With zero masses and zero angles,
        // FixedUpdate returns early until something changes.
        anglePH = 0;
        angleF = 0;
        angleV = 0;
        angleS = 0;
    }

    void Start()
    {
        // The part stays hidden and scaled almost to zero until Update sees youMa being dragged.
        gmeNieZi.SetActive(false);
        gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);

        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes eulerAngles0 absolute rather than added to the
        // prefab rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.gmeObj.GetComponent<Rigidbody>()!= null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The y and z of youMa are fixed to the values used for its line, so only x comes from
        // saved state.
        luoMuLeft.transform.localPosition = new Vector3(labObj.floatDates[0], 0, 0);
        luoMuRight.transform.localPosition = new Vector3(labObj.floatDates[1], 0, 0);
        youMa.transform.localPosition = new Vector3(labObj.floatDates[2], -0.0021f, -0.0288f);

        hengLiang.transform.localEulerAngles = new Vector3(0, 0, labObj.floatDates[3]);
        // The final beam rotation is floatDates[3] degrees about z, and angleS is synced so
        // FixedUpdate continues from the restored tilt.
        hengLiang.transform.localRotation =  Quaternion.identity;
        hengLiang.transform.Rotate(new Vector3(0, 0, labObj.floatDates[3]));
        angleS = labObj.floatDates[3];

        // Pans sit ±0.0943 along the rotated beam; 0.017453292 converts degrees to radians. At 6°,
        // left offset ≈ (-0.0938, -0.0099). localEulerAngles.z reports -6° as 354°, which gives
        // the same cos and sin.
        tuoPanLeft.transform.localPosition = hengLiang.transform.localPosition 
            + new Vector3(-0.0943f * Mathf.Cos(0.017453292f * hengLiang.transform.localEulerAngles.z) 
                , -0.0943f * Mathf.Sin(0.017453292f * hengLiang.transform.localEulerAngles.z)
                , 0);
        tuoPanLeft.transform.localRotation = Quaternion.identity;
        // Pan centres are placed in world y above the tray; Update uses 0.021 instead of 0.023.
        panXinLeft.transform.position = tuoPanLeft.transform.position + new Vector3(0, 0.023f, 0);

        tuoPanRight.transform.localPosition = hengLiang.transform.localPosition 
            + new Vector3(0.0943f * Mathf.Cos(0.017453292f * hengLiang.transform.localEulerAngles.z)
                , 0.0943f * Mathf.Sin(0.017453292f * hengLiang.transform.localEulerAngles.z)
                , 0);
        tuoPanRight.transform.localRotation = Quaternion.identity;
        panXinRight.transform.position = tuoPanRight.transform.position + new Vector3(-0.002f, 0.023f, 0);

        // Pushes link positions once so they are valid before the first LateUpdate.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    void FixedUpdate()
    {
        // Settled state means the target is reached, the masses match and the swing has almost
        // stopped; integration then stops.
        if (Mathf.Abs(anglePH - angleS) < 0.001)
        {
            if (Mathf.Abs(massLeft - massRight) < 0.00001)
            {
                if (Mathf.Abs(angleV) < 0.01)
                {
                    return;
                }
            }
        }

        // One degree per 0.001 of mass difference: massLeft - massRight = 0.003 gives anglePH = 3,
        // so the heavier left side drives angleS positive, lowering the left pan.
        anglePH = (massLeft - massRight) / 0.001f;

        // This is a spring toward the target plus the raw mass term, with damping -angleV/6. For a
        // diff of 0.003, angleS 0 and angleV 0: angleF = 0.3 + 1.5 = 1.8.
        angleF = (massLeft - massRight) / 0.01f + (anglePH -  angleS )/ 2 - angleV/6;

        // With fixedDeltaTime 0.02 each factor is 0.4: angleV becomes 0.72, then angleS grows by
        // 0.288 in that step.
        angleV += angleF / 5 * Time.fixedDeltaTime * 100;
        angleS += angleV / 5 * Time.fixedDeltaTime * 100;
        // Hitting the ±6° stop zeroes the speed, so the beam does not bounce off the limit.
        if (angleS > 6)
        {
            angleS = 6;
            angleV = 0;
        }
        else if(angleS < -6)
        {
            angleS = -6;
            angleV = 0;
        }
    }

    void LateUpdate()
    {
        Lab3D.LinkedTo o;

        // 拖动中
        if (base.gameObject.layer == LayerMask.NameToLayer("Moveable3D") && Lab3D.mouseState == 1)
        {
            // With a YouMa link, z is pinned to the linked object's z and becomes the minimum z.
            // Otherwise the minimum is restored to the desktop edge plus 0.055 with limitPZType 2.
            o = Lab3D.FindLinkedToByType(labObj, "YouMa");
            if (o != null)
            {
                labObj.limitPZType = 1;

                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y,
                    Lab3D.FindLabObjectByGuid(o.guid).gmeObj.transform.position.z);

                base.gameObject.transform.position = new Vector3(
                    base.gameObject.transform.position.x,
                    base.gameObject.transform.position.y,
                    Lab3D.FindLabObjectByGuid(o.guid).gmeObj.transform.position.z);
            }
            else
            {
                labObj.limitPZType = 2;

                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
            }

            // While dragging, gravity is off and all velocity is cleared so the body does not
            // drift under the cursor.
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            o = Lab3D.FindLinkedToByType(labObj, "YouMa");
            if (o != null)
            {
                labObj.limitPZType = 1;

                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y,
                    Lab3D.FindLabObjectByGuid(o.guid).gmeObj.transform.position.z);

                base.gameObject.transform.position = new Vector3(
                    base.gameObject.transform.position.x,
                    base.gameObject.transform.position.y,
                    Lab3D.FindLabObjectByGuid(o.guid).gmeObj.transform.position.z);
            }
            else
            {
                labObj.limitPZType = 2;

                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.058f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.055f);
            }

            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // When not dragging, the gravity setting is restored and only the vertical
                // velocity is kept.
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;

                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Order: refresh own link positions, let Lab3D update the links, snap to linked objects,
        // record state, then refresh again so the positions reflect any snap made by
        // UpdateTransFormForLink.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        //螺母、游码X坐标及横梁角度
        labObj.floatDates[0] = luoMuLeft.transform.localPosition.x;
        labObj.floatDates[1] = luoMuRight.transform.localPosition.x;
        labObj.floatDates[2] = youMa.transform.localPosition.x;
        labObj.floatDates[3] = angleS;

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    void Update()
    { 
        // Every TranslateControl registered for this object gets rotate (90,0,0) while a YouMa
        // link exists and zero otherwise.
        Lab3D.LinkedTo o = Lab3D.FindLinkedToByType(labObj, "YouMa");
        if (o != null)
        {
            foreach (Lab3D.TranslateControl item in Lab3D.tranCtrls)
            {
                if (item.gameObject == base.gameObject)
                {
                    item.rotate = new Vector3(90f, 0, 0);
                }
            }
        }
        else
        {
            foreach (Lab3D.TranslateControl item in Lab3D.tranCtrls)
            {
                if (item.gameObject == base.gameObject)
                {
                    item.rotate = new Vector3(0, 0, 0);
                }
            }
        }

        // The component checks for a Rigidbody each time. While dragged it is put to sleep with
        // velocity cleared; otherwise it is woken with horizontal velocity removed.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Moveable3D") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        // 拖动游码时显示镊子
        if (youMa.layer == LayerMask.NameToLayer("Moveable3D") && Lab3D.mouseState == 1)
        {
            gmeNieZi.SetActive(true);
            gmeNieZi.transform.localScale = new Vector3(0.3030303f, 0.3030303f, 0.3030303f);
        }
        else
        {
            gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            gmeNieZi.SetActive(false);
        }

        // Each LinkedBy whose linkNameSW names a pan adds the mass of the object found by its guid
        // to that side; other links are ignored.
        massRight = 0;
        massLeft = 0;
        foreach (Lab3D.LinkedBy item in labObj.linkedBys)
        {
            if (item.linkNameSW == "_PanXin_L")
            {
                massLeft += Lab3D.FindLabObjectByGuid(item.linkByGuid).mass;

            }
            else if (item.linkNameSW == "_PanXin_R")
            {
                massRight += Lab3D.FindLabObjectByGuid(item.linkByGuid).mass;
            }

        }
        // Slider terms all go to the right side and are zero at defaults. The left slider at
        // -0.123 adds (-0.008/0.007)·0.002 ≈ -0.00229. youMa at 0.0848 adds the full 0.01, and at
        // its midpoint 0.005.
        massRight += (labObj.floatDates[0] + 0.115f) / 0.007f * 0.002f;
        massRight += (labObj.floatDates[1] - 0.115f) / 0.007f * 0.002f;
        massRight += (labObj.floatDates[2] + 0.0645f) / 0.1493f * 0.01f;

        // This is the same settled test as FixedUpdate, using the masses just computed; it skips
        // repositioning when nothing would change.
        if (Mathf.Abs(anglePH - angleS) < 0.001)
        {
            if (Mathf.Abs(massLeft - massRight) < 0.00001)
            {
                if (Mathf.Abs(angleV) < 0.01)
                {
                    return;
                }
            }
        }

        // The beam position is fixed and its rotation is rebuilt from identity so angleS is
        // applied as an absolute angle.
        hengLiang.transform.localPosition = new Vector3(0, 0.1035f, 0f) ;
        hengLiang.transform.localRotation = Quaternion.identity;
        hengLiang.transform.Rotate(0, 0, angleS);

        // Uses the same pan placement as Start, but the pan centres sit 0.021 above the trays, and
        // the right one is shifted -0.002 in x.
        tuoPanLeft.transform.localPosition = hengLiang.transform.localPosition
           + new Vector3(-0.0943f * Mathf.Cos(0.017453292f * hengLiang.transform.localEulerAngles.z)
               , -0.0943f * Mathf.Sin(0.017453292f * hengLiang.transform.localEulerAngles.z)
               , 0);
        tuoPanLeft.transform.localRotation = Quaternion.identity;
        panXinLeft.transform.position = tuoPanLeft.transform.position + new Vector3(0, 0.021f, 0);

        tuoPanRight.transform.localPosition = hengLiang.transform.localPosition
            + new Vector3(0.0943f * Mathf.Cos(0.017453292f * hengLiang.transform.localEulerAngles.z)
                , 0.0943f * Mathf.Sin(0.017453292f * hengLiang.transform.localEulerAngles.z)
                , 0);
        tuoPanRight.transform.localRotation = Quaternion.identity;
        panXinRight.transform.position = tuoPanRight.transform.position + new Vector3(-0.002f, 0.021f, 0);
    }



    public void UpdateLinkByPropertys()
    {
        // Index 0 is the left pan and index 1 the right, as added in Awake.
        labObj.linkByPropertys[0].position = panXinLeft.transform.position;
        labObj.linkByPropertys[1].position = panXinRight.transform.position;
    }
    public void UpdateLinkToPropertys()
    {
        // Needs at least one entry in labObj.linkToPropertys and keeps it at the balance's own
        // position.
        labObj.linkToPropertys[0].position = gmeObjMain.transform.position;
    }

    /// <summary>
    /// Does nothing while the balance is being dragged.
    /// </summary>
    public void UpdateTransFormForLink()
    {
        if (gmeObjMain.layer == LayerMask.NameToLayer("Moveable3D") && Lab3D.mouseState == 1)
        {
            return;
        }

        foreach (Lab3D.LinkedTo item in this.labObj.linkedTos)
        {
            // A non-YouMa link makes the body kinematic and moves it to the linked property plus
            // its offset. With several such links, the last one in the list wins.
            if (item.linkType != "YouMa")
            {
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                }

                labObj.gmeObj.transform.position = item.linkByProperty.position + item.relativePosition;

                continue;
            }

            // A YouMa link only aligns z with the linked object, and only when the balance is on
            // the Moveable3D layer or that link is its only one.
            if (labObj.gmeObj.layer == LayerMask.NameToLayer("Moveable3D") || labObj.linkedTos.Count == 1)
            {
                GameObject gmeObj = Lab3D.FindLabObjectByGuid(item.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(
                    labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeObj.transform.position.z);
            }
        }
    }
}
