/*
 * Keeps a table of InputFields filled from readings on phy_chu_112.instance, with six fields per
 * row in listTextAll, so row r uses indices r*6 to r*6+5. AutoRecord picks a target row through
 * TargetRowIndex and writes one raw reading. wordOutUpForce and workOutDeleWaterForce then fill
 * the difference columns: column 2 is column 0 minus column 1, and column 5 is column 3 minus
 * column 4. Once both differences are filled, the row counts as done and filling moves on. Rows
 * cleared by DeleSelect are queued in listIndex and refilled first, and a row chosen through
 * ClickText overrides both while CheckText holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataCtrl112 : MonoBehaviour {
    public static DataCtrl112 instance;
    public GameObject gmeBiaoGe;
    public GameObject gmeContent;
    public GameObject gmePerfabLine;
    public GameObject gmeLine1;
    public GameObject gmeLine2;
    public GameObject gmeLine3;
    /// <summary>
    /// Row count kept as a float, starting at 3 for gmeLine1 to gmeLine3. Add increments it before
    /// placing a row, so it also gives the new row its position, name and label.
    /// </summary>
    float numLine = 3;
    bool isFirstAdd = false;
    /// <summary>
    /// Set once a reading is written to the current row; while true, a changed recordGme does not
    /// start a new row. Only wordOutUpForce resets it, when the row completes.
    /// </summary>
    bool IsRecordData = false;
    public bool isFirstFrameDown = false;
    public bool isClickText = false;
    public bool CheckText = false;
    bool isCheckTextTiming = false;
    public List<InputField> listTextAll = new List<InputField>();
    public GameObject recordClickImage;
    public GameObject recordImageLate;
    /// <summary>
    /// theRealyIndex is the next row to fill in order, and theMaxIndex is the highest row started
    /// by a change of recordGme.
    /// </summary>
    public int theRealyIndex = 0;
    public int theMaxIndex = 0;
    public int theClickTextIndex = 0;
    public float recordGme = 0;
    /// <summary>
    /// Sibling indices of cleared rows, kept sorted so that TargetRowIndex refills the lowest
    /// first.
    /// </summary>
    public List<int> listIndex = new List<int>();
    // Use this for initialization
    void Start () {
        instance = this;
        theRealyIndex = 0;
        // Only children named "Dele" hold an entry field, in their first child, and child order
        // sets the column order within each row.
        foreach (Transform item in gmeLine1.transform)
        {
            if (item.name != "Dele")
            {
                continue;
            }
            listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
        }
        foreach (Transform item in gmeLine2.transform)
        {
            if (item.name != "Dele")
            {
                continue;
            }
            listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
        }
        foreach (Transform item in gmeLine3.transform)
        {
            if (item.name != "Dele")
            {
                continue;
            }
            listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
        }
        theMaxIndex = 0;
        gmeContent.transform.localPosition = Vector3.zero;
    }
    // Update is called once per frame
    void Update () {
        // Mouse state 0 arms isFirstFrameDown and turns a pending text click into CheckText.
        if (Lab3D.mouseState == 0)
        {
            isFirstFrameDown = true;
            if (isClickText)
            {
                CheckText = true;
                isClickText = false;
            }
        }

        // On state 1 after an earlier state 0, the clicked image is closed. late() clears
        // recordImageLate 0.5 s later, so DeleSelect only acts within that window.
        if (recordClickImage != null)
        {
            if (Lab3D.mouseState == 1 && isFirstFrameDown)
            {
                recordClickImage.GetComponent<ImageCtrl>().ImageClose2();
                recordClickImage = null;
                StartCoroutine(late());
            }
        }
        if (CheckText)
        {
            // isCheckTextTiming keeps only one late2 pending, so CheckText is reset once, 0.5 s
            // later.
            if (Lab3D.mouseState == 1 && !isCheckTextTiming)
            {
                isCheckTextTiming = true;
                StartCoroutine(late2());
            }
        }
    }
    public void Clear()
    {
        recordGme = 0;
        for (int i = 0; i < listTextAll.Count; i++)
        {
            listTextAll[i].text = string.Empty;
        }
        theRealyIndex = 0;
        theMaxIndex = 0;
        // Zeroing both copies of recordGme lets the next AutoRecord take a fresh baseline instead
        // of starting a new row. Rows already added stay in place.
        phy_chu_112.instance.recordGme = 0;
    }
    public void Add()
    {
        numLine++;
        GameObject item = Instantiate(gmePerfabLine);
        item.transform.SetParent(gmeLine1.transform.parent);
        item.transform.localEulerAngles = gmeLine1.transform.localEulerAngles;
        item.transform.localScale = Vector3.one;
        // Each added row sits 36 units right of the previous one. Row numLine 1 would be at x 0;
        // the first added row is numLine 4.
        item.GetComponent<RectTransform>().anchoredPosition = new Vector2(36 * (numLine - 1), -7.5f);
        item.GetComponent<RectTransform>().sizeDelta = new Vector2(246, 15);
        // Content width grows by 36 per added row; numLine 4 gives 214 + 36 = 250.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(214 + 36 * (numLine - 3), 118);
        // The name is the 1-based row number that ClickText later parses back.
        item.name = numLine.ToString();
        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
        foreach (Transform item2 in item.transform)
        {
            if (item2.name == "miaoshu")
            {
                item2.GetChild(0).GetComponent<Text>().text = numLine.ToString();
            }
            if (item2.name == "Dele")
            {
                // Appends the new row's fields, so that index*6 lines up with this row.
                listTextAll.Add(item2.GetChild(0).GetComponent<InputField>());
            }
        }
        if (isFirstAdd)
        {
            gmeBiaoGe.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 154);
            isFirstAdd = false;
        }
    }
    public void DeleSelect()
    {
        if (recordImageLate == null)
        {
            return;
        }
        foreach (Transform item in recordImageLate.transform.parent)
        {
            if (item.name != "Dele")
            {
                continue;
            }
            item.GetChild(0).GetComponent<InputField>().text = string.Empty;
        }
        // A row past theRealyIndex has not been reached in order yet, so it is cleared but not
        // queued.
        if (recordImageLate.transform.parent.GetSiblingIndex() > theRealyIndex)
        {
            recordImageLate = null;
            return;
        }
        listIndex.Add(recordImageLate.transform.parent.GetSiblingIndex());
        listIndex.Sort();
        recordImageLate = null;
    }
    public void AutoRecord()
    {
        // The first call only takes the baseline. A later different value starts a new row, unless
        // the current row still waits for its other readings.
        if (recordGme == 0)
        {
            recordGme = phy_chu_112.instance.recordGme;
        }
        else if (phy_chu_112.instance.recordGme != recordGme && !IsRecordData)
        {
            theMaxIndex++;
            theRealyIndex = theMaxIndex;
            recordGme = phy_chu_112.instance.recordGme;
        }

        int index = TargetRowIndex();

        // Example: index 3 with 18 fields gives 24 > 18, so one row is added.
        if ((index + 1) * 6 > listTextAll.Count)
        {
            Add();
        }

        if (phy_chu_112.instance.isMetal || phy_chu_112.instance.isCu)
        {
            if (phy_chu_112.instance.isAddFouce)
            {
                // Readings are divided by 10; for example, force 25 and upForce 5 give 2.5 - 0.5 =
                // 2.
                listTextAll[index * 6 + 1].text = (phy_chu_112.instance.force / 10 - phy_chu_112.instance.upForce / 10).ToString();
            }
            else if (phy_chu_112.instance.DeleY != 0)
            {
                // DeleY is divided by 2.5 times disScale before the same division by 10 and is
                // then subtracted.
                listTextAll[index * 6].text = (phy_chu_112.instance.force / 10 - phy_chu_112.instance.DeleY / (2.5f * phy_chu_112.instance.disScale) / 10).ToString();
            }
            else
            {
                listTextAll[index * 6].text = (phy_chu_112.instance.force / 10).ToString();
            }
            wordOutUpForce();
            IsRecordData = true;
        }

        if (phy_chu_112.instance.isXiaoTong)
        {
            // A zero scale, or theMaxScale exactly 0.55, writes column 4; any other case writes
            // column 3.
            if (phy_chu_112.instance.waterXiaoTong.transform.localScale == Vector3.zero)
            {
                listTextAll[index * 6 + 4].text = (phy_chu_112.instance.force / 10).ToString();
            }
            else if (phy_chu_112.instance.theMaxScale == 0.55f)
            {
                listTextAll[index * 6 + 4].text = (phy_chu_112.instance.force / 10).ToString();
            }
            else
            {
                listTextAll[index * 6 + 3].text = (phy_chu_112.instance.force / 10).ToString();
            }
            workOutDeleWaterForce();
            IsRecordData = true;
        }
    }
    /// <summary>
    /// Priority is the clicked row (theClickTextIndex - 1, since row names start at 1), then the
    /// lowest queued cleared row, then theRealyIndex.
    /// </summary>
    int TargetRowIndex()
    {
        if (CheckText)
        {
            return theClickTextIndex - 1;
        }
        if (listIndex.Count != 0)
        {
            return listIndex[0];
        }
        return theRealyIndex;
    }
    public void onValueChange()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    public void wordOutUpForce()
    {
        int index = TargetRowIndex();
        // Both inputs are needed. For example, 2.5 in column 0 and 2 in column 1 give 0.5 in
        // column 2.
        if (listTextAll[index * 6].text == string.Empty)
        {
            return;
        }
        if (listTextAll[index * 6 + 1].text == string.Empty)
        {
            return;
        }
        listTextAll[index * 6 + 2].text = (float.Parse(listTextAll[index * 6].text) - float.Parse(listTextAll[index * 6 + 1].text)).ToString();
        // The row is complete only when column 5 is also filled. Then either the in-order index
        // advances or the reused index leaves the queue.
        if (listTextAll[index * 6 + 5].text != string.Empty)
        {
            if (listIndex.Count == 0)
            {
                theRealyIndex++;
                CheckText = false;
            }
            else
            {
                listIndex.RemoveAt(0);
                listIndex.Sort();
            }
            IsRecordData = false;
        }
    }
    public void workOutDeleWaterForce()
    {
        int index = TargetRowIndex();
        if (listTextAll[index * 6 + 3].text == string.Empty)
        {
            return;
        }
        if (listTextAll[index * 6 + 4].text == string.Empty)
        {
            return;
        }
        // Mirrors wordOutUpForce: column 5 is column 3 minus column 4, and completion is checked
        // against column 2.
        listTextAll[index * 6 + 5].text = (float.Parse(listTextAll[index * 6 + 3].text) - float.Parse(listTextAll[index * 6 + 4].text)).ToString();
        if (listTextAll[index * 6 + 2].text != string.Empty)
        {
            if (listIndex.Count == 0)
            {
                theRealyIndex++;
                CheckText = false;
            }
            else
            {
                listIndex.RemoveAt(0);
                listIndex.Sort();
            }
        }
    }
    IEnumerator late()
    {
        yield return new WaitForSeconds(0.5f);
        recordImageLate = null;
    }
    IEnumerator late2()
    {
        yield return new WaitForSeconds(0.5f);
        CheckText = false;
        isCheckTextTiming = false;
    }
    /// <summary>
    /// The object's name must parse as an int and is stored as a 1-based row. It takes effect as
    /// CheckText at the next mouse state 0.
    /// </summary>
    public void ClickText(GameObject Gme)
    {
        if (Gme == null)
        {
            return;
        }
        isClickText = true;
        theClickTextIndex = int.Parse(Gme.name);
    }
}
