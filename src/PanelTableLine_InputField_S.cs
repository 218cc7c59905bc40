/*
 * Lets the user edit one numeric table cell through an input field laid over the cell's text.
 * PanelTableLine_TextData_S fills in every public field before focusing it. When editing ends,
 * Escape destroys the field. Otherwise, a changed value that parses as a float is written to
 * column iCol, row iRow of labObjTable and copied back to the cell's Text, and the table is
 * flagged as changed.
 */
using UnityEngine;
using UnityEngine.UI;           //引入UI的库，这样才能调用UI组件

public class PanelTableLine_InputField_S : MonoBehaviour
{
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;
    public GameObject gmeTextData;
    /// <summary>
    /// Text when editing began, refreshed after each commit, so ending an edit again with the same
    /// text writes nothing.
    /// </summary>
    public string strOld;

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
        Debug.Log("Lab3D.isMouseCtrlButton");
    }

    public void OnEndEdit()
    {
        float fValue;
        if (Input.GetKeyDown(KeyCode.Escape))
        {   // Esc Key
            print("ssssss");
            // 删除该输入框
            Destroy(base.gameObject);
        }
        else
        {
            // 判断数据是否有变化，
            if (base.gameObject.GetComponent<InputField>().text != strOld)
            {   // 有变化
                // Non-numeric input shows a message box tied to this field and returns, leaving
                // both the field and the table untouched.
                if (!float.TryParse((base.gameObject.GetComponent<InputField>()).text, out fValue))
                {
                    Lab3D.ShowMessageBox("注意","调整模式下，只能输入数值",0,base.gameObject.GetComponent<InputField>());
                    return;
                }
                Debug.Log(
                    "labObjTable.name" + labObjTable.name +
                    ",iRow=" + iRow +
                    ",iCol=" + iCol +
                    ",strOld=");
                // 赋值
                labObjTable.columns[iCol].recordDatas[iRow].fData = fValue;
                gmeTextData.GetComponent<Text>().text = base.gameObject.GetComponent<InputField>().text;
                strOld = gmeTextData.GetComponent<Text>().text;

                labObjTable.isChanged = true;
            }
        }
    }
}
