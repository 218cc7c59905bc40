/*
 * Runs the scene controller. Start wires the restart button, sets camera defaults and scene texts,
 * and lays out the control panel. Each frame, either ciTie is aimed at dir or dir is kept just
 * ahead of ciTie, and the arrow's X scale is pulsed. The button handlers show or hide ciTie, reset
 * the ball, or switch between two camera views. The view switch runs through the CameraMove
 * coroutine, and isCameraMove blocks new switches until a move completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;



public partial class phy_chu_062 : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently started instance; it is set in Start.
    /// </summary>
    public static phy_chu_062 instance = null;
    private Button againButton, vragainButton;	

    Transform canvas, vrcanvas;
    Transform cameraMain;

    public Transform dir;
    public Vector3 endPos;

    public Transform ciTie, ball, huxingjiantou;
    public float huxingjiantoulocalScaleX;
    public bool isAdd;
    public int count;
    public bool isShowCiTie;
    public bool isFlash;
    public bool isFuShi;
    public bool isCameraMove;

    public Text ciTieText, viewButtonText;

    public GameObject gmePanelControl;


    void Start()
    {
        instance = this;

        canvas = GameObject.Find("Canvas (1)").transform;

        againButton = canvas.Find("AgainButton").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);

        Lab3D.currentSceneName = "phy_chu_062";
        Lab3D.currentSceneTitleName = "液体内压强";
        Lab3D.currentSceneNotesName = "《液体内的压强》由漏斗、阀门、橡皮膜、水桶、橡皮筋等组成。操纵者可根据自己的需要控制“漏斗”在水桶中的位置，输入U形管深度，从而得到液体对橡皮膜的压力和压强。\n液体内部压强的特点：\n1.在同种液体的内部同一深度处，向各个方向的压强都相等；\n2.在同种液体的内部，液体压强随深度的增加而增大；\n3.在不同的液体内部同一深度处，其压强一般不同。液体密度越大，深度越深，液体的压强越大。";

        Lab3D.titleNamePY = "YeTiNeiYaQiang";

        isAdd = true;
        huxingjiantoulocalScaleX = 0.75f;

        count = 0;

        // Shows the first panel child and stacks children 1 to 3 at y 20, -20 and -60, which
        // places them 40 units apart.
        gmePanelControl.transform.GetChild(0).gameObject.SetActive(true);
        gmePanelControl.transform.GetChild(1).localPosition = new Vector3(0, 20, 0);
        gmePanelControl.transform.GetChild(2).localPosition = new Vector3(0, -20, 0);
        gmePanelControl.transform.GetChild(3).localPosition = new Vector3(0, -60, 0);

     }

    private void RestartScene()
    {
        // Reloads by a fixed scene name, unlike click3, which reloads whichever scene is active.
        SceneManager.LoadScene("phy_chu_062");

    }

    void Update()
    {

        // When dir is on layer 8 and the mouse state is 1, ciTie turns to face dir with down as
        // its up vector. Otherwise dir is placed 0.1 units along ciTie's forward so that it
        // follows ciTie.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            ciTie.LookAt(dir, Vector3.down);

        }
        else {

            dir.position = ciTie.position + ciTie.forward.normalized * 0.1f;

        }
        count++;


        // Counts 100 frames in each direction at 0.0025 per frame. The scale therefore grows from
        // 0.75 to 1.0 and shrinks back, giving a 200-frame cycle whose speed depends on the frame
        // rate.
        if (isAdd) {

            huxingjiantoulocalScaleX += 0.0025f;

            if (count == 100) {

                isAdd = false;
                count = 0;
            }
        }
        else
        {

            huxingjiantoulocalScaleX -= 0.0025f;

            if (count == 100) {

                isAdd = true;
                count = 0;
            }
        }
        huxingjiantou.localScale = new Vector3(huxingjiantoulocalScaleX, 1, 1);

    }


    public void OnClickCiTieButton()
    {
        isShowCiTie = !isShowCiTie;       

        if (isShowCiTie)
        {

            ciTieText.text = "廃\n棄";
            // Sets ciTie's height to 0 when shown and to 100 when hidden, keeping its x and z.
            ciTie.position = new Vector3(ciTie.position.x, 0, ciTie.position.z);

            ciTie.gameObject.SetActive(true);
        }
        else {

            ciTieText.text = "是\n否\n\n照\n明";
            ciTie.position = new Vector3(ciTie.position.x, 100, ciTie.position.z);

            ciTie.gameObject.SetActive(false);

        }
        Lab3D.UpdatePlayerAndPlayerControl();       
    }


    public void OnClickDropButton() {

        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.GetComponent<Rigidbody>().drag = 0.2f;
        // The ball restarts from rest at a fixed point with drag set to 0.2.
        ball.position = new Vector3(-0.47f, 0.065f, 0);
        isFlash = false; 
    
    }

    public void OnClickViewButton()
    {

        // Clicks during a move are ignored, so the view flag cannot flip while the camera is
        // travelling.
        if (!isCameraMove)
        {
            isFuShi = !isFuShi;

            if (isFuShi)
            {
                viewButtonText.text = "\n上\n帝\n視\n野";

            }
            else {

                viewButtonText.text = "\n視\n線\n臨\n近";

            }
            StartCoroutine(CameraMove());

        }
    }

    IEnumerator CameraMove()
    {
        isCameraMove = true;
        // Each frame calls JD_Tools.CameraMove toward either endPos with a zero look target or the
        // scene's initial camera values, depending on isFuShi. The loop exits once the completion
        // callback has cleared isCameraMove.
        while (true)
        {
            if (isFuShi)
            {
                JD_Tools.CameraMove(endPos, Vector3.zero, () =>
                {
                    isCameraMove = false;

                }, 5, 5);
            }
            else{
                 
                JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, () =>
                {
                    isCameraMove = false;

                }, 5, 5);
            }

            if (!isCameraMove)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnDestroy() {

        

    }

    public void OnApplicationQuit() {


    }

}
