using UnityEngine.UI;

/// <summary>
/// What a message box does when it closes; the serial-number dialog passes its own kind.
/// </summary>
public enum HandleFinishMessageEvent
{
    None = 0,
    MessageBox_plugin_SN,
}

public static partial class Lab3D
{
    public static int ShowMessageBox(string strTitle, string strMessage, HandleFinishMessageEvent type, InputField inputFiled)
    {
        return ShowMessageBox(strTitle, strMessage, (int)type, inputFiled);
    }
}
