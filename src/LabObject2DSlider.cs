/*
 * Holds the settings of a 2D slider object and carries them through LabObject's save, load and
 * copy paths. SubSave and SubLoad stream the fields through a BinaryWriter and BinaryReader in one
 * fixed order, using Lab3D helpers for colors and vectors, so a file reads back correctly only
 * while both methods keep that order.
 */
using UnityEngine;
using System.IO;



public class LabObject2DSlider : LabObject
{
    public string strBL;
    public float fLength;
    public float fR;

    public int iPutType;
    public float fDegZ;

    public string strHandleText;

    public float fMin;
    public float fMax;

    public Color colFill;
    public Color colBG;
    public Color colHandle;
    public Color colRect;

    public string strFillImage;
    public string strBGImage;

    public Vector3 vctHandleRelation;

    /// <summary>
    /// Writes strings, floats and an int in the same sequence SubLoad reads them; a new field must
    /// go at the matching place in both, or every later value is misread.
    /// </summary>
    override public void SubSave(BinaryWriter bw)
    {
        bw.Write(strBL);
        bw.Write(fLength);
        bw.Write(fR);

        bw.Write(iPutType);
        bw.Write(fDegZ);
        bw.Write(strHandleText);

        bw.Write(fMin);
        bw.Write(fMax);

        Lab3D.SaveColor(bw, colFill);
        Lab3D.SaveColor(bw, colBG);
        Lab3D.SaveColor(bw, colHandle);
        Lab3D.SaveColor(bw, colRect);
        bw.Write(strFillImage);
        bw.Write(strBGImage);
        Lab3D.SaveVector3(bw, vctHandleRelation);
    }

    override public void SubLoad(BinaryReader br)
    {
        strBL = br.ReadString();
        fLength = br.ReadSingle();
        fR = br.ReadSingle();

        iPutType = br.ReadInt32();
        fDegZ = br.ReadSingle();
        strHandleText = br.ReadString();

        fMin = br.ReadSingle();
        fMax = br.ReadSingle();

        Lab3D.LoadColor(br, out colFill);
        Lab3D.LoadColor(br, out colBG);
        Lab3D.LoadColor(br, out colHandle);
        Lab3D.LoadColor(br, out colRect);
        strFillImage = br.ReadString();
        strBGImage = br.ReadString();
        Lab3D.LoadVector3(br, out vctHandleRelation);
    }

    /// <summary>
    /// from must be a LabObject2DSlider, since otherwise the as-cast gives null and the first field
    /// access throws; field order here is free, unlike SubSave and SubLoad.
    /// </summary>
    override public void SubCopy(LabObject from)
    {
        LabObject2DSlider obj = from as LabObject2DSlider;

        strBL = obj.strBL;
        Lab3D.CopyColor(out colFill, obj.colFill);
        Lab3D.CopyColor(out colBG, obj.colBG);
        fLength = obj.fLength;
        fR = obj.fR;

        Lab3D.CopyColor(out colHandle, obj.colHandle);
        iPutType = obj.iPutType;
        fDegZ = obj.fDegZ;
        strHandleText = obj.strHandleText;

        fMin = obj.fMin;
        fMax = obj.fMax;

        Lab3D.CopyColor(out colRect, obj.colRect);
        strFillImage = obj.strFillImage;
        strBGImage = obj.strBGImage;
        Lab3D.CopyVector3(out vctHandleRelation, obj.vctHandleRelation);
    }
}
