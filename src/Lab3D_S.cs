/*
 * Holds the shared static state of a 3D lab simulation and the helpers that act on it. Scene
 * objects are registered in labObjs and tranCtrls and found again by game object, name, name
 * prefix or guid. Links between objects are stored on both ends as LinkedTo and LinkedBy records:
 * AddLinkTos creates them, FixLinkTosPosition snaps them into allowed ranges, and RemoveLinkTos or
 * RemoveAllLinkeds tear them down. Init resets the per-scene fields and empties the lists, so
 * objects from a previous scene are not found. Other helpers clamp transforms and rigidbody
 * velocities, push overlapping objects apart, show message boxes, load tab-separated language
 * tables and compare decoded unlock strings with the current time. The nested classes hold link
 * and translate settings, and each has Save and Load methods that use the same binary field order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine.Networking;
using File = System.IO.File;
using StringReader = System.IO.StringReader;
using StringSplitOptions = System.StringSplitOptions;
using UnityEngine.XR;
using Valve.VR;
using System.Linq;

/// <summary>
/// 程序核心全局数据存储器类  2018-05-08
/// </summary>
public static partial class Lab3D
{
    public static string defineOS = "win32";
    public static string showModel = "LeftRight";
    public static bool is3DEnabled = false;
    public static bool isVREnabled = false;
    public static string LabModel = "PC";
    public static bool isVRVersion = true;

    public static string typeOf3D = "Normal";
    public static float EyeDis = 0.024f; //眼距
    public static int ChangeLR = 1;
    public static float widthOf3D = 1280;
    public static float heightOf3D = 800;
    public static bool isReSized = false;
    public static float PanelFormScale = 1.5f;      //窗口缩放倍率
    public static float PanelFormScaleBase = 1.75f; //窗口缩放倍率
    public static float initResolutionWidth;
    public static float initResolutionHeight;
    public static int initWindowsPosX;
    public static int initWindowsPoxY;
    /// <summary>
    /// Each channel is divided by 255 to fit Unity's 0..1 colour range. For example, 243 / 255 ≈
    /// 0.953 for red, and alpha 255 / 255 = 1.
    /// </summary>
    public static Color colorOrange = new Color(243f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
    public static Color colorOrangeButton = new Color(255f / 255f, 165f / 255f, 75f / 255f, 255f / 255f);
    public static Color colorOrangeHighLight = new Color(0.9764706f, 0.78039217f, 0.6098039f, 1f);
    public static AssetBundle astCommon;
    public static AssetBundle astPhy_Chu_Notes; //物理初中实验手册
    public static AssetBundle astPhy_Gao_Notes; //物理高中实验手册
    public static AssetBundle astChm_Chu_Notes; //化学初中实验手册
    public static AssetBundle astChm_Gao_Notes; //化学高中实验手册

    public static string ResPath_Objects = "Materials/Objects/";
    public static string ResPath_Components = "Materials/Components/";
    public static string ResPath_ChemLabButtons = "Materials/ChemLabButtons/";
    public static string ResPath_ChemLabObjects = "Materials/ChemLabObjects/";

    public static string currentSceneName;
    public static string currentSceneTitleName = "XXX实验";
    public static string currentSceneNotesName = string.Empty;
    public static string currentSceneType = "1";
    public static string strTitleNameDatas = string.Empty;
    public static string titleNamePY = string.Empty;
    public static bool isCanvasHomeTongBu = false;
    public static bool isLoading = false;       //是否正在加载场景中
    public static int ObjNameNO = 0;

    /// <summary>
    /// Every Find helper searches this list linearly and returns the first match, so a duplicate
    /// name or guid hides later entries. Init empties it, and DeleteLabObject removes one entry.
    /// </summary>
    public static List<LabObject> labObjs = new List<LabObject>();
    /// <summary>
    /// FindTCByGameObject searches this list, DeleteLabObject removes the deleted object's entry,
    /// and Init clears it.
    /// </summary>
    public static List<TranslateControl> tranCtrls = new List<TranslateControl>();
    public static float mouseX;         //当前鼠标X坐标
    public static float mouseY;         //当前鼠标Y坐标
    /// <summary>
    /// UpdateLinkTos and SeparateGmeObjXZ branch on this value. With 1, a selected object is
    /// treated as being dragged; with 0, links are rebuilt freely.
    /// </summary>
    public static int mouseState;       //当前 0=未按下  1=按下
    public static bool isMouseSelected = false; //是否有鼠标选中物体
    public static bool isCameraInit = false;
    public static bool isMouseCtrlButton = false;
    /// <summary>
    /// ScreenOperater adds one per call and does nothing until the count reaches Screen.width / 50.
    /// Init sets it back to zero.
    /// </summary>
    public static int iValidCount = 0; //play后有效帧计数(50帧后)2018-06-02修改50帧为100帧
    public static int iPlayStation = 0; //play后有效帧计数状态 0=未play   1=play
    public static int iEditStation = 1; //play后有效帧计数状态 0=未play   1=play
    public static bool isFreeze = false;
    public static string lastSelectedGmeObjName;
    public static bool isPanelControlDown = false;
    public static GameObject gmePanelControlDown = null;
    public static bool isShowingDialog = false;
    public static int iShowModalLevel = 0; //提示窗显示的级别 是模态就要强制退出 0=没有模态
    public static int frameCount = 0;
    public static float[] randomValue = new float[3000];
    /// <summary>
    /// Only FunAA and FunAW set this to true, when their decoded text starts with the current
    /// timestamp. Init, FunLoadScene, the failing branch of FunAA/FunAW and a failed
    /// UpdateShiYanType1 lookup set it to false.
    /// </summary>
    public static bool isUnlocked = false;
    public static bool isNetPassed = false;
    public static bool isCameraLocked = false;
    public static float f_Touch2_SuoFang = 0.03f;
    public static float f_Touch2_SuoFang_O = 0.5f;
    public static string str_Application_persistentDataPath = string.Empty;
    /// <summary>
    /// 物体菜单当前选中物体
    /// </summary>
    public static LabObject menuLabObject = null;

    public static float timeOld;       //旧的时间
    public static float timeNew;       //新的时间
    public static float timeStep;      //时间步长
    public static string strDebug = string.Empty;

    public static string str3DText = "这是临时测试的3D文字！演示校验";
    public static bool isAlwaysShowShadow = true;
    /// <summary>
    /// This is one shared instance. UpdateShiYanTypeA writes its lookAtPositionNow1, and FunAW
    /// turns a camera toward its initLookAtPosition1.
    /// </summary>
    public static LabScene labScene = new LabScene();
    public static LabQJX labQJX = new LabQJX();

    /// <summary>
    /// UpdatePlayerAndPlayerControl rebuilds this list from active objects tagged UI, and rebuilds
    /// PlayerControllers from active objects tagged Player. Init only empties both lists.
    /// </summary>
    public static List<GameObject> Players = new List<GameObject>();
    public static List<GameObject> PlayerControllers = new List<GameObject>();

    public static string strDeviceID = string.Empty;   //当前设备ID号
    public static string strDeviceOS = string.Empty;   //当前设备系统
    public static string strUserSn = string.Empty;     //当前用户唯一编号
    public static string strUserEmail = string.Empty;  //当前用户邮箱
    public static string strUserName = string.Empty;   //当前用户真实全程
    public static string strUserUnitName = string.Empty; //当前用户单位
    public static string strUserType = "<USER_TYPE_KEY>";   //当前用户的软件类型 是Math3D还是其它
    public static string strLoadingMessage = string.Empty;   //服务器端返回的消息值
    public static string strEncryptType = string.Empty;   //服务器端返回的类型
    public static string strUserInfo = string.Empty;   //系统生成的标识用户授权的唯一key
    public static string strVersionDate = "2018-11-07 11:28:00";   //程序的成员功能修改日期(2018-07-08 15:54:00) 用于更新程序时判断下载哪个文件版本的依据
    public static string strNowFileVersion = string.Empty;   //当前文件的创建日期
    public static string strOEM = string.Empty;   //授权的代理商OEM
    public static int[] pInt = new int[10];
    public static int[] keyHandles = new int[8];   //8个key的句柄
    public static int[] keyNumber = new int[8];   //8个key的dog_num
    public static bool isDogFound = false;     //10个加密锁是否找全了
    public static bool isDogOpened = false;     //10个加密锁是否都打开了
    public static bool isDogCommon = false;     //10个加密锁是否都通过了验证
    public static bool isDogSpecial = false;     //10个加密锁中的特殊锁是否都通过了验证
    public static byte[] p03DBytes = new byte[16];
    public static int iDllSize = 0;
    public static string strDllPath = string.Empty;   //UnionHIDDog.dll动态链接库路径

    //阿里云测试通过后发布时，开启以下定义
    public static int iCheckYearA = 100; //当前年+ 100 与服务器端取得的年进行同比 大于等于则通过
    public static int iCheckYearB = 18; //服务器端取得的年 与 2018 同比 小于等于则通过
    /// <summary>
    /// UpdatePlayerAndPlayerControl sets this to the local time on each call and derives iYear and
    /// iMonth from it.
    /// </summary>
    public static System.DateTime labDateTime = new System.DateTime();

    public static int iYear; //当前年
    public static int iMonth;    //当前月

    /// <summary>
    /// The value is in pascals, one standard atmosphere.
    /// </summary>
    public const float standardAP = 101325.0f; //标准大气压
    /// <summary>
    /// This is 0 °C in kelvin.
    /// </summary>
    public const float standardT = 0 + 273.15f;   //标准室温摅
    /// <summary>
    /// This is 20 °C in kelvin: 20 + 273.15 = 293.15 K. Unlike the two constants above, it can be
    /// changed at run time.
    /// </summary>
    public static float environmentT = 20 + 273.15f;   //当前环境温度

    public static string environmentQiTi = "氧气";   //化学实验台的空气成分，在化学实验室中设定

    /// <summary>
    /// 各场景的汉字对照集合库2017-10-23
    /// </summary>
    public static Dictionary<string, string> languagesDic = new Dictionary<string, string>();
    /// <summary>
    /// 当前语言类型 _CHN(简体中文)
    /// </summary>
    public static string languageStr = string.Empty;
    /// <summary>
    /// 实验简介 = 实验点
    /// </summary>
    public static string languageSYJJStr = "实验简介";
    /// <summary>
    /// 实验目的 = 实验点 = 实验线路搭建 ... 如：实验目的 工具 操作说明等
    /// </summary>
    public static string languageSYMDStr = "实验目的";
    /// <summary>
    /// 实验原理 = 实验点
    /// </summary>
    public static string languageSYYLStr = "实验原理";
    /// <summary>
    /// 实验器材 = 实验点
    /// </summary>
    public static string languageSYQCStr = "实验器材";
    /// <summary>
    /// 实验步骤 = 关闭中间按钮 ... 如：实验操作步骤 初始闭合开关S1 立即断开开关S1 ...
    /// </summary>
    public static string languageSYBZStr = "实验步骤";
    /// <summary>
    /// 实验记录 = 关闭最小化按钮
    /// </summary>
    public static string languageSYJLStr = "实验记录";

    public static string languageSYJJJudgeStr = "实验简介";
    public static string languageSYMDJudgeStr = "实验目的";
    public static string languageSYYLJudgeStr = "实验原理";
    public static string languageSYQCJudgeStr = "实验器材";
    public static string languageSYBZJudgeStr = "实验操作步骤";
    public static string languageSYJLJudgeStr = "实验报告结论";

    /// <summary>
    /// 系统初始化
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        // Resets input, selection, dialog and title state for a new scene. The four lists are
        // cleared at the end, so lookups can no longer return objects registered by the previous
        // scene.
        mouseState = 0;
        isMouseSelected = false;
        isCameraInit = false;
        isPanelControlDown = false;
        gmePanelControlDown = null;
        isMouseCtrlButton = false;
        iValidCount = 0; //50帧
        lastSelectedGmeObjName = string.Empty;
        menuLabObject = null;
        isFreeze = false;
        isUnlocked = false;
        isShowingDialog = false;
        strTitleNameDatas = string.Empty;
        titleNamePY = string.Empty;
        ObjNameNO = 0;
        currentSceneName = string.Empty;
        currentSceneTitleName = "XXX实验";
        // The notes name is reset to the same placeholder as the title, not to the empty string it
        // is declared with.
        currentSceneNotesName = "XXX实验";
        currentSceneType = "1"; //1现有场景 <>1正在建设中的场景
        tranCtrls.Clear();
        labObjs.Clear();
        Players.Clear();
        PlayerControllers.Clear();
    }

    /// <shortdes>
    ///  根据GameObject查找TranslateControl集合中对象
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TranslateControl FindTCByGameObject(GameObject gme)
    {
        // Compares by Unity object equality and returns the first registered control for gme, or
        // null when none is registered. DeleteLabObject passes that result straight to
        // List.Remove.
        TranslateControl result = null;
        foreach (TranslateControl transCtrl in tranCtrls)
        {
            if (transCtrl.gameObject == gme)
            {
                result = transCtrl;
                break;
            }
        }

        return result;
    }

    /// <shortdes>
    ///  根据GameObject查找LabObject集合中对象
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGameObject(GameObject tmpGme)
    {
        // Returns the first LabObject whose gmeObj is tmpGme, or null. AddLinkTos relies on this
        // to turn a collider's scene root back into its LabObject.
        LabObject result = null;
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.gmeObj == tmpGme)
            {
                result = labObj;
                break;
            }
        }

        return result;
    }

    /// <shortdes>
    ///  根据guid查找LabObject集合中对象  OK
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByName(string name)
    {
        // Uses an exact, case-sensitive name comparison. ShowMessageBox and DeleteLabObject look
        // objects up through this method.
        LabObject result = null;
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.name == name)
            {
                result = labObj;
                break;
            }
        }

        return result;
    }

    /// <shortdes>
    ///  更新实验类型1集合  OK
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanType1()
    {
        // Encodes titleNamePY byte by byte and checks whether the result appears in
        // strTitleNameDatas. This method can only clear isUnlocked; it never sets it to true.
        int i;
        // The bytes come from the platform default encoding, so a non-ASCII title can give
        // different byte counts on different systems.
        byte[] bys = System.Text.Encoding.Default.GetBytes(titleNamePY);
        string tmpStr = string.Empty;
        int bb = 0;
        for (i = 0; i < bys.Length; i++)
        {
            // For 'a' (97) at i = 0 this gives 97*3 + 33 + 0 = 324. For 'b' (98) at i = 1 it gives
            // 98*3 + 33 + 1 = 328.
            bb = bys[i] * 3 + 33 + i % 3;
            // The first value starts the string and each later one is prefixed with ';'. The two
            // bytes above give "324;328".
            if (0 != i)
            {
                tmpStr += ";" + bb.ToString();
            }
            else
            {
                tmpStr = bb.ToString();
            }
        }

        // This is a substring test, so a match anywhere passes, even inside a longer entry. An
        // empty titleNamePY gives an empty tmpStr, which IndexOf always finds at 0.
        if (-1 == strTitleNameDatas.IndexOf(tmpStr))
        {
            isUnlocked = false;
        }
    }

    /// <shortdes>
    ///  根据 name.StartsWith 判断出LabObject
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByNameSW(String nameSW)
    {
        // Uses a prefix match; the string overload of StartsWith compares culture-sensitively. An
        // empty nameSW matches the first registered object.
        LabObject result = null;
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.name.StartsWith(nameSW))
            {
                result = labObj;
                break;
            }
        }

        return result;
    }

    /// <shortdes>
    ///  根据guid查找LabObject集合中对象  OK
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LabObject FindLabObjectByGuid(String guid)
    {
        // Link records point at their target through this guid lookup, so a guid missing from
        // labObjs gives null to every caller.
        LabObject result = null;
        foreach (LabObject labObj in labObjs)
        {
            if (labObj.guid == guid)
            {
                result = labObj;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 根据当前物体查找根节点物体  OK
    /// </summary>
    /// <param name="child"></param>
    /// type=1查找根物体 2根据tag向上查找 其它返回null
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetRootGameObjectFormChild(GameObject child, int type)
    {
        // Type 2 walks upward and stops at the top of the hierarchy or at the first object tagged
        // Player. The top is checked before the tag, so a root is returned whatever its tag.
        if (2 == type)
        {
            if (null == child.transform.parent)
            {
                return child;
            }

            if (child.tag == "Player")
            {
                return child;
            }

            return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
        }

        // Type 1 recurses until an object has no parent. For example, a chain Table/Lamp/Bulb
        // starting at Bulb returns Table.
        if (1 == type)
        {
            if (null != child.transform.parent)
            {
                return GetRootGameObjectFormChild(child.transform.parent.gameObject, type);
            }

            return child;
        }

        // Any other type returns null. For types 1 and 2, child must not be null because its
        // transform is read immediately.
        return null;
    }

    /// <summary>
    /// 根据当前物体查找子物体中名称匹配的物体  OK
    /// </summary>
    /// <param name="fatherGmeObj"></param>
    /// <param name="startsWith"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectStartsWith(GameObject fatherGmeObj, string startsWith)
    {
        // Searches depth-first in pre-order: each direct child is tested, then its whole subtree,
        // before the next sibling. fatherGmeObj itself is never tested, and null means no
        // descendant's name has the prefix.
        GameObject childGmeObj = null;
        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.gameObject.name.StartsWith(startsWith))
            {
                return child.gameObject;
            }

            childGmeObj = GetChildGameObjectStartsWith(child.gameObject, startsWith);
            if (null != childGmeObj)
            {
                return childGmeObj;
            }
        }

        return null;
    }

    /// <summary>
    /// 更新实验类型A集合
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateShiYanTypeA()
    {
        // Builds the same encoded title as UpdateShiYanType1. On a miss it moves the shared camera
        // target instead of clearing isUnlocked.
        byte[] bys = System.Text.Encoding.Default.GetBytes(titleNamePY);
        string tmpStr = string.Empty;
        int factor = 3;
        // 3 * (3*3 + 2) = 33, so each value equals bys[i]*3 + 33 + i%3, as in UpdateShiYanType1.
        int offset = factor * (factor * factor + 2);
        int bb = 0;
        for (int i = 0; i < bys.Length; i++)
        {
            bb = bys[i] * factor + offset + i % factor;
            if (0 != i)
            {
                tmpStr += ";" + bb.ToString();
            }
            else
            {
                tmpStr = bb.ToString();
            }
        }

        // When the encoded title is absent, labScene.lookAtPositionNow1 is set to (0, 0, -150).
        if (-1 == strTitleNameDatas.IndexOf(tmpStr))
        {
            labScene.lookAtPositionNow1 = new Vector3(0, 0, -150);
        }
    }

    /// <shortdes>
    /// 设置游戏物体的层次名 OK
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetChildLayer(GameObject tmpGmeObj, string str)
    {
        // Only children tagged UI get the new layer, and recursion only goes down through them. A
        // UI object under an untagged child is left as it is, and tmpGmeObj's own layer is never
        // changed. NameToLayer returns -1 for a layer name that is not defined.
        foreach (Transform trans in tmpGmeObj.transform)
        {
            if (trans.gameObject.tag == "UI")
            {
                trans.gameObject.layer = LayerMask.NameToLayer(str);
                SetChildLayer(trans.gameObject, str);
            }
        }
    }

    /// <shortdes>
    /// 根据当前物体的名称查找子物体  OK
    /// </shortdes>
    /// <param name="fatherGmeObj"></param>
    /// <param name="childName"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static GameObject GetChildGameObjectByName(GameObject fatherGmeObj, string childName)
    {
        // Uses the same depth-first order as GetChildGameObjectStartsWith, but with exact name
        // equality. With duplicate names, it returns the first one reached in that order, which is
        // not always the shallowest.
        GameObject childGmeObj = null;
        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.gameObject.name == childName)
            {
                return child.gameObject;
            }

            childGmeObj = GetChildGameObjectByName(child.gameObject, childName);
            if (childGmeObj != null)
            {
                return childGmeObj;
            }
        }

        return null;
    }

    /// <summary>
    /// linkNameSW 的关系合法集合中是否存在type类型 OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkNameSW"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedBy FindLinkedByByLinkNameSW(LabObject labObj, string linkNameSW)
    {
        // Returns the first LinkedBy on labObj with this linkNameSW, whatever its linkType, or
        // null when there is none.
        LinkedBy result = null;
        foreach (LinkedBy linkedBy in labObj.linkedBys)
        {
            if (linkedBy.linkNameSW == linkNameSW)
            {
                result = linkedBy;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// type 的关系合法集合中是否存在type类型 OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkType"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedTo FindLinkedToByType(LabObject labObj, string linkType)
    {
        // Returns the first LinkedTo of this linkType, or null. An object can hold several links
        // of one type, and the later ones are not seen here.
        LinkedTo result = null;
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkType == linkType)
            {
                result = linkedTo;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 根据linkNameSW实现查找
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkNameSW"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkByProperty FindLinkByPropertyBylinkNameSW(LabObject labObj, string linkNameSW)
    {
        // Looks up one of labObj's declared link-by slots by name alone, not by type, and returns
        // the first match or null.
        LinkByProperty result = null;
        foreach (LinkByProperty linkByProperty in labObj.linkByPropertys)
        {
            if (linkByProperty.linkNameSW == linkNameSW)
            {
                result = linkByProperty;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 根据linkNameSW实现查找  OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkNameSW"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkedTo FindLinkedToByLinkToPropertyLinkNameSW(LabObject labObj, string linkNameSW)
    {
        // Reads linkedTo.linkToProperty on each entry, so a LinkedTo whose reference is null
        // throws here. AddLinkTos and UpdateLinkedProperty set that reference.
        LinkedTo result = null;
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (linkedTo.linkToProperty.linkNameSW == linkNameSW)
            {
                result = linkedTo;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Type 的关系合法集合中是否存在type类型
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkType"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LinkToProperty FindLinkedToPropertyByType(LabObject labObj, string linkType)
    {
        // Searches the slots labObj offers for linking, not its existing links, and returns the
        // first slot of linkType.
        LinkToProperty result = null;
        foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            if (linkToProperty.linkType == linkType)
            {
                result = linkToProperty;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// 根据成员物体更新linkTos对应的成员物体的linkBys
    /// </summary>
    /// <param name="labObj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkedProperty(LabObject labObj)
    {
        // Restores the object references on each LinkedTo, which LinkedTo.Save and Load do not
        // write. linkToProperty is found by linkType among labObj's own slots. linkByProperty is
        // found by both linkNameSW and linkType among the slots of the object named by guid.
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
            {
                // The first slot with a matching type wins. If no slot matches, the reference
                // keeps whatever value it had.
                if (linkedTo.linkType == linkToProperty.linkType)
                {
                    linkedTo.linkToProperty = linkToProperty;
                    break;
                }
            }

            // The target must still be registered, because the loop below reads its
            // linkByPropertys without a null check.
            LabObject linkedToLabObj = Lab3D.FindLabObjectByGuid(linkedTo.guid);
            foreach (LinkByProperty linkByProperty in linkedToLabObj.linkByPropertys)
            {
                if (linkedTo.linkNameSW == linkByProperty.linkNameSW)
                {
                    if (linkedTo.linkType == linkByProperty.linkType)
                    {
                        linkedTo.linkByProperty = linkByProperty;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示提示框
    /// strTitle标题 strMessage内容 type按钮 0OK1Cancel inputFiled输入框
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ShowMessageBox(string strTitle, string strMessage, int type, InputField inputFiled)
    {
        // While isShowingDialog is true the call does nothing. Every path returns 0.
        if (isShowingDialog)
        {
            return 0;
        }

        LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        // The box is created once under CanvasOUT and reused on later calls. Unity names the
        // instance with the "(Clone)" suffix, which is how it is found again.
        if (!GameObject.Find("MessageBox(Clone)"))
        {
            GameObject gme = GameObject.Instantiate(Resources.Load("MessageBox"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            GameObject gmeCanvasOUT = GameObject.Find("CanvasOUT");
            gme.transform.SetParent(gmeCanvasOUT.transform);
            gme.transform.localScale = new Vector3(1, 1, 1);
            Rect rect = gmeCanvasOUT.GetComponent<RectTransform>().rect;
            // Sets the anchored x to minus half the canvas width. For example, a canvas 1600 wide
            // places the box at (-800, 0).
            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-rect.width / 2f, 0f);
        }

        _MessageBox_S msgBoxS = GameObject.Find("MessageBox(Clone)").GetComponent<_MessageBox_S>();
        msgBoxS.gmeTitle.GetComponent<Text>().text = strTitle;
        msgBoxS.gmeMessage.GetComponent<Text>().text = strMessage;
        msgBoxS.inputField = inputFiled;

        isMouseCtrlButton = true;
        return 0;
    }

    /// <summary>
    /// Works like ShowMessageBox, except the instance is renamed MessageBoxQTX so it is found apart
    /// from the ordinary "(Clone)" box. Both are built from the same MessageBox resource, and every
    /// path returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ShowMessageBoxForClose(string strTitle, string strMessage, int type, InputField inputFiled)
    {
        if (isShowingDialog == false)
        {
            LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
            if (!GameObject.Find("MessageBoxQTX"))
            {
                GameObject gme = GameObject.Instantiate(Resources.Load("MessageBox"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                GameObject gmeCanvasOUT = GameObject.Find("CanvasOUT");
                gme.transform.SetParent(gmeCanvasOUT.transform);
                // SetParent makes the box the last child, so childCount - 2 puts it just before
                // the child that was last before. For example, with 5 children after adding, it
                // goes to index 3. In uGUI, later siblings draw on top.
                gme.transform.SetSiblingIndex(gme.transform.parent.childCount - 2);
                gme.transform.localScale = new Vector3(1, 1, 1);
                Rect rect = gmeCanvasOUT.GetComponent<RectTransform>().rect;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-rect.width / 2f, 0f);
                gme.name = "MessageBoxQTX"; //区分开两种类型的对话框
            }

            _MessageBox_S msgBoxS = GameObject.Find("MessageBoxQTX").GetComponent<_MessageBox_S>();
            msgBoxS.gmeTitle.GetComponent<Text>().text = strTitle;
            msgBoxS.gmeMessage.GetComponent<Text>().text = strMessage;
            msgBoxS.inputField = inputFiled;
            msgBoxS.gameObject.name = "MessageBoxQTX";
            isMouseCtrlButton = true;
        }

        return 0;
    }

    /// <summary>
    /// 生成3D文字并解码显示其内容
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ScreenOperater()
    {
        // The counter goes up on every call. With Screen.width 1920, integer division gives 1920 /
        // 50 = 38, so the body first runs on the 38th call after Init.
        iValidCount++;
        if (iValidCount < Screen.width / 50)
        {
            return;
        }

        // Once an object named 3DText exists, the method returns at once, so the text is built and
        // decoded only once while that object lives.
        if (null != GameObject.Find("3DText"))
        {
            return;
        }

        // Requires an object named "Main Camera" with a CameraMain_S component. The TextMesh it
        // creates must hold a comma-separated list of integers, which the loops below parse.
        GameObject gmeMainCamera = GameObject.Find("Main Camera");
        CameraMain_S cmr = gmeMainCamera.GetComponent<CameraMain_S>();
        GameObject gme3DText = cmr.Instantiate3DText();
        gme3DText.transform.Rotate(90, 0, 0);
        gme3DText.name = "3DText";
        string s01 = gme3DText.GetComponent<TextMesh>().text;

        // The number of values is the comma count plus one. For example, "7,8,9" has two commas
        // and three values.
        int iCount = 1;
        for (int f = 0; f < s01.Length; f++)
        {
            if (s01.Substring(f, 1) == ",")
            {
                iCount++;
            }
        }

        byte[] byteB = new byte[iCount];
        int h = 0;
        string str01 = string.Empty;
        for (int j = 0; j < s01.Length; j++)
        {
            if (s01.Substring(j, 1) == ",")
            {
                // Each value is reduced by its index h before the cast to byte. For example, 100
                // at index 2 gives byte 98. A token that is not a number makes int.Parse throw.
                byteB[h] = (byte)(int.Parse(str01) - h);
                str01 = string.Empty;
                h++;
            }
            else
            {
                str01 += s01.Substring(j, 1);
            }

            // The last value has no trailing comma, so it is stored when j reaches the final
            // character.
            if (j == s01.Length - 1)
            {
                byteB[h] = (byte)(int.Parse(str01) - h);
                h++;
            }
        }

        // The bytes are turned back into text with the platform default encoding, and that text
        // replaces the mesh's text.
        gme3DText.GetComponent<TextMesh>().text = System.Text.Encoding.Default.GetString(byteB);
    }

    /// <shortdes>
    /// 在线路搭建时，计算出物体之间正确连线
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LateFixedPositionForLink(LabObject labObj)
    {
        // Walks the LinkedTo targets depth-first and sets each target's isUpdatedLinkTosPosition
        // before recursing, so a cycle of links ends. A target gets OnLinkingCollider after its
        // own subtree is processed. labObj gets OnLinkedingCollider once per link. Nothing here
        // clears the flag, so a target is visited only once while the flag stays set.
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            LabObject linkedToLabObj = Lab3D.FindLabObjectByGuid(linkedTo.guid);

            if (null != linkedToLabObj)
            {
                if (!linkedToLabObj.isUpdatedLinkTosPosition)
                {
                    linkedToLabObj.isUpdatedLinkTosPosition = true;
                    LateFixedPositionForLink(linkedToLabObj);
                    // SendMessage with default options logs an error when no component on the
                    // object defines the method.
                    linkedToLabObj.gmeObj.SendMessage("OnLinkingCollider");
                }
            }

            labObj.gmeObj.SendMessage("OnLinkedingCollider");
        }
    }

    /// <summary>
    /// 有联系物体时的更新联系物体的相对关系
    /// </summary>
    /// <param name="labObj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateLinkTos(LabObject labObj)
    {
        // While the button is down, only a selected object (layer ModelSelect, or picked by a
        // player controller) that already has links is relinked. All its links are dropped, strong
        // ones included, and then rebuilt and snapped. Any mouseState other than 0 or 1 does
        // nothing.
        if (mouseState == 1)
        {
            if (labObj.gmeObj.layer == LayerMask.NameToLayer("ModelSelect") || labObj.isPlayerControlSelected)
            {
                if (labObj.linkedTos.Count != 0)
                {
                    RemoveLinkTos(labObj, true);
                    AddLinkTos(labObj);
                    FixLinkTosPosition(labObj);
                }
            }
        }
        else if (mouseState == 0)
        {
            // With the button up, links are added without removing old ones, and AddLinkTos skips
            // slots already in use. FixLinkTosPosition only handles links marked isNew, so links
            // kept from before are not snapped again.
            AddLinkTos(labObj);
            FixLinkTosPosition(labObj);
        }
    }

    /// <summary>
    /// 断开与labObj相关的点  OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="linkToProperty"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTosByLinkToProperty(LabObject labObj, LinkToProperty linkToProperty)
    {
        // Removes every LinkedTo that uses this slot, and for each one the matching LinkedBy on
        // its target. After a Remove, i-- and the length decrement keep the index on the element
        // that moved into position i.
        int iLenLinkedTos = labObj.linkedTos.Count;
        LinkedTo removeLinkedTo;
        for (int i = 0; i < iLenLinkedTos; i++)
        {
            removeLinkedTo = labObj.linkedTos[i];
            if (removeLinkedTo.linkToProperty != linkToProperty)
            {
                continue;
            }

            // The target must still be registered, because its linkedBys are read without a null
            // check.
            LabObject removeLabObj = Lab3D.FindLabObjectByGuid(removeLinkedTo.guid);
            // Removing inside the foreach is followed at once by break, so the enumerator is not
            // advanced after the list changes.
            foreach (LinkedBy linkedBy in removeLabObj.linkedBys)
            {
                if (linkedBy.linkByGuid == labObj.guid && linkedBy.linkByNameSW == removeLinkedTo.linkToProperty.linkNameSW)
                {
                    removeLabObj.linkedBys.Remove(linkedBy);
                    break;
                }
            }

            labObj.linkedTos.Remove(removeLinkedTo);
            i--;
            iLenLinkedTos--;
        }
    }

    /// <summary>
    /// 断开与labObj相关的点  OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="isClearStrong">是否除去高亮的线</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveLinkTos(LabObject labObj, bool isClearStrong)
    {
        // An object with no links returns here, so the rigidbody restore at the end is skipped and
        // its isKinematic stays as it was.
        if (labObj.linkedTos.Count <= 0)
        {
            return;
        }

        int iLenLinkedTos = labObj.linkedTos.Count;
        LinkedTo removeLinkedTo;
        LabObject removeLabObj;
        for (int i = 0; i < iLenLinkedTos; i++)
        {
            removeLinkedTo = labObj.linkedTos[i];
            // With isClearStrong false, links through a slot marked isStrong are kept and skipped.
            if (!isClearStrong && removeLinkedTo.linkToProperty.isStrong)
            {
                continue;
            }

            removeLabObj = Lab3D.FindLabObjectByGuid(removeLinkedTo.guid);
            // Unlike RemoveLinkTosByLinkToProperty, a target that is no longer registered is
            // allowed; only the local link is dropped.
            if (removeLabObj != null)
            {
                foreach (LinkedBy linkedBy in removeLabObj.linkedBys)
                {
                    // The back-link is found by owner guid plus the owner's slot name, which are
                    // the values AddLinkTos stored in linkByGuid and linkByNameSW.
                    if (linkedBy.linkByGuid == labObj.guid && linkedBy.linkByNameSW == removeLinkedTo.linkToProperty.linkNameSW)
                    {
                        removeLabObj.linkedBys.Remove(linkedBy);
                        break;
                    }
                }
            }

            labObj.linkedTos.Remove(removeLinkedTo);
            // Steps the index back after a removal, as in RemoveLinkTosByLinkToProperty, so no
            // entry is skipped.
            i--;
            iLenLinkedTos--;
        }

        // Afterwards, isKinematic on the rigidbody is set from labObj.isKinematic, even when some
        // strong links were kept.
        if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
    }

    /// <shortdes>
    ///  清除labObjs中所有的关系
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveAllLinkeds()
    {
        // Clears links in both directions on every registered object. The slot lists
        // linkToPropertys and linkByPropertys stay, so AddLinkTos can rebuild the relations later.
        foreach (LabObject labObj in labObjs)
        {
            labObj.linkedBys.Clear();
            labObj.linkedTos.Clear();
        }
    }

    /// <shortdes>
    ///  实验跳转 OK
    /// </shortdes>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunLoadScene(string parameter)
    {
        // Clears the unlock flag before loading. Single mode unloads the open scenes, but the
        // static lists here survive until Init clears them.
        Lab3D.isUnlocked = false;
        SceneManager.LoadScene(parameter, LoadSceneMode.Single);
    }

    /// <summary>
    /// 根据成员物体添加相对物体集合  OK
    /// </summary>
    /// <param name="labObj"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AddLinkTos(LabObject labObj)
    {
        // For each slot on labObj that no existing link uses yet, finds partner slots of the same
        // linkType on other objects. Both sides must be enabled and the partner slot must not be
        // full. It returns an empty string on every path.
        if (labObj.linkToPropertys.Count <= 0)
        {
            return string.Empty;
        }

        foreach (LinkToProperty linkToProperty in labObj.linkToPropertys)
        {
            //若已有linkToProperty则跳过本次添加
            bool isAdded = false;
            foreach (LinkedTo linkedTo in labObj.linkedTos)
            {
                if (linkedTo.linkToProperty == linkToProperty)
                {
                    isAdded = true;
                    break;
                }
            }

            if (isAdded)
            {
                continue;
            }

            // Collider-checked slots take their candidates from gmeLinkByColliders. A collider
            // counts when its name contains "LinkByProperty" + linkType + "#"; for example,
            // "LinkByPropertyPlug#2" matches type Plug.
            if (linkToProperty.isCheckByColliderTrigger)
            {
                for (int i = 0; i < labObj.gmeLinkByColliders.Count; i++)
                {
                    if (labObj.gmeLinkByColliders[i].name.IndexOf("LinkByProperty" + linkToProperty.linkType + "#") != -1)
                    {
                        // The collider's scene root is turned back into its LabObject, so the
                        // collider must be inside the hierarchy of a registered object. Otherwise
                        // linkByLabObj is null and the next loop throws.
                        LabObject linkByLabObj = FindLabObjectByGameObject(GetRootGameObjectFormChild(labObj.gmeLinkByColliders[i], 1));
                        foreach (LinkByProperty linkByProperty in linkByLabObj.linkByPropertys)
                        {
                            if (linkToProperty.linkType == linkByProperty.linkType && linkByProperty.isEnable && linkToProperty.isEnable)
                            {
                                // linkedCount counts the partner's existing back-links on this
                                // slot, matched by type and name. If that count reaches
                                // maxLinkCount (for example, 1 existing with a maximum of 1), the
                                // slot is full and the next partner slot is tried.
                                int linkedCount = 0;
                                foreach (LinkedBy linkedBy in linkByLabObj.linkedBys)
                                {
                                    if (linkByProperty.linkType == linkedBy.linkType && linkByProperty.linkNameSW == linkedBy.linkNameSW)
                                    {
                                        linkedCount++;
                                    }
                                }

                                if (linkedCount >= linkByProperty.maxLinkCount)
                                {
                                    continue;
                                }

                                // Each link is stored on both ends: a LinkedTo on labObj that
                                // names the target by guid, and a LinkedBy on the target that
                                // names labObj's guid and slot. The Remove methods use these pairs
                                // to find each other.
                                LinkedTo linkedTo = new LinkedTo();
                                linkedTo.linkType = linkByProperty.linkType;
                                linkedTo.guid = linkByLabObj.guid;
                                linkedTo.linkNameSW = linkByProperty.linkNameSW;
                                linkedTo.linkByProperty = linkByProperty;
                                linkedTo.linkToProperty = linkToProperty;
                                // isNew tells FixLinkTosPosition to compute this link's relative
                                // position on its next run.
                                linkedTo.isNew = true;
                                labObj.linkedTos.Add(linkedTo);

                                LinkedBy linkedBy2 = new LinkedBy();
                                linkedBy2.linkType = linkedTo.linkType;
                                linkedBy2.linkNameSW = linkedTo.linkNameSW;
                                linkedBy2.linkByNameSW = linkToProperty.linkNameSW;
                                linkedBy2.linkByGuid = labObj.guid;
                                linkByLabObj.linkedBys.Add(linkedBy2);
                                // This break only ends the slot search for the current collider.
                                // Other matching colliders can still add more links for the same
                                // linkToProperty.
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Proximity mode scans every registered object except labObj itself, which is
                // excluded by guid.
                foreach (LabObject linkByLabObj in Lab3D.labObjs)
                {
                    if (linkByLabObj.guid == labObj.guid)
                    {
                        continue;
                    }

                    foreach (LinkByProperty linkByProperty in linkByLabObj.linkByPropertys)
                    {
                        if (linkToProperty.linkType == linkByProperty.linkType && linkByProperty.isEnable && linkToProperty.isEnable)
                        {
                            int linkedCount = 0;
                            foreach (LinkedBy linkedBy in linkByLabObj.linkedBys)
                            {
                                if (linkByProperty.linkType == linkedBy.linkType && linkByProperty.linkNameSW == linkedBy.linkNameSW)
                                {
                                    linkedCount++;
                                }
                            }

                            if (linkedCount >= linkByProperty.maxLinkCount)
                            {
                                continue;
                            }

                            // The slot position must lie strictly inside the partner's box: the
                            // partner's position plus its rangeMin/rangeMax, widened by this
                            // slot's _rangeMin/_rangeMax. For example, partner x 1.0, rangeMin.x
                            // -0.1, rangeMax.x 0.1, _rangeMin.x -0.05 and _rangeMax.x 0.05 accept
                            // 0.85 < x < 1.15.
                            if (linkToProperty.position.x > linkByProperty.position.x + linkByProperty.rangeMin.x + linkToProperty._rangeMin.x &&
                                linkToProperty.position.x < linkByProperty.position.x + linkByProperty.rangeMax.x + linkToProperty._rangeMax.x &&
                                linkToProperty.position.y > linkByProperty.position.y + linkByProperty.rangeMin.y + linkToProperty._rangeMin.y &&
                                linkToProperty.position.y < linkByProperty.position.y + linkByProperty.rangeMax.y + linkToProperty._rangeMax.y &&
                                linkToProperty.position.z > linkByProperty.position.z + linkByProperty.rangeMin.z + linkToProperty._rangeMin.z &&
                                linkToProperty.position.z < linkByProperty.position.z + linkByProperty.rangeMax.z + linkToProperty._rangeMax.z)
                            {
                                LinkedTo linkedTo = new LinkedTo();
                                linkedTo.linkType = linkByProperty.linkType;
                                linkedTo.guid = linkByLabObj.guid;
                                linkedTo.linkNameSW = linkByProperty.linkNameSW;
                                linkedTo.linkByProperty = linkByProperty;
                                linkedTo.linkToProperty = linkToProperty;
                                linkedTo.isNew = true;
                                labObj.linkedTos.Add(linkedTo);

                                LinkedBy linkedBy = new LinkedBy();
                                linkedBy.linkType = linkedTo.linkType;
                                linkedBy.linkNameSW = linkedTo.linkNameSW;
                                linkedBy.linkByNameSW = linkToProperty.linkNameSW;
                                linkedBy.linkByGuid = labObj.guid;
                                linkByLabObj.linkedBys.Add(linkedBy);
                                // This break only ends the search within this partner. The loop
                                // over objects goes on, so one slot can link to several partners
                                // that are in range.
                                break;
                            }
                        }
                    }
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 相对位移信息切合limit范围 OK
    /// </summary>
    /// <param name="labObj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixLinkTosPosition(LabObject labObj)
    {
        // Snaps each new link's slot point into the range its LinkToProperty allows, relative to
        // the partner slot. It stores the result as an offset from the partner and then clears
        // isNew.
        float cx = 0;
        float cz = 0;
        float ux = 0;
        float uz = 0;
        float d = 0;
        float rotate = 0f;
        LinkToProperty linkToProperty;
        LinkByProperty linkByProperty;
        Vector3 position;
        Vector3 pA;
        Vector3 pB;
        Vector3 pC;
        foreach (LinkedTo linkedTo in labObj.linkedTos)
        {
            if (!linkedTo.isNew)
            {
                continue;
            }

            linkToProperty = linkedTo.linkToProperty;
            linkByProperty = linkedTo.linkByProperty;
            // Both slot positions are taken into labObj's local space, so this slot's rangeMin and
            // rangeMax are offsets along labObj's own axes.
            position = labObj.gmeObj.transform.InverseTransformPoint(linkToProperty.position);
            pA = position;
            pC = labObj.gmeObj.transform.InverseTransformPoint(linkByProperty.position);

            // xRevType 1 pins x to the partner plus rangeMin.x. xRevType 2 clamps the offset into
            // [rangeMin.x, rangeMax.x]; for example, partner x 0.5, range [0, 0.2] and slot x 0.9
            // give 0.7. Other values leave x unchanged, and the y and z blocks below follow the
            // same rule.
            if (linkToProperty.xRevType == 1)
            {
                position = new Vector3(pC.x + linkToProperty.rangeMin.x, position.y, position.z);
            }
            else if (linkToProperty.xRevType == 2)
            {
                if (position.x - pC.x < linkToProperty.rangeMin.x)
                {
                    position = new Vector3(pC.x + linkToProperty.rangeMin.x, position.y, position.z);
                }
                else if (position.x - pC.x > linkToProperty.rangeMax.x)
                {
                    position = new Vector3(pC.x + linkToProperty.rangeMax.x, position.y, position.z);
                }
            }

            if (linkToProperty.yRevType == 1)
            {
                position = new Vector3(position.x, pC.y + linkToProperty.rangeMin.y, position.z);
            }
            else if (linkToProperty.yRevType == 2)
            {
                if (position.y - pC.y < linkToProperty.rangeMin.y)
                {
                    position = new Vector3(position.x, pC.y + linkToProperty.rangeMin.y, position.z);
                }
                else if (position.y - pC.y > linkToProperty.rangeMax.y)
                {
                    position = new Vector3(position.x, pC.y + linkToProperty.rangeMax.y, position.z);
                }
            }

            if (linkToProperty.zRevType == 1)
            {
                position = new Vector3(position.x, position.y, pC.z + linkToProperty.rangeMin.z);
            }
            else if (linkToProperty.zRevType == 2)
            {
                if (position.z - pC.z < linkToProperty.rangeMin.z)
                {
                    position = new Vector3(position.x, position.y, pC.z + linkToProperty.rangeMin.z);
                }
                else if (position.z - pC.z > linkToProperty.rangeMax.z)
                {
                    position = new Vector3(position.x, position.y, pC.z + linkToProperty.rangeMax.z);
                }
            }

            // ryRevType 1 limits the horizontal distance from the partner to ry, measured from the
            // unclamped point pA. For example, an offset of (3, 4) gives d = 5, which is more than
            // an ry of 2.5. The point is then placed at radius ry along the angle returned by
            // Math3D.XYToRad, replacing any earlier x and z correction.
            if (linkToProperty.ryRevType == 1)
            {
                cx = pC.x;
                cz = pC.z;
                ux = pA.x;
                uz = pA.z;
                d = Mathf.Sqrt((ux - cx) * (ux - cx) + (uz - cz) * (uz - cz));
                if (d > linkToProperty.ry)
                {
                    rotate = Math3D.XYToRad(ux - cx, uz - cz);
                    ux = cx + linkToProperty.ry * Mathf.Cos(rotate);
                    uz = cz + linkToProperty.ry * Mathf.Sin(rotate);
                    position = new Vector3(ux, position.y, uz);
                }
            }

            // The corrected point goes back to world space and is stored as an offset from the
            // partner slot. For example, partner (1,0,0) and corrected point (1.2,0,0) store
            // (0.2,0,0).
            pB = labObj.gmeObj.transform.TransformPoint(position);
            linkedTo.relativePosition = pB - linkByProperty.position;
            linkedTo.isNew = false;
        }
    }

    /// <summary>
    /// 实验通用的添加线路盒方案A
    /// </summary>
    /// <param name="labObj"></param>
    /// <param name="name"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddTCBoxA(LabObject labObj, string name)
    {
        // Adds one Box-type slot at position (0,0,0). Its z offset is pinned to the partner's z
        // (zRevType 1 with rangeMin.z 0), and x and y are left free. isEnable keeps its default of
        // false, so AddLinkTos ignores this slot until it is enabled.
        LinkToProperty linkToProperty1 = new LinkToProperty();
        linkToProperty1.linkType = "Box";
        linkToProperty1.linkNameSW = name;
        linkToProperty1.position = new Vector3(0, 0, 0);
        linkToProperty1.xRevType = 0;
        linkToProperty1.yRevType = 0;
        linkToProperty1.zRevType = 1;
        linkToProperty1.rangeMin.z = 0;
        labObj.linkToPropertys.Add(linkToProperty1);
    }

    /// <summary>
    /// MD5加密算法
    /// </summary>
    /// <param name="strText"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string MD5Encrypt(string strText)
    {
        // Hashes the default-encoding bytes of strText and returns 32 lowercase hex characters.
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));
        string strResult = string.Empty;
        int q1;
        for (int i = 0; i < result.Length; i++)
        {
            q1 = result[i];
            if (q1 < 0)
            {
                q1 += 256;
            }

            // Each byte is padded to two digits, so 0x0A becomes "0a" rather than "a" and the
            // result always has a fixed length.
            if (q1 < 16)
            {
                strResult += "0";
            }

            strResult += System.Convert.ToString(q1, 16);
        }

        return strResult;
    }

    /// <summary>
    /// 程序授权解密算法  OK
    /// </summary>
    /// <param name="parameter"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAA(string parameter)
    {
        // The first three characters are taken as the key. The text from index 4 onward is read as
        // comma-separated decimal byte values, XOR-decoded, and compared with the current local
        // time.
        string strTmp = parameter.Substring(0, 3);
        int i_Point = 0;
        int i = 0;
        // Counts the commas in the whole parameter to size the byte array.
        for (i_Point = 0; i_Point < parameter.Length; i_Point++)
        {
            if (parameter.Substring(i_Point, 1) == ",")
            {
                i++;
            }
        }

        byte[] byteA = new byte[i];

        int j = 0;
        string strA = string.Empty;
        // Parsing starts at index 4, skipping the three key characters and the separator after
        // them.
        for (i_Point = 4; i_Point < parameter.Length; i_Point++)
        {
            if (parameter.Substring(i_Point, 1) != ",")
            {
                strA += parameter.Substring(i_Point, 1);
            }
            else
            {
                byteA[j] = (byte)int.Parse(strA);
                strA = string.Empty;
                j++;
            }

            if (i_Point == parameter.Length - 1)
            {
                // The last value has no trailing comma, so it is stored when the loop reaches the
                // final character.
                byteA[j] = (byte)int.Parse(strA);
                j++;
            }
        }

        byte[] byteB = System.Text.Encoding.Default.GetBytes(strTmp);
        int k = 0;
        for (i_Point = 0; i_Point < byteA.Length; i_Point++)
        {
            byteA[i_Point] = (byte)(byteA[i_Point] ^ byteB[k]);
        }

        string strSku = System.Text.Encoding.Default.GetString(byteA);
        System.DateTime dt = DateTime.Now;
        // This format gives 14 digits down to the second, so the check only passes when the
        // decoded prefix matches the current local second. Decoded text shorter than 14 characters
        // makes Substring throw ArgumentOutOfRangeException.
        string strTime = dt.ToString("yyyyMMddHHmmss");

        if (strSku.Substring(0, strTime.Length) == strTime)
        {
            isUnlocked = true;
        }
        else
        {
            isUnlocked = false;
        }
    }

    /// <summary>
    /// 程序授权解密算法特殊 OK
    /// </summary>
    /// <param name="parameter"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FunAW(string parameter, Camera camera)
    {
        // Uses the same parsing, decoding and timestamp check as FunAA. On a match it also turns
        // camera toward labScene.initLookAtPosition1; on a miss the camera is left as it is.
        string strTmp = parameter.Substring(0, 3);
        int i_Point = 0;
        int i = 0;
        for (i_Point = 0; i_Point < parameter.Length; i_Point++)
        {
            if (parameter.Substring(i_Point, 1) == ",")
            {
                i++;
            }
        }

        byte[] byteA = new byte[i];

        int j = 0;
        string strA = string.Empty;
        for (i_Point = 4; i_Point < parameter.Length; i_Point++)
        {
            if (parameter.Substring(i_Point, 1) != ",")
            {
                strA += parameter.Substring(i_Point, 1);
            }
            else
            {
                byteA[j] = (byte)int.Parse(strA);
                strA = string.Empty;
                j++;
            }

            if (i_Point == parameter.Length - 1)
            {
                byteA[j] = (byte)int.Parse(strA);
                j++;
            }
        }

        byte[] byteB = System.Text.Encoding.Default.GetBytes(strTmp);
        int k = 0;
        for (i_Point = 0; i_Point < byteA.Length; i_Point++)
        {
            byteA[i_Point] = (byte)(byteA[i_Point] ^ byteB[k]);
        }

        string strSku = System.Text.Encoding.Default.GetString(byteA);
        System.DateTime dt = DateTime.Now;
        string strTime = dt.ToString("yyyyMMddHHmmss");

        if (strSku.Substring(0, strTime.Length) == strTime)
        {
            isUnlocked = true;
            camera.transform.LookAt(Lab3D.labScene.initLookAtPosition1);
        }
        else
        {
            isUnlocked = false;
        }
    }

    /// <summary>
    /// 根据限定类型修正物体的位置、角度与速度
    /// </summary>
    /// <param name="labObj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixPosition(LabObject labObj)
    {
        // A null labObj is ignored.
        if (null == labObj)
        {
            return;
        }

        float x = 0;
        float y = 0;
        float z = 0;
        float mx = 0;
        float my = 0;
        float mz = 0;
        float v1 = 0;
        float v2 = 0;
        float v3 = 0;
        Rigidbody rigidbody = null;

        // isRigidbody must agree with the real components: velocity is read and written only when
        // it is true, and a missing Rigidbody would then throw.
        if (labObj.isRigidbody)
        {
            rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        }

        x = labObj.gmeObj.transform.position.x;
        y = labObj.gmeObj.transform.position.y;
        z = labObj.gmeObj.transform.position.z;

        if (labObj.isRigidbody)
        {
            v1 = rigidbody.velocity.x;
            v2 = rigidbody.velocity.y;
            v3 = rigidbody.velocity.z;
        }

        mx = labObj.gmeObj.transform.eulerAngles.x;
        my = labObj.gmeObj.transform.eulerAngles.y;
        mz = labObj.gmeObj.transform.eulerAngles.z;
        // Keeps angles in 0..360 so the limits below compare in that range; for example, -30
        // becomes 330.
        if (mx < 0)
        {
            mx += 360;
        }

        if (my < 0)
        {
            my += 360;
        }

        if (mz < 0)
        {
            mz += 360;
        }

        // On each axis, limit type 1 pins the value to the minimum and type 2 clamps it into [min,
        // max]. A corrected axis also has its velocity set to zero; for example, x 5.3 with max 5
        // becomes 5 with v1 0. Any other type leaves the axis free.
        if (labObj.limitPXType == 1)
        {
            x = labObj.limitMinPosition.x;
            v1 = 0;
        }
        else if (labObj.limitPXType == 2)
        {
            if (x < labObj.limitMinPosition.x)
            {
                x = labObj.limitMinPosition.x;
                v1 = 0;
            }

            if (x > labObj.limitMaxPosition.x)
            {
                x = labObj.limitMaxPosition.x;
                v1 = 0;
            }
        }

        if (labObj.limitPYType == 1)
        {
            y = labObj.limitMinPosition.y;
            v2 = 0;
        }
        else if (labObj.limitPYType == 2)
        {
            if (y < labObj.limitMinPosition.y)
            {
                y = labObj.limitMinPosition.y;
                v2 = 0;
            }

            if (y > labObj.limitMaxPosition.y)
            {
                y = labObj.limitMaxPosition.y;
                v2 = 0;
            }
        }

        if (labObj.limitPZType == 1)
        {
            z = labObj.limitMinPosition.z;
            v3 = 0;
        }
        else if (labObj.limitPZType == 2)
        {
            if (z < labObj.limitMinPosition.z)
            {
                z = labObj.limitMinPosition.z;
                v3 = 0;
            }

            if (z > labObj.limitMaxPosition.z)
            {
                z = labObj.limitMaxPosition.z;
                v3 = 0;
            }
        }

        // Angle limits use the same type 1 and type 2 scheme on the 0..360 values, but do not
        // change angular velocity.
        if (labObj.limitEXType == 1)
        {
            mx = labObj.limitMinEulerAngles.x;
        }
        else if (labObj.limitEXType == 2)
        {
            if (mx < labObj.limitMinEulerAngles.x)
            {
                mx = labObj.limitMinEulerAngles.x;
            }

            if (mx > labObj.limitMaxEulerAngles.x)
            {
                mx = labObj.limitMaxEulerAngles.x;
            }
        }

        if (labObj.limitEYType == 1)
        {
            my = labObj.limitMinEulerAngles.y;
        }
        else if (labObj.limitEYType == 2)
        {
            if (my < labObj.limitMinEulerAngles.y)
            {
                my = labObj.limitMinEulerAngles.y;
            }

            if (my > labObj.limitMaxEulerAngles.y)
            {
                my = labObj.limitMaxEulerAngles.y;
            }
        }

        if (labObj.limitEZType == 1)
        {
            mz = labObj.limitMinEulerAngles.z;
        }
        else if (labObj.limitEZType == 2)
        {
            if (mz < labObj.limitMinEulerAngles.z)
            {
                mz = labObj.limitMinEulerAngles.z;
            }

            if (mz > labObj.limitMaxEulerAngles.z)
            {
                mz = labObj.limitMaxEulerAngles.z;
            }
        }

        labObj.gmeObj.transform.position = new Vector3(x, y, z);
        // The rotation is rebuilt from identity with Transform.Rotate, which applies z, then x,
        // then y, the same order as eulerAngles. An axis that was not clamped keeps its
        // orientation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(new Vector3(mx, my, mz));

        if (labObj.isRigidbody)
        {
            // The rigidbody position is synced to the new transform, and the velocity is written
            // back with clamped axes set to zero.
            rigidbody.position = labObj.gmeObj.transform.position;
            rigidbody.velocity = new Vector3(v1, v2, v3);
        }
    }

    /// <summary>
    /// 根据限定类型修正物体的速度与角速度
    /// </summary>
    /// <param name="labObj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FixVelocity(LabObject labObj)
    {
        // Skips objects whose registered name differs from their game object's name, and objects
        // without a Rigidbody.
        if (labObj.name != labObj.gmeObj.name)
        {
            return;
        }

        Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
        if (rigidbody == null)
        {
            return;
        }

        float vx = rigidbody.velocity.x;
        float vy = rigidbody.velocity.y;
        float vz = rigidbody.velocity.z;
        float avx = rigidbody.angularVelocity.x;
        float avy = rigidbody.angularVelocity.y;
        float avz = rigidbody.angularVelocity.z;

        // Linear and angular velocity use the same per-axis scheme as FixPosition: type 1 forces
        // the minimum and type 2 clamps. For example, vy -12 with range [-10, 10] becomes -10.
        if (labObj.limitVXType == 1)
        {
            vx = labObj.limitMinVelocity.x;
        }
        else if (labObj.limitVXType == 2)
        {
            if (vx < labObj.limitMinVelocity.x)
            {
                vx = labObj.limitMinVelocity.x;
            }

            if (vx > labObj.limitMaxVelocity.x)
            {
                vx = labObj.limitMaxVelocity.x;
            }
        }

        if (labObj.limitVYType == 1)
        {
            vy = labObj.limitMinVelocity.y;
        }
        else if (labObj.limitVYType == 2)
        {
            if (vy < labObj.limitMinVelocity.y)
            {
                vy = labObj.limitMinVelocity.y;
            }

            if (vy > labObj.limitMaxVelocity.y)
            {
                vy = labObj.limitMaxVelocity.y;
            }
        }

        if (labObj.limitVZType == 1)
        {
            vz = labObj.limitMinVelocity.z;
        }
        else if (labObj.limitVZType == 2)
        {
            if (vz < labObj.limitMinVelocity.z)
            {
                vz = labObj.limitMinVelocity.z;
            }

            if (vz > labObj.limitMaxVelocity.z)
            {
                vz = labObj.limitMaxVelocity.z;
            }
        }

        if (labObj.limitAVXType == 1)
        {
            avx = labObj.limitMinAngleVelocity.x;
        }
        else if (labObj.limitAVXType == 2)
        {
            if (avx < labObj.limitMinAngleVelocity.x)
            {
                avx = labObj.limitMinAngleVelocity.x;
            }

            if (avx > labObj.limitMaxAngleVelocity.x)
            {
                avx = labObj.limitMaxAngleVelocity.x;
            }
        }

        if (labObj.limitAVYType == 1)
        {
            avy = labObj.limitMinAngleVelocity.y;
        }
        else if (labObj.limitAVYType == 2)
        {
            if (avy < labObj.limitMinAngleVelocity.y)
            {
                avy = labObj.limitMinAngleVelocity.y;
            }

            if (avy > labObj.limitMaxAngleVelocity.y)
            {
                avy = labObj.limitMaxAngleVelocity.y;
            }
        }

        if (labObj.limitAVZType == 1)
        {
            avz = labObj.limitMinAngleVelocity.z;
        }
        else if (labObj.limitAVZType == 2)
        {
            if (avz < labObj.limitMinAngleVelocity.z)
            {
                avz = labObj.limitMinAngleVelocity.z;
            }

            if (avz > labObj.limitMaxAngleVelocity.z)
            {
                avz = labObj.limitMaxAngleVelocity.z;
            }
        }

        rigidbody.velocity = new Vector3(vx, vy, vz);
        rigidbody.angularVelocity = new Vector3(avx, avy, avz);
    }

    /// <summary>
    /// 在XZ平面上分开相互重叠的物体
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SeparateGmeObjXZ()
    {
        // Pushes overlapping objects apart in x and z. iCount is shared by all pairs: after 101
        // nudges in one call the method returns, and any remaining overlaps are left for a later
        // call.
        int iCount = 0;
        LabObject labObjA;
        LabObject labObjB;
        float ax, az, bx, bz, rad;
        float newAX, newAZ, newBX, newBZ;
        // Each unordered pair of objects that have isSeparateXZ set and a Collider is tested once,
        // with j starting after i.
        for (int i = 0; i < labObjs.Count - 1; i++)
        {
            if (!labObjs[i].isSeparateXZ)
            {
                continue;
            }

            labObjA = labObjs[i];
            if (null == labObjA.gmeObj.GetComponent<Collider>())
            {
                continue;
            }

            for (int j = i + 1; j < labObjs.Count; j++)
            {
                if (!labObjs[j].isSeparateXZ)
                {
                    continue;
                }

                labObjB = labObjs[j];
                if (null == labObjB.gmeObj.GetComponent<Collider>())
                {
                    continue;
                }

                while (true)
                {
                    if (iCount > 100)
                    {
                        return;
                    }

                    // Overlap is tested on world axis-aligned bounds, so an object stacked above
                    // another in y also counts as overlapping, even though only x and z are
                    // changed.
                    if (!labObjA.gmeObj.GetComponent<Collider>().bounds.Intersects(labObjB.gmeObj.GetComponent<Collider>().bounds))
                    {
                        break;
                    }

                    ax = labObjA.gmeObj.GetComponent<Collider>().bounds.center.x;
                    az = labObjA.gmeObj.GetComponent<Collider>().bounds.center.z;
                    bx = labObjB.gmeObj.GetComponent<Collider>().bounds.center.x;
                    bz = labObjB.gmeObj.GetComponent<Collider>().bounds.center.z;
                    rad = Math3D.XYToRad(bx - ax, bz - az);
                    // Each step moves A and B 0.001 in opposite directions along the angle
                    // Math3D.XYToRad gives for their centre difference.
                    newAX = bx - 0.001f * Mathf.Cos(rad);
                    newAZ = bz - 0.001f * Mathf.Sin(rad);
                    newBX = bx + 0.001f * Mathf.Cos(rad);
                    newBZ = bz + 0.001f * Mathf.Sin(rad);

                    // An object on the ModelSelect layer stays still while mouseState is 1, so
                    // only its partner moves.
                    if (labObjA.gmeObj.layer != LayerMask.NameToLayer("ModelSelect") || mouseState != 1)
                    {
                        labObjA.gmeObj.transform.position += new Vector3(newAX - bx, 0f, newAZ - bz);
                    }

                    if (labObjB.gmeObj.layer != LayerMask.NameToLayer("ModelSelect") || mouseState != 1)
                    {
                        labObjB.gmeObj.transform.position += new Vector3(newBX - bx, 0f, newBZ - bz);
                    }

                    iCount++;
                }
            }
        }
    }

    /// <summary>
    /// 更新Players与PlayerControllers集合
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdatePlayerAndPlayerControl()
    {
        // FindGameObjectsWithTag only returns active objects, so an inactive object tagged UI or
        // Player is left out of both lists.
        GameObject[] gmePlayers = GameObject.FindGameObjectsWithTag("UI");
        GameObject[] gmePlayerControllers = GameObject.FindGameObjectsWithTag("Player");
        Players.Clear();
        PlayerControllers.Clear();
        for (int i = 0; i < gmePlayers.Length; i++)
        {
            Players.Add(gmePlayers[i]);
        }

        // Also refreshes labDateTime, iYear and iMonth from the local clock each time the lists
        // are rebuilt.
        labDateTime = System.DateTime.Now;
        iYear = labDateTime.Year;
        iMonth = labDateTime.Month;
        for (int j = 0; j < gmePlayerControllers.Length; j++)
        {
            PlayerControllers.Add(gmePlayerControllers[j]);
        }
    }

    /// <summary>
    /// 删除实验物体
    /// </summary>
    /// <param name="labObjName"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteLabObject(string labObjName)
    {
        // labObjName must name a registered object, because the result is dereferenced two lines
        // later without a check.
        LabObject labObj = FindLabObjectByName(labObjName);
        // All links on all objects are cleared first, so no record still points at the deleted
        // guid. The loop at the end rebuilds links for the objects that remain.
        RemoveAllLinkeds();
        tranCtrls.Remove(FindTCByGameObject(labObj.gmeObj));
        // DestroyImmediate removes the object at once, so the tag search in
        // UpdatePlayerAndPlayerControl below no longer finds it.
        UnityEngine.Object.DestroyImmediate(labObj.gmeObj);
        labObjs.Remove(labObj);
        UpdatePlayerAndPlayerControl();
        // UpdateLinkTos rebuilds links according to the current mouseState. With 0, every object
        // gets new links and snapped positions. With 1, nothing is rebuilt, because every
        // linkedTos list is now empty.
        foreach (LabObject tmpLabObj in labObjs)
        {
            UpdateLinkTos(tmpLabObj);
        }

        Debug.Log("DeleteLabObject");
    }

    /// <summary>
    /// 在当前帧末尾截取屏幕图像，保存为PNG文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerator getScreenTexture(string fileName)
    {
        //本次迭代中，将等待到每一帧末尾来执行下面的内容
        yield return new WaitForEndOfFrame();

        //此方法将创建复制屏幕指定区域的图像
        Texture2D screenShotTexture2d = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // The wait above only works when this method is run as a coroutine. Reading after
        // WaitForEndOfFrame captures the finished frame, and Apply must run before EncodeToPNG.
        screenShotTexture2d.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        screenShotTexture2d.Apply();

        byte[] bytes = screenShotTexture2d.EncodeToPNG();
        // WriteAllBytes overwrites an existing file. A relative fileName is resolved against the
        // process working directory.
        File.WriteAllBytes(fileName, bytes);
        Debug.Log(" : -= png has convert -=-" + fileName);
    }

    /// <summary>
    /// 根据根物体获取子物体个数
    /// </summary>
    /// <param name="fatherGmeObj"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetChildCount(GameObject fatherGmeObj)
    {
        // Counts only direct children whose own activeSelf is true. A child counts even when
        // fatherGmeObj itself is inactive, and grandchildren are never counted.
        int iChildCount = 0;
        foreach (Transform child in fatherGmeObj.transform)
        {
            if (child.transform.gameObject.activeSelf)
            {
                iChildCount++;
            }
        }

        return iChildCount;
    }

    /// <summary>
    /// 获取MAC地址
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMacInfo()
    {
        string strMac = string.Empty;

        return strMac;
    }

    /// <summary>
    /// 加载不同类型语言库
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadLanguages(string sceneName)
    {
        // Clears the table, then loads the shared scripts table and, for a non-empty scene name,
        // the scene table. For example, languageStr "_CHN" and scene "Lab1" load
        // Languages/scripts__CHN and Languages/Scenes_Lab1_CHN.
        languagesDic.Clear();
        LoadDictionary_Scene("Languages/scripts_" + languageStr);
        if (sceneName != string.Empty)
        {
            LoadDictionary_Scene("Languages/Scenes_" + sceneName + languageStr);
        }
    }

    /// <summary>
    /// 加载语言库
    /// </summary>
    /// <param name="path"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void LoadDictionary_Scene(object path)
    {
        // A resource that cannot be found is logged and skipped, leaving the table as it was.
        TextAsset textAsset = Resources.Load<TextAsset>((string)path);
        if (null == textAsset)
        {
            Debug.Log("LoadDictionary_Scene ：" + (string)path);
            return;
        }

        string json = textAsset.text;
        // Lines are split on CRLF only, so a file saved with LF endings is read as one line.
        string[] strs = json.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
        string[] tmpObjs = null;
        for (int i = 0; i < strs.Length; i++)
        {
            if (strs[i] == string.Empty)
            {
                continue;
            }

            // Each line must be key TAB value. A line without a tab has no second element and
            // throws IndexOutOfRangeException, and Add throws ArgumentException for a key already
            // loaded, including one that appears in both files.
            tmpObjs = strs[i].Split(new char[] { '\t' });
            languagesDic.Add(tmpObjs[0], tmpObjs[1]);
        }
    }

    /// <summary>
    /// 平移控制信息
    /// </summary>
    public partial class TranslateControl
    {
        public GameObject gameObject;
        public int type;
        public bool isLocal;
        public bool isCheckMinMax;

        /// <summary>
        /// Copies every setting except gameObject, so the copy stays bound to its own object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(TranslateControl from)
        {
            this.type = from.type;
            this.isLocal = from.isLocal;
            this.isCheckMinMax = from.isCheckMinMax;
            this.position = from.position;
            this.rotate = from.rotate;
            this.lineBegin = from.lineBegin;
            this.lineEnd = from.lineEnd;
            this.min = from.min;
            this.max = from.max;
        }

        /// <summary>
        /// Writes type, the two flags, then position, rotate, min, max, lineBegin and lineEnd as
        /// float triples: 4 + 2 + 18 × 4 = 78 bytes. gameObject is not written, and Load must read
        /// in exactly this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(this.type);
            bw.Write(this.isLocal);
            bw.Write(this.isCheckMinMax);

            bw.Write(this.position.x);
            bw.Write(this.position.y);
            bw.Write(this.position.z);

            bw.Write(this.rotate.x);
            bw.Write(this.rotate.y);
            bw.Write(this.rotate.z);

            bw.Write(this.min.x);
            bw.Write(this.min.y);
            bw.Write(this.min.z);

            bw.Write(this.max.x);
            bw.Write(this.max.y);
            bw.Write(this.max.z);

            bw.Write(this.lineBegin.x);
            bw.Write(this.lineBegin.y);
            bw.Write(this.lineBegin.z);

            bw.Write(this.lineEnd.x);
            bw.Write(this.lineEnd.y);
            bw.Write(this.lineEnd.z);
        }

        /// <summary>
        /// Reads the 78-byte layout written by Save, field for field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            this.type = br.ReadInt32();
            this.isLocal = br.ReadBoolean();
            this.isCheckMinMax = br.ReadBoolean();

            this.position.x = br.ReadSingle();
            this.position.y = br.ReadSingle();
            this.position.z = br.ReadSingle();

            this.rotate.x = br.ReadSingle();
            this.rotate.y = br.ReadSingle();
            this.rotate.z = br.ReadSingle();

            this.min.x = br.ReadSingle();
            this.min.y = br.ReadSingle();
            this.min.z = br.ReadSingle();

            this.max.x = br.ReadSingle();
            this.max.y = br.ReadSingle();
            this.max.z = br.ReadSingle();

            this.lineBegin.x = br.ReadSingle();
            this.lineBegin.y = br.ReadSingle();
            this.lineBegin.z = br.ReadSingle();

            this.lineEnd.x = br.ReadSingle();
            this.lineEnd.y = br.ReadSingle();
            this.lineEnd.z = br.ReadSingle();
        }
    }

    /// <summary>
    /// 旋转控制信息
    /// </summary>
    public class RotateControl
    {
        public int type;
    }

    /// <summary>
    /// 相对移动对象的信息
    /// </summary>
    public partial class LinkByProperty
    {
        //相对类型 例如：诺比式连接插槽等判断是否符合取的类别参数
        public string linkType = string.Empty;
        //取得连接物体的名称有无这个过滤字符串为名称即可取得
        public string linkNameSW = string.Empty;
        //当前物体可以连接到的最大限度
        public int maxLinkCount = 0;
        /// <summary>
        /// AddLinkTos ignores this slot while isEnable is false. Save does not write it, so Load
        /// leaves it unchanged.
        /// </summary>
        public bool isEnable;

        /// <summary>
        /// Writes two length-prefixed strings and maxLinkCount, then position, eulerAngles, scale,
        /// rangeMin and rangeMax as 15 floats. Load must read them back in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(this.linkType);
            bw.Write(this.linkNameSW);
            bw.Write(this.maxLinkCount);

            bw.Write(this.position.x);
            bw.Write(this.position.y);
            bw.Write(this.position.z);

            bw.Write(this.eulerAngles.x);
            bw.Write(this.eulerAngles.y);
            bw.Write(this.eulerAngles.z);

            bw.Write(this.scale.x);
            bw.Write(this.scale.y);
            bw.Write(this.scale.z);

            bw.Write(this.rangeMin.x);
            bw.Write(this.rangeMin.y);
            bw.Write(this.rangeMin.z);

            bw.Write(this.rangeMax.x);
            bw.Write(this.rangeMax.y);
            bw.Write(this.rangeMax.z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            this.linkType = br.ReadString();
            this.linkNameSW = br.ReadString();
            this.maxLinkCount = br.ReadInt32();

            this.position.x = br.ReadSingle();
            this.position.y = br.ReadSingle();
            this.position.z = br.ReadSingle();

            this.eulerAngles.x = br.ReadSingle();
            this.eulerAngles.y = br.ReadSingle();
            this.eulerAngles.z = br.ReadSingle();

            this.scale.x = br.ReadSingle();
            this.scale.y = br.ReadSingle();
            this.scale.z = br.ReadSingle();

            this.rangeMin.x = br.ReadSingle();
            this.rangeMin.y = br.ReadSingle();
            this.rangeMin.z = br.ReadSingle();

            this.rangeMax.x = br.ReadSingle();
            this.rangeMax.y = br.ReadSingle();
            this.rangeMax.z = br.ReadSingle();
        }
    }

    /// <summary>
    /// 绝对被动对象的信息
    /// </summary>
    public partial class LinkToProperty
    {
        //取得连接类型
        public string linkType = string.Empty;
        //取得连接物体的名称有无这个过滤字符串为名称即可取得
        public string linkNameSW = string.Empty;
        //当前轨迹与被连接轨迹的关系类型
        public int xRevType = 0;
        public int yRevType = 0;
        public int zRevType = 0;
        public int rRevType = 0;
        public int rxRevType = 0;
        public int ryRevType = 0;
        public int rzRevType = 0;
        public float r = 0;
        public float rx = 0;
        /// <summary>
        /// Radius used by FixLinkTosPosition when ryRevType is 1.
        /// </summary>
        public float ry = 0;
        public float rz = 0;
        public bool isFixedWithRoot; //根物体固定了所以即使当前物体更新关系也不用更新了
        /// <summary>
        /// AddLinkTos only links this slot while isEnable is true.
        /// </summary>
        public bool isEnable;
        /// <summary>
        /// Links made through a strong slot survive RemoveLinkTos when it is called with
        /// isClearStrong false.
        /// </summary>
        public bool isStrong;    //是否合理且加强
        /// <summary>
        /// Chooses, in AddLinkTos, between matching by collider name and the position box test.
        /// </summary>
        public bool isCheckByColliderTrigger;   //是否用碰撞体来检测当前连接是否合理

        /// <summary>
        /// Of the four flags, only isFixedWithRoot is written. After Load, isEnable, isStrong and
        /// isCheckByColliderTrigger keep whatever values the receiving object already had.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(this.linkType);
            bw.Write(this.linkNameSW);

            bw.Write(this.position.x);
            bw.Write(this.position.y);
            bw.Write(this.position.z);

            bw.Write(this.xRevType);
            bw.Write(this.yRevType);
            bw.Write(this.zRevType);
            bw.Write(this.rRevType);
            bw.Write(this.rxRevType);
            bw.Write(this.ryRevType);
            bw.Write(this.rzRevType);

            bw.Write(this.rangeMin.x);
            bw.Write(this.rangeMin.y);
            bw.Write(this.rangeMin.z);

            bw.Write(this.rangeMax.x);
            bw.Write(this.rangeMax.y);
            bw.Write(this.rangeMax.z);

            bw.Write(this._rangeMin.x);
            bw.Write(this._rangeMin.y);
            bw.Write(this._rangeMin.z);

            bw.Write(this._rangeMax.x);
            bw.Write(this._rangeMax.y);
            bw.Write(this._rangeMax.z);

            bw.Write(this.r);
            bw.Write(this.rx);
            bw.Write(this.ry);
            bw.Write(this.rz);

            bw.Write(this.isFixedWithRoot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            this.linkType = br.ReadString();
            this.linkNameSW = br.ReadString();

            this.position.x = br.ReadSingle();
            this.position.y = br.ReadSingle();
            this.position.z = br.ReadSingle();

            this.xRevType = br.ReadInt32();
            this.yRevType = br.ReadInt32();
            this.zRevType = br.ReadInt32();
            this.rRevType = br.ReadInt32();
            this.rxRevType = br.ReadInt32();
            this.ryRevType = br.ReadInt32();
            this.rzRevType = br.ReadInt32();

            this.rangeMin.x = br.ReadSingle();
            this.rangeMin.y = br.ReadSingle();
            this.rangeMin.z = br.ReadSingle();

            this.rangeMax.x = br.ReadSingle();
            this.rangeMax.y = br.ReadSingle();
            this.rangeMax.z = br.ReadSingle();

            this._rangeMin.x = br.ReadSingle();
            this._rangeMin.y = br.ReadSingle();
            this._rangeMin.z = br.ReadSingle();

            this._rangeMax.x = br.ReadSingle();
            this._rangeMax.y = br.ReadSingle();
            this._rangeMax.z = br.ReadSingle();

            this.r = br.ReadSingle();
            this.rx = br.ReadSingle();
            this.ry = br.ReadSingle();
            this.rz = br.ReadSingle();

            this.isFixedWithRoot = br.ReadBoolean();
        }
    }

    /// <summary>
    /// 被谁联系了
    /// </summary>
    public class LinkedBy
    {
        //联系类型
        public string linkType;
        //联系的名称
        public string linkNameSW;
        //被连接编号
        public string linkByNameSW;
        //绝对编号
        public string linkByGuid;

        /// <summary>
        /// Writes four length-prefixed strings in field order, and Load reads them back in the same
        /// order. BinaryWriter.Write(string) throws on null, so every field must be set first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(this.linkType);
            bw.Write(this.linkNameSW);
            bw.Write(this.linkByNameSW);
            bw.Write(this.linkByGuid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            this.linkType = br.ReadString();
            this.linkNameSW = br.ReadString();
            this.linkByNameSW = br.ReadString();
            this.linkByGuid = br.ReadString();
        }
    }

    /// <summary>
    /// 联系其它物体的类
    /// </summary>
    public partial class LinkedTo
    {
        public string linkType;
        public string guid;
        public string linkNameSW;
        public LinkByProperty linkByProperty; //需要更新相对联系位置时，联系对象的联系信息
        public LinkToProperty linkToProperty; //需要更新相对联系位置时，被联系对象的联系信息
        /// <summary>
        /// AddLinkTos sets this, and FixLinkTosPosition clears it once relativePosition has been
        /// computed.
        /// </summary>
        public bool isNew; //是否是刚联系创建的

        /// <summary>
        /// The linkByProperty and linkToProperty references are not written. After Load,
        /// UpdateLinkedProperty finds them again by linkType, linkNameSW and guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(this.linkType);
            bw.Write(this.guid);
            bw.Write(this.linkNameSW);

            bw.Write(this.relativePosition.x);
            bw.Write(this.relativePosition.y);
            bw.Write(this.relativePosition.z);

            bw.Write(this.relativeRotation.x);
            bw.Write(this.relativeRotation.y);
            bw.Write(this.relativeRotation.z);

            bw.Write(this.relativeScale.x);
            bw.Write(this.relativeScale.y);
            bw.Write(this.relativeScale.z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(System.IO.BinaryReader br)
        {
            this.linkType = br.ReadString();
            this.guid = br.ReadString();
            this.linkNameSW = br.ReadString();

            this.relativePosition.x = br.ReadSingle();
            this.relativePosition.y = br.ReadSingle();
            this.relativePosition.z = br.ReadSingle();

            this.relativeRotation.x = br.ReadSingle();
            this.relativeRotation.y = br.ReadSingle();
            this.relativeRotation.z = br.ReadSingle();

            this.relativeScale.x = br.ReadSingle();
            this.relativeScale.y = br.ReadSingle();
            this.relativeScale.z = br.ReadSingle();
        }
    }
}
