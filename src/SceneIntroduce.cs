/*
 * Slides two child canvases sideways within the area of a parent canvas. ShiYanMuDi starts a left
 * slide that moves the inside canvas out and brings the outside canvas in, and BackToIntroduce
 * starts the reverse slide. Each frame, Update moves the active canvas by a speed that builds
 * until the midpoint and eases after it, and keeps the other canvas one scaled width beside it.
 * When the slide passes a full width, both canvases snap into place and iState records which one
 * is showing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SceneIntroduce: MonoBehaviour
{
    GameObject gmeCanvas0; //父canvas
    GameObject gmeCanvas1; //视频中canvas
    GameObject gmeCanvas2; //视频外canvas

    RectTransform rectTransform0;
    RectTransform rectTransform1;
    RectTransform rectTransform2;

    float width0;
    float height0;

    GameObject gmeTextSYMD;
    RectTransform rectTransformTextSYMD;

    /// <summary>
    /// Signed movement per frame: negative while sliding out, positive while sliding in, and set
    /// back to 0 whenever a slide starts.
    /// </summary>
    float speed= 0;
    private bool out0 = false;
    private bool in0 = false;


    // Start is called before the first frame update
    void Start()
    {
        gmeCanvas0 = GameObject.Find("Canvas_Contents"); //父canvas的名称
        gmeCanvas1 = GameObject.Find("Canvas_Contents_Item1"); //视频中的canvas的名称
        gmeCanvas2 = GameObject.Find("Canvas_Contents_ItemOutside"); //视频外的canvas的名称

        rectTransform0 = gmeCanvas0.GetComponent<RectTransform>();
        rectTransform1 = gmeCanvas1.GetComponent<RectTransform>();
        rectTransform2 = gmeCanvas2.GetComponent<RectTransform>();

        width0 = rectTransform0.rect.width; // height: 维度， width： 长度
        height0 = rectTransform0.rect.height;

        gmeTextSYMD = GameObject.Find("占位 (21)"); //名称,查看name.png
        rectTransformTextSYMD = gmeTextSYMD.GetComponent<RectTransform>();
        scale0 = rectTransform0.localScale;
        initPosition0 = rectTransform0.position;
        Debug.Log("initPosition0:" + initPosition0);

    }

    // Update is called once per frame
    int iState=-1;//-1:滑动中，0:显示视频中canvas；1：显示视频外canvas；
    void Update()
    {
        // These values are read again every frame, so the layout follows the parent if it is
        // resized or moved.
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale;
        initPosition0 = rectTransform0.position;

        //滑动与惯性功能
        if (out0 == true) //==左滑出视频中canvas，视频外canvas跟随滑入
        {
            Vector3 vctCanvasInsidePos = rectTransform1.position;
            // Before the inside canvas has moved half a scaled width left, the speed grows more
            // negative by 500 per second; after that it eases. With a width of 1920 and a scale of
            // 1, the turn comes at -960.
            if (vctCanvasInsidePos.x - initPosition0.x > -width0 * scale0.x / 2)
            {
                speed -= Time.deltaTime * 500;
            }
            else
            {
                speed += Time.deltaTime * 500;
            }
            // The clamp keeps the slide moving at least 30 units per frame, so easing can never
            // stop or reverse it.
            if (speed > -30)
            {
                speed = -30;
            }
            rectTransform1.Translate(speed, 0, 0);
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0); //右
            // Once the canvas has moved more than a full width, the canvases snap to their final
            // positions, which removes any overshoot from the last step.
            if (rectTransform1.position.x - initPosition0.x < -width0 * scale0.x)
            {
                out0 = false;
                rectTransform2.position = initPosition0;
                rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0); //左
                Debug.Log("dd");
                iState = 1;
            }
        }
        else if (in0 == true)//==右滑出视频外canvas，视频中canvas跟随滑入
        {
            Vector3 vctCanvasOutsidePos = rectTransform2.position;
            // This mirrors the slide-out case: the speed builds until the outside canvas is within
            // half a width of the parent position, then eases.
            if (vctCanvasOutsidePos.x - initPosition0.x < width0 * scale0.x / 2)
            {
                speed += Time.deltaTime * 500;
            }
            else
            {
                speed -= Time.deltaTime * 500;
            }
            if (speed < 30)
            {
                speed = 30;
            }
            rectTransform2.Translate(speed, 0, 0);
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0); //左
            if (rectTransform2.position.x - initPosition0.x > width0 * scale0.x)
            {
                in0 = false;
                rectTransform1.position = initPosition0;
                rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0); //右
                Debug.Log("dd");
                iState = 0;
            }
        }
        else if (iState == 0)
        {
            rectTransform1.position = initPosition0;
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0); //右
        }
        else if (iState == 1)
        {
            rectTransform2.position = initPosition0;
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0); //左
        }

        // The text is 200 narrower than the outside canvas, with a cap of 800 from a width of 1000
        // upward. For example, a width of 900 gives 700.
        if (rectTransform2.rect.width < 1000f)
        {
            rectTransformTextSYMD.sizeDelta = new Vector2(rectTransform2.rect.width - 200, 30);
        }
        else
        {
            rectTransformTextSYMD.sizeDelta = new Vector2(800, 30);
        }
    }
    Vector3 scale0;
    Vector3 initPosition0;
    public void ShiYanMuDi()//==右滑出到試驗屏对话框1
    {
        out0 = true;//==右滑出到試驗屏对话框1
        speed = 0;
        iState = -1;
        // The notes come from a bundle that Lab3D has already loaded. Without it, the text is left
        // as it was.
        if (Lab3D.astPhy_Chu_Notes == null)
        {
            Debug.LogError("Please  AssetBundle load by resources  theappconfig");
            return;
        }
        string strNotes = Lab3D.astPhy_Chu_Notes.LoadAsset("色散实验简介必读.txt").ToString();
        int index1 = strNotes.IndexOf("3.1.简介");
        int index2 = strNotes.IndexOf("3.2.实验说明");//==最后要截取的内容
        Text x = gmeTextSYMD.GetComponent<Text>();
        // The extracted text starts 13 characters after the start of the first heading and ends
        // just before the second heading.
        string strIntro = "\n" + strNotes.Substring(index1 + 13, index2 - index1 - 13);
        x.text = strIntro;
    }

    public void BackToIntroduce()//按钮***返回简介界面
    {
        in0 = true;

        iState = -1;
        speed = 0;//为了防止在滑动过程中点击“返回”，会导致异常
    }
    public void Load3DScene()
    {
        Application.LoadLevel(Lab3D.currentSceneName);
    }
}
