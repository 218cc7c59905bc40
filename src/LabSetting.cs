/*
 * Holds a set of display options (a string, colours, floats, flags and an anti-aliasing count)
 * that can be copied between instances.
 */
using UnityEngine;

public class LabSetting
{
    public string strSurrounding;
    public Color colGB;
    public float fHJLight;
    public float fSYLight;
    public bool isShadow;
    public bool isRefect;
    public int iAntiAliasing;
    public Color colGlass;
    public float fMetallicGlass;
    public float fSmoothnessGlass;

    /// <summary>
    /// Overwrites every field from the argument; the Color fields are structs and so are copied by
    /// value, and a null argument throws NullReferenceException.
    /// </summary>
    public void Copy(LabSetting from)
    {
        strSurrounding = from.strSurrounding;
        colGB = from.colGB;
        fHJLight = from.fHJLight;
        fSYLight = from.fSYLight;
        isShadow = from.isShadow;
        isRefect = from.isRefect;
        iAntiAliasing = from.iAntiAliasing;
        colGlass = from.colGlass;
        fMetallicGlass = from.fMetallicGlass;
        fSmoothnessGlass = from.fSmoothnessGlass;
    }

    public void LoadSetting()
    {

    }


    public void SaveSetting()
    {

    }

}
