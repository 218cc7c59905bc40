/*
 * Persists and copies the setup values of an optical lab object. SubSave and SubLoad share one
 * binary layout. It holds nine doubles, which are the 0-suffixed size, position and rotation
 * values. When Lab3D.strNowFileVersion parses above 1, it adds six count-prefixed lists of ints,
 * floats, strings, bools, Vector3s and Colors. Both methods test the version when they run, so
 * reading needs the same version as writing, or the stream falls out of step. SubCopy takes the
 * same values from another instance and merges the lists through SetOrAdd.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class LabObjectOptics : LabObject
{
    //参数
    public double dLength;
    public double dWidth;
    public double dHeight;

    public double dLength0;
    public double dWidth0;
    public double dHeight0;

    public double x;
    public double x0;
    public double y;
    public double y0;
    public double z;
    public double z0;
    public double rx;
    public double rx0;
    public double ry;
    public double ry0;
    public double rz;
    public double rz0;

    public int guangXianNum;
    public int guangXianNum0;
    public double zheSheLv;
    public double zheSheLv0;

    /// <summary>
    /// Extra values are kept in parallel lists by type; each list is written as an Int32 count
    /// followed by its items, so an empty list costs four bytes.
    /// </summary>
    public List<int> optIntDates = new List<int>();
    public List<float> optFloatDates = new List<float>();
    public List<string> optStrDates = new List<string>();
    public List<bool> optBoolDates = new List<bool>();
    public List<Vector3> optVector3Dates = new List<Vector3>();
    public List<Color> optColorDates = new List<Color>();

    public override void SubSave(System.IO.BinaryWriter bw)
    {
        // Nine doubles of eight bytes each: with version 1 or lower the record ends here at 72
        // bytes.
        bw.Write(dLength0);

        bw.Write(dWidth0);

        bw.Write(dHeight0);

        bw.Write(x0);

        bw.Write(y0);

        bw.Write(z0);

        bw.Write(rx0);

        bw.Write(ry0);

        bw.Write(rz0);
        // Example: version "2" with all six lists empty adds six zero counts, which is 24 bytes,
        // for 96 bytes in total.
        if (float.Parse(Lab3D.strNowFileVersion) > 1)
        {
            bw.Write(optIntDates.Count);
            foreach (int i in optIntDates)
            {
                bw.Write(i);
            }

            bw.Write(optFloatDates.Count);
            foreach (float f in optFloatDates)
            {
                bw.Write(f);
            }

            bw.Write(optStrDates.Count);
            foreach (string s in optStrDates)
            {
                // BinaryWriter stores each string with a length prefix, which ReadString in
                // SubLoad uses to read it back.
                bw.Write(s);
            }

            bw.Write(optBoolDates.Count);
            foreach (bool b in optBoolDates)
            {
                bw.Write(b);
            }

            bw.Write(optVector3Dates.Count);
            foreach (Vector3 v in optVector3Dates)
            {
                // A Vector3 is stored as three floats in x, y, z order and a Color as four in r,
                // g, b, a order; SubLoad rebuilds them in the same order.
                bw.Write(v.x);
                bw.Write(v.y);
                bw.Write(v.z);
            }

            bw.Write(optColorDates.Count);
            foreach (Color c in optColorDates)
            {
                bw.Write(c.r);
                bw.Write(c.g);
                bw.Write(c.b);
                bw.Write(c.a);
            }
        }
    }

    /// <summary>
    /// Reads fields in exactly the order SubSave writes them; a change to the order in one method
    /// must be mirrored in the other.
    /// </summary>
    public override void SubLoad(System.IO.BinaryReader br)
    {
        dLength0 = br.ReadDouble();
        dWidth0 = br.ReadDouble();
        dHeight0 = br.ReadDouble();
        x0 = br.ReadDouble();
        y0 = br.ReadDouble();
        z0 = br.ReadDouble();
        rx0 = br.ReadDouble();
        ry0 = br.ReadDouble();
        rz0 = br.ReadDouble();
        if (float.Parse(Lab3D.strNowFileVersion) > 1)
        {
            // Items are appended to whatever the lists already hold, so loading into an object
            // with filled lists leaves the old entries in front of the new ones.
            int intCount = br.ReadInt32();
            int intIndex = 0;
            while (intIndex < intCount)
            {
                optIntDates.Add(br.ReadInt32());
                intIndex++;
            }

            int floatCount = br.ReadInt32();
            int floatIndex = 0;
            while (floatIndex < floatCount)
            {
                optFloatDates.Add(br.ReadSingle());
                floatIndex++;
            }

            int strCount = br.ReadInt32();
            int strIndex = 0;
            while (strIndex < strCount)
            {
                optStrDates.Add(br.ReadString());
                strIndex++;
            }

            int boolCount = br.ReadInt32();
            int boolIndex = 0;
            while (boolIndex < boolCount)
            {
                optBoolDates.Add(br.ReadBoolean());
                boolIndex++;
            }

            int vectorCount = br.ReadInt32();
            int vectorIndex = 0;
            while (vectorIndex < vectorCount)
            {
                float vx = br.ReadSingle();
                float vy = br.ReadSingle();
                float vz = br.ReadSingle();
                optVector3Dates.Add(new Vector3(vx, vy, vz));
                vectorIndex++;
            }

            int colorCount = br.ReadInt32();
            int colorIndex = 0;
            while (colorIndex < colorCount)
            {
                float cr = br.ReadSingle();
                float cg = br.ReadSingle();
                float cb = br.ReadSingle();
                float ca = br.ReadSingle();
                optColorDates.Add(new Color(cr, cg, cb, ca));
                colorIndex++;
            }
        }
    }

    //重载拷贝的过程
    public override void SubCopy(LabObject from)
    {
        // from must be a LabObjectOptics; any other type makes the cast yield null and the next
        // line throw NullReferenceException.
        LabObjectOptics labObjectOptics = from as LabObjectOptics;
        this.dLength0 = labObjectOptics.dLength0;
        this.dWidth0 = labObjectOptics.dWidth0;
        this.dHeight0 = labObjectOptics.dHeight0;
        this.x0 = labObjectOptics.x0;
        this.y0 = labObjectOptics.y0;
        this.z0 = labObjectOptics.z0;
        this.rx0 = labObjectOptics.rx0;
        this.ry0 = labObjectOptics.ry0;
        this.rz0 = labObjectOptics.rz0;

        // Items are assigned by index where this object already holds that index, and appended
        // otherwise.
        for (int i = 0; i < labObjectOptics.optIntDates.Count; i++)
        {
            SetOrAdd(this.optIntDates, i, labObjectOptics.optIntDates[i]);
        }
        for (int j = 0; j < labObjectOptics.optFloatDates.Count; j++)
        {
            SetOrAdd(this.optFloatDates, j, labObjectOptics.optFloatDates[j]);
        }
        for (int k = 0; k < labObjectOptics.optStrDates.Count; k++)
        {
            SetOrAdd(this.optStrDates, k, labObjectOptics.optStrDates[k]);
        }
        for (int m = 0; m < labObjectOptics.optBoolDates.Count; m++)
        {
            SetOrAdd(this.optBoolDates, m, labObjectOptics.optBoolDates[m]);
        }
        for (int l2 = 0; l2 < labObjectOptics.optVector3Dates.Count; l2++)
        {
            SetOrAdd(this.optVector3Dates, l2, new Vector3(labObjectOptics.optVector3Dates[l2].x, labObjectOptics.optVector3Dates[l2].y, labObjectOptics.optVector3Dates[l2].z));
        }
        for (int l = 0; l < labObjectOptics.optColorDates.Count; l++)
        {
            SetOrAdd(this.optColorDates, l, new Color(labObjectOptics.optColorDates[l].r, labObjectOptics.optColorDates[l].g, labObjectOptics.optColorDates[l].b, labObjectOptics.optColorDates[l].a));
        }
    }

    // Assigns index i where the list already holds it, and appends otherwise.
    static void SetOrAdd<T>(List<T> list, int i, T value)
    {
        // Callers walk i upward from zero, so i reaches at most list.Count, and at that point the
        // value is appended.
        if (i < list.Count) list[i] = value; else list.Add(value);
    }
}
