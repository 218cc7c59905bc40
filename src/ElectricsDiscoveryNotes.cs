/*
 * Holds one set of discovery-note text: a title, six entries, a note for each entry and a
 * show-line flag. Init sets every string to empty, Copy takes all fields from another instance,
 * and Save and Load stream all fields through a binary writer or reader in the same order. Because
 * strings are immutable, a copy shares no mutable state with its source.
 */
using System.IO;

public class ElectricsDiscoveryNotes
{
    public string strTitle;

    public string strText1;

    public string strText2;

    public string strText3;

    public string strText4;

    public string strText5;

    public string strText6;

    public string strText1_Notes;

    public string strText2_Notes;

    public string strText3_Notes;

    public string strText4_Notes;

    public string strText5_Notes;

    public string strText6_Notes;

    public bool isShowLine;

    /// <summary>
    /// Call this before Save, because BinaryWriter.Write throws on a null string and these fields
    /// stay null until assigned.
    /// </summary>
    public void Init()
    {
        this.strTitle = string.Empty;
        this.strText1 = string.Empty;
        this.strText2 = string.Empty;
        this.strText3 = string.Empty;
        this.strText4 = string.Empty;
        this.strText5 = string.Empty;
        this.strText6 = string.Empty;
        this.strText1_Notes = string.Empty;
        this.strText2_Notes = string.Empty;
        this.strText3_Notes = string.Empty;
        this.strText4_Notes = string.Empty;
        this.strText5_Notes = string.Empty;
        this.strText6_Notes = string.Empty;
        this.isShowLine = false;
    }

    /// <summary>
    /// A null from throws on the first read, before any field of this instance has been
    /// overwritten.
    /// </summary>
    public void Copy(ElectricsDiscoveryNotes from)
    {
        this.strTitle = from.strTitle;
        this.strText1 = from.strText1;
        this.strText2 = from.strText2;
        this.strText3 = from.strText3;
        this.strText4 = from.strText4;
        this.strText5 = from.strText5;
        this.strText6 = from.strText6;
        this.strText1_Notes = from.strText1_Notes;
        this.strText2_Notes = from.strText2_Notes;
        this.strText3_Notes = from.strText3_Notes;
        this.strText4_Notes = from.strText4_Notes;
        this.strText5_Notes = from.strText5_Notes;
        this.strText6_Notes = from.strText6_Notes;
        this.isShowLine = from.isShowLine;
    }

    /// <summary>
    /// This order is the on-disk format: title, six texts, six notes, then the flag as one byte.
    /// Load must read in the same sequence.
    /// </summary>
    public void Save(BinaryWriter bw)
    {
        bw.Write(this.strTitle);
        bw.Write(this.strText1);
        bw.Write(this.strText2);
        bw.Write(this.strText3);
        bw.Write(this.strText4);
        bw.Write(this.strText5);
        bw.Write(this.strText6);
        bw.Write(this.strText1_Notes);
        bw.Write(this.strText2_Notes);
        bw.Write(this.strText3_Notes);
        bw.Write(this.strText4_Notes);
        bw.Write(this.strText5_Notes);
        bw.Write(this.strText6_Notes);
        bw.Write(this.isShowLine);
    }

    /// <summary>
    /// Reading past the end of the stream throws EndOfStreamException, and any fields read before
    /// that point have already been overwritten.
    /// </summary>
    public void Load(BinaryReader br)
    {
        this.strTitle = br.ReadString();
        this.strText1 = br.ReadString();
        this.strText2 = br.ReadString();
        this.strText3 = br.ReadString();
        this.strText4 = br.ReadString();
        this.strText5 = br.ReadString();
        this.strText6 = br.ReadString();
        this.strText1_Notes = br.ReadString();
        this.strText2_Notes = br.ReadString();
        this.strText3_Notes = br.ReadString();
        this.strText4_Notes = br.ReadString();
        this.strText5_Notes = br.ReadString();
        this.strText6_Notes = br.ReadString();
        this.isShowLine = br.ReadBoolean();
    }
}
