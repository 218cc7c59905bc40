/*
 * Simulates a card hung between two strings, where weights chained onto each string pull the card
 * sideways. Each frame, Update lowers or raises the two hook objects gzL and gzR to follow the
 * card's world x and tilt. While the card is released (IsSong), it counts the weights on each side
 * and slides the card toward the heavier side with growing speed, easing its tilt back toward 45
 * degrees. Button handlers release the card, tilt it to 75 degrees, or reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiuerlipinghendetiaojian : MonoBehaviour
{
    Vector3 gzLP0, gzRP0, ysgm1, ysgm2, ysgm3, ysgm4;
    public GameObject Hand;                 //手
    public Transform PaperR;                //线对象头R
    public Transform dot1_2;                //第一个测试对象
    public Transform PaperL;                //线对象头L
    public Transform dot2_2;                //第二个对象

    public Transform crydot1_1;            //另一个
    public Transform crydot1_2;
    public Transform crydot2_1;
    public Transform crydot2_2;

    public Transform cddot;                 //这个磁电磁电对象

    public Transform gm1;
    public Transform gm2;
    public Transform gm3;
    public Transform gm4;

    public bool IsSong = false;             //松开
    public tanjiuerlipinghendetiaojian_gz gzL;
    public tanjiuerlipinghendetiaojian_gz gzR;
    public Button btn;                      //底座上面的按钮

    float gdcd = 0;                         //底部中心到图片头的距离

    public int mL = 0;                      //线L的砝码数量
    public int mR = 0;                      //线R的砝码数量
    public int a = 0;                       //旋转速度变量

    /// <summary>
    /// Set from the weight counts: equal gives 0, more on L gives 1, more on R gives 2.
    /// </summary>
    int KaPianState = 0;                    // 0=卡片在悬浮状态 1=卡片在左侧 2卡片在右侧
    public bool isMove = false;             //卡片是否在移动中

    // Start is called before the first frame update
    void Start()
    {
        gzLP0 = gzL.transform.position;
        gzRP0 = gzR.transform.position;
        ysgm1 = gm1.position;
        ysgm2 = gm2.position;
        ysgm3 = gm3.position;
        ysgm4 = gm4.position;
        gdcd = Vector3.Distance(PaperL.position, cddot.position);

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneName = "实验平台四 电磁现象/2.2N极和S极的吸引或相互排斥/cx_tanjiushiyan_19";
        Lab3D.currentSceneTitleName = "探究磁体间相互作用的特点";
        Lab3D.currentSceneNotesName = "【观察和探究】磁体间的相互作用有什么特点";
        Lab3D.titleNamePY = "探究实验：";
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the string-end positions onto the crydot objects every frame, so they follow the
        // paper ends and test dots.
        crydot1_1.position = PaperR.position;
        crydot1_2.position = dot1_2.position;
        crydot2_1.position = PaperL.position;
        crydot2_2.position = dot2_2.position;
        ChangePos(transform.position.x, transform.rotation.eulerAngles.x);

        if (IsSong)
        {
            NewML();
            if (Hand.activeSelf)
            {
                Hand.SetActive(false);
            }

            if (mL == mR)
            {
                KaPianState = 0;
            }
            else if (mL > mR)
            {
                KaPianState = 1;
            }
            else
            {
                KaPianState = 2;
            }

            // a grows by one each frame while the counts differ, so the slide speeds up the longer
            // the imbalance lasts.
            if (KaPianState != 0)
            {
                a++;
            }

            float c = mL - mR;
            // Past ±0.04 on world x toward the pulling side, a is zeroed after its increment, so
            // moveChange is 0 and the card holds there.
            if (transform.position.x > 0.04f && KaPianState == 2)
            {
                a = 0;
            }
            if (transform.position.x < -0.04f && KaPianState == 1)
            {
                a = 0;
            }

            // Example: mL=3, mR=1 gives c=2. With a=10 and deltaTime 0.02, moveChange is
            // 2*0.02*0.01*10=0.004, and the card moves -0.004 on its local x.
            float moveChange = c * Time.deltaTime * 0.01f * a;        //卡片移动范围乘以一个系数
            transform.Translate(new Vector3(-moveChange, 0, 0));

            Vector3 rota = transform.rotation.eulerAngles;
            if (rota.x > 45)
            {
                if (moveChange != 0)
                {
                    // Sliding untilts the card by 1000 degrees per unit moved. A still card
                    // untilts at 200 degrees per second.
                    transform.rotation = Quaternion.Euler(rota.x - 1000 * Mathf.Abs(moveChange), 90, 90);
                }
                else
                {
                    transform.rotation = Quaternion.Euler(rota.x - 200 * Time.deltaTime, 90, 90);
                }
            }
        }
        else if (!Hand.activeSelf)
        {
            Hand.SetActive(true);
        }

        // A card on the "Grab" layer is never released. buttonclick1 moves it to "Default" first,
        // so this check does not undo it at once.
        if (gameObject.layer == LayerMask.NameToLayer("Grab"))
        {
            IsSong = false;
        }
    }
    void ChangePos(float MoveX, float rox)
    {
        // The hooks move opposite ways with the card's x and share the tilt term. At 75 degrees,
        // (75-45)/3000 lifts both by 0.01.
        gzL.transform.position = new Vector3(gzLP0.x, gzLP0.y + MoveX + (rox - 45f) / 3000, gzLP0.z);
        gzR.transform.position = new Vector3(gzRP0.x, gzRP0.y - MoveX + (rox - 45f) / 3000, gzRP0.z);

    }

    public void buttonclick1()
    {
        IsSong = true;
        // Leaving the "Grab" layer keeps the check at the end of Update from clearing IsSong
        // again.
        gameObject.layer = LayerMask.NameToLayer("Default");
        transform.rotation = Quaternion.Euler(45, 90, 90);
        a = 0;
    }
    /// <summary>
    /// Counts each side's weights by walking the linkobj chain from the hook until it ends. Every
    /// object in the chain needs a tanjiuerlipinghendetiaojian_gm component.
    /// </summary>
    void NewML()
    {
        Transform lc = gzL.linkobj;
        int TempMl = 0;
        while (lc)
        {
            TempMl++;
            lc = lc.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj;

        }
        mL = TempMl;

        Transform rc = gzR.linkobj;
        int TempMr = 0;
        while (rc)
        {
            TempMr++;
            rc = rc.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj;

        }
        mR = TempMr;
    }

    // 按钮逻辑：卡片向上或向下移动
    public void buttonclick2()
    {
        IsSong = false;
        StartCoroutine(RotationCard());
        // isMove is set after StartCoroutine, once the first loop pass has run. The do-while reads
        // it after the first yield and keeps looping until the callback clears it.
        isMove = true;
    }

    IEnumerator RotationCard()
    {
        do
        {
            JD_Tools.ChildLocalRotate(transform, new Vector3(45, 90, 90), new Vector3(75, 90, 90), 0.5f, delegate()
            {
                isMove = false;
            });
            yield return new WaitForEndOfFrame();
        } while (isMove);
    }
    // 按钮逻辑：归零和取消所有对象的运动
    public void buttonclick3()
    {
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);  //重置场景
    }
}
