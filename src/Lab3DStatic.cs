// 场景名、语言表键和物体名的常量表。表的原文不在工程里：如同其它隐藏字符串的类，每项就是它自己的名字。
public static class Lab3DStatic
{
    /// <summary>
    /// Each value is the identifier's own text, so the scene name and its two keys differ only by
    /// the currentSceneName and currentSceneNotesName suffixes.
    /// </summary>
    public const string phy_chu_017_guangludekenixing = "phy_chu_017_guangludekenixing";
    public const string phy_chu_017_guangludekenixing_currentSceneName = "phy_chu_017_guangludekenixing_currentSceneName";
    public const string phy_chu_017_guangludekenixing_currentSceneNotesName = "phy_chu_017_guangludekenixing_currentSceneNotesName";
    public const string drawmartin_potential_title_name_physics = "drawmartin_potential_title_name_physics";
    public const string Lab3d_PotentialPhy_HideProtractor = "Lab3d_PotentialPhy_HideProtractor";
    public const string Lab3d_PotentialPhy_ShowProtractor = "Lab3d_PotentialPhy_ShowProtractor";
    public const string Lab3d_PotentialPhy_IncidentAngle = "Lab3d_PotentialPhy_IncidentAngle";
    public const string Lab3d_PotentialPhy_LightOpen = "Lab3d_PotentialPhy_LightOpen";
    public const string Lab3d_PotentialPhy_LightExit = "Lab3d_PotentialPhy_LightExit";
    public const string Lab3d_lab14_BtnSwitchSides = "Lab3d_lab14_BtnSwitchSides";
    /// <summary>
    /// Since LabLanguage.Translate returns its key unchanged, passing LabReset or Lab_normal to it
    /// gives back the same text.
    /// </summary>
    public const string LabReset = "LabReset";
    public const string Lab_normal = "Lab_normal";
    /// <summary>
    /// Parent and LightParent carry no prefix, unlike the Lab3d_ keys above.
    /// </summary>
    public const string Parent = "Parent";
    public const string LightParent = "LightParent";
}
