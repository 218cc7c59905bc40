/*
 * Holds a 2D button's size, its normal, highlight and pressed colors, and three string lists for
 * down, up and click, and serializes or copies them. SubSave and SubLoad must walk the fields in
 * the same fixed order, because the stream carries no field tags.
 */
using System.Collections.Generic;
using System.IO;


public class LabObject2DButton : LabObject
{
    public float fWidth;
    public float fHeight;

    public UnityEngine.Color colNormal;
    public UnityEngine.Color colHighlight;
    public UnityEngine.Color colPressed;

    public List<string> strCXs_Down = new List<string>();
    public List<string> strCXs_Up = new List<string>();
    public List<string> strCXs_Click = new List<string>();

    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(fWidth);
        bw.Write(fHeight);
        Lab3D.SaveColor(bw, colNormal);
        Lab3D.SaveColor(bw, colHighlight);
        Lab3D.SaveColor(bw, colPressed);

        // Each list is written as an Int32 count followed by that many length-prefixed strings, so
        // a two-entry list is a 2 and then both strings, and an empty list writes only a 0.
        bw.Write(strCXs_Down.Count);
        for (int i = 0; i < strCXs_Down.Count; i++)
			bw.Write(strCXs_Down[i]);

		bw.Write(strCXs_Up.Count);
		for (int j = 0; j < strCXs_Up.Count; j++)
			bw.Write(strCXs_Up[j]);

		bw.Write(strCXs_Click.Count);
		for (int k = 0; k < strCXs_Click.Count; k++)
			bw.Write(strCXs_Click[k]);		
    }

    public override void SubLoad(BinaryReader br)
    {
		fWidth = br.ReadSingle();
		fHeight = br.ReadSingle();
		Lab3D.LoadColor(br, out colNormal);
		Lab3D.LoadColor(br, out colHighlight);
		Lab3D.LoadColor(br, out colPressed);

		int iCX = br.ReadInt32();		
		// Clearing first keeps a reload from appending onto entries already held.
		strCXs_Down.Clear();
		for (int i = 0; i < iCX; i++)
			strCXs_Down.Add(br.ReadString());

		iCX = br.ReadInt32();
		strCXs_Up.Clear();
		for (int j = 0; j < iCX; j++)
			strCXs_Up.Add(br.ReadString());

		iCX = br.ReadInt32();
		strCXs_Click.Clear();
		for (int k = 0; k < iCX; k++)
			strCXs_Click.Add(br.ReadString());
    }

    public override void SubCopy(LabObject from)
    {
        // from must be a LabObject2DButton, or the as cast gives null and the next line throws.
        LabObject2DButton lo_from = from as LabObject2DButton;
        fWidth = lo_from.fWidth;
        fHeight = lo_from.fHeight;
        Lab3D.CopyColor(out colNormal, lo_from.colNormal);
        Lab3D.CopyColor(out colHighlight, lo_from.colHighlight);
        Lab3D.CopyColor(out colPressed, lo_from.colPressed);
        int lines;

        lines = lo_from.strCXs_Down.Count;
        // Entries go into this object's own list, so later edits to one button's list leave the
        // other's unchanged.
        strCXs_Down.Clear();
        for (int i = 0; i < lines; i++)
			strCXs_Down.Add(lo_from.strCXs_Down[i]);

		lines = lo_from.strCXs_Up.Count;
		strCXs_Up.Clear();
		for (int j = 0; j < lines; j++)
			strCXs_Up.Add(lo_from.strCXs_Up[j]);

		lines = lo_from.strCXs_Click.Count;
		strCXs_Click.Clear();
		for (int k = 0; k < lines; k++)
			strCXs_Click.Add(lo_from.strCXs_Click[k]);
    }
}
