/*
 * Times a rigidbody as it rises and writes the elapsed time onto marker labels as it passes each
 * one. buttonclick1 clears earlier results and rotates this object 90 degrees about x with iTween.
 * When the rotation completes, fun sets b, and FixedUpdate then advances the timer each physics
 * step until the body reaches a top height. Reaching the top reveals gmeBtnShow, whose ShowDiffer
 * prints the gaps between consecutive marker times. Other handlers reload the scene or hide the
 * room and blackboard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class yanjiuqipaodeyundongguilv : MonoBehaviour
{
    Vector3 initQiPaoPosition;
    //定时
    private bool b;
    private float tmpt;
    private float dlty;

    //运动判断标志位,1,向上;-1向下
    private int flg = 1;
    //是否在倒转中
    private bool isDaoZhuan;


    public Rigidbody qipao;
    public Text txtTime;
    float time;
    private Quaternion initRotation;
    public TextMesh[] Text3DMesh;
    private int Frequncey;
    private bool isClear;
    private GameObject gmeLabRoom;
    private GameObject gmeBlackBlord;
    private GameObject gmeTable;
    public Text textClearRoom;
    public GameObject gmeBtnShow;
    private List<float> listFloatTime = new List<float>();
    public List<TextMesh> listMesh;

    // Use this for initialization
    private void Start()
    {
        initQiPaoPosition = qipao.transform.position;
        initRotation = transform.rotation;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.617f, -0.93f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.5f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        Lab3D.currentSceneName = "平抛物体做很匀速度直线运动实验";
        Lab3D.currentSceneTitleName = "平抛物体运动及规律";
        Lab3D.currentSceneNotesName = "平抛物体上下落";
        Lab3D.titleNamePY = "平抛物体运动及规律";
        Lab3D.labScene.iniTCamrea(GameObject.Find("camera").GetComponent<Camera>(), 1);
    }
    private void FixedUpdate()
    {
        if (b)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so time adds up physics
            // steps.
            time += Time.deltaTime;
            txtTime.text = time.ToString("F3") + "s";
            // Frequncey is the next marker not yet passed. Markers must be ordered from lowest to
            // highest, and at most one is stamped per step.
            if (Frequncey < Text3DMesh.Length)
            {
                Vector3 a = this.qipao.transform.position;
                if (a.y >= Text3DMesh[Frequncey].transform.position.y)
                {
                    Text3DMesh[Frequncey].GetComponent<TextMesh>().text = txtTime.text;
                    listFloatTime.Add(time);
                    Frequncey++;
                }
            }

            Vector3 vctQiPaoPosStart;
            vctQiPaoPosStart = qipao.transform.position;
            // Below this height, a small upward force is added on every step.
            if (vctQiPaoPosStart.y < 0.1462f)
            {
                qipao.AddForce(new Vector3(0f, +0.000025f, 0f));
                dlty = this.qipao.transform.position.y;
            }

            Vector3 vctQiPaoPosEnd = this.qipao.transform.position;
            // Zeroing velocity and clearing b freezes both the body and the timer at the top.
            if (vctQiPaoPosEnd.y >= 0.965f)
            {
                qipao.velocity = Vector3.zero;
                gmeBtnShow.SetActive(true);
                b = false;
            }
        }
    }
    public void buttonclick1()
    {
        // Presses are ignored while a run or a rotation is in progress, so a reset cannot cut into
        // either.
        if (b)
        {
            return;
        }
        if (isDaoZhuan)
        {
            return;
        }

        isDaoZhuan = true;
        // The sign flips on each press, so the target alternates between -90 and +90 degrees. The
        // first press goes to -90.
        flg = -flg;
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(flg * 90, 0, 0), "time", 1, "oncomplete", "fun", "easetype", iTween.EaseType.linear));
        txtTime.text = string.Empty;
        tmpt = 0;
        Frequncey = 0;
        time = 0;
        gmeBtnShow.SetActive(false);
        listFloatTime.Clear();
        for (int i = 0; i < Text3DMesh.Length; i++)
        {
            Text3DMesh[i].text = string.Empty;
        }
        for (int i = 0; i < listMesh.Count; i++)
        {
            listMesh[i].text = string.Empty;
        }
    }

    private void fun()
    {
        isDaoZhuan = false;
        // Timing starts only after the rotation has finished.
        b = true;

        txtTime.gameObject.SetActive(true);
    }

    public void buttonclick3()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); //重新加载
    }

    public void ClearRoom()
    {
        isClear = !isClear;
        textClearRoom.text = !isClear ? "干扰" : "实验";

        if (gmeLabRoom == null)
        {
            gmeLabRoom = GameObject.Find("LabRoom");

        }
        gmeLabRoom.SetActive(!isClear);
        if (null == gmeBlackBlord)
        {
            gmeBlackBlord = GameObject.Find("Black_board");
        }
        gmeBlackBlord.SetActive(!isClear);
        if (gmeTable == null)
        {
            gmeTable = gmeLabRoom.transform.Find("Table").gameObject;
        }
        // The table is detached from LabRoom so that deactivating LabRoom does not hide it.
        gmeTable.transform.SetParent(null);
    }

    public void ShowDiffer()
    {
        for (int i = 0; i < listMesh.Count; i++)
        {
            // Each label i gets the time of marker i+1 minus marker i, for example 1.250 and 1.000
            // give "0.250s". This needs at least listMesh.Count+1 recorded times.
            listMesh[i].text = (listFloatTime[i + 1] - listFloatTime[i]).ToString("F3") + "s";
        }
    }



}
