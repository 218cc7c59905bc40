/*
 * Animates this object's vertical scale with iTween, and sets render order and the shared Lab3D
 * scene settings at startup. buttonclick shows qp and jiantou, flattens the object, then shakes
 * jiantou; when the shake ends, fun hides both and grows the height to sy + y0. buttonclick2 flips
 * isInUp, which sets y0, the walker's speed and direction, and rescales to sy + y0. buttonclick4
 * reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using HighlightingSystem;

public class guanchaqiyajisuigaodudebianhua : MonoBehaviour
{
    public GameObject Shui,ShuiZhu;
    public Transform shuizhu, jiantou, qp;
    private float sy, y0;
    private bool isInUp;

    public Text textBtn;
    public GameObject gmeImage,gmeRawImage; 
    private SplineWalkerDistance  walkerRawImage;
    private float moveSpeed;

    // Use this for initialization
    private void Start()
    {
        // ShuiZhu's queue of 2999 is higher than Shui's 2500, so Unity draws ShuiZhu after Shui.
        Shui.GetComponent<Renderer>().material.renderQueue = 2500;//初识化 ,要让液体在最后显示,先把渲染高度下降
        ShuiZhu.GetComponent<Renderer>().material.renderQueue = 2999;

        //***************场景启动后设置环境与角度信息
        Lab3D.labScene.initCameraPosition1 = new Vector3(-.0f, .092f, -.226f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-.0f, .1f, .0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value; ;

        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f); //定义场景的背景颜色

        Lab3D.currentSceneName = "guan cha qi ya ji su  gao du de bian hua"; // guanchaqiyajisuigaodudebianhua //把实验的名字，给全局变量currentSceneName，KeyCubeSpawner脚本在回到场景里用
        Lab3D.currentSceneTitleName = "gui luo   guan cha qi ya ji su  gao du de bian hua"; // gui luo gl04   --规则 gl + 实验编号 //把实验的名字，给全局变量currentSceneTitleName，用于提交实验数据
        Lab3D.currentSceneNotesName = "Patterns of competition for light by aquatic plants of differing height in bloom-formingreservoirs";

        Lab3D.titleNamePY = "guan cha qi ya ji su  gao du de bian hua"; //当前实验的中文名字, 为了后面保存的时候名称填写方便再加这一行
        Lab3D.labScene.iniTCamrea(GameObject.Find("VRCamera").GetComponent<Camera>(), 1);

        moveSpeed=300;
        // gmeRawImage must carry a SplineWalkerDistance, or later Speed and Forward writes fail.
        walkerRawImage = gmeRawImage.GetComponent<SplineWalkerDistance>(); 
        walkerRawImage.Speed=moveSpeed;
    }
   
    public void buttonclick()
    {
        // sy stays 0 until fun sets it to 0.015, so this sequence runs only once per scene load.
        if (sy > 0.01f)
        {
            return;
        }
        qp.gameObject.SetActive(true);
        jiantou.gameObject.SetActive(true);
        iTween.ScaleTo(this.gameObject,iTween.Hash("scale", new Vector3(1.5f* 0.001f, 0f, 1.5f * 0.001f), "time", 0.5f));
        // iTween calls fun by its name string on this object when the shake completes, so renaming
        // fun breaks the sequence.
        iTween.ShakePosition(jiantou.gameObject, iTween.Hash("amount", new Vector3(0f, 0.0075f, 0f), "time", 1.5f, "oncomplete", "fun", "oncompletetarget", this.gameObject));

    }
    public void buttonclick2()
    {
        isInUp = !isInUp;
        textBtn.text = (isInUp == false ? "tai kuai" : "man dian");
        // For example, after fun has run, the target height is 0.015 + 0.007 = 0.022 when isInUp
        // is true, and 0.015 when it is false.
        y0 = (isInUp == false ?0f:0.007f);
        // The walker's speed depends on the camera flag: 0.8 when it is set, else the 300 used in
        // Start.
        if (CameraMain_S.IsChange)
        {
            walkerRawImage.Speed = 0.8f ;
        }
        else {
            walkerRawImage.Speed = 300f;
        }
        walkerRawImage.Forward = isInUp;
        if (!isInUp)
        {
            // Before fun has run, sy is 0, so the target height is just y0.
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.5f * 0.001f, sy + y0, 1.5f * 0.001f), "time", 3f));
        }
        else
        {
              iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.5f * 0.001f, sy + y0, 1.5f * 0.001f), "time", 3.0f));
        }
    }
      
   
    private void fun()
    {
        jiantou.gameObject.SetActive(false);
        qp.gameObject.SetActive(false);
        sy = 0.015f;
        // This uses the current y0, so toggling buttonclick2 earlier changes the final height.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.5f * 0.001f, sy + y0, 1.5f * 0.001f), "time", 2f));
    }
   
    public  void buttonclick4()
    {
          // Reloading the scene resets sy and isInUp to 0 and false.
          SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
  
 }
