/*
 * Handles a press on a table cell's text. On a row that is not yet selected, the first press only
 * selects the row through its PanelTableObjectLine_S. A later press reuses or creates the row's
 * child editor "InputFieldA" and hands it the table, row, column and this Text object. It then
 * places the editor just right of the text, fills it with the text and activates it.
 */
using UnityEngine;
using UnityEngine.UI;           //引入UI的库，这样才能调用UI组件

public class PanelTableLine_TextData_S : MonoBehaviour
{
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // 行未选中时，先选中该行
        if (!gmeTableLine.GetComponent<PanelTableObjectLine_S>().isSelected)
        {
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().OnPointDown();
            return;
        }

        // 处理的物体应该是Text的父物体
        GameObject gmeInputField;
        // Because lookup is by name, a row holds at most one editor: pressing another cell of the
        // same row moves the existing field instead of creating a second.
        gmeInputField = Lab3D.GetChildGameObjectByName(gmeTableLine, "InputFieldA");

        if (gmeInputField == null)
        {
            // The "InputField" resource must carry PanelTableLine_InputField_S, InputField and
            // RectTransform, since the lines below fetch all three.
            gmeInputField = Instantiate(Resources.Load("InputField"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeInputField.name = "InputFieldA";
            // 加为子物体
            gmeInputField.transform.SetParent(gmeTableLine.transform);
            //在窗口上置顶显示
            gmeInputField.transform.localScale = new Vector3(1, 1, 1);
        }
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().gmeTableLine = gmeTableLine;
        // 传递LabObjectTable
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().labObjTable = labObjTable;
        // 传递原先3D字符的对象
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().gmeTextData = base.gameObject;
        // Lets the editor tell later whether the user changed anything.
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().strOld = base.gameObject.GetComponent<Text>().text;
        // 传递行列
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().iRow = iRow;
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().iCol = iCol;
        // 设置位置
        gmeInputField.GetComponent<RectTransform>().anchoredPosition = new Vector2(
            base.gameObject.GetComponent<RectTransform>().anchoredPosition.x + 2.0f,
            base.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        // 设置数值       
        gmeInputField.GetComponent<InputField>().text = base.gameObject.GetComponent<Text>().text;
        // 加焦点
        gmeInputField.GetComponent<InputField>().ActivateInputField();
    }
}
