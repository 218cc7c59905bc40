/// <summary>
/// The mark between an object's show name and the rest of its variable's name ("Ball1.X"), as the
/// moving object's variable list (_PanelMovingObjectSetting_S) splits it; "." as the objects'
/// variables are named.
/// </summary>
public static class ChangeBanjing
{
    public static string strEnd = ".";
}
