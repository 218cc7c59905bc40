/*
 * Holds a chart panel's settings and its list of curves, where each curve carries display options
 * and recorded (time, x, y) samples. SubCopy makes a deep copy from another LabObjectCurve,
 * SubSave writes every saved field to a binary stream, and SubLoad reads them back in exactly the
 * same order. The float properties wrap the double fields, so edits made through them land in the
 * saved values. fScale and each curve's isAbsX and isAbsY are neither copied nor written. A new
 * saved field must be added at the same position in SubSave and SubLoad, or every later read is
 * misaligned.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.CompilerServices;

public class LabObjectCurve : LabObject
{
    public bool isAuto; // <auto detect xRange and yRange>
    public double dTimeStep;
    public int iRecordState;
    public float fWidth; // <size in VR>
    public float fHeight; // <size in VR>
    public float fCenterX; // <center of whole curve area> (0~1)
    public float fCenterY; // <center of whole curve area> (0~1)
    public string strX;
    public string strY;
    public double dScaleX = 1;
    public double dScaleY = 1;
    /// <summary>
    /// The defaults of 1 and 50 hold only until SubCopy or SubLoad runs, since both overwrite all
    /// four scale fields.
    /// </summary>
    public double dScalePixelX = 50;
    public double dScalePixelY = 50;
    public Color colBG;
    public Color colFront;
    public bool isShowGrid; // <whether show grid>
    public bool isShowSubGrid; // <whether show subGrid>
    public string strShowWhere; // <c number, s sensor, c-s number and sensor>
    public Vector2 anchoredPosition;
    /// <summary>
    /// SubCopy and SubLoad clear and refill this list rather than replacing it, so any code holding
    /// a reference to it sees the new curves.
    /// </summary>
    public List<Curve> curves = new List<Curve>();
    // The curve panels (_PanelCurveObject_S and its setting panel) read and write these in float;
    // they are the double fields above, so the lab file keeps them. fScale (panel size) is not saved.
    public float fScaleX { get { return (float)dScaleX; } set { dScaleX = value; } }
    /// <summary>
    /// Like fScaleX, the getter narrows the double and the setter widens the float, so a value set
    /// here keeps only float precision: setting 0.1f stores about 0.100000001490116.
    /// </summary>
    public float fScaleY { get { return (float)dScaleY; } set { dScaleY = value; } }
    public float fScalePixelX { get { return (float)dScalePixelX; } set { dScalePixelX = value; } }
    public float fScalePixelY { get { return (float)dScalePixelY; } set { dScalePixelY = value; } }
    public float fScale = 1f;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        // The as cast yields null when from is not a LabObjectCurve, and the first access to
        // Main.curves then throws NullReferenceException.
        LabObjectCurve Main = from as LabObjectCurve;
        //Copy curves one by one

        //first clear
        curves.Clear();

        //copy one by one
        for (int i = 0; i < Main.curves.Count; i++)
        {
            // A fresh Curve and fresh CurveData objects are built for each source entry, so the
            // two objects share no lists and editing the copy's points leaves the source
            // untouched; isAbsX and isAbsY are not copied and stay false.
            Curve curve = new Curve();
            curve.strShowName = Main.curves[i].strShowName;
            curve.strDataSourceType = Main.curves[i].strDataSourceType;
            curve.strNameX = Main.curves[i].strNameX;
            curve.strNameY = Main.curves[i].strNameY;
            curve.strDrawType = Main.curves[i].strDrawType;
            curve.colFront = new Color(Main.curves[i].colFront.r, Main.curves[i].colFront.g, Main.curves[i].colFront.b, Main.curves[i].colFront.a);
            curve.isShow = Main.curves[i].isShow;

            //datas:clear
            curve.curveDatas.Clear();

            //datas:copy one by one
            for (int j = 0; j < Main.curves[i].curveDatas.Count; j++)
            {
                Curve.CurveData data = new Curve.CurveData();
                data.dTime = Main.curves[i].curveDatas[j].dTime;
                data.dDataX = Main.curves[i].curveDatas[j].dDataX;
                data.dDataY = Main.curves[i].curveDatas[j].dDataY;
                curve.curveDatas.Add(data);
            }

            //save
            curves.Add(curve);
        }

        //copy others
        isAuto = Main.isAuto;
        // The scalar settings are copied after the curves, and fScale is left alone, so the copy
        // keeps its own panel scale.
        dTimeStep = Main.dTimeStep;
        iRecordState = Main.iRecordState;
        fWidth = Main.fWidth;
        fHeight = Main.fHeight;
        fCenterX = Main.fCenterX;
        fCenterY = Main.fCenterY;
        strX = Main.strX;
        strY = Main.strY;
        dScaleX = Main.dScaleX;
        dScaleY = Main.dScaleY;
        dScalePixelX = Main.dScalePixelX;
        dScalePixelY = Main.dScalePixelY;
        colBG = new Color(Main.colBG.r, Main.colBG.g, Main.colBG.b, Main.colBG.a);
        colFront = new Color(Main.colFront.r, Main.colFront.g, Main.colFront.b, Main.colFront.a);
        isShowGrid = Main.isShowGrid;
        isShowSubGrid = Main.isShowSubGrid;
        strShowWhere = Main.strShowWhere;
        anchoredPosition = new Vector2(Main.anchoredPosition.x, Main.anchoredPosition.y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        //counter
        int i, j;

        //save others
        bw.Write(isAuto);
        // BinaryWriter writes a bool as 1 byte, an int or float as 4 bytes, a double as 8 bytes,
        // and a string with a length prefix; Write(string) throws ArgumentNullException on null,
        // so strX, strY, strShowWhere and the curve names must be set before saving.
        bw.Write(dTimeStep);
        bw.Write(iRecordState);
        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fCenterX);
        bw.Write(fCenterY);
        bw.Write(strX);
        bw.Write(strY);
        bw.Write(dScaleX);
        bw.Write(dScaleY);
        bw.Write(dScalePixelX);
        bw.Write(dScalePixelY);
        // Each color is stored as four floats in r, g, b, a order, and SubLoad rebuilds it from
        // the same order.
        bw.Write(colBG.r);
        bw.Write(colBG.g);
        bw.Write(colBG.b);
        bw.Write(colBG.a);
        bw.Write(colFront.r);
        bw.Write(colFront.g);
        bw.Write(colFront.b);
        bw.Write(colFront.a);
        bw.Write(isShowGrid);
        bw.Write(isShowSubGrid);
        bw.Write(strShowWhere);
        bw.Write(anchoredPosition.x);
        bw.Write(anchoredPosition.y);

        //Curves
        //curve counter
        bw.Write(curves.Count);
        for (i = 0; i < curves.Count; i++)
        {
            //name save
            bw.Write(curves[i].strShowName);
            bw.Write(curves[i].strDataSourceType);
            bw.Write(curves[i].strNameX);
            bw.Write(curves[i].strNameY);
            bw.Write(curves[i].strDrawType);
            //color save
            bw.Write(curves[i].colFront.r);
            bw.Write(curves[i].colFront.g);
            bw.Write(curves[i].colFront.b);
            bw.Write(curves[i].colFront.a);
            bw.Write(curves[i].isShow);
            //data save
            bw.Write(curves[i].curveDatas.Count);
            for (j = 0; j < curves[i].curveDatas.Count; j++)
            {
                bw.Write(curves[i].curveDatas[j].dTime);
                bw.Write(curves[i].curveDatas[j].dDataX);
                bw.Write(curves[i].curveDatas[j].dDataY);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        //temp for color
        float t1r, t1g, t1b, t1a;
        int i, j;

        //load others
        isAuto = br.ReadBoolean();
        dTimeStep = br.ReadDouble();
        iRecordState = br.ReadInt32();
        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fCenterX = br.ReadSingle();
        fCenterY = br.ReadSingle();
        strX = br.ReadString();
        strY = br.ReadString();
        dScaleX = br.ReadDouble();
        dScaleY = br.ReadDouble();
        dScalePixelX = br.ReadDouble();
        dScalePixelY = br.ReadDouble();
        t1r = br.ReadSingle();
        t1g = br.ReadSingle();
        t1b = br.ReadSingle();
        t1a = br.ReadSingle();
        colBG = new Color(t1r, t1g, t1b, t1a);
        t1r = br.ReadSingle();
        t1g = br.ReadSingle();
        t1b = br.ReadSingle();
        t1a = br.ReadSingle();
        colFront = new Color(t1r, t1g, t1b, t1a);
        isShowGrid = br.ReadBoolean();
        isShowSubGrid = br.ReadBoolean();
        strShowWhere = br.ReadString();
        //Positions
        float tpx, tpy;
        tpx = br.ReadSingle();
        tpy = br.ReadSingle();
        anchoredPosition = new Vector2(tpx, tpy);

        //Curves
        //curves count
        curves.Clear();
        int curveCount = br.ReadInt32();
        // A zero or negative count skips the loop and leaves the object with no curves.
        for (i = 0; i < curveCount; i++)
        {
            Curve curve = new Curve();
            //name load
            curve.strShowName = br.ReadString();
            curve.strDataSourceType = br.ReadString();
            curve.strNameX = br.ReadString();
            curve.strNameY = br.ReadString();
            curve.strDrawType = br.ReadString();
            //color load
            t1r = br.ReadSingle();
            t1g = br.ReadSingle();
            t1b = br.ReadSingle();
            t1a = br.ReadSingle();
            curve.colFront = new Color(t1r, t1g, t1b, t1a);
            curve.isShow = br.ReadBoolean();
            //data load
            int countOfData = br.ReadInt32();
            curve.curveDatas.Clear();
            for (j = 0; j < countOfData; j++)
            {
                Curve.CurveData data = new Curve.CurveData();
                data.dTime = br.ReadDouble();
                data.dDataX = br.ReadDouble();
                data.dDataY = br.ReadDouble();
                curve.curveDatas.Add(data);
            }
            //save
            curves.Add(curve);
        }
    }

    /// <summary>
    /// One plotted series, holding display options plus its samples in curveDatas; SubSave and
    /// SubLoad keep the samples in list order.
    /// </summary>
    public class Curve
    {
        public string strShowName;
        public string strDataSourceType;
        public string strNameX;
        public string strNameY;
        public string strDrawType; // <"point":only some points, "line":line and point>
        public Color colFront;
        public bool isShow;
        public bool isAbsX; // <not saved>
        public bool isAbsY; // <not saved>
        public List<CurveData> curveDatas = new List<CurveData>();

        /// <summary>
        /// One recorded sample, saved as three doubles in time, x, y order.
        /// </summary>
        public class CurveData
        {
            public double dTime; // <record time>
            public double dDataX;
            public double dDataY;
            /// <summary>
            /// As on the outer class, these float views narrow on read and widen on write, so
            /// values set through them keep only float precision.
            /// </summary>
            public float fTime { get { return (float)dTime; } set { dTime = value; } }
            public float fDataX { get { return (float)dDataX; } set { dDataX = value; } }
            public float fDataY { get { return (float)dDataY; } set { dDataY = value; } }
            /// <summary>
            /// The empty constructor leaves all three values at 0 until they are assigned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CurveData()
            {
            }
        }
    }
}
