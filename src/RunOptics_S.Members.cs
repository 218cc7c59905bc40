/*
 * Switches the scene lights and records the state here and in OpticCommon.LightBool; a missing
 * light is skipped.
 */
using UnityEngine;

// RunOptics_S 的灯光开关（面板上的灯按钮调用）
public partial class RunOptics_S
{
    /// <summary>
    /// 开关灯：记下灯的状态，显示或隐藏场景里的灯
    /// </summary>
    public void LightSwittch(bool isOn)
    {
        LightState = isOn;
        OpticCommon.LightBool = isOn;
        if (Mainlight != null) Mainlight.SetActive(isOn);
        if (CubLight != null) CubLight.SetActive(isOn);
    }
}
