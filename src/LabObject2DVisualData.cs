/*
 * Holds a 2D visual element's placement strings, scale, relative offset, handle text, two colors
 * and a handle direction vector, and carries them through the LabObject save, load and copy hooks.
 * SubSave writes the fields in a fixed order and SubLoad reads them back in that same order, so a
 * new field must take the same position in both methods. SubCopy takes every field from another
 * instance of this type.
 */
using System.IO;
using UnityEngine;

public class LabObject2DVisualData : LabObject {
    public string strBL_x = "";
    public string strBL_y = "";
    public float fScale_x = .5f;
    public float fScale_y = .1f;
    public float fRelativeX = .0f;
    public float fRelativeY = .0f;
    public string strHandleText = "";
    public Color colRect = Color.white;
    public Color colControl = Color.white;
    public Vector3 vctHandleRelation = Vector3.up;

    public override void SubSave(BinaryWriter bw) {
        bw.Write(strBL_x);
        bw.Write(strBL_y);
        bw.Write(fScale_x);
        bw.Write(fScale_y);
        bw.Write(fRelativeX);
        bw.Write(fRelativeY);
        bw.Write(strHandleText);
        Lab3D.SaveColor(bw, colRect);
        Lab3D.SaveColor(bw, colControl);
        Lab3D.SaveVector3(bw, vctHandleRelation);
    }

    public override void SubLoad(BinaryReader br) {
        strBL_x = br.ReadString();
        strBL_y = br.ReadString();
        fScale_x = br.ReadSingle();
        fScale_y = br.ReadSingle();
        fRelativeX = br.ReadSingle();
        fRelativeY = br.ReadSingle();
        strHandleText = br.ReadString();
        Lab3D.LoadColor(br, out colRect);
        Lab3D.LoadColor(br, out colControl);
        Lab3D.LoadVector3(br, out vctHandleRelation);
    }

    public override void SubCopy(LabObject from) {
        // The as cast yields null when from is another type, and the first field access below then
        // throws NullReferenceException.
        LabObject2DVisualData lodCasted = from as LabObject2DVisualData;
        strBL_x = lodCasted.strBL_x;
        strBL_y = lodCasted.strBL_y;
        fScale_x = lodCasted.fScale_x;
        fScale_y = lodCasted.fScale_y;
        fRelativeX = lodCasted.fRelativeX;
        fRelativeY = lodCasted.fRelativeY;
        strHandleText = lodCasted.strHandleText;
        Lab3D.CopyColor(out colRect, lodCasted.colRect);
        Lab3D.CopyColor(out colControl, lodCasted.colControl);
        Lab3D.CopyVector3(out vctHandleRelation, lodCasted.vctHandleRelation);
    }
}
