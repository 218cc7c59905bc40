using UnityEngine;

/// <summary>
/// Members that the other version of the list items (TextTongBuShiYanName_S1) and the notes box
/// (_NotesBox_S) read from this canvas.
/// </summary>
public partial class _CanvasHomeTongBu_S
{
    //选中实验的全名与笔记
    public static string prefabname = string.Empty;
    public static string notes = string.Empty;

    //器材列表
    public GameObject qiCaiViewPort;
    public GameObject qiCaiContent;
}
