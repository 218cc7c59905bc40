/*
 * Holds the electrics module's global settings as static fields: wire color and width, current
 * display thresholds and colors, background choice, desktop color and the discovery notes. The
 * static constructor fills in defaults before first use, so loading a saved file only overwrites
 * those defaults. Save and Load write and read the persisted subset in one fixed order, and the
 * two must stay in step or every later value is misread. Runtime flags and the object lists are
 * not persisted, and UpdateJieXianZhus refills one list from the scene on demand.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ElectricsCommon
{
    public static Color colWire;

    public static float fWidthWire;

    public static float fMaxDirectI;

    public static float fMinDirectI;

    public static int iDirectIShowType;

    public static Color colDirectI;

    public static Color colDirectDZ;

    public static string strBackgroundType;

    public static Color colBackground;

    public static Color colDesktopColor;

    public static DiscoveryNotes discoveryNotes;

    //发现板的六个条目
    public static string idText1 = "idText1";
    public static string idText2 = "idText2";
    public static string idText3 = "idText3";
    public static string idText4 = "idText4";
    public static string idText5 = "idText5";
    public static string idText6 = "idText6";

    public static bool hasChanged;

    public static bool hasObjBurnout;

    public static bool isOperateWire;

    public static List<GameObject> JieXianZhus;

    public static List<GameObject> QiTa_GuangYuans;

    public static List<GameObject> QiTa_ReYuans;

    /// <summary>
    /// Runs once before any member is first touched, so every field has a value even if Load is
    /// never called; discoveryNotes is created and initialised here so that Save and Load can call
    /// into it.
    /// </summary>
    static ElectricsCommon()
    {
        ElectricsCommon.colWire = new Color(0.6f, 0f, 0f, 1f);
        ElectricsCommon.fWidthWire = 2f;
        ElectricsCommon.fMaxDirectI = 1f;
        ElectricsCommon.fMinDirectI = 0.01f;
        ElectricsCommon.iDirectIShowType = 0;
        ElectricsCommon.colDirectI = new Color(1f, 1f, 0f, 0.5f);
        ElectricsCommon.colDirectDZ = new Color(0f, 1f, 1f, 0.5f);
        ElectricsCommon.strBackgroundType = "不选纸笔图片";

        ElectricsCommon.colBackground = new Color(0.2f, 0.2f, 0.2f);
        ElectricsCommon.colDesktopColor = new Color(0f, 0.3764706f, 0.34901962f, 1f);
        ElectricsCommon.discoveryNotes = new DiscoveryNotes();
        ElectricsCommon.discoveryNotes.Init();

        // Starts true; this flag, hasObjBurnout and isOperateWire are not written by Save, so they
        // take these values on each run rather than coming from a file.
        ElectricsCommon.hasChanged = true;
        ElectricsCommon.hasObjBurnout = false;

        ElectricsCommon.isOperateWire = false;
        ElectricsCommon.JieXianZhus = new List<GameObject>();
        ElectricsCommon.QiTa_GuangYuans = new List<GameObject>();
        ElectricsCommon.QiTa_ReYuans = new List<GameObject>();
    }

    /// <summary>
    /// Rebuilds the list from scratch, and clearing first keeps repeated calls from piling up
    /// duplicates. FindGameObjectsWithTag returns only active objects and throws if the tag is not
    /// defined in the project.
    /// </summary>
    public static void UpdateJieXianZhus()
    {
        GameObject[] array = GameObject.FindGameObjectsWithTag("pwire");
        ElectricsCommon.JieXianZhus.Clear();
        for (int num = 0; num < array.Length; num++)
        {
            ElectricsCommon.JieXianZhus.Add(array[num]);
        }
    }

    public static void Save(BinaryWriter bw)
    {
        Lab3D.SaveColor(bw, ElectricsCommon.colWire);
        bw.Write(ElectricsCommon.fWidthWire);
        bw.Write(ElectricsCommon.fMaxDirectI);
        bw.Write(ElectricsCommon.fMinDirectI);
        bw.Write(ElectricsCommon.iDirectIShowType);
        Lab3D.SaveColor(bw, ElectricsCommon.colDirectI);
        Lab3D.SaveColor(bw, ElectricsCommon.colDirectDZ);
        // BinaryWriter writes the string with a length prefix, which ReadString in Load relies on;
        // a null value would throw here.
        bw.Write(ElectricsCommon.strBackgroundType);
        Lab3D.SaveColor(bw, ElectricsCommon.colBackground);
        Lab3D.SaveColor(bw, ElectricsCommon.colDesktopColor);
        ElectricsCommon.discoveryNotes.Save(bw);
    }

    public static void Load(BinaryReader br)
    {
        Lab3D.LoadColor(br, out ElectricsCommon.colWire);
        ElectricsCommon.fWidthWire = br.ReadSingle();
        ElectricsCommon.fMaxDirectI = br.ReadSingle();
        ElectricsCommon.fMinDirectI = br.ReadSingle();
        ElectricsCommon.iDirectIShowType = br.ReadInt32();
        Lab3D.LoadColor(br, out ElectricsCommon.colDirectI);
        Lab3D.LoadColor(br, out ElectricsCommon.colDirectDZ);
        ElectricsCommon.strBackgroundType = br.ReadString();
        Lab3D.LoadColor(br, out ElectricsCommon.colBackground);
        Lab3D.LoadColor(br, out ElectricsCommon.colDesktopColor);
        ElectricsCommon.discoveryNotes.Load(br);
    }
}
