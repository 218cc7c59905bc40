/*
 * Declares extra fields of LabObjectNewton and a constructor that sets its defaults. A new object
 * gets empty arrow lists and notes, collision plus translation and rotation on all three axes, a
 * friction adjustment factor of 1, and empty strings in every text field the constructor touches.
 */
using System.Collections.Generic;
using UnityEngine;

// Members of LabObjectNewton that its callers use and no piece declares.
public partial class LabObjectNewton : LabObject
{
    public int iType;
    public Vector3 position_Bak;
    public List<TextValue> textValues = new List<TextValue>();      //自然常数的显示值
    public Dictionary<string, double> dicValue = new Dictionary<string, double>();

    public LabObjectNewton()
    {
        vectorNewtons = new List<VectorNewton>();
        vectorNewtonsFlash = new List<VectorNewton>();
        textNoteShow = new TextNote();
        textNoteFlash = new TextNote();
        // 默认可碰撞、可平移、可旋转，摩擦不调整
        isEnableCollision = true;
        isEnableTranslation_X = isEnableTranslation_Y = isEnableTranslation_Z = true;
        isEnableRotate_X = isEnableRotate_Y = isEnableRotate_Z = true;
        dFC_Adjust = 1f;
        // 存文件时字符串不能为 null
        strSubType = strWeiYiType = strSuDuType = strTrackType = string.Empty;
        strAlbedo = strNormalMap = strHeightMap = strLink1 = strLink2 = string.Empty;
        textNoteShow.strType = textNoteShow.strText = textNoteFlash.strType = textNoteFlash.strText = string.Empty;
    }
}

/// <summary>
/// Pairs a shown name with its numeric value; textValues keeps a list of these.
/// </summary>
public class TextValue
{
    public string name;
    public double value;
}
