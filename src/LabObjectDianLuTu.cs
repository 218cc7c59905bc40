/*
 * Holds the data of a circuit-diagram lab object. This covers canvas size, centre, pixel scale,
 * colours, grid and button flags, outer scaling, ten `iMark_` integers, and lists of elements and
 * wires. An element stores its type, mark, sprite, position, rotation and state, plus fixed arrays
 * of terminal points. A wire links one terminal of one element to one terminal of another by
 * element reference and index, with control dots between them. Both nested types carry six generic
 * typed lists for extra values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabObjectDianLuTu : LabObject
{

    //软件属性
    public float fWidth;
    public float fHeight;

    public float fCenterX;
    public float fCenterY;

    /// <summary>
    /// `ImageObj_S` reads this value to offset the panel menu from a selected image.
    /// </summary>
    public float fScalePixel;
    public Color colBG;
    public Color colFront;

    public bool isShowGrid;

    //如果外层有缩放，则fScale不是1
    public Vector2 anchoredPosition;
    public float fScale;

    public bool isShowBtns;

    public int iMark_R;
    public int iMark_E;
    public int iMark_S;
    public int iMark_L;
    public int iMark_M;
    public int iMark_A;
    public int iMark_V;
    public int iMark_C;
    public int iMark_T;
    public int iMark_D;

    public List<ElecObject> elecObjs = new List<ElecObject>();
    public List<WireObject> wireObjs = new List<WireObject>();

    public class ElecObject
    {
        public string strType;
        public string strMark;
        public string strImageName;

        public Sprite sprImage;
        public Vector2 position;

        public bool isReplaceH;
        public bool isCan45;

        public int iRotate;
        public int iState;

        //接线柱
        public int iJXZCount;
        /// <summary>
        /// Both terminal arrays always have eight slots, whatever `iJXZCount` holds.
        /// </summary>
        public Vector2[] vctJXZ = new Vector2[8];
        public Vector2[] vctJXZ_Position = new Vector2[8];

        public LabObject labObj;


        /// <summary>
        /// These lists have no initializer and stay null until assigned, unlike the terminal
        /// arrays.
        /// </summary>
        public List<int> intDates;
        public List<float> floatDates;
        public List<string> strDates;
        public List<bool> boolDates;
        public List<Vector3> vector3Dates;
        public List<Color> colorDates;
    }

    public class WireObject
    {
        /// <summary>
        /// Each wire end is an element plus a terminal index on that element.
        /// </summary>
        private ElecObject JXZ_From_ElecObj;
        private ElecObject JXZ_To_ElecObj;
        private int JXZ_From_Index;
        private int JXZ_To_Index;

        /// <summary>
        /// Starts as an empty list, so a new wire has no intermediate dots.
        /// </summary>
        private List<Vector2> JieControlDots = new List<Vector2>();

        private Color col;
        private Color colReal;
        private bool isShowArrow;

        public List<int> intDates;
        public List<float> floatDates;
        public List<string> strDates;
        public List<bool> boolDates;
        public List<Vector3> vector3Dates;
        public List<Color> colorDates;
    }
}
