/*
 * Sets up the camera and scene labels for a demonstration in which a ball hanging from a line is
 * dropped once scissors reach a cut point, and lets the user hang a fresh ball afterwards. Each
 * frame, Update checks whether the scissors have come within 0.01 of dot3, either while on layer 8
 * or after buttonclick1 sent them there. On that release it hands the ball to physics and detaches
 * its "长木板" child. Before a release the ball is pinned to dot2 every frame, and after one the
 * scissors glide back to their start. Flag b marks the release inside Update, while IsJianDuan
 * marks a cut for the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class panduanzhonglidefangxiang : MonoBehaviour
{
    public GameObject QiuBtn;
    public GameObject Pre_XiaoQiu;
    public GameObject xq;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    public Transform ln;
    public Transform zz;
    public Slider sd;
    public GameObject JianDao;
    public GameObject jiandao_kai, jiandao_bi;
    bool b;
    bool IsChangePhy;
    public bool IsJianDuan;
    bool isResetJianDaoPos;
    bool isFirstTip;
    bool isBtnDown;
    Vector3 vecJianDao;
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(50.0f / 255, 50.0f / 255, 50.0f / 255, 1f);
        Lab3D.currentSceneName = "panduanzhonglidefangxiang";
        Lab3D.currentSceneTitleName = "猛击小球判断秤砣受力方向";
        Lab3D.currentSceneNotesName = "猛击小球判断秤砣受力方向演示（syvilin）";
        Lab3D.titleNamePY = Lab3D.currentSceneName;//显示到窗口label中的name
        Lab3D.labScene.iniTCamrea(GameObject.Find("cameraLookAt").GetComponent<Camera>(), 1);

        // Saved so the scissors can return here after each cut.
        vecJianDao = JianDao.transform.position;
    }
    void Update()
    {
        // Runs once, and only when an object named ChangePhy exists, setting gravity to about half
        // of Earth's 9.81.
        if (!IsChangePhy)
        {
            if (GameObject.Find("ChangePhy") != null)
            {
                IsChangePhy = true;
                Physics.gravity = new Vector3(0, -4.9f, 0);
            }
        }

        // When Lab3D.mouseState is 0, scissors left on layer 8 are taken off it, so a drag release
        // at dot3 needs them still on layer 8.
        if (Lab3D.mouseState == 0)
        {
            if (JianDao.layer == 8)
            {
                JianDao.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // !b limits this to one release per ball; isBtnDown lets the buttonclick1 path pass
        // without layer 8.
        if (Vector3.Distance(dot3.position, JianDao.transform.position) < 0.01f && !b && (JianDao.layer == 8 || isBtnDown))
        {
            b = true;
            isBtnDown = false;
            xq.GetComponent<Rigidbody>().isKinematic = false;
            xq.GetComponent<Rigidbody>().useGravity = true;
            jiandao_kai.SetActive(false);
            jiandao_bi.SetActive(true);
            IsJianDuan = true;
            isResetJianDaoPos = true;
            ShowLine.UseObj = null;
            JianDao.layer = 0;

            // On the button path buttonclick1 has already detached this child, so Find returns
            // null and the block is skipped.
            if (xq.transform.Find("长木板") != null)
            {
                GameObject go;
                go = xq.transform.Find("长木板").gameObject;
                go.transform.SetParent(null);
                go.transform.position = new Vector3(xq.transform.position.x, -0.08f, 0);
            }
        }
        else
        {
            // Runs on every non-release frame, so the closed-blade model shows for one frame only.
            jiandao_kai.SetActive(true);
            jiandao_bi.SetActive(false);
        }

        ln.position = dot1.position;
        if (!b)
        {
            xq.transform.position = dot2.position;
        }

        // The angle falls as the horizontal gap grows; if zz.x − this.x is 0.025, f3 is 0.05 and
        // the angle is 45°.
        float f3 = (Mathf.Abs(zz.position.x - this.transform.position.x + 0.025f));
        f3 = Mathf.Atan2(0.05f, f3) * Mathf.Rad2Deg; //度数1
        zz.rotation = Quaternion.Euler(0, 0, f3);

        if (isResetJianDaoPos)
        {
            // Moves 0.01 per frame; MoveTowards returns the exact target when within that step, so
            // the equality test ends the glide.
            JianDao.transform.position = Vector3.MoveTowards(JianDao.transform.position, vecJianDao, .01f);
            if (JianDao.transform.position == vecJianDao)
            {
                isResetJianDaoPos = false;
            }
        }

        if (!isFirstTip)
        {
            if (gameObject.layer == 8)
            {
                TiShiCtrl.instance.TiShiMessageSet("同学们！！！小球你哪里去啦？\n大声呼喊小球的名字吧！！！");
                StartCoroutine(later(5.0f));
                isFirstTip = true;
            }
        }
    }
    public void buttonclick1()
    {
        if (!IsJianDuan)
        {
            IsJianDuan = true;
            isBtnDown = true;
            xq.GetComponent<Rigidbody>().isKinematic = false;
            xq.GetComponent<Rigidbody>().useGravity = true;

            // Only starts the move; Update performs the actual release once the scissors arrive,
            // since isBtnDown is set.
            iTween.MoveTo(JianDao, dot3.position, 0.1f);

            GameObject go;
            go = xq.transform.Find("长木板").gameObject;
            go.transform.SetParent(null);
            go.transform.position = new Vector3(xq.transform.position.x, -0.08f, 0);
        }

        if (!isFirstTip)
        {
            TiShiCtrl.instance.TiShiMessageSet("同学们！！！小球你哪里去啦？\n大声呼喊小球的名字吧！！！");
            StartCoroutine(later(5.0f));
            isFirstTip = true;
        }
    }
    
    public void buttonclick2()
    {
        if (IsJianDuan)
        {
            IsJianDuan = false;
            xq = Instantiate(Pre_XiaoQiu, dot2.position, Quaternion.identity);
            xq.transform.Find("长木板").gameObject.SetActive(true);

            // Resets the line's Y scale to 0.06.
            ln.localScale = new Vector3(ln.localScale.x, 0.06f, ln.localScale.z);
            // Lets Update pin the new ball to dot2 again and allows its release.
            b = false;
            xq.GetComponent<Rigidbody>().isKinematic = true;
            xq.GetComponent<Rigidbody>().useGravity = false;
        }
    }

    IEnumerator later(float second)
    {
        yield return new WaitForSeconds(second);
        TiShiCtrl.instance.SetGmeMessageFalse();

    }

    public void Again()
    {
        // Reloading the active scene restores every field and object to its start state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
