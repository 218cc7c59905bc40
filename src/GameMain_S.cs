/// <summary>
/// 2D 文字设置面板用到的名字与提示。值与同类面板（3D 文字设置、2D 图片）直接写的字符串一致。
/// </summary>
public static class GameMain_S
{
    // 场景中的物体
    public enum Tags { GmeCanvasMain, CameraMain }

    public static string GetTagName(Tags tag)
    {
        // Only GmeCanvasMain maps to "CanvasMain"; CameraMain and any other value, even an
        // undefined cast, give "CameraMain".
        return tag == Tags.GmeCanvasMain ? "CanvasMain" : "CameraMain";
    }

    // 提示框
    public const string MBText01 = "错误";
    public const string MBText11 = "标注内容不能为空。";
    public const string MBText12 = "字号必须是数字（实型）。";
    /// <summary>
    /// The bounds 5 and 100 in this text must be kept in step with whatever check shows it.
    /// </summary>
    public const string MBText13 = "字号必须在5到100之间。";

    // 关联下拉框的第 0 项：不关联
    public const string DefKongNameForPanel2DTextObjectSetting = "无";

    // 与画布同在的物体名的开头（曲线、表格之外）
    public const string LabObjectPrefabNameLine = "LabObjectTrackLine";
    public const string LabObjectPrefabNameTable = "LabObjectChart";
}
