/*
 * Runs a lab scene in which this object is moved near the part zm while the part zz shifts between
 * height limits. Awake registers the object with Lab3D as a LabObject with position limits and
 * physics flags. Start sets the scene names and camera parameters. Each frame, Update uses the
 * flag dz to choose one of two layouts. It then swaps which of hm1–hm4 is active, moves zz,
 * changes the diagram sprite, and parents the object to yanShiQi or detaches it. The button
 * handlers move the object back to x 0.524, rotate zz and flip dz; buttonclick3 reloads the scene.
 */
using UnityEngine;
using System.IO;  //用于File类
using System.Text;//用于Encoding类
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class yilidezhuoyongxiaoguo : MonoBehaviour
{
    /// <summary>
    /// Position captured at the end of Awake.
    /// </summary>
    Vector3 ys;
    /// <summary>
    /// Chooses the layout. When false, Update uses hm1/hm2 and keeps zz between 0.035 and 0.055.
    /// When true, it uses hm3/hm4 and keeps zz near 0.443–0.445.
    /// </summary>
    bool dz = false;
    public Transform hm1;
    public Transform hm2;
    public Transform hm3;
    public Transform hm4;
    public Transform zz;
    public Transform zm;

    GameObject gmeObjMain; //新实验名拼
    LabObject labObj;
    public Image shiYiTuImg;
    public Sprite zhengWu;
    public Sprite zhengYou;
    public Sprite daoWu;
    public Sprite daoYou;
    public Text zhuoZiButtonText;
    public Transform yanShiQi;
    public phy_chu_VRMove vrMoveInstance;
    void Awake()
    {
        //新实验名拼
        gmeObjMain = this.gameObject;
        // Post-increments the shared Lab3D counter, so each instance gets a distinct "MainN" name,
        // which labObj.name then copies.
        gmeObjMain.name = "Main" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        Lab3D.labObjs.Add(labObj);
        labObj.name = gmeObjMain.name;
        // Allows x from -1 to 1 and y from -0.5 to 0.7. Lab3D.FixPosition receives these limits at
        // the end of every Update.
        labObj.limitMinPosition = new Vector3(-1f, -0.5f, 0f);
        labObj.limitMaxPosition = new Vector3(1f, 0.7f, 0f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitMinEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        labObj.gmeObj = gmeObjMain;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;

        ys = transform.position;
    }
    // Use this for initialization
    void Start()
    {
        Lab3D.currentSceneTitleName = "great";
        
        Lab3D.currentSceneName = "yilidezhuoyongxiaoguo";
        Lab3D.currentSceneNotesName = "yilidezhuoyongxiaoguo.cs";

        #region 差值用的暗色 摄像机 初始参数
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);//黑色暗色
                                                                                            //广角
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.6f, -1);//摄像机位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.45f, 0f);//照相机聚焦点
        #endregion
        Lab3D.titleNamePY = "yi li fa lingdu dezhuoyongxiaoguo";//可不设置，不设置则以当前场景名为标题

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);//现改为，公用
    }

    // Update is called once per frame
    void Update()
    {
        // While look-move is active, the whole frame is skipped, including the gravity handling
        // and FixPosition.
        if (vrMoveInstance.isSelectLookMove)
        {
            return;
        }
        // zzY is changed locally in the branches below and written back to zz only where a branch
        // assigns zz.position.
        float zzY = zz.position.y;
        if (dz)
        {
            // Zone test: the object is less than 0.175 above zm, x is strictly between -0.37 and
            // 0.3, and mouseState is not 1.
            if (transform.position.y - zm.position.y < 0.175f && transform.position.x < 0.3f && transform.position.x > -0.37f && Lab3D.mouseState != 1)
            {
                hm4.gameObject.SetActive(true);
                hm3.gameObject.SetActive(false);
                // iTween eases zz toward y 0.443 over 1 second; x and z are forced to 0.
                iTween.MoveUpdate(zz.gameObject, new Vector3(0, 0.443f, 0), 1f);
                shiYiTuImg.sprite = daoYou;
                transform.parent = yanShiQi;
            }
            else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            {
                hm4.gameObject.SetActive(false);
                hm3.gameObject.SetActive(true);
                // While mouseState is 1 on layer 8, zz rises at 0.5 units per second up to 0.445.
                // At 60 fps, each frame adds about 0.0083.
                if (zzY >= 0.445f)
                {
                    zzY = 0.445f;
                }
                else
                {
                    zzY += Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0, zzY, 0);
                shiYiTuImg.sprite = daoWu;
                // Detaching from yanShiQi lets the object move independently of it while held.
                transform.parent = null;
            }
        }
        else
        {
            if (transform.position.y - zm.position.y < 0.175f && transform.position.x < 0.3f && transform.position.x > -0.37f && Lab3D.mouseState != 1)
            {
                hm2.gameObject.SetActive(true);
                hm1.gameObject.SetActive(false);
                // In the zone, zz sinks at 0.5 units per second toward 0.035.
                if (zzY <= 0.035f)
                {
                    zzY = 0.035f;
                }
                else
                {
                    zzY -= Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0, zzY, 0);
                shiYiTuImg.sprite = zhengYou;
                transform.parent = yanShiQi;
            }
            else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            {
                hm2.gameObject.SetActive(false);
                hm1.gameObject.SetActive(true);
                // While held, zz rises back toward 0.055.
                if (zzY >= 0.055f)
                {
                    zzY = 0.055f;
                }
                else
                {
                    zzY += Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0, zzY, 0);
                shiYiTuImg.sprite = zhengWu;
                transform.parent = null;
            }
        }

        // While selected and held, gravity is turned off, velocity is zeroed, rotation is reset
        // and z is set to 0, so the object stays upright in the z = 0 plane.
        if (gmeObjMain.layer == LayerMask.NameToLayer("SelectLayer") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                //重心
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                transform.rotation = Quaternion.identity;
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            //重心
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }
        // Runs after every move above, so the position limits from Awake apply last.
        Lab3D.FixPosition(labObj);
    }

    //开始测试按钮
    public void buttonclick1()
    {
        // Acts only when dz is false. It places zz at 0.445 rotated 180° about x, shows only hm3
        // of hm1–hm3, and sets dz to true.
        if (!dz)
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0);
            zz.rotation = Quaternion.Euler(180, 0, 0);
            zz.position = new Vector3(0, 0.445f, 0);
            hm3.gameObject.SetActive(true);
            hm1.gameObject.SetActive(false);
            hm2.gameObject.SetActive(false);
            dz = !dz;
        }
    }
    /// <summary>
    /// Mirror of buttonclick1 that acts only when dz is true. It restores zz to 0.055 with no
    /// rotation, shows only hm1 of hm1, hm3 and hm4, and sets dz to false.
    /// </summary>
    public void buttonclick2()
    {
        if (dz)
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0);
            zz.rotation = Quaternion.Euler(0, 0, 0);
            zz.position = new Vector3(0, 0.055f, 0);
            hm1.gameObject.SetActive(true);
            hm4.gameObject.SetActive(false);
            hm3.gameObject.SetActive(false);
            dz = !dz;
        }
    }

    /// <summary>
    /// Does buttonclick1 or buttonclick2 depending on dz, flips dz, then sets the sprite and button
    /// label to match the new state.
    /// </summary>
    public void OnClickZhuoButton()
    {
        if (dz == false)
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0);
            zz.rotation = Quaternion.Euler(180, 0, 0);
            zz.position = new Vector3(0, 0.445f, 0);
            hm3.gameObject.SetActive(true);
            hm1.gameObject.SetActive(false);
            hm2.gameObject.SetActive(false);
        }
        else
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0);
            zz.rotation = Quaternion.Euler(0, 0, 0);
            zz.position = new Vector3(0, 0.055f, 0);
            hm1.gameObject.SetActive(true);
            hm4.gameObject.SetActive(false);
            hm3.gameObject.SetActive(false);
        }
        dz = !dz;

        if (dz == false)
        {
            shiYiTuImg.sprite = zhengWu;
            zhuoZiButtonText.text = "实验测试";
        }
        else
        {
            shiYiTuImg.sprite = daoWu;
            zhuoZiButtonText.text = "复 位";
        }

    }

    public void buttonclick3()
    {
        // Reloading the active scene by name resets dz, zz and all object positions.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
