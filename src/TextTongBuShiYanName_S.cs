/*
 * Makes one lab entry in a scrolling list respond to the pointer. Start looks up the object's name
 * in Phy_Chu_Labs to decide whether the entry is enabled, and greys its label to match. Hover and
 * click only act on enabled entries. A click records the lab as Phy_Chu_Labs.currentScene and
 * updates the detail canvas through otherScript. Dragging on the entry scrolls otherScript's
 * content vertically, and isDrag keeps a drag from also counting as a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextTongBuShiYanName_S : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public GameObject GmeCanvasHomeTongBu; //实验室详细界面
    public _CanvasHomeTongBu_S otherScript;

    /// <summary>
    /// Stays false unless Start finds a matching enabled entry, so hover and click do nothing for
    /// unlisted names.
    /// </summary>
    bool isLabEnable;

    private bool isDrag;
    private Vector2 downPos;
    private Vector2 movePos;
    private float startValue;

    void Start()
    {
        //初始化实验室启用状态
        isLabEnable = false;
        // Only the first entry in strUnityNO that equals this object's name is used.
        for (int i = 0; i < Phy_Chu_Labs.labCount; i++)
        {
            if (name == Phy_Chu_Labs.strUnityNO[i])
            {
                isLabEnable = Phy_Chu_Labs.isDemo[i];

                if (isLabEnable)
                {
                    Lab3D.GetChildGameObjectStartsWith(gameObject, Phy_Chu_Labs.sDescribe[3]).GetComponent<Text>().color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
                }
                else
                {
                    Lab3D.GetChildGameObjectStartsWith(gameObject, Phy_Chu_Labs.sDescribe[3]).GetComponent<Text>().color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
                    // Stops this image from catching pointer events, so a disabled entry no longer
                    // reacts to the pointer.
                    transform.GetComponent<Image>().raycastTarget = false;
                }
                break;
            }
        }
    }

    void Update()
    {

    }
    //鼠标移入变色
    public void OnEnter()
    {
        if (isLabEnable)
        {
            Lab3D.GetChildGameObjectStartsWith(gameObject, Phy_Chu_Labs.sDescribe[3]).GetComponent<Text>().color = Lab3D.colorOrange;
        }
    }
    //鼠标移除变色
    public void OnExit()
    {
        if (isLabEnable)
        {
            Lab3D.GetChildGameObjectStartsWith(gameObject, Phy_Chu_Labs.sDescribe[3]).GetComponent<Text>().color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
        }
    }
    //鼠标点击
    public void OnClick()
    {
        if (isLabEnable)
        {
            if (!isDrag)
            {
                // Needs otherScript assigned in the Inspector, or these calls fail.
                Phy_Chu_Labs.currentScene = gameObject.name;
                otherScript.gmePanelItems.SetActive(false);
                otherScript.RefreshNotes();
                otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
                otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;
            }
        }
    }

    #region 拖拽
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange)
        {
            // Records where the pointer went down, in the viewport's local space, and the
            // content's starting y, so OnDrag can move by a delta.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
            startValue = otherScript.gmeContentItems.transform.localPosition.y;
            isDrag = true;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);

        // Only y changes. For example, a start y of 100, a press at 20 and a move to 50 put the
        // content at y 130.
        otherScript.gmeContentItems.transform.localPosition = new Vector3(otherScript.gmeContentItems.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems.transform.localPosition.z);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Clears the flag so later clicks select the lab again.
        isDrag = false;
    }
    #endregion
}
