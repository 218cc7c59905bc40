/*
 * Holds one simulated Newton-lab object's physical, display and flash settings, and handles
 * saving, loading, copying and hit testing for them. InitNewtonObject seeds the start position
 * from the world position times NewtonCommon.dScale, zeroes the start rotation and velocities, and
 * registers the object once in the shared NewtonCommon.labObjNewtons list. SubSave and SubLoad
 * write and read mostly the 0-suffixed start values in one fixed order, so a field added to one
 * must go into the other at the same place. SubCopy clones the same settings from another object,
 * and IsInArea tests a world point against a shape chosen by iNewtonType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Globalization;
using System.Runtime.CompilerServices;
using Valve.VR;
using UnityEngine.UI;

public partial class LabObjectNewton : LabObject
{
    /// <summary>
    /// Its localScale gives the half-extents that IsInArea uses for types 110, 120, 301 and 302,
    /// measured in gmeObj's local space.
    /// </summary>
    public GameObject gmeBody;
    public Rigidbody rigidbody;
    public _MovingObject script_MovingObject;

    /// <summary>
    /// Selects the hit-test shape in IsInArea; for a value not listed there, every point counts as
    /// outside.
    /// </summary>
    public int iNewtonType;
    /// <summary>
    /// Written first by SubSave, so it must not be null: BinaryWriter.Write(string) throws on null,
    /// and the same holds for every string field saved here.
    /// </summary>
    public string strSubType;
    /// <summary>
    /// dMass0 is the value that is saved and copied; dMass itself is neither saved nor copied in
    /// this class.
    /// </summary>
    public double dMass;
    public double dMass0;
    public double dOthersMass;  //该物体对应斜面等物体的质量，是重力mg的一部分，比如做斜下抛运动的物体，质量是该物体质量或者物块质量，m=物块+物体质量
    public double dTiJi;
    public double dE;
    public double dE0;
    public double dTXXS;        //弹性形变因素：转动惯量
    public double dTXXS0;       //弹性形变因素：转动惯量
    public double dJFC;
    public double dJFC0;
    public double dDFC;
    public double dDFC0;
    public float dFC_Adjust;

    public bool isEnableCollision;
    public bool isModifyCollision;
    public bool isEnableTranslation_X;
    public bool isEnableTranslation_Y;
    public bool isEnableTranslation_Z;
    public bool isEnableRotate_X;
    public bool isEnableRotate_Y;
    public bool isEnableRotate_Z;

    public double dLength;    //弧面：在xz平面上长度；透镜：上下轴半径
    public double dWidth;     //弧面：在xz平面上宽度
    public double dHeight;    //弧面：在xz平面上高度
    public double dLength0;   //弧面：在xz平面上长度；透镜：上下轴半径
    public double dWidth0;    //弧面：在xz平面上宽度
    public double dHeight0;   //弧面：在xz平面上高度
    public double dLeftDeg0;  //透镜：左右两个球的角度
    public double dRightDeg0;
    public double dLeftDeg;
    public double dRightDeg;
    public double dR;        //实心球：半径，透镜：透镜直径一半
    public double dR0;       //实心球：半径，透镜：透镜直径一半

    public double x;          //当前x坐标
    public double x0;         //上次的x坐标
    public double x_pause;    //暂停的x坐标
    public double x_old;      //开始的x坐标
    public double y;
    public double y0;
    public double y_pause;
    public double y_old;
    public double z;
    public double z0;
    public double z_pause;
    public double z_old;

    public double pR0;        //上次极坐标半径
    public double pFYJ0;      //上次极坐标方位角
    public double pFWJ0;      //上次极坐标方位倾角
    public double pR;         //此次极坐标半径
    public double pFYJ;       //此次极坐标方位角
    public double pFWJ;       //此次极坐标方位倾角

    public double rx;
    public double rx0;
    public double rx_pause;
    public double rx_old;
    public double ry;
    public double ry0;
    public double ry_pause;
    public double ry_old;
    public double rz;
    public double rz0;
    public double rz_pause;
    public double rz_old;

    public string strWeiYiType;

    public double vx;
    public double vx0;
    public double vx_pause;
    public double vx_old;
    public double vx_old_mc;
    public double vy;
    public double vy0;
    public double vy_pause;
    public double vy_old;
    public double vy_old_mc;
    public double vz;
    public double vz0;
    public double vz_pause;
    public double vz_old;
    public double vz_old_mc;

    public double vR0;        //上次极坐标方向径矢
    public double vFYJ0;      //上次极坐标方位角
    public double vFWJ0;      //上次极坐标方位倾角
    public double vR;
    public double vFYJ;
    public double vFWJ;

    public double wx;
    public double wx0;
    public double wx_pause;
    public double wx_old;
    public double wy;
    public double wy0;
    public double wy_pause;
    public double wy_old;
    public double wz;
    public double wz0;
    public double wz_pause;
    public double wz_old;

    public string strSuDuType;

    public double fx;
    public double fy;
    public double fz;
    public double ax;
    public double ay;
    public double az;
    public double aR;
    public double aFYJ;
    public double aFWJ;

    public double mvx;      //动量
    public double mvy;
    public double mvz;
    public double mvx0;
    public double mvy0;
    public double mvz0;
    public double mvR;
    public double mvFYJ;
    public double mvFWJ;
    public double mvR0;      //上次极坐标方向径矢
    public double mvFYJ0;    //上次极坐标方位角
    public double mvFWJ0;    //上次极坐标方位倾角

    public double dEk;      //动能
    public double dEk0;
    public double dEp;      //势能
    public double dEp0;

    //图形显示参数
    public Color colObject;
    public float fMetallic;
    public float fSmoothness;
    public string strAlbedo;
    public string strNormalMap;
    public string strHeightMap;
    public float fHeightMapLevel;
    public Color colEmission;
    public float fEmissionLevel;

    public bool isShowTrack;
    public string strTrackType;
    public float fTrackWidth;
    public float fTrackTime;
    public Color colTrack;


    /// <summary>
    /// Searched by strType in GetVectorNewtonByType and saved as an Int32 count followed by each
    /// entry.
    /// </summary>
    public List<VectorNewton> vectorNewtons;    //矢量指示
    public TextNote textNoteShow;               //说明文字

    //频闪参数
    public bool isFlashEnable;
    public double dFlashStepTime;
    public double dRunFlashStepTime;
    public float fFlashAlpha;
    public float fFlashStayTime;
    public bool isShowFlashDot;
    /// <summary>
    /// Searched by GetVectorNewtonFlashByType and saved after textNoteShow, with its own count
    /// prefix.
    /// </summary>
    public List<VectorNewton> vectorNewtonsFlash;    //矢量指示
    public TextNote textNoteFlash;               //说明文字

    public Vector3 vctPositionForMouse;
    public Vector3 vctEularAnglesForMouse;

    /// <summary>
    /// Its localScale gives the half-extents for types 141 to 144 in IsInArea, measured in gmeObj's
    /// local space rather than its own.
    /// </summary>
    public GameObject gmeCubeForSelect;

    /// <summary>
    /// Each of these four lists is saved as an Int32 count followed by its entries, in the order
    /// dNewtonDatas0, dNewtonVector0, dNewtonDatas, dNewtonVector.
    /// </summary>
    public List<double> dNewtonDatas0 = new List<double>();
    public List<Vector3> dNewtonVector0 = new List<Vector3>();
    public List<double> dNewtonDatas = new List<double>();
    public List<Vector3> dNewtonVector = new List<Vector3>();

    /// <summary>
    /// Only these names are saved and copied; labObjLink1 and labObjLink2 are not touched by
    /// SubSave, SubLoad or SubCopy.
    /// </summary>
    public string strLink1;
    public string strLink2;
    public LabObjectNewton labObjLink1;
    public LabObjectNewton labObjLink2;
    public LabObjectNewton labObjHuaLun1;   //滑轮1
    public LabObjectNewton labObjHuaLun2;   //滑轮2

    //初始化牛顿物体
    public virtual void InitNewtonObject(GameObject gme)
    {
        // The start position is the world position converted by NewtonCommon.dScale; for example,
        // a world x of 2 with a dScale of 10 gives x0 = 20. Calling this after SubLoad replaces
        // the loaded start position, rotation and velocities.
        x0 = gme.transform.position.x * NewtonCommon.dScale;
        y0 = gme.transform.position.y * NewtonCommon.dScale;
        z0 = gme.transform.position.z * NewtonCommon.dScale;

        rx0 = 0;
        ry0 = 0;
        rz0 = 0;

        vx0 = 0;
        vy0 = 0;
        vz0 = 0;

        wx0 = 0;
        wy0 = 0;
        wz0 = 0;

        // The Contains check keeps a repeated call from adding the same object to the shared list
        // twice.
        if (!NewtonCommon.labObjNewtons.Contains(this)) NewtonCommon.labObjNewtons.Add(this);
    }

    /// <summary>
    /// Returns the first entry whose strType equals the argument with an ordinal, case-sensitive
    /// comparison, or null when none matches; later entries of the same type are never reached.
    /// </summary>
    public VectorNewton GetVectorNewtonByType(string strType)
    {
        foreach (var vector in vectorNewtons)
        {
            if (vector.strType == strType)
            {
                return vector;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetVectorNewtonByType, but over vectorNewtonsFlash.
    /// </summary>
    public VectorNewton GetVectorNewtonFlashByType(string strType)
    {
        foreach (var vector in vectorNewtonsFlash)
        {
            if (vector.strType == strType)
            {
                return vector;
            }
        }
        return null;
    }

    //记录属性变量到指定文件
    public override void SubSave(BinaryWriter bw)
    {
        //牛顿物体
        bw.Write(strSubType);
        // The order of these writes is the file format: SubLoad reads the same sequence, and any
        // reordering or insertion on one side shifts every later read.
        bw.Write(dMass0);
        bw.Write(dE0);
        bw.Write(dTXXS0);
        bw.Write(dJFC0);
        bw.Write(dDFC0);
        bw.Write(isEnableCollision);
        // isModifyCollision is always written, but SubLoad reads it back only when the file
        // version is at least 3.04.
        bw.Write(isModifyCollision);
        bw.Write(isEnableTranslation_X);
        bw.Write(isEnableTranslation_Y);
        bw.Write(isEnableTranslation_Z);
        bw.Write(isEnableRotate_X);
        bw.Write(isEnableRotate_Y);
        bw.Write(isEnableRotate_Z);
        bw.Write(dLength0);
        bw.Write(dWidth0);
        bw.Write(dHeight0);
        bw.Write(dLeftDeg0);
        bw.Write(dRightDeg0);
        bw.Write(dR0);
        // Only the start position and start rotation go to the file; current x, y, z and rx, ry,
        // rz do not.
        bw.Write(x0);
        bw.Write(y0);
        bw.Write(z0);
        bw.Write(pR0);
        bw.Write(pFYJ0);
        bw.Write(pFWJ0);
        bw.Write(rx0);
        bw.Write(ry0);
        bw.Write(rz0);
        bw.Write(strWeiYiType);
        bw.Write(vx0);
        bw.Write(vy0);
        bw.Write(vz0);
        bw.Write(vR0);
        bw.Write(vFYJ0);
        bw.Write(vFWJ0);
        bw.Write(wx0);
        bw.Write(wy0);
        bw.Write(wz0);
        bw.Write(strSuDuType);

        // Colors go through Lab3D.SaveColor, whose output must match what Lab3D.LoadColor reads in
        // SubLoad.
        Lab3D.SaveColor(bw, colObject);
        bw.Write(fMetallic);
        bw.Write(fSmoothness);
        bw.Write(strAlbedo);
        bw.Write(strNormalMap);
        bw.Write(strHeightMap);
        bw.Write(fHeightMapLevel);
        Lab3D.SaveColor(bw, colEmission);
        bw.Write(fEmissionLevel);
        bw.Write(isShowTrack);
        bw.Write(strTrackType);
        bw.Write(fTrackWidth);
        bw.Write(fTrackTime);
        Lab3D.SaveColor(bw, colTrack);

        bw.Write(isFlashEnable);
        bw.Write(dFlashStepTime);
        bw.Write(dRunFlashStepTime);
        bw.Write(fFlashAlpha);
        bw.Write(fFlashStayTime);
        bw.Write(isShowFlashDot);

        // The Int32 count tells SubLoad how many entries to read; textNoteShow follows the vectors
        // and must be non-null here.
        bw.Write(vectorNewtons.Count);
        for (int i = 0; i < vectorNewtons.Count; i++)
        {
            vectorNewtons[i].Save(bw);
        }
        textNoteShow.Save(bw);

        bw.Write(vectorNewtonsFlash.Count);
        for (int i = 0; i < vectorNewtonsFlash.Count; i++)
        {
            vectorNewtonsFlash[i].Save(bw);
        }
        textNoteFlash.Save(bw);

        bw.Write(dNewtonDatas0.Count);
        for (int i = 0; i < dNewtonDatas0.Count; i++)
        {
            bw.Write(dNewtonDatas0[i]);
        }
        bw.Write(dNewtonVector0.Count);
        for (int i = 0; i < dNewtonVector0.Count; i++)
        {
            Lab3D.SaveVector3(bw, dNewtonVector0[i]);
        }
        bw.Write(dNewtonDatas.Count);
        for (int i = 0; i < dNewtonDatas.Count; i++)
        {
            bw.Write(dNewtonDatas[i]);
        }
        bw.Write(dNewtonVector.Count);
        for (int i = 0; i < dNewtonVector.Count; i++)
        {
            Lab3D.SaveVector3(bw, dNewtonVector[i]);
        }

        // The link names close the record; the resolved labObjLink references are not written.
        bw.Write(strLink1);
        bw.Write(strLink2);
    }

    /// <summary>
    /// Reads fields in exactly the order SubSave writes them; a mismatch misaligns every later
    /// value instead of failing where it occurs, and a short stream throws EndOfStreamException.
    /// </summary>
    public override void SubLoad(BinaryReader br)    //读取文件内容到属性变量
    {
        int num, i;
        VectorNewton vectorNewton;
        Vector3 vct;

        //牛顿物体
        strSubType = br.ReadString();
        dMass0 = br.ReadDouble();
        dE0 = br.ReadDouble();
        dTXXS0 = br.ReadDouble();
        dJFC0 = br.ReadDouble();
        dDFC0 = br.ReadDouble();
        isEnableCollision = br.ReadBoolean();
        // The version string is parsed with the invariant culture, so "3.04" parses the same under
        // any locale and equals 3.04f. The string must be numeric or float.Parse throws. For older
        // files isModifyCollision is not in the stream and keeps its current value.
        if (float.Parse(Lab3D.strNowFileVersion, CultureInfo.InvariantCulture) >= 3.04f)
        {
            isModifyCollision = br.ReadBoolean();
        }
        isEnableTranslation_X = br.ReadBoolean();
        isEnableTranslation_Y = br.ReadBoolean();
        isEnableTranslation_Z = br.ReadBoolean();
        isEnableRotate_X = br.ReadBoolean();
        isEnableRotate_Y = br.ReadBoolean();
        isEnableRotate_Z = br.ReadBoolean();
        dLength0 = br.ReadDouble();
        dWidth0 = br.ReadDouble();
        dHeight0 = br.ReadDouble();
        dLeftDeg0 = br.ReadDouble();
        dRightDeg0 = br.ReadDouble();
        dR0 = br.ReadDouble();
        x0 = br.ReadDouble();
        y0 = br.ReadDouble();
        z0 = br.ReadDouble();
        pR0 = br.ReadDouble();
        pFYJ0 = br.ReadDouble();
        pFWJ0 = br.ReadDouble();
        rx0 = br.ReadDouble();
        ry0 = br.ReadDouble();
        rz0 = br.ReadDouble();
        strWeiYiType = br.ReadString();
        vx0 = br.ReadDouble();
        vy0 = br.ReadDouble();
        vz0 = br.ReadDouble();
        vR0 = br.ReadDouble();
        vFYJ0 = br.ReadDouble();
        vFWJ0 = br.ReadDouble();
        wx0 = br.ReadDouble();
        wy0 = br.ReadDouble();
        wz0 = br.ReadDouble();
        strSuDuType = br.ReadString();

        Lab3D.LoadColor(br, out colObject);
        fMetallic = br.ReadSingle();
        fSmoothness = br.ReadSingle();
        strAlbedo = br.ReadString();
        strNormalMap = br.ReadString();
        strHeightMap = br.ReadString();
        fHeightMapLevel = br.ReadSingle();
        Lab3D.LoadColor(br, out colEmission);
        fEmissionLevel = br.ReadSingle();
        isShowTrack = br.ReadBoolean();
        strTrackType = br.ReadString();
        fTrackWidth = br.ReadSingle();
        fTrackTime = br.ReadSingle();
        Lab3D.LoadColor(br, out colTrack);

        isFlashEnable = br.ReadBoolean();
        dFlashStepTime = br.ReadDouble();
        dRunFlashStepTime = br.ReadDouble();
        fFlashAlpha = br.ReadSingle();
        fFlashStayTime = br.ReadSingle();
        isShowFlashDot = br.ReadBoolean();

        // num comes from the file; a count of zero or less runs the loop zero times.
        num = br.ReadInt32();
        // Existing vectors are discarded and rebuilt, one per saved entry; each new VectorNewton
        // already has the one position slot that Load fills.
        vectorNewtons.Clear();
        for (i = 0; i < num; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Load(br);
            vectorNewtons.Add(vectorNewton);
        }
        // textNoteShow is filled in place, so it must exist before loading; textNoteFlash below
        // works the same way.
        textNoteShow.Load(br);

        num = br.ReadInt32();
        vectorNewtonsFlash.Clear();
        for (i = 0; i < num; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Load(br);
            vectorNewtonsFlash.Add(vectorNewton);
        }
        textNoteFlash.Load(br);

        num = br.ReadInt32();
        for (i = 0; i < num; i++)
        {
            dNewtonDatas0.Add(br.ReadDouble());
        }
        num = br.ReadInt32();
        for (i = 0; i < num; i++)
        {
            Lab3D.LoadVector3(br, out vct);
            dNewtonVector0.Add(vct);
        }
        num = br.ReadInt32();
        for (i = 0; i < num; i++)
        {
            dNewtonDatas.Add(br.ReadDouble());
        }
        num = br.ReadInt32();
        for (i = 0; i < num; i++)
        {
            Lab3D.LoadVector3(br, out vct);
            dNewtonVector.Add(vct);
        }

        strLink1 = br.ReadString();
        strLink2 = br.ReadString();
    }

    //将源物体属性值赋值到本物体
    public override void SubCopy(LabObject from)
    {
        //根据本来的物体类型进行拷贝
        int i, len;
        // from must be a LabObjectNewton: the as cast yields null otherwise, and the first member
        // access throws NullReferenceException.
        LabObjectNewton labNewtonFrom = from as LabObjectNewton;

        // Vectors are rebuilt as new VectorNewton instances, so later edits to this object's
        // vectors leave the source's entries unchanged.
        vectorNewtons.Clear();
        len = labNewtonFrom.vectorNewtons.Count;
        VectorNewton vectorNewton;
        for (i = 0; i < len; i++)
        {
            vectorNewton = new VectorNewton();
            vectorNewton.Copy(labNewtonFrom.vectorNewtons[i]);
            vectorNewtons.Add(vectorNewton);
        }

        // Copied into the existing note instead of sharing the source's instance.
        textNoteShow.Copy(labNewtonFrom.textNoteShow);

        // Vector3 is a struct, so these element-wise copies give independent values in separate
        // lists.
        dNewtonDatas.Clear();
        for (i = 0; i < labNewtonFrom.dNewtonDatas.Count; i++)
        {
            dNewtonDatas.Add(labNewtonFrom.dNewtonDatas[i]);
        }

        dNewtonDatas0.Clear();
        for (i = 0; i < labNewtonFrom.dNewtonDatas0.Count; i++)
        {
            dNewtonDatas0.Add(labNewtonFrom.dNewtonDatas0[i]);
        }

        dNewtonVector.Clear();
        for (i = 0; i < labNewtonFrom.dNewtonVector.Count; i++)
        {
            dNewtonVector.Add(labNewtonFrom.dNewtonVector[i]);
        }

        dNewtonVector0.Clear();
        for (i = 0; i < labNewtonFrom.dNewtonVector0.Count; i++)
        {
            dNewtonVector0.Add(labNewtonFrom.dNewtonVector0[i]);
        }

        Lab3D.CopyColor(out colObject, labNewtonFrom.colObject);

        fMetallic = labNewtonFrom.fMetallic;
        fSmoothness = labNewtonFrom.fSmoothness;
        strAlbedo = labNewtonFrom.strAlbedo;
        strNormalMap = labNewtonFrom.strNormalMap;
        strHeightMap = labNewtonFrom.strHeightMap;
        fHeightMapLevel = labNewtonFrom.fHeightMapLevel;
        Lab3D.CopyColor(out colEmission, labNewtonFrom.colEmission);

        fEmissionLevel = labNewtonFrom.fEmissionLevel;
        isShowTrack = labNewtonFrom.isShowTrack;
        strTrackType = labNewtonFrom.strTrackType;
        fTrackWidth = labNewtonFrom.fTrackWidth;
        fTrackTime = labNewtonFrom.fTrackTime;
        Lab3D.CopyColor(out colTrack, labNewtonFrom.colTrack);

        isFlashEnable = labNewtonFrom.isFlashEnable;
        dFlashStepTime = labNewtonFrom.dFlashStepTime;
        dRunFlashStepTime = labNewtonFrom.dRunFlashStepTime;
        fFlashAlpha = labNewtonFrom.fFlashAlpha;
        fFlashStayTime = labNewtonFrom.fFlashStayTime;
        isShowFlashDot = labNewtonFrom.isShowFlashDot;

        vectorNewtonsFlash.Clear();
        len = labNewtonFrom.vectorNewtonsFlash.Count;
        VectorNewton vectorNewtonFlash;
        for (i = 0; i < len; i++)
        {
            vectorNewtonFlash = new VectorNewton();
            vectorNewtonFlash.Copy(labNewtonFrom.vectorNewtonsFlash[i]);
            vectorNewtonsFlash.Add(vectorNewtonFlash);
        }

        textNoteFlash.Copy(labNewtonFrom.textNoteFlash);

        // Only start values and settings are copied; current state such as x, vx, dMass,
        // dOthersMass and the labObjLink references keeps its present value.
        dMass0 = labNewtonFrom.dMass0;
        dE0 = labNewtonFrom.dE0;
        dJFC0 = labNewtonFrom.dJFC0;
        dDFC0 = labNewtonFrom.dDFC0;
        strSubType = labNewtonFrom.strSubType;
        dLength0 = labNewtonFrom.dLength0;
        dWidth0 = labNewtonFrom.dWidth0;
        dHeight0 = labNewtonFrom.dHeight0;
        dLeftDeg0 = labNewtonFrom.dLeftDeg0;
        dRightDeg0 = labNewtonFrom.dRightDeg0;
        dR0 = labNewtonFrom.dR0;
        dTXXS0 = labNewtonFrom.dTXXS0;
        x0 = labNewtonFrom.x0;
        y0 = labNewtonFrom.y0;
        z0 = labNewtonFrom.z0;
        rx0 = labNewtonFrom.rx0;
        ry0 = labNewtonFrom.ry0;
        rz0 = labNewtonFrom.rz0;
        vx0 = labNewtonFrom.vx0;
        vy0 = labNewtonFrom.vy0;
        vz0 = labNewtonFrom.vz0;
        wx0 = labNewtonFrom.wx0;
        wy0 = labNewtonFrom.wy0;
        wz0 = labNewtonFrom.wz0;
        vR0 = labNewtonFrom.vR0;
        vFYJ0 = labNewtonFrom.vFYJ0;
        vFWJ0 = labNewtonFrom.vFWJ0;
        pR0 = labNewtonFrom.pR0;
        pFYJ0 = labNewtonFrom.pFYJ0;
        pFWJ0 = labNewtonFrom.pFWJ0;
        isEnableCollision = labNewtonFrom.isEnableCollision;
        isModifyCollision = labNewtonFrom.isModifyCollision;
        isEnableTranslation_X = labNewtonFrom.isEnableTranslation_X;
        isEnableTranslation_Y = labNewtonFrom.isEnableTranslation_Y;
        isEnableTranslation_Z = labNewtonFrom.isEnableTranslation_Z;
        isEnableRotate_X = labNewtonFrom.isEnableRotate_X;
        isEnableRotate_Y = labNewtonFrom.isEnableRotate_Y;
        isEnableRotate_Z = labNewtonFrom.isEnableRotate_Z;
        strWeiYiType = labNewtonFrom.strWeiYiType;
        strSuDuType = labNewtonFrom.strSuDuType;

        strLink1 = labNewtonFrom.strLink1;
        strLink2 = labNewtonFrom.strLink2;
    }






    /// <summary>
    /// Converts the world point into gmeObj's local space and tests it against the shape chosen by
    /// iNewtonType; unknown types return false.
    /// </summary>
    public bool IsInArea(Vector3 worldPosition)
    {
        Vector3 lp;

        lp = gmeObj.transform.InverseTransformPoint(worldPosition);

        switch (iNewtonType)
        {
            case 141:
            case 142:
            case 143:
            case 144:
                // Box test: the point is inside when each local coordinate lies within half the
                // selection cube's scale on that axis, boundary included; a scale of 2 on x
                // accepts lp.x from -1 to 1.
                if (Mathf.Abs(lp.x) <= (gmeCubeForSelect.transform.localScale.x * 0.5f)
                    && Mathf.Abs(lp.y) <= (gmeCubeForSelect.transform.localScale.y * 0.5f)
                    && Mathf.Abs(lp.z) <= (gmeCubeForSelect.transform.localScale.z * 0.5f))
                {
                    return true;
                }
                return false;
            case 110:
            case 120:
            case 301:
            case 302:
                // Same box test, using gmeBody's scale as the extents.
                if (Mathf.Abs(lp.x) <= (gmeBody.transform.localScale.x * 0.5f)
                    && Mathf.Abs(lp.y) <= (gmeBody.transform.localScale.y * 0.5f)
                    && Mathf.Abs(lp.z) <= (gmeBody.transform.localScale.z * 0.5f))
                {
                    return true;
                }
                return false;
            case 100:    //球
                // dR is divided by NewtonCommon.dScale so it is compared in local units; with the
                // strict <, a point exactly on the surface counts as outside.
                if (lp.magnitude < dR / NewtonCommon.dScale)
                {
                    return true;
                }
                return false;
            case 130:
                // First rejects points beyond half of dWidth along z, comparing in scaled units,
                // then tests the x-y cross-section as a triangle.
                if (Mathf.Abs(lp.z * (float)NewtonCommon.dScale) <= dWidth * 0.5)
                {
                    float L, fLeft, fRight, atX, atY, atZ, H, centerX, centerY;
                    Vector2 v1, v2, v3, v4;

                    // The base runs from atX = -L/2 to atY = L/2 on y = 0; fLeft is the base angle
                    // at atX and fRight the one at atY.
                    L = (float)(dLength / NewtonCommon.dScale);
                    atX = -L / 2;
                    atY = L / 2;
                    fLeft = (float)dLeftDeg * Mathf.Deg2Rad;
                    fRight = (float)dRightDeg * Mathf.Deg2Rad;
                    // The apex x and the height come from the two base angles through their
                    // cotangents, with H = L / (cot fLeft + cot fRight). Example: L = 2 with both
                    // angles at 45 degrees gives atZ = 0 and H = 1.
                    atZ = (atX * Mathf.Cos(fRight) / Mathf.Sin(fRight) + atY * Mathf.Cos(fLeft) / Mathf.Sin(fLeft))
                        / (Mathf.Cos(fLeft) / Mathf.Sin(fLeft) + Mathf.Cos(fRight) / Mathf.Sin(fRight));
                    H = (atY - atX) / (Mathf.Cos(fLeft) / Mathf.Sin(fLeft) + Mathf.Cos(fRight) / Mathf.Sin(fRight));

                    // Side effect: every call writes the computed apex height back into dHeight in
                    // scaled units.
                    dHeight = Mathf.Abs(H) * NewtonCommon.dScale;
                    // The triangle is shifted so its centroid sits at the local origin; in the
                    // 45-degree example the centroid is (0, 1/3), which gives vertices (-1, -1/3),
                    // (1, -1/3) and (0, 2/3).
                    centerX = (atX + atY + atZ) / 3;
                    centerY = H / 3;

                    //3个点的三角形
                    v1 = new Vector2(atX - centerX, -centerY);
                    v2 = new Vector2(atY - centerX, -centerY);
                    v3 = new Vector2(atZ - centerX, H - centerY);
                    v4 = new Vector2(lp.x, lp.y);
                    // Only lp.x and lp.y enter the 2D test, because z was checked above.
                    return Math3D.IsInTriangle2D(v4, v1, v2, v3);
                }
                return false;
            default:
                return false;
        }
    }
}
