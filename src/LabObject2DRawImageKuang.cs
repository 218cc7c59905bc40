/*
 * Holds the size, rotation angle, two colors, shadow depth and corner type of a framed 2D image
 * object, and moves them through the LabObject save, load and copy overrides. SubSave writes the
 * fields in a fixed order and SubLoad reads them back in exactly that order, so a field added to
 * one must go in the same position in the other. SubCopy takes the same field list from another
 * instance.
 */
using UnityEngine;
using System.IO;

public class LabObject2DRawImageKuang : LabObject
{
	public float fWidth_now;
	public float fHeight_now;
	public float fDeg;

	public Color colRawImage1;
	public Color colBG1;
	public float fShadowDeep;
	/// <summary>
	/// Default corner type, kept until a load, a copy or the settings panel replaces it.
	/// </summary>
	public string strCornerType = "类型1";

	//----------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubSave(BinaryWriter bw)
	{
		bw.Write(fWidth_now);
		bw.Write(fHeight_now);
		bw.Write(fDeg);
		Lab3D.SaveColor(bw, colRawImage1);
		Lab3D.SaveColor(bw, colBG1);
		bw.Write(fShadowDeep);
		bw.Write(strCornerType);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubLoad(BinaryReader br)
	{
		fWidth_now = br.ReadSingle();
		fHeight_now = br.ReadSingle();
		fDeg = br.ReadSingle();
		Lab3D.LoadColor(br, out colRawImage1);
		Lab3D.LoadColor(br, out colBG1);
		fShadowDeep = br.ReadSingle();
		strCornerType = br.ReadString();
	}
	//----------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubCopy(LabObject from)
	{
		// The source must be of this same type: for any other type the cast yields null and the
		// next line throws.
		LabObject2DRawImageKuang from2 = from as LabObject2DRawImageKuang;
		fWidth_now = from2.fWidth_now;
		fHeight_now = from2.fHeight_now;
		fDeg = from2.fDeg;
		Lab3D.CopyColor(out colRawImage1, from2.colRawImage1);
		Lab3D.CopyColor(out colBG1, from2.colBG1);
		fShadowDeep = from2.fShadowDeep;
		strCornerType = from2.strCornerType;
	}
}
