/*
 * Edits a table object's settings in a panel. Start copies the table's name, title and index
 * colors, grid-line flag and a deep copy of its columns into the working list colums, then builds
 * one line item per column under gmeContent. SelectGme, the add, delete and modify buttons and the
 * color pickers change only that copy and the selected-line index, which must match the child
 * order of gmeContent. OnButtonOKClick checks the name against other objects, writes the edited
 * values and columns back into the table, re-runs the table panel's Start and destroys this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _PanelTableObjectSetting_S : MonoBehaviour {
    //控制面板设置图层
    public GameObject gmePanelLayer;


    //表格名称
    //[属性]
    public InputField inputTableName;
    //标题背景颜色
    public Image imageTitleBGColor;
    //标题字颜色
    public Image imageTitleFontColor;
    //序号背景颜色
    public Image imageXuHaoBGColor;
    //序号字颜色
    public Image imageXuHaoFontColor;
    //背景颜色
    public Image imageBGColor;
    //字颜色
    public Image imageFontColor;
    //是否绘制网格线
    public Toggle toggleIsDrawLine;


    //引用
    //BL
    public Dropdown dropDownBL;
    //表格列容器
    public GameObject gmeContent;
    //名称
    public InputField inputFieldName;
    //单位
    public InputField inputFieldDW;
    //表格
    public LabObjectTable labObjTable;
    //表格控制面板
    public GameObject gmePanelTableObject;



    //数据
    public List<LabObjectTable.Column> colums;
    //需要新加的记录数量
    public int recordCount;
    //当前选中的列表项索引
    private int index;
    //是否选中列表项的 Gme
    private bool isSelectingGme;
    //是否修改了表格
    private bool isModified;


    /// <summary>
    /// Each Column and RecordData below is newly created, so edits made in this panel leave
    /// labObjTable.columns unchanged until OK copies them back.
    /// </summary>
    void Start() {
        gmePanelLayer.SetActive(true);

        inputTableName.text = labObjTable.showName;
        imageTitleBGColor.color = labObjTable.ColTitleBG;
        imageTitleFontColor.color = labObjTable.ColTitleFont;
        imageXuHaoBGColor.color = labObjTable.ColXuHaoBG;
        imageXuHaoFontColor.color = labObjTable.ColXuHaoFont;
        toggleIsDrawLine.isOn = labObjTable.isDrawLine;

        //复制表格的列数据
        for (int i = 0; i < labObjTable.columns.Count; i++) {
            // recordCount is read only from column 0, so every column added later gets that many
            // records; with no columns it keeps its serialized value.
            if (i == 0)
                recordCount = labObjTable.columns[i].recordDatas.Count;

            LabObjectTable.Column column = new LabObjectTable.Column();
            column.recordDatas = new List<LabObjectTable.Column.RecordData>();
            column.strShowName = labObjTable.columns[i].strShowName;
            column.strShowDW = labObjTable.columns[i].strShowDW;
            column.strBLName = labObjTable.columns[i].strBLName;
            column.ColBG = labObjTable.columns[i].ColBG;
            column.ColFont = labObjTable.columns[i].ColFont;

            for (int j = 0; j < labObjTable.columns[i].recordDatas.Count; j++) {
                LabObjectTable.Column.RecordData recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = labObjTable.columns[i].recordDatas[j].fData;
                recordData.strFormat = labObjTable.columns[i].recordDatas[j].strFormat;
                recordData.isOn = labObjTable.columns[i].recordDatas[j].isOn;

                column.recordDatas.Add(recordData);
            }

            colums.Add(column);
        }

        //清除旧的列表项
        for (int i = 0; i < gmeContent.transform.childCount; i++)
            Destroy(gmeContent.transform.GetChild(i).gameObject);

        //BL 下拉列表
        dropDownBL.options.Clear();
        // Option 0 is an empty entry, so a column whose BL name is blank or not in LabProgram.BLs
        // shows value 0, and option j stands for BLs[j - 1].
        Dropdown.OptionData optionData = new Dropdown.OptionData();
        optionData.text = "";
        dropDownBL.options.Add(optionData);
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            optionData = new Dropdown.OptionData();
            optionData.text = LabProgram.BLs[i].name;
            dropDownBL.options.Add(optionData);
        }

        //列表项
        for (int i = 0; i < colums.Count; i++) {
            // One line prefab per column, added in list order, so child i of gmeContent belongs to
            // colums[i]; the name suffix here equals that index.
            GameObject gme = Instantiate(Resources.Load("_PanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gme.name = "PanelTableObjectSettingLine" + i;
            gme.transform.SetParent(gmeContent.transform);
            gme.transform.localScale = new Vector3(1, 1, 1);
            // Stores this panel's GameObject on the line's script.
            gme.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;
            Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = colums[i].strShowName;

            //默认选中第一项
            if (i == 0) {
                index = i;
                // Selected lines use the highlight (249, 199, 156)/255; SelectGme later resets
                // every other line to grey 238/255.
                gme.GetComponent<Image>().color = new Color(249 / 255.0f, 199 / 255.0f, 156 / 255.0f);
                inputFieldName.text = colums[i].strShowName;
                inputFieldDW.text = colums[i].strShowDW;
                imageBGColor.color = colums[i].ColBG;
                imageFontColor.color = colums[i].ColFont;

                // Reset to the empty option first, then take the first option whose text matches;
                // if two BL names are equal, the earlier one wins.
                dropDownBL.value = 0;
                for (int j = 0; j < dropDownBL.options.Count; j++) {
                    if (dropDownBL.options[j].text == colums[i].strBLName) {
                        dropDownBL.value = j;
                        break;
                    }
                }
            }
        }

        //重设 Content 大小
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
        // Content height is 19.5 per row (4 columns give 78); the list is then moved back to its
        // top.
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }


    void Update() {

    }

    //选择 Gme
    public void SelectGme(GameObject gme) {
        // isSelectingGme is true only while the fields below are being loaded from the selected
        // column.
        isSelectingGme = true;

        // Scans every line: unselected ones are turned grey, and the match sets index to its child
        // position, which is also its list position.
        for (int i = 0; i < gmeContent.transform.childCount; i++) {
            if (gmeContent.transform.GetChild(i).gameObject != gme) {
                //还原 Gme 的背景颜色
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(238 / 255.0f, 238 / 255.0f, 238 / 255.0f);
            }
            else {
                index = i;

                //设置选的 Gme 的背景颜色
                gme.GetComponent<Image>().color = new Color(249 / 255.0f, 199 / 255.0f, 156 / 255.0f);

                //还原该 Gme 下的所有组件的显示
                inputFieldName.text = colums[index].strShowName;
                inputFieldDW.text = colums[index].strShowDW;
                imageBGColor.color = colums[index].ColBG;
                imageFontColor.color = colums[index].ColFont;

                dropDownBL.value = 0;
                for (int j = 0; j < dropDownBL.options.Count; j++) {
                    if (dropDownBL.options[j].text == colums[index].strBLName) {
                        dropDownBL.value = j;
                        break;
                    }
                }
            }
        }

        isSelectingGme = false;
    }


    /// <summary>
    /// Builds the new column from the current field values, not from a copy of the selected column.
    /// </summary>
    public void OnButtonAddClick() {
        LabObjectTable.Column column = new LabObjectTable.Column();
        column.recordDatas = new List<LabObjectTable.Column.RecordData>();
        column.strShowName = inputFieldName.text;
        column.strBLName = dropDownBL.options[dropDownBL.value].text;
        column.strShowDW = inputFieldDW.text;
        // An alpha below 0.01 is raised to 0.01 and written back to the swatch too, so the swatch
        // shows what is stored: alpha 0 becomes 0.01, alpha 0.5 stays.
        if (imageBGColor.color.a < 0.01f)
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        if (imageFontColor.color.a < 0.01f)
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        column.ColBG = imageBGColor.color;
        column.ColFont = imageFontColor.color;

        LabObjectTable.Column.RecordData recordData;

        // Each new record starts with fData 0 and an empty format; isOn copies record i of column
        // 0 so the new column's rows match the others, which requires column 0 to hold at least
        // recordCount records. With no columns, isOn is true.
        for (int i = 0; i < recordCount; i++) {
            recordData = new LabObjectTable.Column.RecordData();
            recordData.fData = 0;
            if (colums.Count > 0)
                recordData.isOn = colums[0].recordDatas[i].isOn;
            else
                recordData.isOn = true;
            recordData.strFormat = string.Empty;

            column.recordDatas.Add(recordData);
        }

        colums.Add(column);

        GameObject gme = Instantiate(Resources.Load("_PanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        //设置将新建的 gme 摆放在正确的位置
        gme.transform.SetParent(gmeContent.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        //设置 gme 所用的是那个附件的脚本
        gme.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;
        Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = column.strShowName;
        //重设 Content 大小
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * colums.Count);
        //设置名称
        gme.name = "PanelTableObjectSettingLine" + colums.Count;

        isModified = true;

        // Selecting the new line moves index to the last column and reloads the fields from it.
        SelectGme(gme);
    }

    /// <summary>
    /// The guard covers an empty list and an index left at -1 by deleting the last column.
    /// </summary>
    public void OnButtonDeleteClick() {
        if (index < 0 || index >= colums.Count)
            return;

        isModified = true;

        colums.RemoveAt(index);

        // DestroyImmediate removes the line from the transform at once, so GetChild(index) below
        // already returns the line that followed it.
        DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);

        // Example: with 3 columns, deleting index 2 leaves 2, so index becomes 1 and that line is
        // selected; deleting the only column gives -1 and nothing is selected.
        if (index >= colums.Count)
            index = colums.Count - 1;

        if (index >= 0)
            SelectGme(gmeContent.transform.GetChild(index).gameObject);

        //重设 Content 大小
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
    }

    /// <summary>
    /// Only the selected column's name, BL, unit and colors change; its records stay as they are.
    /// </summary>
    public void OnButtonModifyClick() {
        if (index < 0 || index >= colums.Count)
            return;

        isModified = true;
        
        colums[index].strShowName = inputFieldName.text;
        colums[index].strBLName = dropDownBL.options[dropDownBL.value].text;
        colums[index].strShowDW = inputFieldDW.text;
        if (imageBGColor.color.a < 0.01f)
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        if (imageFontColor.color.a < 0.01f)
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        colums[index].ColBG = imageBGColor.color;
        colums[index].ColFont = imageFontColor.color;
        
        // The line's label follows the edited name so the list matches colums.
        Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "Text").GetComponent<Text>().text = inputFieldName.text;
    }

    public void OnButtonOKClick() {
        // The table itself is skipped, so keeping its own name passes; any other object with the
        // same showName shows a message and returns before anything is written.
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            //如果没有做修改，则 OK 的时候要用原来的名称
            if (Lab3D.labObjs[i] == labObjTable) {
                continue;
            }

            //注意，这里一定要先进行上面的判断，因为如果在此之后，那么就会提示表格名称不能重复的问题，这是不对的
            if (inputTableName.text == Lab3D.labObjs[i].showName) {
                Lab3D.ShowMessageBox("请输入表格名称", "@TextFormat", 0, inputTableName);
                return;
            }
        }

        //设置表格的名称
        labObjTable.showName = inputTableName.text;

        //让 imageColor 变成显示表格的原样
        if (imageTitleBGColor.color.a < 0.01f)
            imageTitleBGColor.color = new Color(imageTitleBGColor.color.r, imageTitleBGColor.color.g, imageTitleBGColor.color.b, 0.01f);
        if (imageTitleFontColor.color.a < 0.01f)
            imageTitleFontColor.color = new Color(imageTitleFontColor.color.r, imageTitleFontColor.color.g, imageTitleFontColor.color.b, 0.01f);
        if (imageXuHaoBGColor.color.a < 0.01f)
            imageXuHaoBGColor.color = new Color(imageXuHaoBGColor.color.r, imageXuHaoBGColor.color.g, imageXuHaoBGColor.color.b, 0.01f);
        if (imageXuHaoFontColor.color.a < 0.01f)
            imageXuHaoFontColor.color = new Color(imageXuHaoFontColor.color.r, imageXuHaoFontColor.color.g, imageXuHaoFontColor.color.b, 0.01f);

        labObjTable.ColTitleBG = imageTitleBGColor.color;
        labObjTable.ColTitleFont = imageTitleFontColor.color;
        labObjTable.ColXuHaoBG = imageXuHaoBGColor.color;
        labObjTable.ColXuHaoFont = imageXuHaoFontColor.color;

        labObjTable.isDrawLine = toggleIsDrawLine.isOn;

        // The table's list is refilled with the working Column objects themselves, so the table
        // and this panel hold the same objects until the panel is destroyed below.
        labObjTable.columns.Clear();

        for (int i = 0; i < colums.Count; i++) {
            labObjTable.columns.Add(colums[i]);
        }

        //用于刷新 PanelTableObject 的 UI
        gmePanelTableObject.GetComponent<_PanelTableObject_S>().Start();

        //删除本面板
        Destroy(gameObject);
    }

    public void OnButtonCancelClick() {

    }

    /// <summary>
    /// Opens a color picker under "CanvasAlignedBL" only if no child starting with "ColorSetting"
    /// exists; if one is already open, the call does nothing and the earlier target stays.
    /// </summary>
    private void SetColor(Image image) {
        GameObject gmePickColor = GameObject.Find("CanvasAlignedBL");
        GameObject gmeColorSetting = Lab3D.GetChildGameObjectStartsWith(gmePickColor, "ColorSetting");
        if (gmeColorSetting == null) {
            Lab3D.lastSelectedGmeObjName = null;
            gmeColorSetting = Instantiate(Resources.Load("ColorSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeColorSetting.transform.SetParent(gmePickColor.transform);
            gmeColorSetting.transform.localScale = new Vector3(1, 1, 1);
            RectTransform rectTransform = gmeColorSetting.GetComponent<RectTransform>();
            Rect rectTransformPickColor = gmePickColor.GetComponent<RectTransform>().rect;
            // Moves the picker left by half the canvas width.
            rectTransform.anchoredPosition = new Vector2(-rectTransformPickColor.width / 2, 0);

            // The picker starts from the swatch's current color and keeps the swatch's GameObject
            // as gmeReturn.
            gmeColorSetting.GetComponent<_ColorSetting_S>().color = image.color;
            gmeColorSetting.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

            // In the 3D or VR camera modes the picker's local z is set to 0, keeping x and y.
            if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
                gmeColorSetting.transform.localPosition = new Vector3(gmeColorSetting.transform.localPosition.x, gmeColorSetting.transform.localPosition.y, 0);
            }
        }
    }

    //标题背景颜色
    public void OnColorTitleBGDown() {
        // Each color button passes its own swatch to SetColor; the five handlers below follow the
        // same pattern.
        SetColor(imageTitleBGColor);
    }

    //标题字颜色
    public void OnColorTitleFontDown() {
        SetColor(imageTitleFontColor);
    }

    //序号背景颜色
    public void OnColorXuHaoBGDown() {
        SetColor(imageXuHaoBGColor);
    }

    //序号字颜色
    public void OnColorXuHaoFontDown() {
        SetColor(imageXuHaoFontColor);
    }

    //背景颜色
    public void OnColorBGDown() {
        SetColor(imageBGColor);
    }

    //字颜色
    public void OnColorFontDown() {
        SetColor(imageFontColor);
    }
}
