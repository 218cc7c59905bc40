/*
 * Holds a static lookup table that maps Unity scene names to numbered lab titles. init fills
 * parallel arrays at matching indexes and sets labCount. The lookup methods scan strUnityNO for a
 * scene name and use the matching index to read strLabName. Before init runs, every slot is null
 * and labCount is 0, so no lookup finds a match.
 */
using UnityEngine;

public static class Chm_Chu_Labs
{
    /// <summary>
    /// Parallel arrays: entry i of strUnityNO, strLabName and strLabNode all describe the same lab.
    /// strLabNode has 111 slots, but init fills only 0 to 14.
    /// </summary>
    public static string[] strUnityNO;//场景名
    public static string[] strLabName;//实验名称
    public static string[] strLabNode;
    /// <summary>
    /// Number of filled entries, which bounds the loops in SceneNameToLabName and SceneNameToIndex.
    /// </summary>
    public static int labCount;
    private static string target;
    private static string source;
    public static string currentNode = string.Empty;
    public static string currentScene = string.Empty;
    public static float ScrollbarVerticalValue = 1;
    static Chm_Chu_Labs()
    {
        strUnityNO = new string[15];
        strLabName = new string[15];
        strLabNode = new string[111];
        labCount = 0;
        target = "супер";
        source = "Pupip";
    }
    public static string GetLabNameFromUnityNO(string unityNO)
    {
        // Unlike the other lookups, this loop runs over the full array length of 15 rather than
        // labCount.
        for (int i = 0; i < strUnityNO.Length; i++)
        {
            if(strUnityNO[i] == unityNO)
            {
                // Drops the number prefix up to the dot, so "10.通信系统体验" becomes "通信系统体验".
                return strLabName[i].Substring(strLabName[i].IndexOf('.') + 1);
            }
        }
        // An unknown name, or a call made before init, logs an error and returns an empty string.
        Debug.LogError("场景名称错误!"+unityNO);
        return string.Empty;
    }
    public static void init()
    {
        strUnityNO[0] = "Lab00";
        strLabName[0] = "0.实验";
        strLabNode[0] = "大石桥市";

        strUnityNO[1] = "code";
        strLabName[1] = "1.信息的计数";
        strLabNode[1] = "大石桥市";

        strUnityNO[2] = "unit";
        strLabName[2] = "2.信息的量化";
        strLabNode[2] = "大石桥市";

        strUnityNO[3] = "bit";
        strLabName[3] = "3.信息的表示";
        strLabNode[3] = "大石桥市";

        strUnityNO[4] = "0000Code";
        strLabName[4] = "4.文本信源编译码";
        strLabNode[4] = "大石桥市";

        strUnityNO[5] = "error2";
        strLabName[5] = "5.信号编码技术";
        strLabNode[5] = "大石桥市";

        strUnityNO[6] = "errormqm";
        strLabName[6] = "6.二进制转米勒码";
        strLabNode[6] = "大石桥市";

        strUnityNO[7] = "errorcode";
        strLabName[7] = "7.计算机内部编码";
        strLabNode[7] = "大石桥市";

        strUnityNO[8] = "Adsl";
        strLabName[8] = "8.ADSL拨号上网";
        strLabNode[8] = "大石桥市";

        strUnityNO[9] = "TongXin";
        strLabName[9] = "9.单工通信方式";
        strLabNode[9] = "大石桥市";

        strUnityNO[10] = "TongXinSystem";
        strLabName[10] = "10.通信系统体验";
        strLabNode[10] = "大石桥市";

        strUnityNO[11] = "MovingBit";
        strLabName[11] = "11.分支与移位";
        strLabNode[11] = "大石桥市";

        strUnityNO[12] = "XunHuan";
        strLabName[12] = "12.循环结构";
        strLabNode[12] = "大石桥市";

        strUnityNO[13] = "Error";
        strLabName[13] = "13.传输差错控制";
        strLabNode[13] = "大石桥市";

        strUnityNO[14] = "Lab14";
        strLabName[14] = "14.实验";
        strLabNode[14] = "大石桥市";

        // Must equal the number of entries written above. Adding a lab also means enlarging the
        // arrays in the static constructor.
        labCount = 15;
    }
    public static string SceneNameToLabName(string strSceneName)
    {
        for (int i = 0; i < labCount; i++)
        {
            if(strUnityNO[i] == strSceneName)
            {
                // If a title has no dot, IndexOf gives -1, so Substring(0) returns the whole
                // title.
                return strLabName[i].Substring(strLabName[i].IndexOf('.') + 1);
            }
        }
        return string.Empty;
    }
    public static int SceneNameToIndex(string strSceneName)
    {
        for (int i = 0; i < labCount; i++)
        {
            if(strUnityNO[i] == strSceneName)
            {
                return i;
            }
        }
        // -1 means no match, which also happens before init because the loop does not run.
        return -1;
    }
}
