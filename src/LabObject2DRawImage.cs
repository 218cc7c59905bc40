/*
 * Saves, loads and copies the state of a 2D image object: a file name, several width and height
 * pairs, a source scale, two lock flags, four colors and an optional texture. SubSave and SubLoad
 * must handle the fields in exactly the same order and types, so a new field has to be added at
 * the same position in both. SubCopy copies the same set of fields.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class LabObject2DRawImage : LabObject
{
    public Texture2D texture2D;
    public string strFileName;
    public float fWidth;
    public float fHeight;
    public float fWidth_now;
    public float fHeight_now;
    public float fWidth1;
    public float fHeight1;
    public float fWidth2;
    public float fHeight2;
    public bool isLockScale1;
    public bool isLockScale2;
    public float fSourceScale;
    public Color colRawImage1;
    public Color colBG1;
    public Color colRawImage2;
    public Color colBG2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubSave(BinaryWriter bw)
    {
        byte[] btArr = null;

        bw.Write(strFileName);
        bw.Write(fWidth);
        bw.Write(fHeight);
        bw.Write(fWidth_now);
        bw.Write(fHeight_now);
        bw.Write(fWidth1);
        bw.Write(fHeight1);
        bw.Write(fWidth2);
        bw.Write(fHeight2);
        bw.Write(fSourceScale);
        bw.Write(isLockScale1);
        bw.Write(isLockScale2);
        Lab3D.SaveColor(bw, colRawImage1);
        Lab3D.SaveColor(bw, colBG1);
        Lab3D.SaveColor(bw, colRawImage2);
        Lab3D.SaveColor(bw, colBG2);

        // The texture is stored as a presence flag, then the PNG byte count, width, height and the
        // PNG bytes. SubLoad reads them back in that order.
        if (texture2D != null)
        {
            bw.Write(true);
            btArr = texture2D.EncodeToPNG();
            bw.Write(btArr.Length);
            bw.Write(texture2D.width);
            bw.Write(texture2D.height);
            bw.Write(btArr);
        }
        else
        {
            bw.Write(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubLoad(BinaryReader br)
    {
        int nLength = 0;
        int nWidth = 0;
        int nHeight = 0;
        byte[] btArr = null;
        bool bOK = false;

        strFileName = br.ReadString();
        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();
        fWidth_now = br.ReadSingle();
        fHeight_now = br.ReadSingle();
        fWidth1 = br.ReadSingle();
        fHeight1 = br.ReadSingle();
        fWidth2 = br.ReadSingle();
        fHeight2 = br.ReadSingle();
        fSourceScale = br.ReadSingle();
        isLockScale1 = br.ReadBoolean();
        isLockScale2 = br.ReadBoolean();
        Lab3D.LoadColor(br, out colRawImage1);
        Lab3D.LoadColor(br, out colBG1);
        Lab3D.LoadColor(br, out colRawImage2);
        Lab3D.LoadColor(br, out colBG2);

        // If the flag is false, loading returns early and texture2D keeps whatever it held before,
        // because nothing clears it.
        bOK = br.ReadBoolean();
        if (!bOK) return;

        nLength = br.ReadInt32();
        nWidth = br.ReadInt32();
        nHeight = br.ReadInt32();
        btArr = br.ReadBytes(nLength);
        // The stored width and height only set the initial size. LoadImage then resizes the
        // texture to the dimensions decoded from the PNG bytes.
        texture2D = new Texture2D(nWidth, nHeight);
        texture2D.LoadImage(btArr);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SubCopy(LabObject from)
    {
        // The source must be a LabObject2DRawImage. For any other type def is null, and the first
        // field read throws a NullReferenceException.
        LabObject2DRawImage def = from as LabObject2DRawImage;

        strFileName = def.strFileName;
        fWidth = def.fWidth;
        fHeight = def.fHeight;
        fWidth_now = def.fWidth_now;
        fHeight_now = def.fHeight_now;
        fWidth1 = def.fWidth1;
        fHeight1 = def.fHeight1;
        fWidth2 = def.fWidth2;
        fHeight2 = def.fHeight2;
        fSourceScale = def.fSourceScale;
        isLockScale1 = def.isLockScale1;
        isLockScale2 = def.isLockScale2;
        Lab3D.CopyColor(out colRawImage1, def.colRawImage1);
        Lab3D.CopyColor(out colBG1, def.colBG1);
        Lab3D.CopyColor(out colRawImage2, def.colRawImage2);
        Lab3D.CopyColor(out colBG2, def.colBG2);
        // Only the reference is assigned, so both objects share one Texture2D, and pixel changes
        // through either one affect the other.
        texture2D = def.texture2D;
    }
}
