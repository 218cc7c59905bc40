/*
 * Keeps static state and helpers shared through Lab3D: property-dialog rows and flags, the tags
 * that pick each row's kind, message and label texts, file and scene values, and the link and
 * translation classes. Colours are saved as four floats in r,g,b,a order and vectors as three
 * floats in x,y,z order, and each Load helper reads back in that same order, so a save and its
 * load must stay paired in the stream. FindLabObjectByShowName and CheckRule_ShowName both walk
 * labObjs in list order. The check reports a failure through ShowMessageBox before returning
 * false. SetMaterialRenderingMode switches a Standard-shader material among four blend modes.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 程序核心全局数据存储器类（续）：属性对话框、读写辅助、类型标记与文字
/// </summary>
public static partial class Lab3D
{
    //属性对话框：物体填好propertySets后打开_CommonPropertySetting_S
    public static List<PropertySet> propertySets = new List<PropertySet>();
    /// <summary>
    /// Static and mutable: the dialog starts at 230 by 180 with origin 0,0, and any change to it
    /// stays for later dialogs.
    /// </summary>
    public static Rect rectPropertyRect = new Rect(0, 0, 230, 180);
    public static float PropertyContentHeight = 0;  //0=按行数计算
    /// <summary>
    /// These flags are static, so a flag set for one object's dialog stays set for the next dialog
    /// until some code resets it.
    /// </summary>
    public static bool isPropertySetsFormHasBLButton = false;
    public static bool isPropertySetsFormHasInitButton = false;
    public static bool isPropertySetsFormHasEnable = false;
    public static bool isPropertySetsFormHasVisible = false;
    public static bool isPropertySetsFormHasLockPosition = false;

    //属性行的类型（_CommonPropertySetting_S按它选择行的预制体）
    public const string strPropertyDefaultType_Line = "Line";
    public const string strPropertyDefaultType_Space = "Space";
    public const string strPropertyDefaultType_Label = "Label";
    public const string strPropertyDefaultType_Input_String = "string";
    public const string strPropertyDefaultType_Float = "float";
    public const string strPropertyDefaultType_Double = "double";
    public const string strPropertyDefaultType_Int = "int";
    public const string strPropertyDefaultType_Boolean = "bool";
    public const string strPropertyDefaultType_Dropdown_String = "UIpicker";
    public const string strPropertyDefaultType_Dropdown_Points = "UIpickerPoints";
    public const string strPropertyDefaultType_Slider = "Slider";
    public const string strPropertyDefaultType_ColorSlider = "ColorSlider";
    public const string strPropertyDefaultType_Color = "Color";
    /// <summary>
    /// The strSetPropertyType_ names alias the default-type tags, so either spelling gives the same
    /// text; strSetPropertyType_Bool is "bool", the same as strPropertyDefaultType_Boolean.
    /// </summary>
    public const string strSetPropertyType_String = strPropertyDefaultType_Input_String;
    public const string strSetPropertyType_Float = strPropertyDefaultType_Float;
    public const string strSetPropertyType_Double = strPropertyDefaultType_Double;
    public const string strSetPropertyType_Bool = strPropertyDefaultType_Boolean;
    public const string strSetPropertyType_Dropdown = strPropertyDefaultType_Dropdown_String;
    public const string strSetPropertyType_Slider = strPropertyDefaultType_Slider;
    public const string strSetPropertyType_Line = strPropertyDefaultType_Line;
    /// <summary>
    /// ButtonText is the only set-type tag with a value of its own rather than an alias of a
    /// default-type tag.
    /// </summary>
    public const string strSetPropertyType_ButtonText = "ButtonText";
    /// <summary>
    /// The str_Type_ names reuse existing tags and add no new kind: str_Type_Real is "double",
    /// str_Type_0_1 is "Slider", str_Type_Selection is "UIpicker" and str_Type_Cannot_Empty is
    /// "string".
    /// </summary>
    public const string str_Type_Real = strPropertyDefaultType_Double;
    public const string str_Type_0_1 = strPropertyDefaultType_Slider;
    public const string str_Type_Color = strPropertyDefaultType_Color;
    public const string str_Type_Selection = strPropertyDefaultType_Dropdown_String;
    public const string str_Type_Cannot_Empty = strPropertyDefaultType_Input_String;

    //属性对话框的提示（行名以"："结尾，提示时去掉最后一个字）
    public static string strMessageBoxMessage = "提示";
    public static string strErrorMsgTitleEN = "Error";
    /// <summary>
    /// Messages are appended to a field name: CheckRule_ShowName shows strShowObjName plus this
    /// text, giving "名称不能为空！".
    /// </summary>
    public static string strPropertySetsErrorPropertyCannotEmpty = "不能为空！";
    public static string strPropertySetsErrorPropertyInvalidStart = "不能以此字符开头！";
    public static string strPropertySetsErrorPropertyIncludeCharacter = "含有不能使用的字符！";
    public static string strPropertySetsErrorPropertyNameExists = "已经存在！";
    public static string strPropertySetsErrorPropertyCannotBeDouble = "必须是数值！";
    public static string strPropertySetsErrorPropertyShouldGT = "必须大于";
    public static string strPropertySetsErrorPropertyShouldGEQ = "必须大于等于";
    public static string strPropertySetsErrorPropertyShouldLT = "必须小于";
    public static string strPropertySetsErrorPropertyShouldLEQ = "必须小于等于";
    public static string strPropertySetsErrorPropertyEnd = "！";
    public static string strSetPropertyName = "名称：";
    public static string strSetPropertyFXSD = "飞行速度：";
    public static string strSetPropertyFXSDEnd = "";
    public static string strSetPropertyDZJD = "照射模糊距离：";
    public static string strSetPropertyJXJD = "镜像角度：";
    public static string strSetPropertyJXCS = "镜像次数：";
    public static string strSetPropertyJT = "箭头：";
    public static string strSetPropertyDCZSFS = "多次折射/反射：";
    public static string strSetPropertySeDu = "衰减：";
    public static string strSetPropertyYCSJS = "穿射数值：";
    public static string strSetPropertyWuXian = "无限";
    public static string strSetPropertyBindingObject = "绑定物件：";
    public static string strSetPropertyX = "X：";
    public static string strSetPropertyY = "Y：";
    public static string strSetPropertyZ = "Z：";
    public static string strSetPropertyRX = "RX：";
    public static string strSetPropertyRY = "RY：";
    public static string strSetPropertyRZ = "RZ：";
    public static string strSetPropertyEnd_Length = "米(m)";
    public static string strSetPropertyEnd_Angle = "度(°)";
    public static string strPropertyCenter_ButtonText_InitButton = "初始化";
    public static string strPropertyCenter_ButtonText_GuangXian = "光线";
    public static string strPropertyCenter_ButtonText_NoteBLs2 = "变量";
    public static string str_AreaProperty = "区域属性";
    public static string str_cm = "厘米(cm)";
    /// <summary>
    /// str_degree, strBL_DEGREE and strSetPropertyEnd_Angle hold the same text but are separate
    /// mutable fields, so changing one leaves the other two as they were.
    /// </summary>
    public static string str_degree = "度(°)";
    public static string strBL_DEGREE = "度(°)";
    public static string strBL_NEWTON = "牛(N)";
    public static string strBL_UNDERLINE = "_";
    public static string strShowObjName = "名称";
    public static string strTranslation = "平移";
    public static string strRotation = "旋转";
    public static string LAB_MENUS_0 = "查看属性";
    public static string strSetDefaultOpticWithMenu = "默认设置";
    public static string strSelectOpticWithMenu = "选择光学元件";

    //简单光线
    public static string strObjName_JianDuanGuangXian = "JianDanGuangXian";
    public static string strPF_JianDuanGuangXian = "JianDanGuangXian";
    public static string strLabOptSetDialogName_JianDanGuangXianSeetingDialog = "JianDanGuangXianSettingDialog";
    public static string strLabObjsType_JianDuanGuangXian = "简单光线";
    public static string strLabObjsType_GuangFanShe = "光反射";
    public static string strLabObjsType_ZhuangZhiMingCao = "装置";
    public static string strLabObjsType_GuangXian = "光线";
    public static string strNameBLPXData = "_x";
    public static string strNameBLPYData = "_y";
    public static string strNameBLPZData = "_z";
    public static string strNameBLRData = "_rx";
    public static string strNameBLRYData = "_ry";
    public static string strNameBLRZData = "_rz";
    public static string strNameBLSData = "_s";
    public static string strNameBLWData = "_w";
    public static string strNameBLDData = "_d";
    /// <summary>
    /// Each note pairs with the suffix of the same stem above: _x is "x坐标", _rx is "绕x轴角度", _s is
    /// "速度", _d is "距离".
    /// </summary>
    public static string strNoteBLPXData = "x坐标";
    public static string strNoteBLPYData = "y坐标";
    public static string strNoteBLPZData = "z坐标";
    public static string strNoteBLRData = "绕x轴角度";
    public static string strNoteBLRYData = "绕y轴角度";
    public static string strNoteBLRZData = "绕z轴角度";
    public static string strNoteBLSData = "速度";
    public static string strNoteBLWData = "宽度";
    public static string strNoteBLDData = "距离";

    //资源路径
    public static string ResPath_OpticsButtons = "Materials/OpticsButtons/";
    public static string ResPath_ElectricsObjects = "Materials/ElectricsObjects";
    public static string ResPath_ElectricsButtons = "Materials/ElectricsButtons";
    public static string ResPath_NewtonObjects = "Materials/NewtonObjects";
    public static string ResPath_NewtonButtons = "Materials/NewtonButtons";

    //文件与场景
    public static string strNumberRule = "F2";       //数值显示格式，第二个字是小数位数
    public static string strCurrentFileName = string.Empty;
    public static string strParameter = string.Empty; //启动参数：要加载的文件
    public static string strName = string.Empty;
    public static Vector3 canvasMain_Scale = Vector3.one; //保存文件时主画布的缩放
    public static float canvasMain_Width;
    public static float canvasMain_Height;
    public static float fTimeScale = 1;
    /// <summary>
    /// Units: litres per mole for standardV and joules per mole-kelvin for standardR, as in the
    /// ideal gas relation pV = nRT.
    /// </summary>
    public static float standardV = 22.4f;   //标准摩尔体积
    public static float standardR = 8.314f;  //气体常数
    public static string strTransFormControlType = "Move";
    public static float fTimeWhenRun;
    public static float fdeltaTime;
    public static float fTimeUpdate;
    public static string currentLanguage = "CN";
    public static List<GameObject> psWorlds = new List<GameObject>();
    public static string strFocus = string.Empty;   //当前输入焦点的物体名称
    public static int QJXBtnNO = 0;
    /// <summary>
    /// GameMain_S's prefixes "LabObjectTrackLine" and "LabObjectChart" both begin with this text,
    /// so a starts-with test on ObjPreName also matches them.
    /// </summary>
    public static string ObjPreName = "LabObject";
    public static string strArcName = "Arc";
    public static float f_Corner_BiLi = 0.02f;   //包围盒角与相机距离之比
    public static float PanelPosXFor3D = 0;
    public static float PanelPosXForVR = 0;
    /// <summary>
    /// There are two entries, so only indexes 0 and 1 are valid here.
    /// </summary>
    public static string[] weiyiType = new string[] { "直角坐标", "极坐标" };
    public static string[] showNames = new string[] { "圆弧" };
    public static List<LabInfo> labInfo = new List<LabInfo>();
    /// <summary>
    /// The array is filled with "0" to "399", so strLanguage[i] is i's decimal text for i from 0 to
    /// 399, and an index of 400 or more throws IndexOutOfRangeException.
    /// </summary>
    public static string[] strLanguage = NumberedTexts(400);

    //鼠标状态（mouseState：0=左键抬起 1=左键按下 2=右键按下 3=右键抬起）
    public const int MOUSEUP = 0;
    public const int MOUSEDOWN = 1;

    public static class MouseStateType
    {
        public const int _鼠标选中 = 1;
    }

    /// <summary>
    /// This enum is separate from ConstantLab.MouseState, whose Normal is 2; code inside Lab3D that
    /// names MouseState gets this one, where 0 is up and 1 is drag.
    /// </summary>
    public enum MouseState
    {
        MouseUpState = 0,
        MouseDragState = 1
    }

    public enum ItemName
    {
        Arc = 0
    }

    public enum TransferType
    {
        YH
    }

    /// <summary>
    /// Declaration order gives Opaque 0, Cutout 1, Fade 2 and Transparent 3, the numbers
    /// SetMaterialRenderingMode writes into _Mode, so reordering the members changes what is
    /// written.
    /// </summary>
    public enum RenderingMode
    {
        Opaque,
        Cutout,
        Fade,
        Transparent
    }

    public class LabInfo
    {
        public string notes;
    }

    //联系类型
    public static string LINK_BY_TYPE_1 = "LINK_BY_TYPE_1";
    public static string LINK_BY_TYPE_2 = "LINK_BY_TYPE_2";
    public static string LINK_BY_TYPE_3 = "LINK_BY_TYPE_3";
    public static string LINK_BY_TYPE_4 = "LINK_BY_TYPE_4";
    public static string LINK_BY_TYPE_5 = "LINK_BY_TYPE_5";
    public static string LINK_BY_TYPE_6 = "LINK_BY_TYPE_6";

    //牛顿物体的矢量类型：与_PanelMovingObjectSetting_S添加矢量时用的StringTable键相同
    public const string USER_VECTOR_V_TYPE = "21994";
    public const string USER_VECTOR_VX_TYPE = "22012";
    public const string USER_VECTOR_VY_TYPE = "22032";
    public const string USER_VECTOR_VZ_TYPE = "22052";
    public const string USER_VECTOR_A_TYPE = "22072";
    public const string USER_VECTOR_AX_TYPE = "22090";
    public const string USER_VECTOR_AY_TYPE = "22110";
    public const string USER_VECTOR_AZ_TYPE = "22130";
    public const string USER_VECTOR_HL_TYPE = "22150";
    public const string USER_VECTOR_ZL_TYPE = "22172";
    public const string USER_VECTOR_ZCL_TYPE = "22194";
    public const string USER_VECTOR_MCL_TYPE = "22218";
    public const string USER_VECTOR_DCL_TYPE = "22242";
    public const string USER_VECTOR_LLZ_TYPE = "22266";
    public const string USER_VECTOR_THTL_TYPE = "22292";
    public const string USER_VECTOR_SZGGL_TYPE = "22318";
    public const string USER_VECTOR_WYYL_TYPE = "22374";

    //序列号客户端用的文字（隐藏文字，只有键）
    public static string strKeyString = "strKeyString";
    public static int nTime;
    public static string strTemp3 = "strTemp3";
    public static string strTemp16 = "strTemp16";
    public static string strTemp17 = "strTemp17";
    public static string strTemp22 = "127.0.0.1";   //序列号服务器地址
    public static string strTemp23 = "9000";        //序列号服务器端口
    public static string strTemp24 = "strTemp24";
    public static string strTemp25 = "strTemp25";
    public static string strTemp26 = "strTemp26";
    public static string strTemp28 = "strTemp28";
    public static string strTemp29 = "strTemp29";
    public static string strTemp30 = "strTemp30";
    public static string strTemp33 = "strTemp33";
    public static string strTemp34 = "strTemp34";
    public static string strTemp35 = "strTemp35";
    public static string strTemp36 = "strTemp36";
    public static string strTemp37 = "strTemp37";
    public static string strTemp38 = "strTemp38";
    public static string strTemp39 = "strTemp39";
    public static string strTemp40 = "strTemp40";
    public static string strTemp41 = "strTemp41";
    public static string strTemp42 = "strTemp42";
    public static string strTemp43 = "strTemp43";
    public static string strTemp44 = "strTemp44";

    /// <summary>
    /// Entry i holds i's decimal text: NumberedTexts(3) gives "0", "1", "2"; a count of 0 gives an
    /// empty array, and a negative count throws OverflowException.
    /// </summary>
    private static string[] NumberedTexts(int count)
    {
        string[] texts = new string[count];
        for (int i = 0; i < count; i++)
        {
            texts[i] = i.ToString();
        }
        return texts;
    }

    /// <summary>
    /// 根据显示名称查找LabObject集合中对象
    /// </summary>
    public static LabObject FindLabObjectByShowName(string showName)
    {
        // This is a linear scan in list order: the first object whose showName equals the argument
        // exactly, case-sensitive and untrimmed, is returned, and with no match the result is
        // null.
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.showName == showName)
            {
                return labObj;
            }
        }
        return null;
    }

    /// <summary>
    /// 检查显示名称：不能为空，不能重名。不合格时提示并返回false
    /// </summary>
    public static bool CheckRule_ShowName(LabObject labObj, string showName, string strTitle, InputField inputField)
    {
        // showName must not be null, since Trim() is called on it; a name of only spaces trims to
        // empty and fails with "名称不能为空！".
        if (showName.Trim() == string.Empty)
        {
            // Passes 0 as the message kind, the value of HandleFinishMessageEvent.None, and hands
            // the inputField along with the message.
            ShowMessageBox(strTitle, strShowObjName + strPropertySetsErrorPropertyCannotEmpty, 0, inputField);
            return false;
        }
        // labObj itself is skipped by reference, so keeping an object's current name passes; other
        // objects are compared with the trimmed input, so "Ball " clashes with an existing "Ball".
        foreach (LabObject other in labObjs)
        {
            if (other != labObj && other.showName == showName.Trim())
            {
                ShowMessageBox(strTitle, strShowObjName + strPropertySetsErrorPropertyNameExists, 0, inputField);
                return false;
            }
        }
        // A true result stores nothing; the caller must still assign the name.
        return true;
    }

    //颜色与向量的读写：颜色为r,g,b,a四个float，向量为x,y,z三个float
    public static void SaveColor(BinaryWriter bw, Color col)
    {
        bw.Write(col.r);
        bw.Write(col.g);
        bw.Write(col.b);
        bw.Write(col.a);
    }

    /// <summary>
    /// Reads the four floats in SaveColor's order; a stream with fewer than 16 bytes left makes
    /// ReadSingle throw EndOfStreamException.
    /// </summary>
    public static void LoadColor(BinaryReader br, out Color col)
    {
        float r = br.ReadSingle();
        float g = br.ReadSingle();
        float b = br.ReadSingle();
        float a = br.ReadSingle();
        col = new Color(r, g, b, a);
    }

    /// <summary>
    /// Writes 12 bytes, x then y then z, which is the layout LoadVector3 expects.
    /// </summary>
    public static void SaveVector3(BinaryWriter bw, Vector3 vct)
    {
        bw.Write(vct.x);
        bw.Write(vct.y);
        bw.Write(vct.z);
    }

    /// <summary>
    /// A stream with fewer than 12 bytes left makes ReadSingle throw EndOfStreamException.
    /// </summary>
    public static void LoadVector3(BinaryReader br, out Vector3 vct)
    {
        float x = br.ReadSingle();
        float y = br.ReadSingle();
        float z = br.ReadSingle();
        vct = new Vector3(x, y, z);
    }

    /// <summary>
    /// The destination comes first: CopyColor(out a, b) builds a from b's r, g, b and a, and
    /// CopyVector3 follows the same order.
    /// </summary>
    public static void CopyColor(out Color to, Color from)
    {
        to = new Color(from.r, from.g, from.b, from.a);
    }

    public static void CopyVector3(out Vector3 to, Vector3 from)
    {
        to = new Vector3(from.x, from.y, from.z);
    }

    /// <summary>
    /// 切换标准着色器的渲染模式（不透明/镂空/渐隐/透明）
    /// </summary>
    public static void SetMaterialRenderingMode(Material material, RenderingMode renderingMode)
    {
        // _Mode receives the enum number, from Opaque 0 to Transparent 3; every case then sets the
        // same tag, blend factors, depth write, three keywords and queue, so nothing from the
        // previous mode survives a switch.
        material.SetFloat("_Mode", (float)renderingMode);
        // A value outside the four members, for example (RenderingMode)7, still writes 7 to _Mode
        // but matches no case, so the blend and queue settings stay as they were.
        switch (renderingMode)
        {
            case RenderingMode.Opaque:
                // Blend One/Zero (1/0 in Unity's BlendMode) replaces the background outright, and
                // renderQueue -1 hands the queue back to the shader's own.
                material.SetOverrideTag("RenderType", "");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 0);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = -1;
                break;
            case RenderingMode.Cutout:
                // Alpha testing keeps depth writes on; queue 2450 is Unity's AlphaTest queue,
                // which draws after opaque geometry at 2000.
                material.SetOverrideTag("RenderType", "TransparentCutout");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 0);
                material.SetInt("_ZWrite", 1);
                material.EnableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 2450;
                break;
            case RenderingMode.Fade:
                // Blend 5/10 is SrcAlpha/OneMinusSrcAlpha: at alpha 0.25 the pixel is a quarter
                // source plus three quarters background. Depth writes are off, and 3000 is the
                // Transparent queue.
                material.SetOverrideTag("RenderType", "Transparent");
                material.SetInt("_SrcBlend", 5);
                material.SetInt("_DstBlend", 10);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.EnableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
            case RenderingMode.Transparent:
                // Blend 1/10 is One/OneMinusSrcAlpha on premultiplied colour: the source is added
                // in full and the background is scaled by 1 minus alpha.
                material.SetOverrideTag("RenderType", "Transparent");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 10);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
        }
    }

    //火柴的物体名称（隐藏文字，只有键）
    public class LanguageTexts
    {
        /// <summary>
        /// Each field holds its own name, so GetLanguage().OldHuoChai3 is "OldHuoChai3".
        /// </summary>
        public string OldHuoChai = "OldHuoChai";
        public string OldHuoChai1 = "OldHuoChai1";
        public string OldHuoChai2 = "OldHuoChai2";
        public string OldHuoChai3 = "OldHuoChai3";
        public string OldHuoChai4 = "OldHuoChai4";
        public string OldHuoChai5 = "OldHuoChai5";
        public string OldHuoChai6 = "OldHuoChai6";
        public string OldHuoChai7 = "OldHuoChai7";
        public string OldHuoChai8 = "OldHuoChai8";
        public string OldHuoChai9 = "OldHuoChai9";
        public string OldHuoChai10 = "OldHuoChai10";
        public string OldHuoChai11 = "OldHuoChai11";
        public string OldHuoChai12 = "OldHuoChai12";
        public string OldHuoChaiS = "OldHuoChaiS";
        public string OldHuoChaiS1 = "OldHuoChaiS1";
        public string OldHuoChaiS2 = "OldHuoChaiS2";
        public string OldHuoChaiS3 = "OldHuoChaiS3";
        public string OldHuoChaiS4 = "OldHuoChaiS4";
        public string OldHuoChaiS5 = "OldHuoChaiS5";
        public string OldHuoChaiS6 = "OldHuoChaiS6";
        public string OldZiRan = "OldZiRan";
    }

    /// <summary>
    /// GetLanguage hands out this one object on every call, so a field changed through it is seen
    /// by every later caller.
    /// </summary>
    private static LanguageTexts languageTexts = new LanguageTexts();

    public static LanguageTexts GetLanguage()
    {
        return languageTexts;
    }

    public partial class TranslateControl
    {
        //平移类型：0=平面 1=平面且限定最小最大 2=直线 3=线段内
        public static class TranslateType
        {
            public const int XZ = 3;
        }

        public Vector3 position;   //平移平面的位置
        public Vector3 rotate;     //平移平面的角度
        public Vector3 min;
        public Vector3 max;
        public Vector3 lineBegin;  //平移的起点
        public Vector3 lineEnd;    //平移的终点
    }

    public partial class LinkByProperty
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 scale;
        public Vector3 rangeMin;   //可联系的范围（相对position）
        public Vector3 rangeMax;
    }

    public partial class LinkToProperty
    {
        public Vector3 position;
        public Vector3 rangeMin;
        public Vector3 rangeMax;
        public Vector3 _rangeMin;  //本物体一侧的范围修正
        public Vector3 _rangeMax;
    }

    public partial class LinkedTo
    {
        public Vector3 relativePosition;
        public Vector3 relativeRotation;
        public Vector3 relativeScale;
    }
}
