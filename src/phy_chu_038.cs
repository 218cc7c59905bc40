/*
 * Runs a Unity lab scene. When this object touches the collider named bolibang039, it is parented
 * to mcbang and then sends one charge from listDianHeFu toward pointMiddle every 0.2 seconds.
 * FixedUpdate also measures the distance from gmeYanDianQiSphere to T1. Inside 0.03 units it
 * rotates p1 and p2 in opposite directions and starts the four spline walkers one after another.
 * Past a threshold it marks the object charged and moves the walkers toward targets in listPos.
 * show toggles the charge markers and swaps the label text, ChangeLanguage loads that text, and
 * buttonclick reloads the scene to reset all state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using HighlightingSystem;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public partial class phy_chu_038 : MonoBehaviour {
    public Transform T1;
    public Transform T2;
    public GameObject p1;
    public GameObject p2;
    public mocabangzi039 mcbang;
    public bool IsHaveBoLiBang;
    public bool IsDaiDian;
    /// <summary>
    /// IsDaiDian is only set inside the distance branch of FixedUpdate, and nothing here clears it;
    /// only a scene reload does.
    /// </summary>
    float BTime;
    Vector3 dot1, dot2, ysd;
    public bool isAlldianhe;
	/// <summary>
	/// perTime is a countdown in seconds and is reset to 0.2 each time a charge is sent.
	/// </summary>
	public float perTime;
	public float Dis;

	public GameObject pointMiddle;
	public GameObject gmeYanDianQiSphere;
	/// <summary>
	/// isAllowMove becomes true once the walkers pass the position check in FixedUpdate, which
	/// stops the stepping toward listPos.
	/// </summary>
	bool isAllowMove;
	public bool isShow;
	public Text textShow;
	public GameObject gmeDianHeParent;
	public GameObject gmeDianHe2;
	public List<GameObject> listDianHeZheng;
	public List<MeshRenderer> listDianHeFu;
	public List<GameObject> listPos;
	public List<GameObject> listDianHeInYanDianQi;
	public GameObject gmeCP000_1;
	public GameObject gmeCP000_2;
	public GameObject gmeCP000_3;
	public GameObject gmeCP000_4;
	public GameObject gmeFollow1;
	public GameObject gmeFollow2;
	public GameObject gmeFollow3;
	public GameObject gmeFollow4;
	public SplineWalkerDistance walker1;
	public SplineWalkerDistance walker2;
	public SplineWalkerDistance walker3;
	public SplineWalkerDistance walker4;
	public Text textBtnReset;
	string strLanguage1,strLanguage2;
    // Use this for initialization
    void Start () {
        {
            dot1 = new Vector3(-0.400f, 0.050f, -0.187f);
            dot2 = new Vector3(-0.3884f, 0.050f, -0.2041f);
            ysd = this.transform.position;
            Lab3D.currentSceneName = "phy_chu_038";
            Lab3D.currentSceneTitleName = "材料检测";
            Lab3D.currentSceneNotesName = "phy_chu_038";
            ChangeLanguage();
            // Each child of gmeDianHeParent must have at least two children. Child 1's
            // MeshRenderer becomes a listDianHeFu entry and child 0 becomes a listDianHeZheng
            // entry, so the two lists line up index by index.
            foreach (Transform item in gmeDianHeParent.transform)
            {
				listDianHeFu.Add(item.GetChild(1).GetComponent<MeshRenderer>());
				listDianHeZheng.Add(item.GetChild(0).gameObject);
            }
            #region//设置摄像机数据
            Lab3D.labScene.backGroundColor1 = new Color(0.078431375f, 0.078431375f, 0.078431375f, 1);
            Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.450f, -0.800f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.350f, 0f);
            Lab3D.labScene.iniTCamrea(GameObject.Find("mainCamera").GetComponent<Camera>(), 1);
            Lab3D.titleNamePY = "cailiaojiance";
            Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
            #endregion
        }
    }


    // Update is called once per frame
    void FixedUpdate () {
        #region//碰撞规则
        // The object only gets a parent in OnTriggerEnter, so no charges are sent until the rod
        // has been touched.
        if (this.transform.parent != null)
        {
            if (!isAlldianhe)
            {
                // Time.deltaTime inside FixedUpdate gives the fixed step, so one charge is sent
                // per 0.2 seconds of simulated time.
                perTime -= Time.deltaTime;
                if (perTime <= 0)
                {
                    perTime = 0.2f;
                    // The loop only checks that at least one charge still has a parent. It then
                    // sends one randomly chosen charge and stops, so each tick moves at most one
                    // charge.
                    for (int i = 0; i < listDianHeFu.Count; i++)
                    {
                        if (listDianHeFu[i].transform.parent != null)
                        {
                            int k=returnRandomInt();
                            // The target keeps pointMiddle's height and is spread randomly within
                            // 0.02 units on x and z.
                            listDianHeFu[k].GetComponent<Movedianhe>().onStart(new Vector3(UnityEngine.Random.Range(this.pointMiddle.transform.position.x-0.02f,this.pointMiddle.transform.position.x+0.02f),this.pointMiddle.transform.position.y,UnityEngine.Random.Range(this.pointMiddle.transform.position.z-0.02f,this.pointMiddle.transform.position.z+0.02f)));
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region//3D动画
		// The value v = (0.030 - dis) * 2000 runs from 0 at the edge of the range up to 60 at
		// contact. For example, dis = 0.025 gives v = 10, which starts walker1 and walker2 and
		// sets p1 to 10 degrees and p2 to -10.
		float dis = Vector3.Distance(gmeYanDianQiSphere.transform.position, T1.transform.position);
		if (!IsDaiDian && IsHaveBoLiBang)
		{
			if (dis <= 0.030f)
			{
				// Inside this branch v is never negative, so walker1 always moves forward once the
				// sphere is in range.
				if ((0.030f - dis) * 2000 >= 0)
				{
					walker1.Forward = true;
				}
				else
				{
					walker1.Forward = false;
				}
				if ((0.030f - dis) * 2000 >= 10)
				{
					walker2.Forward = true;
				}
				else
				{
					walker2.Forward = false;
				}
				if ((0.030f - dis) * 2000 >= 18)
				{
					walker3.Forward = true;
				}
				else
				{
					walker3.Forward = false;
				}
				if ((0.030f - dis) * 2000 >= 25)
				{
					walker4.Forward = true;
				}
				else
				{
					walker4.Forward = false;
				}
				// At v = 25, which is dis = 0.0175, the object becomes charged. The walkers stop
				// following their splines and are reparented so they can be moved freely below.
				if ((0.030f - dis) * 2000 >= 25)
				{
					IsDaiDian = true;
					walker1.enabled = false;
					walker2.enabled = false;
					walker3.enabled = false;
					walker4.enabled = false;
					walker1.transform.SetParent(this.gmeDianHeParent.transform);
					walker2.transform.SetParent(this.gmeDianHeParent.transform);
					walker3.transform.SetParent(this.gmeDianHeParent.transform);
					walker4.transform.SetParent(this.gmeDianHeParent.transform);
				}
				// Before charging, v stays below 25 degrees. In the frame that charging happens,
				// the angle jumps to a fixed 30 and -30.
				if (IsDaiDian)
				{
					p1.transform.localEulerAngles = new Vector3(0, 0, 30);
					p2.transform.localEulerAngles = new Vector3(0, 0, -30);
				}
				else
				{
					p1.transform.localEulerAngles = new Vector3(0, 0, (0.030f - dis) * 2000);
					p2.transform.localEulerAngles = new Vector3(0, 0, -p1.transform.localEulerAngles.z);
				}
			}
			else
			{
				// Moving back out of range rewinds the walkers and closes p1 and p2, but only
				// while the object is still uncharged.
				walker1.Distance = 0;
				walker2.Distance = 0;
				walker3.Distance = 0;
				walker4.Distance = 0;
				p1.transform.localEulerAngles = Vector3.zero;
				p2.transform.localEulerAngles = Vector3.zero;
			}
		}
		// These four objects are copied to their follow targets every step, whatever the state.
		gmeCP000_1.transform.position = gmeFollow1.transform.position;
		gmeCP000_2.transform.position = gmeFollow2.transform.position;
		gmeCP000_3.transform.position = gmeFollow3.transform.position;
		gmeCP000_4.transform.position = gmeFollow4.transform.position;
		if (IsDaiDian && !isAllowMove)
		{
			// Each walker moves at most 0.002 units and rescales at most 0.005 per fixed step
			// toward its matching listPos entry.
			walker1.transform.position=Vector3.MoveTowards(walker1.transform.position,listPos[0].transform.position,0.002f);
			walker2.transform.position=Vector3.MoveTowards(walker2.transform.position,listPos[1].transform.position,0.002f);
			walker3.transform.position=Vector3.MoveTowards(walker3.transform.position,listPos[2].transform.position,0.002f);
			walker4.transform.position=Vector3.MoveTowards(walker4.transform.position,listPos[3].transform.position,0.002f);
			walker1.transform.localScale=Vector3.MoveTowards(walker1.transform.localScale,listPos[0].transform.localScale,0.005f);
			walker2.transform.localScale=Vector3.MoveTowards(walker2.transform.localScale,listPos[1].transform.localScale,0.005f);
			walker3.transform.localScale=Vector3.MoveTowards(walker3.transform.localScale,listPos[2].transform.localScale,0.005f);
			walker4.transform.localScale=Vector3.MoveTowards(walker4.transform.localScale,listPos[3].transform.localScale,0.005f);
			if (walker1.transform.position == listPos[0].transform.position
				&& walker2.transform.position == listPos[2].transform.position
				&& walker3.transform.position == listPos[4].transform.position
				&& walker4.transform.position == listPos[6].transform.position)
			{
				isAllowMove = true;
			}
		}
        #endregion
    }
    /// <summary>
    /// 碰撞或按键调用
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        {
            // Once attached to the rod, later trigger contacts are ignored, so the attachment runs
            // only once.
            if (IsHaveBoLiBang)
            {
                return;
            }
            #region 玻璃板碰撞
            if (other.name == "bolibang039")
            {
                mcbang.timetmp = Time.realtimeSinceStartup;
                mcbang.gameObject.SetActive(true);
                // The object is snapped to the rod's origin with zero local rotation. The parent
                // set here is what enables charge sending in FixedUpdate.
                this.transform.SetParent(this.mcbang.transform);
                this.transform.localPosition = Vector3.zero;
                this.transform.localEulerAngles = Vector3.zero;
                IsHaveBoLiBang = true;
                ShowLine.UseObj = null;
                this.gameObject.layer = 0;
            }
            #endregion
        }
    }
    /// <summary>
    /// 鼠标按下
    /// </summary>
    void OnMouseDown()
    {
        {
            // Physics runs only while the mouse is held. Releasing the mouse makes the body
            // kinematic again.
            GetComponent<Rigidbody>().isKinematic =false;
        }
    }
    /// <summary>
    /// 鼠标抬起
    /// </summary>
    void OnMouseUp()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        return;
    }
    /// <summary>
    /// 思考题是否显示X线
    /// </summary>
    public void show(){
		// Each call flips every marker between shown and hidden together, so repeated calls
		// alternate the two states.
		isShow=!isShow;
		
		walker1.GetComponent<MeshRenderer>().enabled=isShow;
		walker1.transform.GetChild(0).gameObject.SetActive(isShow);
		for(int i=0;i<listDianHeZheng.Count;i++){
			listDianHeZheng[i].SetActive(isShow);
		}
		for(int i=0;i<listDianHeFu.Count;i++){
			listDianHeFu[i].GetComponent<MeshRenderer>().enabled=isShow;
			listDianHeFu[i].transform.GetChild(0).gameObject.SetActive(isShow);
		}
		walker2.GetComponent<MeshRenderer>().enabled=isShow;
		walker2.transform.GetChild(0).gameObject.SetActive(isShow);
		walker3.GetComponent<MeshRenderer>().enabled=isShow;
		walker3.transform.GetChild(0).gameObject.SetActive(isShow);
		walker4.GetComponent<MeshRenderer>().enabled=isShow;
		walker4.transform.GetChild(0).gameObject.SetActive(isShow);
		
		


		for(int i=0;i<listDianHeInYanDianQi.Count;i++){
			listDianHeInYanDianQi[i].SetActive(isShow);
		}
        
        // strLanguage1 is the label for the hidden state and strLanguage2 for the shown state.
        textShow.text = !isShow ? strLanguage1 : strLanguage2;
        
    gmeDianHe2.SetActive(isShow);
    }
    /// <summary>
    /// 判断是否有电荷没落下,有没有落下，拿到一个没落下的电荷
    /// </summary>
    public int returnRandomInt(){
		// The index is redrawn until it points at a charge whose transform still has a parent,
		// which is the condition FixedUpdate uses for a charge that has not been sent yet.
		int back=UnityEngine.Random.Range (0, listDianHeFu.Count);
		while(listDianHeFu[back].transform.parent==null){
			back=UnityEngine.Random.Range (0, listDianHeFu.Count);
		}
		// isAlldianhe stays false while any charge is still parented. FixedUpdate stops sending
		// once it is true.
		for(int i=0;i<listDianHeFu.Count;i++){
			if(listDianHeFu[i].transform.parent!=null){
				isAlldianhe=false;
				return back;
			}
		}
		isAlldianhe=true;
		return  back;
	}

    public void buttonclick()
    {
        // Reloading the active scene rebuilds every object, which clears IsDaiDian, the parenting
        // and the walker state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // The string table must contain the keys reset, zhengchang1 and zhengchang2, or the
        // dictionary lookups fail.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic["reset"];
        strLanguage1 = Lab3D.languagesDic["zhengchang1"];
        strLanguage2 = Lab3D.languagesDic["zhengchang2"];
        // The label starts on the hidden-state text, which matches what show uses when isShow is
        // false.
        textShow.text = strLanguage1;
    }
}
