/*
 * Clicking an input field in VR mode opens one shared virtual keyboard and points it at that
 * field. The keyboard is created on the first click from a Resources prefab, parented under
 * ShowLine.KeyBoard and kept in the static ShowLine.VRKeyBoard. Later clicks from any field
 * reactivate that same instance and rebind it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InputFieldMagnger : MonoBehaviour, IPointerClickHandler
{
    public InputField NeiRong;
    // Use this for initialization
    void Start()
    {
        // This replaces any value assigned in the inspector with this object's own InputField.
        NeiRong = gameObject.GetComponent<InputField>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Outside VR the click does nothing here.
        if (CameraMain_S.IsVR)    //判断是否是VR状态
        {
            if (ShowLine.VRKeyBoard == null)
            {
                ShowLine.VRKeyBoard = Instantiate(Resources.Load("虚拟键盘"), Vector3.zero, Quaternion.identity) as GameObject;
                ShowLine.VRKeyBoard.transform.SetParent(ShowLine.KeyBoard);
                // The offset is relative to the KeyBoard parent.
                ShowLine.VRKeyBoard.transform.localPosition = new Vector3(1, -2.5f, -0.28f);
                // The keyboard script sits on the prefab's first child and gets this field as its
                // target.
                ShowLine.VRKeyBoard.transform.GetChild(0).GetComponent<VRKeyBoard_S>().input = NeiRong;
                // Its display starts from the field's current text.
                ShowLine.VRKeyBoard.transform.GetChild(0).GetComponent<VRKeyBoard_S>().TEXT.text = NeiRong.text;

            }
            else
            {
                ShowLine.VRKeyBoard.SetActive(true);
                ShowLine.VRKeyBoard.transform.GetChild(0).GetComponent<VRKeyBoard_S>().input = NeiRong;
                ShowLine.VRKeyBoard.transform.GetChild(0).GetComponent<VRKeyBoard_S>().TEXT.text = NeiRong.text;
            }

        }
    }


}
