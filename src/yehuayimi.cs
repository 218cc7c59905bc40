/*
 * Runs a staged lab interaction through boolean flags checked in Update. Entering the "TestFaceUp"
 * trigger moves GaiZi and ZhuSheQi into place. When LaChou reaches XiQuPos, IsXiQu is set and
 * YiMi's length follows LaChou's height. QueRen then sets IsOver and sends ZhuSheQi to ReadyPos,
 * where IsJiaSai is set and ShuiZhu's scale, texture and alpha start following ZhuSheQiEnd's
 * height.
 */
using UnityEngine;
using UnityEngine.UI;

public class yehuayimi : MonoBehaviour {

    public GameObject Btn;
    public GameObject ZhuSheQi;
    public GameObject LaChou;
    public GameObject ZhuSheQiEnd;
    public GameObject GaiZi;
    public GameObject YiMi;
    public GameObject YiMi2;
    public GameObject SaiZi;
    public GameObject hand;
    public GameObject ShuiZhu;
    public Transform LuoDian;
    public Transform XiQuPos;
    public Transform ReadyPos;
    public Transform SaiZiPos;
    bool IsDownH;
    bool IsXiQu;
    bool IsOver;
    bool IsJiaSai;
    Color ShuiZhuCol;
    int S;
    int a;
    float XX;
    float TouMing;
    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.currentSceneName = "病理学-18恒温箱-开花试验KHSY.cs";
        Lab3D.currentSceneTitleName = "开花试验";
        Lab3D.currentSceneNotesName = "注射剂量粗调不宜过快，否则影响结果准确性。";
        Lab3D.titleNamePY = "划线定量操作";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera_sheshiyi").GetComponent<Camera>(), 1);
        // The original RGB is kept so that later alpha changes reuse it.
        ShuiZhuCol = ShuiZhu.GetComponent<Renderer>().material.color;
    }
    /// <summary>
    /// Registers a translate control that keeps LaChou on the line from local z 0.0014 to z 0.15.
    /// </summary>
    void TcSet()//交互属性的初始化，包括平移、旋转、拧把、推、拉等二维交互和单点对齐三维交互
    {
        Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
        tc.gameObject = LaChou;        //被交互的物体
        tc.lineBegin = new Vector3(-0.0044f, -0.0001f, 0.0014f); //平移的起点，填世界局部空间坐标
        tc.lineEnd = new Vector3(-0.0044f, -0.0001f, 0.15f);//平移的终点
        tc.rotate = new Vector3(90.0f, 0.0f, 0.0f);//物体的旋转角度
        tc.type = 3;                  //交互类型
        tc.isCheckMinMax = false;//检查物体对齐
        tc.position = Vector3.zero;//填上为物体在世界空间的理论正确的位置，用以和当前物体接近时做自动对齐，如果不设定，则按item文件里设定的对齐效果执行
        Lab3D.tranCtrls.Add(tc);
    }
    // Update is called once per frame
    void Update () {
        if (!IsDownH)
        {
            if (ZhuSheQi.transform.position.y > 0.183f)
            {
                iTween.RotateTo(ZhuSheQi , new Vector3(270, 180, 0),0.2f);
                // Once ZhuSheQi passes y 0.183, the lower bound of its control is raised, and
                // IsDownH keeps this to a single time.
                ZhuSheQi.GetComponent<TCControler>().min.y = 0.1857423f;
                ZhuSheQi.GetComponent<TCControler>().Refresh();
                IsDownH = true;
            }
        }

        if (!IsXiQu)
        {
            if (Vector3.Distance(LaChou.transform.position, XiQuPos.position) < 0.005f)
            {
                LaChou.transform.parent = null;
                // The field a goes from 0 to 1 here, so the x snap happens only on the first
                // arrival.
                if (a == 0)
                {
                    a = 1;
                    LaChou.transform.position = new Vector3(-0.1849228f, LaChou.transform.position.y, LaChou.transform.position.z);
                }
                IsXiQu = true;
            }
        }

        if (!IsOver)
        {
            if (IsXiQu)
            {
                // The z scale grows linearly with LaChou's y: y 0.405 gives 0, and y 0.54 gives
                // (0.108 - 0.081) / 0.15 = 0.18, which is also the height where Btn appears.
                YiMi.transform.localScale = new Vector3(0.4f, 0.4f, (0.2f * LaChou.transform.position.y - 0.081f) / 0.15f);
                if (LaChou.transform.position.y > 0.54f)
                {
                    Btn.SetActive(true);
                }
                else
                {
                    Btn.SetActive(false);
                }
            }
        }

        if (IsJiaSai)
        {
            YiMi.transform.localScale = new Vector3(0.4f, 0.4f, (0.2f * LaChou.transform.position.y - 0.081f) / 0.15f);
            YiMi2.transform.localScale = YiMi.transform.localScale;
            // The texture scale is 1 when ZhuSheQiEnd is at y 0.534 and 1 - 0.084 / 0.084 * 0.5 =
            // 0.5 at y 0.45.
            ShuiZhu.transform.localScale = new Vector3(ShuiZhu.transform.localScale.x, ShuiZhu.transform.localScale.y, (0.014f - (0.0521f - 0.0976f * (ZhuSheQiEnd.transform.position.y))));
            ShuiZhu.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, 1 - (0.534f - ZhuSheQiEnd.transform.position.y) / 0.084f * 0.5f));
        }
        else if (IsOver)
        {
            // This branch is reached only while IsJiaSai is false, so the setup below runs once,
            // and after that the branch above takes over every frame.
            if (Vector3.Distance(ZhuSheQi.transform.position, ReadyPos.position) < 0.001f)
            {
                hand.SetActive(true);
                iTween.MoveTo(SaiZi, SaiZiPos.position, 0.3f);
                ZhuSheQiEnd.transform.position = new Vector3(0.459f,LaChou.transform.position.y , -0.0000999867993f);
                transform.parent.GetComponent<BoxCollider>().enabled = true;
                transform.parent.GetComponent<Rigidbody>().useGravity = true;
                GaiZi.transform.parent = transform.parent;
                Lab3D.UpdatePlayerAndPlayerControl();
                IsJiaSai = true;
            }
        }

        if (IsOver && S == 0)
        {
            // Runs on the first Update after IsOver and places SaiZi directly at SaiZiPos, and S
            // stops it from repeating.
            if (Vector3.Distance(SaiZi.transform.position, SaiZiPos.position) >0.001)
            {
                SaiZi.transform.position = SaiZiPos.position;
                S = 1;
            }
        }

        if (IsJiaSai)
        {
            // Example: ZhuSheQiEnd at y 0.5 gives TouMing 0.15 and alpha 0.45, and lower positions
            // make ShuiZhu more opaque.
            TouMing = 1.65f - 3 * ZhuSheQiEnd.transform.position.y;
            //透明度
            ShuiZhu.GetComponent<Renderer>().material.color = new Color(ShuiZhuCol.r, ShuiZhuCol.g, ShuiZhuCol.b, TouMing * 3f);
        }

        // LaChou takes one of two fixed local poses every frame, chosen by whether it is parented
        // under ZhuSheQi.
        if (LaChou.transform.parent != null)
        {
            LaChou.transform.localEulerAngles = new Vector3(270, 0, 0);
        }
        else
        {
            LaChou.transform.localEulerAngles = new Vector3(0, 0, 180);
        }
	}
    //划与碰撞检测

    void OnTriggerEnter(Collider other)
    {
        // Once IsXiQu is set, the trigger is ignored.
        if (other.gameObject.name == "TestFaceUp")
        {
            if (IsXiQu)
            {
                return;
            }
            Lab3D.mouseState = 0;
            ShowLine.UseObj = null;
            iTween.MoveTo(GaiZi, LuoDian.position, 0.1f);
            iTween.MoveTo(ZhuSheQi, XiQuPos.position, 0.1f);
            ZhuSheQi.GetComponent<BoxCollider>().enabled = false;
            // Update turns the parent's collider and gravity back on when ZhuSheQi reaches
            // ReadyPos.
            transform.parent.GetComponent<BoxCollider>().enabled = false;
            transform.parent.GetComponent<Rigidbody>().useGravity = false;
            GaiZi.transform.parent = null;
        }
    }

    public void QueRen()
    {
        // Does nothing before IsXiQu is set.
        if (IsXiQu)
        {
            IsOver = true;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            LaChou.transform.parent = ZhuSheQi.transform;
            iTween.MoveTo(GaiZi , this.transform.position , 0.2f);
            iTween.MoveTo(ZhuSheQi, ReadyPos.position, 0.1f);
        }
    }

    public void Again()
    {
        
        // Reloading the active scene recreates this component, so every flag and counter starts
        // again from its default.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
