/*
 * Runs a scene. Awake reads a side marker from the object's name and stores the first five
 * children of the control panel. Start changes the render queue of the Yeti materials and writes
 * the camera and scene settings into Lab3D. FixedUpdate shows or hides the buttons and the rotate
 * panel according to the CameraMain_S flags, and can snap this object's height to a check object.
 * LateUpdate turns the object's height into opposite scale changes on l and r and moves the marker
 * transforms. The public methods are button handlers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class yetileibuyaqiangdetedian : MonoBehaviour {
    public GameObject[] Yeti;
    public Transform dot;
    public Transform curydot;
    public Transform l;
    public Transform r;
    public Transform tb;
    public Transform dot2;
    public Transform curydot2;
    public float minx;
    public float maxx;
    public float miny;
    public float maxy;
    public float minz;
    public float maxz;
    public float rou;
    public Transform cp0;
    public Transform cp1;
    public GameObject line;
    private float h;
    private float qs = 9.8f;
    private float jd;
    private float flg;
    private GameObject gmeObjMain;
    private LabObject labObj;
    public float VROperatorAngleX;
    public float VROperatorAngleY;
    public float VROperatorAngleZ;
    public GameObject gmeRotote;
    public Text textRotate;
    private string str;

    private bool IsShowAssistLine = false;
    private bool IsFirstFrameUp = false;
    public Text textAssistLine;
    public GameObject gmeAssistLine;

    public GameObject gmeCheck1;
    public GameObject gmeCheck3;
    private GameObject gmeRealyChcek;

    public GameObject gmePanelControl;
    private GameObject gmeButton0;
    private GameObject gmeButton1;
    private GameObject gmeButton2;
    private GameObject gmeButton3;
    private GameObject gmeButton4;
    // Use this for initialization
    void Awake () {
        // If no branch matches, or the middle branch matches, gmeRealyChcek stays null and the
        // height snap in FixedUpdate is skipped.
        if (transform.name.Contains("右"))
        {
            str = "右";
            gmeRealyChcek = gmeCheck1;
        }
        else if (transform.name.Contains("PLACEHOLDER_SIDE"))
        {
            str = "PLACEHOLDER_SIDE";
        }
        else if (transform.name.Contains("左"))
        {
            str = "左";
            gmeRealyChcek = gmeCheck3;
        }
        // gmePanelControl needs at least five children; GetChild fails for a missing index.
        gmeButton0 = gmePanelControl.transform.GetChild(0).gameObject;
        gmeButton1 = gmePanelControl.transform.GetChild(1).gameObject;
        gmeButton2 = gmePanelControl.transform.GetChild(2).gameObject;
        gmeButton3 = gmePanelControl.transform.GetChild(3).gameObject;
        gmeButton4 = gmePanelControl.transform.GetChild(4).gameObject;
    }
    // Use this for initialization
    void Start () {
        if (Yeti != null) { 
            for (int i = 0; i < Yeti.Length; i++)
            {
                // Reading .material gives each renderer its own material instance, so the render
                // queue is changed per object.
                Yeti[i].GetComponent<Renderer>().material.renderQueue = 3500;
            }
        }
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.currentSceneName = @"硬切筒的制作";
		Lab3D.currentSceneTitleName = "硬切筒的制作";
		Lab3D.currentSceneNotesName = "操作2：硬切筒的制作.txt";
		Lab3D.titleNamePY = @"YBTYQT";

	}
	
void FixedUpdate () {
		if(CameraMain_S.IsChange)
		{
		    // The active state of button 1 stands for the whole group, so each branch changes the
		    // buttons only once per change of the flag.
		    if(gmeButton1.activeSelf)
		    {
		        gmeButton1.SetActive(false);
		        gmeButton2.SetActive(false);
		        gmeButton3.SetActive(false);
		        gmeButton0.transform.localPosition = new Vector3(0,20,0);
		        gmeButton4.transform.localPosition = new Vector3(0,-20,0);
		    }
		}
		else
		{
		    if(!gmeButton1.activeSelf)
		    {
		        gmeButton1.SetActive(true);
		        gmeButton2.SetActive(true);
		        gmeButton3.SetActive(true);
		        gmeButton0.transform.localPosition = new Vector3(0,20,0);
		        gmeButton4.transform.localPosition = new Vector3(0,-20,0);
		    }
		}
		if(CameraMain_S.IsChange && CameraMain_S.IsVR)
		{
			if(gmeRotote.activeSelf)
			{
			    gmeRotote.SetActive(false);
			}
		}
		if(Lab3D.mouseState == 0)
		{
			// This runs once for each return to state 0, and only if this object is on layer 8 and
			// the assist line is shown. Example: y 0.215 against a check height of 0.200 differs
			// by 0.015, which is within 0.02, so y becomes exactly 0.200; a y of 0.23 is left
			// alone.
			if(IsFirstFrameUp && gameObject.layer == 8 && gmeAssistLine.activeSelf)
			{
				IsFirstFrameUp = false;
				if(gmeRealyChcek != null)
				{
					Vector3 posY = transform.position;
					if(Mathf.Abs(posY.y - gmeRealyChcek.transform.position.y) <= 0.02f)
						transform.position = new Vector3(transform.position.x, gmeRealyChcek.transform.position.y, transform.position.z);
				}
			}
		}
		else if(Lab3D.mouseState == 1)
		{
			IsFirstFrameUp = true;
		}
}
	void LateUpdate () {
		cp0.position = new Vector3(cp0.position.x, tb.position.y, 0);
		// h is positive below 0.2 and negative above it; l and r change by the same amount in
		// opposite directions. Example: rou 1 and y 0.1 give h 0.1 and a term of 0.98, so l
		// becomes 3.23 and r becomes 1.27.
		h = 0.2f-transform.position.y;
		l.localScale = new Vector3(l.localScale.x, 2.25f + rou * h * qs, l.localScale.z);
		r.localScale = new Vector3(r.localScale.x, 2.25f - rou * h * qs, l.localScale.z);
		curydot.position = dot.position;
		curydot2.position = dot2.position;
		// cp1 follows cp0 in x, sits 0.1 above tb, and has z forced to 0 like cp0.
		cp1.position = new Vector3(cp0.position.x, tb.position.y+0.1f, 0);
    }
    public void buttonclick4()
    {
        gmeRotote.SetActive(!gmeRotote.activeSelf);
    }
    public void AssistLine()
    {
        // The label is set from the new state so that it always offers the opposite action.
        IsShowAssistLine = !IsShowAssistLine;
        if (IsShowAssistLine == false)
         {
           textAssistLine.text = "显示辅助线";
        }
         else
        {
            textAssistLine.text = "关闭辅助线";
        }
         gmeAssistLine.SetActive(IsShowAssistLine);
    }
    public void ResetStart()
    {
        // Reloading the active scene rebuilds its objects, which resets every per-instance field
        // here.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);                
    }
}
