// 滑块物体的名字（phy_chu_016重置时按名字找“确定”滑块）
public enum Status
{
    /// <summary>
    /// As the only member its value is 0, and ToString() gives 确定.
    /// </summary>
    确定
}
