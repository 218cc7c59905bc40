/*
 * Runs a scene that animates current flowing along a wire and can show or hide two mirrored sets
 * of cylinder renderers. Start registers the scene's names and camera settings with Lab3D, hands
 * the sibling arrow walkers to the main walker, and loads the localized button labels. Button2
 * toggles whether the cylinders are shown, and ChangeTheDir reverses the current. Both use
 * DianLiuDir to pick the left set or the right set, but only while IsYouDian is true. buttonclick2
 * reloads the active scene.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class tanjiutongdianluoxianguancichang : MonoBehaviour
{
    Vector3 ys;

    // 因为是给画板添加按钮,所以要声明一个按钮
    public Text ButtonTest;

    public bool IsShowD;//是否显示多导体 

    // 线的方向
    public bool IsYouDian;

    public bool DianLiuDir;

    public Transform Line1CP000;

    public Transform Line1CP001;

    public Transform Line2CP000;

    public Transform Line2CP001;

    public Transform cizheng;

    public Transform kg;

    public Transform Road1CP000;

    public Transform Road1CP001;

    public Transform Road2CP000;

    public Transform Road2CP001;

    public _Switch_S tmpSwitch;

    public xueshengdianyuan_kaiguan tmpKaiGuan;

    public GameObject gmeJianTouMain;

    private TextSplineWalkerDistanceMain walkerDistanceMain;

    public List<MeshRenderer> ListCylinderLeft;

    public List<MeshRenderer> ListCylinderRight;

    // 把所有左右的柱体收集起来,就可以实现隐藏和显示用到的



    //-----------------20200316--------------------------
    public Text textBtnOpenOff;//显示隐藏多导体

    public Text textBtnChangeDir;//方向转换

    public Text textBtnReset;//恢复按钮

    //存储语言数值,需要两个按钮,也就是两个不同语言变化时两个不同的对象
    string strLanguage1;
    string strLanguage2;


    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        Lab3D.currentSceneNotesName = "PropertyNotes/PropertyNoteTel_txssdz";

        Lab3D.currentSceneName = "tanjiutongdianluoxianguancichang";
        Lab3D.currentSceneTitleName = "探究通电螺线管磁场";

        Lab3D.titleNamePY = "Tàn jiū tōngdiàn luóxiànguǎn cíchǎng";

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);


        // The main walker collects every sibling of the main arrow object (except the arrow
        // itself) into its list, so setting Forward on it later can apply to all of them.
        walkerDistanceMain = gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>();


        foreach (Transform item in gmeJianTouMain.transform.parent)
        {
            if (item.name != gmeJianTouMain.name)
            {
                walkerDistanceMain.listWalkerDistance.Add(item.GetComponent<TextSplineWalkerDistance>());
            }
        }

       // Registers the scene's AR Camera with Lab3D, which uses the initial camera position,
       // look-at point and field of view set just above.
       Lab3D.labScene.iniTCamrea(GameObject.Find("AR Camera").GetComponent<Camera>(), 1);
        ys =cizheng.parent.transform.position;

        // This must run after currentSceneName is set, because LoadLanguages uses it to choose
        // which language file to load.
        ChangeLanguage();
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Button2()
    {
        IsShowD = !IsShowD;

        // The label shows strLanguage2 while the cylinders are shown and strLanguage1 while they
        // are hidden.
        ButtonTest.text = IsShowD ? strLanguage2 : strLanguage1;



        //额外添加一个列表

        if (IsShowD)
        {
            // When IsYouDian is false, turning the display on enables nothing. Turning it off
            // always hides both sets.
            if (IsYouDian)
            {
                // Both lists are indexed by ListCylinderLeft.Count, so ListCylinderRight must have
                // at least as many entries. Exactly one set is enabled: the left set when
                // DianLiuDir is false, the right set when it is true.
                for (int i = 0; i < ListCylinderLeft.Count; i++)
                {
                    ListCylinderLeft[i].enabled = !DianLiuDir;
                    ListCylinderRight[i].enabled = DianLiuDir;
                }
            }
        }

        else
        {

            for (int i = 0; i < ListCylinderLeft.Count; i++)
            {
                ListCylinderLeft[i].enabled = false;
                ListCylinderRight[i].enabled = false;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeTheDir()
    {
        DianLiuDir = !DianLiuDir;

        //然后修改cp点的值

        //设置线 
        Vector3 tmpo = Line1CP000.position;
        // Only the x coordinates of the two wire control points are swapped, and y and z stay put.
        // For example, if Line1CP000 is at x=-0.1 and Line2CP000 is at x=0.1, they end at 0.1 and
        // -0.1. tmpo keeps the original x because Line1CP000 is overwritten first.
        Line1CP000.position = new Vector3(Line2CP000.position.x, Line1CP000.position.y, Line1CP000.position.z);
        Line2CP000.position = new Vector3(tmpo.x, Line2CP000.position.y, Line2CP000.position.z);

        //反向
        Vector3 tmpo1 = Line1CP001.position;
        Line1CP001.position = new Vector3(Line2CP001.position.x, Line1CP001.position.y, Line1CP001.position.z);//替换
        Line2CP001.position = new Vector3(tmpo1.x, Line2CP001.position.y, Line2CP001.position.z);

        //设置路径
        Road1CP000.position = new Vector3(Road2CP000.position.x, Road1CP000.position.y, Road1CP000.position.z);
        Road2CP000.position = new Vector3(tmpo.x, Road2CP000.position.y, Road2CP000.position.z);

        Road1CP001.position = new Vector3(Road2CP001.position.x, Road1CP001.position.y, Road1CP001.position.z);
        Road2CP001.position = new Vector3(tmpo1.x, Road2CP001.position.y, Road2CP001.position.z);

        // The walker direction is kept as the inverse of DianLiuDir, so the arrows move backward
        // after each flip from false to true.
        walkerDistanceMain.Forward = !DianLiuDir;

        // The cylinders are refreshed only when IsYouDian is true. Otherwise their enabled state
        // is left as it was.
        if (IsYouDian)
        {
            if (IsShowD)
            {
                for (int i = 0; i < ListCylinderLeft.Count; i++)
                {
                    ListCylinderLeft[i].enabled = !DianLiuDir;
                    ListCylinderRight[i].enabled = DianLiuDir;
                }
            }

            else
            {
                for (int i = 0; i < ListCylinderLeft.Count; i++)
                {
                    ListCylinderLeft[i].enabled = false;
                    ListCylinderRight[i].enabled = false;
                }
            }
        }

    }




    #region 公有方法组

    /// <summary>
    /// 恢复
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // Reloading the scene runs Start again and restores every serialized value, which undoes
        // all the toggles and control point swaps.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    #endregion


    //为了实现语言变化而作
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // 先加载当前场景的语言文件

        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        // 赋值文本

        // 多导体
        textBtnOpenOff.text = Lab3D.languagesDic["triangle_remove"];//下标必须对应languageScene的名称

        // 方向
        textBtnChangeDir.text = Lab3D.languagesDic["transposition"];

        // 恢复
        textBtnReset.text = Lab3D.languagesDic["backup"];

        // 根据可能来写死
        strLanguage1 = Lab3D.languagesDic["triangle_open"];
        // This label uses the same key as textBtnOpenOff. Button2 switches between it and
        // strLanguage1.
        strLanguage2 = Lab3D.languagesDic["triangle_remove"];
        // The button starts with the label for the hidden state.
        ButtonTest.text = strLanguage1;
    }
}
