/*
 * Keeps a scrollable measurement table in which each record press writes a slider reading and a
 * displayed value from celiangzizuixialuodesudu.instance into the next free row, then shows their
 * quotient in that row. UpdateCeLiangNum finds the next free row by scanning the result cells.
 * Once every row is full, the table grows by one row: four template cells are cloned one step to
 * the right. Rows can be emptied one at a time through clearInt, a selection index that other code
 * sets and this class resets, or all at once. Update also shows or hides two blocking panels to
 * match the camera mode, and hides the row highlight image after a mouse state change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_090 : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so any script that reads it before this component's Start has run gets
    /// null.
    /// </summary>
    public static phy_chu_090 instance;

    private Button againButton;
    private Button vragainButton;

    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;
    public Transform biaoContent;
    public Transform panelBody;
    public Transform content;
    public GameObject line1Object;
    public GameObject line2Object;
    public GameObject line3Object;
    public GameObject line4Object;
    public Scrollbar hSlider;

    /// <summary>
    /// Index of the row the next record writes to. UpdateCeLiangNum recomputes it, and the delete
    /// and clear handlers lower it.
    /// </summary>
    public int ceLiangNum = 0;
    /// <summary>
    /// Number of rows the record handlers may fill. Recording stops while ceLiangNum &gt;= maxData,
    /// and each time the last row fills, a column is added and this value goes up by one. As a
    /// public serialized field, its Inspector value replaces the 0 set here.
    /// </summary>
    public int maxData = 0;
    /// <summary>
    /// Row selected for deletion, or -1 when no row is selected. It is only read and reset in this
    /// class.
    /// </summary>
    public int clearInt = -1;

    void Start() {
        
        instance = this;
        hSlider.onValueChanged.AddListener(OnValueChange);
        // Puts the scroll content at a fixed start position, and clears any selection so the
        // delete button does nothing until a row is chosen.
        content.localPosition = new Vector3(-123, 36.077f, 0);
        clearInt = -1;
    }
	
	// Update is called once per frame
	void Update () {

        // Every frame, both blocking panels follow CameraMain_S.IsChange.
        if (CameraMain_S.IsChange)
        {
            biaoVRNoClickTop.gameObject.SetActive(true);
            biaoVRNoClickButtom.gameObject.SetActive(true);
        }
        else {
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
        }

        // canSetFalse is cleared before the coroutine starts. While it stays false, later frames
        // with the same mouse state cannot start more coroutines.
        if(Lab3D.mouseState == 1)
        {
            if (phy_chu_090_ShadowImage.canSetFalse)
            {
                if(phy_chu_090_ShadowImage.biaoImageTra != null && phy_chu_090_ShadowImage.biaoImageTra.gameObject.activeSelf)
                {
                    phy_chu_090_ShadowImage.canSetFalse = false;
                    StartCoroutine(SetImageFalse());
                }
            }
        }
    }

    /// <summary>
    /// The 0.1 s wait leaves clearInt set for that long after the hide is triggered. A handler such
    /// as OnClickBiaoDeleteButton that runs in that window still sees the selected row.
    /// </summary>
    IEnumerator SetImageFalse() {

        yield return new WaitForSeconds(0.1f);
        phy_chu_090_ShadowImage.biaoImageTra.gameObject.SetActive(false);
        clearInt = -1;
    }

    /// <summary>
    /// Records into row ceLiangNum, but only while the left reading is visible and a free row
    /// exists. If this fills the last row, the handler appends a new empty row.
    /// </summary>
    public void OnClickBiaoRecordLeftButton()
    {
        if (!celiangzizuixialuodesudu.instance.downLeftText.gameObject.activeSelf)
        {
            return;
        }
        if (ceLiangNum >= maxData)
        {
            return;
        }

        // The slider value is scaled by 100 and kept to two decimals, e.g. 0.5 becomes "50.00".
        biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:0.00}", celiangzizuixialuodesudu.instance.sd.value * 100f);
        biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = celiangzizuixialuodesudu.instance.downLeftText.text;

        // Both operands are parsed back from the cells, so the quotient uses the rounded text:
        // "50.00" gives km = 0.5, and with h = 0.25 the result shows "2.00". float.Parse throws on
        // non-numeric text, leaving the result cell and counter unchanged. h = 0 gives a float
        // infinity rather than an exception.
        float km = float.Parse(biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text) / 100f;
        float h = float.Parse(biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text);
        biaoContent.GetChild(3).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.00}", km / h);   //计算公式      //显示

        // The result cell just written is no longer empty, so the counter moves to the next empty
        // result cell. It equals maxData only when every row is full, and only then does the table
        // grow.
        UpdateCeLiangNum();
        if (ceLiangNum != maxData)
        {
            return;
        }

        maxData++;

        GameObject line1 = Instantiate(line1Object);
        // Assigning parent keeps the clone's world transform, which is why its local scale is
        // reset to one next.
        line1.transform.parent = line1Object.transform.parent;
        line1.name = (maxData - 1).ToString();
        line1.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        // A new column with index n lands at the template's x plus 31*(n-5), so the template
        // itself sits at index 5. For example, when maxData goes from 6 to 7, the index-6 column
        // is placed 31 units right of the template.
        line1.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line1Object.GetComponent<RectTransform>().anchoredPosition.y);
        // This overwrites x again with the template's local x plus the same offset. It keeps the
        // clone's current local y and sets z to 0.
        line1.transform.GetComponent<RectTransform>().localPosition = new Vector3(line1Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line1.GetComponent<RectTransform>().localPosition.y, 0);
        // The header shows a 1-based number, so the column with index 6 reads "7".
        line1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();

        GameObject line2 = Instantiate(line2Object);
        line2.transform.parent = line2Object.transform.parent;
        line2.name = (maxData - 1).ToString();
        line2.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line2.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line2Object.GetComponent<RectTransform>().anchoredPosition.y);
        line2.transform.GetComponent<RectTransform>().localPosition = new Vector3(line2Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line2.GetComponent<RectTransform>().localPosition.y, 0);
        // Clones copy the template's current contents, so the copied input and result text is
        // emptied.
        line2.transform.GetChild(0).GetComponent<InputField>().text = string.Empty;

        GameObject line3 = Instantiate(line3Object);
        line3.transform.parent = line3Object.transform.parent;
        line3.name = (maxData - 1).ToString();
        line3.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line3.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line3Object.GetComponent<RectTransform>().anchoredPosition.y);
        line3.transform.GetComponent<RectTransform>().localPosition = new Vector3(line3Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line3.GetComponent<RectTransform>().localPosition.y, 0);
        line3.transform.GetChild(0).GetComponent<InputField>().text = string.Empty;

        GameObject line4 = Instantiate(line4Object);
        line4.transform.parent = line4Object.transform.parent;
        line4.name = (maxData - 1).ToString();
        line4.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line4.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line4Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line4Object.GetComponent<RectTransform>().anchoredPosition.y);
        line4.transform.GetComponent<RectTransform>().localPosition = new Vector3(line4Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line4.GetComponent<RectTransform>().localPosition.y, 0);
        // An empty result cell is what lets UpdateCeLiangNum treat this new row as free.
        line4.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

        // Widens the scroll content by one 31-unit column so the new cells can be scrolled into
        // view.
        biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31f, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
    }


    /// <summary>
    /// Same as the left handler, but it needs downRightText to be visible and records that text
    /// instead.
    /// </summary>
    public void OnClickBiaoRecordRightButton() {

        if (!celiangzizuixialuodesudu.instance.downRightText.gameObject.activeSelf)
        {
            return;
        }
        if (ceLiangNum >= maxData)
        {
            return;
        }

        biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:0.00}", celiangzizuixialuodesudu.instance.sd.value * 100f);
        biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = celiangzizuixialuodesudu.instance.downRightText.text;

        float km = float.Parse(biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text) / 100f;
        float h = float.Parse(biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text);
        biaoContent.GetChild(3).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:0.00}", km / h);   //计算公式      //显示

        UpdateCeLiangNum();
        if (ceLiangNum != maxData)
        {
            return;
        }

        maxData++;

        GameObject line1 = Instantiate(line1Object);
        line1.transform.parent = line1Object.transform.parent;
        line1.name = (maxData - 1).ToString();
        line1.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line1.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line1Object.GetComponent<RectTransform>().anchoredPosition.y);
        line1.transform.GetComponent<RectTransform>().localPosition = new Vector3(line1Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line1.GetComponent<RectTransform>().localPosition.y, 0);
        line1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();

        GameObject line2 = Instantiate(line2Object);
        line2.transform.parent = line2Object.transform.parent;
        line2.name = (maxData - 1).ToString();
        line2.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line2.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line2Object.GetComponent<RectTransform>().anchoredPosition.y);
        line2.transform.GetComponent<RectTransform>().localPosition = new Vector3(line2Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line2.GetComponent<RectTransform>().localPosition.y, 0);
        line2.transform.GetChild(0).GetComponent<InputField>().text = string.Empty;

        GameObject line3 = Instantiate(line3Object);
        line3.transform.parent = line3Object.transform.parent;
        line3.name = (maxData - 1).ToString();
        line3.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line3.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line3Object.GetComponent<RectTransform>().anchoredPosition.y);
        line3.transform.GetComponent<RectTransform>().localPosition = new Vector3(line3Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line3.GetComponent<RectTransform>().localPosition.y, 0);
        line3.transform.GetChild(0).GetComponent<InputField>().text = string.Empty;

        GameObject line4 = Instantiate(line4Object);
        line4.transform.parent = line4Object.transform.parent;
        line4.name = (maxData - 1).ToString();
        line4.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        line4.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(line4Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line4Object.GetComponent<RectTransform>().anchoredPosition.y);
        line4.transform.GetComponent<RectTransform>().localPosition = new Vector3(line4Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line4.GetComponent<RectTransform>().localPosition.y, 0);
        line4.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;

        biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31f, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
    }

    /// <summary>
    /// Any move of the scrollbar sets Lab3D.isMouseCtrlButton.
    /// </summary>
    public void OnValueChange(float f) {

        Lab3D.isMouseCtrlButton = true;
    }


    /// <summary>
    /// Does nothing unless a row is selected. Child 0 of biaoContent is skipped. In children 1 and
    /// 2 the row cell holds an InputField; from child 3 on, it holds a Text under
    /// GetChild(0).GetChild(1).
    /// </summary>
    public void OnClickBiaoDeleteButton() {

        if (clearInt >= 0)
        {
            phy_chu_090_ShadowImage.biaoImageTra.gameObject.SetActive(false);

            for (int i = 1; i < biaoContent.childCount; i++)
            {
                if (i < 3)
                {
                    biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = string.Empty;
                }
                else {
                    biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
                }
            }

            // The counter only moves down, so the next record refills the gap. With rows 0 to 3
            // filled, the counter is 4; deleting row 1 sets it to 1, while deleting row 5 leaves
            // it at 4. After row 1 is refilled, UpdateCeLiangNum jumps back to 4.
            if (ceLiangNum > clearInt)
            {
                ceLiangNum = clearInt;
            }
            clearInt = -1;
        }
    }

    /// <summary>
    /// Empties every row in children 1 onward. Added columns and maxData are kept, so a table that
    /// has grown stays its larger size.
    /// </summary>
    public void OnClickBiaoClearButton() {

        for (int i = 1; i < biaoContent.childCount; i++)
        {
            for(int j = 0; j < biaoContent.GetChild(i).childCount; j++)
            {
                if (i < 3)
                {
                    biaoContent.GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = string.Empty;
                }
                else {
                    biaoContent.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Empty;
                }
            }
        }
        ceLiangNum = 0;
    }


    /// <summary>
    /// Picks the first row whose result text is empty, or the row count when none is empty. For
    /// example, with results in rows 0 and 1 and row 2 empty the counter becomes 2, and with all
    /// six filled it becomes 6. With no rows at all, the loop never runs and the counter keeps its
    /// old value.
    /// </summary>
    public void UpdateCeLiangNum() {

        for (int i = 0; i < line4Object.transform.parent.childCount; i++)
        {
            if (line4Object.transform.parent.GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
            {
                ceLiangNum = i;
                break;
            }
            else if (i == line4Object.transform.parent.childCount - 1)
            {
                ceLiangNum = line4Object.transform.parent.childCount;
            }
        }

    }
}
