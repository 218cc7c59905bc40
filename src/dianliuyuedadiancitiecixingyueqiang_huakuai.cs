/*
 * Drives the electromagnet scene: the object this sits on is a slider that can move only along x,
 * from -0.089 to 0.084. Each frame its position and the switch rotation set the static attraction
 * level that every pin reads, and the meter needle angle. Awake registers the slider with Lab3D
 * before Start sets up the camera, the scene names, the shared dot target and the labels. UI
 * buttons swap the coil, toggle the iron core, reset the slider or the scene, and respawn ten pins
 * with thresholds from 1.0 down to 0.1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;    //LoadScene 場景切換


public class dianliuyuedadiancitiecixingyueqiang_huakuai : MonoBehaviour
{
    /// <summary>
    /// Multiplier on the slider term of the attraction level; changenum swaps it between 1 and 0.5
    /// and leaves any other value unchanged.
    /// </summary>
    public float strength;

    public GameObject zashu1;
    public GameObject zashu2;

    public MeshRenderer gmeTieDing;

    public Text textShowTieDing;
    public Text textChangeNum;
    public Text textOpenOff;
    public Text textBtnReset;


    GameObject gmeObjMain;//主要操作的物件GameObject
    private LabObject labObj;
    public Transform kaiguan;


    public Transform zhizheng;
    /// <summary>
    /// Shared target that pins are pulled toward; it is assigned in Start, so pins must not read it
    /// before then.
    /// </summary>
    public static Transform dot;
    public Transform prefab;

    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;

    ArrayList arylst = new ArrayList();

    /// <summary>
    /// Meter reading: 0 while the switch is open, otherwise from 0.4 at the left end of the slider
    /// to 2 at the right end.
    /// </summary>
    public float dl = 0.2f;
    bool b = false;
    bool bb = false;
    /// <summary>
    /// Pins spawned by buttonclick2, kept so the next spawn can destroy them and ShowTieDing can
    /// rename them.
    /// </summary>
    public List<GameObject> listGmeHuiXingZhen = new List<GameObject>();
    string strLanguage1;
    string strLanguage2;
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 255f / 255f);

        Lab3D.currentSceneName = "dianliuyuedadiancitiecixingyueqiang";
        Lab3D.currentSceneTitleName = "电流越大电磁铁磁性越强";
        Lab3D.currentSceneNotesName = "dianliuyuedadiancitiecixingyueqiang";
        Lab3D.titleNamePY = "dlydcxyqgjdrb";

        dot = GameObject.Find("XingXingZhen").transform.Find("dot");

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        ChangeLanguage();
    }
    void Awake()
    {
        //以main物件的name绑定labObj
        labObj = new LabObject();
        gmeObjMain = this.gameObject;


        labObj.limitEZType = 0;
        labObj.limitEYType = 0;
        labObj.limitEXType = 0;

        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitPXType = 2;

        // Only x may move, over a span of 0.173; y and z stay at their Awake values, and the same
        // bounds reappear in the formulas below.
        labObj.limitMinPosition = new Vector3(-0.089f, this.transform.position.y, this.transform.position.z);
        labObj.limitMaxPosition = new Vector3(0.084f, this.transform.position.y, this.transform.position.z);

        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.isUseGravity = false;
        labObj.isKinematic = true;

        // The shared counter gives each registered object a distinct name.
        gmeObjMain.name = "object" + Lab3D.ObjNameNO++;

        labObj.name = gmeObjMain.name;
        //labObj.gmeObj是每個場景中主要操控的物件
        labObj.gmeObj = gmeObjMain;


        Lab3D.labObjs.Add(labObj);
    }
    void Update()
    {
        Quaternion qKaiGuan = kaiguan.rotation;

        Vector3 vctKaiGuanEuler = qKaiGuan.eulerAngles;
        // A switch turned past 20 degrees counts as open, which means no attraction and no
        // current; between 1 and 20 degrees neither branch runs and the previous values stay.
        if (vctKaiGuanEuler.z > 20f)
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0;
            dl = 0;
            b = true;
        }

        if (vctKaiGuanEuler.z < 1f)
        {
            if (gmeTieDing.enabled)
            {
                // The slider fraction (x+0.089)/0.173 runs from 0 to 1; e.g. x=0 gives 0.514, so f
                // = 0.2 + 0.514 = 0.714 at strength 1, which exceeds the thresholds of pins 0.1 to
                // 0.7.
                dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength;
            }
            else if (strength == 1)
            {
                // Without the core, only the full-strength coil attracts, and its level is lowered
                // by 0.95, so f peaks at 0.25 at the right end.
                dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength - 0.95f;
            }
            else
            {
                dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0;
            }

            // Current drops as more of the 0.173 span lies to the right of the slider: x=0.084
            // gives 10/5=2, and x=-0.089 gives 10/25=0.4.
            dl = 10f / (5 + 20 * (0.084f - transform.position.x) / 0.173f);
            bb = true;
        }

        // Needle angle is 22.5 minus 22.5 per unit of current: 22.5 at 0, 13.5 at 0.4, -22.5 at 2.
        iTween.RotateUpdate(zhizheng.gameObject, new Vector3(37, 0, 22.5f - dl * 22.5f), 1);

        // While the object is clickable and the mouse is held, gravity is off and velocity is
        // zeroed so only the drag moves it; otherwise only vertical velocity is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("KeYiDianJi") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        // Clamps the object to the Awake limits after any movement in this frame.
        Lab3D.FixPosition(labObj);

        ((Rigidbody)this.transform.GetComponent("Rigidbody")).freezeRotation = true;
    }

    public void changenum()
    {
        zashu2.SetActive(!zashu2.activeSelf);
        zashu1.SetActive(!zashu1.activeSelf);

        if (strength == 1)
        {
            strength = 0.5f;
        }
        else if (strength == 0.5f)
        {
            strength = 1;
        }

        // Same formula as in Update, applied at once so pins react to the new strength; keep both
        // copies in step. It runs regardless of the switch state.
        if (gmeTieDing.enabled)
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength;
        }
        else if (strength == 1)
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength - 0.95f;
        }
        else
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0;
        }
    }

    public void buttonclick3()
    {
        //重置场景
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void buttonclick()
    {
        // Puts the slider at its left bound, the position with the lowest current.
        this.transform.position = new Vector3(-0.089f, this.transform.position.y, this.transform.position.z);
    }
    public void buttonclick2()
    {
        foreach (GameObject go in listGmeHuiXingZhen)//歸位
        {
            Destroy(go);
        }
        listGmeHuiXingZhen.Clear();
        arylst.Clear();

        // Seeding with the frame count makes each spawn layout differ from the previous one.
        Random.seed = Time.frameCount;
        for (int i = 0; i < 10; i++)
        {
            // Pins land in a small random patch, each 0.0005 higher than the one before, with a
            // random yaw.
            GameObject newobj = Instantiate(prefab.gameObject, new Vector3(Random.Range(-2900, -2800) * 0.0001f, 0.001f * (i+1)/2, Random.Range(1000, 2000) * 0.00001f), Quaternion.Euler(-90, Random.Range(0, 360), 0));
            // Thresholds run from 1.0 for the first pin down to 0.1 for the tenth, so a higher f
            // lifts more pins.
            newobj.GetComponent<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().maxf =(10-i)*0.1f;
            listGmeHuiXingZhen.Add(newobj);
        }
    }

    public void ShowTieDing()
    {
        gmeTieDing.enabled = !gmeTieDing.enabled;

        textShowTieDing.text = gmeTieDing.enabled ? strLanguage1 : strLanguage2;

        gmeTieDing.transform.localScale = gmeTieDing.enabled ? new Vector3(10, 10, 10) : new Vector3(10, 10, 8.2f);
        for (int i = 0; i < listGmeHuiXingZhen.Count; i++)
        {
            // Clears the TieDing name that pins take on contact, so pins touching only other pins
            // no longer count as stuck; pins still touching the core get the name back through
            // their collision handlers.
            listGmeHuiXingZhen[i].name = "－";
        }
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        // labInfo entries 0 and 1 hold the two core-button labels that ShowTieDing switches
        // between.
        strLanguage1 = Lab3D.languagesDic[Lab3D.labInfo[0].notes];
        strLanguage2 = Lab3D.languagesDic[Lab3D.labInfo[1].notes];

        textShowTieDing.text = strLanguage1;
        textChangeNum.text = Lab3D.languagesDic[Lab3D.labInfo[5].notes];
        textOpenOff.text = Lab3D.languagesDic[Lab3D.labInfo[4].notes];
        textBtnReset.text = Lab3D.languagesDic[Lab3D.labInfo[7].notes];
    }
}
