// Stand-in for VIDE Dialogues' running localization (VIDE_Data): its language table is not in the project,
// so GetText gives back the key it was asked for, as the string-hiding stand-ins do.
namespace VIDE_Data
{
    public static class Localization
    {
        public static class RunningLocalized
        {
            public static string GetText(string key) { return key; }
        }
    }
}
