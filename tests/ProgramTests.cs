/*
 * Drives the lab's variable-and-program machinery through the program editor, the 2D slider, text,
 * input field, button, table and curve panels, the setting dialogs and the save and load dialogs.
 * Most tests first reset EngineLoop, clear Lab3D.labObjs and call LabProgram.Init, so that the
 * shared static variables (BLs), programs (CXs) and error fields start fresh. Each test then
 * builds just enough GameObjects or prefabs for one component. It advances frames with
 * EngineLoop.Run or LabSceneLayout.RunClean so that Start and Update run, and then checks variable
 * strings, UI texts or recorded data.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgramTests
{
    // The program editor as its prefab holds it: two input fields; apply writes variables and CXs[0].
    internal static _PanelProgramEditor_S Editor(string strBLs, string strProgram)
    {
        // The editor is built bare, with no prefab, so OnButtonApplyClick works only from the text
        // of these two input fields.
        var editor = new GameObject("PanelProgramEditor").AddComponent<_PanelProgramEditor_S>();
        editor.inputFiledBL = new GameObject("BL").AddComponent<InputField>();
        editor.inputFieldProgram = new GameObject("CX").AddComponent<InputField>();
        editor.inputFiledBL.text = strBLs;
        editor.inputFieldProgram.text = strProgram;
        editor.strCXObjectName = string.Empty;
        return editor;
    }

    /// <summary>
    /// Resolves the name through NameToIndex and reads the current strValue, not strInitValue.
    /// Values are kept as strings, so the asserts compare texts such as "10".
    /// </summary>
    static string Value(string name) => LabProgram.BLs[LabProgram.NameToIndex(name)].strValue;

    [Fact]
    public void ProgramFromTheEditorComputesItsStatements()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        // Worked trace with a=2 and b=3. First c = 2*3 + sqrt(16) = 10. Then c > 5 && b == 3
        // holds, so a becomes 3. Last, c < 0 fails, so b keeps 3.
        Editor("a=2\nb=3\nc=0\n", "c = a*b + sqrt(16)\n_if(c > 5 && b == 3){\n  a = a + 1\n}\n_if(c < 0) b = 0\n").OnButtonApplyClick();

        // A run that completes returns 1; the error test expects something else.
        Assert.Equal(1, LabProgram.runcx(0));
        Assert.Equal("10", Value("c"));
        Assert.Equal("3", Value("a"));
        Assert.Equal("3", Value("b"));
        Assert.False(LabProgram.hasError);
    }

    [Fact]
    public void ProgramWithAnErrorSetsHasErrorAndItsLine()
    {
        EngineLoop.Reset();
        LabProgram.Init();
        // "a = 2" and the if header run normally. The body "  a = " has nothing after the equals
        // sign, so running CXs[0] must stop there.
        Editor("a=1\n", "a = 2\n_if(a > 1){\n  a = \n}\n").OnButtonApplyClick();

        // A failing run returns a value other than 1 and leaves the error type and line in
        // LabProgram's static fields.
        Assert.NotEqual(1, LabProgram.runcx(0));
        Assert.True(LabProgram.hasError);
        Assert.Equal(30, LabProgram.errortype);   // empty formula
        // The expected value is 2, and the empty assignment is the third line of the program text.
        Assert.Equal(2, LabProgram.errorhs);
    }

    [Fact]
    public void VariablesAndProgramsSurviveSaveAndLoad()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        // Apply registers v with the value 1.5 and stores the single program line, but nothing
        // runs yet.
        Editor("v=1.5\n", "v = v * 2\n").OnButtonApplyClick();

        var stream = new MemoryStream();
        // Save writes the variables and programs into the stream. Init then wipes them, so only
        // Load can bring them back.
        LabProgram.Save(new BinaryWriter(stream));
        LabProgram.Init();
        // The stream must be rewound, or the reader would start at the end of what was just
        // written.
        stream.Position = 0;
        LabProgram.Load(new BinaryReader(stream));

        // Still 1.5, because the program had not run before the save.
        Assert.Equal("1.5", Value("v"));
        // The stored line has no trailing newline, so apply splits the text into lines and drops
        // the empty last piece.
        Assert.Equal(new List<string> { "v = v * 2" }, LabProgram.CXs[0].cxs);
        Assert.Equal(1, LabProgram.runcx(0));
        // The loaded program runs: 1.5 * 2 = 3, and it is shown as "3".
        Assert.Equal("3", Value("v"));
    }

    static void AddBL(string name, string value)
    {
        // Sets the initial and current values alike, then appends the variable after whatever Init
        // put in BLs.
        var bl = new LabProgram.BL();
        bl.name = name;
        bl.strInitValue = value;
        bl.strValue = value;
        LabProgram.BLs.Add(bl);
    }

    [Fact]
    public void VariablePanelListsTheSelectedObjectsVariables()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        // a fuse names its variables with a dot after its showName
        Lab3D.labObjs.Add(new LabObject { name = "BaoXianSi5", showName = "保5" });
        // Two variables carry the "保5." prefix of the selected object. "保6.R" belongs to another
        // showName and must not be listed.
        AddBL("保5.R", "5");
        AddBL("保5.I", "0");
        AddBL("保6.R", "5");
        // The selection is made by the object's name, while the variables are matched through its
        // showName.
        Lab3D.lastSelectedGmeObjName = "BaoXianSi5";
        // The window is instantiated from Resources, and a single frame lets it fill its table.
        // Rows follow BLs order, so R comes before I.
        var window = (GameObject)Object.Instantiate(Resources.Load("WindowBL/Window_BL"));
        EngineLoop.Run(1);

        Transform content = window.GetComponent<_ProgramObjBLSetting_S>().gmeTableContent.transform;
        Assert.Equal(2, content.childCount);
        Assert.Equal("保5.R", content.GetChild(0).Find("TextBL").GetComponent<Text>().text);
        Assert.Equal("保5.I", content.GetChild(1).Find("TextBL").GetComponent<Text>().text);
    }

    [Fact]
    public void SliderFollowsItsVariableAndWritesItWhileHeld()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        AddBL("v", "3");
        // These named fonts, the camera object and the canvas are put into the scene before the
        // slider prefab is instantiated.
        foreach (string font in new[] { "TEXT_ARIAL", "TEXT_SIMHEI", "TEXT_SIMKAI" })
            new GameObject(font, typeof(Text));
        new GameObject("_CameraMain");
        new GameObject("CanvasMain", typeof(RectTransform));
        var go = (GameObject)Object.Instantiate(Resources.Load("Panel2DSliderObject"));
        var slider = go.GetComponent<_Panel2DSliderObject_S>();
        var labObj = slider.labObj2DSlider;
        labObj.strBL = "v";
        // Inside the handle text, "#v#" is replaced by the value of v, formatted with
        // Lab3D.strNumberRule, as the assert after two frames shows.
        labObj.strHandleText = "v=#v#";
        labObj.fMin = 0;
        labObj.fMax = 10;
        labObj.fLength = 100;
        labObj.fR = 20;

        // Two frames let the slider's start-up and an update pass run, so the slider picks up v =
        // 3.
        EngineLoop.Run(2);
        Assert.Equal(3f, slider.slider.value);
        Assert.Equal("v=" + 3f.ToString(Lab3D.strNumberRule), slider.textHandle.text);

        // While the handle is held, the slider writes the other way: its value 7 goes into v on
        // the next frame.
        slider.OnHandleDown();
        slider.slider.value = 7;
        EngineLoop.Run(1);
        // The test variable sits at BLs[1], one place after the entry that Init leaves at index 0.
        Assert.Equal(7f.ToString(Lab3D.strNumberRule), LabProgram.BLs[1].strValue);

        // A value that is not a number shows as it is; the slider stays.
        slider.OnHandleUp();
        // After the handle is released, a non-numeric value is set and one frame is run with
        // RunClean.
        LabProgram.BLs[1].strValue = "abc";
        LabSceneLayout.RunClean(1);
        Assert.Equal("v=abc", slider.textHandle.text);
        Assert.Equal(7f, slider.slider.value);
    }

    [Fact]
    public void TextInputFieldShowsAndSetsItsVariable()
    {
        EngineLoop.Reset();
        LabProgram.Init();
        AddBL("h", "1.5");
        var go = new GameObject("Input", typeof(InputField));
        var source = go.AddComponent<_Panel2DText_InputFieldSource_S>();
        // The input field is bound to the variable h by name only.
        source.strBLName = "h";

        EngineLoop.Run(2);
        // Two frames copy h into the field, formatted with the number rule.
        Assert.Equal(1.5f.ToString(Lab3D.strNumberRule), go.GetComponent<InputField>().text);

        go.GetComponent<InputField>().text = "4";
        // Ending the edit parses "4" and stores it in h, formatted with the same rule.
        source.OnEndEdit();
        Assert.Equal(4f.ToString(Lab3D.strNumberRule), LabProgram.BLs[1].strValue);
    }

    [Fact]
    public void TableRecordsTheVariableAtEachRecordClick()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        AddBL("v", "2");
        // The lab program multiplies v by ten each time it runs.
        LabProgram.CXs[0].cxs.Add("v = v * 10");
        var go = new GameObject("Table", typeof(RectTransform), typeof(Image));
        var table = go.AddComponent<_PanelTableObject_S>();
        table.gmeTableContent = new GameObject("Content", typeof(RectTransform));
        table.gmePanelTopLine = new GameObject("TopLine", typeof(RectTransform));
        table.gmePanelBottomLine = new GameObject("BottomLine", typeof(RectTransform));
        table.gmePanelVLines = new GameObject("VLines");
        // Adding the table component put a LabObjectTable at index 0 of the cleared object list,
        // so this cast works.
        var labObjTable = (LabObjectTable)Lab3D.labObjs[0];
        var column = new LabObjectTable.Column();
        column.strBLName = "v";
        column.recordDatas = new List<LabObjectTable.Column.RecordData>();
        labObjTable.columns = new List<LabObjectTable.Column> { column };

        // Trace: the first click records v = 2, runcx(0) makes v = 20, and the second click
        // records 20. That gives two rows.
        table.OnButtonRecordClick();
        LabProgram.runcx(0);
        table.OnButtonRecordClick();

        Assert.Equal(new[] { 2f, 20f }, column.recordDatas.ConvertAll(r => r.fData));
        Assert.Equal(2, table.gmeTableContent.transform.childCount);
        // The first column cell of the second row shows 20 with nine decimals.
        Assert.Equal("20.000000000", Lab3D.GetChildGameObjectByName(table.gmeTableContent.transform.GetChild(1).gameObject, "JtitleName0").GetComponent<Text>().text);
    }

    [Fact]
    public void TextObjectShowsTheValueOfItsVariable()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        AddBL("v", "2.5");
        // Scene objects are named by these strLanguage entries before the text object starts.
        foreach (int i in new[] { 145, 148, 149, 150 })
            new GameObject(Lab3D.strLanguage[i], typeof(Text));
        new GameObject(Lab3D.strLanguage[146], typeof(RectTransform));
        var go = new GameObject("Text2D", typeof(RectTransform), typeof(Image));
        go.SetActive(false);
        var text = go.AddComponent<_Panel2DTextObject_S>();
        text.gmeText = new GameObject("Text", typeof(RectTransform), typeof(Text), typeof(Shadow));
        text.gmeText.transform.SetParent(go.transform);
        text.uiText = text.gmeText.GetComponent<Text>();
        go.SetActive(true);
        // The entries at 352 and 353 wrap the variable name v, and that marked name is replaced by
        // the value of v.
        text.labObj.textString = "v=" + Lab3D.strLanguage[352] + "v" + Lab3D.strLanguage[353];

        EngineLoop.Run(2);
        Assert.Equal("v=" + 2.5f.ToString(Lab3D.strNumberRule), text.uiText.text);
        LabProgram.BLs[1].strValue = "4";
        // Each frame re-reads the variable, so a new value 4 appears after one frame.
        EngineLoop.Run(1);
        Assert.Equal("v=" + 4f.ToString(Lab3D.strNumberRule), text.uiText.text);
        LabProgram.BLs[1].strValue = "abc";
        EngineLoop.Run(1);
        // A value that does not parse is shown as its raw string.
        Assert.Equal("v=abc", text.uiText.text);
    }

    [Fact]
    public void TextSettingPanelRefusesAnOutOfRangeFontSizeAndAppliesAValidOne()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var labObj = new LabObject { name = "Text2D", showName = "T", textString = "a", textSize = 15, gmeObj = new GameObject("Text2D", typeof(Outline)) };
        Lab3D.labObjs.Add(labObj);
        Lab3D.lastSelectedGmeObjName = "Text2D";
        new GameObject("CanvasMain", typeof(RectTransform));
        new GameObject("CanvasOUT", typeof(RectTransform));
        var panel = new GameObject("Setting").AddComponent<_Panel2DTextObjectSetting_S>();
        // Each UI part gets its own GameObject with a RectTransform, so that the panel's fields
        // are all distinct components.
        T Ui<T>() where T : Component => new GameObject(typeof(T).Name, typeof(RectTransform)).AddComponent<T>();
        (panel.textTitle, panel.inputFieldNotes, panel.inputFieldFontSize) = (Ui<Text>(), Ui<InputField>(), Ui<InputField>());
        (panel.imageTextColor, panel.imageBGColor, panel.imageTextShadowColor) = (Ui<Image>(), Ui<Image>(), Ui<Image>());
        (panel.sliderShadowDeep, panel.sliderLineSpace, panel.toggleIsTextPositionLock) = (Ui<Slider>(), Ui<Slider>(), Ui<Toggle>());
        (panel.dropDownFontName, panel.dropDownFontStyle, panel.dropDownRelativeType) = (Ui<Dropdown>(), Ui<Dropdown>(), Ui<Dropdown>());
        // The single option in each dropdown is what the valid apply later writes as the font name
        // and the font style.
        panel.dropDownFontName.options.Add(new Dropdown.OptionData("TEXT_SIMHEI"));
        panel.dropDownFontStyle.options.Add(new Dropdown.OptionData("Bold"));
        EngineLoop.Run(1);

        panel.inputFieldNotes.text = "b";
        // Font size 200 is refused: a message box with MBText13 appears and nothing is applied, so
        // textString stays "a" even though the notes now read "b".
        panel.inputFieldFontSize.text = "200";
        panel.OnOkClick();
        Assert.Equal(GameMain_S.MBText13, GameObject.Find("MessageBox(Clone)").GetComponent<_MessageBox_S>().gmeMessage.GetComponent<Text>().text);
        Assert.Equal("a", labObj.textString);

        // Font size 20 is accepted. OK applies the notes, size, font and style together, and one
        // frame lets the panel's destruction complete.
        panel.inputFieldFontSize.text = "20";
        panel.OnOkClick();
        EngineLoop.Run(1);
        Assert.Equal(("b", 20f, "TEXT_SIMHEI", "Bold"), (labObj.textString, labObj.textSize, labObj.textFont, labObj.textFontStyle));
        Assert.Null(labObj.labObjTextLink);
        // Assert.False relies on UnityEngine.Object's bool conversion, which is false for a
        // destroyed object.
        Assert.False(panel);
    }

    [Fact]
    public void CurveRecordsItsVariableWhileTheLabRunsAndDrawsTheSegments()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        AddBL("v", "2");
        // Setting iPlayStation to 0 keeps the lab stopped while the panel sets up.
        Lab3D.iPlayStation = 0;
        var go = new GameObject("Curve", typeof(RectTransform));
        go.SetActive(false);
        var panel = go.AddComponent<_PanelCurveObject_S>();
        // Reflection fills every public GameObject field with a UI object. Fields named
        // gmeButton... get a Button and the others a Toggle. Text fields get a Text.
        foreach (var f in typeof(_PanelCurveObject_S).GetFields())
            if (f.FieldType == typeof(GameObject))
                f.SetValue(panel, new GameObject(f.Name, typeof(RectTransform), typeof(Image), f.Name.StartsWith("gmeButton") ? typeof(Button) : typeof(Toggle)));
            else if (f.FieldType == typeof(Text))
                f.SetValue(panel, new GameObject(f.Name, typeof(RectTransform), typeof(Text)).GetComponent<Text>());
        // The body is given a real size, 400 by 280, so segments can be laid out inside it.
        panel.gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 280);
        go.SetActive(true);
        // The curve plots variable v against t.
        var curve = new LabObjectCurve.Curve { strShowName = "c", strNameX = "t", strNameY = "v", isShow = true,
            strDataSourceType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14984), strDrawType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15048) };
        panel.labObjCurve.curves.Add(curve);
        panel.labObjCurve.isAuto = true;
        EngineLoop.Run(2);

        // With iPlayStation at 1, auto recording samples v: 12 frames at 2, then 12 frames at 5.
        // Stopping the lab then ends the recording.
        Lab3D.iPlayStation = 1;
        EngineLoop.Run(12);
        LabProgram.BLs[1].strValue = "5";
        EngineLoop.Run(12);
        Lab3D.iPlayStation = 0;
        EngineLoop.Run(12);

        var ys = curve.curveDatas.ConvertAll(d => d.fDataY);
        // The first sample is taken while v = 2, and the last before the stop while v = 5.
        Assert.Equal(2f, ys[0]);
        Assert.Equal(5f, ys[ys.Count - 1]);
        Assert.Equal(0, panel.labObjCurve.iRecordState);
        // Points are joined pairwise, so n points give n−1 segment Images. The extra Image is the
        // body's own, because GetComponentsInChildren includes the object itself.
        Assert.Equal(ys.Count - 1, panel.gmePanelBody.GetComponentsInChildren<Image>().Length - 1);
    }

    [Fact]
    public void SaveAsDialogWritesTheLabFileAndTheLoadDialogLoadsTheTickedOne()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        // A tagged main camera and the main canvas layout are what the save path runs against.
        new GameObject("CameraMain", typeof(Camera)) { tag = "MainCamera" };
        var canvas = LabSceneLayout.MainCanvas("Canvas_Main");
        canvas.gmeButtonLight = new GameObject("ButtonLight", typeof(Toggle));
        new GameObject("scriptSaveLab").AddComponent<RunOptics_S>();
        // One optics object, with a distinctive x0 of 0.25, is the state that must survive the
        // round trip.
        Lab3D.labObjs.Add(new LabObjectOptics { name = "Lens7", showName = "Lens7", x0 = 0.25 });
        (Lab3D.currentSceneName, OpticCommon.ModuleState, OpticCommon.ControlState) = ("Optics", "3D", "rotate");
        var saveAs = new GameObject("SaveAs", typeof(RectTransform));
        new GameObject("Input").transform.SetParent(saveAs.transform);
        var typed = new GameObject("Text", typeof(Text)).GetComponent<Text>();
        // WriteAsFile is expected to read the typed path from the Text under the first child of
        // its object.
        typed.transform.SetParent(saveAs.transform.GetChild(0));
        typed.text = Path.Combine(Path.GetTempPath(), "lab");
        saveAs.AddComponent<WriteAsFile>();
        LabSceneLayout.RunClean(1);

        // OK writes the lab file. The list is then cleared so that only a load can restore the
        // lens.
        saveAs.GetComponent<WriteAsFile>().OK();
        Lab3D.labObjs.Clear();
        var load = new GameObject("Load").AddComponent<_PanelLoadFile>();
        load.gmeContentFileName = new GameObject("Content", typeof(RectTransform));
        // The file list holds the name the test expects the save to produce: the typed path
        // followed by "v1_axy.Tctr".
        load.filesName = new List<string> { typed.text + "v1_axy.Tctr" };
        // Refresh builds one toggle row per listed file, and a frame lets the rows appear.
        load.Refresh();
        LabSceneLayout.RunClean(1);
        load.gmeContentFileName.GetComponentInChildren<Toggle>().isOn = true;
        load.OK();

        // The row label shows the file name without its ".Tctr" extension.
        Assert.Equal(typed.text + "v1_axy", load.gmeContentFileName.GetComponentInChildren<Text>().text);
        // Loading the ticked file brings back exactly one object, of the optics type, with x0 =
        // 0.25. The dialog then destroys itself.
        Assert.Equal(0.25, Assert.IsType<LabObjectOptics>(Assert.Single(Lab3D.labObjs)).x0);
        Assert.False(load);
    }

    [Fact]
    public void ButtonClickRunsItsProgramOverTheVariables()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        AddBL("n", "1");
        foreach (string font in new[] { "Arial", "simhei", "simkai" })
            new GameObject(font, typeof(Text));
        new GameObject("_CameraMain");
        new GameObject("Canvas", typeof(RectTransform));
        var go = new GameObject("Button2D", typeof(RectTransform), typeof(Image), typeof(Button), typeof(Outline));
        go.SetActive(false);
        var button = go.AddComponent<_Panel2DButtonObject_S>();
        button.gmeText = new GameObject("Text", typeof(RectTransform), typeof(Text), typeof(Shadow));
        button.gmeText.transform.SetParent(go.transform);
        (button.uiText, button.outLine, button.button) = (button.gmeText.GetComponent<Text>(), go.GetComponent<Outline>(), go.GetComponent<Button>());
        go.SetActive(true);
        // Two clicks trace n = 1 → 3 → 7. The program is run directly over the shared variables on
        // each click.
        button.labObj.strCXs_Click = new List<string> { "n = n * 2 + 1" };
        EngineLoop.Run(2);

        button.OnButtonClick();
        button.OnButtonClick();
        Assert.Equal("7", LabProgram.BLs[1].strValue);
        Assert.False(LabProgram.hasError);
    }

    static void Click(GameObject go, string child) => go.transform.Find(child).GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void ButtonProgramWrittenInTheEditorRunsOnItsClickAndAnErrorReopensTheEditor()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        Lab3D.iPlayStation = 0;
        LabProgram.Init();
        foreach (string font in new[] { "Arial", "simhei", "simkai" })
            new GameObject(font, typeof(Text));
        new GameObject("_CameraMain");
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        new GameObject("CanvasMain", typeof(RectTransform));
        new GameObject("CanvasOUT", typeof(RectTransform));
        // The button prefab is instantiated and selected by its object's name, and its
        // settingDialogName names the setting prefab to open.
        var button = (GameObject)Object.Instantiate(Resources.Load("Panel2DButtonObject"));
        var labObj = button.GetComponent<_Panel2DButtonObject_S>().labObj;
        Lab3D.lastSelectedGmeObjName = labObj.name;
        var setting = (GameObject)Object.Instantiate(Resources.Load(labObj.settingDialogName));
        EngineLoop.Run(1);

        // The program button of the setting dialog opens the editor. After a frame it can be found
        // by the name panelProgramEditor.
        Click(setting, "ButtonProgramClick");
        EngineLoop.Run(1);
        var editor = GameObject.Find("panelProgramEditor").GetComponent<_PanelProgramEditor_S>();
        editor.inputFiledBL.text = "n=1\n";
        editor.inputFieldProgram.text = "n = n * 2 + 1\n";
        // OK stores the program as a list of lines without newlines in strCXs_Click and closes the
        // editor.
        Click(editor.gameObject, "ButtonOK");
        EngineLoop.Run(1);
        Assert.False(editor);
        Assert.Equal(new List<string> { "n = n * 2 + 1" }, labObj.strCXs_Click);

        button.GetComponent<Button>().onClick.Invoke();
        button.GetComponent<Button>().onClick.Invoke();
        // Two clicks of the real Button run the stored program twice: 1 → 3 → 7.
        Assert.Equal("7", Value("n"));

        // Breaking the stored line makes the next click fail. The editor then reopens under
        // "Canvas" with the broken line plus a newline.
        labObj.strCXs_Click[0] = "n = ";
        button.GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1);
        editor = GameObject.Find("panelProgramEditor").GetComponent<_PanelProgramEditor_S>();
        Assert.Same(canvas.transform, editor.transform.parent);
        Assert.Equal("n = \n", editor.inputFieldProgram.text);
        Assert.True(LabProgram.hasError);
        // Destroy takes effect only at the end of a frame, so a frame is run to finish it.
        Object.Destroy(editor.gameObject);
        EngineLoop.Run(1);
    }

    [Fact]
    public void GeneralEditorAppliesTrueAndFalseVariables()
    {
        // A ground, gravity centre or circular track registers variables whose value is True or False.
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        LabProgram.Init();
        // The name with a dot and the value True match the kind of variable described above.
        AddBL("地面1.的可用状态", "True");
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        var setting = new GameObject("Setting").AddComponent<_NewtonGlobalSetting_S>();
        // Opening the general editor lists every variable as a "name=value" line in the variable
        // field.
        setting.OnButtonProgramClick();
        EngineLoop.Run(1);
        var editor = canvas.GetComponentInChildren<_PanelProgramEditor_S>();
        Assert.Contains("地面1.的可用状态=True\n", editor.inputFiledBL.text);

        editor.inputFieldProgram.text = "k = 地面1.的可用状态 + 1\n";
        // k must also appear in the variable list, or apply would not register it for the program
        // to assign.
        editor.inputFiledBL.text += "k=0\n";
        Click(editor.gameObject, "ButtonOK");
        EngineLoop.Run(1);
        Assert.False(editor);
        Assert.Equal(1, LabProgram.runcx(0));
        // The program computed True + 1 as 2, so True counts as 1 in a formula.
        Assert.Equal("2", Value("k"));
    }

    // A table loaded with a recorded row rebuilds it in Start, each value in its column's colour; a row
    // switched off turns grey and gets its colours back when switched on again.
    [Fact]
    public void TableRebuildsItsRecordedRowsAndARowSwitchedBackOnGetsItsColours()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var go = new GameObject("Table", typeof(RectTransform), typeof(Image));
        // The table stays inactive until all its UI fields are set, so its start-up sees them
        // wired.
        go.SetActive(false);
        var table = go.AddComponent<_PanelTableObject_S>();
        GameObject Ui(string name, params System.Type[] types)
        {
            var ui = new GameObject(name, typeof(RectTransform));
            foreach (var type in types) ui.AddComponent(type);
            return ui;
        }
        (table.gmeScrollView, table.gmeViewPort, table.gmeTableContent) = (Ui("ScrollView"), Ui("ViewPort", typeof(Image)), Ui("Content", typeof(GridLayoutGroup)));
        (table.gmePanelTableTop, table.gmePanelTableXuHao, table.gmePanelTableTopGroup) = (Ui("Top"), Ui("XuHao", typeof(Image)), Ui("TopGroup"));
        (table.gmePanelTopLine, table.gmePanelBottomLine, table.gmePanelVLines) = (Ui("TopLine"), Ui("BottomLine"), Ui("VLines"));
        (table.textTitle, table.textTitleXuHao) = (Ui("Title", typeof(Text)).GetComponent<Text>(), Ui("TitleXuHao", typeof(Text)).GetComponent<Text>());
        go.SetActive(true);
        var column = new LabObjectTable.Column { strBLName = "v", ColFont = Color.blue };
        // One recorded value, 2, switched on, with the column's font colour set to blue.
        column.recordDatas = new List<LabObjectTable.Column.RecordData> { new LabObjectTable.Column.RecordData { fData = 2, isOn = true } };
        ((LabObjectTable)Lab3D.labObjs[0]).columns = new List<LabObjectTable.Column> { column };

        // One frame runs Start, which rebuilds the row from recordDatas.
        LabSceneLayout.RunClean(1);
        var value = Lab3D.GetChildGameObjectByName(table.gmeTableContent.transform.GetChild(0).gameObject, "JtitleName0").GetComponent<Text>();
        // The value is shown as "2", in the column's blue.
        Assert.Equal(("2", Color.blue), (value.text, value.color));

        // Switching row 0 off greys its text to 0.5, 0.5, 0.5. Switching it on restores the column
        // colour, not a fixed one.
        table.ChangeToggle(0, false);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), value.color);
        table.ChangeToggle(0, true);
        Assert.Equal(Color.blue, value.color);
    }

    // The if button puts the caret between the brackets, so the next insert is the condition.
    [Fact]
    public void EditorInsertsTheNextItemIntoTheBracketsOfTheIf()
    {
        EngineLoop.Reset();
        var editor = Editor("a=1\n", "");
        // The math dropdown is given two options, and index 1 is ">".
        editor.dropDownMath = new GameObject("DropdownMath").AddComponent<Dropdown>();
        editor.dropDownMath.options.Add(new Dropdown.OptionData("+-*/"));
        editor.dropDownMath.options.Add(new Dropdown.OptionData(">"));

        editor.OnButtonIfClick();
        editor.dropDownMath.value = 1;
        // Changing the selection to index 1 inserts ">" at the caret that the if button left
        // between the brackets, which gives "_if(>)".
        editor.OnDropdownMathChanged();

        Assert.Equal("_if(>)", editor.inputFieldProgram.text);
    }
}
