/*
 * Holds the simulation's global state in one static class: the list of movable objects, the force
 * toggles, physical constants, field-line and vector display settings, scaling factors and time
 * counters. Init puts most of these back to their defaults. Save writes a fixed sequence of values
 * to a BinaryWriter, and Load reads the same sequence back, skipping the blocks that older file
 * versions lack. FindMovingObjectByGameObject maps a scene object to its LabObjectNewton entry.
 * Set_to_Prepar_Compute changes time and counter state and notifies objects, depending on
 * Lab3D.iPlayStation.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using System.Globalization;

//目前写的时候只能访问一个程序，换程序时需要重写一些参数
public static class NewtonCommon//可运动对象的信息
{
    /// <summary>
    /// Searched linearly by FindMovingObjectByGameObject and walked by index in
    /// Set_to_Prepar_Compute; Init does not clear it.
    /// </summary>
    public static List<LabObjectNewton> labObjNewtons = new List<LabObjectNewton>();

    /// <summary>
    /// These five flags are the first values Save writes and Load reads, in this order, so any new
    /// flag must be added to both methods at the same position.
    /// </summary>
    public static bool isG = true, isE, isM, isBump = true, isXDL;//模拟重力，电场力，磁场力，碰撞

    public static double dPauseTime = 0;//暂停维持的时间
    public static string strBackgroundType = string.Empty;//背景的标准形式
    public static Color colBackground = new Color(0.2f, 0.2f, 0.2f);//背景的颜色

    public static Vector3 vctG = new Vector3(0, -10, 0);// 三维世界重力 
    /// <summary>
    /// Init reassigns these constants with the same values, and Load only overwrites them for files
    /// of version 3.02 or later.
    /// </summary>
    public static double dG = 6.67 * 1e-11;//万有引力常量（牛秒量纲）
    public static double dK = 9 * 1e9;//静电力常量（牛秒量纲）
    public static double dC = 3 * 1e8;//光速
    public static double dQ = 1.6 * 1e-19;//元电荷
    public static double dMassDianZi = 9.1 * 1e-31;//电子的 质量
    public static double dMassZhiZi = 1.67 * 1e-27;//质子的 质量
    public static double dMassZhongZi = 1.67 * 1e-27;//中子的 质量

    public static float fTXXS_Min = 0.00000001f;//通用小数 的最小值
    /// <summary>
    /// The field-line settings are always written by Save but read by Load only for version 3.02 or
    /// later; Init does not reset any of them.
    /// </summary>
    public static Color colDCX = new Color(0.0f, 0.7f, 0.8f);//电场线设置-电场线 颜色
    public static float fDCX_Step = 0.05f;  //电场线设置- 
    public static int iDCX_Length = 200;//电场线设置 -电场线长度
    /// <summary>
    /// Stored as float radians, so π/6 is about 0.5236 and 2π is about 6.2832.
    /// </summary>
    public static float fFuYang_Step = (float)(Math.PI / 6);  //电磁场设置- 
    public static float fFangWei_Step = (float)( 2 * Math.PI); 
    public static bool isNeedRefreshDCX = true;//是否应该重新计算电场线，因为修改了参数
    public static bool isNeedRefreshDSM = true;//是否应该重新计算磁场线，为磁场线  预留

    public static int iNewState = -1;   //-1 最开始，还没加载，无法创建，2 停止状态、正向的快进指令 或是正常的时间运行、0 按钮，未定义、1粒子 ,3空闲
    /// <summary>
    /// Reset to 0 by Init and by Set_to_Prepar_Compute when iPlayStation is 0.
    /// </summary>
    public static int iFixedUpdateCount = 0;//用于追踪时间的变量  只在  Running 或  Fast 状态下变化
    public static int iFixedUpdateCount_Pause = 0; //暂停状态下，会不断增加 

    public static double dScale = 1;     //每米世界代表1米
    public static double dTimeScale = 1; //  实际时间1秒代表1秒

    public static double dFixedDeltaTime = 0.001;
    /// <summary>
    /// Set_to_Prepar_Compute derives this as dTimeScale squared divided by dScale, e.g. dScale 2
    /// and dTimeScale 3 give 9 / 2 = 4.5; Init resets it to 1.
    /// </summary>
    public static double dFDTime_TS = 1d;
    /// <summary>
    /// Derived as dScale / dTimeScale, so the same example gives 2 / 3 ≈ 0.667.
    /// </summary>
    public static double d_dScale_dTimeScale = 1;
    public static double dNewtonTimeNow = 0;//当前的时间
    public static double dNewtonTimePauseNow = 0;//当前的时间
    /// <summary>
    /// Set to 0 when a pre-run starts, and to dNewtonTimePauseNow when running resumes from state
    /// 2.
    /// </summary>
    public static double dNewtonTimeNow_Old_Update = 0;//当上次更新毁灭器时的时间

    /// <summary>
    /// Replaced with a new instance by Init and serialized in the middle of the Save/Load sequence,
    /// after dTimeScale.
    /// </summary>
    public static LabCoordinate3D labCoordinate3D = new LabCoordinate3D();

    public static double dVectorVScale = 0.1; //向量长度=数据量值  * 这个数
    public static double dVectorAScale = 0.1; //向量长度=数据量值  * 这个数
    public static double dVectorMVScale = 0.1; //向量长度=数据量值  * 这个数
    public static double dVectorFScale = 0.1; //向量长度=数据量值  * 这个数
                                               //小于 他的值，就不会被画出
    public static double dVectorDataVMin = 0f;//向量最小值
    /// <summary>
    /// Load reads the four minimum values only for version 3.03 or later, and keeps the current
    /// values for older files.
    /// </summary>
    public static double dVectorDataAMin = 0f;//向量最小值
    public static double dVectorDataMVMin = 0f;//向量最小值
    public static double dVectorDataFMin = 0f;//向量最小值

    public static Color colVectorV = new Color(0.95f, 0.95f, 0.95f);
    public static Color colVectorA = new Color(1.0f, 0.3f, 0.3f);
    public static Color colVectorMV = new Color(0.3f, 0.3f, 1.0f);
    public static Color colVectorF_HeLi = new Color(1.0f, 0.5f, 0.0f);
    public static Color colVectorF_TanHuang = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_SZGG = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_ZhiChi = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_MoCa = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_G = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_WYYL = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_DianChang = new Color(1.0f, 1.0f, 0.0f);
    public static Color colVectorF_LuoLunZi = new Color(1.0f, 1.0f, 0.0f);
    /// <summary>
    /// The field starts as orange (1, 0.75, 0), but Init sets it to (1, 1, 0), so its value depends
    /// on whether Init has run.
    /// </summary>
    public static Color colVectorF_ManMade = new Color(1.0f, 0.75f, 0.0f);

    public static DiscoveryNotes discoveryNotes = new DiscoveryNotes();

    //物体类型（iNewtonType）
    public static class objType
    {
        /// <summary>
        /// All four codes fall in the 100–144 range that Set_to_Prepar_Compute checks before
        /// sending messages to an object.
        /// </summary>
        public const int Sphere = 100;
        public const int Cube = 110;
        public const int Cuboid = 120;
        public const int Cylinder = 130;
    }

    //矢量类型：与Lab3D.USER_VECTOR_*_TYPE相同
    public static class sVectorType
    {
        /// <summary>
        /// Each constant copies a Lab3D string, so a vector type can be compared with the Lab3D
        /// values directly.
        /// </summary>
        public const string V_All = Lab3D.USER_VECTOR_V_TYPE;
        public const string V_x = Lab3D.USER_VECTOR_VX_TYPE;
        public const string V_y = Lab3D.USER_VECTOR_VY_TYPE;
        public const string V_z = Lab3D.USER_VECTOR_VZ_TYPE;
        public const string A_All = Lab3D.USER_VECTOR_A_TYPE;
        public const string A_x = Lab3D.USER_VECTOR_AX_TYPE;
        public const string A_y = Lab3D.USER_VECTOR_AY_TYPE;
        public const string A_z = Lab3D.USER_VECTOR_AZ_TYPE;
    }

    public static class sVectorFType
    {
        public const string F_HeLi = Lab3D.USER_VECTOR_HL_TYPE;
        public const string F_ZhongLi = Lab3D.USER_VECTOR_ZL_TYPE;
        public const string F_ZhiChiLi = Lab3D.USER_VECTOR_ZCL_TYPE;
        public const string F_MoCaLi = Lab3D.USER_VECTOR_MCL_TYPE;
        public const string F_DianChangLi = Lab3D.USER_VECTOR_DCL_TYPE;
        public const string F_LuoLunZiLi = Lab3D.USER_VECTOR_LLZ_TYPE;
        public const string F_TanHuangLi = Lab3D.USER_VECTOR_THTL_TYPE;
        public const string F_ShuZhiGuiGuiLi = Lab3D.USER_VECTOR_SZGGL_TYPE;
        public const string F_WaiYingYonLi = Lab3D.USER_VECTOR_WYYL_TYPE;
    }

    /// <summary>
    /// Set_to_Prepar_Compute sets this to 16 when it starts a pre-run from iPlayStation 0.
    /// </summary>
    public static int iNeedPreCompute = 1;//0 不需要预演， 1 需要预演 16 需要模拟16次 ，2传送带 0
    public static int iNeedPreComputeByApplyButton = 0;//0 正常 16 需要模拟16次 

    public static GameObject gmeCoordinate = null;
    public static GameObject gmeTrailRenderer = null;
    public static GameObject gmeTrailRendererAlwaysShow = null;

    /// <summary>
    /// Stores one FlashGo record for each animation, with its time window and the material values
    /// to apply.
    /// </summary>
    public static List<FlashGo> flashGos = new List<FlashGo>();


    public class FlashGo{//对动画的记录
        public GameObject gmeFlash = null;
        /// <summary>
        /// The existing comment names two forms, time and region; dStartTime and dEndTime give the
        /// window for the time form.
        /// </summary>
        public string strType;//两种形式，为 时间、区域
        public double dStartTime;//开始事件
        public double dEndTime;
        public Color color;
        public float fMetallic;//金属
        public float fSmoothness;//光滑度           
    }

    /// <summary>
    /// Restores toggles, constants, state, scales, vector limits and colors, and creates a new
    /// coordinate system and notes object. The object list, flash list, field-line settings, pause
    /// counters and time values are left unchanged.
    /// </summary>
    public static void Init()
    {
        isG = true;
        isE = false;
        isM = false;
        isBump = true;
        isXDL = false;
        dPauseTime = 0;
        strBackgroundType = string.Empty;
        colBackground = new Color(0.2f, 0.2f, 0.2f);
        vctG = new Vector3(0, -10, 0);
        dG = 6.67e-11;
        dK = 9e9;
        dC = 3e8;
        dQ = 1.6e-19;
        dMassDianZi = 9.1e-31;
        dMassZhiZi = 1.67e-27;
        dMassZhongZi = 1.67e-27;
        iNewState = -1;
        iFixedUpdateCount = 0;
        dScale = 1;
        dTimeScale = 1;
        dFDTime_TS = 1;
        d_dScale_dTimeScale = 1;
        NewtonCommon.labCoordinate3D= new LabCoordinate3D();
        NewtonCommon.discoveryNotes= new DiscoveryNotes();
        dVectorVScale = 0.1;
        dVectorAScale = 0.1;
        dVectorMVScale = 0.1;
        dVectorFScale = 0.1;
        dVectorDataVMin = 0;
        dVectorDataAMin = 0;
        dVectorDataMVMin = 0;
        dVectorDataFMin = 0;
        colVectorV = new Color(0.95f, 0.95f, 0.95f);
        colVectorA = new Color(1.0f, 0.3f, 0.3f);
        colVectorMV = new Color(0.3f, 0.3f, 1.0f);
        colVectorF_HeLi = new Color(1.0f, 0.5f, 0.0f);
        colVectorF_TanHuang = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_SZGG = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_ZhiChi = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_MoCa = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_G = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_WYYL = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_DianChang = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_LuoLunZi = new Color(1.0f, 1.0f, 0.0f);
        colVectorF_ManMade = new Color(1.0f, 1.0f, 0.0f);
    }

    /// <summary>
    /// The order of writes is the file format. Load must read back the same types in the same
    /// order, or every later value will be read from the wrong bytes. Every block is always
    /// written, including those that Load gates on version.
    /// </summary>
    public static void Save(BinaryWriter bw)
    {
        bw.Write(isG);
        bw.Write(isE);
        bw.Write(isM);
        bw.Write(isBump);
        bw.Write(isXDL);
        bw.Write(dPauseTime);
        bw.Write(strBackgroundType);
        Lab3D.SaveColor(bw, colBackground);

        Lab3D.SaveVector3(bw, vctG);
        bw.Write(dG);
        bw.Write(dK);
        bw.Write(dC);
        bw.Write(dQ);
        bw.Write(dMassDianZi);
        bw.Write(dMassZhiZi);
        bw.Write(dMassZhongZi);
        Lab3D.SaveColor(bw, colDCX);
        bw.Write(fDCX_Step);
        bw.Write(iDCX_Length);
        bw.Write(fFuYang_Step);
        bw.Write(fFangWei_Step);
        bw.Write(dScale);
        bw.Write(dTimeScale);

        labCoordinate3D.Save(bw);
        discoveryNotes.Save(bw);

        bw.Write(dVectorVScale);
        bw.Write(dVectorAScale);
        bw.Write(dVectorMVScale);
        bw.Write(dVectorFScale);
        bw.Write(dVectorDataVMin);
        bw.Write(dVectorDataAMin);
        bw.Write(dVectorDataMVMin);
        bw.Write(dVectorDataFMin);

        Lab3D.SaveColor(bw, colVectorV);
        Lab3D.SaveColor(bw, colVectorA);
        Lab3D.SaveColor(bw, colVectorMV);
        Lab3D.SaveColor(bw, colVectorF_HeLi);
        Lab3D.SaveColor(bw, colVectorF_TanHuang);
        Lab3D.SaveColor(bw, colVectorF_SZGG);
        Lab3D.SaveColor(bw, colVectorF_ZhiChi);
        Lab3D.SaveColor(bw, colVectorF_MoCa);
        Lab3D.SaveColor(bw, colVectorF_G);
        Lab3D.SaveColor(bw, colVectorF_WYYL);
        Lab3D.SaveColor(bw, colVectorF_DianChang);
        Lab3D.SaveColor(bw, colVectorF_LuoLunZi);
        Lab3D.SaveColor(bw, colVectorF_ManMade);
    }

    /// <summary>
    /// Reads the sequence written by Save. Lab3D.strNowFileVersion must already hold the version of
    /// the file being read, because it decides whether the two gated blocks are present in the
    /// stream.
    /// </summary>
    public static void Load(BinaryReader br)
    {
        isG = br.ReadBoolean();
        isE = br.ReadBoolean();
        isM = br.ReadBoolean();
        isBump = br.ReadBoolean();
        isXDL = br.ReadBoolean();
        dPauseTime = br.ReadDouble();
        strBackgroundType = br.ReadString();
        Lab3D.LoadColor(br, out colBackground);
        // The version is parsed with the invariant culture, so a string like "3.02" becomes 3.02f
        // under any locale; a version string that cannot be parsed makes float.Parse throw.
        if (float.Parse(Lab3D.strNowFileVersion, CultureInfo.InvariantCulture) >= 3.02f)
        {
            Lab3D.LoadVector3(br, out vctG);
            dG = br.ReadDouble();
            dK = br.ReadDouble();
            dC = br.ReadDouble();
            dQ = br.ReadDouble();
            dMassDianZi = br.ReadDouble();
            dMassZhiZi = br.ReadDouble();
            dMassZhongZi = br.ReadDouble();
            Lab3D.LoadColor(br, out colDCX);
            fDCX_Step = br.ReadSingle();
            iDCX_Length = br.ReadInt32();
            fFuYang_Step = br.ReadSingle();
            fFangWei_Step = br.ReadSingle();
        }
        // The scales follow the gated block directly, so in a pre-3.02 file they come right after
        // the background color.
        dScale = br.ReadDouble();
        dTimeScale = br.ReadDouble();

        labCoordinate3D.Load(br);
        discoveryNotes.Load(br);

        dVectorVScale = br.ReadDouble();
        dVectorAScale = br.ReadDouble();
        dVectorMVScale = br.ReadDouble();
        dVectorFScale = br.ReadDouble();
        // Files older than 3.03 go straight from the four scale values to the thirteen colors.
        if (float.Parse(Lab3D.strNowFileVersion, CultureInfo.InvariantCulture) >= 3.03f)
        {
            dVectorDataVMin = br.ReadDouble();
            dVectorDataAMin = br.ReadDouble();
            dVectorDataMVMin = br.ReadDouble();
            dVectorDataFMin = br.ReadDouble();
        }

        Lab3D.LoadColor(br, out colVectorV);
        Lab3D.LoadColor(br, out colVectorA);
        Lab3D.LoadColor(br, out colVectorMV);
        Lab3D.LoadColor(br, out colVectorF_HeLi);
        Lab3D.LoadColor(br, out colVectorF_TanHuang);
        Lab3D.LoadColor(br, out colVectorF_SZGG);
        Lab3D.LoadColor(br, out colVectorF_ZhiChi);
        Lab3D.LoadColor(br, out colVectorF_MoCa);
        Lab3D.LoadColor(br, out colVectorF_G);
        Lab3D.LoadColor(br, out colVectorF_WYYL);
        Lab3D.LoadColor(br, out colVectorF_DianChang);
        Lab3D.LoadColor(br, out colVectorF_LuoLunZi);
        Lab3D.LoadColor(br, out colVectorF_ManMade);
    }

    /// <summary>
    /// Returns the first entry whose gmeObj equals the argument under Unity's == for objects, or
    /// null if no entry matches.
    /// </summary>
    public static LabObjectNewton FindMovingObjectByGameObject(GameObject gmeObj)
    {
        foreach (LabObjectNewton i in NewtonCommon.labObjNewtons)
        {
            if (i.gmeObj == gmeObj)
            {
                return i;
            }
        }
        return null;
    }

    /// <summary>
    /// Only iPlayStation values 0 and 2 are handled; any other value leaves all state untouched.
    /// </summary>
    public static void Set_to_Prepar_Compute()
    {
        int i;
        if (Lab3D.iPlayStation == 0)
        {
            // From a stopped state, this restarts simulated time at zero and flags a 16-step
            // pre-computation.
            iNeedPreCompute = 16;
            // Both derived factors are recomputed here from the current dScale and dTimeScale, so
            // any later change to those scales only takes effect on the next call.
            dFDTime_TS = 1d / dScale * dTimeScale * dTimeScale;
            d_dScale_dTimeScale = dScale / dTimeScale;
            //重新归零成为预演状态
            dNewtonTimeNow = 0;
            dNewtonTimeNow_Old_Update = 0;
            iFixedUpdateCount = 0;

            // Records the real time at which the run starts and sets Unity's time scale back to 1.
            Lab3D.fTimeWhenRun = Time.time;
            Time.timeScale = 1;

            LabProgram.BLs[0].strValue =  "快进到恢复场景";

            for (i = 0; i < NewtonCommon.labObjNewtons.Count; i++)
            {
                //传送带不可见
                if (NewtonCommon.labObjNewtons[i].iNewtonType > 99 && NewtonCommon.labObjNewtons[i].iNewtonType < 145)
                {
                    NewtonCommon.labObjNewtons[i].gmeObj.SendMessage("SetInvisible");
                }
            }
        }
        else if (Lab3D.iPlayStation == 2)
        {
            // When resuming from state 2, this continues from the paused time rather than
            // resetting, and the label shows that time.
            dNewtonTimeNow_Old_Update = dNewtonTimePauseNow;
            Lab3D.fTimeWhenRun = Time.time;
            Time.timeScale = 1;
            LabProgram.BLs[0].strValue =  dNewtonTimePauseNow.ToString();

            for (i = 0; i < NewtonCommon.labObjNewtons.Count; i++)
            {
                if (NewtonCommon.labObjNewtons[i].iNewtonType > 99 && NewtonCommon.labObjNewtons[i].iNewtonType < 145)
                {
                    // Sent to the same 101–144 type range so those objects handle their trail
                    // renderers on resume.
                    NewtonCommon.labObjNewtons[i].gmeObj.SendMessage("ClearTrailRendererDelay");
                }
            }
        }
    }

}
