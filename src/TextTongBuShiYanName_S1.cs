/*
 * Builds one item in a list where the item can be clicked or dragged. Start fits the item's
 * picture into a 64-unit square. A click copies the item's label into the shared static
 * _CanvasHomeTongBu_S.prefabname, then tells otherScript to hide its panel, refresh its notes and
 * enable both arrow buttons. Dragging pans otherScript's qiCaiContent sideways. isDrag links the
 * two: OnBeginDrag sets it, OnEndDrag clears it, and OnClick does nothing while it is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextTongBuShiYanName_S1 : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    //同步试验页面
    //所有节点
    public GameObject GmeCanvasHomeTongBu;
    //对其他物体的调用
    public _CanvasHomeTongBu_S otherScript;

    private Transform SmallPictureTran;
    private bool isDrag = false;
    private Vector2 downPos;
    private Vector2 movePos;
    private float startValue;

    void Start()
    {
        // The picture is child 1 when that child has an Image, otherwise child 0, while OnClick
        // always reads the label from child 1.
        if (this.transform.GetChild(1).GetComponent<Image>())
        {
            SmallPictureTran = this.transform.GetChild(1);
        }
        else
        {
            SmallPictureTran = this.transform.GetChild(0);
        }

        //button点击
        gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
        SmallPictureTran.GetComponent<Image>().SetNativeSize();
        Vector2 vec = SmallPictureTran.GetComponent<RectTransform>().sizeDelta;
        Vector2 vec2 = SmallPictureTran.GetComponent<RectTransform>().sizeDelta;

        float scalea = vec.x;
        float scaleb = vec.y;

        float scalecd = vec2.y;

        // Each ratio is the scale that would make one side exactly 64, and the smaller one wins so
        // both sides fit. For a native size of 128x32, 64/128 = 0.5 and 64/32 = 2, so the scale is
        // 0.5 and the picture becomes 64x16.
        float judescale = 64 / scalecd;

        float temp = 64 / scalea;
        float finaltemp;

        if (temp > judescale)
        {
            finaltemp = judescale;
        }
        else
        {
            finaltemp = temp;
        }

        SmallPictureTran.GetComponent<RectTransform>().localScale = new Vector3(finaltemp, finaltemp, 1);

        // Moves the picture down by half of the unused height, so for a 64x16 picture the y offset
        // is -0.5*(64-16) = -24.
        SmallPictureTran.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -0.5f * (64 - scalecd * finaltemp), 0);

    }
    //------------------------------------------------------
    public void OnClick()
    {
        if (isDrag)
        {
            return;
        }

        // Only the first "——" in the label is removed before the label is stored.
        int num = transform.GetChild(1).GetComponent<Text>().text.ToString().IndexOf("——");
        if (num >= 0)
        {
            //全名
            _CanvasHomeTongBu_S.prefabname = transform.GetChild(1).GetComponent<Text>().text.ToString().Remove(num, 2);

        }
        else
        {
            _CanvasHomeTongBu_S.prefabname = transform.GetChild(1).GetComponent<Text>().text.ToString();
        }
        otherScript.gmePanelItems.SetActive(false);
        otherScript.RefreshNotes();

        //左右箭头按键
        otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
        otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;

    }

    public void OnEnter()
    {


    }

    public void OnEixt()
    {


    }

    //该函数并没有被执行
    void fun1(float value)
    {
        GetComponent<RectTransform>().localScale = new Vector3(value, value, 1);
    }

    //-------------实现拖放++++++++++++++++++++++++

    public void OnBeginDrag(PointerEventData eventData)
    {
        // While CameraMain_S.IsChange is true no drag starts, so startValue and isDrag stay
        // unchanged.
        if (CameraMain_S.IsChange != true)
        {
            //主要是对y轴进行哦姐约束
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out this.downPos);
        }
        else
        {
            return;
        }

        startValue = otherScript.qiCaiContent.transform.localPosition.x;
        isDrag = true;

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CameraMain_S.IsChange != true)
        {
            //主要是对y轴进行哦姐约束
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out this.movePos);
            // Only x changes: it is the start x plus the pointer's travel in viewport space. For
            // example, a start of 100 with a press at 10 and a pointer now at -30 gives 60.
            otherScript.qiCaiContent.transform.localPosition = new Vector3(startValue + (movePos.x - downPos.x), otherScript.qiCaiContent.transform.localPosition.y, otherScript.qiCaiContent.transform.localPosition.z);
        }
        else
        {
            return;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        isDrag = false;
    }

}
