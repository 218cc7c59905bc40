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
    }
}

public class TextValue
{
    public string name;
    public double value;
}
