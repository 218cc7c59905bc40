/*
 * Drives a staged Unity lab scene. Awake registers this object with Lab3D, Start sets up the
 * camera and scene text, and Update, coroutines and iTween completion callbacks then move the
 * sequence forward. Setting the public isFlash swings qian and drops qian1 under gravity. Once
 * isShuLi is set, buttonclick lifts qian1 and qian2, and when qian1 arrives fun3 runs, followed by
 * fun4, which reattaches qian1 and sets b. The flags b1, b2 and clicked let their steps run only
 * once.
 */
using UnityEngine;
using System.Collections;

public partial class fenzijianyouyingli : MonoBehaviour {
    Vector3 v1, v2, v3;

    /// <summary>
    /// Each one-shot flag keeps its trigger path in OnTriggerEnter from being replayed on later
    /// contacts.
    /// </summary>
    private bool b1 = false;
    private bool b2 = false;
    /// <summary>
    /// Both must be true before buttonclick does anything. Start sets both, and fun2 sets b2m
    /// again.
    /// </summary>
    private bool b1m = false;
    private bool b2m = false;
    /// <summary>
    /// Makes buttonclick take effect only the first time.
    /// </summary>
    private bool clicked=false;

    public Transform jt1;
    public Transform jt2;
    public Transform qian1;//晶体电磁阀
    public Transform qian2;//金属块电磁阀
    public Transform d;
    public Transform qian;
    public Transform fm;
    public GameObject up;
    public GameObject down;
    public GameObject force;//录像
    public GameObject forceMoveUp;//录像
    public GameObject forceMoveDown;//录像
    public bool b;
    public bool isFlash;//是否闪烁
    public bool isFloor;//晶体是否下降
    /// <summary>
    /// Set by DelayTimeNext after qian1 is released. It turns on qian1's drag and floor clamp in
    /// Update, and buttonclick requires it.
    /// </summary>
    private bool isShuLi;
    /// <summary>
    /// While true, Update steps qian1 toward the lift target and calls fun3 on arrival.
    /// </summary>
    private bool IsMove;

    private GameObject gmeObjMain;
    private LabObject labObj;
    public Transform transQian1;

    void Awake()
    {
        gmeObjMain = this.gameObject;
        // The shared counter gives every instance a distinct "LG" name.
        gmeObjMain.name = "LG" + Lab3D.ObjNameNO++;

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        //设置X方向的特性
        labObj.limitPXType = 2;
        // Position bounds that Lab3D.FixPosition applies to this object each frame.
        labObj.limitMinPosition = new Vector3(-0.7f,0.028f,-0.3f);
        labObj.limitMaxPosition = new Vector3(0.7f,0.3f,0.3f);
        labObj.limitEXType = 0;

        //设置Y方向的特性
        labObj.limitPYType = 2;
        labObj.limitEYType = 0;

        //设置Z方向的特性
        labObj.limitPZType = 2;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitEZType = 0;
        
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        Lab3D.labObjs.Add(labObj);

    }
	void Start () {
        Lab3D.currentSceneName = "phy_chu_076";
        Lab3D.currentSceneTitleName = "声光效应实验 ";

        //PY
        Lab3D.titleNamePY = "声光效应实验";
        //相机配置
        Lab3D.labScene .initCameraPosition1= new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene .initLookAtPosition1= new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene .initfieldOfView1= Lab3D.labScene.initFieldOfView1Value;

        //背景颜色
        Lab3D.labScene .backGroundColor1= new Color(0x50/255.0f, 0x50 / 255.0f, 0x50 / 255.0f, 1);

        Lab3D.currentSceneNotesName = "py_tm_00001_py_001.txt";

        Lab3D.labScene .iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);

        //设置关掉
        jt2.gameObject.SetActive(false);
        // Starting world positions are captured before anything moves.
        v1 = qian1.position;
        v2 = qian2.position;
        v3 = fm.position;
        force.SetActive(false);
        jt1.gameObject.SetActive(false);

        isShuLi = false;
        isFlash = false;

        isFloor = false;
        b1m = true;
        b2m = true;
    }
    void Update()
    {
        // Velocity is cleared every frame, so physics never carries this object along.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        // While the object is held (layer "fck", mouse state 1), gravity is off and rotation is
        // reset, so it does not drift or tilt.
        if (gmeObjMain.layer == LayerMask.NameToLayer("fck") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                transform.rotation = Quaternion.identity;
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        }

        if (isShuLi)
        {
            if (qian1.gameObject.layer == LayerMask.NameToLayer("fck"))
            {
                if (Lab3D.mouseState == 1)
                {
                    if (qian1.GetComponent<Rigidbody>() != null)
                    {
                        qian1.GetComponent<Rigidbody>().useGravity = false;
                    }
                }
                else if (Lab3D.mouseState == 0)
                {
                    // On release, qian1 falls, and resetting its layer to 0 ends this branch until
                    // it is picked up again.
                    qian1.GetComponent<Rigidbody>().useGravity = true;
                    qian1.gameObject.layer = 0;
                }
            }
            // Floor clamp: qian1 cannot sink below y = 0.0388, and it stops falling there.
            if (qian1.transform.position.y <= 0.0388f)
            {
                qian1.transform.position = new Vector3(qian1.transform.position.x, 0.0388f, qian1.transform.position.z);
                qian1.GetComponent<Rigidbody>().useGravity = false;
            }
        }

        if (isFlash)
        {
            // Cleared right away, so each setting of isFlash starts DelayTime only once.
            isFlash = false;
            isFloor = true;
            StartCoroutine(DelayTime());
        }

        if (isFloor)
        {
            // Worked values: with transQian1 at y = 0.2558, f = 0 and down goes to y = 0.09; at y
            // = 0.2554, f = 0.0004 and y = 0.078. Any gap of 0.0005 or more pins down at 0.08.
            float f = 0.2558f - transQian1.transform.position.y;
            if (f < 0.0005f)
            {
                float y = -30 * f + 0.09f;
                down.transform.position = new Vector3(20, y, 0);
            }
            else
            {
                down.transform.position = new Vector3(20, .08f, 0);
            }
        }

        if (force.activeSelf)
        {
            // The two markers slide apart along local z at 0.005 units per second and snap back to
            // 0.03 at their bounds, giving a looping animation.
            if (forceMoveDown.transform.localPosition.z > 0.02f)
            {
                forceMoveDown.transform.Translate(new Vector3(0, 0, -0.005f) * Time.deltaTime);
            }
            else
            {
                forceMoveDown.transform.localPosition = new Vector3(0, 0, 0.03f);
            }
            if (forceMoveUp.transform.localPosition.z < 0.04f)
            {
                forceMoveUp.transform.Translate(new Vector3(0, 0, 0.005f) * Time.deltaTime);
            }
            else
            {
                forceMoveUp.transform.localPosition = new Vector3(0, 0, 0.03f);
            }
        }

        if (IsMove)
        {
            // The step is 0.005 per frame, not scaled by deltaTime, so speed depends on frame
            // rate. It targets the same point as the tween in buttonclick.
            qian1.transform.position = Vector3.MoveTowards(qian1.transform.position,new Vector3(0,0.138f,.0f),0.005f);
            // MoveTowards lands exactly on the target, so this comparison ends the move.
            if (qian1.transform.position == new Vector3(0, 0.138f, .0f))
            {
                IsMove = false;
                fun3();
            }
        }
        // Keeps this object inside the limits set in Awake.
        Lab3D.FixPosition(labObj);
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(1.0f);
        // OnDelay fires only after the 2 s rotation, which outlasts the 1 s move.
        iTween.RotateTo(qian.gameObject, iTween.Hash("rotation", new Vector3(0, 90, 90), "time", 2f, "oncomplete", "OnDelay", "oncompletetarget", gameObject));
        iTween.MoveTo(qian.gameObject, new Vector3(0, 0.22f, 0), 1.0f);
        // Zeroes y and z of the local positions and keeps x.
        qian2.localPosition = new Vector3(qian2.localPosition.x, 0, 0);
        qian1.localPosition = new Vector3(qian1.localPosition.x, 0, 0);
    }
    void OnDelay()
    { //重力
        // Detaching qian1 lets it fall on its own instead of following qian.
        qian1.parent = null;
        StartCoroutine(DelayTimeNext());
    }

    IEnumerator DelayTimeNext()
    {
        // The short wait comes before the collider and gravity are enabled on the detached qian1.
        yield return new WaitForSeconds(0.1f);
        qian1.GetComponent<BoxCollider>().enabled = true;
        qian1.GetComponent<Rigidbody>().useGravity = true;
        qian1.GetComponent<Rigidbody>().isKinematic = false;
        isShuLi = true;
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    void OnShowView()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        // Entering the triggers sends this object along the named iTween paths. Only the return
        // path calls fun2 when it finishes.
        if (other.name == "Seat1Trigger" && b1==false)
        {

            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fxn1"), "time", 0.75f));
            b1 = true;
        }
        if (other.name == "Seat1Trigger_back" && b2==false)
        {
        
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fxn2"), "time", 0.75f, "oncomplete", "fun2"));
            b2 = true;
        }
    }
    void fun1()
    {
        b1m = true;
    }
    void fun2()
    {
        b2m = true;
    }
    /// <summary>
    /// Runs only when both b1m and b2m are true, clicked is still false and qian1 has been
    /// released. Otherwise it returns with no effect.
    /// </summary>
    public void buttonclick()
    {
        if (b1m == false)
        {
            return;
        }
        if(b2m==true)
        {
            if (clicked == false)
            {
              
                if (isShuLi == false)
                {
                    return;
                }
              
                // Stops Update from writing down's position, which would otherwise fight the tween
                // started below.
                isFloor = false;

                qian1.GetComponent<Rigidbody>().useGravity = false;
               
                // Kinematic with no gravity, so the tween alone moves qian1.
                qian1.GetComponent<Rigidbody>().isKinematic = true;

                qian1.tag = "Untagged";

                Lab3D.UpdatePlayerAndPlayerControl();

                // Called with no arguments, this stops every running iTween before the lift tweens
                // begin.
                iTween.Stop();
                iTween.MoveTo(qian2.gameObject, iTween.Hash("position", new Vector3(0, 0.262f, 0), "time", 1f));
                iTween.MoveTo(down, iTween.Hash("position", new Vector3(20, 0.092f, 0), "time", 1f));
                iTween.MoveTo(qian1.gameObject, iTween.Hash("position", new Vector3(0,0.138f,.0f), "time", 1f, "oncomplete", "OnDelay1", "oncompletetarget", gameObject));

                clicked = true;
                IsMove = true;
            }
        }
    }
    void fun3()
    {
      
        jt1.gameObject.SetActive(true);
        jt2.gameObject.SetActive(true);
        StartCoroutine(DelaySetActive());
        iTween.ShakePosition(jt1.gameObject, new Vector3(0f, 0.02f, 0f), 3f);
        // Only jt2's shake has a completion callback, so fun4 runs after the 3 s shake. The 4 s
        // moves of up and down may still be running then.
        iTween.ShakePosition(jt2.gameObject, iTween.Hash("amount", new Vector3(0f, -0.02f, 0f), "time", 3, "oncomplete", "fun4", "oncompletetarget", gameObject));
        iTween.MoveTo(up, iTween.Hash("position", new Vector3(20, 0.102f, 0), "time",4f));
        iTween.MoveTo(down, iTween.Hash("position", new Vector3(20, 0.098f, 0), "time", 4f));
    }
    IEnumerator DelaySetActive()
    {
        yield return new WaitForSeconds(0.5f);
        force.SetActive(true);
    }

    /// <summary>
    /// Ends the sequence: it hides the shaking parts, parents qian1 back under qian, makes qian the
    /// collidable "DG" object, refreshes player control and sets b.
    /// </summary>
    void fun4()
    {
        jt1.gameObject.SetActive(false);
        jt2.gameObject.SetActive(false);
        qian1.transform.parent = qian;
        qian1.GetComponent<BoxCollider>().enabled = false;
        qian.tag = "DG";
        qian.GetComponent<BoxCollider>().enabled = true;
        Lab3D.UpdatePlayerAndPlayerControl();
        b = true;
    }
}
