/*
 * Drives the lab's licence, notes, settings and web clients against local test servers and checks
 * what each one shows the user. Each test resets the engine, builds the objects a component reads
 * through its fields or finds by name, and then advances frames with EngineLoop.Run or RunUntil,
 * because the clients work on their own threads or coroutines and show results only on later
 * frames. Static state in Lab3D, Phy_Chu_Labs and ElectricsCommon lasts across tests, so several
 * tests set the fields they assert on before building anything. Servers sit in using declarations,
 * which close their ports when each test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NotesNetworkTests
{
    /// <summary>
    /// Runs once, before this class's first test, and lets an exception thrown on a client's thread
    /// be logged instead of ending the test process. If a handler is already registered in this
    /// process, the call throws InvalidOperationException; that is ignored, and the handler already
    /// in place stays.
    /// </summary>
    static NotesNetworkTests()
    {
        // The engine logs an exception on a script's own thread and goes on; so does this process.
        try { System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; }); }
        catch (InvalidOperationException) { }
    }

    // Runs frames, letting the client's thread work between them, until done() or about 2 s.
    static void RunUntil(Func<bool> done)
    {
        // At most 200 rounds of one frame plus a 10 ms sleep. done is checked before each frame,
        // so a condition that is already true runs no frame. On timeout the loop just ends, and
        // the asserts that follow report the failure.
        for (int i = 0; i < 200 && !done(); i++) { EngineLoop.Run(1); Thread.Sleep(10); }
    }

    /// <summary>
    /// Builds a standalone UI element: a new GameObject with a RectTransform and T, returned as T,
    /// with no parent or canvas.
    /// </summary>
    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }

    static _SN_User_Setting_S SerialNumberDialog(string sn, out _SN_TCPClient_S client)
    {
        // Made first, in this helper and in HomeClient alike, so that an object with this name
        // exists before any component starts.
        new GameObject("CanvasOUT", typeof(RectTransform));
        var dialog = new GameObject("SN_User_Setting").AddComponent<_SN_User_Setting_S>();
        dialog.inputField_SN = Make<InputField>("SN");
        dialog.inputField_Email = Make<InputField>("Email");
        dialog.inputField_UserName = Make<InputField>("UserName");
        dialog.inputField_UnitName = Make<InputField>("UnitName");
        dialog.textNotes = Make<Text>("Notes");
        dialog.textButtonQuit = Make<Text>("Quit");
        dialog.buttonJH = Make<Button>("JH");
        // Sixteen digits go on to the server; a shorter value is stopped before any connection, as
        // the wrong-length test shows.
        dialog.inputField_SN.text = sn;
        dialog.inputField_Email.text = "teacher@school.cn";
        var go = new GameObject("SNUserTCPClient");
        // The client is kept inactive so it does not start on its own. Only the dialog's
        // gmeSNUserTCPClient reference can switch it on, and the failure tests check that it ends
        // up inactive.
        go.SetActive(false);
        client = go.AddComponent<_SN_TCPClient_S>();
        client.textNotes = Make<Text>("ClientNotes");
        dialog.gmeSNUserTCPClient = go;
        return dialog;
    }

    [Fact]
    public void SerialNumberCheck_ServerRefuses_LabStaysLocked()
    {
        EngineLoop.Reset();
        Lab3D.isUnlocked = false;
        // The server listens on the port that the settings give the client, so the client's
        // connection lands here.
        using var server = new LicenceServer(int.Parse(Lab3D.strTemp23), "READY", "REFUSED");
        var dialog = SerialNumberDialog("1234567890123456", out var client);

        dialog.OnButtonOKClick();
        // Waits for the refusal text, then runs five more frames so that an unlock arriving late
        // would still show in the asserts.
        RunUntil(() => client.textNotes.text == Lab3D.strTemp34);
        EngineLoop.Run(5);

        Assert.Equal("127.0.0.1", client.strIP);
        Assert.Equal(1, server.Connections);
        Assert.Equal(Lab3D.strTemp34, client.textNotes.text);
        Assert.False(Lab3D.isUnlocked);
        Assert.NotEqual(Lab3D.strTemp17, dialog.textButtonQuit.text);
    }

    [Fact]
    public void SerialNumberCheck_ServerDown_ReportsFailure()
    {
        EngineLoop.Reset();
        var dialog = SerialNumberDialog("1234567890123456", out var client);

        dialog.OnButtonOKClick();
        // No server listens, and 300 frames give the connection attempt time to fail and report.
        EngineLoop.Run(300);

        Assert.Equal(Lab3D.strTemp38, client.textNotes.text);
        Assert.False(client.gameObject.activeSelf);
    }

    [Fact]
    public void SerialNumberCheck_WrongLength_AsksAgain()
    {
        EngineLoop.Reset();
        var dialog = SerialNumberDialog("12345", out var client);

        // No frame is run: the length check and its message box happen inside the click itself.
        // The box is a prefab copy, found by its "(Clone)" name.
        dialog.OnButtonOKClick();

        Assert.Equal("The SN length is wrong.", GameObject.Find("MessageBox(Clone)").GetComponent<_MessageBox_S>().gmeMessage.GetComponent<Text>().text);
        Assert.False(client.gameObject.activeSelf);
    }

    // The client takes its address from the settings (Lab3D.strTemp22/strTemp23: 127.0.0.1).
    static SellaViaHomeServer_S HomeClient()
    {
        new GameObject("CanvasOUT", typeof(RectTransform));
        return new GameObject("HomeServer").AddComponent<SellaViaHomeServer_S>();
    }

    [Fact]
    public void HomeServer_SendsLicenceRequest_AndShowsRefusal()
    {
        EngineLoop.Reset();
        Lab3D.isShowingDialog = false;
        // The refusal text comes after "ERR1" on its own line, and the message box is expected to
        // show just that second line.
        using var server = new LicenceServer(int.Parse(Lab3D.strTemp23), "END", "ERR1\n未授权\n");
        HomeClient();

        RunUntil(() => GameObject.Find("MessageBox(Clone)") != null);

        // Exactly one request was received, and it opens with a NUL character followed by LICENSE
        // and a newline.
        Assert.StartsWith("\0LICENSE\n", server.Received.Single());
        var box = GameObject.Find("MessageBox(Clone)").GetComponent<_MessageBox_S>();
        Assert.Equal("系统提示", box.gmeTitle.GetComponent<Text>().text);
        Assert.Equal("未授权", box.gmeMessage.GetComponent<Text>().text);
    }

    [Fact]
    public void HomeServer_MalformedAnswer_ShowsNothing()
    {
        EngineLoop.Reset();
        // This answer lacks the expected form, so after ten extra frames no message box may exist.
        using var server = new LicenceServer(int.Parse(Lab3D.strTemp23), "END", "VERSION\nno date");
        HomeClient();

        RunUntil(() => server.Received.Count > 0);
        EngineLoop.Run(10);

        Assert.Null(GameObject.Find("MessageBox(Clone)"));
    }

    [Fact]
    public void ModuleClient_ConnectsThroughIpPortSetting()
    {
        EngineLoop.Reset();
        string config = Path.Combine(Path.GetTempPath(), "nn_config");
        Directory.CreateDirectory(config);
        // The config root is pointed at a temporary folder so that the setting's Ip_Port.txt is
        // written there, where the last assert reads it back.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        // Port 0 lets the system choose a free port, which is read back through server.Port.
        using var server = new LicenceServer(0, "HELLO", "REFUSED");
        var tcp = new GameObject("TcpClient").AddComponent<TcpClient_S>();
        var setting = new GameObject("IP_Port_Setting").AddComponent<_IP_Port_Setting_S>();
        setting.gmeTcpClient = tcp.gameObject;
        setting.InputFieldIP = Make<InputField>("IP");
        setting.InputFieldPort = Make<InputField>("Port");
        // One frame runs Start, which fills the IP field from the client's current strIP.
        EngineLoop.Run(1);
        Assert.Equal(tcp.strIP, setting.InputFieldIP.text);

        setting.InputFieldIP.text = "127.0.0.1";
        setting.InputFieldPort.text = server.Port.ToString();
        setting.OnButtonOKClick();
        // Waits until the client's iState reaches 1; the asserts then check the socket flag and
        // that no debug text was logged.
        RunUntil(() => tcp.iState == 1);

        Assert.True(tcp.bSocketConnected);
        Assert.Equal(string.Empty, Lab3D.strDebug);
        // The saved file holds the address on its first line and the port on its second.
        Assert.Equal(new[] { "127.0.0.1", server.Port.ToString() }, File.ReadAllLines(Path.Combine(config, "Ip_Port.txt")));
    }

    [Fact]
    public void AndroidClient_OpensItsIpPortDialogOnTheCanvas()
    {
        EngineLoop.Reset();
        Lab3D.strLoadingMessage = string.Empty;
        // Both fields are cleared first, so a true isMouseCtrlButton afterwards can only come from
        // the Android client.
        Lab3D.isMouseCtrlButton = false;
        var canvas = new GameObject("Canvas_Zhifa3D", typeof(RectTransform));
        var go = new GameObject("XW_Client");
        var tcp = go.AddComponent<TcpClient_S>();
        go.AddComponent<TcpClientForXWAndroid_S>();
        EngineLoop.Run(2);

        // The client places its dialog, named XW_Canvas, under the object named Canvas_Zhifa3D; it
        // is looked up there by name.
        var dialog = canvas.transform.Find("XW_Canvas");
        Assert.Equal("已打开", dialog.Find("Question").GetComponent<Text>().text);
        Assert.Equal(tcp.strPort, dialog.GetComponent<_IP_Port_Setting_S>().InputFieldPort.text);
        Assert.True(Lab3D.isMouseCtrlButton);
    }

    /// <summary>
    /// A category button: a Button with a child Text named "TextName".
    /// </summary>
    static GameObject Tab(string name)
    {
        var go = new GameObject(name, typeof(RectTransform), typeof(Button));
        new GameObject("TextName", typeof(RectTransform), typeof(Text)).transform.SetParent(go.transform);
        return go;
    }

    // The blackboard canvas with its section texts, started as the scene starts it.
    static _CanvasBlackboard_S Blackboard()
    {
        var go = new GameObject("CanvasBlackboard", typeof(RectTransform));
        // The canvas stays inactive until every field is assigned, so its Start runs during the
        // single frame below with all references in place.
        go.SetActive(false);
        var board = go.AddComponent<_CanvasBlackboard_S>();
        board.gmeNameOfShiYan = Make<Text>("Name");
        board.gmeSYMD = Make<Text>("SYMD").gameObject;
        board.gmeSYYL = Make<Text>("SYYL").gameObject;
        board.gmeSYQC = Make<Text>("SYQC").gameObject;
        board.gmeSYBZ = Make<Text>("SYBZ").gameObject;
        board.gmeSYJL = Make<Text>("SYJL").gameObject;
        board.gmeTextNote = Make<Text>("TextNote").gameObject;
        board.gmeScrollBar = Make<Scrollbar>("ScrollBar").gameObject;
        board.list_AddMouseCtrl = new System.Collections.Generic.List<GameObject>();
        go.SetActive(true);
        EngineLoop.Run(1);
        return board;
    }

    [Fact]
    public void Blackboard_ShowsNotesOfTheChosenTab()
    {
        EngineLoop.Reset();
        Lab3D.currentSceneNotesName = "XXX实验";
        var board = Blackboard();
        Text note = board.gmeTextNote.GetComponent<Text>();
        // The first section is shown at start, as its heading line followed by its text.
        Assert.Equal("实验目的\n测量小灯泡的电阻", note.text);

        board.Btn_blackboard("实验结论");

        Assert.Equal("实验结论\n灯丝电阻随温度升高而增大", note.text);
        // The chosen tab's heading turns light grey (0.85), and the other headings keep the darker
        // 0.45.
        Assert.Equal(new Color(0.85f, 0.85f, 0.85f), board.gmeSYJL.GetComponent<Text>().color);
        Assert.Equal(new Color(0.45f, 0.45f, 0.45f), board.gmeSYMD.GetComponent<Text>().color);
    }

    [Fact]
    public void Blackboard_OfAnExperimentScene_ShowsItsSections()
    {
        EngineLoop.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        // Once started, the scene component sets Lab3D.currentSceneNotesName to its own type name,
        // which the board then reads.
        new GameObject("scene").AddComponent<phy_chu_030>();
        var board = Blackboard();

        Assert.Equal("phy_chu_030", Lab3D.currentSceneNotesName);
        // The notes' texts are not in the project: each section holds only its heading.
        foreach (string tab in new[] { "实验目的", "实验原理", "实验器材", "实验步骤", "实验结论" })
        {
            board.Btn_blackboard(tab);
            Assert.Equal(tab + "\n", board.gmeTextNote.GetComponent<Text>().text);
        }
    }

    [Fact]
    public void SyncCanvas_StartsWithTheDefaultScenesNotice()
    {
        EngineLoop.Reset();
        // Emptied so that the assert shows Start choosing the default scene code "LPZTB".
        Phy_Chu_Labs.currentScene = string.Empty;
        var home = ExperimentList();

        Assert.Equal("LPZTB", Phy_Chu_Labs.currentScene);
        Assert.Equal("<color=#B26A28>实验简介</color>", home.gmeTextNote.GetComponent<Text>().text);
        home.strCurrentNoteType = "JieLun";
        // RefreshNotes rebuilds the coloured heading for whichever note type is current; JieLun
        // gives a different heading from JianJie.
        home.RefreshNotes();
        Assert.Equal("<color=#B26A28>实验记录</color>", home.gmeTextNote.GetComponent<Text>().text);
    }

    static _CanvasHomeTongBu_S ExperimentList()
    {
        Lab3D.languageStr = string.Empty;
        var go = new GameObject("CanvasHomeTongBu", typeof(RectTransform));
        go.SetActive(false);
        var home = go.AddComponent<_CanvasHomeTongBu_S>();
        home.gmePanelItems = new GameObject("PanelItems");
        home.gmeScrollbarVertical = Make<Scrollbar>("ScrollbarVertical").gameObject;
        home.gmeScrollbarHorizontal = Make<Scrollbar>("ScrollbarHorizontal").gameObject;
        home.gmePanelItemsTitle = Make<Text>("ItemsTitle");
        home.gmeContentItems = new GameObject("ContentItems", typeof(RectTransform));
        home.gmeViewPort = new GameObject("ViewPort", typeof(RectTransform));
        home.gmeTextNote = Make<Text>("TextNote").gameObject;
        // TextNote is placed inside ContentNote, and that parent is what gmeContentNote receives.
        home.gmeTextNote.transform.SetParent(new GameObject("ContentNote", typeof(RectTransform)).transform);
        home.gmeContentNote = home.gmeTextNote.transform.parent.gameObject;
        home.gmeBigLabName = Make<Text>("BigLabName").gameObject;
        home.gmeRawImageLab = Make<RawImage>("RawImageLab").gameObject;
        home.gmeArrowLeft = Tab("ArrowLeft");
        home.gmeArrowRight = Tab("ArrowRight");
        home.gmeButtonQuanBu = Tab("QuanBu");
        home.gmeButtonLiXue = Tab("LiXue");
        home.gmeButtonNengLiang = Tab("NengLiang");
        home.gmeButtonGuangXue = Tab("GuangXue");
        home.gmeButtonDianXue = Tab("DianXue");
        home.gmeButtonShengXianXiang = Tab("ShengXianXiang");
        home.scv = Make<Scrollbar>("ScrollNote");
        home.slidrValue = Make<Slider>("Progress");
        home.textValue = Make<Text>("ProgressText");
        home.SeachInput = Make<InputField>("Search");
        home.strCurrentNoteType = "JianJie";
        go.SetActive(true);
        // The three catalogue entries are written after the first frame; the category and search
        // calls that follow read them.
        EngineLoop.Run(1);
        // The catalogue's scene codes and topics are hidden strings: the test gives three labs.
        Phy_Chu_Labs.strUnityNO[0] = "phy_a"; Phy_Chu_Labs.strLabNode[0] = "grade1LiXue1";
        Phy_Chu_Labs.strUnityNO[1] = "phy_b"; Phy_Chu_Labs.strLabNode[1] = "grade1LiXue2";
        Phy_Chu_Labs.strUnityNO[2] = "phy_c"; Phy_Chu_Labs.strLabNode[2] = "grade1DianXue1";
        return home;
    }

    static string[] Shown(_CanvasHomeTongBu_S home)
    {
        // Returns the names of ContentItems' active direct children, in child order.
        return home.gmeContentItems.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
    }

    [Fact]
    public void ExperimentList_FiltersByCategoryAndSearch()
    {
        EngineLoop.Reset();
        var home = ExperimentList();

        home.OnLiXueDown();
        Assert.Equal(new[] { "phy_a", "phy_b" }, Shown(home));
        Assert.Equal("测量平均速度", home.gmeContentItems.transform.GetChild(1).GetComponentInChildren<Text>().text);

        home.OnQuanBuDown();
        // Setting the text alone does not filter; the next frame applies the search.
        home.SeachInput.text = "电流";
        EngineLoop.Run(1);
        Assert.Equal(new[] { "phy_c" }, Shown(home));
    }

    [Fact]
    public void ExperimentList_EmptySearchShowsTheWholeTopicAgain()
    {
        EngineLoop.Reset();
        var home = ExperimentList();
        home.OnLiXueDown();
        home.SeachInput.text = "速度";
        EngineLoop.Run(1);
        Assert.Equal(new[] { "phy_b" }, Shown(home));

        home.SeachInput.text = string.Empty;
        // With the search emptied, two frames pass before the list again shows the whole chosen
        // topic.
        EngineLoop.Run(2);

        Assert.Equal(new[] { "phy_a", "phy_b" }, Shown(home));
    }

    [Fact]
    public void DiscoveryNotes_KeptInLabFile()
    {
        var notes = new DiscoveryNotes();
        notes.Init();
        notes.strTitle = "发现";
        notes.strText2 = "电流处处相等";
        notes.strText2_Notes = "三次测量";
        notes.isShowLine = true;
        var file = new MemoryStream();
        notes.Save(new BinaryWriter(file));

        var loaded = new DiscoveryNotes();
        // The stream is rewound so that Load reads the fields back in the order Save wrote them.
        file.Position = 0;
        loaded.Load(new BinaryReader(file));

        Assert.Equal(("发现", "电流处处相等", "三次测量", true), (loaded.strTitle, loaded.strText2, loaded.strText2_Notes, loaded.isShowLine));
    }

    /// <summary>
    /// An empty component, used only to host coroutines.
    /// </summary>
    class Host : MonoBehaviour { }

    [Fact]
    public void WebClient_PostsAesPayloadWithToken()
    {
        EngineLoop.Reset();
        using var server = new LabWebServer("{\"msg\":\"ok\",\"code\":0}");
        var host = new GameObject("WebGL").AddComponent<Host>();
        // A 32-character key and a 16-character IV, used both to build the payload and to decrypt
        // what the server received.
        string key = "0123456789abcdef0123456789abcdef", iv = "fedcba9876543210";
        string payload = WebGL_JD.EncryptHelper.AESEncrypt("{\"userID\":1,\"syID\":60}", key, iv);
        string ret = null;

        host.StartCoroutine(new WebGL_JD.HttpTool().PostWebData(server.Url, "T0KEN", payload, s => ret = s));
        RunUntil(() => ret != null);

        Assert.Equal("{\"msg\":\"ok\",\"code\":0}", ret);
        string sent = server.Requests.Single();
        // The server records each request as its method, its Authorization value and its body,
        // separated by spaces.
        Assert.StartsWith("POST Bearer T0KEN ", sent);
        Assert.Equal("{\"userID\":1,\"syID\":60}", WebGL_JD.EncryptHelper.AESDecrypt(sent.Substring("POST Bearer T0KEN ".Length), key, iv));
    }

    [Fact]
    public void WebClient_ServerDown_AnswersFalse()
    {
        EngineLoop.Reset();
        string url;
        // The server is disposed straight away, so the URL points at a closed port.
        using (var server = new LabWebServer("")) url = server.Url;
        var host = new GameObject("WebGL").AddComponent<Host>();
        string ret = null;

        host.StartCoroutine(new WebGL_JD.HttpTool().PostWebData(url, "T0KEN", "{}", s => ret = s));
        RunUntil(() => ret != null);

        // A failed POST hands its callback the string "false", and a failed GET does the same.
        Assert.Equal("false", ret);
        ret = null;
        host.StartCoroutine(new WebGL_JD.HttpTool().GetWebData(url, "T0KEN", s => ret = s));
        RunUntil(() => ret != null);
        Assert.Equal("false", ret);
    }

    static GameObject Item(string name)
    {
        // A 3D text line with its renderer, the form each discovery-board text takes.
        return new GameObject(name, typeof(TextMesh), typeof(MeshRenderer));
    }

    [Fact]
    public void DiscoveryBoard_WrittenThenCleared()
    {
        EngineLoop.Reset();
        var go = new GameObject("Discovery");
        // Inactive until every field and the shared notes are set, so Start sees the filled notes.
        go.SetActive(false);
        var board = go.AddComponent<_PlaneBlackboard_Discovery_S>();
        board.gme3DTextNameOfShiYan = Item("Title");
        board.gmeText1 = Item("Text1"); board.gmeText2 = Item("Text2"); board.gmeText3 = Item("Text3");
        board.gmeText4 = Item("Text4"); board.gmeText5 = Item("Text5"); board.gmeText6 = Item("Text6");
        board.gmeTextNote = Make<Text>("TextNote").gameObject;
        board.gmeShowLine = new GameObject("ShowLine");
        board.gmeScrollView = new GameObject("ScrollView", typeof(RectTransform));
        // Init resets the shared notes; only the title, the second text and its note are filled,
        // so the first text line should end up hidden.
        ElectricsCommon.discoveryNotes.Init();
        ElectricsCommon.discoveryNotes.strTitle = "串联电路";
        ElectricsCommon.discoveryNotes.strText2 = "电流处处相等";
        ElectricsCommon.discoveryNotes.strText2_Notes = "三次测量都是0.3A";
        go.SetActive(true);
        EngineLoop.Run(3);

        Assert.Equal("串联电路", board.gme3DTextNameOfShiYan.GetComponent<TextMesh>().text);
        Assert.False(board.gmeText1.activeSelf);
        Assert.Equal("电流处处相等", board.gmeText2.GetComponent<TextMesh>().text);
        Assert.Equal("三次测量都是0.3A", board.gmeTextNote.GetComponent<Text>().text);

        ElectricsCommon.discoveryNotes.Init();
        // Both refreshes are called directly after the notes are emptied: the second line hides
        // and the note shows its "No notes" placeholder.
        board.Refresh();
        board.RefreshSub();

        Assert.False(board.gmeText2.activeSelf);
        Assert.Equal("No notes", board.gmeTextNote.GetComponent<Text>().text);
    }
}
