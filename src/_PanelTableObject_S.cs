/*
 * Builds and maintains a scrollable data table on a UI panel from a LabObjectTable model. Awake
 * creates the model and registers it in Lab3D.labObjs, and OnDestroy unregisters it. Start
 * rebuilds the panel from the model: one header cell per column, one body row per record of the
 * first column, and the grid lines; DeleteAllLine runs Start again after clearing the data. The
 * record, delete, toggle, settings and copy handlers change the model and the rows together, so
 * child i of the content must stay record i. Each frame Update clamps the scroll offset, keeps the
 * header and lines aligned with it, and writes the panel's position and size back to the model.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class _PanelTableObject_S : MonoBehaviour
{
    /// <summary>
    /// Its RectTransform size is the visible area that Update clamps scrolling against and that
    /// DealPanelVLine caps the line height to.
    /// </summary>
    public GameObject gmeScrollView;
    public GameObject gmeViewPort;
    /// <summary>
    /// Parent of the body rows; child order is used as record order, so child i is read and written
    /// as recordDatas[i] in every column.
    /// </summary>
    public GameObject gmeTableContent;
    /// <summary>
    /// Update moves it horizontally along with the content, so header and body scroll sideways
    /// together.
    /// </summary>
    public GameObject gmePanelTableTop;         // 画布中的第一行第二行（表头）
    public GameObject gmePanelTableXuHao;
    /// <summary>
    /// Its children are destroyed and recreated by Start, one header cell per column.
    /// </summary>
    public GameObject gmePanelTableTopGroup;    // 挂载GridLayoutGroup组件的GameObject
    public GameObject gmePanelTopLine;
    public GameObject gmePanelBottomLine;
    /// <summary>
    /// Container for the vertical grid lines; DealPanelVLine destroys all of its children and
    /// rebuilds them on each call.
    /// </summary>
    public GameObject gmePanelVLines;
    /// <summary>
    /// Template that is cloned once for every vertical grid line.
    /// </summary>
    public GameObject gmePanelVLineSource;
    public Text textTitle;        // 表格名字
    public Text textTitleXuHao;   // 序号

    /// <summary>
    /// The single model for this panel; the same reference is handed to every row, every text cell
    /// and the settings panel, so their edits change this object.
    /// </summary>
    private LabObjectTable labObjTable;

    /// <summary>
    /// True only while Start runs; ChangeToggle returns at once while it is set.
    /// </summary>
    private bool isStarting;

    void Awake()    // 必须要在这里给labObjTable赋值，因为之后加载文件会替换labObjTable的值
    {
        labObjTable = new LabObjectTable();  // 因为在Unity中动态创建GameObject并挂载脚本，会略过构造函数但不会略过默认值
        labObjTable.gmeObj = this.gameObject;
        // 因为构造函数不会调用，这一步必须要在外面写
        Lab3D.labObjs.Add(labObjTable);
        // 刚创建是宽高都为零，之后在Update中动态改变
        labObjTable.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        this.gameObject.name = "表格";
    }

    // Use this for initialization
    public void Start()
    {
        isStarting = true;
        // Replaces the fixed name Awake gave the object with the model's name.
        labObjTable.gmeObj.name = labObjTable.name;
        // 表头 文字及序号
        textTitle.text = labObjTable.showName;
        // DestroyImmediate rather than Destroy, so child counts drop at once; the end of Start
        // sizes the content from gmeTableContent.transform.childCount.
        for (int j = gmePanelTableTopGroup.transform.childCount - 1; j >= 0; j--)
        {
            GameObject.DestroyImmediate(gmePanelTableTopGroup.transform.GetChild(j).gameObject);
        }
        for (int j = gmeTableContent.transform.childCount - 1; j >= 0; j--)
        {
            GameObject.DestroyImmediate(gmeTableContent.transform.GetChild(j).gameObject);
        }

        // 背景透明度取各部分中最小的
        float fAlpha = labObjTable.ColTitleBG.a;
        // The panel background takes the lowest alpha of all parts. Example: title 0.9, index 0.6,
        // columns 0.8 and 0.5 give 0.5, which is applied to this panel's Image and the viewport's
        // Image.
        if (fAlpha > labObjTable.ColXuHaoBG.a)
        {
            fAlpha = labObjTable.ColXuHaoBG.a;
        }
        for (int j = 0; j < labObjTable.columns.Count; j++)
        {
            if (fAlpha > labObjTable.columns[j].ColBG.a)
            {
                fAlpha = labObjTable.columns[j].ColBG.a;
            }
        }
        Color colTemp = GetComponent<Image>().color;
        GetComponent<Image>().color = new Color(colTemp.r, colTemp.g, colTemp.b, fAlpha);
        gmePanelTableXuHao.GetComponent<Image>().color = labObjTable.ColTitleBG;
        textTitleXuHao.color = labObjTable.ColTitleFont;

        // 内容设置
        GameObject gme;
        // One header cell per column. Its JtitleName and JtitleDW texts get the column's display
        // name and unit, drawn in the title font color.
        for (int j = 0; j < labObjTable.columns.Count; j++)
        {
            gme = Instantiate(Resources.Load("Prefab/PanelTableLine_TitleData"), Vector3.zero, Quaternion.identity) as GameObject;
            gme.name = "表头" + j;
            gme.transform.SetParent(gmePanelTableTopGroup.transform);
            gme.transform.localScale = new Vector3(1, 1, 1);
            gme.GetComponent<UnityEngine.UI.Image>().color = labObjTable.ColTitleBG;
            Lab3D.GetChildGameObjectByName(gme, "JtitleName").GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].strShowName;
            Lab3D.GetChildGameObjectByName(gme, "JtitleName").GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColTitleFont;
            Lab3D.GetChildGameObjectByName(gme, "JtitleDW").GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].strShowDW;
            Lab3D.GetChildGameObjectByName(gme, "JtitleDW").GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColTitleFont;
        }
        colTemp = gmeViewPort.GetComponent<Image>().color;
        gmeViewPort.GetComponent<Image>().color = new Color(colTemp.r, colTemp.g, colTemp.b, fAlpha);

        // 表身
        GameObject gmeContent;
        GameObject gmeData;
        GameObject gmeText;
        string strColIndex;
        // The row count comes from the first column only, so every column is expected to hold the
        // same number of records. With no columns, no rows are built.
        if (labObjTable.columns.Count > 0)
        {
            for (int i = 0; i < labObjTable.columns[0].recordDatas.Count; i++)
            {
                gmeContent = Instantiate(Resources.Load("Prefab/PanelTableLine_Body"), Vector3.zero, Quaternion.identity) as GameObject;
                gmeContent.name = "表身" + i;
                gmeContent.transform.SetParent(gmeTableContent.transform);
                gmeContent.transform.localScale = new Vector3(1, 1, 1);
                gmeContent.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
                gmeContent.GetComponent<PanelTableObjectLine_S>().index = i;
                gmeContent.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;
                // Row borders use the title font color dimmed to 80% in RGB with alpha kept;
                // without lines they become fully transparent.
                if (labObjTable.isDrawLine)
                {
                    Lab3D.GetChildGameObjectByName(gmeContent, "表身边框").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
                }
                else
                {
                    Lab3D.GetChildGameObjectByName(gmeContent, "表身边框").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                }
                // Setting the toggle here happens while isStarting is true, so any ChangeToggle
                // call during this setup does nothing.
                Lab3D.GetChildGameObjectByName(gmeContent, "Toggle").GetComponent<Toggle>().isOn = labObjTable.columns[0].recordDatas[i].isOn;
                // Row numbers are shown 1-based: record 0 displays 1.
                Lab3D.GetChildGameObjectByName(gmeContent, "JNum").GetComponent<Text>().text = (i + 1).ToString();
                Lab3D.GetChildGameObjectByName(gmeContent, "JNum").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                Lab3D.GetChildGameObjectByName(gmeContent, "NOHIDE2").GetComponent<Image>().color = labObjTable.ColXuHaoBG;
                for (int j = 0; j < labObjTable.columns.Count; j++)
                {
                    // Each column's background and text sit at x = 55 + j * 65, which leaves 55
                    // units for the index area. Example: column 2 starts at 185.
                    gmeData = Instantiate(Resources.Load("Prefab/PanelTableLine_Data"), Vector3.zero, Quaternion.identity) as GameObject;
                    gmeData.name = "表身" + 0 + "_" + j;
                    gmeData.transform.SetParent(gmeContent.transform);
                    gmeData.transform.localScale = new Vector3(1, 1, 1);
                    gmeData.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10.5f);
                    gmeData.GetComponent<UnityEngine.UI.Image>().color = labObjTable.columns[j].ColBG;

                    gmeText = Instantiate(Resources.Load("Prefab/PanelTableLine_TextData"), Vector3.zero, Quaternion.identity) as GameObject;
                    // The column index is built into the name so the colouring code below and
                    // ChangeToggle can recover it by parsing the suffix.
                    gmeText.name = "JtitleName" + j;
                    gmeText.transform.SetParent(gmeContent.transform);
                    gmeText.transform.localScale = new Vector3(1, 1, 1);
                    gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10f);
                    // Values are shown with the default float format here, while a newly recorded
                    // row uses nine decimals.
                    gmeText.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].recordDatas[i].fData.ToString();
                    gmeText.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeContent;
                    gmeText.GetComponent<PanelTableLine_TextData_S>().iRow = i;
                    gmeText.GetComponent<PanelTableLine_TextData_S>().iCol = j;
                    gmeText.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                    gmeText.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[j].ColFont;
                }
                // Second pass over the row's children, touching only those with a Text. An
                // unchecked row greys all of them; otherwise JNum and each JtitleName cell get
                // their configured colours back. ChangeToggle applies the same rules.
                for (int k = 0; k < gmeContent.transform.childCount; k++)
                {
                    gme = gmeContent.transform.GetChild(k).gameObject;
                    if (gme.GetComponent<UnityEngine.UI.Text>() == null)
                    {
                        continue;
                    }
                    if (!labObjTable.columns[0].recordDatas[i].isOn)
                    {
                        gme.GetComponent<UnityEngine.UI.Text>().color = new Color(0.5f, 0.5f, 0.5f);
                    }
                    else if (gme.name == "JNum")
                    {
                        gme.GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColXuHaoFont;
                    }
                    else if (gme.name.StartsWith("JtitleName"))
                    {
                        // Example: "JtitleName3" leaves "3", so the text takes columns[3].ColFont.
                        strColIndex = gme.name.Substring("JtitleName".Length);
                        gme.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[int.Parse(strColIndex)].ColFont;
                    }
                }
            }
        }
        // Width is the index area plus 65 per column and height is 19.5 per row. Example: 3
        // columns and 4 rows give 250 by 78.
        gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
        gmeTableContent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(55 + labObjTable.columns.Count * 65, 19.5f);
        // Resets scrolling to the top-left after a rebuild.
        gmeTableContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        // 表格线
        DealTopBottomLine();
        DealPanelVLine();
        isStarting = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Stops the content from scrolling past its right edge. Example: content 300 wide, view
        // 200, x = -150 gives 150 < 200, so x becomes -100.
        if (gmeTableContent.GetComponent<RectTransform>().rect.width + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x < gmeScrollView.GetComponent<RectTransform>().rect.width)
        {
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeScrollView.GetComponent<RectTransform>().rect.width - gmeTableContent.GetComponent<RectTransform>().rect.width ,
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);
        }
        // Checked after the right-edge clamp, so content narrower than the view always ends up at
        // x = 0 instead of being pushed right.
        if (gmeTableContent.GetComponent<RectTransform>().rect.width < gmeScrollView.GetComponent<RectTransform>().rect.width)
        {
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);
        }
        // Same clamp vertically: if the bottom edge has moved above the view's bottom, y is set to
        // content height minus view height.
        if (gmeTableContent.GetComponent<RectTransform>().rect.height - gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y < gmeScrollView.GetComponent<RectTransform>().rect.height)
        {
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x,
                -gmeScrollView.GetComponent<RectTransform>().rect.height + gmeTableContent.GetComponent<RectTransform>().rect.height);
        }
        // Content shorter than the view is pinned to the top, overriding the previous clamp.
        if (gmeTableContent.GetComponent<RectTransform>().rect.height < gmeScrollView.GetComponent<RectTransform>().rect.height)
        {
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 0);
        }

        // Only x is copied, so the header scrolls sideways with the body but stays fixed
        // vertically.
        gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x,
            gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition.y);

        // Runs every frame, so the vertical lines are destroyed and recreated each frame to follow
        // the scroll offset.
        DealPanelVLine();
        DealTopBottomLine();

        // Keeps the model's transform and size in step with the panel every frame.
        labObjTable.position0 = this.transform.position;
        labObjTable.eulerAngles0 = this.transform.eulerAngles;

        labObjTable.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
    }

    /// <summary>
    /// Clears selection on every row: resets the row background to a fixed dark, half-transparent
    /// grey, clears isSelected, and removes any child named 边框.
    /// </summary>
    public void SelectNull()
    {
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0.14117648f, 0.14117648f, 0.14117648f, 0.5019608f);
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected = false;

            GameObject gmeTemp = Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "边框");
            if (gmeTemp != null)
            {
                // Destroy is deferred to the end of the frame, which is enough here because
                // nothing below reads the removed child.
                Destroy(gmeTemp);
            }
        }
    }

    /// <summary>
    /// Removes only the first selected row found; the same index i is removed from every column's
    /// record list, which relies on row order matching record order.
    /// </summary>
    public void DeleteSelectedLine()
    {
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            if (gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected)
            {
                // DestroyImmediate drops childCount at once, so the renumbering loop below sees
                // only the remaining rows.
                GameObject.DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
                for (int j = 0; j < labObjTable.columns.Count; j++)
                {
                    labObjTable.columns[j].recordDatas.RemoveAt(i);
                }
                break;
            }
        }
        // Renumbers the remaining rows so each row's index and its 1-based JNum label match its
        // new position.
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().index = i;
            Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "JNum").GetComponent<UnityEngine.UI.Text>().text = (i + 1).ToString();
            Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "JNum").GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColXuHaoFont;
        }
        // Height shrinks with the row count; the width formula is unchanged.
        gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
        DealTopBottomLine();
        DealPanelVLine();
    }

    /// <summary>
    /// Empties the table: destroys every row and clears every column's records, then lets Start
    /// rebuild the header and an empty body.
    /// </summary>
    public void DeleteAllLine()
    {
        for (int i = gmeTableContent.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < labObjTable.columns.Count; i++)
        {
            labObjTable.columns[i].recordDatas.Clear();
        }
        // Start also resets isStarting, the colours and the lines, so the panel ends in the same
        // state as a fresh load with no records.
        Start();
    }
    /// <summary>
    /// index is the 0-based row number and is used both as the record position in every column and
    /// as the child position under gmeTableContent.
    /// </summary>
    public void ChangeToggle(int index, bool isOn)
    {
        if (isStarting)
        {
            return;
        }
        for (int i = 0; i < labObjTable.columns.Count; i++)
        {
            labObjTable.columns[i].recordDatas[index].isOn = isOn;
        }
        GameObject gme;
        GameObject gmeLine = gmeTableContent.transform.GetChild(index).gameObject;
        for (int j = 0; j < gmeLine.transform.childCount; j++)
        {
            gme = gmeLine.transform.GetChild(j).gameObject;
            if (gme.GetComponent<UnityEngine.UI.Text>() != null)
            {
                if (isOn == false)
                {
                    gme.GetComponent<UnityEngine.UI.Text>().color = new Color(0.5f, 0.5f, 0.5f);
                }
                else if (gme.name == "JNum")
                {
                    gme.GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColXuHaoFont;
                }
                else if (gme.name.StartsWith("JtitleName"))
                {
                    string strColIndex = gme.name.Substring("JtitleName".Length);
                    gme.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[int.Parse(strColIndex)].ColFont;
                }
            }
        }
    }
    /// <summary>
    /// Opens the settings panel for this table under Canvas_Operation, giving it this model and
    /// this panel.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gme;
        GameObject gmeCanvas = GameObject.Find("Canvas_Operation");
        // If a settings panel already exists under the canvas, none is created, so at most one is
        // open at a time.
        gme = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "面板-表格对象-设置");
        if (gme != null)
        {
            return;
        }
        gme = GameObject.Instantiate(Resources.Load("Prefab/PanelTableObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
        gme.name = "面板-表格对象-设置";
        gme.transform.SetParent(gmeCanvas.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        // Centers the new panel on the screen in pixel coordinates.
        gme.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        gme.GetComponent<_PanelTableObjectSetting_S>().labObjTable = labObjTable;
        gme.GetComponent<_PanelTableObjectSetting_S>().gmePanelTableObject = gameObject;
    }
    /// <summary>
    /// Appends one record to every column, taking each value from the program variable named by the
    /// column's strBLName, then adds a matching row at the bottom.
    /// </summary>
    public void OnButtonRecordClick()
    {
        LabObjectTable.Column.RecordData rd;
        int iActive = 0;    // 记录当前行的序号
        float fValue;
        for (int i = 0; i < labObjTable.columns.Count; i++)
        {
            rd = new LabObjectTable.Column.RecordData();
            // 计算公式
            int iIndex = LabProgram.NameToIndex(labObjTable.columns[i].strBLName);
            if (iIndex != -1)
            {
                if (float.TryParse(LabProgram.BLs[iIndex].strValue, out fValue))
                {
                    rd.fData = fValue;
                }
                else
                {
                    rd.fData = 0;
                }
            }
            else
            {
                rd.fData = 0;
            }
            rd.isOn = true;
            labObjTable.columns[i].recordDatas.Add(rd);
            // iActive is the first column's count after the add, which is the new row's 1-based
            // number. Example: 3 existing records give 4, and the texts read recordDatas[3].
            if (i == 0)
            {
                iActive = labObjTable.columns[0].recordDatas.Count;
            }
        }

        // With no columns, no record is added and no row is built; only the content size and the
        // lines are refreshed.
        if (labObjTable.columns.Count > 0)
        {
            GameObject gmeContent;
            GameObject gmeData;
            GameObject gmeText;
            gmeContent = Instantiate(Resources.Load("Prefab/PanelTableLine_Body"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeContent.name = "表身" + (labObjTable.columns[0].recordDatas.Count - 1);
            gmeContent.transform.SetParent(gmeTableContent.transform);
            gmeContent.transform.localScale = new Vector3(1, 1, 1);
            gmeContent.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
            gmeContent.GetComponent<PanelTableObjectLine_S>().index = labObjTable.columns[0].recordDatas.Count - 1;
            gmeContent.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;
            if (labObjTable.isDrawLine)
            {
                Lab3D.GetChildGameObjectByName(gmeContent, "表身边框").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            else
            {
                Lab3D.GetChildGameObjectByName(gmeContent, "表身边框").GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            Lab3D.GetChildGameObjectByName(gmeContent, "Toggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            // The number shown is iActive itself, already 1-based.
            Lab3D.GetChildGameObjectByName(gmeContent, "JNum").GetComponent<UnityEngine.UI.Text>().text = iActive.ToString();
            Lab3D.GetChildGameObjectByName(gmeContent, "JNum").GetComponent<UnityEngine.UI.Text>().color = labObjTable.ColXuHaoFont;
            Lab3D.GetChildGameObjectByName(gmeContent, "NOHIDE2").GetComponent<UnityEngine.UI.Image>().color = labObjTable.ColXuHaoBG;
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                gmeData = Instantiate(Resources.Load("Prefab/PanelTableLine_Data"), Vector3.zero, Quaternion.identity) as GameObject;
                gmeData.name = "表身" + 0 + "_" + i;
                gmeData.transform.SetParent(gmeContent.transform);
                gmeData.transform.localScale = new Vector3(1, 1, 1);
                gmeData.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + i * 65, -10.5f);
                gmeData.GetComponent<UnityEngine.UI.Image>().color = labObjTable.columns[i].ColBG;

                gmeText = Instantiate(Resources.Load("Prefab/PanelTableLine_TextData"), Vector3.zero, Quaternion.identity) as GameObject;
                gmeText.name = "JtitleName" + i;
                gmeText.transform.SetParent(gmeContent.transform);
                gmeText.transform.localScale = new Vector3(1, 1, 1);
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + i * 65, -10f);
                // New values are shown with nine decimal places.
                gmeText.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[i].recordDatas[iActive - 1].fData.ToString("0.000000000");
                gmeText.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeContent;
                gmeText.GetComponent<PanelTableLine_TextData_S>().iRow = iActive - 1;
                gmeText.GetComponent<PanelTableLine_TextData_S>().iCol = i;
                gmeText.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                gmeText.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[i].ColFont;
            }
        }
        gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);

        DealTopBottomLine();
        DealPanelVLine();
    }

    /// <summary>
    /// Places the top and bottom horizontal border lines, dimmed to 80% of the title font colour,
    /// following the content's horizontal scroll.
    /// </summary>
    void DealTopBottomLine()
    {
        if (labObjTable.isDrawLine)
        {
            gmePanelBottomLine.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 1);
            Vector2 v2Pos = gmeTableContent.GetComponent<RectTransform>().anchoredPosition;
            // The bottom line sits under the last row but never below the viewport. Example: y 0,
            // viewport height 100, content 78 tall gives -78; 195 tall gives -195, clamped to
            // -100.
            float yPos = -(v2Pos.y + gmeTableContent.GetComponent<RectTransform>().rect.height);
            if (yPos < -gmeViewPort.GetComponent<RectTransform>().rect.height)
            {
                yPos = -gmeViewPort.GetComponent<RectTransform>().rect.height;
            }
            gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, yPos);
            gmePanelBottomLine.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            gmePanelTopLine.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 1);
            // The top line sits at a fixed y of 30 above the body, at the top of the header area.
            gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
            gmePanelTopLine.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
        }
        else
        {
            // With lines off, both lines are moved to (0, 100) instead of being disabled.
            gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
            gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
        }
    }

    /// <summary>
    /// Rebuilds the vertical grid lines from scratch, one more than the number of columns plus one:
    /// the left edge, one at each column's left edge, and the right edge.
    /// </summary>
    void DealPanelVLine()
    {
        GameObject gme;

        for (int i = gmePanelVLines.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(gmePanelVLines.transform.GetChild(i).gameObject);
        }
        if (!labObjTable.isDrawLine)
        {
            return;
        }
        float fHeight;
        fHeight = 30;
        // 30 is the header height and each row adds 19.5. The body part is capped at the scroll
        // view height, so the lines never run past the visible area.
        fHeight += gmeTableContent.transform.childCount * 19.5f;
        // 如果总高度大于可视高度，则适应可视高度
        if (fHeight - 30 > gmeScrollView.GetComponent<RectTransform>().rect.height)
        {
            fHeight = 30 + gmeScrollView.GetComponent<RectTransform>().rect.height;
        }

        gme = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
        gme.transform.SetParent(gmePanelVLines.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        gme.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(0.8f, fHeight);
        // The left edge line follows the content's horizontal scroll offset, as do all later
        // lines.
        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0 + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
        // Example: 2 columns with content x = -20 place lines at -20, 35, 100 and 165.
        for (int i = 0; i < labObjTable.columns.Count; i++)
        {
            gme = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
            gme.transform.SetParent(gmePanelVLines.transform);
            gme.transform.localScale = new Vector3(1, 1, 1);
            gme.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            gme.GetComponent<RectTransform>().sizeDelta = new Vector2(0.8f, fHeight);
            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + i * 65 + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
        }
        // The last line closes the table at 55 + 65 × column count, the content width.
        gme = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
        gme.transform.SetParent(gmePanelVLines.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        gme.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(0.8f, fHeight);
        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + labObjTable.columns.Count * 65 + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
    }
    /// <summary>
    /// Copies the table to the clipboard as tab-separated text: a header line, then one line per
    /// record with its 1-based number. Rows are separated by CRLF with none after the last one.
    /// </summary>
    public void OnButtonCopyClick()
    {
        TextEditor te = new TextEditor();
        te.text = string.Empty;
        if (labObjTable.columns.Count > 0)
        {
            // The header starts with the index label, then the column names, with no tab after the
            // last one.
            te.text += "序号\t";
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                if (i == labObjTable.columns.Count - 1)
                {
                    te.text = te.text + labObjTable.columns[i].strShowName;
                    break;
                }
                te.text = te.text + labObjTable.columns[i].strShowName + "\t";
            }
            te.text += "\r\n";
            // Row count again comes from the first column, and values use the shared
            // Lab3D.strNumberRule format.
            for (int i = 0; i < labObjTable.columns[0].recordDatas.Count; i++)
            {
                te.text = te.text + (i + 1) + "\t";
                for (int j = 0; j < labObjTable.columns.Count; j++)
                {
                    if (j == labObjTable.columns.Count - 1)
                    {
                        te.text += labObjTable.columns[j].recordDatas[i].fData.ToString(Lab3D.strNumberRule);
                        break;
                    }
                    te.text = te.text + labObjTable.columns[j].recordDatas[i].fData.ToString(Lab3D.strNumberRule) + "\t";
                }
                // Leaves the loop before the separator on the last row, so the text has no
                // trailing line break.
                if (i == labObjTable.columns[0].recordDatas.Count - 1)
                {
                    break;
                }
                te.text += "\r\n";
            }
        }
        // OnFocus selects the whole text so that Copy puts all of it on the system clipboard. With
        // no columns an empty string is copied.
        te.OnFocus();
        te.Copy();
    }
    /// <summary>
    /// Matches the Add in Awake, so a destroyed panel's model is dropped from Lab3D.labObjs.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjTable);
    }
}
