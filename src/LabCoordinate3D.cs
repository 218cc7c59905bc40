/*
 * Holds the display settings for a three-axis coordinate frame (per-axis visibility flags,
 * colours, font size and scale) and writes or reads them as one binary record. Save and Load must
 * handle the fields in the same order, because the stream carries no field names or markers.
 */
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;


// 궤도 3차원 좌표계
public class LabCoordinate3D
{
	public double dScale;		// local scale

	public bool isShowAxisX;
	public bool isShowAxisY;
	public bool isShowAxisZ;

	public bool isShowArrowX;
	public bool isShowArrowY;
	public bool isShowArrowZ;

	public bool isShowTextX;
	public bool isShowTextY;
	public bool isShowTextZ;

	/// <summary>
	/// Grid flags are named by plane rather than by axis.
	/// </summary>
	public bool isShowGridXZ;
	public bool isShowGridXY;
	public bool isShowGridYZ;

	public bool isShowNumberX;
	public bool isShowNumberY;
	public bool isShowNumberZ;

	public Color colX;
	public Color colY;
	public Color colZ;
	public Color colFont;
	public int iFontSize;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Save(BinaryWriter bw)
	{
		// Written first as an 8-byte double; the fifteen flags that follow take one byte each, so
		// the colours start 23 bytes into the record.
		bw.Write(dScale);
		bw.Write(isShowAxisX);
		bw.Write(isShowAxisY);
		bw.Write(isShowAxisZ);
		bw.Write(isShowArrowX);
		bw.Write(isShowArrowY);
		bw.Write(isShowArrowZ);
		bw.Write(isShowTextX);
		bw.Write(isShowTextY);
		bw.Write(isShowTextZ);
		bw.Write(isShowGridXZ);
		bw.Write(isShowGridXY);
		bw.Write(isShowGridYZ);
		bw.Write(isShowNumberX);
		bw.Write(isShowNumberY);
		bw.Write(isShowNumberZ);
		// Colours are written through Lab3D.SaveColor, so Load must read them back with
		// Lab3D.LoadColor in the same X, Y, Z, font order.
		Lab3D.SaveColor(bw, colX);
		Lab3D.SaveColor(bw, colY);
		Lab3D.SaveColor(bw, colZ);
		Lab3D.SaveColor(bw, colFont);
		bw.Write(iFontSize);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Load(BinaryReader br)
	{
		// Any change to the read order, such as swapping two flags, silently shifts every later
		// field, because all values are read by position.
		dScale = br.ReadDouble();
		isShowAxisX = br.ReadBoolean();
		isShowAxisY = br.ReadBoolean();
		isShowAxisZ = br.ReadBoolean();
		isShowArrowX = br.ReadBoolean();
		isShowArrowY = br.ReadBoolean();
		isShowArrowZ = br.ReadBoolean();
		isShowTextX = br.ReadBoolean();
		isShowTextY = br.ReadBoolean();
		isShowTextZ = br.ReadBoolean();
		isShowGridXZ = br.ReadBoolean();
		isShowGridXY = br.ReadBoolean();
		isShowGridYZ = br.ReadBoolean();
		isShowNumberX = br.ReadBoolean();
		isShowNumberY = br.ReadBoolean();
		isShowNumberZ = br.ReadBoolean();
		Lab3D.LoadColor(br, out colX);
		Lab3D.LoadColor(br, out colY);
		Lab3D.LoadColor(br, out colZ);
		Lab3D.LoadColor(br, out colFont);
		iFontSize = br.ReadInt32();
	}

}
