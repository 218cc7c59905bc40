using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExperimentsCTests
{
    static GameObject Go(string name, params System.Type[] types) { return new GameObject(name, types); }
    static Transform T(string name, params System.Type[] types) { return new GameObject(name, types).transform; }
    static ParticleSystem P(string name) { return Go(name).AddComponent<ParticleSystem>(); }
    static void Near(Vector3 e, Vector3 a) { Assert.True(Vector3.Distance(e, a) < 1e-4f, "expected " + e.ToString("F4") + ", got " + a.ToString("F4")); }

    // Gives a script the UI texts that its scene links to it (each public Text or TextMesh field left empty).
    static void Texts(MonoBehaviour s)
    {
        foreach (var f in s.GetType().GetFields())
            if ((f.FieldType == typeof(Text) || f.FieldType == typeof(TextMesh)) && f.GetValue(s) == null) f.SetValue(s, Go(f.Name).AddComponent(f.FieldType));
    }

    // Sets a field as the scene does: only one that the engine serializes (public, or marked [SerializeField]).
    static void Serialized(MonoBehaviour s, string name, object value)
    {
        var f = s.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
        Assert.True(f.IsPublic || f.IsDefined(typeof(SerializeField), false), name + " is not serialized: the scene cannot set it");
        f.SetValue(s, value);
    }

    // Runs frames and checks that no callback threw (the stand-in logs each exception as "Exception: ..."
    // on the error stream and goes on): used for the frames that run the scripts' Start.
    static void RunClean(int frames) { LabSceneLayout.RunClean(frames); }

    // 提示框: a timed tip shows its text, sized to it, and hides when the time is up.
    [Fact]
    public void TipShowsThenHidesAfterItsTime()
    {
        EngineLoop.Reset();
        var tip = Go("TiShi", typeof(RectTransform), typeof(Image));
        Go("body").transform.SetParent(tip.transform);
        Go("tishiMessage", typeof(Text)).transform.SetParent(tip.transform);
        var img = Go("tishiImage").transform; img.SetParent(tip.transform);
        for (int i = 0; i < 3; i++) Go("i" + i).transform.SetParent(img);
        var s = tip.AddComponent<TiShiCtrl>();
        Assert.Same(s, TiShiCtrl.instance);
        s.TiShiMessageSet("0123456789", 1f);
        Assert.Equal("0123456789", s.textMessage.text);
        Assert.Equal(new Vector2(196, 50), tip.GetComponent<RectTransform>().sizeDelta);
        Assert.True(s.gmePanelBody.activeSelf);
        RunClean(55);
        Assert.False(s.gmePanelBody.activeSelf);
    }

    // 水的电解: with the switch closed the hydrogen water level falls twice as fast; opening the
    // hydrogen valve lets gas out, and the splint brought there after fuji lights it.
    [Fact]
    public void ElectrolysisRunsAndHydrogenBurnsAtTheOpenValve()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<suidedianjieshiyan>();
        s.Oshui = T("Oshui", typeof(MeshRenderer)); s.Hshui = T("Hshui", typeof(MeshRenderer));
        s.kaiguan = T("kaiguan"); s.MuTiao = T("MuTiao");
        s.Oshuifa = T("Oshuifa"); s.Hshuifa = T("Hshuifa");
        s.Oshuifa.rotation = s.Hshuifa.rotation = Quaternion.Euler(90, 0, 0);
        s.Hshuifa.gameObject.AddComponent<suidedianjieshiyan_suifa>();
        s.Oqipao = P("Oqipao"); s.Hqipao = P("Hqipao"); s.Hhuomiao = P("Hhuomiao"); s.Mhuomiao = P("Mhuomiao");
        s.topqipaoH = P("topqipaoH"); s.topqipaoO = P("topqipaoO");
        RunClean(50);   // 1 s
        Assert.True(s.Hqipao.gameObject.activeSelf);
        Assert.Equal(0.105f, s.Hshui.GetComponent<Renderer>().material.GetFloat("_Size"), 4);
        Assert.Equal(0.1075f, s.Oshui.GetComponent<Renderer>().material.GetFloat("_Size"), 4);
        Assert.False(s.topqipaoH.gameObject.activeSelf);
        s.Hshuifa.gameObject.SendMessage("OnMouseDown");
        s.fuji();
        EngineLoop.Run(60);
        Assert.True(s.topqipaoH.gameObject.activeSelf);
        Assert.True(s.Hhuomiao.gameObject.activeSelf);
        Assert.False(s.Mhuomiao.gameObject.activeSelf);
    }

    // 水的沸腾 (particles): the flame on raises bubbles, steam and drops to full after 5 s; off, they fall.
    [Fact]
    public void BoilingParticlesFollowTheFlame()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<shuidefeiteng_>();
        s.qipao = P("qipao"); s.shuiqininjie = P("shuiqininjie"); s.shuidi = P("shuidi");
        s.huomiao = Go("huomiao");
        RunClean(300);
        Assert.Equal(36f, s.qipao.emissionRate, 3);
        Assert.Equal(100f, s.shuiqininjie.emissionRate, 3);
        s.huomiao.SetActive(false);
        EngineLoop.Run(300);
        Assert.Equal(0f, s.shuidi.emissionRate);
    }

    // 蔗糖溶解: the spoon tips the sugar in, the rod stirs and the sugar shrinks away.
    [Fact]
    public void SugarIsPouredAndDissolves()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<zhetangrongjie>();
        s.yaoshao = T("yaoshao"); s.daoyan = P("daoyan");
        s.tang = Go("tang"); s.bolibang = Go("bolibang");
        s.tang.SetActive(false);
        s.jiatang();
        Assert.True(s.daoyan.gameObject.activeSelf);
        RunClean(55);
        Assert.False(s.yaoshao.gameObject.activeSelf);
        Assert.True(s.tang.activeSelf);
        EngineLoop.Run(400);
        Assert.Equal(Vector3.zero, s.tang.transform.localScale);
    }

    static void Path(string name, params Vector3[] nodes)
    {
        var go = Go(name); go.SetActive(false);
        var p = go.AddComponent<iTweenPath>();
        p.pathName = name; p.nodes = new System.Collections.Generic.List<Vector3>(nodes);
        go.SetActive(true);
    }

    // 细铁丝在氧气里燃烧: the match lights, burns down, drops into the jar and the wire burns to its end.
    [Fact]
    public void IronWireBurnsInOxygen()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<xitiesizaiyangqiliranshao>();
        s.go = Go("go"); s.xiaoguo = Go("xiaoguo"); s.ranshao = Go("ranshao");
        s.huocai = T("huocai", typeof(MeshRenderer)); s.tiesi = T("tiesi", typeof(MeshRenderer));
        s.huocaitou = T("huocaitou", typeof(MeshRenderer));
        s.ranshao.SetActive(false);
        RunClean(1);
        s.dianhuo();
        EngineLoop.Run(600);
        Assert.True(s.ranshao.activeSelf);
        Assert.False(s.huocai.gameObject.activeSelf);
        Assert.Equal(0f, s.go.transform.position.y);
        Assert.Equal(0.05f, s.tiesi.GetComponent<Renderer>().material.GetFloat("_Cutoff"));
        Assert.Equal(0.1f, s.ranshao.transform.position.y, 4);
    }

    // 氧气的性质: the glowing charcoal burns away in the jar, then lime water is poured in.
    [Fact]
    public void CharcoalBurnsInOxygenThenLimeWaterIsPoured()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<yangqidexingzhi>();
        foreach (var f in new[] { "shui1", "shui2", "huocai", "tiesi", "huocaitou" })
            typeof(yangqidexingzhi).GetField(f).SetValue(s, T(f, typeof(MeshRenderer)));
        s.daoshui = T("daoshui"); s.daoshui.SetParent(T("daoshuiParent"));
        foreach (var f in new[] { "ganguoqian", "mutan", "bolipian1", "bolipian2", "jiqiping1", "shuizhu", "mutanhuo", "go", "xiaoguo", "ranshao" })
            typeof(yangqidexingzhi).GetField(f).SetValue(s, Go(f, typeof(MeshRenderer)));
        s.daoshui.parent.gameObject.SetActive(false);
        s.shuizhu.SetActive(false);
        RunClean(1);
        s.mutanjianyan();
        EngineLoop.Run(400);   // 7.2 s: the charcoal is burning down
        Assert.True(s.mutanhuo.activeSelf);
        Assert.False(s.bolipian1.activeSelf);
        EngineLoop.Run(120);
        Assert.Equal(Vector3.zero, s.mutan.transform.localScale);
        Assert.False(s.ganguoqian.activeSelf);
        Assert.True(s.daoshui.parent.gameObject.activeSelf);
        Assert.True(s.daoshui.CompareTag("un3"));
        Assert.True(s.shuizhu.activeSelf);
    }

    // 验证MnO2的催化作用: with MnO2 and a dropper of H2O2 the liquid rises and bubbles; the splint then
    // brought in catches fire.
    [Fact]
    public void Mno2MakesPeroxideBubbleAndTheSplintFlares()
    {
        EngineLoop.Reset();
        Path("dijiabeiguan", new Vector3(0, 0.3f, 0), new Vector3(0, 0.2f, 0));
        Path("tiyeluxian", new Vector3(0, 0.2f, 0), new Vector3(0, 0.3f, 0));
        Path("mutiaoweizhi", new Vector3(0, 0.3f, 0), new Vector3(0, 0.25f, 0));
        var s = Go("Scene").AddComponent<yanzhengmno2decuihuazuoyong>();
        s.mutiao = T("mutiao"); s.diguan = T("diguan"); s.yaoshao = T("yaoshao");
        s.yeti = T("yeti", typeof(MeshRenderer));
        s.qipao = P("qipao"); s.daoyan = P("daoyan"); s.diye = P("diye"); s.huomiao = P("huomiao");
        s.huomiao.gameObject.SetActive(false);
        RunClean(1);
        s.jiarumno2();
        s.dijiah2o2();
        EngineLoop.Run(350);
        Assert.Equal(0.05f, s.yeti.GetComponent<Renderer>().material.GetFloat("_Cutoff"));
        Assert.True(s.qipao.gameObject.activeSelf);
        Assert.Equal(0.5f, s.qipao.startLifetime);
        Assert.False(s.huomiao.gameObject.activeSelf);
        s.jianyan();
        EngineLoop.Run(60);
        Near(new Vector3(0, 0.25f, 0), s.mutiao.position);
        Assert.True(s.huomiao.gameObject.activeSelf);
    }

    // 酒精灯 (水的沸腾): the cap lifts, the lamp is lit, and ximei puts the flame out.
    [Fact]
    public void LampCapLiftsAndTheFlameLights()
    {
        EngineLoop.Reset();
        var s = Go("gaizi").AddComponent<shuidefeiten_jjd>();
        s.transform.position = new Vector3(1, 0.8f, 0);
        s.huomiao = Go("huomiao");
        RunClean(1);
        Assert.False(s.huomiao.activeSelf);
        s.opengaizi();
        EngineLoop.Run(30);
        Near(new Vector3(0.97f, 0.85f, 0), s.transform.position);
        s.SendMessage("open1");
        EngineLoop.Run(30);
        Assert.True(s.huomiao.activeSelf);
        Near(new Vector3(0.87f, 0.02f, 0), s.transform.position);
        s.SendMessage("ximei");
        Assert.False(s.huomiao.activeSelf);
    }

    // 显微镜的结构: hovering a part shows its name, from the language table that the scene's main script
    // (phy_chu_030) loads, half a second in; leaving clears it. The parts' keys (info) are the scene's data and
    // not in the project: a key of the common table, loaded with it, stands in.
    [Fact]
    public void MicroscopePartShowsItsNameOnHover()
    {
        EngineLoop.Reset();
        Cam();
        Go("phy_chu_030").AddComponent<phy_chu_030>();
        var go = Go("mujing");
        Go("outline", typeof(MeshRenderer)).transform.SetParent(go.transform);
        var s = go.AddComponent<xianweijingdejiegou>();
        s.info = "Player_Chinese"; s.strLanguage1 = "mujing"; s.txt = Go("txt").AddComponent<Text>(); s.pl = Go("pl").AddComponent<Image>();
        RunClean(30);
        Assert.False(s.pl.enabled);
        go.SendMessage("OnMouseOver");
        Assert.True(s.pl.enabled);
        Assert.Equal("Player_Chinese", s.txt.text);
        go.SendMessage("OnMouseExit");
        Assert.Equal("", s.txt.text);
    }

    // 转盘式电能表: hovering the meter shows its note.
    [Fact]
    public void MeterShowsItsNoteOnHover()
    {
        EngineLoop.Reset();
        Go("Camera", typeof(Camera));
        var s = Go("dianbiao").AddComponent<zhuanpanshidiannengbiao>();
        s.txt = Go("txt").AddComponent<Text>(); s.pl = Go("pl").AddComponent<Image>();
        // The meters' keys are the scene's data and not in the project (its table ships empty): a key of the
        // common table, loaded with it, stands in.
        s.strQianZhui = "电能表"; s.strKeyWord = "Player_Chinese";
        RunClean(1);
        Assert.False(s.pl.enabled);
        s.SendMessage("OnMouseOver");
        Assert.True(s.pl.enabled);
        Assert.Equal("电能表 Player_Chinese", s.txt.text);
    }

    // 用简易装置制取蒸馏水: the scraps go into the flask one after another; only then does heating
    // light the flame, the bubbling grows and the distillate drips.
    [Fact]
    public void DistillingStartsOnlyAfterTheScrapsAreIn()
    {
        EngineLoop.Reset();
        foreach (var n in new[] { "jarufeisi", "jarufeisi2", "jarufeisi3" }) Path(n, new Vector3(0, 0.1f, 0));
        var s = Go("Scene").AddComponent<yongjianyizuangzizhiquzhengliusui>();
        s.huomiao = Go("huomiao"); s.psqipao = P("psqipao"); s.psshuidi = P("psshuidi");
        s.sgshui = T("sgshui", typeof(MeshRenderer)); s.shaopingshui = T("shaopingshui"); s.shaobeisui = T("shaobeisui", typeof(MeshRenderer));
        s.fs1 = Go("fs1"); s.fs2 = Go("fs2"); s.ps = Go("ps");
        s.huomiao.SetActive(false); s.psshuidi.gameObject.SetActive(false);
        s.psqipao.emissionRate = 0;
        RunClean(1);
        s.jiare();
        Assert.False(s.huomiao.activeSelf);
        s.jiarufeisi();
        EngineLoop.Run(310);
        Near(new Vector3(0, 0.1f, 0), s.ps.transform.position);
        s.jiare();
        Assert.True(s.huomiao.activeSelf);
        EngineLoop.Run(510);   // 10 per second up to 100
        Assert.Equal(100f, s.psqipao.emissionRate);
        Assert.True(s.psshuidi.gameObject.activeSelf);
    }

    // 自制温度计: in hot water the liquid column rises, in cold water it falls.
    [Fact]
    public void HomemadeThermometerRisesInHotWater()
    {
        EngineLoop.Reset();
        Cam();
        var go = Go("wenduji", typeof(BoxCollider), typeof(Rigidbody));
        go.GetComponent<Rigidbody>().isKinematic = true;
        var s = go.AddComponent<zizhiwenduji>();
        s.shuizhu = T("shuizhu"); s.shuizhu.localScale = new Vector3(1, 0.005f, 1);
        s.min = 0.002f; s.max = 0.008f;
        var hot = Go("ReShui_Trigger", typeof(BoxCollider));
        hot.GetComponent<BoxCollider>().isTrigger = true;
        RunClean(50);
        Assert.Equal(0.0058f, s.shuizhu.localScale.y, 4);
        hot.transform.position = new Vector3(5, 0, 0);
        EngineLoop.Run(1);
        var cold = Go("LengShui_Trigger", typeof(BoxCollider));
        cold.GetComponent<BoxCollider>().isTrigger = true;
        EngineLoop.Run(300);
        Assert.Equal(0.002f, s.shuizhu.localScale.y, 4);
    }

    // 电磁波: switched on the radio sounds; the rubbed contact swings ten times and ends at its start.
    [Fact]
    public void ContactSwingsAndTheRadioCrackles()
    {
        EngineLoop.Reset();
        var s = Go("Scene", typeof(AudioSource)).AddComponent<shiduanshixudedianliuchanshendiancibo>();
        s.GetComponent<AudioSource>().clip = new AudioClip(); s.GetComponent<AudioSource>().loop = true;
        s.dot1 = T("dot1"); s.gmeCP001 = T("CP001");
        s.transStart = T("start"); s.transSecond = T("second");
        s.transSecond.position = new Vector3(0.05f, 0, 0);
        s.sl = Go("sl").AddComponent<Scrollbar>(); s.sd = Go("sd").AddComponent<Slider>();
        s.theSound = new[] { new AudioClip() };
        s.sl.value = 1; s.sd.value = 0.5f;
        RunClean(2);
        Assert.True(s.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.5f, s.GetComponent<AudioSource>().volume);
        s.buttonclick1();
        EngineLoop.Run(25);   // 5 frames a pass: 5 of 20 passes
        Near(s.transSecond.position, s.gmeCP001.position);
        EngineLoop.Run(100);   // the 20 passes are done: it stays at the start
        Near(s.transStart.position, s.gmeCP001.position);
        s.sl.value = 0;
        EngineLoop.Run(1);
        Assert.False(s.GetComponent<AudioSource>().isPlaying);
    }

    // 影响扩散快慢的因素: the drops go in, the molecules start moving after 1.5 s, and the particle
    // view shows them in place of the coloured water; the water dots get their speed from WaterMoveCtrl075.
    [Fact]
    public void DiffusionDropsGoInAndTheParticleViewShowsTheMolecules()
    {
        EngineLoop.Reset();
        Go("Main Camera", typeof(Camera)).transform.SetParent(T("CameraTable"));
        var s = Go("Scene").AddComponent<yingxiangkuosankuaimandeyingsu>();
        s.dg1 = T("dg1"); s.dg2 = T("dg2"); s.dg1_1 = T("dg1_1"); s.dg2_1 = T("dg2_1");
        s.ps1 = P("ps1"); s.ps2 = P("ps2"); s.mat = new Material();
        s.gmeNeiDan1 = T("NeiDan1", typeof(MeshRenderer)); s.gmeNeiDan2 = T("NeiDan2", typeof(MeshRenderer));
        s.gmeNeiDanAwake1 = T("Awake1"); s.gmeNeiDanAwake2 = T("Awake2");
        s.MiniBtn = Go("MiniBtn"); Texts(s);
        s.listWaterMesh1 = new List<MeshRenderer>(); s.listWaterMesh2 = new List<MeshRenderer>(); s.listDotMesh = new List<MeshRenderer>();
        var dot = Go("dot", typeof(MeshRenderer), typeof(Rigidbody)); dot.AddComponent<SphereDotMove075>();
        foreach (var n in new[] { "ctrl1", "ctrl2" })
        {
            var c = Go(n).AddComponent<SphereMoveCtrl075>();
            c.enabled = false; c.perfabSphere = dot; c.Spherecount = 5; c.CreateSpherePos = Go(n + "pos");
            if (n == "ctrl1") s.DotCtrl1 = c; else s.DotCtrl2 = c;
        }
        RunClean(1);
        Assert.Equal("YiJianChongZhi", s.textBtnReset.text);
        Assert.False(s.dg1.gameObject.activeSelf);
        s.buttonclick();
        Assert.True(s.dg1.gameObject.activeSelf);
        Assert.Equal(1f, s.ps1.emissionRate);
        EngineLoop.Run(80);
        Assert.True(s.DotCtrl1.enabled);
        Assert.Equal(10, s.listDotMesh.Count);
        s.MiniMethond();
        Assert.True(s.listDotMesh[0].enabled);
        Assert.False(s.gmeNeiDan1.GetComponent<MeshRenderer>().enabled);
        Assert.True(s.gmeNeiDanAwake1.gameObject.activeSelf);
        var water = Go("water"); water.SetActive(false);
        var wd = Go("wd", typeof(MeshRenderer), typeof(Rigidbody)); wd.transform.SetParent(water.transform);
        wd.GetComponent<Rigidbody>().useGravity = false; wd.AddComponent<SphereDotMove075>();
        var w = water.AddComponent<WaterMoveCtrl075>(); w.waterMoveSpeed = 2; w.waterScaleSpeed = 0.5f;
        water.SetActive(true);
        EngineLoop.Run(15);
        var v = wd.GetComponent<Rigidbody>().velocity;
        Assert.True(v != Vector3.zero && Mathf.Abs(v.x) <= 1 && Mathf.Abs(v.y) <= 1 && Mathf.Abs(v.z) <= 1);
    }

    static float Ang(float a) { a = (a % 360 + 360) % 360; return a > 180 ? a - 360 : a; }
    static Camera Cam(string name = "Main Camera")
    {
        Lab3D.labScene.initFieldOfView1Value = 60; Lab3D.labScene.near1 = 0.01f; Lab3D.labScene.far1 = 100;
        var c = Go(name).AddComponent<Camera>(); c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -1); return c;
    }

    // 探究声音强弱与振幅的关系: the slider sets the striker's swing and strength; the click swings it and
    // restarts the trace; the swing's end (fun) plays the sound at that strength, starts the wave and
    // hands the striker back to the slider.
    [Fact]
    public void StrikerStrengthFollowsTheSlider()
    {
        EngineLoop.Reset();
        Cam();
        var gb = Go("gb", typeof(LineRenderer)).AddComponent<phy_chu_097>();
        gb.chuzi = T("chuzi"); gb.paomo = T("paomo"); gb.lineIndex = 5;
        gb.zongxiangfangdabili = new[] { 1f }; gb.zongxiangzhongjian = new[] { 0f };
        var s = Go("chuizi", typeof(AudioSource)).AddComponent<tanjiushengyingdeqiangruoyushengmeyingsuyouguan>();
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.minValue = -50; s.sd.maxValue = 50; s.sd.value = 25;
        s.gb = gb; s.theSound = new AudioClip { samples = 44100 };   // 1 s
        RunClean(1);
        Assert.Equal(335f, s.transform.eulerAngles.z, 3);
        s.buttonclick();
        Assert.Equal(0, gb.lineIndex);
        EngineLoop.Run(13);   // the 0.25 s swing ends and calls fun
        Assert.Equal(255f, s.transform.localEulerAngles.z, 2);
        Assert.Equal(0.5f, s.GetComponent<AudioSource>().volume);
        Assert.True(s.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.3f, gb.height, 4);
        Assert.Equal(0.9f, gb.heightSpeed, 4);
        s.sd.value = -25;
        EngineLoop.Run(1);
        Assert.Equal(25f, s.transform.eulerAngles.z, 3);
    }

    // Shine_014: the object with it glows every frame through its highlighter.
    [Fact]
    public void ShineHighlightsEveryFrame()
    {
        EngineLoop.Reset();
        var go = Go("deng", typeof(HighlighterController), typeof(Shine_014));
        RunClean(2);
        Assert.True(go.GetComponent<HighlightingSystem.Highlighter>().highlightedOnce);
    }

    // 热水/冷水 labels: each follows its beaker on screen, 100 px to its side.
    [Fact]
    public void WaterLabelsFollowTheirBeakersOnScreen()
    {
        EngineLoop.Reset();
        var cam = Cam();
        var s = Go("show").AddComponent<showtext>();
        s.positionReShui = T("re"); s.positionLengShui = T("leng"); s.textReShui = T("reText"); s.textLengShui = T("lengText");
        s.positionLengShui.position = new Vector3(0.1f, 0, 0);
        RunClean(1);
        Near(cam.WorldToScreenPoint(Vector3.zero) + new Vector3(-100, 0, 0), s.textReShui.position);
        Near(cam.WorldToScreenPoint(new Vector3(0.1f, 0, 0)) + new Vector3(100, 0, 0), s.textLengShui.position);
    }

    // The particle picture: the mesh takes the shape of _CanvasWeChat_S and each live particle sits
    // on its vertex, 10% out.
    [Fact]
    public void ParticlesSitOnTheSourceMeshVertices()
    {
        EngineLoop.Reset();
        var src = Go("_CanvasWeChat_S", typeof(MeshFilter)).GetComponent<MeshFilter>();
        src.mesh = new Mesh { vertices = new[] { Vector3.up, Vector3.right, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
        var s = Go("pic", typeof(MeshFilter)).AddComponent<SingleParticleControl>();
        s.pars = P("pars"); s.pars.Emit(2);
        RunClean(2);
        Assert.Equal(3, s.GetComponent<MeshFilter>().mesh.vertexCount);
        var ps = new ParticleSystem.Particle[2];
        s.pars.GetParticles(ps);
        Near(Vector3.right * 1.1f, ps[1].position);
    }

    // Microscopic dots: every 0.25 s each grandchild dot gets a new random speed within Speed x scale.
    [Fact]
    public void MicroDotsGetRandomSpeeds()
    {
        EngineLoop.Reset();
        var s = Go("dots").AddComponent<WeiGuanDotMove>();
        s.Speed = 2; s.xSpeedScale = 0.5f; s.ySpeedScale = 0; s.zSpeedScale = 1;
        var g = T("group"); g.SetParent(s.transform);
        var dot = Go("dot", typeof(Rigidbody)); dot.transform.SetParent(g);
        dot.GetComponent<Rigidbody>().useGravity = false;
        RunClean(14);
        var v = dot.GetComponent<Rigidbody>().velocity;
        Assert.True(v != Vector3.zero && Mathf.Abs(v.x) <= 1 && v.y == 0 && Mathf.Abs(v.z) <= 2);
    }

    // 用火柴模拟链式反应: the button resets the matches and lights the first; it burns after its fade.
    [Fact]
    public void ChainReactionLightsTheFirstMatch()
    {
        EngineLoop.Reset();
        Go("CenterEyeAnchor", typeof(Camera));
        var s = Go("Scene").AddComponent<yonghuocaimonilianshifanyin>();
        var h = Go("h", typeof(MeshRenderer)).AddComponent<huocairanshaotexiao>();
        h.transform.SetParent(T("row"));
        h.bang = T("bang", typeof(MeshRenderer)); h.tmp = T("tmp"); h.texiao = Go("texiao"); h.ef = T("ef"); h.speed = 1;
        s.h = h; s.hcobj = Go("hcobj"); s.hc = new[] { h.transform }; s.bang = new[] { h.bang }; s.tex = new[] { Go("tex") };
        RunClean(1);
        s.buttonclick();
        Near(new Vector3(-0.176f, 0.073f, 0f), s.hcobj.transform.position);
        Assert.False(s.tex[0].activeSelf);
        Assert.True(h.texiao.activeSelf);
        EngineLoop.Run(55);
        Assert.True(h.ran);
    }

    // 摩擦起电: once rubbed, a paper bit near the rod snaps onto it; its reset puts it back.
    [Fact]
    public void PaperBitSnapsToTheRubbedRod()
    {
        EngineLoop.Reset();
        Cam();
        var main = Go("mainscripts").AddComponent<muochaqidian>();
        main.prefab = T("suizi");
        var rod = Go("shape_cube");
        var bit = Go("bit").AddComponent<SuiZiPianCtrl>();
        bit.transform.position = new Vector3(0.01f, 0, 0);
        RunClean(1);
        main.isDo = true; main.Dis = 0.045f;
        EngineLoop.Run(1);
        Assert.Same(rod.transform, bit.transform.parent);
        Assert.Equal(0.044f, main.Dis, 5);
        Assert.Contains(bit.gameObject, main.papers);
        bit.ResetState();
        Assert.Null(bit.transform.parent);
        Near(new Vector3(0.01f, 0, 0), bit.transform.position);
    }

    // 条形磁体的磁场分布: in the middle band the needle lies along the magnet; outside it follows the
    // circle through the two poles.
    [Fact]
    public void NeedleFollowsTheFieldCircle()
    {
        EngineLoop.Reset();
        var s = Go("probe").AddComponent<tixingcitidecichangfenbu>();
        s.cizheng = T("cizheng"); s.dot1 = T("dot1"); s.dot2 = T("dot2"); s.dotmin = T("dotmin"); s.dotmax = T("dotmax");
        s.dot1.position = new Vector3(0, 0, 1); s.dot2.position = new Vector3(1, 0, 0);
        s.dotmin.position = new Vector3(-0.1f, 0, 0.1f); s.dotmax.position = new Vector3(0.1f, 0, -0.1f);
        RunClean(1);
        Assert.Equal(270f, s.cizheng.eulerAngles.y, 3);
        s.transform.position = new Vector3(-1, 0, 0);
        s.cizheng.rotation = Quaternion.identity;
        EngineLoop.Run(1);
        Assert.Equal(270f, s.cizheng.eulerAngles.y, 3);
        s.transform.position = new Vector3(0, 0, -1);
        EngineLoop.Run(1);
        Assert.Equal(0f, Ang(s.cizheng.eulerAngles.y), 3);
    }

    // 透镜对光的作用: the light is brightest with the lens at its focus and sinks as it moves away.
    [Fact]
    public void LensBrightnessPeaksAtItsFocus()
    {
        EngineLoop.Reset();
        Cam();
        var s = Go("lens").AddComponent<toujingduiguangdezhuoyong>();
        s.light = Go("light").AddComponent<Light>(); s.pointLight = Go("point").AddComponent<Light>();
        s.transform.localPosition = new Vector3(0.1f, 0, 0);
        RunClean(1);
        Assert.Equal(10f, s.light.intensity, 4);
        Assert.Equal(4.5f, s.pointLight.intensity, 4);
        Assert.Equal(-15f, s.light.transform.localPosition.y, 3);
        s.transform.localPosition = new Vector3(0.3f, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal(0.5f, s.light.intensity, 4);
        Assert.Equal(0f, s.pointLight.intensity);
        Assert.Equal(-395f, s.light.transform.localPosition.y, 2);
    }

    // 水和乙醇能互溶: red ink colours the water; only then ethanol is dropped in, the tube rights itself
    // and can be shaken.
    [Fact]
    public void InkThenEthanolMixInTheTube()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<shuiheyichunnenghurong>();
        s.shiguan = Go("shiguan"); s.yeti = T("yeti", typeof(MeshRenderer));
        s.shui = new Material { color = Color.blue }; s.moshui = new Material { color = Color.red };
        s.dimoshui = Go("dimoshui"); s.diyichun = Go("diyichun");
        s.dimoshui.SetActive(false); s.diyichun.SetActive(false);
        RunClean(1);
        s.jiayichun();
        Assert.False(s.diyichun.activeSelf);
        s.hongmoshui();
        Assert.True(s.dimoshui.activeSelf);
        EngineLoop.Run(150);
        Assert.False(s.dimoshui.activeSelf);
        Assert.Equal(1f, s.yeti.GetComponent<Renderer>().material.GetColor("_Color").r);
        s.jiayichun();
        EngineLoop.Run(150);
        Assert.Equal(1.8f, s.yeti.GetComponent<Renderer>().material.GetFloat("_Int"));
        Assert.False(s.diyichun.activeSelf);
        Assert.Equal(0f, Ang(s.shiguan.transform.eulerAngles.z), 2);
    }

    static Collision Hit(string name)
    {
        var c = new Collision();
        typeof(Collision).GetProperty("collider").SetValue(c, Go(name, typeof(BoxCollider)).GetComponent<Collider>());
        return c;
    }

    // 探究形状改变对质量是否有影响: the plasticine and the ice keep to their ranges; the balance reads the sum
    // of what lies on it, the pressing button flattens the plasticine, and the view button moves the camera
    // to the balance and back; the hint shows over a listed piece and hides, text and all, over another one.
    // (The melting speed is never set, so melting moves nothing.)
    [Fact]
    public void BalanceReadsWhatLiesOnItAndShapeChangesNothing()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var cam = Cam(); Go("VR Model", typeof(Camera));
        var xpn = Go("xpn", typeof(Rigidbody)); xpn.transform.position = new Vector3(1, 0.05f, 0);
        xpn.AddComponent<tanjiuxzztduizhiliangshifouyouyingxiang_xpn>();
        var ice = Go("ice", typeof(Rigidbody)); ice.transform.position = new Vector3(-1, 0.05f, 0);
        ice.AddComponent<tanjiuxzztduizhiliangshifouyouyingxiang>();
        var s = Go("dzc").AddComponent<tanjiuxzztduizhiliangshifouyouyingxiang_dzc>();
        s.ice = ice.transform; s.xpn = xpn.transform; s.shui = T("shui", typeof(MeshRenderer)); s.shaoBei = T("shaoBei");
        s.tm = Go("tm").AddComponent<TextMesh>(); s.tiShiTextVR = Go("tvr").AddComponent<TextMesh>();
        s.gmePanelControl = Go("panel"); for (int i = 0; i < 4; i++) T("c" + i).SetParent(s.gmePanelControl.transform);
        s.gmeNieZi = Go("niezi"); T("xxx").SetParent(T("famaxiang"));
        s.tiShiPC = T("tishiPC"); s.tiShiVR = T("tishiVR"); s.tiShiTextPC = Go("tpc").AddComponent<Text>(); s.viewText = Go("view").AddComponent<Text>();
        s.tuoPanTianPing = T("tuopan"); s.tuoPanTianPing.position = new Vector3(0.3f, 0.1f, 0);
        RunClean(2);
        Assert.Equal(0.7f, xpn.transform.position.x, 4);
        Assert.Equal(-0.7f, ice.transform.position.x, 4);
        s.tiShiTextPC.transform.SetParent(s.tiShiPC); Input.mousePosition = new Vector3(640, 400, 0);
        var pointed = Go("ice1", typeof(BoxCollider)); pointed.transform.position = new Vector3(0, 0.02f, 0);
        EngineLoop.Run(1);
        Assert.True(s.tiShiPC.gameObject.activeSelf);
        pointed.name = "cup";
        EngineLoop.Run(1);
        Assert.False(s.tiShiPC.gameObject.activeSelf);
        Assert.True(s.tiShiTextPC.gameObject.activeSelf);
        pointed.SetActive(false);
        s.SendMessage("OnCollisionEnter", Hit("xpn"));
        s.SendMessage("OnCollisionEnter", Hit("xpn001"));
        EngineLoop.Run(1);
        Assert.Equal("213", s.tm.text);
        s.SendMessage("OnCollisionExit", Hit("xpn"));
        EngineLoop.Run(1);
        Assert.Equal("88", s.tm.text);
        s.buttonclick1();
        EngineLoop.Run(60);
        Assert.Equal(0.5f, xpn.transform.localScale.y, 3);
        s.OnClickTianPingShiJiaoButton();
        Assert.Equal("复位天平角度", s.viewText.text);
        EngineLoop.Run(300);
        Assert.False(s.isMove);
        Near(new Vector3(0.3f, 0.3f, -0.4f), cam.transform.position);
    }

    // 蒸发致冷: the thermometer leaving the alcohol (a collider named by a hidden string, here its key)
    // cools to the cold mark, 0.6 a second in the fan's range, then warms back 0.05 a second to the room
    // mark; the fan turns before it.
    [Fact]
    public void EvaporationCoolsTheThermometer()
    {
        EngineLoop.Reset();
        Go("1884", typeof(Camera));
        var s = Go("wenduji").AddComponent<zhengfazhilen>();
        s.shuizhu = T("shuizhu"); s.kedu = T("kedu"); s.shanzi = T("shanzi");
        s.changwen = 1; s.lenshuiwendu = 0.9f; s.shanshanzishudu = 100;
        s.gmeFollow = Go("follow"); s.gmeCanvasShow = Go("canvas"); s.textBtnReset = Go("btn").AddComponent<Text>();
        s.gmeFollow.transform.position = new Vector3(0, 0.3f, 0);
        s.transform.position = new Vector3(0.05f, 0, 0);
        RunClean(1);
        Assert.Equal("30782", s.textBtnReset.text);
        Assert.Equal(1f, s.kedu.localScale.y);
        s.SendMessage("OnTriggerExit", Go("36710", typeof(BoxCollider)).GetComponent<Collider>());
        EngineLoop.Run(10);
        Assert.Equal(0.901f, s.kedu.localScale.y, 4);
        Assert.Equal(22f, s.shanzi.eulerAngles.z, 2);
        Assert.Equal(0.3f, s.gmeCanvasShow.transform.position.y);
        EngineLoop.Run(50);
        Assert.False(s.jiujing);
        Assert.True(s.kedu.localScale.y > 0.9f && s.kedu.localScale.y < 1f);
    }

    // 声波能传递能量吗: the scrollbar at 1 plays the sound and shakes the candle-flame particles by the
    // data, the volume slider and the speaker's place; at 0 it stops and they rest.
    [Fact]
    public void SoundShakesTheParticlesOnlyWhilePlaying()
    {
        EngineLoop.Reset();
        Cam();
        var s = Go("ps").AddComponent<shenbonengchuandinengliangma>();
        var ps = s.GetComponent<ParticleSystem>() ?? s.gameObject.AddComponent<ParticleSystem>();
        ps.Emit(3);
        s.sd = Go("sd").AddComponent<Slider>(); s.scrbar = Go("sb").AddComponent<Scrollbar>();
        s.ads = Go("ads").AddComponent<AudioSource>(); s.ads.clip = new AudioClip(); s.ads.loop = true;
        s.lz = T("lz"); s.lz.position = new Vector3(-0.1f, 0, 0); s.ysq = T("ysq");
        s.dataTra = T("data"); var d = T("d0"); d.SetParent(s.dataTra);
        for (int i = 0; i < 2; i++) { var t = T("p" + i); t.SetParent(d); t.localPosition = new Vector3(0, 1, 0); }
        s.textBtn1 = Go("t1").AddComponent<Text>(); s.textBtn2 = Go("t2").AddComponent<Text>();
        s.sd.value = 0.5f; s.valuechange();
        Assert.Equal(0.5f, s.ads.volume);
        s.scrbar.value = 1;
        RunClean(3);
        Assert.Equal("0220_pao_mo", s.textBtn1.text);
        Assert.True(s.ads.isPlaying);
        Assert.Equal(-0.0975f, s.transform.position.x, 4);
        var parts = new ParticleSystem.Particle[3];
        ps.GetParticles(parts);
        Assert.All(parts, p => Assert.True(Mathf.Abs(p.rotation) <= 0.2f * 0.5f * 45 + 1e-4f));
        s.scrbar.value = 0;
        EngineLoop.Run(1);
        Assert.False(s.ads.isPlaying);
        Assert.Equal(0, s.count);
        ps.GetParticles(parts);
        Assert.All(parts, p => Assert.Equal(0f, p.rotation));
    }

    // 声音是振动产生的: dragging the rod holds its end within range; let go it springs back and sounds.
    [Fact]
    public void RodIsPulledThenSoundsWhenLetGo()
    {
        EngineLoop.Reset();
        Cam(); Input.mousePosition = new Vector3(640, 400, 0);
        var s = Go("gan", typeof(BoxCollider), typeof(AudioSource)).AddComponent<shengyingshizhengyangchanshengde>();
        s.sp = T("sp"); s.ctrlpt = T("ctrlpt"); s.theSound = new AudioClip();
        RunClean(1);
        Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        Assert.True(s.dwn);
        Near(new Vector3(0, 0.08f, 0), s.ctrlpt.position);
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        Assert.False(s.dwn);
        Assert.Equal(0.28f, s.GetComponent<AudioSource>().pitch);
        Assert.NotNull(s.ctrlpt.GetComponent<iTween>());
    }

    // 自制水果电池: with both plates in one fruit the needle turns by their distance; the copper and
    // iron materials are kept as copies.
    [Fact]
    public void FruitBatteryTurnsTheNeedleWithBothPlatesIn()
    {
        EngineLoop.Reset();
        Go("Camera", typeof(Camera));
        var main = Go("main").AddComponent<zizhishuiguodianci>();
        main.gmeTongPian = Go("tong", typeof(MeshRenderer)); main.gmeTiePian = Go("tie", typeof(MeshRenderer));
        main.gmeTongPian.GetComponent<MeshRenderer>().material.color = Color.red;
        var fruit = Go("1", typeof(BoxCollider)); fruit.GetComponent<BoxCollider>().isTrigger = true;
        fruit.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        var zizhen = Go("zizhen");
        zizhishuiguodianci_tp Plate(string n, float x)
        {
            var go = Go(n, typeof(TCControler), typeof(BoxCollider), typeof(Rigidbody));
            go.GetComponent<Rigidbody>().isKinematic = true; go.transform.position = new Vector3(x, 0, 0);
            go.SetActive(false);
            var p = go.AddComponent<zizhishuiguodianci_tp>();
            p.dot = T(n + "dot"); p.cry = T(n + "cry"); p.cry1 = T(n + "cry1"); p.zizhen = zizhen;
            return p;
        }
        var a = Plate("a", 0); var b = Plate("b", 0.05f);
        a.tp = b; b.tp = a; a.oth = b.gameObject; b.oth = a.gameObject;
        a.gameObject.SetActive(true); b.gameObject.SetActive(true);
        RunClean(60);
        Assert.Equal("1", a.cs);
        Assert.Equal(8f, zizhen.transform.eulerAngles.z, 2);
        Assert.Equal(Color.red, main.materialTong.color);
        Assert.NotSame(main.gmeTongPian.GetComponent<MeshRenderer>().material, main.materialTong);
    }

    // 铁钉生锈条件的探究: water fills both tubes to 0.08; only then oil floats up to 0.11 and the nail
    // starts to rust; the drying agent's cotton and then the stopper drop into place.
    [Fact]
    public void NailTubesFillThenOilAndDryingAgentGoIn()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<tedeshengxiutiaojiandetanjiu>();
        s.shui1 = T("shui1", typeof(MeshRenderer)); s.shui2 = T("shui2", typeof(MeshRenderer));
        s.ding1 = T("ding1", typeof(MeshRenderer)); s.ding2 = T("ding2"); s.ding3 = T("ding3");
        s.mat = new Material { color = Color.yellow }; s.mianhua = Go("mianhua"); s.saizi = Go("saizi");
        s.mianhua.SetActive(false); s.saizi.SetActive(false);
        RunClean(1);
        s.jiayou();
        s.jashui();
        EngineLoop.Run(150);
        Material m1 = s.shui1.GetComponent<Renderer>().material, m2 = s.shui2.GetComponent<Renderer>().material;
        Assert.Equal(0.08f, m1.GetFloat("_FullAmount"));
        Assert.Equal(0.08f, m2.GetFloat("_ColorPosition"));
        s.jiayou();
        EngineLoop.Run(50);
        Assert.Equal(0.11f, m2.GetFloat("_ColorPosition"));
        Assert.NotNull(s.ding1.GetComponent<iTween>());
        s.jiaganzhaoji();
        Assert.True(s.mianhua.activeSelf);
        EngineLoop.Run(60);
        Assert.True(s.saizi.activeSelf);
        Assert.Equal(0f, s.mianhua.transform.position.y, 4);
    }

    // 氧气的实验室制取: the spoon loads the tube, the stopper goes in, heating lights the lamp; the
    // collected jar's liquid then sinks to 0.17 and the glass plate covers it. The steps between are
    // the scene's animation events (zy1, ssz2, jr2, jqp1), sent here by name.
    [Fact]
    public void OxygenIsMadeAndCollected()
    {
        EngineLoop.Reset();
        Path("jiqiping", new Vector3(0, 0.2f, 0), new Vector3(0.1f, 0.2f, 0)); Path("jiujingden1", Vector3.zero, new Vector3(0, 0.05f, 0));
        var s = Go("Scene").AddComponent<yangqideshiyanshizhiqu>();
        foreach (var f in new[] { "jiaosai", "shiguanzhu", "yaoshao", "jiujingden", "jiqiping", "sg_hunhewu", "mutou", "bolipian", "denggai", "mianhua" })
            typeof(yangqideshiyanshizhiqu).GetField(f).SetValue(s, T(f, typeof(MeshRenderer)));
        s.yeti = T("yeti", typeof(MeshRenderer)); s.yeti.GetComponent<Renderer>().material.SetFloat("_Cutoff", 0.07f);
        s.qipao = P("qipao"); s.daoyan = P("daoyan"); s.huomiao = P("huomiao");
        s.huomiao.gameObject.SetActive(false); s.sg_hunhewu.gameObject.SetActive(false);
        RunClean(1);
        Assert.Equal(0.08f, s.denggai.position.y, 4);
        s.zhuangyao();
        Assert.True(s.daoyan.isPlaying);
        s.SendMessage("zy1");
        Assert.True(s.sg_hunhewu.gameObject.activeSelf);
        s.jiare();
        Assert.False(s.huomiao.gameObject.activeSelf);
        s.saijingsaizi();
        s.SendMessage("ssz2");
        s.jiare();
        Assert.True(s.huomiao.gameObject.activeSelf);
        s.SendMessage("jr2");
        s.SendMessage("jqp1");
        Assert.False(s.bolipian.gameObject.activeSelf);
        EngineLoop.Run(520);
        Assert.Equal(0.17f, s.yeti.GetComponent<Renderer>().material.GetFloat("_Cutoff"));
        Assert.True(s.bolipian.gameObject.activeSelf);
    }

    // 用铅笔芯控制小灯泡的亮度: the switch closes by click and the bulb lights, brighter the nearer the clip
    // sits to the lead's end; the clip's wire ends follow it.
    [Fact]
    public void PencilLeadDimsTheBulbWithDistance()
    {
        EngineLoop.Reset();
        Go("Camera", typeof(Camera));
        var s = Go("kaiguan").AddComponent<yongqianbixingkongzhixiaodenpaodeliangdu>();
        s.dengpao = Go("deng").AddComponent<LensFlare>(); s.pointLight = Go("light").AddComponent<Light>();
        var clip = Go("eyj"); clip.SetActive(false);
        var e = clip.AddComponent<yongqianbixingkongzhixiaodengpaodeliangdu_eyj>();
        e.dot = T("dot"); e.cry = T("cry"); e.cry1 = T("cry1"); e.cry1.position = new Vector3(0, 1, 0);
        clip.SetActive(true);
        s.eyj = e.transform; s.eyj2 = T("eyj2"); s.zz = T("zz");
        s.eyj.position = s.eyj2.position = new Vector3(-0.29f, 0, 0);
        RunClean(1);
        Assert.False(s.dengpao.enabled);
        s.SendMessage("OnMouseUp");
        EngineLoop.Run(1);
        Assert.True(s.dengpao.enabled);
        Assert.Equal(0.7f, s.dengpao.brightness, 4);
        Assert.Equal(4.5f, s.pointLight.intensity, 4);
        s.eyj.position = new Vector3(-0.1f, 0, 0);
        e.dot.position = new Vector3(0.1f, 0, 0);
        EngineLoop.Run(1);
        Assert.Equal(1.08f, s.pointLight.intensity, 4);
        Near(e.dot.position, e.cry.position);
        Near(new Vector3(0.1f, 1, 0), e.cry1.position);
        s.SendMessage("OnMouseUp");
        EngineLoop.Run(1);
        Assert.Equal(0f, s.pointLight.intensity);
    }

    // 什么情况下磁可以生电: the magnet moving in the coil swings the pointer, which settles back; a slider
    // move ends, on release, with the base gliding back to its start, the sliders following; the dots ride
    // on the base.
    [Fact]
    public void MovingMagnetSwingsThePointerAndTheBaseGlidesBack()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        Go("1884", typeof(Camera));
        var s = Go("dizuo").AddComponent<shengmeqingkuangxiacikeyishengdian>();
        Slider Sd(string n) { var sd = Go(n).AddComponent<Slider>(); sd.minValue = -1; sd.maxValue = 1; return sd; }
        s.sdx = Sd("sdx"); s.sdy = Sd("sdy"); s.sdz = Sd("sdz");
        s.zhizhen = T("zhizhen"); s.gmeCylinder = Go("cylinder"); s.ButtonText = Go("bt").AddComponent<Text>(); s.gmeShowLine = Go("line"); Texts(s);
        var d = Go("d").AddComponent<shengmeqingkuangxiacikeyishengdian_dot>();
        d.transform.SetParent(s.transform); d.dot1 = T("dot1"); d.dot2 = T("dot2");
        RunClean(1);
        Assert.Equal("39460", s.ButtonText.text);
        s.gmeCylinder.transform.localPosition = new Vector3(0, 0, -0.01f);
        EngineLoop.Run(3);
        Assert.True(s.angleS > 1);
        EngineLoop.Run(200);
        Assert.Equal(0f, s.angleS, 2);
        s.sdx.value = 0.05f; s.SliderValueChange(0.05f);
        Lab3D.mouseState = 1;
        EngineLoop.Run(2);
        Near(new Vector3(0.05f, 0, 0), d.dot2.position);
        Lab3D.mouseState = 0;
        EngineLoop.Run(60);
        Assert.Equal(0f, s.sdx.value, 4);
        Assert.Equal(0f, s.transform.position.x, 4);
    }

    // 验电器可以显示物体是否带电: touched by the hand the electroscope moves to its place; the charged rod
    // touching it then spreads the leaves, and the button folds them back.
    [Fact]
    public void ChargedRodSpreadsTheLeaves()
    {
        EngineLoop.Reset();
        yandianqikeyixianshiwutishifoudaidian.mcblb = yandianqikeyixianshiwutishifoudaidian.ydqdaidian = false;
        var s = Go("ydq", typeof(Rigidbody)).AddComponent<yandianqikeyixianshiwutishifoudaidian>();
        s.p1 = Go("p1"); s.p2 = Go("p2");
        RunClean(1);
        s.SendMessage("OnCollisionEnter", Hit("XH_zijunWBYHZXG_01"));
        Assert.False(yandianqikeyixianshiwutishifoudaidian.ydqdaidian);
        s.SendMessage("OnTriggerEnter", Go("NodeVR", typeof(BoxCollider)).GetComponent<Collider>());
        EngineLoop.Run(15);
        Near(new Vector3(-0.4f, 0.05f, -0.187f), s.transform.position);
        s.SendMessage("OnCollisionEnter", Hit("XH_zijunWBYHZXG_01"));
        EngineLoop.Run(110);
        Assert.True(yandianqikeyixianshiwutishifoudaidian.ydqdaidian);
        Assert.Equal(30f, s.p1.transform.eulerAngles.z, 2);
        Assert.Equal(330f, s.p2.transform.eulerAngles.z, 2);
        s.buttonclick();
        EngineLoop.Run(30);
        Assert.False(yandianqikeyixianshiwutishifoudaidian.mcblb);
        Assert.Equal(0f, Ang(s.p1.transform.eulerAngles.z), 2);
    }

    // 研究气泡的运动规律: after the tube turns over, the clock runs, each mark the bubble passes takes the time,
    // at the top the bubble stops and the button to show the gaps appears.
    [Fact]
    public void BubbleIsTimedPastTheMarks()
    {
        EngineLoop.Reset();
        Go("camera", typeof(Camera));
        var s = Go("tube").AddComponent<yanjiuqipaodeyundongguilv>();
        s.qipao = Go("qipao").AddComponent<Rigidbody>(); s.qipao.useGravity = false;
        s.txtTime = Go("time").AddComponent<Text>(); s.gmeBtnShow = Go("btn");
        s.Text3DMesh = new TextMesh[2]; s.listMesh = new List<TextMesh> { Go("gap").AddComponent<TextMesh>() };
        for (int i = 0; i < 2; i++) { s.Text3DMesh[i] = Go("m" + i).AddComponent<TextMesh>(); s.Text3DMesh[i].transform.position = new Vector3(0, 0.3f * (i + 1), 0); }
        RunClean(1);
        s.buttonclick1();
        Assert.False(s.gmeBtnShow.activeSelf);
        EngineLoop.Run(52);
        Assert.True(Quaternion.Angle(Quaternion.Euler(-90, 0, 0), s.transform.rotation) < 0.1f);
        s.qipao.velocity = Vector3.up;
        EngineLoop.Run(60);
        Assert.Equal("0.340s", s.Text3DMesh[0].text);
        Assert.Equal("0.640s", s.Text3DMesh[1].text);
        Assert.True(s.gmeBtnShow.activeSelf);
        Assert.Equal(Vector3.zero, s.qipao.velocity);
        s.ShowDiffer();
        Assert.Equal("0.300s", s.listMesh[0].text);
    }

    // 学会使用秒表: pressing the start button runs the hands (12 degrees a second), the reset button stops
    // them at zero; the view button shows the big view.
    [Fact]
    public void StopwatchStartsAndResets()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        Go("Camera", typeof(Camera));
        var s = Go("miaobiao").AddComponent<xuehuishiyongmiaobiao1>();
        foreach (var f in new[] { "gmeZhiZhenBig", "gmeZhiZhenSmall", "gmeView1", "gmeView2", "gmeCamera1", "gmeCameraFollow1", "gmeCameraReset1",
            "gmeCamera2", "gmeCameraFollow2", "gmeCameraReset2", "gmeFinger1", "gmeFinger2", "gmeRawImageMin", "gmeRawImageSec" })
            typeof(xuehuishiyongmiaobiao1).GetField(f).SetValue(s, Go(f));
        s.gmeOpenOff = Go("openoff", typeof(TCControler)); s.gmeReset = Go("reset", typeof(TCControler));
        s.gmeCameraReset1.transform.position = new Vector3(0, 1, 0);
        s.textBigView = Go("tv").AddComponent<Text>();
        RunClean(1);
        s.gmeOpenOff.layer = 8; Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        Lab3D.mouseState = 0;
        EngineLoop.Run(50);
        Assert.Equal(348f, s.gmeZhiZhenBig.transform.localEulerAngles.z, 0);
        s.gmeReset.layer = 8; Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        Lab3D.mouseState = 0;
        EngineLoop.Run(5);
        Assert.Equal(Vector3.zero, s.gmeZhiZhenBig.transform.localEulerAngles);
        Assert.Equal(new Vector3(0, 1, 0), s.gmeCamera1.transform.position);
        s.ShowView();
        Assert.Equal("查看小景", s.textBigView.text);
        Assert.True(s.gmeView1.activeSelf);
    }

    // 液体内部压强的特点: the probe's guide points follow it, the assist-line button names its next act and,
    // on release, the probe snaps to the check height within 0.02; at that depth (0.1) the U-tube's left
    // column rises and its right one falls from 2.25 by rou*h*g = 0.98.
    [Fact]
    public void PressureProbeSnapsToTheCheckHeight()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var go = Go("探头右"); go.SetActive(false);
        var s = go.AddComponent<yetileibuyaqiangdetedian>();
        s.gmePanelControl = Go("panel"); for (int i = 0; i < 5; i++) T("b" + i).SetParent(s.gmePanelControl.transform);
        s.gmeCheck1 = Go("check1"); s.gmeCheck1.transform.position = new Vector3(0, 0.1f, 0); s.gmeCheck3 = Go("check3");
        foreach (var f in new[] { "dot", "curydot", "l", "r", "tb", "dot2", "curydot2", "cp0", "cp1" })
            typeof(yetileibuyaqiangdetedian).GetField(f).SetValue(s, T(f));
        s.gmeRotote = Go("rot"); s.gmeAssistLine = Go("assist"); s.textAssistLine = Go("ta").AddComponent<Text>();
        s.Yeti = new GameObject[0]; s.rou = 1;
        go.SetActive(true);
        go.transform.position = new Vector3(0, 0.115f, 0); go.layer = 8;
        s.tb.position = new Vector3(0, 0.3f, 0); s.dot.position = new Vector3(1, 2, 3);
        s.AssistLine();
        Assert.Equal("关闭辅助线", s.textAssistLine.text);
        Lab3D.mouseState = 1;
        RunClean(1);
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        Assert.Equal(0.1f, go.transform.position.y);
        Near(new Vector3(0, 0.4f, 0), s.cp1.position);
        Near(s.dot.position, s.curydot.position);
        Assert.Equal(3.23f, s.l.localScale.y, 4);
        Assert.Equal(1.27f, s.r.localScale.y, 4);
        s.AssistLine();
        Assert.False(s.gmeAssistLine.activeSelf);
    }

    // 探究影响浮力大小的因素: the block in the water raises the level by its depth (0.2 at 0.02 deep) and the
    // level falls back when it leaves; the spring over a beaker may go lower, and over the water the water's
    // collider is off. (disScale, the pointer's factor, is never set, so the pointer stays put.)
    [Fact]
    public void BlockInWaterRaisesTheLevel()
    {
        EngineLoop.Reset();
        Go("bbbCamrea", typeof(Camera));
        var go = Go("wukuai", typeof(Rigidbody)); go.SetActive(false); go.GetComponent<Rigidbody>().useGravity = false;
        var s = go.AddComponent<tanjiuyingxiangfulidaxiaodeyingsu>();
        s.zhizhen = T("zhizhen"); s.shui = T("shui"); s.yanshui = T("yanshui"); s.tanHuang = T("tanhuang");
        s.tanHuangTc = Go("tc").AddComponent<TCControler>();
        s.shuiTra = T("shuiTra", typeof(MeshCollider)); s.yanShuiTra = T("yanShuiTra", typeof(MeshCollider));
        go.SetActive(true);
        go.transform.position = new Vector3(0, 0.31f, 0);
        s.tanHuang.position = new Vector3(-0.05f, 0, 0);
        RunClean(1);
        Assert.Equal(0.4f, s.tanHuangTc.min.y);
        Assert.False(s.shuiTra.GetComponent<MeshCollider>().enabled);
        var water = Go("DaBTianPingParent", typeof(BoxCollider)).GetComponent<Collider>();
        s.SendMessage("OnTriggerEnter", water);
        EngineLoop.Run(1);
        Assert.Equal(1.1f, s.shui.localScale.z, 4);
        s.SendMessage("OnTriggerExit", water);
        EngineLoop.Run(1);
        Assert.Equal(1f, s.shui.localScale.z);
    }

    // 探究不同物质吸热升温的现象: Start puts the flames out and the thermometers rest at the start mark; the
    // start button sends the matches to the burners, which light them, and both columns rise (the second
    // faster, up to maxscaley, which the scene sets) while a reading is logged every 5 s.
    [Fact]
    public void HeatingSceneLogsRisingTemperatures()
    {
        EngineLoop.Reset();
        Go("iniTCameraExperiment1", typeof(Camera));
        Tip();
        var s = Go("Scene").AddComponent<tanjiubutongwuzhixireshengwendexianxiang>();
        s.Boli1 = Go("b1"); s.Boli2 = Go("b2"); s.dot1 = T("d1"); s.dot2 = T("d2"); s.txt = Go("txt").AddComponent<Text>();
        s.kedu = T("kedu"); s.kedu2 = T("kedu2"); s.qipao = P("qipao"); s.huomiao = P("h1"); s.huomiao2 = P("h2");
        s.huoChai = Go("hc1"); s.huoChai2 = Go("hc2"); Serialized(s, "maxscaley", 11.24f);
        s.g1 = Go("g1"); s.g2 = Go("g2"); s.g3 = Go("g3"); s.g4 = Go("g4");
        s.huomiao.Play();
        RunClean(2);
        Assert.False(s.huomiao.isPlaying);
        Assert.Equal(2.2f, s.kedu.localScale.y);
        s.buttonclick1();
        RunClean(550);   // 11 s: the matches arrive after 1 s; readings at 5 s and 10 s
        Assert.True(s.huomiao.isPlaying);
        var t1 = System.Text.RegularExpressions.Regex.Matches(s.txt.text, "反应时间:([0-9.]+)");
        var t2 = System.Text.RegularExpressions.Regex.Matches(s.txt.text, "结果:([0-9.]+)");
        Assert.Equal(3, t1.Count);   // the starting row and two readings
        for (int i = 1; i < 3; i++)
        {
            Assert.True(float.Parse(t1[i].Groups[1].Value) > float.Parse(t1[i - 1].Groups[1].Value), s.txt.text);
            Assert.True(float.Parse(t2[i].Groups[1].Value) > float.Parse(t1[i].Groups[1].Value), s.txt.text);
        }
        Assert.True(s.kedu2.localScale.y > s.kedu.localScale.y && s.kedu.localScale.y > 2.2f);
    }

    static GameObject Arrow(string name, System.Type walker)
    {
        var a = Go(name, walker);
        for (int i = 0; i < 2; i++) { var c = T(name + i, typeof(MeshRenderer)); c.SetParent(a.transform); T(name + i + "0", typeof(MeshRenderer)).SetParent(c); }
        return a;
    }

    // 探究通电螺线管的外部磁场: the switch lights the lamp; with the field shown, reversing the current flips
    // the arrows and their walk, and the compass needle (on the field circle) swings round; the needle's
    // piece keeps only vertical motion.
    [Fact]
    public void ReversingTheCurrentFlipsTheArrowsAndTheNeedle()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0; xiaocizhen104.ischanged = false;
        Go("searchView", typeof(Camera));
        var s = Go("Scene").AddComponent<tanjiutongdianluocianguandewaibucichang>();
        s.script = Go("kaiguan").AddComponent<OpenOffCtrl>();
        s.gmeDengPaoLight = Go("light"); s.ButtonTest = Go("bt").AddComponent<Text>();
        foreach (var f in new[] { "gmeLine1", "gmeLine2", "gmeLine11", "gmeLine22" })
            typeof(tanjiutongdianluocianguandewaibucichang).GetField(f).SetValue(s, Go(f).AddComponent<MeshRenderer>());
        s.gmeCylinder1 = Go("c1"); s.gmeCylinder2 = Go("c2"); s.gmeCylinder3 = Go("c3");
        s.gmeJianTouParent = Go("arrows"); var arrow = Arrow("arrow", typeof(SplineWalkerDistance)); arrow.transform.SetParent(s.gmeJianTouParent.transform);
        s.listGme1 = new List<GameObject> { Go("g1") }; s.listGme2 = new List<GameObject> { Go("g2") };
        Go("Point_1"); Go("Point_2");
        var needle = Go("needle", typeof(Rigidbody)); T("xiaocizheng").SetParent(needle.transform);
        var n = needle.AddComponent<xiaocizhen104>(); n.scriptOpenOff = s.script; n.scriptMain = s;
        var cz = Go("cizhen", typeof(Rigidbody)).AddComponent<tanjiutongdianluoxianguandewaibucichang_cizhen>();
        cz.GetComponent<Rigidbody>().useGravity = false;
        RunClean(1);
        Assert.False(s.gmeDengPaoLight.activeSelf);
        s.script.IsOpen = true;
        s.Button2();
        EngineLoop.Run(1);
        Assert.True(s.gmeDengPaoLight.activeSelf);
        Assert.True(arrow.transform.GetChild(1).GetComponent<MeshRenderer>().enabled);
        Assert.False(arrow.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
        s.buttonclick();
        Assert.False(arrow.transform.GetChild(1).GetComponent<MeshRenderer>().enabled);
        Assert.True(arrow.GetComponent<SplineWalkerDistance>().Forward);
        Assert.False(s.gmeCylinder1.activeSelf);
        Assert.True(s.listGme2[0].activeSelf);
        cz.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 1);
        EngineLoop.Run(100);
        Assert.Equal(180f, n.cizheng.localEulerAngles.y, 0);
        Assert.Equal(Vector3.zero, cz.GetComponent<Rigidbody>().velocity);
        Assert.Contains(Lab3D.labObjs, o => o.gmeObj == cz.gameObject);
    }

    // 通电螺线管的磁场: 2500 filings are strewn; knocking (the button, or layer 8) with the switch closed shakes
    // them once; with it open knocking does nothing; the field arrows show and hide; the student supply's
    // switch flips by click.
    [Fact]
    public void FilingsShakeOnlyWithTheSwitchClosed()
    {
        EngineLoop.Reset();
        Go("Leyf_Camera", typeof(Camera));
        var prefab = Go("tiexe").AddComponent<tongdianluoxianguandecichang_tiexe>(); prefab.canmove = true;
        var s = Go("Scene").AddComponent<tongdianluoxianguandecichang>();
        s.prefab = prefab.transform; s.kg = T("kg"); s.QiJianZuHe = T("zuhe");
        s.tmpSwitch = Go("switch", typeof(Image), typeof(Scrollbar)).AddComponent<_Switch_S>();
        s.gmeJianTouParent = Go("arrows"); s.gmeJianTouMain = Arrow("main", typeof(TextSplineWalkerDistanceMain));
        s.gmeJianTouFollow = Arrow("follow", typeof(TextSplineWalkerDistance));
        s.ListCylinderLeft = new List<MeshRenderer>(); s.l = new Material();
        s.tmpKaiGuan = Go("dianyuan").AddComponent<xueshengdianyuan048>(); s.tmpKaiGuan.zhishideng = Go("deng"); s.tmpKaiGuan.script = s;
        s.tmpKaiGuan.guikg = Go("guikg").AddComponent<Scrollbar>();
        s.gmeExamTheory = Go("exam"); Texts(s);
        RunClean(1);
        Assert.Equal("回位按钮", s.textBtnReset.text);
        Assert.Equal(2500, s.ListTieXieCtrl.Count);
        Assert.Equal(26, s.ListCylinderLeft.Count);
        s.ShowD();
        Assert.True(s.ListCylinderLeft[25].enabled);
        Assert.True(s.gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>().enabled);
        s.gameObject.layer = 8;
        EngineLoop.Run(1);
        Assert.True(s.ListTieXieCtrl[0].gomove);
        EngineLoop.Run(6);
        Assert.False(s.ListTieXieCtrl[0].gomove);
        s.kg.rotation = Quaternion.Euler(0, 0, 24);
        s.buttonclick2();
        Assert.False(s.ListTieXieCtrl[0].gomove);
        s.tmpKaiGuan.SendMessage("OnMouseDown");
        Assert.Equal(24f, s.tmpKaiGuan.transform.eulerAngles.z, 3);
        Assert.False(s.tmpKaiGuan.zhishideng.activeSelf);
        Assert.Equal(0f, s.tmpKaiGuan.guikg.value);
        s.tmpKaiGuan.SendMessage("OnMouseDown");
        Assert.True(s.tmpKaiGuan.zhishideng.activeSelf);
    }

    // 线圈不能连续转动: the balance presets pin the coil (and close the switch); the current and force
    // buttons show their markers only while the switch is closed; the arrows ride crossed on the anchors;
    // let go of a preset with the switch closed, the free coil swings toward 270.
    [Fact]
    public void CoilPresetsPinItAndShowTheCurrent()
    {
        EngineLoop.Reset();
        Go("1-Cam1", typeof(Camera));
        var s = Go("xianquan").AddComponent<xiangquanbunenglianxuzhuandong>();
        foreach (var f in new[] { "dianyuan", "kaiguan", "l1", "l2", "l1dot", "l2dot", "JT1", "JT2" })
            typeof(xiangquanbunenglianxuzhuandong).GetField(f).SetValue(s, T(f));
        foreach (var f in new[] { "xianShiShouLi", "xianShiDianLiu", "State_Z", "State_C", "State_S" })
            typeof(xiangquanbunenglianxuzhuandong).GetField(f).SetValue(s, Go(f).AddComponent<Text>());
        s.dl = Go("dl"); Texts(s);
        var d = Go("d").AddComponent<xianquanbunenglianxuzhuandong_dot>(); d.curydot = s.l1dot;
        d.transform.position = new Vector3(0.1f, 0.2f, 0);
        s.kaiguan.rotation = Quaternion.Euler(315, 270, 270);
        RunClean(1);
        Assert.Equal("resetScene", s.textBtnReset.text);
        s.buttonclick2(); s.buttonclick3();
        EngineLoop.Run(1);
        Assert.False(s.dl.activeSelf);
        Near(new Vector3(0.1f, 0.2f, 0), s.l1.position);
        Near(new Vector3(0.115f, 0.2f, 0), s.JT2.position);
        s.buttonclick5();
        EngineLoop.Run(1);
        Assert.Equal(270f, s.transform.eulerAngles.z, 3);
        Assert.True(s.dl.activeSelf);
        Assert.True(s.l1.gameObject.activeSelf);
        Assert.True(s.blance);
        s.buttonclick6();
        EngineLoop.Run(1);
        Assert.Equal(225f, s.transform.eulerAngles.z, 3);
        s.buttonclick6();
        EngineLoop.Run(20);
        Assert.True(s.transform.eulerAngles.z > 230);
    }

    // 真空罩中的闹钟: with the alarm on, its sound under the jar rises to 0.6; pumping the air out (the
    // arrow shows) fades it to silence, letting air in brings it back, the alarm off mutes it; the hands
    // show the time and the pump arrow bobs. (Scene names come from hidden strings: here their keys.)
    [Fact]
    public void AlarmFadesAsTheJarIsPumped()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        Go("1884", typeof(Camera));
        var sw = Go("31756", typeof(Image), typeof(Scrollbar)).AddComponent<_Switch_S>(); sw.switchState = true;
        var s = Go("naozhong", typeof(AudioSource)).AddComponent<zhengkongzhaozhongdelaozhong>();
        s.transform.position = new Vector3(0.043f, 0.1f, 0);
        s.jt = Go("jt").AddComponent<zhengkongzhaozhongdelaozhongjiantou>().transform;
        s.famen = T("famen"); s.zhaozi = T("zhaozi", typeof(Rigidbody), typeof(BoxCollider)); s.fz = T("fz"); s.sz = T("sz");
        s.zhaozi.GetComponent<Rigidbody>().useGravity = false;
        s.zhaozi.position = new Vector3(0.043f, 0.27f, 0);
        s.GetComponent<AudioSource>().clip = new AudioClip(); Texts(s);
        RunClean(350);
        Assert.Equal("30782", s.textBtn4.text);
        var ads = s.GetComponent<AudioSource>();
        Assert.Equal(0.6f, ads.volume, 4);
        Assert.Equal((80f + System.DateTime.Now.Minute * 6) % 360f, s.fz.localEulerAngles.z, 0);
        s.buttonclick1();
        float y = s.jt.position.y;
        EngineLoop.Run(5);
        Assert.Equal(y + 0.0025f, s.jt.position.y, 5);
        EngineLoop.Run(350);
        Assert.Equal(0f, ads.volume);
        s.buttonclick4();
        Assert.False(s.jt.gameObject.activeSelf);
        EngineLoop.Run(50);
        Assert.Equal(0.1f, ads.volume, 3);
        sw.GetComponent<Scrollbar>().value = 0;
        EngineLoop.Run(1);
        Assert.Equal(0f, ads.volume);
    }

    // 探究二力平衡的条件: a weight dragged onto the left hook hangs there; the card let go slides toward the
    // heavier side, the hooks and the hung weight following it. Reset reloads the scene and leaves no entry
    // for the destroyed weight among the draggable objects.
    [Fact]
    public void CardSlidesTowardTheHeavierHook()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        tanjiuerlipinghendetiaojian_gz Hook(string n, float x)
        {
            var h = Go(n, typeof(BoxCollider)).AddComponent<tanjiuerlipinghendetiaojian_gz>();
            h.GetComponent<BoxCollider>().isTrigger = true; h.GetComponent<BoxCollider>().size = Vector3.one * 0.02f;
            h.transform.position = new Vector3(x, 0.2f, -0.021f); T("tft").SetParent(h.transform, false);
            return h;
        }
        var s = Go("kapian").AddComponent<tanjiuerlipinghendetiaojian>();
        s.gzL = Hook("JDStartPos", -0.2f); s.gzR = Hook("JDStartPos1", 0.2f);
        foreach (var f in new[] { "PaperR", "dot1_2", "PaperL", "dot2_2", "crydot1_1", "crydot1_2", "crydot2_1", "crydot2_2", "cddot", "gm1", "gm2", "gm3", "gm4" })
            typeof(tanjiuerlipinghendetiaojian).GetField(f).SetValue(s, T(f));
        s.Hand = Go("Hand");
        var w = Go("gm", typeof(BoxCollider), typeof(Rigidbody)); w.GetComponent<BoxCollider>().size = Vector3.one * 0.02f;
        w.transform.position = new Vector3(0, 0.2f, -0.021f); T("tft").SetParent(w.transform, false);
        var gm = w.AddComponent<tanjiuerlipinghendetiaojian_gm>();
        RunClean(1);
        w.layer = 8; Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        w.transform.position = new Vector3(-0.2f, 0.2f, -0.021f);
        EngineLoop.Run(2);
        Assert.Same(w.transform, s.gzL.linkobj);
        Lab3D.mouseState = 0; w.layer = 0;
        s.buttonclick1();
        EngineLoop.Run(60);
        Assert.Equal(1, s.mL); Assert.Equal(0, s.mR);
        Assert.False(s.Hand.activeSelf);
        Assert.True(s.transform.position.x < -0.04f);
        Assert.Equal(0.2f + s.transform.position.x, s.gzL.transform.position.y, 4);
        Near(s.gzL.transform.position, w.transform.position);
        var lo = Lab3D.labObjs.Find(o => o.gmeObj == w);
        Assert.NotNull(lo);
        s.buttonclick3();
        EngineLoop.Run(1);
        Assert.True(w == null);
        Assert.DoesNotContain(lo, Lab3D.labObjs);
    }

    // 小球的惯性: the button draws the springy paddle back, it swings and knocks the ball off at the set
    // speed, then springs back to rest. Let go past -10 degrees on a wobble's backswing, the paddle swings and
    // knocks the ball off at the dragged angle's speed; the button pressed during a wobble knocks it at the set
    // speed. The scene button swaps in the egg-and-cup version.
    [Fact]
    public void PaddleKnocksTheBallAway()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        Cam();
        var s = Go("qiupai", typeof(MegaBend)).AddComponent<xiaoqiudeguanxing>();
        s.gp = Go("ball").AddComponent<Rigidbody>(); s.gp.useGravity = false;
        s.xq = T("xq", typeof(Rigidbody)); s.xq.GetComponent<Rigidbody>().useGravity = false;
        s.gmeQP = Go("qp"); s.gmeXQ = s.xq.gameObject; s.gmeDebugText = Go("dbg", typeof(Text));
        s.slider1 = Go("s1").AddComponent<Slider>(); s.timeSlider = Go("ts").AddComponent<Slider>(); s.timeSlider.value = 1;
        s.timeText = Go("tt").AddComponent<Text>(); s.sceneText = Go("st").AddComponent<Text>();
        s.xiaoQiuYiQi1 = T("y1"); s.xiaoQiuYiQi2 = T("y2"); s.jiDan = T("jidan", typeof(Rigidbody)); s.beiZi = T("beizi"); s.dir = T("dir");
        s.jiDan.GetComponent<Rigidbody>().useGravity = false; s.jiDan.position = Vector3.up;
        s.waterMater = new Material(); s.speed = 200; s.baseVelocity = 0.5f; s.forceScaleZiDong = 1;
        RunClean(1);
        s.buttonclick();
        EngineLoop.Run(50);
        Assert.True(s.tan);
        EngineLoop.Run(20);
        Assert.Equal(0.5f, s.gp.velocity.x, 4);
        EngineLoop.Run(30);
        Assert.False(s.tan);
        Assert.Equal(0f, s.GetComponent<MegaBend>().angle);
        s.forceScaleShouDong = 0.01f; s.targetAngel = 20;
        s.OnClickResetButton();
        s.isBoDong = s.isBack = true; s.GetComponent<MegaBend>().angle = -20;
        EngineLoop.Run(20);
        Assert.Equal(0.7f, s.gp.velocity.x, 4);
        EngineLoop.Run(30);
        s.OnClickResetButton();
        s.isBoDong = true;
        s.buttonclick();
        EngineLoop.Run(70);
        Assert.Equal(0.5f, s.gp.velocity.x, 4);
        s.OnClickSceneButton();
        Assert.Equal("防空鸡蛋", s.sceneText.text);
        Assert.False(s.xq.gameObject.activeSelf);
        Assert.Equal(0.2713f, s.jiDan.position.y);
        Assert.Equal(Vector3.zero, s.gp.velocity);
    }

    // 换向器: the reversing button swaps the supply's leads and the current arrows turn with it; the
    // current and force markers show on request while the coil is upright. (speed, the coil's drive, is
    // never set, so the coil does not turn.)
    [Fact]
    public void CommutatorButtonReversesTheCurrentArrows()
    {
        EngineLoop.Reset();
        Go("1884", typeof(Camera));
        var s = Go("zhuanxiangqi").AddComponent<zhuanxiangqi>();
        foreach (var f in new[] { "xianquan", "l1", "l2", "l1dot", "l2dot", "jt1", "jt2", "dot1", "dot2" })
            typeof(zhuanxiangqi).GetField(f).SetValue(s, T(f));
        s.sd = Go("sd").AddComponent<Slider>(); s.dl = Go("dl");
        Texts(s);
        s.dot2.position = new Vector3(0.1f, 0, 0); s.l1dot.position = new Vector3(0, 0.3f, 0);
        RunClean(1);
        Assert.Equal("30782", s.textBtnReset.text);
        s.buttonclick2();
        Near(new Vector3(0.1f, 0, 0), s.dot1.position);
        EngineLoop.Run(1);
        Assert.Equal(180f, s.jt1.localEulerAngles.z, 3);
        s.buttonclick2();
        Near(Vector3.zero, s.dot1.position);
        EngineLoop.Run(1);
        Assert.Equal(0f, Ang(s.jt1.localEulerAngles.z), 3);
        Assert.Equal(180f, s.l2.eulerAngles.z, 3);
        s.buttonclick3(); s.buttonclick4();
        EngineLoop.Run(1);
        Assert.True(s.dl.activeSelf);
        Assert.True(s.l1.gameObject.activeSelf);
        Near(new Vector3(0, 0.3f, 0), s.l1.position);
        s.transform.rotation = Quaternion.Euler(0, 0, 30);
        EngineLoop.Run(1);
        Assert.False(s.dl.activeSelf);
    }

    static TiShiCtrl Tip()
    {
        var tip = Go("TiShi", typeof(RectTransform), typeof(Image));
        Go("body").transform.SetParent(tip.transform);
        Go("tishiMessage", typeof(Text)).transform.SetParent(tip.transform);
        var img = Go("tishiImage", typeof(RectTransform), typeof(Image)).transform; img.SetParent(tip.transform);
        for (int i = 0; i < 3; i++) Go("i" + i).transform.SetParent(img);
        return tip.AddComponent<TiShiCtrl>();
    }

    // 自制太阳能热水器: the thermometer held down in the hot-water pipe reads towards 60 degrees, easing a
    // third of the gap a second; with a cover open the sun button says the sun is off; with the covers closed
    // it turns the lamp sun on, says so and locks the covers; 5 s later the sun is off, the pipes hold hot and
    // warm water and the covers slide again.
    [Fact]
    public void SolarHeaterThermometerReadsTheHotWater()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var tip = Tip();
        Go("默认摄像机", typeof(Camera));
        var go = Go("wenduji", typeof(Rigidbody)); go.SetActive(false);
        var s = go.AddComponent<zizitaiyangnengresuiqi>();
        s.kedu = T("kedu"); s.kedu.localScale = new Vector3(1, 37, 1);
        s.shuiw = T("shuiw"); s.shuib = T("shuib"); s.sun = Go("sun");
        s.boli1 = T("boli1", typeof(TCControler)); s.boli2 = T("boli2", typeof(TCControler));
        s.boli1.position = new Vector3(-0.22f, 0, 0); s.boli2.position = new Vector3(0.22f, 0, 0);
        go.transform.position = new Vector3(-0.2f, 0.012f, 0);
        go.SetActive(true);
        RunClean(1);
        Assert.StartsWith("模型", go.name);
        s.SendMessage("OnTriggerEnter", Go("baibanguanxx4", typeof(BoxCollider)).GetComponent<Collider>());
        go.layer = 8; Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        Lab3D.mouseState = 0;
        EngineLoop.Run(49);
        Assert.Equal(60 - 23 * Mathf.Pow(1 - 0.02f / 3, 50), s.kedu.localScale.y, 2);
        s.boli1.position = new Vector3(-0.3f, 0, 0);
        s.buttonclick();
        Assert.False(s.sun.activeSelf);
        Assert.Equal("自动旋转的太阳已关闭！", tip.textMessage.text);
        s.boli1.position = new Vector3(-0.22f, 0, 0);
        s.buttonclick();
        Assert.True(s.sun.activeSelf);
        Assert.Equal("自动旋转的太阳已打开，开始工作！", tip.textMessage.text);
        Assert.Equal(-0.22f, s.boli1.GetComponent<TCControler>().min.x);
        Assert.Equal(-0.22f, s.boli1.GetComponent<TCControler>().max.x);
        EngineLoop.Run(260);
        Assert.False(s.sun.activeSelf);
        Assert.Equal("baibanguanxx4", s.shuib.name);
        Assert.Equal(-0.505f, s.boli1.GetComponent<TCControler>().min.x);
    }

    // 液体扩散的实验 (osmosis): the beaker set above the funnel pours; the coloured liquid spreads, the
    // water climbs the funnel, the funnel and beaker are moved away and the hints follow the level; the
    // concentration button shows the coloured layers.
    [Fact]
    public void OsmosisRunsOnceTheBeakerIsPlaced()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var tip = Tip();
        Go("MainCamera", typeof(Camera));
        var s = Go("Scene").AddComponent<yetikuosandeshiyan>();
        s.ShaoBei = Go("shaobei", typeof(BoxCollider)); s.PingMian = Go("pingmian"); s.GaiZi = Go("gaizi", typeof(Rigidbody), typeof(BoxCollider));
        s.GaiZi.GetComponent<Rigidbody>().useGravity = false; s.GaiZi.transform.position = Vector3.up * 5;
        s.ytboot = T("ytboot"); s.yt = T("yt", typeof(MeshRenderer)); s.daoshui = T("daoshui", typeof(MeshRenderer), typeof(Animation));
        s.daoshuishaobei = T("dsb", typeof(MeshRenderer)); s.changjingloudou = T("loudou"); s.lddan = T("lddan", typeof(MeshRenderer));
        s.ps = P("ps"); s.text = Go("text").AddComponent<Text>(); s.showButton = Go("show"); s.water = Go("water"); s.bule = Go("bule");
        s.floor = Go("floor"); s.waterCylider = Go("cyl"); s.speed = 0.1f;
        T("w0", typeof(MeshRenderer)).SetParent(s.water.transform);
        RunClean(1);
        Assert.True(s.PingMian.activeSelf);
        s.ShaoBei.transform.position = new Vector3(0, 0.3f, 0);
        EngineLoop.Run(1);
        Assert.False(s.PingMian.activeSelf);
        Assert.True(s.b);
        Assert.True(s.daoshui.GetComponent<Animation>().isPlaying);
        EngineLoop.Run(35);
        Assert.True(s.showButton.activeSelf);
        Assert.False(s.floor.activeSelf);
        EngineLoop.Run(500);
        Assert.False(s.b);
        Assert.Equal(0.15f, s.yt.GetComponent<Renderer>().material.GetFloat("_DECAY1"), 2);
        Assert.Equal("盖上盖子", tip.textMessage.text);
        Near(new Vector3(-0.23f, 0.14f, 0), s.ShaoBei.transform.position);
        s.OnShowClick();
        Assert.Equal("关闭液体变色", s.text.text);
        Assert.True(s.water.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
        Assert.False(s.waterCylider.activeSelf);
    }

    // 托里拆利实验: the start button turns the filled tube over into the trough; the mercury settles at 76
    // cm, tilting the tube lengthens the column by 1/cos, the readings show angle and pressure, and the
    // knock breaks the tube.
    [Fact]
    public void TorricelliColumnKeepsItsHeightWhenTilted()
    {
        EngineLoop.Reset();
        Cam();
        var holder = T("holder");
        var s = Go("tube").AddComponent<tuolichalishiyan>(); s.transform.SetParent(holder);
        foreach (var f in new[] { "shiguanshuiying", "shuiying", "box", "dot", "zhiChi1m", "kongQiButton", "shiGuanTra", "shuiYingCao", "chuiZi", "analyzeTra", "handTwo", "transShiGuan", "transChuiZiPos" })
            typeof(tuolichalishiyan).GetField(f).SetValue(s, T(f));
        var glass = T("glass"); glass.SetParent(s.shiGuanTra); T("mesh", typeof(MeshFilter), typeof(BoxCollider)).SetParent(glass);
        s.shuiYingCao.SetParent(T("cao", typeof(BoxCollider))); s.handTwo.SetParent(T("hand"));
        s.handmesh = Go("handmesh"); s.btn = Go("btn"); s.gmeLine = Go("line");
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.maxValue = 90; s.sd2 = Go("sd2").AddComponent<Slider>(); s.sd2.minValue = -1;
        Texts(s);
        s.poShiGuan = new Mesh(); s.haoShiGuan = new Mesh();
        s.shiGuanTra.position = new Vector3(0, 0.25f, 0);
        RunClean(1);
        Assert.Equal("IdString14", s.textBtnReset.text);
        s.buttonclick();
        Assert.False(s.btn.activeSelf);
        EngineLoop.Run(320);
        Near(new Vector3(0, 0.25f, 0), holder.position);
        Assert.Equal(0.7545f, s.shuiying.localScale.y, 3);
        s.sd.value = 30;
        EngineLoop.Run(1);
        Assert.Equal(0.7545f / Mathf.Cos(30 * Mathf.Deg2Rad), s.shuiying.localScale.y, 3);
        Assert.Equal("30度", s.Tsd.text);
        Assert.Equal("1.01 ×10^5 Pa", s.Tsd2.text);
        s.OnClickKnockButton();
        EngineLoop.Run(20);
        Assert.True(s.isPo);
        Assert.Same(s.poShiGuan, glass.GetChild(0).GetComponent<MeshFilter>().mesh);
    }

    // 磁体周围的磁场 (scene 045): both compass needles start at a random spot away from the magnet and
    // point along the field circle through the poles (one at once, one easing round); an open switch
    // turns the first back; the button swaps the magnet in.
    [Fact]
    public void CompassNeedlesFollowTheFieldCircle()
    {
        EngineLoop.Reset();
        xiaocizheng.ischanged = false;
        var magnet = Go("citie"); var bu = Go("bu");
        var n1 = Go("n1"); n1.SetActive(false);
        var a = n1.AddComponent<xiaocizheng>();
        a.cizheng = T("cz1"); a.dot1 = T("dot1"); a.dot2 = T("dot2"); a.gmeCiTie = magnet; a.bu = bu; a.kg = T("kg");
        a.textOpen = Go("to").AddComponent<Text>();
        a.dot1.position = new Vector3(0, 0, 1); a.dot2.position = new Vector3(1, 0, 0);
        n1.SetActive(true);
        var n2 = Go("n2"); n2.SetActive(false);
        var b = n2.AddComponent<xiaocizhen045>();
        b.cizheng = T("cz2"); b.dot1 = a.dot1; b.dot2 = a.dot2; b.gmeCiTie = magnet; b.bu = bu;
        n2.SetActive(true);
        RunClean(1);
        Assert.True(Vector3.Distance(magnet.transform.position, n1.transform.position) > 0.25f);
        Assert.True(Vector3.Distance(magnet.transform.position, n2.transform.position) > 0.25f);
        n1.transform.position = n2.transform.position = new Vector3(-1, 0, 0);
        EngineLoop.Run(100);
        Assert.Equal(270f, a.cizheng.eulerAngles.y, 2);
        Assert.Equal(270f, b.cizheng.eulerAngles.y, 1);
        a.kg.rotation = Quaternion.Euler(0, 0, 24);
        EngineLoop.Run(60);
        Assert.Equal(0f, Ang(a.cizheng.eulerAngles.y), 2);
        a.buttonclick2();
        Assert.True(magnet.activeSelf);
        Assert.False(bu.activeSelf);
    }

    // 奥斯特实验 (scene 046): with current the needle turns to the circle round the wire, without it back
    // to north; the button swaps the wire and the magnet.
    [Fact]
    public void NeedleTurnsRoundTheWireWithCurrent()
    {
        EngineLoop.Reset();
        var kexue = Go("kexue").AddComponent<phy_chu_046>();
        kexue.enabled = false;   // the scene's main script (another part's, tested there): here it only holds the magnet
        kexue.c = T("c"); T("dot1").SetParent(kexue.c); T("dot2").SetParent(kexue.c);
        kexue.c.Find("dot1").position = new Vector3(0, 0, 1); kexue.c.Find("dot2").position = new Vector3(1, 0, 0);
        var go = Go("needle"); T("xiaocizheng").SetParent(go.transform); go.transform.position = new Vector3(-1, 0, 0);
        var s = go.AddComponent<xiaocizheng046>();
        s.ct = Go("ct"); s.bu = Go("bu");
        s.ischanged = true;
        RunClean(100);
        Assert.Equal(270f, s.cizheng.eulerAngles.y, 1);
        s.ischanged = false;
        EngineLoop.Run(100);
        Assert.Equal(0f, Ang(s.cizheng.eulerAngles.y), 1);
        s.buttonclick2();
        Assert.True(s.ct.activeSelf);
        Assert.False(s.bu.activeSelf);
    }

    // 探究通电螺线管磁场: reversing the current swaps the wire ends, the arrows' walk and the shown
    // arrows, and the compass needle by the coil turns to the field circle, and half round when reversed.
    [Fact]
    public void ReversingTheCoilCurrentTurnsTheNeedle()
    {
        EngineLoop.Reset();
        xiaocizheng049.ischanged = false;
        Go("AR Camera", typeof(Camera));
        var pp = Go("pp"); pp.SetActive(false);
        var s = pp.AddComponent<tanjiutongdianluoxianguancichang>();
        foreach (var f in new[] { "Line1CP000", "Line1CP001", "Line2CP000", "Line2CP001", "Road1CP000", "Road1CP001", "Road2CP000", "Road2CP001", "kg" })
            typeof(tanjiutongdianluoxianguancichang).GetField(f).SetValue(s, T(f));
        s.Line2CP000.position = new Vector3(0.1f, 0, 0);
        var arrows = T("arrows"); s.gmeJianTouMain = Arrow("main", typeof(TextSplineWalkerDistanceMain)); s.gmeJianTouMain.transform.SetParent(arrows);
        Arrow("f1", typeof(TextSplineWalkerDistance)).transform.SetParent(arrows);
        s.ListCylinderLeft = new List<MeshRenderer> { Go("l").AddComponent<MeshRenderer>() }; s.ListCylinderRight = new List<MeshRenderer> { Go("r").AddComponent<MeshRenderer>() };
        Texts(s);
        s.cizheng = T("cz"); s.cizheng.SetParent(T("czp"));
        foreach (var n in new[] { "DianLiu3Ldot1", "DianLiu3Ldot2" }) T(n).SetParent(pp.transform);
        pp.transform.Find("DianLiu3Ldot1").position = new Vector3(0, 0, 1); pp.transform.Find("DianLiu3Ldot2").position = new Vector3(1, 0, 0);
        pp.SetActive(true);
        var needle = Go("needle"); T("xiaocizheng").SetParent(needle.transform); needle.transform.position = new Vector3(-1, 0, 0);
        var n049 = needle.AddComponent<xiaocizheng049>(); n049.ct = Go("ct"); n049.bu = Go("bu");
        s.IsYouDian = true;
        RunClean(100);
        Assert.Equal("backup", s.textBtnReset.text);
        Assert.Equal(1, s.gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>().listWalkerDistance.Count);
        Assert.Equal(90f, n049.cizheng.eulerAngles.y, 1);
        s.Button2();
        Assert.True(s.ListCylinderLeft[0].enabled);
        s.ChangeTheDir();
        Assert.Equal(0.1f, s.Line1CP000.position.x);
        Assert.False(s.gmeJianTouMain.GetComponent<TextSplineWalkerDistanceMain>().Forward);
        Assert.True(s.ListCylinderRight[0].enabled);
        Assert.False(s.ListCylinderLeft[0].enabled);
        EngineLoop.Run(100);
        Assert.Equal(270f, n049.cizheng.eulerAngles.y, 1);
        n049.buttonclick2();
        Assert.True(n049.ct.activeSelf);
    }

    // 探究通电直导线周围的磁场: switched on, the needle under the wire and the diagram's needles turn
    // across it and the lamp lights; reversing turns them the other way; the current arrows show on request.
    [Fact]
    public void NeedleTurnsAcrossTheStraightWire()
    {
        EngineLoop.Reset();
        Cam();
        var s = Go("Scene").AddComponent<tanjiutongdianzhidaoxianzhouweidecichang>();
        foreach (var f in new[] { "kaiguan", "dir", "pointLight", "dianYuan", "xiaoCiZhenRot", "jianTouTra", "shiYiTuJianTouTra", "huanTra", "shiYiTu",
            "shiYiTuCiZhen1", "shiYiTuCiZhen2", "shiYiTuCiZhen3", "shiYiTuCiZhen4" })
            typeof(tanjiutongdianzhidaoxianzhouweidecichang).GetField(f).SetValue(s, T(f));
        s.scriptOpenOff = Go("kg").AddComponent<OpenOffCtrl>(); s.ButtonTest = Go("bt").AddComponent<Text>(); s.speed = 5;
        RunClean(1);
        Assert.False(s.pointLight.gameObject.activeSelf);
        s.scriptOpenOff.IsOpen = true;
        EngineLoop.Run(100);
        Assert.True(s.pointLight.gameObject.activeSelf);
        Assert.Equal(90f, s.xiaoCiZhenRot.localEulerAngles.y, 1);
        Assert.Equal(180f, s.shiYiTuCiZhen1.localEulerAngles.y, 1);
        Assert.False(s.jianTouTra.gameObject.activeSelf);
        s.OnClickShowIDirButton();
        s.OnClickChangeIButton();
        Assert.Equal("显示反向电流", s.ButtonTest.text);
        EngineLoop.Run(100);
        Assert.True(s.jianTouTra.gameObject.activeSelf);
        Assert.Equal(270f, s.xiaoCiZhenRot.localEulerAngles.y, 1);
        Assert.Equal(180f, s.dianYuan.localEulerAngles.y, 3);
        s.scriptOpenOff.IsOpen = false;
        EngineLoop.Run(100);
        Assert.Equal(0f, Ang(s.xiaoCiZhenRot.localEulerAngles.y), 1);
    }

    // 探究冰的熔化特点: at 0 degrees the button starts melting: the ice shrinks, the water level rises
    // and the graph gets a point each half second. (The heating speed is never set, so the reading only
    // creeps; the level's shader name and the tip are hidden strings, here their keys.)
    [Fact]
    public void IceMeltsAtZeroAndTheGraphGrows()
    {
        EngineLoop.Reset();
        var tip = Tip();
        var s = Go("Scene").AddComponent<tanjiubingderonghuatedian>();
        var ice = T("ice", typeof(Rigidbody)); ice.GetComponent<Rigidbody>().isKinematic = true; ice.position = Vector3.up;
        s.ices = new[] { ice }; s.yspos = new Vector3[1]; s.f1 = 0.5f;
        s.shui = T("shui", typeof(MeshRenderer)); s.ShuiWei = T("shuiwei"); s.kedu = T("kedu"); s.kedu.localScale = new Vector3(1, 3.7f, 1);
        s.yuandian = T("yuandian", typeof(LineRenderer));
        s.gmeCanvasRawImage = Go("canvas"); T("img").SetParent(s.gmeCanvasRawImage.transform); s.gmeRawImageFollow = Go("follow");
        RunClean(1);
        s.buttonclick();
        Assert.Equal(EncryptedStrings.Get(47428), tip.textMessage.text);
        EngineLoop.Run(15);
        Assert.Equal(0.3f / 4.5f, s.shui.GetComponent<Renderer>().material.GetFloat(EncryptedStrings.Get(28004)), 4);
        Assert.Equal(1 - 0.5f * 0.3f, ice.localScale.x, 4);
        Assert.Equal(0f, s.WenDu);
        EngineLoop.Run(40);
        Assert.Equal(2, s.lr.positionCount);
    }

    // 探究蜡烛的熔化特点: the button brings the match to the lamp, which lights, the match goes and the
    // bubbles start; the graph gets a point each half second. (speed and the top mark are never set, so
    // the reading does not rise; the tip is a hidden string, here its key.)
    [Fact]
    public void WaxSceneLampIsLitByTheMatch()
    {
        EngineLoop.Reset();
        var tip = Tip();
        Go("1884", typeof(Camera));
        var s = Go("Scene").AddComponent<tanjiulazhuderonghuatedian>();
        s.ices = new[] { T("la", typeof(Rigidbody)) }; s.yspos = new Vector3[1];
        s.shui = T("shui", typeof(MeshRenderer)); s.ShuiWei = T("shuiwei"); s.kedu = T("kedu");
        s.qipao = P("qipao"); s.huomiao = P("huomiao"); s.yuandian = T("yuandian", typeof(LineRenderer)); s.gmeHuoChai = Go("huochai");
        s.gmeCanvasRawImage = Go("canvas"); T("img").SetParent(s.gmeCanvasRawImage.transform); s.gmeRawImageFollow = Go("follow");
        RunClean(1);
        Assert.False(s.gmeHuoChai.activeSelf);
        s.buttonclick();
        Assert.True(s.gmeHuoChai.activeSelf);
        Assert.Equal(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47428), tip.textMessage.text);
        EngineLoop.Run(60);
        Assert.True(s.huomiao.isPlaying);
        Assert.True(s.qipao.isPlaying);
        Assert.False(s.gmeHuoChai.activeSelf);
        EngineLoop.Run(30);
        Assert.Equal(2, s.lr.positionCount);
    }

    // 使用温度计可能发生的错误: with the thermometer at a fit height and the reading settled, the button shows
    // the reading canvas and the three eye positions (level, above, below) looking at the column's top;
    // moving it hides them.
    // (Its list of touched liquids was never made, so each frame failed: mended. The liquid temperatures
    // and the messages are never set in the code, so the reading settles at 0.)
    [Fact]
    public void EyesShowTheReadingPositions()
    {
        EngineLoop.Reset();
        Cam();
        var s = Go("wenduji").AddComponent<shiyongwendujikenengfashengdecuowu>();
        s.eye_center = Go("ec"); s.eye_up = Go("eu"); s.eye_down = Go("ed");
        s.shuizhu = T("shuizhu", typeof(MeshRenderer)); s.kedu = T("kedu"); s.biao = T("biao");
        s.gmeFollow = Go("follow"); s.gmeCanvasShow = Go("show"); s.textDuShu = Go("ds").AddComponent<Text>();
        s.kedu.localScale = new Vector3(1, 0, 1); s.shuizhu.position = new Vector3(0, 0.1f, 0);
        s.transform.position = new Vector3(0, 0.03f, 0);
        RunClean(1);
        Assert.Equal("DegreeofConfusion", s.textDuShu.text);
        s.SendMessage("OnTriggerEnter", Go("water", typeof(BoxCollider)).GetComponent<Collider>());
        Assert.False(s.gmeCanvasShow.activeSelf);
        s.buttonclick();
        Assert.True(s.eye_up.activeSelf);
        EngineLoop.Run(1);
        Assert.True(s.gmeCanvasShow.activeSelf);
        Near(new Vector3(0, 0.0975f, 0), s.biao.position);
        Near(s.biao.position + new Vector3(0.05f, 0.03f, 0), s.eye_up.transform.position);
        s.transform.position = new Vector3(0, 0.05f, 0);
        EngineLoop.Run(1);
        Assert.False(s.eye_up.activeSelf);
        Assert.False(s.gmeCanvasShow.activeSelf);
    }

    // 光沿水流传播: the light spot stays hidden until the stream reports a hit; particle collisions are not
    // simulated by the stand-in, so only that runs here. (Its list of collision events was never made: mended.)
    [Fact]
    public void LightSpotWaitsForTheStreamToHit()
    {
        EngineLoop.Reset();
        var s = P("shuiliu").gameObject.AddComponent<waterShowerCollision>();
        s.LightSpot = T("spot"); s.LightSpot.gameObject.SetActive(false); s.isStartMove = true;
        RunClean(2);
        Assert.Same(s.GetComponent<ParticleSystem>(), s.part);
        Assert.False(s.LightSpot.gameObject.activeSelf);
    }

    // 注射器吸液: the syringe set on the bottle's face goes to the draw point, the plunger comes off; drawn
    // above 0.54 the liquid shows and the confirm button appears; confirmed, the syringe goes to the ready
    // point, the hand shows, and pushing the end down fills the column and deepens its colour.
    [Fact]
    public void SyringeDrawsThenFillsTheColumn()
    {
        EngineLoop.Reset();
        Cam("Main Camera_sheshiyi");
        var tube = Go("Tube", typeof(BoxCollider), typeof(Rigidbody)); tube.GetComponent<Rigidbody>().isKinematic = true;
        var sgo = Go("YeHua", typeof(BoxCollider)); sgo.transform.SetParent(tube.transform);
        var s = sgo.AddComponent<yehuayimi>();
        s.ZhuSheQi = Go("ZhuSheQi", typeof(BoxCollider), typeof(TCControler)); s.ZhuSheQi.tag = "ZhuSheQi";
        s.ZhuSheQi.transform.position = new Vector3(0.5f, 0.1f, 0);
        s.LaChou = Go("LaChou"); s.LaChou.transform.SetParent(s.ZhuSheQi.transform, false);
        s.GaiZi = Go("GaiZi"); s.GaiZi.transform.SetParent(tube.transform);
        foreach (var f in new[] { "Btn", "ZhuSheQiEnd", "YiMi", "YiMi2", "SaiZi", "hand" })
            typeof(yehuayimi).GetField(f).SetValue(s, Go(f));
        s.ShuiZhu = Go("ShuiZhu", typeof(MeshRenderer)); s.hand.SetActive(false);
        s.LuoDian = T("LuoDian"); s.LuoDian.position = new Vector3(-0.5f, 0, 0);
        s.XiQuPos = T("XiQuPos"); s.XiQuPos.position = new Vector3(-0.1849228f, 0.45f, 0);
        s.ReadyPos = T("ReadyPos"); s.ReadyPos.position = new Vector3(0.2f, 0.45f, 0);
        s.SaiZiPos = T("SaiZiPos"); s.SaiZiPos.position = new Vector3(0.3f, 0.5f, 0);
        RunClean(1);
        var face = Go("TestFaceUp", typeof(BoxCollider)); face.GetComponent<Collider>().isTrigger = true;
        EngineLoop.Run(10);
        Assert.Null(s.GaiZi.transform.parent);
        Near(s.LuoDian.position, s.GaiZi.transform.position);
        Assert.Null(s.LaChou.transform.parent);
        Assert.Equal(0.1857423f, s.ZhuSheQi.GetComponent<TCControler>().min.y);
        s.LaChou.transform.position = new Vector3(-0.1849228f, 0.6f, 0);
        EngineLoop.Run(1);
        Assert.Equal(0.26f, s.YiMi.transform.localScale.z, 4);
        Assert.True(s.Btn.activeSelf);
        s.QueRen();
        EngineLoop.Run(10);
        Assert.True(s.hand.activeSelf);
        Assert.Same(tube.transform, s.GaiZi.transform.parent);
        Assert.Equal(0.6f, s.ZhuSheQiEnd.transform.position.y, 4);
        s.ZhuSheQiEnd.transform.position = new Vector3(0.459f, 0.5f, 0);
        EngineLoop.Run(1);
        Assert.Equal(0.45f, s.ShuiZhu.GetComponent<Renderer>().material.color.a, 4);
        Assert.Equal(1 - 0.034f / 0.084f * 0.5f, s.ShuiZhu.GetComponent<Renderer>().material.GetTextureScale("_MainTex").y, 4);
        Near(s.SaiZiPos.position, s.SaiZi.transform.position);
    }

    // 探究影响电流热效应的因素: with the switch closed the ammeter reads the speed-scaled time, the needle follows
    // the current set by the slider's travel, and both columns rise, the second twice as fast, their labels
    // following; a column at the top (maxscaley, set by the scene) is held there with the over-range tip, the
    // switch bar goes back and the switch opens, which stops the heating. The reset, pressed while paused,
    // lets time run again.
    [Fact]
    public void JouleHeatingColumnsRiseUntilTheTopOpensTheSwitch()
    {
        EngineLoop.Reset();
        Go("Canvas1", typeof(Camera));
        var go = Go("huapian"); go.SetActive(false); go.transform.position = new Vector3(0.1f, 0.2f, 0);
        var s = go.AddComponent<tanjiuyingxiangdianliurexiaoyingdeyingsu>();
        foreach (var f in new[] { "zxp1", "zxp2", "kedu", "kedu2" }) typeof(tanjiuyingxiangdianliurexiaoyingdeyingsu).GetField(f).SetValue(s, T(f, typeof(MeshRenderer)));
        s.kedu.localScale = s.kedu2.localScale = new Vector3(1, 4.25f, 1);
        Serialized(s, "maxscaley", 4.26f);
        s.TimeSpeed = Go("ts").AddComponent<Slider>(); s.TimeSpeed.maxValue = 10; s.TimeSpeed.value = 2;
        Texts(s);
        s.zhen = Go("zhen").AddComponent<DianLiuBiaoZhiZhenCtrl>(); s._OpenOffCtrl = Go("kg").AddComponent<OpenOffCtrl>();
        s.tmpSwitch = Go("switch", typeof(Scrollbar), typeof(Image)).AddComponent<_Switch_S>(); s.tmpSwitch.switchState = true;
        s.kaiguan = Go("xsdy").AddComponent<xueshengdianyuan_kaiguan>(); s.kaig = s.kaiguan.transform;
        s.gmeCanvas1 = Go("c1"); s.gmeCanvas2 = Go("c2"); s._Message = T("msg", typeof(RectTransform)); s._Message.gameObject.SetActive(false);
        go.SetActive(true);
        s._OpenOffCtrl.IsOpen = true;
        RunClean(50);
        Assert.Equal("电流计示数：2.0A", s.txt.text);
        Assert.Equal("倍速：2", s.ShowTimeSpeed.text);
        Assert.Equal(0f, s.zhen.anglePH, 3);
        Assert.Equal(4.2502f, s.kedu.localScale.y, 4);
        Assert.Equal(4.2503f, s.kedu2.localScale.y, 4);
        Assert.Equal(0.206f + (s.kedu.localScale.y - 4.25f) / 40, s.gmeCanvas1.transform.position.y, 5);
        Assert.False(s._Message.gameObject.activeSelf);
        go.transform.position += new Vector3(0.172f, 0, 0);
        s.Jia();
        EngineLoop.Run(1);
        Assert.Equal(3f, s.TimeSpeed.value);
        Assert.Equal(-37.5f, s.zhen.anglePH, 3);
        s.kedu2.localScale = new Vector3(1, 4.26f, 1);
        EngineLoop.Run(1);
        Assert.Equal(4.26f, s.kedu2.localScale.y);
        Assert.True(s._Message.gameObject.activeSelf);
        Assert.Equal("超过电流计最大值，停止增加", s.TipMess.text);
        Assert.Equal(0f, s.tmpSwitch.GetComponent<Scrollbar>().value);
        EngineLoop.Run(1);
        Assert.Equal(22.5f, s.zhen.anglePH);
        Assert.True(s.kedu.localScale.y < 4.26f);
        s.Pause();
        Assert.Equal(0f, Time.timeScale);
        s.click();
        Assert.Equal(1f, Time.timeScale);
    }

    // 验电器间电荷流动: the rod resting with the suspended needle and another rod on it, with the electroscope
    // charged, spreads both electroscopes' leaves to the mean of their angles; taking the needle off folds
    // the second pair back. (The contacts come from the stand-in's collisions: the two lie on the rod.)
    [Fact]
    public void ChargeFlowsAlongTheRodToTheSecondElectroscope()
    {
        EngineLoop.Reset();
        yandianqikeyixianshiwutishifoudaidian.ydqdaidian = true;
        var rod = Go("rod", typeof(BoxCollider), typeof(Rigidbody)); rod.GetComponent<Rigidbody>().isKinematic = true;
        rod.transform.position = new Vector3(0, 0.5f, 0); rod.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        var s = rod.AddComponent<yandianqijiandianheliudong>();
        s.jingshubang = rod.transform;
        foreach (var f in new[] { "p1", "p2", "p3", "p4" }) typeof(yandianqijiandianheliudong).GetField(f).SetValue(s, Go(f));
        s.p1.transform.eulerAngles = new Vector3(0, 0, 30); s.p3.transform.eulerAngles = new Vector3(0, 0, 10);
        GameObject needle = null;
        foreach (var n in new[] { "xuanfuzhizhenyandianqi01", "jingshubang" })
        {
            var o = Go(n, typeof(BoxCollider), typeof(Rigidbody)); o.transform.localScale = new Vector3(0.05f, 0.1f, 0.1f);
            o.transform.position = new Vector3(needle == null ? -0.03f : 0.03f, 0.58f, 0);
            needle = needle ?? o;
        }
        RunClean(110);
        Assert.Equal(20f, s.p1.transform.eulerAngles.z, 2);
        Assert.Equal(340f, s.p2.transform.eulerAngles.z, 2);
        Assert.Equal(20f, s.p3.transform.eulerAngles.z, 2);
        needle.transform.position = new Vector3(0.5f, 2, 0);
        EngineLoop.Run(30);
        Assert.Equal(0f, Ang(s.p4.transform.eulerAngles.z), 2);
        Assert.Equal(20f, s.p1.transform.eulerAngles.z, 2);
    }

    // 响度与什么有关: the ball resting on the tile (a stand-in collision) is pushed once by the knock, at a
    // strength set by the slider; the knock sounds, shakes the tile and, after 0.3 s, the stand moves in;
    // knocking again stops the sound and puts the hand back; the button texts come from the scene's table.
    [Fact]
    public void KnockedTilePushesTheBallOnce()
    {
        EngineLoop.Reset();
        Cam();
        var tile = Go("cizhuan2", typeof(BoxCollider)); tile.transform.localScale = new Vector3(1, 0.02f, 1);
        var ball = Go("pingpangqiu", typeof(SphereCollider), typeof(Rigidbody));
        ball.transform.position = new Vector3(0, 0.1f, 0); ball.transform.localScale = Vector3.one * 0.04f;
        var s = ball.AddComponent<xiangduyushengmeyouguan>();
        s.pingpangqiu = ball.transform; s.dot = T("dot"); s.chuzi = T("chuzi"); s.Hand = Go("Hand");
        var stand = T("stand"); stand.position = new Vector3(0.0407f, 0, 0);
        var holder = T("holder"); holder.SetParent(stand, false); s.yingcha = T("yingcha"); s.yingcha.SetParent(holder, false);
        Texts(s); s.sd = Go("sd").AddComponent<Slider>();
        s.ads = Go("ads").AddComponent<AudioSource>(); s.theSound = new AudioClip { samples = 441000 };
        RunClean(30);
        Assert.Equal("重置", s.textBtnReset.text);
        Assert.True(s.isjiechu);
        s.sd.value = 0.5f; s.valuechange();
        s.buttonclick1();
        EngineLoop.Run(2);
        Assert.False(s.canTan);
        Assert.Equal(2f, s.force);
        Assert.True(ball.GetComponent<Rigidbody>().velocity.x < 0);
        Assert.True(s.ads.isPlaying);
        Assert.Equal(0.5f, s.ads.volume);
        EngineLoop.Run(24);
        Assert.True(stand.position.x < 0.04f);
        s.Hand.SetActive(false);
        s.buttonclick1();
        Assert.False(s.ads.isPlaying);
        Assert.True(s.Hand.activeSelf);
        EngineLoop.Run(20);
        Assert.False(s.Hand.activeSelf);
        Assert.Equal(Quaternion.identity, s.yingcha.rotation);
    }

    // 压力的作用效果: the weight set on the upright table presses it into the sponge (it sinks to 0.035) and
    // rides with it; picked up, it comes off and the table rises; the table button turns the table over
    // (legs up, picture and button text follow), where the weight shows the fourth mark.
    [Fact]
    public void WeightOnTheTablePressesIntoTheSponge()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0; CameraMain_S.IsChange = false;
        Cam();
        var body = Go("body"); body.transform.position = new Vector3(0, 0.1f, 0);
        var s = body.AddComponent<yilidezhuoyongxiaoguo>();
        foreach (var f in new[] { "hm1", "hm2", "hm3", "hm4", "zz", "zm", "yanShiQi" }) typeof(yilidezhuoyongxiaoguo).GetField(f).SetValue(s, T(f));
        s.zz.position = new Vector3(0, 0.055f, 0);
        foreach (var f in new[] { "zhengWu", "zhengYou", "daoWu", "daoYou" }) typeof(yilidezhuoyongxiaoguo).GetField(f).SetValue(s, Sprite.Create(null, new Rect(), Vector2.zero));
        s.shiYiTuImg = Go("img").AddComponent<Image>(); s.zhuoZiButtonText = Go("txt").AddComponent<Text>();
        s.vrMoveInstance = Go("vr").AddComponent<phy_chu_VRMove>(); s.vrMoveInstance.moveObjs = new[] { new phy_chu_VRMove.MoveObjects { moveTra = T("zhuozi") } };
        RunClean(6);
        Assert.True(s.hm2.gameObject.activeSelf);
        Assert.False(s.hm1.gameObject.activeSelf);
        Assert.Equal(0.035f, s.zz.position.y, 4);
        Assert.Same(s.zhengYou, s.shiYiTuImg.sprite);
        Assert.Same(s.yanShiQi, body.transform.parent);
        body.layer = 8; Lab3D.mouseState = 1;
        EngineLoop.Run(1);
        Assert.Null(body.transform.parent);
        Assert.True(s.hm1.gameObject.activeSelf);
        Assert.Equal(0.045f, s.zz.position.y, 4);
        body.layer = 0; Lab3D.mouseState = 0;
        s.OnClickZhuoButton();
        Assert.Equal("复 位", s.zhuoZiButtonText.text);
        Assert.Equal(0.524f, body.transform.position.x);
        Assert.Equal(0.445f, s.zz.position.y);
        body.transform.position = new Vector3(0, 0.1f, 0);
        EngineLoop.Run(1);
        Assert.True(s.hm4.gameObject.activeSelf);
        Assert.False(s.hm3.gameObject.activeSelf);
        Assert.Same(s.daoYou, s.shiYiTuImg.sprite);
        s.OnClickZhuoButton();
        Assert.Equal("实验测试", s.zhuoZiButtonText.text);
        Assert.Same(s.zhengWu, s.shiYiTuImg.sprite);
    }

    // 硬币跳高比赛: with the needle tilted the button only tips; level, it starts the run: the coin spins along
    // the road (its walker), lands flat past the mark with a sound, and the needle comes back; a second press
    // tips to hold the needle; the reset puts the coin back and drops the walker, and stops its spin if it
    // has not landed; the speed slider sets time.
    [Fact]
    public void CoinJumpsAlongTheRoadAndLands()
    {
        EngineLoop.Reset();
        var tip = Tip();
        Cam("CameraAct");
        var coin = Go("yingbi"); coin.transform.position = new Vector3(0, 0.05f, 0);
        var s = coin.AddComponent<yingbitiaogaobisai>();
        s.gmeYingBi = coin; s.transJianTou = T("jiantou"); s.jianTouMove1 = T("m1"); s.jianTouMove2 = T("m2");
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.maxValue = 90; s.sd.value = 20;
        s.playSpeedSlider = Go("ps").AddComponent<Slider>(); s.playSpeedSlider.maxValue = 4;
        s.playerSpeedText = Go("pt").AddComponent<Text>();
        s.dropSound = Go("drop").AddComponent<AudioSource>(); s.dropSound.clip = new AudioClip { samples = 44100 };
        s.splineRoad = Go("road").AddComponent<CurvySpline>();
        s.splineRoad.Add(new Vector3(0, 0.05f, 0), new Vector3(0, 0, 0.05f), new Vector3(0, 0, 0.2f));
        RunClean(1);
        s.buttonclick();
        Assert.StartsWith("把", tip.textMessage.text);
        s.sd.value = 0;
        EngineLoop.Run(1);
        s.buttonclick();
        s.buttonclick();
        Assert.StartsWith("现在请用手托住", tip.textMessage.text);
        Assert.Equal(0.5f, coin.GetComponent<SplineWalkerDistance>().Speed);
        EngineLoop.Run(15);
        Assert.Equal(90f, coin.transform.eulerAngles.x, 2);
        Assert.True(s.dropSound.isPlaying);
        Assert.True(s.transJianTou.position.z > 0.1f);
        EngineLoop.Run(25);
        Assert.Equal(Vector3.zero, s.transJianTou.localPosition);
        s.OnClickResetButton();
        Assert.Equal(new Vector3(0, 0.05f, 0), coin.transform.localPosition);
        Assert.Null(coin.GetComponent<SplineWalkerDistance>());
        s.buttonclick();
        EngineLoop.Run(3);
        s.OnClickResetButton();
        var turned = coin.transform.rotation;
        EngineLoop.Run(5);
        Assert.Equal(turned, coin.transform.rotation);
        s.playSpeedSlider.value = 2;
        Assert.Equal("x2", s.playerSpeedText.text);
        Assert.Equal(2f, Time.timeScale);
    }

    // 远视眼及其矫正: without the lens the four rays from the object's corners cross x = 0.1174 on their way
    // to the point behind the retina that the slider sets, the lines sit there and the lens widens with the
    // slider; the lens button hides the dashed line, gathers the ends on the focus and narrows the source.
    // (The hints and button texts are hidden strings: here their keys, from the scene's table.)
    [Fact]
    public void RaysMeetBehindTheRetinaUntilTheLensIsIn()
    {
        EngineLoop.Reset();
        var tip = Tip();
        Cam();
        var s = Go("Scene").AddComponent<yuanshiyanjiqijiaozhen>();
        foreach (var f in typeof(yuanshiyanjiqijiaozhen).GetFields())
            if (f.FieldType == typeof(Transform)) f.SetValue(s, T(f.Name));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(s, Go(f.Name));
        s.Line_YanChang = new[] { Go("y0"), Go("y1"), Go("y2"), Go("y3") };
        s.render1 = Go("r1").AddComponent<MeshRenderer>(); s.render2 = Go("r2").AddComponent<MeshRenderer>();
        Texts(s); s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.1f;
        s.judian.position = new Vector3(0.2f, 0.15f, 0); s.houjudian.position = new Vector3(0.3f, 0.15f, 0);
        s.aotoujing.gameObject.SetActive(false);
        RunClean(1);
        Assert.Equal("36230", s.textAdjust.text);
        Near(new Vector3(2.75f, 1, 3.5f), s.jingZhuangTi.localScale);
        float t = (0.1174f + 0.095f) / 0.495f;
        Near(new Vector3(0.1174f, 0.179f - 0.029f * t, 0.025f - 0.025f * t), s.dot1_3.position);
        Near(s.dot1_3.position, s.Line1.transform.position);
        Assert.False(s.Line_YanChang[0].activeSelf);
        Assert.Equal(0.625f, s.aotoujing.localScale.x, 4);
        Assert.False(tip.gmePanelBody.activeSelf);
        s.buttonclick();
        Assert.False(s.Xuline.activeSelf);
        Near(s.judian.position, s.dot4_3.position);
        EngineLoop.Run(1);
        Near(new Vector3(-0.095f, 0.175f, 0.021f), s.dot1_2.position);
        Assert.True(tip.gmePanelBody.activeSelf);
    }

    // 探究影响导体电阻大小的因素: both probes dragged onto the ends of one wire (triggers tagged with its number)
    // snap there and, with the switch closed, the ammeter needle swings to that wire's reading; one probe
    // off, it returns to rest; let go (mouse state 0), a snapped probe goes back home.
    [Fact]
    public void ProbesOnOneWireSwingTheNeedle()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 1; ShowLine.ShotObj = null;
        Go("1-1-2", typeof(Camera));
        var kg = Go("kgs").AddComponent<tanjiuyingxiangdaotidianzhudaxiaodeyingsu_kg>();
        var open = Go("kg").AddComponent<OpenOffCtrl>(); open.IsOpen = true;
        var probes = new List<tanjiuyingxiangdaotidianzhudaxiaodeyingsu>();
        foreach (var x in new[] { 0.1f, 0.3f })
        {
            var end = Go("J", typeof(BoxCollider)); end.GetComponent<Collider>().isTrigger = true; end.tag = "1";
            end.transform.localScale = Vector3.one * 0.01f; end.transform.position = new Vector3(x, 0.1f, 0);
            var go = Go(probes.Count == 0 ? "tp_probe" : "tp_probe2", typeof(BoxCollider), typeof(Rigidbody)); go.SetActive(false);
            go.GetComponent<Rigidbody>().isKinematic = true; go.transform.localScale = Vector3.one * 0.01f; go.transform.position = new Vector3(x, 0.3f, 0);
            var p = go.AddComponent<tanjiuyingxiangdaotidianzhudaxiaodeyingsu>();
            p.othername = "J"; p.script = kg; p._OpenOffCtrl = open; p.zizhen = Go("zizhen"); p.gmeShou = Go("shou");
            p.dot = T("dot"); p.cydot = T("cydot"); p.transStay = T("stay");
            go.SetActive(true); probes.Add(p);
        }
        RunClean(1);
        foreach (var p in probes) p.transform.position += new Vector3(0.001f, -0.2f, 0);
        EngineLoop.Run(150);
        Assert.Equal("1", kg.tp); Assert.Equal("1", kg.tp2);
        Near(new Vector3(0.1f, 0.1f, 0), probes[0].transform.position);
        Assert.Equal(-31.5f, probes[0].anglePH);
        Assert.Equal(360 - 32.13f, probes[0].zizhen.transform.localEulerAngles.z, 2);
        probes[1].transform.position = new Vector3(0.3f, 0.3f, 0);
        EngineLoop.Run(1);
        Assert.Equal("", kg.tp2);
        Assert.Equal(22.5f, probes[0].anglePH);
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        Near(new Vector3(0.1f, 0.3f, 0), probes[0].transform.position);
        Assert.False(probes[0].b);
    }

    // 水的沸腾: the light button brings the match to the lamp, which lights with the bubbles, and the match
    // goes back; the thermometer column rises while it burns; pressed again, the cap puts the flame out and
    // the column falls (to no lower than 5). The labels come from the scene's table.
    [Fact]
    public void LampHeatsTheWaterUntilCapped()
    {
        EngineLoop.Reset();
        Go("GameManager", typeof(Camera));
        var s = Go("Scene").AddComponent<shuidefeiteng>();
        foreach (var f in new[] { "Pos_DianHuo", "Pos_HuoWai", "Pos_HuoChai", "Pos_GaiDian", "kedu", "biao" })
            typeof(shuidefeiteng).GetField(f).SetValue(s, T(f));
        s.Pos_DianHuo.position = new Vector3(0, 0.1f, 0); s.Pos_HuoChai.position = new Vector3(0.3f, 0.1f, 0);
        s.Pos_HuoWai.position = new Vector3(0, 0.3f, 0); s.Pos_GaiDian.position = new Vector3(-0.2f, 0, 0);
        s.shuizhu = T("shuizhu", typeof(MeshRenderer)); s.kedu.localScale = new Vector3(1, 6, 1);
        s.qipao = P("qipao"); s.huomiao = P("huomiao"); s.yuandian = T("yuandian", typeof(LineRenderer));
        s.gmeHuoChai = Go("huochai"); s.gmeHuoChai.transform.position = new Vector3(0.3f, 0.3f, 0); s.gmeDengGai = Go("denggai");
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.5f; Texts(s);
        s.gmeFollow = Go("follow"); s.gmeCanvasShow = Go("show"); T("img").SetParent(s.gmeCanvasShow.transform);
        RunClean(1);
        Assert.Equal("textBtnReset", s.textBtnReset.text);
        Assert.False(s.gmeHuoChai.activeSelf);
        s.buttonclick1();
        Assert.True(s.gmeHuoChai.activeSelf);
        EngineLoop.Run(55);
        Assert.True(s.huomiao.isPlaying);
        Assert.True(s.qipao.isPlaying);
        EngineLoop.Run(55);
        Assert.False(s.gmeHuoChai.activeSelf);
        Assert.Equal(new Vector3(0.3f, 0.3f, 0), s.gmeHuoChai.transform.position);
        float hot = s.kedu.localScale.y;
        Assert.True(hot > 6 && s.fWenDu > 60);
        s.buttonclick1();
        EngineLoop.Run(60);
        Assert.False(s.huomiao.isPlaying);
        Near(s.Pos_GaiDian.position, s.gmeDengGai.transform.position);
        float capped = s.kedu.localScale.y;
        EngineLoop.Run(10);
        Assert.True(s.kedu.localScale.y < capped);
    }

    // 液体内部不只有向下的压强: a hole punched in the side shows its jet and drop point, both at once both;
    // the top view shows its slider, which sets the tube's depth (through its holder) and scale, and the
    // camera moves there; the bottom view's slider scales its tube; the side view resets the holes.
    // (speed, the level's fall, is never set, so the liquid column stays full and the jets stay at full reach.)
    [Fact]
    public void HolesJetAndTheViewsSetTheTubes()
    {
        EngineLoop.Reset();
        var cam = Cam(); Lab3D.mouseState = 0; Lab3D.labScene.lookAtPositionNow1 = Vector3.zero;
        Go("CSVScene2", typeof(Camera));
        var s = Go("Scene").AddComponent<yetileibuzhiyouxiangxiadeyaqiang>();
        foreach (var f in typeof(yetileibuzhiyouxiangxiadeyaqiang).GetFields())
        {
            if (f.FieldType == typeof(Transform)) f.SetValue(s, T(f.Name));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(s, Go(f.Name, typeof(MeshRenderer), typeof(Animation)));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(TCControler)) f.SetValue(s, Go(f.Name).AddComponent(f.FieldType));
        }
        s.shiGuan1TC = s.shiGuan1.gameObject.AddComponent<TCControler>();
        s.slider1.maxValue = 0.1f;
        s.Zhui1.SetActive(false); s.Zhui2.SetActive(false); s.diMian.gameObject.SetActive(false); s.dingMian.gameObject.SetActive(false);
        s.yeti.localScale = new Vector3(1, 1.67f, 1); s.start1 = new Vector3(0, 1, -1);
        RunClean(1);
        Assert.False(s.line1.gameObject.activeSelf);
        s.buttonclick3();
        EngineLoop.Run(2);
        Assert.True(s.line1.gameObject.activeSelf && s.line2.gameObject.activeSelf);
        Assert.Equal(-0.26f, s.xiaoguo1.position.x, 4);
        Assert.Equal(-0.348f, s.xiaoguo2.position.x, 4);
        Assert.Equal(1.67f, s.yeti.localScale.y);
        s.OnClickDingMianButton();
        Assert.True(s.slider1.gameObject.activeSelf);
        Assert.False(s.daKong1Button.gameObject.activeSelf);
        s.slider1.value = 0.05f;
        EngineLoop.Run(100);
        Assert.Equal(0.51f, s.shiGuan1Scale.localScale.y, 4);
        Assert.Equal(0.085f, s.shiGuan1.localPosition.y, 4);
        Near(s.start1, cam.transform.position);
        Assert.False(s.isMoveCamera);
        s.OnClickDiMianButton();
        s.slider2.value = 0.5f;
        EngineLoop.Run(1);
        Assert.Equal(2f, s.shiGuan2Scale2.localScale.y, 4);
        s.OnClickCeMianButton();
        EngineLoop.Run(1);
        Assert.False(s.Zhui1.activeSelf);
        Assert.False(s.line1.gameObject.activeSelf);
        Assert.True(s.daKong12Button.gameObject.activeSelf);
    }
}
