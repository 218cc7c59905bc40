/*
 * Runs group-b experiment scene scripts inside a simulated engine loop and checks what they
 * visibly do. Each test builds the GameObjects a script expects, usually through Make, which fills
 * its public object fields with fresh named objects while the host is still inactive. It then
 * steps EngineLoop.Run frame by frame, calls the script's button handlers, sends it trigger or
 * mouse messages, or sets Input and Lab3D state. The constructor resets EngineLoop and the shared
 * statics in Lab3D and CameraMain_S, and routes Console.Error into a log. Dispose fails the test
 * if that log holds an exception, unless Stopped has already matched and cleared it.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Experiment scenes of group b: each test makes the objects a scene script looks up, adds the
// script, runs frames of 0.02 s and drives the script's own handlers or the input.
public class ExperimentsBTests : System.IDisposable
{
    /// <summary>
    /// Collects everything written to Console.Error during one test, where the engine's exception
    /// reports land, so Dispose can scan it.
    /// </summary>
    readonly System.IO.StringWriter log = new System.IO.StringWriter();
    /// <summary>
    /// The error writer in place before the test; Dispose puts it back so the redirection does not
    /// leak into later tests.
    /// </summary>
    readonly System.IO.TextWriter stderr = System.Console.Error;
    // Start and the frames run through: the engine logged no exception.
    public void Dispose() { System.Console.SetError(stderr); Assert.False(log.ToString().Contains("Exception:"), log.ToString()); }

    // A callback that the code makes throw: the log names it, and is cleared.
    void Stopped(string at) { Assert.Contains(" at " + at, log.ToString()); log.GetStringBuilder().Clear(); }

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one. The statics below
    /// are shared by every scene script and would otherwise carry objects, mouse state or VR flags
    /// over from the previous test.
    /// </summary>
    public ExperimentsBTests()
    {
        // Redirected before any engine call, so an error thrown even by the first Awake is
        // captured.
        System.Console.SetError(log);
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        Lab3D.mouseState = 0;
        CameraMain_S.IsChange = CameraMain_S.IsVR = false;
    }

    // Adds T to a new object after filling each of its unset public GameObject/Transform/component
    // fields with a new object of the field's name, as the scene would.
    static T Make<T>(string name = null, System.Action<T> setup = null) where T : MonoBehaviour
    {
        // The object defaults to the script's type name, which is the name a scene searching for
        // itself would find.
        var go = new GameObject(name ?? typeof(T).Name);
        // Adding a component to an inactive object holds back Awake and OnEnable, so the script
        // first sees its fields only after Fill and setup have run.
        go.SetActive(false);
        T script = go.AddComponent<T>();
        Fill(script);
        // Runs after Fill so it can replace or adjust the generated objects, as the phy_chu_057
        // and phy_chu_112 tests do.
        setup?.Invoke(script);
        // Activation runs Awake and OnEnable; Start still waits for the first EngineLoop frame.
        go.SetActive(true);
        return script;
    }

    static void Fill(Component script)
    {
        // Only public instance fields are filled. Private fields keep their defaults and are set
        // by reflection where a test needs them, as ReLiang does.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields the script set itself, or the caller set, are kept. Unity's equality operator
            // makes a destroyed object compare equal to null, so such a field is filled again.
            if (f.GetValue(script) is Object o && o != null) continue;
            // Each new object is named after its field, so lookups by name find it; a field
            // shuizhu yields an object called shuizhu. Abstract component types are skipped
            // because AddComponent needs a concrete type. Lists, arrays, materials and plain
            // values are left for the test to set.
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
            else if (f.FieldType == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
        }
    }

    /// <summary>
    /// A camera whose object carries the name a scene script searches for. Tests that rely on
    /// Camera.main also tag it MainCamera.
    /// </summary>
    static Camera Cam(string name) { return new GameObject(name, typeof(Camera)).GetComponent<Camera>(); }

    /// <summary>
    /// Registers an iTween path under the given name with the listed nodes, for scenes that move
    /// objects along named paths.
    /// </summary>
    static void Path(string name, params Vector3[] nodes)
    {
        var go = new GameObject(name);
        // Kept inactive until the name and nodes are set, so the component's enable-time code sees
        // the final values and not defaults.
        go.SetActive(false);
        var p = go.AddComponent<iTweenPath>();
        p.pathName = name;
        p.nodes = new List<Vector3>(nodes);
        go.SetActive(true);
    }

    /// <summary>
    /// Gives an object a MeshRenderer so renderer and material lookups find one; returned so the
    /// test can read the material later.
    /// </summary>
    static Renderer Rend(Component c) { return c.gameObject.AddComponent<MeshRenderer>(); }

    /// <summary>
    /// Ten frames are 0.2 s, enough for the stir to show the water column and retag shuidan
    /// butouMing. Another 300 frames bring the total to 6.2 s, just past the six-second mark. By
    /// then the vessels must be hidden and the tag back to butou.
    /// </summary>
    [Fact]
    public void LongLiuSuanDeXiShi_StirShowsVesselsThenHidesThemAfterSixSeconds()
    {
        var s = Make<longliusuandexishi>();
        // Starts hidden, so the check after buttonclick proves the script turned it on.
        s.shuizhu.SetActive(false);
        s.buttonclick();
        EngineLoop.Run(10);
        Assert.True(s.shuizhu.activeSelf);
        Assert.Equal("butouMing", s.shuidan.tag);
        EngineLoop.Run(300);
        Assert.False(s.shuizhu.activeSelf);
        Assert.False(s.jiqiping.activeSelf);
        Assert.Equal("butou", s.shuidan.tag);
    }

    /// <summary>
    /// At speed 1, five frames (0.1 s) must carry the arrow past x 0.05. Three frames later it must
    /// be back at its start x of -0.15, meaning it reached the end and began again.
    /// </summary>
    [Fact]
    public void Phy_chu_103_ArrowRunsToTheEndAndStartsAgain()
    {
        var s = Make<phy_chu_103_JianTouMove>();
        s.speed = 1f;
        EngineLoop.Run(5);
        Assert.True(s.transform.localPosition.x > 0.05f);
        EngineLoop.Run(3);
        Assert.Equal(-0.15f, s.transform.localPosition.x, 3);
    }

    /// <summary>
    /// labObjs gets one null entry before Again, so the test can see the list emptied. After one
    /// frame the scene script itself must be gone, which Unity's null comparison on s shows.
    /// </summary>
    [Fact]
    public void Phy_chu_036_AgainClearsObjectsAndReloadsTheScene()
    {
        var s = Make<phy_chu_036>();
        Lab3D.labObjs.Add(null);
        s.Again();
        EngineLoop.Run(1);
        Assert.Empty(Lab3D.labObjs);
        Assert.True(s == null);
    }

    /// <summary>
    /// The camera named cameraZhong exists before the script so Start can find it. After one frame
    /// it must sit at the shared start pose (0, 0.45, -0.8).
    /// </summary>
    [Fact]
    public void Phy_chu_010_StartSetsTheSceneAndItsCamera()
    {
        Camera cam = Cam("cameraZhong");
        Make<phy_chu_010>();
        EngineLoop.Run(1);
        Assert.Equal("phy_chu_010", Lab3D.currentSceneName);
        Assert.Equal(new Vector3(0, 0.45f, -0.8f), cam.transform.position);
    }

    /// <summary>
    /// Holding J for one frame must raise the Left_C camera's depth to 1 and end the EyeCamera
    /// label with that depth. A MeshRenderer on the script's own object is provided alongside.
    /// </summary>
    [Fact]
    public void MC_KeysRaiseTheLeftCameraDepthAndShowIt()
    {
        Camera cam = Cam("Left_C");
        var s = Make<mC>();
        s.gameObject.AddComponent<MeshRenderer>();
        Input.SetKey(KeyCode.J, true);
        EngineLoop.Run(1);
        Assert.Equal(1f, cam.depth);
        Assert.EndsWith("1", s.EyeCamera.text);
    }

    /// <summary>
    /// After dijia, 60 frames (1.2 s) must show the dropper and spawn an xiaoguo prefab, found by
    /// its (Clone) name. After another 100 frames the dropper is hidden again.
    /// </summary>
    [Fact]
    public void PingHong_DropShowsDropperSpreadsAndHidesTheDropper()
    {
        var s = Make<pinghongzaisuizhongkuosan>();
        s.rongye.AddComponent<MeshRenderer>();
        s.diguan.SetActive(false);
        s.dijia();
        EngineLoop.Run(60);
        Assert.True(s.diguan.activeSelf);
        Assert.NotNull(GameObject.Find("xiaoguo(Clone)"));
        EngineLoop.Run(100);
        Assert.False(s.diguan.activeSelf);
    }

    /// <summary>
    /// The bulb must stay off after liusuan until the test resets kaiguan to identity rotation.
    /// zhengliushui then changes the liquid, and even with the switch closed the bulb must go dark.
    /// </summary>
    [Fact]
    public void RongYeDaoDianXing_AcidLightsTheBulbOnlyWithTheSwitchClosed()
    {
        var s = Make<rongyededaodianxing>();
        Rend(s.biaoqian);
        EngineLoop.Run(1);
        s.liusuan();
        EngineLoop.Run(1);
        Assert.False(s.deng.enabled);
        // The test closes the switch by resetting its rotation; the script must read it on the
        // next frame.
        s.kaiguan.rotation = Quaternion.identity;
        EngineLoop.Run(1);
        Assert.True(s.deng.enabled);
        // Same reference: the label's shared material must be the script's own matH2SO4 instance.
        Assert.Same(s.matH2SO4, s.biaoqian.GetComponent<Renderer>().sharedMaterial);
        s.zhengliushui();
        s.kaiguan.rotation = Quaternion.identity;
        EngineLoop.Run(1);
        Assert.False(s.deng.enabled);
    }

    /// <summary>
    /// jiashui runs for 100 frames (2 s) until the liquid shader's _LUIStrength reaches -0.007.
    /// jiayan must show the sugar at once. After 250 frames (5 s) the spoon is hidden and the sugar
    /// scaled to zero, so the first spoonful has dissolved.
    /// </summary>
    [Fact]
    public void LvHuaNa_WaterThenSaltDissolvesTheFirstSpoonful()
    {
        var s = Make<lvhuanazaishuizhongderongjie>();
        Rend(s.yeti);
        Path("lubo", Vector3.zero, Vector3.one * 0.01f);
        EngineLoop.Run(1);
        s.jiashui();
        EngineLoop.Run(100);
        Assert.Equal(-0.007f, s.yeti.GetComponent<Renderer>().material.GetFloat("_LUIStrength"), 4);
        s.jiayan();
        Assert.True(s.tang.activeSelf);
        EngineLoop.Run(250);
        Assert.False(s.yaoshao.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, s.tang.transform.localScale);
    }

    /// <summary>
    /// With slider max 30 and value 20, SliderOnValueChange must set the piece's dynamic friction
    /// to 0.02. buttonClick starts the board turning, and after 30 frames it has passed 5 degrees
    /// about y. A trigger from an object tagged qizi must clear zhu, snap the rotation back to
    /// identity and, by the next frame, give the piece a positive x velocity.
    /// </summary>
    [Fact]
    public void GuanXing_BoardTurnsToFiftyDegreesAndKnocksThePieceOut()
    {
        Cam("Chu_063");
        var s = Make<shangmiandeqizihuizhenyangyundong>();
        s.phyMatQiZi = new PhysicMaterial();
        s.sd.maxValue = 30;
        s.sd.value = 20;
        s.SliderOnValueChange();
        Assert.Equal(0.02f, s.phyMatQiZi.dynamicFriction);
        s.buttonClick();
        EngineLoop.Run(30);
        Assert.True(s.transform.eulerAngles.y > 5);
        // Gravity is off, so the x velocity measured comes only from what the script applies.
        var qizi = new GameObject("qizi", typeof(BoxCollider), typeof(Rigidbody)) { tag = "qizi" };
        qizi.GetComponent<Rigidbody>().useGravity = false;
        s.SendMessage("OnTriggerEnter", qizi.GetComponent<Collider>());
        Assert.False(s.zhu);
        Assert.Equal(Quaternion.identity, s.transform.rotation);
        EngineLoop.Run(1);
        Assert.True(qizi.GetComponent<Rigidbody>().velocity.x > 0);
    }

    /// <summary>
    /// Times are cumulative after kaishi. At 60 frames (1.2 s) NaCo3 shows, and at 130 (2.6 s) HCl
    /// shows. At 200 (4 s) HCl is hidden, the bubbles show and the liquid's _Height is -0.025. At
    /// 250 (5 s) flame huomiao1 is out.
    /// </summary>
    [Fact]
    public void MeiHuo_LiquidRisesAcidThenBubblesAndTheFlameGoesOut()
    {
        var s = Make<meihuodeyuanli>();
        Rend(s.rongye);
        // Three paths a1 to a3, each a single unit step upward from the origin.
        Path("a1", Vector3.zero, Vector3.up); Path("a2", Vector3.zero, Vector3.up); Path("a3", Vector3.zero, Vector3.up);
        s.huomiao1.startSize = 0.08f;
        // Hidden first, so each later activeSelf check proves the script turned them on.
        s.HCl.SetActive(false); s.qipao.SetActive(false); s.NaCo3.SetActive(false);
        EngineLoop.Run(1);
        s.kaishi();
        EngineLoop.Run(60);
        Assert.True(s.NaCo3.activeSelf);
        EngineLoop.Run(70);
        Assert.True(s.HCl.activeSelf);
        EngineLoop.Run(70);
        Assert.False(s.HCl.activeSelf);
        Assert.True(s.qipao.activeSelf);
        Assert.Equal(-0.025f, s.rongye.GetComponent<Renderer>().material.GetFloat("_Height"));
        EngineLoop.Run(50);
        Assert.False(s.huomiao1.gameObject.activeSelf);
    }

    /// <summary>
    /// A collider and rigidbody of the given mass at a position, with gravity off so any velocity
    /// seen after a frame comes from the script.
    /// </summary>
    static Rigidbody Body(string name, float mass, Vector3 at)
    {
        var go = new GameObject(name, typeof(BoxCollider), typeof(Rigidbody));
        go.transform.position = at;
        var rb = go.GetComponent<Rigidbody>();
        rb.mass = mass;
        rb.useGravity = false;
        return rb;
    }

    /// <summary>
    /// A 0.5 mass block entering at (-0.1, -0.1, 0), below the surface, must join labObjs, get drag
    /// 10 and move upward. Moving it to (0.1, 0, 0) must remove it from labObjs again.
    /// </summary>
    [Fact]
    public void FuLi083_LightBodyUnderWaterIsPushedUp()
    {
        var s = Make<phy_chu_083_fuli>();
        EngineLoop.Run(1);
        Rigidbody rb = Body("mukuai", 0.5f, new Vector3(-0.1f, -0.1f, 0));
        s.SendMessage("OnTriggerEnter", rb.GetComponent<Collider>());
        EngineLoop.Run(1);
        Assert.Single(Lab3D.labObjs);
        Assert.Equal(10f, rb.drag);
        Assert.True(rb.velocity.y > 0);
        rb.transform.position = new Vector3(0.1f, 0, 0);
        EngineLoop.Run(1);
        Assert.Empty(Lab3D.labObjs);
    }

    /// <summary>
    /// A 2 mass block entering the same way gets drag 30 and no vertical velocity after one frame.
    /// Unlike the 0.5 block of FuLi083, it is not pushed up.
    /// </summary>
    [Fact]
    public void FuLi084_HeavyBodySinksSlowlyUnderDrag()
    {
        var s = Make<phy_chu_084_fuli>();
        EngineLoop.Run(1);
        Rigidbody rb = Body("tiekuai", 2f, new Vector3(-0.1f, -0.1f, 0));
        s.SendMessage("OnTriggerEnter", rb.GetComponent<Collider>());
        EngineLoop.Run(1);
        Assert.Equal(30f, rb.drag);
        Assert.Equal(0f, rb.velocity.y);
    }

    /// <summary>
    /// jiayan10g before any water must leave the spoon hidden. jia90ml fills for 100 frames (2 s)
    /// to _HighPart -0.008475 and tags the beaker backpi. One frame after the tag is changed to
    /// nullpi, liangtong1 is hidden. A second jiayan10g now shows the spoon, 70 frames later the
    /// rod appears, and 150 after that the salt yan1 is scaled to zero and the rod is gone.
    /// </summary>
    [Fact]
    public void PeiZhiNaCl_SaltWaitsForTheWaterThenDissolvesWithTheRod()
    {
        var s = Make<peizhi2zhongzhiliangfenshubutongdenacl>();
        s.shui1.AddComponent<MeshRenderer>(); s.shui2.AddComponent<MeshRenderer>();
        Path("path101", Vector3.zero, Vector3.up);
        s.yaoshi1.SetActive(false); s.bolibang1.SetActive(false);
        EngineLoop.Run(1);
        s.jiayan10g();
        Assert.False(s.yaoshi1.activeSelf);
        s.jia90ml();
        EngineLoop.Run(100);
        Assert.Equal(-0.008475f, s.shui1.GetComponent<Renderer>().material.GetFloat("_HighPart"));
        Assert.Equal("backpi", s.shaobeishui1.tag);
        // Changed here, so the script's next frame sees nullpi on the beaker.
        s.shaobeishui1.tag = "nullpi";
        EngineLoop.Run(1);
        Assert.False(s.liangtong1.activeSelf);
        s.jiayan10g();
        Assert.True(s.yaoshi1.activeSelf);
        EngineLoop.Run(70);
        Assert.False(s.yaoshi1.activeSelf);
        Assert.True(s.bolibang1.activeSelf);
        EngineLoop.Run(150);
        Assert.Equal(Vector3.zero, s.yan1.transform.localScale);
        Assert.False(s.bolibang1.activeSelf);
    }

    /// <summary>
    /// Acid first: 110 frames (2.2 s) of quyansuan must not show the lime-water particles. After
    /// qufenmo and 400 frames (8 s), the powder is in the tube and spoon yaoshi is back at (0.3,
    /// 0.1, 0). A second quyansuan then shows the particles and raises _HeightMap above 0.
    /// </summary>
    [Fact]
    public void Na2CO3HCl_AcidOnlyAfterThePowderThenLimeWaterRises()
    {
        var s = Make<na2co3hclfanying>();
        Rend(s.shihuishui);
        // Path names carry a scene prefix and a slash, exactly as written here.
        foreach (string p in new[] { "chengqingshihuishuitianjiafentairongye/dgfengtai2", "chengqingshihuishuitianjiafentairongye/dgshihuishui2",
            "na2co3hclfanying/gaizi3", "na2co3hclfanying/dgfengtai4", "na2co3hclfanying/dgfengtai5" })
            Path(p, Vector3.zero, Vector3.up);
        s.psshihuishui.gameObject.SetActive(false);
        s.yaoshi.transform.position = new Vector3(0.3f, 0.1f, 0);
        EngineLoop.Run(1);
        s.quyansuan();
        EngineLoop.Run(110);
        Assert.False(s.psshihuishui.gameObject.activeSelf);
        s.qufenmo();
        EngineLoop.Run(400);
        Assert.True(s.shiguanfenmo.activeSelf);
        Assert.Equal(new Vector3(0.3f, 0.1f, 0), s.yaoshi.transform.position);
        s.quyansuan();
        EngineLoop.Run(110);
        Assert.True(s.psshihuishui.gameObject.activeSelf);
        Assert.True(s.shihuishui.GetComponent<Renderer>().material.GetFloat("_HeightMap") > 0);
    }

    /// <summary>
    /// xiao must set the lead block flashing and hide the cut button at once. Fifty-five frames
    /// (1.1 s) later the knife xiaodaoleft is destroyed. ShowViewClick shows the description panel
    /// and changes the button text.
    /// </summary>
    [Fact]
    public void Phy_chu_076_CutShowsKnivesThenRemovesThem()
    {
        // The lead block's own script is not part of this job: it stays off.
        var s = Make<phy_chu_076>(null, x => x.gz.enabled = false);
        EngineLoop.Run(1);
        s.xiao();
        Assert.True(s.gz.isFlash);
        Assert.False(s.XiaoBtn.activeSelf);
        EngineLoop.Run(55);
        Assert.True(s.xiaodaoleft == null);
        s.ShowViewClick();
        Assert.True(s.view.activeSelf);
        Assert.Equal("隐藏说明", s.text.text);
    }

    /// <summary>
    /// Upper bottle PZShang starts at (0.01, 0.09, 0.02), and one frame must snap it onto downPing
    /// as its parent and set IsBegin. Moving partition GeBan to x 0.1 then pulls it out. Over 30
    /// frames the inner shader's _ALBehind must fall below its 0.5 start and the microscopic
    /// picture appear. OnClickWeiGuanButton then hides the outer bottle's renderer.
    /// </summary>
    [Fact]
    public void QiTiKuoSan_TopBottleSnapsOnAndPullingThePartitionStartsTheMixing()
    {
        Cam("313学习了解其他牙钻NEW");
        var s = Make<qitikuosandeshiyan>();
        foreach (GameObject g in new[] { s.pingZi, s.pingZiDi, s.PingZiNeiDan }) g.AddComponent<MeshRenderer>();
        foreach (GameObject g in new[] { s.PZShang, s.GeBan, s.downPing.gameObject }) g.AddComponent<BoxCollider>();
        // The button label is given a parent named BtnWeiGuan.
        s.weiGuanButtonText.transform.SetParent(new GameObject("BtnWeiGuan").transform);
        s.weiGuanShiYiTuTra.gameObject.SetActive(false);
        s.speed = 1;
        s.PingZiNeiDan.GetComponent<Renderer>().material.SetFloat("_ALBehind", 0.5f);
        s.PZShang.transform.position = new Vector3(0.01f, 0.09f, 0.02f);
        EngineLoop.Run(1);
        Assert.True(s.IsBegin);
        Assert.Same(s.downPing, s.PZShang.transform.parent);
        s.GeBan.transform.position = new Vector3(0.1f, 0, 0);
        EngineLoop.Run(30);
        Assert.True(s.PingZiNeiDan.GetComponent<Renderer>().material.GetFloat("_ALBehind") < 0.5f);
        Assert.True(s.weiGuanShiYiTuTra.gameObject.activeSelf);
        s.OnClickWeiGuanButton();
        Assert.False(s.pingZi.GetComponent<MeshRenderer>().enabled);
    }

    /// <summary>
    /// The camera sits at z -1 and is tagged MainCamera, so Camera.main serves the click toward the
    /// valve's BoxCollider at the origin. Holding the left button at (640, 400) for two frames must
    /// clear Iskai. The 3D text must then show the strLanguage4 string.
    /// </summary>
    [Fact]
    public void Phy_chu_058_ClickingTheValveClosesIt()
    {
        var cam = Cam("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -1);
        var s = Make<phy_chu_058_Kai>();
        s.Text3D.AddComponent<TextMesh>();
        s.gameObject.AddComponent<BoxCollider>();
        // Set in advance, so the closed label has a known value to compare.
        dianciboshizhenyangchuanbode.strLanguage4 = "guan";
        EngineLoop.Run(1);
        Assert.True(phy_chu_058_Kai.Iskai);
        Input.mousePosition = new Vector3(640, 400, 0);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(2);
        Assert.False(phy_chu_058_Kai.Iskai);
        Assert.Equal("guan", s.Text3D.GetComponent<TextMesh>().text);
    }

    /// <summary>
    /// The mirror box spans x 0.9 to 1.1. The expected z scale of 9 is ten times the 0.9 distance
    /// to its near face. Once the mirror is destroyed, the beam returns to a z scale of 30.
    /// </summary>
    [Fact]
    public void Phy_chu_023_BeamStretchesToTheMirrorItHits()
    {
        var s = Make<phy_chu_023_line>();
        var mirror = new GameObject("jingzi", typeof(BoxCollider));
        mirror.transform.position = new Vector3(1f, 0, 0);
        mirror.transform.localScale = new Vector3(0.2f, 1, 1);
        EngineLoop.Run(1);
        Assert.Equal(9f, s.transform.localScale.z, 3);
        Object.DestroyImmediate(mirror);
        EngineLoop.Run(1);
        Assert.Equal(30f, s.transform.localScale.z);
    }

    /// <summary>
    /// Electrodes NP and SP both sit at x -1, so a pull toward either must leave the ball with a
    /// negative x velocity after one frame. OnTriggerStay is sent directly, with the ball tagged
    /// Respawn.
    /// </summary>
    [Fact]
    public void Scn_xiao_010_ChargedBallIsPulledTowardBothElectrodes()
    {
        var s = Make<scn_xiao_010>();
        s.strength = 1;
        s.NP.transform.position = new Vector3(-1, 0, 0);
        s.SP.transform.position = new Vector3(-1, 0.1f, 0);
        Rigidbody ball = Body("qiu", 1f, Vector3.zero);
        ball.tag = "Respawn";
        s.SendMessage("OnTriggerStay", ball.GetComponent<Collider>());
        EngineLoop.Run(1);
        Assert.True(ball.velocity.x < 0);
    }

    /// <summary>
    /// Vector comparison within 1e-4 units that prints the actual vector on failure. Positions
    /// built up over many frames rarely match exactly.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-4f, actual.ToString()); }

    /// <summary>
    /// A BoxCollider object with a chosen name and tag, used as the other party in trigger
    /// messages.
    /// </summary>
    static Collider Col(string name, string tag = "Untagged")
    {
        var go = new GameObject(name, typeof(BoxCollider)) { tag = tag };
        return go.GetComponent<Collider>();
    }

    /// <summary>
    /// With sd at 0.8 and scrbar at 1, two frames must start the audio and scale the paper cone's y
    /// between 1.1 and 1.2. Setting scrbar to 0 stops the sound and returns the cone to scale 1.
    /// The clip has 441000 samples so it does not end during the test.
    /// </summary>
    [Fact]
    public void Phy_chu_002_SpeakerSwitchPlaysAndThePaperConePulses()
    {
        var s = Make<phy_chu_002_xiaoren>();
        s.gameObject.AddComponent<Rigidbody>();
        s.ads.clip = new AudioClip { samples = 441000 };
        s.sd.value = 0.8f;
        s.scrbar.value = 1;
        EngineLoop.Run(2);
        Assert.True(s.ads.isPlaying);
        Assert.InRange(s.YXMian.transform.localScale.y, 1.1f, 1.2f);
        s.scrbar.value = 0;
        EngineLoop.Run(1);
        Assert.False(s.ads.isPlaying);
        Assert.Equal(1f, s.YXMian.transform.localScale.y);
    }

    /// <summary>
    /// The piece starts at 90 degrees about z. A hand tagged shou inside, with mouseState 1 held
    /// for three frames, must turn it to 90 about y, and holding longer must not turn it further.
    /// After release, OnMouseDown must take y back to 0.
    /// </summary>
    [Fact]
    public void Phychu006_HandInsideAndAPressTurnsThePieceOnce()
    {
        var s = Make<phychu006_b1>();
        s.transform.rotation = Quaternion.Euler(0, 0, 90);
        s.SendMessage("OnTriggerStay", Col("shou", "shou"));
        Lab3D.mouseState = 1;
        EngineLoop.Run(3);
        Assert.Equal(90f, s.transform.eulerAngles.y, 2);
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        s.SendMessage("OnMouseDown");
        Assert.Equal(0f, s.transform.eulerAngles.y, 2);
    }

    /// <summary>
    /// Clicking the switch named zhadao24 flips the static bijiao15wji100wdengpao.f24 from false to
    /// true. A hand tagged 31732 entering the switch, and an untagged hand entering the counter,
    /// must flip f24 back within 15 frames. The counter must then read 1.
    /// </summary>
    [Fact]
    public void Phy_chu_041_KnifeSwitchTogglesTheBulbOnClickAndAfterAHandEnters()
    {
        var s = Make<phy_chu_041_zhadao>("zhadao24");
        var counter = Make<phy_chu_041>();
        // Static, so it is reset here to make the first flip measurable.
        bijiao15wji100wdengpao.f24 = false;
        s.SendMessage("OnMouseUp");
        Assert.True(bijiao15wji100wdengpao.f24);
        EngineLoop.Run(1);
        s.SendMessage("OnTriggerEnter", Col("hand", "31732"));
        counter.SendMessage("OnTriggerEnter", Col("hand"));
        EngineLoop.Run(15);
        Assert.False(bijiao15wji100wdengpao.f24);
        Assert.Equal(1, counter.i);
    }

    /// <summary>
    /// zhuangru moves jiantou 0.02 right by frame 10 and 0.02 left of its start by frame 30, a
    /// swing of 0.04. By frame 60, bailing2 must sit at the end of the xinhaopian path, (0.1, 0.2,
    /// 0).
    /// </summary>
    [Fact]
    public void RanShaoTiaoJian_LoadingMovesTheWhitePhosphorusAlongItsPath()
    {
        var s = Make<ranshaotiaojian>();
        Path("xinhaopian", Vector3.zero, new Vector3(0.1f, 0.2f, 0));
        // Start position saved before zhuangru so both offsets are measured from it.
        Vector3 arrow = s.jiantou.position;
        s.zhuangru();
        EngineLoop.Run(10);
        Assert.Equal(arrow.x + 0.02f, s.jiantou.position.x, 3);
        EngineLoop.Run(20);
        Assert.Equal(arrow.x - 0.02f, s.jiantou.position.x, 3);
        EngineLoop.Run(30);
        Near(new Vector3(0.1f, 0.2f, 0), s.bailing2.transform.position);
    }

    /// <summary>
    /// jrmt before any ink must leave charcoal mutan1 at the origin for 60 frames. djhms shows the
    /// dropper; 110 frames later it is hidden and the liquid has m2's red. A second jrmt then runs
    /// 600 frames (12 s) until mutan3 sits at the end of Path1, 0.1 below the origin, and the
    /// liquid is back to m1's white.
    /// </summary>
    [Fact]
    public void MuTan_CharcoalWaitsForTheInkThenDropsInAndTheColourReturns()
    {
        var s = Make<mutandexifuxing>();
        Rend(s.ry);
        s.m1 = new Material(Shader.Find("Standard")) { color = Color.white };
        s.m2 = new Material(Shader.Find("Standard")) { color = Color.red };
        Path("Path1", Vector3.zero, Vector3.down * 0.1f);
        EngineLoop.Run(1);
        s.jrmt();
        EngineLoop.Run(60);
        Assert.Equal(Vector3.zero, s.mutan1.transform.position);
        s.djhms();
        Assert.True(s.diguan.activeSelf);
        EngineLoop.Run(110);
        Assert.False(s.diguan.activeSelf);
        Assert.Equal(Color.red, s.ry.GetComponent<Renderer>().material.color);
        s.jrmt();
        EngineLoop.Run(600);
        Near(Vector3.down * 0.1f, s.mutan3.transform.position);
        Assert.Equal(Color.white, s.ry.GetComponent<Renderer>().material.color);
    }

    /// <summary>
    /// While the flame burns, the bubble rate must rise above its initial 30 within two frames. The
    /// cap's trigger with huo_A1:huo must clear the static ishot at once and retag the cap
    /// Grabbable. After 400 frames (8 s) the flame has stopped, the cap rests at (-0.247, 0.1145,
    /// 0) and the bubble rate is 0.
    /// </summary>
    [Fact]
    public void Phy_chu_001_CapOverTheFlamePutsItOutAndTheBubblesDie()
    {
        var b1 = Make<phy_chu_001_b1>();
        b1.gameObject.AddComponent<TCControler>();
        b1.qipao.emissionRate = 30;
        var ui = Make<phy_chu_001_UI>();
        ui.gameObject.AddComponent<BoxCollider>();
        ui.huomiao.Play();
        EngineLoop.Run(2);
        Assert.True(b1.qipao.emissionRate > 30);
        ui.SendMessage("OnTriggerEnter", Col("huo_A1:huo"));
        Assert.False(phy_chu_001_b1.ishot);
        Assert.Equal("Grabbable", ui.tag);
        EngineLoop.Run(400);
        Assert.False(ui.huomiao.isPlaying);
        Assert.Equal(new Vector3(-0.247f, 0.1145f, 0), ui.gmeDengGai.transform.position);
        Assert.Equal(0f, b1.qipao.emissionRate);
    }

    /// <summary>
    /// Each row gives the camera object a scene searches for and the scene name it must set;
    /// phy_chu_045_S sets scc_phy_chu_045. The script is added to an active object, so Awake runs
    /// before Fill. Start only runs on the first frame, when every field is filled. The camera must
    /// end at the shared start pose (0, 0.45, -0.8).
    /// </summary>
    [Theory]
    [InlineData(typeof(phy_chu_011), "cameraZhong", "phy_chu_011")]
    [InlineData(typeof(phy_chu_030), "Main Camera", "phy_chu_030")]
    [InlineData(typeof(phy_chu_045_S), "UnityMainCamera", "scc_phy_chu_045")]
    [InlineData(typeof(phy_chu_051_GCDCJDQ), "Main Camera", "phy_chu_051")]
    public void SceneStarts_SetTheSceneNameAndTheirCamera(System.Type script, string camera, string scene)
    {
        Camera cam = Cam(camera);
        Fill(new GameObject("scene").AddComponent(script));
        EngineLoop.Run(1);
        Assert.Equal(scene, Lab3D.currentSceneName);
        Assert.Equal(new Vector3(0, 0.45f, -0.8f), cam.transform.position);
    }

    /// <summary>
    /// The VR ray starts at the origin and points along +z at the box at z 1. With IsVR and
    /// IsChange set, neither script may pick the box while it is on the Default layer. Once it is
    /// on the built-in Water layer, both static ShotObj fields must hold it.
    /// </summary>
    [Fact]
    public void Phy_chu_030_051_TheVRPointerPicksOnlyPartsOnTheWaterLayer()
    {
        Cam("Main Camera");
        var s051 = Make<phy_chu_051_GCDCJDQ>();
        Make<phy_chu_030>();
        var part = new GameObject("xianquan", typeof(BoxCollider));
        part.transform.position = new Vector3(0, 0, 1);
        ShowLine.VRcontroller_pos = Vector3.zero;
        ShowLine.VRcontroller_dir = Vector3.forward;
        CameraMain_S.IsVR = CameraMain_S.IsChange = true;
        // The finally clears the static VR flags even when an assertion fails, so no later code
        // runs in VR mode.
        try
        {
            EngineLoop.Run(1);
            Assert.Null(phy_chu_051_GCDCJDQ.ShotObj);
            part.layer = LayerMask.NameToLayer("Water");
            EngineLoop.Run(1);
            Assert.Same(part, phy_chu_051_GCDCJDQ.ShotObj);
            Assert.Same(part, phy_chu_030.ShotObj);
        }
        finally { CameraMain_S.IsVR = CameraMain_S.IsChange = false; }
    }

    /// <summary>
    /// The prepared dc has an AudioSource, one empty clip slot and its start and second marks.
    /// Clicking the scene's collider through the MainCamera at z -1 must, five frames after
    /// release, have gmeCP001 past x 0.1. After 400 more frames (8 s) it must be back at
    /// transStart.
    /// </summary>
    [Fact]
    public void Phy_chu_057_ClickingTheWireRestartsTheSwingFromTheStart()
    {
        var dc = Make<shiduanshixudedianliuchanshendiancibo>();
        dc.gameObject.AddComponent<AudioSource>();
        dc.theSound = new AudioClip[1];
        dc.transStart.position = new Vector3(0.1f, 0, 0);
        dc.transSecond.position = new Vector3(0.2f, 0, 0);
        Camera cam = Cam("1884");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -1);
        // A new LabScene with far1 100 is installed before Make, so Start reads it.
        Lab3D.labScene = new LabScene { far1 = 100f };
        // The dc that Fill made is destroyed and replaced with the prepared one before the script
        // wakes.
        var s = Make<phy_chu_057>(null, x => { Object.DestroyImmediate(x.dc.gameObject); x.dc = dc; });
        s.gameObject.AddComponent<BoxCollider>();
        EngineLoop.Run(1);
        Assert.Equal("phy_chu_057", Lab3D.currentSceneName);
        Input.mousePosition = new Vector3(640, 400, 0);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(5);
        Assert.True(dc.gmeCP001.position.x > 0.1f);
        EngineLoop.Run(400);
        Near(dc.transStart.position, dc.gmeCP001.position);
    }

    /// <summary>
    /// Only the first rod gets the silk object. The charge sits 0.1 above the rod, and onStart
    /// sends it toward (0.2, 0, 0). After 100 frames it must have stopped and been moved under the
    /// silk. ResetState must return it to the rod at its old local position.
    /// </summary>
    [Fact]
    public void Phy_chu_037_RubbedChargeFliesToTheSilkAndResetReturnsIt()
    {
        Cam("Main Camera");
        // The rods' own scripts are not part of this job: they stay off.
        var scene = Make<phy_chu_037_S>(null, x => x.scriptsBoLiBang1.enabled = x.scriptsBoLiBang2.enabled = x.scriptsXiangJiaoBang.enabled = false);
        scene.scriptsBoLiBang1.Sichou = new GameObject("Sichou");
        var rod = new GameObject("boli");
        var charge = new GameObject("dianhe");
        charge.transform.SetParent(rod.transform);
        charge.transform.localPosition = new Vector3(0, 0.1f, 0);
        var m = charge.AddComponent<mocadianhe037>();
        EngineLoop.Run(1);
        m.onStart(new Vector3(0.2f, 0, 0));
        EngineLoop.Run(100);
        Assert.False(m.IsMove);
        Assert.Same(scene.scriptsBoLiBang1.Sichou.transform, charge.transform.parent);
        m.ResetState();
        Assert.Same(rod.transform, charge.transform.parent);
        Assert.Equal(new Vector3(0, 0.1f, 0), charge.transform.localPosition);
    }

    /// <summary>
    /// Start must set the text key 1476. A trigger from the named collider must take rod mcbang
    /// into hand, parent the script's object to it and show it. Putting sphere A 0.02 from T2 must
    /// turn leaf p1 to 20 degrees without charging. After 60 more frames the rod's 1 s lifetime has
    /// run out, so it is hidden and placed back on gmeObjStay.
    /// </summary>
    [Fact]
    public void Phy_chu_039_PvcRodTakesTheRubAndTheLeavesSpreadAsItNears()
    {
        Cam("CameraPivot1");
        var bang = Make<mocabangzi039>();
        bang.lifetime = 1f;
        bang.gameObject.SetActive(false);
        // Built inactive so Awake waits until the lists, rod and texts are set. The loop below
        // creates only the GameObject, Transform and SplineWalkerDistance fields that are still
        // null.
        var go = new GameObject("pvc");
        go.SetActive(false);
        var s = go.AddComponent<Phy_chu_039_liu>();
        s.listDianHeFu = new List<MeshRenderer>();
        s.listDianHeZheng = new List<GameObject>();
        s.mcbang = bang;
        s.textShow = new GameObject("textShow").AddComponent<Text>();
        s.textReset = new GameObject("textReset").AddComponent<Text>();
        foreach (FieldInfo f in typeof(Phy_chu_039_liu).GetFields())
            if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform) || f.FieldType == typeof(SplineWalkerDistance))
                if (f.GetValue(s) == null) f.SetValue(s, f.FieldType == typeof(GameObject) ? new GameObject(f.Name)
                    : f.FieldType == typeof(Transform) ? (object)new GameObject(f.Name).transform : new GameObject(f.Name).AddComponent<SplineWalkerDistance>());
        go.SetActive(true);
        EngineLoop.Run(1);
        Assert.Equal("1476", s.textShow.text);
        s.SendMessage("OnTriggerEnter", Col("帮铺"));
        Assert.True(s.IsHaveBoLiBang);
        Assert.Same(bang.transform, s.transform.parent);
        Assert.True(bang.gameObject.activeSelf);
        s.gmeYanDianQiSphereA.transform.position = s.T2.position + new Vector3(0.02f, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal(20f, s.p1.transform.localEulerAngles.z, 2);
        Assert.False(s.IsDaiDian);
        EngineLoop.Run(60);
        Assert.False(bang.gameObject.activeSelf);
        Assert.Equal(bang.gmeObjStay.transform.position, bang.gmeBoLiBang.transform.position);
    }

    /// <summary>
    /// Slider 0.05 moves dot1 and the strip to x -0.05. buttonclick bends the strip to y -0.0175
    /// with pitch 0.8. After 151 frames (3.02 s) it is at +0.0175, and after another 151 at
    /// -0.01575 = 0.9 × 0.0175, so each half-swing loses a tenth.
    /// </summary>
    [Fact]
    public void Phy_chu_007_LongerStripSoundsLowerAndSwingsAcrossItsRest()
    {
        Cam("MainCamera");
        var s = Make<phy_chu_007_tanjiuyingdiaohepinglvdeguanxi>();
        s.gameObject.AddComponent<AudioSource>();
        EngineLoop.Run(1);
        s.sd.value = 0.05f;
        s.valuechange();
        Assert.Equal(-0.05f, s.dot1.position.x, 4);
        Assert.Equal(-0.05f, s.transform.position.x, 4);
        s.buttonclick();
        Assert.Equal(-0.0175f, s.transform.position.y, 4);
        Assert.Equal(0.8f, s.GetComponent<AudioSource>().pitch, 4);
        EngineLoop.Run(151);
        Assert.Equal(0.0175f, s.transform.position.y, 4);
        EngineLoop.Run(151);
        Assert.Equal(-0.01575f, s.transform.position.y, 4);
    }

    /// <summary>
    /// transTong is at z 0.5 and the screen at the origin, 0.5 apart, giving image size 1/1.1.
    /// Moving the screen to z -0.5 doubles the distance to 1 and halves the size to 0.5/1.1.
    /// gmeJianTou1 must end at y -1, the mirror of the upper sphere's y 1. TextTheory swaps the
    /// label key and replaces the cylinder with its TM version and a line.
    /// </summary>
    [Fact]
    public void Phy_chu_015_ImageShrinksAsTheScreenMovesAwayAndTheTheoryRaysToggle()
    {
        Cam("Main Camera (eye)");
        var s = Make<phy_chu_015_xiaokongchengxiang>();
        s.transTong.position = new Vector3(0, 0, 0.5f);
        s.xiang.startSize = 1f;
        s.gmeSphereUp.transform.position = new Vector3(-1, 1, 0);
        s.gmeJianTouPos.transform.position = new Vector3(1, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal(1f / 1.1f, s.xiang.startSize, 4);
        s.transform.position = new Vector3(0, 0, -0.5f);
        EngineLoop.Run(1);
        Assert.Equal(0.5f / 1.1f, s.xiang.startSize, 4);
        Assert.Equal(-1f, s.gmeJianTou1.transform.position.y, 4);
        s.TextTheory();
        Assert.Equal("LiLunZheSheGuangXian2", s.textTheory.text);
        Assert.False(s.gmeCylinder01.activeSelf);
        Assert.True(s.gmeCylinder01TM.activeSelf);
        Assert.True(s.meshLine1.enabled);
    }

    /// <summary>
    /// The egg dropped at (0.03, 0.05, 0.01) must, after one frame, be centred to (0, 0.05, 0),
    /// marked inside and made solid. OnClickJiaShuiButton turns the cup collider off. After 100
    /// frames (2 s) at waterSpeed 0.1, the water scale is 0.045, the surface height 0.0864 and
    /// filling has ended.
    /// </summary>
    [Fact]
    public void Phy_chu_004_EggDroppedNearTheMiddleSitsInTheCupAndPouredWaterRaisesTheLevel()
    {
        Cam("Main Camera");
        var s = Make<phy_chu_004_New>();
        s.jiDan.gameObject.AddComponent<CapsuleCollider>().isTrigger = true;
        s.jiDan.position = new Vector3(0.03f, 0.05f, 0.01f);
        s.shuiBeiTra.gameObject.AddComponent<BoxCollider>();
        // Children kong and dao are placed under the cup, named as written.
        new GameObject("kong").transform.SetParent(s.shuiBeiTra);
        new GameObject("dao").transform.SetParent(s.shuiBeiTra);
        s.xSpeed = s.ySpeed = s.zSpeed = s.zMoveSpeed = 5;
        s.waterSpeed = 0.1f;
        EngineLoop.Run(1);
        Assert.True(s.isJiDanIn);
        Assert.Equal(Vector3.up * 0.05f, s.jiDan.position);
        Assert.False(s.jiDan.GetComponent<CapsuleCollider>().isTrigger);
        s.OnClickJiaShuiButton();
        Assert.False(s.shuiBeiTra.GetComponent<BoxCollider>().enabled);
        EngineLoop.Run(100);
        Assert.Equal(0.045f, s.shuiScale.localScale.y);
        Assert.Equal(0.0864f, s.yeMianH, 4);
        Assert.False(s.isJiaShuiing);
    }

    /// <summary>
    /// The emitter sits at (-0.45, 0, 0). Within two frames, changevalue(30) must set the arm to 30
    /// degrees and put the hit dot at x -0.3, y 0.3 × tan 30° ≈ 0.1732, z -0.001. The reflected dot
    /// must sit at the mirror x 0.3 at the same height. Tilting board Zhiban to 10 must hide the
    /// reflected beam.
    /// </summary>
    [Fact]
    public void Phy_chu_016_LaserAt30DegreesReflectsSymmetricallyOnlyWithTheBoardFlat()
    {
        var s = Make<phy_chu_016>();
        s.transform.position = new Vector3(-0.45f, 0, 0);
        Rend(s.fansheguangxian);
        s.JiGuangBi.maxValue = 90;
        s.Zhiban.minValue = -90; s.Zhiban.maxValue = 90;
        EngineLoop.Run(1);
        s.changevalue(30);
        EngineLoop.Run(2);
        Assert.Equal(30f, s.JiGuangBi.value, 2);
        Near(new Vector3(-0.3f, 0.3f * Mathf.Tan(30 * Mathf.Deg2Rad), -0.001f), s.linedot.position);
        Near(new Vector3(0.3f, 0.3f * Mathf.Tan(30 * Mathf.Deg2Rad), -0.001f), s.linedot2.position);
        Assert.True(s.fansheguangxian.GetComponent<Renderer>().enabled);
        s.Zhiban.value = 10;
        EngineLoop.Run(1);
        Assert.False(s.fansheguangxian.GetComponent<Renderer>().enabled);
    }

    // The emitter on its 0.45 circle around an origin raised to 0.1, and the prefabs that a trace
    // copies; the incident and reflected traces lie halfway between the origin and their endpoints.
    static void RaisedOrigin(Transform self, Transform origin, Transform line, Transform arrow)
    {
        // A raised origin makes the trace midpoints depend on its height, which a level origin at
        // y 0 would leave untested.
        origin.position = new Vector3(0, 0.1f, 0);
        self.position = new Vector3(-0.45f, 0.1f, 0);
        Rend(line);
        // A rendered child under jiantou, so copies of the arrow carry a renderer.
        new GameObject("head", typeof(MeshRenderer)).transform.SetParent(arrow);
    }

    /// <summary>
    /// Reads the private linelist ArrayList by reflection and treats entries 1 and 3 as the
    /// incident and reflected traces. Each must sit midway between origin and endpoint, lowered
    /// 0.0015 on y, at z 0; with the origin's x at 0, x is half the dot's x. A dot at (-0.3,
    /// 0.2732) with origin y 0.1 gives (-0.15, 0.1851).
    /// </summary>
    static void TracesMeetTheOrigin(MonoBehaviour s, Transform origin, Transform dot, Transform dot2)
    {
        var lines = (System.Collections.ArrayList)s.GetType().GetField("linelist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
        Near(new Vector3(dot.position.x / 2, (dot.position.y + origin.position.y) / 2 - 0.0015f, 0), ((Transform)lines[1]).position);
        Near(new Vector3(dot2.position.x / 2, (dot2.position.y + origin.position.y) / 2 - 0.0015f, 0), ((Transform)lines[3]).position);
    }

    /// <summary>
    /// Both scripts are built with the raised origin, and 016 is first set to 30 degrees.
    /// buttonclick2 draws the traces, which must then meet the origin.
    /// </summary>
    [Fact]
    public void Phy_chu_016_017_TracesRunFromTheEndpointsToARaisedOrigin()
    {
        var a = Make<phy_chu_016>(null, x => { RaisedOrigin(x.transform, x.yuandian, x.line, x.jiantou); x.JiGuangBi.maxValue = 90; Rend(x.fansheguangxian); });
        var b = Make<phy_chu_017_guangludekenixing>(null, x => { RaisedOrigin(x.transform, x.yuandian, x.line, x.jiantou); x.JiGuangBi.maxValue = 180; });
        EngineLoop.Run(1);
        a.changevalue(30);
        EngineLoop.Run(2);
        a.buttonclick2();
        b.buttonclick2();
        TracesMeetTheOrigin(a, a.yuandian, a.linedot, a.linedot2);
        TracesMeetTheOrigin(b, b.yuandian, b.linedot, b.linedot2);
    }

    /// <summary>
    /// The default arm is 30 degrees, and the label starts with 60, the angle to the normal (90 -
    /// 30). buttonclick4 moves the light to 150 degrees on the other side, where 150 - 90 gives 60
    /// again. changevalue2(5) must move the reflected beam to y 1000.
    /// </summary>
    [Fact]
    public void Phy_chu_017_SwappingTheLightToTheOtherSideKeepsTheAngleToTheNormal()
    {
        var s = Make<phy_chu_017_guangludekenixing>();
        s.transform.position = new Vector3(-0.45f, 0, 0);
        s.JiGuangBi.maxValue = 180;
        EngineLoop.Run(2);
        Assert.Equal(30f, s.JiGuangBi.value, 2);
        Assert.StartsWith("60", s.D.text);
        s.buttonclick4();
        EngineLoop.Run(2);
        Assert.Equal(150f, s.JiGuangBi.value, 2);
        Assert.StartsWith("60", s.D.text);
        s.changevalue2(5);
        EngineLoop.Run(1);
        Assert.Equal(1000f, s.fansheguangxian.position.y);
    }

    /// <summary>
    /// dingwei1 and dingwei2 differ by 0.1 in y and sit at z ±0.05475. With the prism in,
    /// sesanguang's x scale 0.1095 is twice 0.05475, and its y 0.15 is the midpoint of 0.1 and 0.2.
    /// Its red channel must be 1, the first spectrum band at x scale 1, and the user mesh rebuilt
    /// with 6 vertices.
    /// </summary>
    [Fact]
    public void Phy_chu_021_ButtonPutsThePrismInAndTheSpectrumSpreadsOverTheScreen()
    {
        Cam("Head");
        var s = Make<phy_chu_021_sesan>();
        s.ListCube = new List<GameObject>(); s.ListCylinder = new List<GameObject>();
        Rend(s.sesanguang);
        s.gmeUserMesh.AddComponent<MeshFilter>();
        s.guangyuan.gameObject.AddComponent<MeshRenderer>();
        s.dingwei1.position = new Vector3(0.3f, 0.1f, 0.05475f);
        s.dingwei2.position = new Vector3(0.3f, 0.2f, -0.05475f);
        s.guangping.position = new Vector3(0.3f, 0, 0);
        EngineLoop.Run(1);
        // The script sets no scene name: its keys come from the common table.
        Assert.Equal("l_after_phy_chu_021_sesan", s.textBtnLight.text);
        // The label starts as "spectrum showing": the first click shows the plain beam, the second puts the prism in.
        s.buttonclick();
        EngineLoop.Run(1);
        Assert.True(s.guangyuan.gameObject.activeSelf);
        s.buttonclick();
        EngineLoop.Run(1);
        Assert.True(s.sanlenjing.gameObject.activeSelf);
        Assert.False(s.guangyuan.gameObject.activeSelf);
        Assert.Equal(0.1095f, s.sesanguang.localScale.x, 4);
        Assert.Equal(0.15f, s.sesanguang.position.y, 4);
        Assert.Equal(1f, s.sesanguang.GetComponent<Renderer>().material.color.r, 3);
        Assert.Equal(1f, s.gmeSJGD1.transform.localScale.x, 3);
        Assert.Equal(6, s.gmeUserMesh.GetComponent<MeshFilter>().mesh.vertices.Length);
    }

    /// <summary>
    /// Four entry points lie at y 0.14, 0.01 apart in z, with focus tuJiaoDian at (0.15, 0.14, 0).
    /// After selecttu the convex lens shows and line2Chu must face the focus. Slider 1 must place
    /// the second pen at (-0.3, 0.155, 0.01). Closing the light hides _light and leaves redMater
    /// alpha at 0.9019608, which is 230/255.
    /// </summary>
    [Fact]
    public void Phy_chu_023_ConvexLensBendsTheRaysToItsFocusAndTheSliderSpreadsThePens()
    {
        Cam("1884");
        var s = Make<phy_chu_023>();
        s.redMater = new Material(Shader.Find("Standard"));
        s.ru_pos = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            s.ru_pos[i] = new GameObject("ru" + i).transform;
            s.ru_pos[i].position = new Vector3(0, 0.14f, 0.01f * i);
        }
        s.tuJiaoDian.position = new Vector3(0.15f, 0.14f, 0);
        EngineLoop.Run(1);
        s.selecttu();
        EngineLoop.Run(1);
        Assert.True(s.tujing.activeSelf);
        Near((s.tuJiaoDian.position - s.line2Chu.position).normalized, s.line2Chu.forward);
        s.slider.value = 1;
        Near(new Vector3(-0.3f, 0.155f, 0.01f), s.jiGuangBi2.position);
        s.OnClickCloseLightButton();
        Assert.False(s._light.gameObject.activeSelf);
        Assert.Equal(0.9019608f, s.redMater.color.a, 4);
    }

    /// <summary>
    /// Distances are in cm, with 50 cm spanning 0.49636072 units from x -0.001887673. The candle
    /// placed at 16 cm must snap to 15 cm and move from layer 8 to 0. With f = 10, 1/15 + 1/v =
    /// 1/10 gives v = 30, a real image, and the screen shows. At 5 cm, 1/v = 1/10 - 1/5 gives v =
    /// -10: a virtual image magnified 10/5 = 2, the expected lzxu x scale.
    /// </summary>
    [Fact]
    public void Phy_chu_026_CandleSnapsTo15cmGivingARealImageAt30AndInsideTheFocusAVirtualOne()
    {
        Cam("objs");
        var s = Make<phy_chu_026>();
        foreach (GameObject g in new[] { s.Ln, s.Fn, s.Pn }) { g.AddComponent<MeshRenderer>(); g.AddComponent<TextMesh>(); }
        s.tex = new Texture[1];
        s.ShiXiang = new Material(Shader.Find("Standard"));
        s.GuangPing.transform.SetParent(new GameObject("pingmu").transform);
        s.f = 10;
        s.gmeFangDaJing.transform.position = new Vector3(-0.001210643f, 0, 0);
        s.gmeLaZhu.transform.position = new Vector3(-0.001887673f - 0.49636072f * 16 / 50, 0, 0);
        s.gmeLaZhu.layer = 8;
        EngineLoop.Run(1);
        Assert.Equal(0, s.gmeLaZhu.layer);
        Assert.Equal(-0.001887673f - 0.49636072f * 15 / 50, s.gmeLaZhu.transform.position.x, 4);
        EngineLoop.Run(1);
        Assert.Equal("15.0cm", s.u_vale.text);
        Assert.Equal("30.0cm", s.v_vale.text);
        Assert.Equal("成倒立放大的实像", s.state.text);
        Assert.True(s.GuangPing.activeSelf);
        s.gmeLaZhu.transform.position = new Vector3(-0.001887673f - 0.49636072f * 5 / 50, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal("成正立放大的虚像", s.state.text);
        Assert.True(s.lzxu.activeSelf);
        Assert.Equal(2f, s.lzxu.transform.localScale.x, 3);
    }

    /// <summary>
    /// Seven markers fill listPos. A trigger from bolibang039 must take the rod into hand. With the
    /// sphere 0.025 from T1, leaf p1 turns to 10 degrees, walker1 goes forward and walker2 back. At
    /// 0.01 the electroscope is charged, p1 reaches 30 degrees and walker4 moves under
    /// gmeDianHeParent.
    /// </summary>
    [Fact]
    public void Phy_chu_038_RubbedRodChargesTheElectroscopeWhenCloseEnough()
    {
        Cam("mainCamera");
        var s = Make<phy_chu_038>();
        s.listDianHeFu = new List<MeshRenderer>(); s.listDianHeZheng = new List<GameObject>();
        s.listPos = new List<GameObject>();
        for (int i = 0; i < 7; i++) s.listPos.Add(new GameObject("pos" + i));
        s.mcbang.gameObject.SetActive(false);
        s.mcbang.lifetime = 10;
        EngineLoop.Run(1);
        s.SendMessage("OnTriggerEnter", Col("bolibang039"));
        Assert.True(s.IsHaveBoLiBang);
        Assert.Same(s.mcbang.transform, s.transform.parent);
        s.gmeYanDianQiSphere.transform.position = s.T1.position + new Vector3(0.025f, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal(10f, s.p1.transform.localEulerAngles.z, 2);
        Assert.True(s.walker1.Forward);
        Assert.False(s.walker2.Forward);
        s.gmeYanDianQiSphere.transform.position = s.T1.position + new Vector3(0.01f, 0, 0);
        EngineLoop.Run(1);
        Assert.True(s.IsDaiDian);
        Assert.Equal(30f, s.p1.transform.localEulerAngles.z, 2);
        Assert.Same(s.gmeDianHeParent.transform, s.walker4.transform.parent);
    }

    /// <summary>
    /// Seven needles c1 to c7 each hold an xiaocizheng child. PutInGmeCiTie toggles the magnet in
    /// and out, and ShowLineCtrl toggles field lines that follow the magnet's position. A lines
    /// choice made while the magnet is out takes effect when it goes back in. The button text then
    /// alternates between the strLanguage4 and strLanguage3 keys.
    /// </summary>
    [Fact]
    public void Phy_chu_046_PuttingTheMagnetInTurnsTheNeedlesAndShowsItsFieldLines()
    {
        Cam("mainCamera3");
        var needles = new List<xiaocizheng046>();
        for (int i = 0; i < 7; i++)
        {
            needles.Add(new GameObject("c" + (i + 1)).AddComponent<xiaocizheng046>());
            new GameObject("xiaocizheng").transform.SetParent(needles[i].transform);
        }
        var s = Make<phy_chu_046>("kexue");
        s.gmeLine.SetActive(false);
        s.c1 = needles[0].transform; s.c2 = needles[1].transform; s.c3 = needles[2].transform; s.c4 = needles[3].transform;
        s.c5 = needles[4].transform; s.c6 = needles[5].transform; s.c7 = needles[6].transform;
        s.c.position = new Vector3(0.1f, 0, 0);
        EngineLoop.Run(1);
        s.PutInGmeCiTie();
        Assert.True(s.c.gameObject.activeSelf);
        Assert.All(needles, n => Assert.True(n.ischanged));
        s.ShowLineCtrl();
        Assert.True(s.gmeLine.activeSelf);
        Assert.Equal(s.c.position, s.gmeLine.transform.position);
        s.PutInGmeCiTie();
        Assert.False(s.c.gameObject.activeSelf);
        Assert.False(s.gmeLine.activeSelf);
        Assert.All(needles, n => Assert.False(n.ischanged));
        s.ShowLineCtrl();
        Assert.False(s.gmeLine.activeSelf);
        s.PutInGmeCiTie();
        Assert.True(s.gmeLine.activeSelf);
        Assert.Equal("strLanguage4", s.LineBtnText.text);
        s.ShowLineCtrl();
        Assert.False(s.gmeLine.activeSelf);
        Assert.Equal("strLanguage3", s.LineBtnText.text);
    }

    /// <summary>
    /// OnClickCiTiButton must move the magnet from x 0.5 to the origin. Over 40 frames (0.8 s),
    /// with timeOffset 0.1 and disOffset 0.05, filings are taken one by one: countNum reaches 5,
    /// child 4 is hidden and child 5 still shown. The field picture placed 0.03 from the origin
    /// then snaps onto it.
    /// </summary>
    [Fact]
    public void Phy_chu_047_MagnetAmongTheFilingsGathersThemStepByStepAndTheFieldPictureSnapsOn()
    {
        Cam("Main Camera");
        var s = Make<phy_chu_047>();
        for (int i = 0; i < 6; i++) new GameObject("cifen" + i).transform.SetParent(s.ciFenTra);
        s.ciTie.position = new Vector3(0.5f, 0, 0);
        s.timeOffset = 0.1f;
        s.disOffset = 0.05f;
        EngineLoop.Run(1);
        s.OnClickCiTiButton();
        Assert.Equal(Vector3.zero, s.ciTie.position);
        EngineLoop.Run(40);
        Assert.Equal(5, s.countNum);
        Assert.False(s.ciFenTra.GetChild(4).gameObject.activeSelf);
        Assert.True(s.ciFenTra.GetChild(5).gameObject.activeSelf);
        s.OnClickCiGanXianButton();
        Assert.True(s.shiYiTu.gameObject.activeSelf);
        s.shiYiTu.position = new Vector3(0.03f, 0, 0);
        EngineLoop.Run(1);
        Assert.True(s.isXiFu);
        Assert.Equal(Vector3.zero, s.shiYiTu.position);
    }

    /// <summary>
    /// A slider at 45 of 50 gives the full-water case: water scale 45 and the red lamp on. Clicking
    /// the left switch turns it to 24 degrees, sets its lamp's green to 0.3019608 (77/255) and
    /// zeroes guikg; on the next frame red is off and green on. Clicking again and lowering the
    /// water to 20 must keep green on.
    /// </summary>
    [Fact]
    public void Phy_chu_052_FullWaterRingsTheRedLampOnlyWithTheLeftSwitchClosed()
    {
        Camera cam = Cam("ThirdPersonCamera");
        Lab3D.labScene.initCameraPosition1 = Vector3.zero;
        var left = Make<phy_chu_052_kaiguan>("kaiguanl");
        Rend(left.zhishideng);
        var s = Make<phy_chu_052>();
        s.kaiguanl = left.transform;
        s.sd.maxValue = 50;
        s.sd.value = 45;
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(0, 0.45f, -0.8f), cam.transform.position);
        Assert.True(s.gmeRedLight.activeSelf);
        Assert.False(s.gmeGreenLight.activeSelf);
        Assert.Equal(45f, s.shui.localScale.y);
        left.SendMessage("OnMouseDown");
        Assert.Equal(24f, left.transform.eulerAngles.z, 2);
        Assert.Equal(0.3019608f, left.zhishideng.GetComponent<Renderer>().material.color.g, 4);
        Assert.Equal(0f, left.guikg.value);
        EngineLoop.Run(1);
        Assert.False(s.gmeRedLight.activeSelf);
        Assert.True(s.gmeGreenLight.activeSelf);
        left.SendMessage("OnMouseDown");
        s.sd.value = 20;
        EngineLoop.Run(1);
        Assert.False(s.gmeRedLight.activeSelf);
        Assert.True(s.gmeGreenLight.activeSelf);
    }

    /// <summary>
    /// An AgainButton under Canvas (1) and four panel children are built, named as written. Putting
    /// the magnet in must pull the ball toward +x within a frame. The drop button returns the ball
    /// to (-0.47, 0.065, 0) at rest, and 98 frames later the curved arrow is at x scale 1.
    /// </summary>
    [Fact]
    public void Phy_chu_062_MagnetPullsTheNearbyBallAndDropPutsItBackAtTheStart()
    {
        var canvas = new GameObject("Canvas (1)");
        new GameObject("AgainButton", typeof(Button)).transform.SetParent(canvas.transform);
        var s = Make<phy_chu_062>();
        for (int i = 0; i < 4; i++) new GameObject("p" + i).transform.SetParent(s.gmePanelControl.transform);
        s.ciTie.position = new Vector3(0.1f, 0, 0);
        s.ball = Body("ball", 1, Vector3.zero).transform;
        // Inactive while the ball script is added and given ciTie, so it wakes with the magnet
        // already set.
        s.ball.gameObject.SetActive(false);
        var ball = s.ball.gameObject.AddComponent<phy_chu_062_Ball>();
        ball.ciTie = s.ciTie;
        s.ball.gameObject.SetActive(true);
        EngineLoop.Run(1);
        s.OnClickCiTieButton();
        Assert.True(s.ciTie.gameObject.activeSelf);
        EngineLoop.Run(1);
        Assert.True(s.ball.GetComponent<Rigidbody>().velocity.x > 0);
        s.OnClickDropButton();
        Assert.Equal(new Vector3(-0.47f, 0.065f, 0), s.ball.position);
        Assert.Equal(Vector3.zero, s.ball.GetComponent<Rigidbody>().velocity);
        EngineLoop.Run(98);
        Assert.Equal(1f, s.huxingjiantou.localScale.x, 3);
    }

    /// <summary>
    /// buttonclick sets the button text. Moving the match to (0.03, 0.1092, -0.0269) must light the
    /// flame and hide the match. With the flame held in the trigger for 100 frames (2 s), linghua's
    /// alpha reaches 0.75, shenghua's rises from 0 to 0.25 and the solid shrinks from 0.01 to
    /// 0.009. Fifty frames after the flame leaves, linghua is at 0.875.
    /// </summary>
    [Fact]
    public void Phy_chu_086_LitLampUnderTheIodineSublimesItAndTakingTheFlameAwayCoolsIt()
    {
        Cam("Camera (eye)");
        var s = Make<phy_chu_086>();
        foreach (GameObject g in new[] { s.shenghua, s.linghua, s.shenghua2, s.linghua2 }) g.AddComponent<MeshRenderer>();
        s.shenghua.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
        s.gutidian.transform.localScale = Vector3.one * 0.01f;
        Path("DengGaiDuanKai", Vector3.zero, Vector3.up * 0.1f);
        s.huomiao.SetActive(false);
        EngineLoop.Run(1);
        s.buttonclick();
        Assert.Equal("取药品", s.textBtnDR.text);
        s.gmeHuoChai.transform.position = new Vector3(0.03f, 0.1092f, -0.0269f);
        EngineLoop.Run(1);
        Assert.True(s.huomiao.activeSelf);
        Assert.False(s.gmeHuoChai.activeSelf);
        Collider flame = Col("火柴-1");
        s.SendMessage("OnTriggerStay", flame);
        EngineLoop.Run(100);
        Assert.True(s.isreshui);
        Assert.Equal(0.75f, s.linghua.GetComponent<Renderer>().material.color.a, 2);
        Assert.Equal(0.25f, s.shenghua.GetComponent<Renderer>().material.color.a, 2);
        Assert.Equal(0.009f, s.gutidian.transform.localScale.x, 4);
        s.SendMessage("OnTriggerExit", flame);
        EngineLoop.Run(50);
        Assert.True(s.islenshui);
        Assert.Equal(0.875f, s.linghua.GetComponent<Renderer>().material.color.a, 2);
    }

    /// <summary>
    /// The table has four columns, each with two rows of one cell. Columns 1 and 2 hold
    /// InputFields, the others a bg and a Text child. With the slider at 0.5 and time text 0.32,
    /// recording writes 50.00 and a speed of 1.56, matching 0.5 / 0.32 = 1.5625 at two places.
    /// Ending an edit rewrites the speed text; picking the cell shows the marker, and deleting
    /// clears it.
    /// </summary>
    [Fact]
    public void Phy_chu_090_RecordingFillsARowWithTheSpeedAndASelectedRowCanBeDeleted()
    {
        var s = Make<phy_chu_090>();
        string[] names = { "head", "天津消毒柠檬片500g", "ParamGroup2", "speed" };
        for (int c = 0; c < 4; c++)
        {
            var col = new GameObject(names[c]).transform;
            col.SetParent(s.biaoContent);
            for (int r = 0; r < 2; r++)
            {
                var row = new GameObject(r.ToString()).transform;
                row.SetParent(col);
                var cell = new GameObject("cell").transform;
                cell.SetParent(row);
                if (c == 1 || c == 2) cell.gameObject.AddComponent<InputField>();
                else { new GameObject("bg").transform.SetParent(cell); new GameObject("t", typeof(Text)).transform.SetParent(cell); }
            }
        }
        s.line4Object = s.biaoContent.GetChild(3).GetChild(0).gameObject;
        s.maxData = 2;
        var shadow = new GameObject("tempShadowBiaoImage");
        var meter = new GameObject("celiang");
        meter.SetActive(false);
        // The meter's instance is set by hand and its object stays inactive; only its slider and
        // time text are given values.
        celiangzizuixialuodesudu.instance = meter.AddComponent<celiangzizuixialuodesudu>();
        celiangzizuixialuodesudu.instance.sd = new GameObject("sd", typeof(Slider)).GetComponent<Slider>();
        celiangzizuixialuodesudu.instance.sd.value = 0.5f;
        celiangzizuixialuodesudu.instance.downLeftText = new GameObject("left", typeof(TextMesh)).GetComponent<TextMesh>();
        celiangzizuixialuodesudu.instance.downLeftText.text = "0.32";
        Transform speedCell = s.biaoContent.GetChild(3).GetChild(0).GetChild(0);
        var pick = speedCell.gameObject.AddComponent<phy_chu_090_ShadowImage>();
        var edit = s.biaoContent.GetChild(2).GetChild(0).GetChild(0).gameObject.AddComponent<phy_chu_090_OnEndEditor>();
        EngineLoop.Run(1);
        // Hidden after the first frame, so the later check proves BiaoShowImage showed it.
        shadow.SetActive(false);
        s.OnClickBiaoRecordLeftButton();
        Assert.Equal("50.00", s.biaoContent.GetChild(1).GetChild(0).GetChild(0).GetComponent<InputField>().text);
        Assert.Equal("1.56", speedCell.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(1, s.ceLiangNum);
        edit.GetComponent<InputField>().onEndEdit.Invoke("0.25");
        Assert.Equal("雾量(L/min): 2 /亩", speedCell.GetChild(1).GetComponent<Text>().text);
        pick.BiaoShowImage();
        EngineLoop.Run(1);
        Assert.True(shadow.activeSelf);
        Assert.Equal(0, s.clearInt);
        s.OnClickBiaoDeleteButton();
        Assert.False(shadow.activeSelf);
        Assert.Equal("", speedCell.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(0, s.ceLiangNum);
    }

    /// <summary>
    /// With no marker image in the scene, two frames must pass without an exception, which Dispose
    /// checks. Once tempShadowBiaoImage exists, the next frame must store its transform in the
    /// static biaoImageTra.
    /// </summary>
    [Fact]
    public void Phy_chu_090_ACellWaitsForTheMarkerImageWithoutErrors()
    {
        // Cleared so a transform left by an earlier test cannot satisfy the check.
        phy_chu_090_ShadowImage.biaoImageTra = null;
        Make<phy_chu_090_ShadowImage>();
        EngineLoop.Run(2);
        var shadow = new GameObject("tempShadowBiaoImage");
        EngineLoop.Run(1);
        Assert.Same(shadow.transform, phy_chu_090_ShadowImage.biaoImageTra);
    }

    /// <summary>
    /// With spacing 0.01, the first added point is at x 0.011, and its y for height 0.5 and centre
    /// 0.1 is (-0.492 + 0.1) × 2. Height falls at 1 per second, reaching 0 after 0.5 s. 100 more
    /// frames add 80 points, and the last one sits at y 0.2, the centre 0.1 doubled once the height
    /// term is gone.
    /// </summary>
    [Fact]
    public void Phy_chu_097_TheTraceAdvancesOnePointEachStepAndFallsWithTheStrikeHeight()
    {
        var s = Make<phy_chu_097>();
        s.gameObject.AddComponent<LineRenderer>();
        s.zongxiangfangdabili = new[] { 1f };
        s.zongxiangzhongjian = new[] { 0.1f };
        s.hengXiangJianGe = 0.01f;
        s.height = 0.5f;
        s.heightSpeed = 1;
        EngineLoop.Run(1);
        LineRenderer line = s.GetComponent<LineRenderer>();
        Assert.Equal(2, line.positionCount);
        Near(new Vector3(0.011f, (-0.492f + 0.1f) * 2, -0.001f), line.GetPosition(1));
        EngineLoop.Run(100);
        Assert.Equal(82, line.positionCount);
        Assert.Equal(0f, s.height);
        Assert.Equal(0.2f, line.GetPosition(81).y, 4);
    }

    /// <summary>
    /// The scene script is disabled so its own Start and Update stay idle; only instance and a few
    /// fields are set. A trigger from smallgouzi must record force 2.5 with isMetal, make the
    /// weight's collider a trigger and move its layer from 8 to 0. It also lifts gmeTHCLJ and its
    /// TCControler min from 0.3 to 0.363. A stayGme under a cup turns isAddFouce on, and leaving
    /// turns it off.
    /// </summary>
    [Fact]
    public void Phy_chu_112_HookingTheWeightOnTheBalanceRecordsItsForceAndLiftsTheBalanceAboveTheCup()
    {
        Cam("Main Camera");
        var scene = new GameObject("phy_chu").AddComponent<phy_chu_112>();
        scene.enabled = false;
        phy_chu_112.instance = scene;
        scene.gmeTHCLJ = new GameObject("THCLJ", typeof(TCControler));
        scene.tcTHCLj = scene.gmeTHCLJ.GetComponent<TCControler>();
        scene.gmeYiShuiBei = new GameObject("yishuibei");
        scene.gmeTHCLJ.transform.position = new Vector3(0.04f, 0.3f, 0);
        var m = Make<MeasureGmeCtrl>("gmeShuang");
        m.force = 2.5f;
        m.gameObject.layer = 8;
        EngineLoop.Run(1);
        m.OnTriggerEnter(Col("smallgouzi"));
        Assert.True(scene.isMetal);
        Assert.Equal(1f, scene.recordGme);
        Assert.Equal(2.5f, scene.force);
        Assert.True(m.currCollider.isTrigger);
        Assert.Equal(0, m.gameObject.layer);
        Assert.Equal(0.363f, scene.gmeTHCLJ.transform.position.y, 4);
        Assert.Equal(0.363f, scene.tcTHCLj.min.y, 4);
        Collider stay = Col("stayGme");
        stay.transform.SetParent(new GameObject("cup").transform);
        m.OnTriggerStay(stay);
        Assert.True(scene.isAddFouce);
        m.OnTriggerExit(stay);
        Assert.False(scene.isAddFouce);
    }

    /// <summary>
    /// Layer 8 with mouseState 1 held for 10 frames must tilt the beaker model to 300 degrees about
    /// z. With isPushWater and a finished pour, isAddWaterOver must be set. A metal block then
    /// lowered to y -0.02 with force applied gives theLoseWater 0.05.
    /// </summary>
    [Fact]
    public void Phy_chu_112_HoldingTheBeakerTiltsItAndAnEndedRefillResetsTheOverflowMark()
    {
        Cam("Main Camera");
        var s = Make<phy_chu_112>("phy_chu", x =>
        {
            new GameObject("bottom", typeof(BoxCollider)).transform.SetParent(x.gmeYiShuiBei.transform);
            x.gmeYiShuiBei.AddComponent<BoxCollider>(); x.gmeYiShuiBei.AddComponent<SphereCollider>(); x.gmeYiShuiBei.AddComponent<TCControler>();
            x.gmeTHCLJ.AddComponent<TCControler>();
            x.waterShaoBeiDaoShui.AddComponent<shaobeileidandaoshui>();
            new GameObject("pDaoshui", typeof(ParticleSystem)).transform.SetParent(x.gmeDaoShui.transform);
            foreach (GameObject c in new[] { x.gmeCanvasShaoBei, x.gmeCanvasXiaoTong, x.gmeCanvasYiShuiBei })
            {
                c.AddComponent<GraphicRaycaster>(); c.AddComponent<WorldCanvasRaycast>();
                // Substring(9) drops the nine-letter gmeCanvas prefix, giving buttons btnShaoBei,
                // btnXiaoTong and btnYiShuiBei.
                new GameObject("btn" + c.name.Substring(9), typeof(Image), typeof(BoxCollider)).transform.SetParent(c.transform);
            }
            new GameObject("model").transform.SetParent(x.gmeShaoBei.transform);
            new GameObject("drops").transform.SetParent(x.psWater1.transform);
            // waterXiaoTong goes under a second MeasureGmeCtrl named bucket, made by Make with its
            // own filled fields.
            x.waterXiaoTong.transform.SetParent(Make<MeasureGmeCtrl>("bucket").transform);
        });
        EngineLoop.Run(1);
        s.gmeShaoBei.layer = 8;
        Lab3D.mouseState = 1;
        EngineLoop.Run(10);
        Assert.Equal(300f, s.gmeShaoBei.transform.GetChild(0).localEulerAngles.z, 2);
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        // A block immersed before left the overflow mark at 0.6; the refill ends on its own.
        s.theMaxScale = 0.6f;
        s.isPushWater = true;
        s.waterShaoBeiDaoShui.GetComponent<shaobeileidandaoshui>().isWaterOver = true;
        EngineLoop.Run(1);
        Assert.True(s.isAddWaterOver);
        s.isMetal = s.isAddFouce = true;
        s.gmeInMetalObj.transform.position = new Vector3(0, -0.02f, 0);
        EngineLoop.Run(1);
        Assert.Equal(0.05f, s.theLoseWater, 4);
    }

    /// <summary>
    /// Builds the tip panel's child tree (body, tishiMessage, and tishiImage with three images)
    /// before TiShiCtrl is added. The object is active, so Awake runs at AddComponent and finds the
    /// tree in place.
    /// </summary>
    static TiShiCtrl TiShi()
    {
        var go = new GameObject("tishi", typeof(RectTransform), typeof(Image));
        new GameObject("body").transform.SetParent(go.transform);
        new GameObject("tishiMessage", typeof(Text)).transform.SetParent(go.transform);
        var images = new GameObject("tishiImage").transform;
        images.SetParent(go.transform);
        for (int i = 0; i < 3; i++) new GameObject("i" + i).transform.SetParent(images);
        return go.AddComponent<TiShiCtrl>();
    }

    /// <summary>
    /// A kinematic ball with a named board child, so it hangs still until the script releases it.
    /// </summary>
    static GameObject Ball(string name)
    {
        var ball = new GameObject(name, typeof(Rigidbody));
        ball.GetComponent<Rigidbody>().isKinematic = true;
        new GameObject("长木板").transform.SetParent(ball.transform);
        return ball;
    }

    /// <summary>
    /// After one frame, ball xq hangs at dot2. Cutting the thread must make it non-kinematic, move
    /// the board child to y -0.08 and show the tip, and ten frames later the ball is below 0.3.
    /// buttonclick2 hangs a kinematic ball at (0, 0.3, 0) again and sets thread ln to y scale 0.06.
    /// </summary>
    [Fact]
    public void PanDuanZhongLi_CuttingTheThreadDropsTheBallAndANewOneHangsAgain()
    {
        Cam("cameraLookAt");
        TiShiCtrl tip = TiShi();
        var s = Make<panduanzhonglidefangxiang>();
        s.xq = Ball("xiaoqiu");
        s.Pre_XiaoQiu = Ball("prefab");
        s.dot2.position = new Vector3(0, 0.3f, 0);
        s.dot3.position = new Vector3(0.1f, 0.3f, 0);
        EngineLoop.Run(1);
        Assert.Equal(s.dot2.position, s.xq.transform.position);
        s.buttonclick1();
        Assert.True(s.IsJianDuan);
        Assert.False(s.xq.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(-0.08f, GameObject.Find("长木板").transform.position.y);
        Assert.True(tip.gmePanelBody.activeSelf);
        EngineLoop.Run(10);
        Assert.True(s.xq.transform.position.y < 0.3f);
        s.buttonclick2();
        Assert.False(s.IsJianDuan);
        Assert.Equal(new Vector3(0, 0.3f, 0), s.xq.transform.position);
        Assert.True(s.xq.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0.06f, s.ln.localScale.y);
    }

    /// <summary>
    /// After one frame, shui1's shader value must be -0.022. buttonclick1 shows the spoon and the
    /// pouring solute together.
    /// </summary>
    [Fact]
    public void RongYeZhuChen_SpoonTipsTheSoluteIntoTheFirstBeaker()
    {
        var s = Make<rongyezhuchendebiaoshi>();
        Rend(s.shui1.transform); Rend(s.shui2.transform); Rend(s.shui3.transform);
        s.yaoshi1.SetActive(false); s.daoyan1.SetActive(false);
        EngineLoop.Run(1);
        Assert.Equal(-0.022f, s.shui1.GetComponent<Renderer>().material.GetFloat(ConverterHelper.AiVF0Wc6T(27076)));
        s.buttonclick1();
        Assert.True(s.yaoshi1.activeSelf);
        Assert.True(s.daoyan1.activeSelf);
    }

    /// <summary>
    /// mtutiao shows the stick, and over 100 frames its black part's _EmissionGain reaches 0.005.
    /// buliao shows the dropper. After 150 frames the drop shows, the dropper is hidden and the
    /// black cloth patch shows at scale (0.005, 1, 0.005).
    /// </summary>
    [Fact]
    public void LongLiuSuanFuShiXing_AcidBlackensTheWoodStickAndTheClothUnderTheDrop()
    {
        var s = Make<longliusuandefushixing>();
        Rend(s.yeti); Rend(s.mutiaohei.transform);
        s.s = new Transform[0];
        Path("mutiao", Vector3.zero, Vector3.up * 0.1f);
        Path("diquan1", Vector3.zero, Vector3.up * 0.1f);
        s.diguan.SetActive(false); s.buliaohei.SetActive(false); s.shuidi.SetActive(false);
        EngineLoop.Run(1);
        s.mtutiao();
        Assert.True(s.mutiao.activeSelf);
        EngineLoop.Run(100);
        Assert.Equal(0.005f, s.mutiaohei.GetComponent<Renderer>().material.GetFloat("_EmissionGain"), 3);
        s.buliao();
        Assert.True(s.diguan.activeSelf);
        EngineLoop.Run(150);
        Assert.True(s.shuidi.activeSelf);
        Assert.False(s.diguan.activeSelf);
        Assert.True(s.buliaohei.activeSelf);
        Near(new Vector3(0.005f, 1, 0.005f), s.buliaohei.transform.localScale);
    }

    // The scene: the switch's own scrollbar, and the column speeds that the scene sets.
    static reliangyudianliudeguanxi ReLiang()
    {
        // speed5 and speed10 are private, so reflection sets them before the object wakes; 0.5 and
        // 1 give the two column pairs different rates.
        return Make<reliangyudianliudeguanxi>(null, x =>
        {
            x.tmpSwitch.gameObject.AddComponent<Scrollbar>();
            x.tmpSwitch.gameObject.AddComponent<Image>();
            typeof(reliangyudianliudeguanxi).GetField("speed5", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(x, 0.5f);
            typeof(reliangyudianliudeguanxi).GetField("speed10", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(x, 1f);
        });
    }

    /// <summary>
    /// Ten frames are 0.2 s. youzhu1 falls from 2 by 0.5 × 1.30982 × 0.2 ≈ 0.131 to about 1.869,
    /// and youzhu2 rises from 1 to about 1.131. The speed10 pair moves twice as far: youzhu4 to
    /// about 1.738 and youzhu3 to about 1.262.
    /// </summary>
    [Fact]
    public void ReLiang_ClosedSwitchMovesEachPairOfColumnsAtItsSpeed()
    {
        Cam("ThirdPersonController");
        TiShi();
        var s = ReLiang();
        s.youzhu1.localScale = s.youzhu4.localScale = new Vector3(1, 2, 1);
        s.scriptOpenOff.IsOpen = true;
        EngineLoop.Run(10);
        // Start sets R_H = 1: each frame moves a column by speed * 1.30982 * 0.02.
        Assert.Equal(2 - 0.5f * 1.30982f * 0.2f, s.youzhu1.localScale.y, 4);
        Assert.Equal(1 + 0.5f * 1.30982f * 0.2f, s.youzhu2.localScale.y, 4);
        Assert.Equal(2 - 1.30982f * 0.2f, s.youzhu4.localScale.y, 4);
        Assert.Equal(1 + 1.30982f * 0.2f, s.youzhu3.localScale.y, 4);
        Assert.Equal("btnOpen", s.textBtnOpenOff.text);
    }

    /// <summary>
    /// With DDBK set and the switch at 1, one frame must open the switch to 0, put out Z_Light and
    /// turn the object to 24 degrees. It must also clear DDBK, make the switch interactable again
    /// and keep the tip hidden.
    /// </summary>
    [Fact]
    public void ReLiang_BrokenCircuitOpensTheSwitchAndPutsOutTheLampUntilTheOilSettles()
    {
        Cam("ThirdPersonController");
        TiShiCtrl tip = TiShi();
        var s = ReLiang();
        s.youzhu1.localScale = new Vector3(1, 1.6f, 1);
        s.KaiGuan.value = 1;
        s.DDBK = true;
        EngineLoop.Run(1);
        Assert.Equal(0f, s.KaiGuan.value);
        Assert.False(s.Z_Light.activeSelf);
        Assert.Equal(24f, s.transform.localEulerAngles.z, 2);
        Assert.False(s.DDBK);
        Assert.True(s.KaiGuan.interactable);
        Assert.False(tip.gmePanelBody.activeSelf);
    }

    /// <summary>
    /// Each slash path below is created one level at a time, where no object exists yet. speed 100
    /// with isFire held for 30 frames must show the flame and spin windmill fc. 200 frames after
    /// isFire is cleared, the speed is back to 0.
    /// </summary>
    [Fact]
    public void MiDuYuWenDu_WindmillAboveTheFlameSpinsUpAndStopsWithoutIt()
    {
        Cam("Main Camera");
        foreach (string path in new[] { "Body0/Chuzi002", "By/sign2", "Body0/people_body/right_hand/Arm_R_small", "By/sign1/sign1_2" })
        {
            Transform parent = null;
            foreach (string n in path.Split('/'))
            {
                // Top-level names go through GameObject.Find and deeper ones through
                // Transform.Find on the parent, so a shared prefix such as Body0 is reused.
                Transform t = parent == null ? GameObject.Find(n)?.transform : parent.Find(n);
                if (t == null) { t = new GameObject(n).transform; t.SetParent(parent); }
                parent = t;
            }
        }
        var s = Make<miduyuwendu>(null, m =>
        {
            for (int i = 0; i < 12; i++) new GameObject("p" + i).transform.SetParent(m.gmeListPoint.transform);
            for (int i = 0; i < 5; i++) new GameObject("c" + i).transform.SetParent(m.transform);
            m.denggai.transform.SetParent(new GameObject("dengParent").transform);
            // The VR mover gets one entry that moves the lamp cap's parent, with no control
            // points.
            m.vrMoveInstance.moveObjs = new[] { new phy_chu_VRMove.MoveObjects { moveTra = m.denggai.transform.parent, moveCp = new Transform[0] } };
        });
        s.speed = 100;
        s.isFire = true;
        EngineLoop.Run(30);
        Assert.True(s.huomiao.activeSelf);
        Assert.True(s.currentSpeed > 0);
        Assert.NotEqual(0f, s.fc.eulerAngles.z);
        s.isFire = false;
        EngineLoop.Run(200);
        Assert.Equal(0f, s.currentSpeed);
    }

    /// <summary>
    /// 300 frames (6 s) settle the camera near (0, 0.5, -0.8), and before water OnShowButtonClick
    /// hides lineUp. buttonclick shows the water, puts the floor at y 0.028 and squashes the object
    /// to 0.85. The second press shows the red virtual image and puts the surface point at y 0.13,
    /// 0.17 below the eye and 0.4/0.3 × 0.17 ≈ 0.227 forward of it in z. After 300 more frames the
    /// camera is at (0.6, 0.5, -0.3).
    /// </summary>
    [Fact]
    public void ShuiZhongWuTi_WaterMakesTheBallLookHigherAndTheSightLinesBendAtTheSurface()
    {
        Camera cam = Cam("1884");
        cam.tag = "MainCamera";
        var s = Make<lshuizhongwutikanqilaibishijigaoxie>();
        foreach (GameObject g in new[] { s.lineUp, s.lineDown, s.lineXuYing }) g.AddComponent<LineRenderer>();
        s.qiu.AddComponent<MeshRenderer>();
        s.redXuYing = new Material(Shader.Find("Standard"));
        s.transform.position = new Vector3(0, -0.1f, 0);
        s.viewPosition.position = new Vector3(0, 0.3f, -0.3f);
        s.qiu.transform.position = new Vector3(0, 0, 0.1f);
        EngineLoop.Run(300);
        Near(new Vector3(0, 0.5f, -0.8f), cam.transform.position);
        s.OnShowButtonClick();
        Assert.False(s.lineUp.activeSelf);
        s.buttonclick();
        EngineLoop.Run(1);
        Assert.True(s.shui.activeSelf);
        Assert.Equal(0.028f, s.gmeFloor.transform.position.y);
        Assert.Equal(0.85f, s.transform.localScale.y, 4);
        s.OnShowButtonClick();
        Assert.False(s.gme.activeSelf);
        Assert.Same(s.redXuYing, s.qiu.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.True(s.lineXuYing.activeSelf);
        Near(new Vector3(0, 0.13f, -0.3f + 0.4f / 0.3f * 0.17f), s.linePosition.position);
        Near(s.viewPosition.position, s.lineUp.GetComponent<LineRenderer>().GetPosition(1));
        EngineLoop.Run(300);
        Assert.False(s.isMove);
        Near(new Vector3(0.6f, 0.5f, -0.3f), cam.transform.position);
    }

    /// <summary>
    /// init must fill 107 labs, with phy_chu_097 at index 5. phy_chu_011 maps to entry 6 minus its
    /// first three characters through both lookups. An unknown name gives -1, and the last lab,
    /// index 106, is a demo.
    /// </summary>
    [Fact]
    public void Phy_Chu_Labs_InitListsTheScenesAndLooksThemUpByUnityName()
    {
        Phy_Chu_Labs.init();
        Assert.Equal(107, Phy_Chu_Labs.labCount);
        Assert.Equal(5, Phy_Chu_Labs.SceneNameToIndex("phy_chu_097"));
        Assert.Equal(Phy_Chu_Labs.strLabName[6].Substring(3), Phy_Chu_Labs.GetLabNameFromUnityNO("phy_chu_011"));
        Assert.Equal(Phy_Chu_Labs.strLabName[6].Substring(3), Phy_Chu_Labs.SceneNameToLabName("phy_chu_011"));
        Assert.Equal(-1, Phy_Chu_Labs.SceneNameToIndex("none"));
        Assert.True(Phy_Chu_Labs.isDemo[106]);
    }

    /// <summary>
    /// The same hit with phy_chu_003_jianzuo is sent four times, but only three must count. The
    /// sound plays at volume 0.6, the size of the downward speed.
    /// </summary>
    [Fact]
    public void Phy_chu_003_BallHittingTheTableSoundsOnlyForTheFirstThreeBounces()
    {
        var s = Make<phy_chu_003_PP>();
        s.theSound.clip = new AudioClip { samples = 44100 };
        s.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, -0.6f, 0);
        var hit = new Collision();
        // The hit's collider is set through reflection on its collider property.
        typeof(Collision).GetProperty("collider").SetValue(hit, Col("phy_chu_003_jianzuo"));
        for (int i = 0; i < 4; i++) s.SendMessage("OnCollisionEnter", hit);
        Assert.Equal(3, s.countPlay);
        Assert.True(s.theSound.isPlaying);
        Assert.Equal(0.6f, s.theSound.volume, 4);
    }

    /// <summary>
    /// With Start stopped as below, moving shaobei1 to (0.3, 0.2, 0) must swap it for shaobei2
    /// within a frame. After 100 frames the water column shows and the bubble rate exceeds 70, up
    /// from 0. After 200 more frames the bubbles and the pour are hidden.
    /// </summary>
    [Fact]
    public void Phy_chu_001_DroppedBeakerPoursAndTheBubblesGrowThenDieAway()
    {
        var s = Make<phy_chu_001_shiyanxiaoguo>(null, x =>
        {
            // flag starts out as the pour transform itself.
            x.flag = x.daoshui;
            x.qipao.emissionRate = 0;
            Rend(x.daoshui); Rend(x.daoshuishaobei);
            var pour = x.daoshui.gameObject.AddComponent<Animation>();
            pour.defaultClipName = "shaoping";
            // A one-second clip named shaoping, set as the default, so the pour animation has a
            // known length.
            pour["shaoping"].length = 1f;
        });
        EngineLoop.Run(1);
        // The camera's name in the code is blank: Find("") finds nothing and Start stops there,
        // before its language table.
        Stopped("phy_chu_001_shiyanxiaoguo.Start()");
        s.shaobei1.transform.position = new Vector3(0.3f, 0.2f, 0);
        EngineLoop.Run(1);
        Assert.False(s.shaobei1.activeSelf);
        Assert.True(s.shaobei2.activeSelf);
        EngineLoop.Run(100);
        Assert.True(s.shuizhu.gameObject.activeSelf);
        Assert.True(s.qipao.emissionRate > 70);
        EngineLoop.Run(200);
        Assert.False(s.qipao.gameObject.activeSelf);
        Assert.False(s.daoshui.gameObject.activeSelf);
    }

    /// <summary>
    /// One frame after the named trigger, the paper bit at x 0.02 must be under gmeZX, renamed
    /// shape_cube, with Dis 0.044; after 60 frames gmeZX shows. A second trigger must unparent the
    /// paper and put it back at (0.02, 0, 0).
    /// </summary>
    [Fact]
    public void MuoChaQiDian_RubbingPullsThePaperBitsOntoTheRodAndTheNextRubPutsThemBack()
    {
        Cam("Main Camera");
        var s = Make<muochaqidian>("mainscripts", x => { x.mbz.lifetime = 1f; x.mbz.gameObject.SetActive(false); x.gmeZX.name = "shape_cube"; });
        new GameObject("handle").transform.SetParent(s.transform);
        var paper = new GameObject("paper").AddComponent<SuiZiPianCtrl>();
        paper.transform.position = new Vector3(0.02f, 0, 0);
        EngineLoop.Run(1);
        s.SendMessage("OnTriggerEnter", Col("TnRMonoculozsuaj"));
        EngineLoop.Run(1);
        Assert.Same(s.gmeZX.transform, paper.transform.parent);
        Assert.Equal(0.044f, s.Dis, 4);
        EngineLoop.Run(60);
        Assert.True(s.gmeZX.activeSelf);
        s.SendMessage("OnTriggerEnter", Col("TnRMonoculozsuaj"));
        Assert.Null(paper.transform.parent);
        Near(new Vector3(0.02f, 0, 0), paper.transform.position);
    }

    /// <summary>
    /// Each experiment number must set its own scene name. Candle one at local (0.1, 0, -0.2) must
    /// give an image at (0.1, 0, 0.2), mirrored in z. Candle two at (0.11, 0, 0.215), 0.015 away,
    /// must snap onto it. buttonclick1 draws a line to the image raised 0.001 and disables candle
    /// one's collider.
    /// </summary>
    [Theory]
    [InlineData("T-1-2-2", "pingmianjingchenxiangdushiyan21")]
    [InlineData("T-1-2-1", "pingmianjingchengxiangdushiyan22")]
    public void PingMianJing_TheImageMirrorsTheCandleAndTheSecondCandleSnapsOntoIt(string shiYanNo, string scene)
    {
        new GameObject("Camera_main", typeof(Camera));
        var s = Make<pingmianjingchenxiangdetedian>(null, x =>
        {
            x.shiYanNo = shiYanNo;
            x.lazhu2Tc = x.lazhu2.gameObject.AddComponent<TCControler>();
            foreach (Transform t in new[] { x.lazhu1, x.lazhu2, x.virtualLaZhuAnotherCamera, x.virtualLaZhuLayer })
                for (int i = 0; i < 2; i++) new GameObject("c" + i).transform.SetParent(t);
            x.lazhu1.gameObject.AddComponent<BoxCollider>();
            x.lazhu2.gameObject.AddComponent<BoxCollider>();
            x.lineobject.gameObject.AddComponent<LineRenderer>();
            x.lazhu1.localPosition = new Vector3(0.1f, 0, -0.2f);
            x.lazhu2.localPosition = new Vector3(0.11f, 0, 0.215f);
        });
        EngineLoop.Run(2);
        Assert.Equal(scene, Lab3D.currentSceneName);
        Assert.Equal("banboliban", s.textBtnBoLiBan.text);
        Near(new Vector3(0.1f, 0, 0.2f), s.virtualLaZhuAnotherCamera.localPosition);
        Near(new Vector3(0.1f, 0, 0.2f), s.lazhu2.localPosition);
        s.buttonclick1();
        Near(new Vector3(0.1f, 0.001f, 0.2f), s.yanShiQi.GetChild(0).GetComponent<LineRenderer>().GetPosition(1));
        Assert.False(s.lazhu1.GetComponent<BoxCollider>().enabled);
    }

    /// <summary>
    /// In one frame, the ruler at 93 degrees and x 0.205 must snap to 90 degrees and to bookLeft
    /// 0.2. OnClickViewButton then moves the main camera for 150 frames (3 s). It stops 0.01 along
    /// the ruler's right and 0.2 above it.
    /// </summary>
    [Fact]
    public void RuHeShiYongKeDuChi_TheRulerSnapsSquareAndToTheBookEdgeAndTheViewButtonZoomsIn()
    {
        Lab3D.labScene = new LabScene();
        Cam("LookAtPoint").tag = "MainCamera";
        var s = Make<ruheshiyongkeduchi>(null, x =>
        {
            new GameObject("canvas").transform.SetParent(x.fangDaLookAt);
            for (int i = 0; i < 5; i++) new GameObject("p" + i).transform.SetParent(x.gmePanelControl.transform);
            new GameObject("end").transform.SetParent(x.zhichi);
            x.bookLeft = 0.2f;
            x.zhichi.localEulerAngles = new Vector3(0, 93, 0);
            x.zhichi.position = new Vector3(0.205f, 0, 0);
        });
        EngineLoop.Run(1);
        Assert.Equal(90f, s.zhichi.localEulerAngles.y, 3);
        Assert.Equal(0.2f, s.zhichi.position.x, 5);
        s.OnClickViewButton();
        EngineLoop.Run(150);
        Assert.False(s.isCameraMove);
        Near(s.zhichi.position + s.zhichi.right * 0.01f + Vector3.up * 0.2f, Camera.main.transform.position);
    }

    /// <summary>
    /// With speed 9 and the switch closed, buttonclick5 starts the coil, and currentSpeed rises 9
    /// per frame to 90 after 10 frames, with arrow jt2 shown. buttonclick3 reverses the coil: dot1
    /// and dot2 swap at once. One frame later the speed is down by 9 to 81, jt1 shows and jt2 is
    /// hidden.
    /// </summary>
    [Fact]
    public void RangXianQuan_ClosedSwitchSpinsTheCoilAndReversingSwapsTheContactsAndTheArrow()
    {
        Cam("Main  Camera");
        var s = Make<rangxianquanzuanqilai>(null, x =>
        {
            x.speed = 9; x.flg = 1; x.sliderSpeed.value = 1;
            x.tmpSwitch.gameObject.AddComponent<Scrollbar>();
            x.tmpSwitch.gameObject.AddComponent<Image>();
            x.tmpSwitch.switchState = true;
            x.dot1.position = Vector3.right; x.dot2.position = Vector3.left;
            x.canKao1.position = Vector3.up;
            new GameObject("中底座02-1-2-2jt1").transform.SetParent(x.transform);
            new GameObject("中底座02-1-2-2jt2").transform.SetParent(x.transform);
        });
        s.buttonclick5();
        EngineLoop.Run(10);
        Assert.Equal(90f, s.currentSpeed);
        Assert.True(s.transform.Find("中底座02-1-2-2jt2").gameObject.activeSelf);
        s.buttonclick3();
        Near(Vector3.left, s.dot1.position);
        EngineLoop.Run(1);
        Assert.Equal(81f, s.currentSpeed);
        Assert.True(s.transform.Find("中底座02-1-2-2jt1").gameObject.activeSelf);
        Assert.False(s.transform.Find("中底座02-1-2-2jt2").gameObject.activeSelf);
    }

    /// <summary>
    /// The ball at x 0.8 lies past desktopMax x 0.5. One frame must add it to labObjs, clamp x to
    /// 0.5 and zero its x and z velocity while it keeps falling.
    /// </summary>
    [Fact]
    public void Scn_xiao_004_TheBallIsKeptOnTheDeskAndLosesItsSidewaysSpeed()
    {
        Lab3D.labScene = new LabScene { desktopMin = new Vector3(-0.5f, 0, -0.3f), desktopMax = new Vector3(0.5f, 1, 0.3f) };
        var ball = new GameObject("qiu");
        ball.transform.position = new Vector3(0.8f, 0.5f, 0);
        Rigidbody body = ball.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0.3f, -1, 0.2f);
        ball.AddComponent<scn_xiao_004_qiu>();
        EngineLoop.Run(1);
        Assert.Contains(Lab3D.labObjs, o => o.gmeObj == ball);
        Assert.Equal(0.5f, ball.transform.position.x, 4);
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(0f, body.velocity.z);
        Assert.True(body.velocity.y < 0);
    }

    /// <summary>
    /// Statics are reset first. Blowing then releasing for 50 frames must raise the arrow's holder
    /// to y 0.49, hold the ball within 0.01 of its local start (0, 0.3, 0) and show btnChuiQiEnd.
    /// Pressing again stops the air; after 20 frames the holder is at y 100 and the ball has
    /// dropped below 0.29.
    /// </summary>
    [Fact]
    public void Phy_chu_003_WhileBlowingTheReleasedBallHoversAndWhenTheAirStopsItFalls()
    {
        phy_chu_003_jiantou.fangshouing = phy_chu_003_jiantou.isChuiQi = false;
        Cam("Main Camera");
        new GameObject("hand");
        var ball = Make<phy_chu_003_PP>("QIUZHONGXIN");
        ball.gameObject.AddComponent<SphereCollider>();
        ball.gameObject.AddComponent<Rigidbody>();
        ball.transform.SetParent(new GameObject("平抛_弹丸").transform);
        ball.transform.localPosition = new Vector3(0, 0.3f, 0);
        var stand = new GameObject("stand", typeof(BoxCollider));
        stand.GetComponent<BoxCollider>().isTrigger = true;
        var arrow = new GameObject("jiantou").transform;
        var tips = new[] { new GameObject("a").AddComponent<MeshRenderer>(), new GameObject("b").AddComponent<MeshRenderer>() };
        foreach (MeshRenderer tip in tips) tip.transform.SetParent(arrow);
        // Before the script wakes, the arrow script goes under the trigger stand, and jiantou with
        // its two tip renderers goes under zu inside gmeTotalJianTou1.
        var s = Make<phy_chu_003_jiantou>(null, x =>
        {
            x.transform.SetParent(stand.transform);
            arrow.SetParent(new GameObject("zu").transform);
            arrow.parent.SetParent(x.gmeTotalJianTou1.transform);
        });
        EngineLoop.Run(2);
        // Both tips stay unrendered while no air flows.
        Assert.All(tips, tip => Assert.False(tip.enabled));
        s.buttonclick_chuiqi();
        s.buttonclick_fangshou();
        EngineLoop.Run(50);
        Assert.Equal(0.49f, s.transform.position.y, 4);
        Assert.True(Vector3.Distance(new Vector3(0, 0.3f, 0), ball.transform.localPosition) < 0.01f);
        Assert.Equal("btnChuiQiEnd", s.chuiQiText.text);
        s.buttonclick_chuiqi();
        EngineLoop.Run(20);
        Assert.Equal(100f, s.transform.position.y, 4);
        Assert.True(ball.transform.localPosition.y < 0.29f);
    }
}
