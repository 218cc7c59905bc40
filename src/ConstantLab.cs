/// <summary>
/// 2D 滑块等用到的常量。值与同类 2D 对象（按钮、图片、数据显示）直接写的字符串一致。
/// </summary>
public static class ConstantLab
{
    // 场景中的物体名
    public const string STR_CAMERA_MAIN = "_CameraMain";
    /// <summary>
    /// This is the same text that GameMain_S.GetTagName returns for Tags.GmeCanvasMain, so the two
    /// must change together.
    /// </summary>
    public const string GME_CANVAS_MAIN = "CanvasMain";
    public const string GME_CANVAS_FONT_ARIAL = "TEXT_ARIAL";
    public const string GME_CANVAS_FONT_SIMHEI = "TEXT_SIMHEI";
    public const string GME_CANVAS_FONT_SIMKAI = "TEXT_SIMKAI";

    // 2D 滑块
    public const string LAB_OBJECT_2D_SLIDER = "Panel2DSliderObject";
    /// <summary>
    /// The three slider constants all hold "Panel2DSliderObject"; changing one leaves the other two
    /// on the old text.
    /// </summary>
    public const string PANEL_2D_SLIDER = "Panel2DSliderObject";
    public const string PANEL_2D_SLIDER_PREFAB = "Panel2DSliderObject";
    public const string PANEL_2D_SLIDER_DIALOG = "dialogSlider";
    public const string PANEL_2D_SLIDER_SHOW_NAME = "滑块";

    // 文字连接：名字以这些开头的物体与面板同在画布上
    public const string LINK_2D_PANEL = "Panel2D";
    public const string LINK_2D_OBJECT = "Lab2D";
    public const string STRING_NULL = "文本";   // 没有连接物体

    public const string LAYER_3D_PANEL = "UIPanel30";
    public const string LAYER_3D_PANEL_DOWN = "default";

    public const string MENU_DIALOG = "属性";
    public const string MENU_DELETE = "删除";

    // 字体与字形
    public const string FONT_ARIAL = "Arial";
    public const string FONT_SIMHEI = "黑体";
    public const string FONT_SIMKAI = "楷体";
    /// <summary>
    /// These four hold style labels (Normal, Bold, Italic, and Bold and Italic), not typeface
    /// names.
    /// </summary>
    public const string HEITI = "Normal";
    public const string KAITI = "Bold";
    public const string FANGSONG = "Italic";
    public const string KAITI_ITALIC = "Bold and Italic";

    // 变量：文本中的 #变量名# 换成变量的值
    public const string ANIMATOR_CONTROLLER_PARAMETER = "#";
    public const string RIGHT_BRACE = "#";
    public const string BL_NAME_SEPARATOR = ".";
    public const string BL_VALUE_TYPE_STRING = "string";
    public const string MESSAGE_SET_BL_VALUE = "WriteBLToObj";

    /// <summary>
    /// These nested enums are separate types from the top-level MenuState and PlayStation. Inside
    /// ConstantLab the nested ones win, and their value 2 matches the others only by number, after
    /// a cast.
    /// </summary>
    public enum MenuState { Normal = 2 }
    public enum LimitType { None = 0 }
    public enum TextLookAtType { None = 0 }
    public enum PlayStation { PC = 0, Vive_HTC = 1 }
    public enum PutType { Horizontal = 0, Vertical = 1 }
    public enum MouseState { Normal = 2, Select = 3 }
    public enum ShowType { Move = 2 }
}
