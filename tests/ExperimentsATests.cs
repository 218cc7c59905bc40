using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExperimentsATests
{
    static GameObject Go(string name, params System.Type[] types) { return new GameObject(name, types); }

    // Runs frames and fails if the engine logged an exception meanwhile (a Start or a callback stopped).
    static void Run(int frames) { LabSceneLayout.RunClean(frames); }

    // 二氧化碳倾倒熄灭蜡烛: the beaker pours, the lower flame goes out first, then the upper one.
    [Fact]
    public void PouringCo2PutsOutTheCandlesInTurn()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<co2qingdaoximeinazhu>();
        s.shaobei = Go("shaobei");
        s.huomiao1 = Go("huomiao1"); s.huomiao2 = Go("huomiao2");
        s.yanwu1 = Go("yanwu1"); s.yanwu2 = Go("yanwu2");
        s.yanwu1.SetActive(false); s.yanwu2.SetActive(false);
        s.qindao();
        Run(160);   // 1 s move, then 2 s to 90°: qidao2 has run
        Assert.False(s.huomiao1.activeSelf);
        Assert.True(s.huomiao2.activeSelf);
        Run(110);   // the 2 s pour to 150° ends
        Assert.False(s.huomiao2.activeSelf);
        Assert.True(s.yanwu2.activeSelf);
        Assert.Equal(150f, s.shaobei.transform.eulerAngles.z, 0);
    }

    // 二氧化碳验满: the glowing stick goes to the bottle's mouth and its flame turns to smoke.
    [Fact]
    public void StickAtTheMouthGoesOut()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<eryanghuatanyanman>();
        s.jiantou = Go("jiantou").transform;
        s.mutiao = Go("mutiao").transform;
        s.huomiao = Go("huomiao").AddComponent<ParticleSystem>();
        s.yanwu = Go("yanwu").AddComponent<ParticleSystem>();
        s.yanwu.gameObject.SetActive(false);
        s.yanman();
        Run(160);
        Assert.Equal(new Vector3(0.022f, 0.165f, 0), s.mutiao.position);
        Assert.False(s.huomiao.gameObject.activeSelf);
        Assert.True(s.yanwu.gameObject.activeSelf);
    }

    // 简易灭火器原理: turning the bottle over starts the spray; the level rises from h2 and once it passes 0.015
    // the spray stops.
    [Fact]
    public void ExtinguisherSpraysUntilTheLevelIsReached()
    {
        EngineLoop.Reset();
        var go = Go("Scene");
        var s = go.AddComponent<jianyimeihuoqiyuanli>();
        s.shui1 = Go("shui1", typeof(MeshRenderer)).transform;
        s.shui2 = Go("shui2", typeof(MeshRenderer)).transform;
        s.shiguan = Go("shiguan").transform;
        s.zxp = Go("zxp"); s.shengzi = Go("shengzi");
        s.penshui = Go("penshui").AddComponent<ParticleSystem>();
        s.penshui.gameObject.SetActive(false);
        s.shui2.gameObject.SetActive(false);   // kaishi shows it
        s.h1 = s.h2 = 0.005f;   // Update keeps the hidden level at h2
        Run(1);
        s.kaishi();
        Run(5);
        Assert.False(s.shengzi.activeSelf);
        Assert.Equal(0.005f, s.shui2.GetComponent<Renderer>().material.GetFloat("_Height"));
        Run(10);   // the 0.2 s flip ends and the spray runs
        Assert.True(s.penshui.gameObject.activeSelf);
        Run(55);   // the level rises 0.01 a second and tops out
        Assert.False(s.penshui.gameObject.activeSelf);
        Assert.Equal(0.015f, s.shui2.GetComponent<Renderer>().material.GetFloat("_Height"));
    }

    // 电磁继电器 (水位报警): with the right switch closed the green lamp shows while the armature is up;
    // with it open both lamps are off.
    [Fact]
    public void RelayLampsFollowTheSwitch()
    {
        EngineLoop.Reset();
        var s = Go("xiantie").AddComponent<guanchashiyongjidianqi>();
        s.shui = Go("shui").transform;
        s.kaiguanl = Go("kaiguanl").transform;
        s.kaiguanr = Go("kaiguanr").transform;
        s.rdeng = Go("rdeng").AddComponent<LensFlare>();
        s.gdeng = Go("gdeng").AddComponent<LensFlare>();
        s.sd = Go("sd").AddComponent<Slider>();
        s.sd.maxValue = 50; s.sd.value = 10;
        Run(2);
        Assert.True(s.gdeng.enabled);
        Assert.False(s.rdeng.enabled);
        s.kaiguanr.rotation = Quaternion.Euler(0, 0, 30);   // right switch open: both off
        Run(1);
        Assert.False(s.rdeng.enabled || s.gdeng.enabled);
        s.kaiguanr.rotation = Quaternion.identity; s.sd.value = 45;   // tank full, both closed: the armature is down
        Run(2);
        Assert.True(s.rdeng.enabled);
        Assert.False(s.gdeng.enabled);
    }

    static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath.paths.Remove(name.ToLower());
        var go = new GameObject(name);
        go.SetActive(false);
        var p = go.AddComponent<iTweenPath>();
        p.pathName = name;
        p.nodes = new System.Collections.Generic.List<Vector3>(nodes);
        go.SetActive(true);
    }

    // 比较合金和纯金属的硬度: brass scratches copper: the dot runs 2 s, copper is hidden meanwhile, the mark stays.
    [Fact]
    public void BrassScratchesCopper()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<bijiaohejinghechunjingshudeyingdu>();
        s.cvydot1 = Go("cvydot1").transform; s.cuydot2 = Go("cuydot2").transform;
        s.dot2 = Go("dot2"); s.dot3 = Go("dot3"); s.huahen1 = Go("huahen1"); s.jinshu1 = Go("jinshu1");
        s.dot2.SetActive(false); s.huahen1.SetActive(false);
        s.huangtongketong();
        Run(50);
        Assert.False(s.jinshu1.activeSelf);
        Run(60);
        Assert.True(s.jinshu1.activeSelf);
        Assert.False(s.dot2.activeSelf);
        Assert.True(s.huahen1.activeSelf);
        Assert.Equal(-0.123f, s.cvydot1.position.x, 3);
    }

    static duizhiliangshouhendinglvdetanjiu1 NailScene(float nailGap)
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<duizhiliangshouhendinglvdetanjiu1>();
        s.zxpshazi = Go("zxpshazi", typeof(MeshRenderer)).transform;
        s.ztp = Go("ztp").transform;
        s.sazi = Go("sazi").transform; s.dzi1 = Go("dzi1").transform; s.dzi2 = Go("dzi2").transform;
        s.dzi1.gameObject.SetActive(false); s.dzi2.gameObject.SetActive(false);
        foreach (var n in new[] { "dz1", "dz2" })
        {
            var dz = Go(n).transform;
            dz.position = new Vector3(0, nailGap, 0);
            Go(n + "m", typeof(MeshRenderer)).transform.SetParent(dz);
            if (n == "dz1") s.dz1 = dz; else s.dz2 = dz;
        }
        s.mry = new Material(Shader.Find("Standard")); s.mtd = new Material(Shader.Find("Standard"));
        s.zxp = Go("zxp").AddComponent<duizhiliangshouhengdinglvdetanjiu_zxp>();
        s.zxp.b = true;   // the seeds (zhongzi) are on the scale pan
        return s;
    }

    // 质量守恒 (铁钉与硫酸铜): nails on the pan drop into the bottle one after the other, the stopper comes back.
    [Fact]
    public void NailsOnThePanGoIntoTheSolution()
    {
        var s = NailScene(0.004f);
        s.fangdingzi();
        Assert.False(s.dz1.GetChild(0).GetComponent<Renderer>().enabled);
        Run(120);
        Assert.True(s.dzi1.gameObject.activeSelf);
        Run(200);
        Assert.True(s.dzi2.gameObject.activeSelf);
        Assert.Equal(-0.0175f, s.dzi2.localPosition.y, 4);
        Assert.Equal(0f, s.sazi.localPosition.y, 4);
    }

    [Fact]
    public void NailsAboveThePanDoNothing()
    {
        var s = NailScene(0.012f);
        s.fangdingzi();
        Run(60);
        Assert.True(s.dz1.GetChild(0).GetComponent<Renderer>().enabled);
        Assert.False(s.dzi1.gameObject.activeSelf);
    }

    // 质量守恒 (红磷燃烧): the heated rod lights the phosphorus, smoke rises and the balloon swells.
    [Fact]
    public void HotRodLightsThePhosphorus()
    {
        EngineLoop.Reset();
        Path("p3b", Vector3.zero, new Vector3(0, 0.1f, 0));
        Path("p3a1", new Vector3(0, 0.1f, 0), Vector3.zero);
        var s = Go("Scene").AddComponent<duizhiliangshouhendinglvdetanjiu>();
        s.zxpshazi = Go("zxpshazi", typeof(MeshRenderer)).transform;
        s.saizi = Go("saizi").transform;
        s.bolibang = Go("bolibang", typeof(MeshRenderer));
        s.yanwu = Go("yanwu", typeof(MeshRenderer));
        s.huoyan = Go("huoyan"); s.huoyan.SetActive(false);
        s.qiqiu = Go("qiqiu");
        s.zxp = Go("zxp").AddComponent<duizhiliangshouhengdinglvdetanjiu_zxp>();
        s.jiarebolibang();
        Run(250);
        Assert.False(s.huoyan.activeSelf);   // not on the pan: nothing happens
        s.zxp.b = true;
        s.jiarebolibang();
        Run(230);
        Assert.True(s.huoyan.activeSelf);
        Assert.Equal(new Vector3(0.0172f, 0.085f, -0.0003f), s.saizi.localPosition);
        Run(130);
        Assert.Equal(0.9f, s.qiqiu.transform.localScale.x, 2);
    }

    // 观察气压计随高度的变化: the first click shakes the arrow for 1.5 s, then the column rises to 0.015; going up adds 0.007.
    [Fact]
    public void BarometerColumnRisesAndGoesHigherUpTheHill()
    {
        EngineLoop.Reset();
        Go("VRCamera", typeof(Camera));
        var raw = Go("RawImage"); raw.AddComponent<SplineWalkerDistance>();
        var s = Go("shuizhu").AddComponent<guanchaqiyajisuigaodudebianhua>();
        s.Shui = Go("Shui", typeof(MeshRenderer)); s.ShuiZhu = Go("ShuiZhu", typeof(MeshRenderer));
        s.jiantou = Go("jiantou").transform; s.qp = Go("qp").transform;
        s.textBtn = Go("textBtn").AddComponent<Text>();
        s.gmeRawImage = raw;
        Run(1);
        s.buttonclick();
        Run(50);
        Assert.True(s.jiantou.gameObject.activeSelf && s.qp.gameObject.activeSelf);
        Run(130);
        Assert.False(s.jiantou.gameObject.activeSelf);
        Assert.Equal(0.015f, s.transform.localScale.y, 4);
        s.buttonclick2();
        Run(160);
        Assert.Equal("man dian", s.textBtn.text);
        Assert.True(raw.GetComponent<SplineWalkerDistance>().Forward);
        Assert.Equal(0.022f, s.transform.localScale.y, 4);
    }

    // 酒精燃烧: the burning alcohol shrinks 1/50 a second on each axis, then hides and takes its size back.
    [Fact]
    public void AlcoholBurnsAwayAndIsReadyAgain()
    {
        EngineLoop.Reset();
        var j = Go("jiujing");
        j.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        j.AddComponent<JiuJingDisappear>();
        Run(10);
        Assert.Equal(0.006f, j.transform.localScale.x, 4);
        Run(20);
        Assert.False(j.activeSelf);
        Assert.Equal(0.01f, j.transform.localScale.y, 5);
    }

    // 053 的手: it waits a second, moves forward at 0.1 a second, and past z = 0.406 hides and goes back.
    [Fact]
    public void HandMovesInThenHidesAndReturns()
    {
        EngineLoop.Reset();
        var a = Go("a"); var b = Go("b");
        a.transform.position = new Vector3(0, 0.1f, 0); b.transform.position = new Vector3(0, 0.2f, 0);
        var h = Go("hand");
        h.SetActive(false);
        h.transform.position = new Vector3(0, 0, 0.5f);
        h.transform.rotation = Quaternion.Euler(0, 180, 0);   // forward is -z
        var s = h.AddComponent<Hand_053>();
        s.gmeCanKao1 = a; s.gmeCanKao2 = b;
        h.SetActive(true);
        Assert.Equal(0.23f, h.transform.position.y, 4);
        Run(75);
        Assert.True(h.activeSelf);
        Assert.True(h.transform.position.z < 0.5f);
        Run(30);
        Assert.False(h.activeSelf);
        Assert.Equal(new Vector3(0, 0.23f, 0.5f), h.transform.position);
    }

    // 力的作用效果 (一): once shown again, the slider turns the part about y.
    [Fact]
    public void SliderTurnsThePart()
    {
        EngineLoop.Reset();
        var go = Go("panel");
        var s = go.AddComponent<lidezhuoyongxiaoguo01>();
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.maxValue = 90; s.sd.value = 30;
        s.ct = Go("ct").transform;
        Run(2);
        Assert.False(go.activeSelf);
        go.SetActive(true);
        Run(1);
        Assert.Equal(30f, s.ct.eulerAngles.y, 3);
    }

    // 二氧化碳的溶解性: water fills the bottle to -0.02, the lid goes on, the bottle is shaken and caves in.
    [Fact]
    public void Co2DissolvesAndTheBottleCavesIn()
    {
        EngineLoop.Reset();
        Path("Path2", Vector3.zero, new Vector3(0, 0.05f, 0));
        var s = Go("Scene").AddComponent<eryanghuatanderongjiexing>();
        s.shaobei = Go("shaobei"); s.shuizhu = Go("shuizhu"); s.pinggai = Go("pinggai");
        s.shui = Go("shui", typeof(MeshRenderer)); s.pingzi = Go("pingzi"); s.shaobeidan = Go("shaobeidan");
        s.mb = Go("mb").AddComponent<MegaBubble>();
        Run(1);
        s.kaishi();
        Run(150);
        Assert.Equal(-0.04f, s.shui.GetComponent<Renderer>().material.GetFloat("_Level"), 3);
        Run(110);
        Assert.Equal(-0.02f, s.shui.GetComponent<Renderer>().material.GetFloat("_Level"));
        Assert.False(s.shaobei.activeSelf);
        Run(400);   // lid 1 s, lift 1 s, shake 1.5 s, then the bubble shrinks to -0.19
        Assert.Equal(0.1f, s.pingzi.transform.position.y, 3);
        Assert.True(s.mb.radius <= -0.19f);
    }

    // 澄清石灰水中滴加酚酞: the indicator waits for the lime water; then it drops in and the water turns red.
    [Fact]
    public void PhenolphthaleinTurnsLimeWaterRed()
    {
        EngineLoop.Reset();
        foreach (var n in new[] { "dgshihuishui2", "dgshihuishui3", "dgfengtai2", "dgfengtai3" })
            Path("chengqingshihuishuitianjiafentairongye/" + n, Vector3.zero, Vector3.one);
        var s = Go("Scene").AddComponent<chengqingshihuishuitianjiafentairongye>();
        s.dg_fengtai = Go("dg_fengtai").transform; s.dg_shihuishui = Go("dg_shihuishui").transform;
        s.shihuishui = Go("shihuishui", typeof(MeshRenderer)).transform;
        s.psfentai = Go("psfentai").AddComponent<ParticleSystem>();
        s.psshihuishui = Go("psshihuishui").AddComponent<ParticleSystem>();
        s.psfentai.gameObject.SetActive(false);
        s.tjfengtai();
        Run(120);
        Assert.Equal(Vector3.zero, s.dg_fengtai.position);
        s.tjshihuishui();
        Run(400);
        Assert.Equal(2.5f, s.shihuishui.GetComponent<Renderer>().material.GetFloat("_HeightMap"));
        s.tjfengtai();
        Run(110);
        Assert.True(s.psfentai.gameObject.activeSelf);
        Run(160);
        Assert.False(s.psfentai.gameObject.activeSelf);
        Assert.Equal(new Color(1f, 0.3f, 0.3f, 0.7f), s.shihuishui.GetComponent<Renderer>().material.color);
    }

    // 光的反射定律: at 30° the source sits on the circle; a shot draws an incident and a reflected ray
    // (the reflected pair on the board); a turned board hides the reflection; clearing resets.
    [Fact]
    public void ReflectionDrawsMirroredRaysAndClears()
    {
        EngineLoop.Reset();
        Go("MainCameraA", typeof(Camera));
        var slider = Go("Slider").AddComponent<Slider>(); slider.maxValue = 90; slider.value = 20;
        var s = Go("faguang").AddComponent<guangfanshedeguilv>();
        s.yuandian = Go("yuandian").transform; s.linedot = Go("linedot").transform; s.linedot2 = Go("linedot2").transform;
        s.zhi = Go("zhi").transform; s.fansheguangxian = Go("fanshe").transform; s.liangjiaoqi = Go("liangjiaoqi").transform;
        s.jiantou = Go("jiantou").transform; Go("arrow", typeof(MeshRenderer)).transform.SetParent(s.jiantou);
        s.line = Go("line", typeof(MeshRenderer)).transform;
        Run(2);
        Assert.Equal(-0.45f * Mathf.Cos(Mathf.PI / 6), s.transform.position.x, 4);
        Assert.Equal(new Vector3(0.3f, 0.3f * Mathf.Tan(Mathf.PI / 6), -0.001f), s.linedot2.position);
        s.buttonclick2();
        Assert.Equal(2, s.zhi.childCount);
        Transform reflected = s.zhi.GetChild(1);
        Assert.Equal(s.linedot2.position.x / 2, reflected.position.x, 4);
        s.changevalue2(20);
        s.buttonclick2();
        Run(1);
        Assert.Equal(2, s.zhi.childCount);
        Assert.Equal(1000f, s.fansheguangxian.position.y);
        s.buttonclick3();
        Run(1);
        Assert.Equal(0, s.zhi.childCount);
        Assert.Equal(0f, slider.value);
        s.changevalue2(0);
        s.yuandian.position = new Vector3(0, 0.1f, 0);   // the centre dot above height zero
        s.changevalue(30);
        Run(1);
        s.buttonclick2();
        reflected = s.zhi.GetChild(1);
        Assert.Equal((s.linedot2.position.y + 0.1f) / 2 - 0.0015f, reflected.position.y, 4);
        Assert.Equal(1f, Vector3.Dot(reflected.forward, (s.yuandian.position - s.linedot2.position).normalized), 3);
    }

    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        var go = Go(name, types); go.transform.SetParent(parent.transform); return go;
    }

    // 电荷间的相互作用 (phy_chu_037): silk rubs the glass rod; six charges fly from the rod to the silk
    // one every 0.2 s; when the rubbing ends the rod goes back; the charged rod on the hook shows the glass piece.
    [Fact]
    public void RubbedGlassRodGivesItsChargesToTheSilk()
    {
        EngineLoop.Reset();
        var scene = Go("phy_chu_037"); scene.SetActive(false);   // its Start reads the language tables
        var s = scene.AddComponent<phy_chu_037_S>();
        phy_chu_037_S.instance = s;
        var rod = Go("37640");
        Child(rod, "body", typeof(MeshRenderer));
        var r = rod.AddComponent<dianhejiangdexianghuzhuoyong1>();
        r.numArray = new int[6];
        r.ListGmeSelfZheng = new List<GameObject>(); r.ListGmeSelfFu = new List<GameObject>();
        r.ListGmeRealZheng = new List<GameObject>(); r.ListGmeRealFu = new List<MeshRenderer>();
        r.Sichou = Go("Sichou"); r.MaoPi = Go("MaoPi"); r.pointMiddle = Go("pointMiddle");
        r.gmeResetPos = Go("reset"); r.gmeResetPos.transform.position = new Vector3(0.3f, 0, 0);
        r.gmeDianHeParent = Go("self"); r.gmeDianHeParentReal = Go("real");
        var pair = Child(r.gmeDianHeParent, "pair"); Child(pair, "+"); Child(pair, "-");
        for (int i = 0; i < 6; i++)
        {
            var p = Child(r.gmeDianHeParentReal, "p" + i); Child(p, "+");
            var minus = Child(p, "-", typeof(MeshRenderer), typeof(mocadianhe037));
            minus.transform.position = new Vector3(0.1f, 0.1f, 0);
        }
        var mc = Go("mcbang"); Child(mc, "37726"); Child(mc, "37736");
        r.mcbang = mc.AddComponent<mochabangzi>(); r.mcbang.lifetime = 100; mc.SetActive(false);
        var rubber = Go("rubber"); rubber.SetActive(false);
        var x = rubber.AddComponent<dianhejiangdexianghuzhuoyong1>();
        x.mcbang = Go("mcx").AddComponent<mochabangzi>(); x.mcbang.gameObject.SetActive(false);
        s.scriptsBoLiBang1 = r; s.scriptsXiangJiaoBang = x;
        Run(1);
        rod.SendMessage("OnTriggerEnter", Go("37624", typeof(BoxCollider)).GetComponent<Collider>());
        Assert.True(mc.activeSelf);
        Assert.False(rod.transform.GetChild(0).GetComponent<Renderer>().enabled);
        Run(100);
        Assert.All(r.ListGmeRealFu, m => Assert.Same(r.Sichou.transform, m.transform.parent));
        r.mcbang.lifetime = 0;
        Run(2);
        Assert.Equal(new Vector3(0.3f, 0, 0), rod.transform.position);
        Assert.True(r.gmeDianHeParent.activeSelf);
        Assert.False(r.ListGmeSelfFu[0].activeSelf);   // the glass rod is left positive

        var hook = Go("hook").AddComponent<dianhejiangdexianghuzhuoyong2>();
        hook.boli = Go("boli").transform; hook.boli.gameObject.SetActive(false);
        hook.blbang1 = hook.blbang2 = hook.xjbang = r; hook.gmeDianhe = Go("dianhe");
        hook.SendMessage("OnTriggerEnter", rod.AddComponent<BoxCollider>());
        Assert.True(hook.boli.gameObject.activeSelf);
        Assert.False(rod.activeSelf);
        Assert.False(hook.gmeDianhe.activeSelf);
    }

    // 数据表的卡片 (112): one card is marked at a time; the next mouse press lets it go.
    [Fact]
    public void OneCardIsMarkedAtATime()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var d = Go("Data").AddComponent<DataCtrl112>();
        d.gmeLine1 = Go("l1"); d.gmeLine2 = Go("l2"); d.gmeLine3 = Go("l3"); d.gmeContent = Go("content");
        var a = Go("a").AddComponent<ImageCtrl>(); a.imageMask = Go("ma");
        var b = Go("b").AddComponent<ImageCtrl>(); b.imageMask = Go("mb");
        Run(1);
        a.ImageDown(); b.ImageDown();
        Assert.False(a.imageMask.activeSelf);
        Assert.True(b.imageMask.activeSelf);
        Assert.Same(b.gameObject, d.recordClickImage);
        Run(1);
        Lab3D.mouseState = 1;
        Run(1);
        Lab3D.mouseState = 0;
        Assert.False(b.imageMask.activeSelf);
        Assert.Null(d.recordClickImage);
    }

    static void TiShi()
    {
        var t = Go("tishi", typeof(Image));
        Child(t, "body"); Child(t, "tishiMessage", typeof(Text));
        var img = Child(t, "tishiImage"); Child(img, "good"); Child(img, "jinggao"); Child(img, "tishi");
        t.AddComponent<TiShiCtrl>();
    }

    static Collider Hook(string name, string tag, System.Type type = null)
    {
        var h = Go(name, typeof(BoxCollider)); h.tag = tag;
        if (type != null) h.AddComponent(type);
        Child(h, "pppp").transform.localPosition = new Vector3(0, -0.05f, 0);
        return h.GetComponent<Collider>();
    }

    // 杠杆的平衡条件: the spring balance hooks on at gme7 (1/2); a weight hung on the second hook pulls it
    // by 0.392; released, the beam tilts by 25° a unit of moment.
    [Fact]
    public void WeightOnTheLeverPullsTheBalanceThenTiltsTheBeam()
    {
        EngineLoop.Reset();
        TiShi(); Go("Main Camera", typeof(Camera));
        var t = Go("thc"); Child(Child(t, "BodyCoil"), "zzz");
        var thc = t.AddComponent<ganggandepinghetiaojian_thc>();
        thc.gg = Go("gg"); thc.gmeLuoMa1 = Go("lm1"); thc.gmeLuoMa2 = Go("lm2");
        var s = Go("beam").AddComponent<ganggangdepinghetiaojian>();
        s.thc = thc; s.lml = Go("lml").transform; s.lmr = Go("lmr").transform;
        s.gzl1 = Hook("gzl1", "unreadable_tag", typeof(ganggandepinghentiaojian_gz)).GetComponent<ganggandepinghentiaojian_gz>();
        var hook2 = Hook("gzl2", "unreadable_tag", typeof(ganggandepinghentiaojian_gz));
        s.gzl2 = hook2.GetComponent<ganggandepinghentiaojian_gz>();
        s.gzl3 = s.gzl4 = s.gzl1;
        Run(1);
        var gme7 = Hook("gme7", "gme3");
        thc.SendMessage("OnTriggerEnter", gme7);
        Assert.True(thc.b);
        var w = Go("weight", typeof(ganggandepinghentiaojian_gz));
        var gm = w.AddComponent<ganggangdepinghentiaojian_gm>(); gm.thc = thc;
        w.SendMessage("OnTriggerEnter", hook2);
        Run(2);
        Assert.Equal(hook2.transform.Find("pppp").position, w.transform.position);
        Assert.Equal(0.392f, thc.m, 4);
        var w2 = Go("weight2", typeof(ganggandepinghentiaojian_gz));
        w2.AddComponent<ganggangdepinghentiaojian_gm>().thc = thc;
        w2.SendMessage("OnTriggerEnter", hook2);   // the link is taken: refused
        w2.SendMessage("OnTriggerExit", hook2);
        Run(1);
        Assert.Same(w.transform, s.gzl2.linkobj);
        Assert.Equal(-0.5936f + 0.02604f * 0.392f * 0.5f, thc.transform.Find("BodyCoil/zzz").localPosition.y, 5);
        thc.SendMessage("OnTriggerExit", gme7);
        Run(100);
        Assert.Equal(9.8f, s.transform.eulerAngles.z, 1);
    }

    // 电流越大电磁铁磁性越强: with the switch closed and the slider at the right end the pull is 1.2 and
    // a pin of threshold 0.9 is drawn; opening the switch drops the pull and the pin goes back.
    // Start's last step, ChangeLanguage, stops at Lab3D.labInfo[0]: nothing in the project fills
    // Lab3D.labInfo, so these frames are not checked for a clean Start.
    [Fact]
    public void ElectromagnetDrawsPinsUntilTheSwitchOpens()
    {
        EngineLoop.Reset();
        Go("Main Camera", typeof(Camera));
        var xxz = Go("XingXingZhen"); Child(xxz, "dot");
        var core = Child(xxz, "TieDing", typeof(MeshRenderer));
        dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0;
        var sl = Go("huakuai", typeof(Rigidbody));
        sl.transform.position = new Vector3(0.084f, 0, 0);
        var s = sl.AddComponent<dianliuyuedadiancitiecixingyueqiang_huakuai>();
        s.strength = 1; s.kaiguan = Go("kaiguan").transform; s.zhizheng = Go("zhizheng").transform;
        s.gmeTieDing = core.GetComponent<MeshRenderer>();
        var pin = Go("pin", typeof(Rigidbody));
        pin.transform.position = new Vector3(-0.3f, 0, 0);
        pin.AddComponent<dianliuyuedadiancitiecixingyueqiang_huixingzhen>();
        EngineLoop.Run(3);
        Assert.Equal(1.2f, dianliuyuedadiancitiecixingyueqiang_huixingzhen.f, 4);
        Assert.False(pin.GetComponent<Rigidbody>().isKinematic);
        s.kaiguan.rotation = Quaternion.Euler(0, 0, 30);
        Run(2);
        Assert.Equal(0f, dianliuyuedadiancitiecixingyueqiang_huixingzhen.f);
        Assert.Equal(new Vector3(-0.3f, 0, 0), pin.transform.position);
        s.prefab = pin.transform;
        s.buttonclick2(); EngineLoop.Run(1);
        s.buttonclick2(); EngineLoop.Run(1);   // the second reset takes the first ten away
        Assert.Equal(11, Object.FindObjectsOfType<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().Length);
    }

    // 估测大气压的值: the button seats the plug (it eases to the syringe's end) and lets the plunger be drawn.
    [Fact]
    public void PlugSeatsAndThePlungerCanBeDrawn()
    {
        EngineLoop.Reset();
        Lab3D.labScene = new LabScene();
        var cam = Go("Camera (eye)", typeof(Camera)); cam.tag = "MainCamera";
        var rig = Go("rig");
        var syringe = Child(rig, "zhusheqi");
        var s = syringe.AddComponent<gucedaqiyadezhi>();
        s.transZhenTou = Go("zhentou").transform; s.transLaTiao = Go("latiao").transform;
        s.transZhiZhen = Go("zhizhen").transform; s.transCeli = Go("celi").transform;
        s.transSaiZi = Child(syringe, "saizi").transform; s.transSaiZi.localPosition = new Vector3(0.05f, 0, 0);
        var plunger = Child(Child(syringe, "tuigan"), "t", typeof(BoxCollider));
        plunger.AddComponent<gucedaqiyadezhi_t>();
        Run(1);
        s.buttonclick();
        Run(150);
        Assert.True(s.transSaiZi.localPosition == Vector3.zero);
        Assert.Equal("652", syringe.tag);
        cam.transform.position = new Vector3(-1, 0, 0); cam.transform.rotation = Quaternion.Euler(0, 90, 0);   // z runs across the screen
        cam.GetComponent<Camera>().fieldOfView = 60;
        Input.mousePosition = new Vector3(640, 400, 0);
        Input.SetMouseButton(0, true);
        plunger.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(900, 400, 0);
        Run(3);
        Input.SetMouseButton(0, false);
        Assert.True(plunger.transform.localPosition.z < 0);
    }

    static Transform[] Dots(int n)
    {
        var dots = new Transform[n];
        for (int i = 0; i < n; i++) dots[i] = Go("dot" + i).transform;
        return dots;
    }

    // 观察声音的波形: switching to the 500 Hz fork and striking it plays an octave up on 16 dots;
    // the trace swings, then dies away within a second.
    [Fact]
    public void StruckForkDrawsAWaveThatDiesAway()
    {
        EngineLoop.Reset();
        Go("MainCamera", typeof(Camera));
        var s = Go("yingcha1", typeof(AudioSource)).AddComponent<guanchashengyingdeboxing>();
        s.dots = Dots(16); s.bili = 1; s.audioState = 200;
        s.yingcha2 = Go("yingcha2"); s.yingcha1 = Go("yc1"); s.yingcha1P = Go("p1"); s.yingcha2P = Go("p2");
        s.yingcha1.transform.position = new Vector3(0.1f, 0, 0);
        s.chuzi = Go("chuzi").transform; s.yingchaShake1 = Go("s1").transform; s.yingchaShake2 = Go("s2").transform;
        s.obj = Go("line", typeof(LineRenderer)).AddComponent<huibopu>();
        s.textBtnKnock = Go("tk").AddComponent<Text>(); s.textBtnChange = Go("tc").AddComponent<Text>();
        Run(1);
        Assert.Equal("knock", s.textBtnKnock.text);
        s.buttonclick2();
        s.buttonclick1();
        Assert.Equal(500, s.audioState);
        Assert.Equal(2f, s.GetComponent<AudioSource>().pitch);
        Assert.Equal(24f, s.obj.zongxiangfangdabili);
        Assert.Equal(1.8f, s.dots[15].localPosition.x, 4);
        Run(3);
        Assert.Contains(s.dots, d => Mathf.Abs(d.localPosition.y) > 0.001f);
        Run(50);
        Assert.All(s.dots, d => Assert.Equal(0f, d.localPosition.y, 5));
        s.buttonclick2(); s.buttonclick2();   // back to 200 and over to 500 again: fork 2 takes fork 1's place
        Run(30);
        Assert.Equal(new Vector3(0.1f, 0, 0), s.yingcha2.transform.position);
    }

    static Transform Samples(params float[][] groups)
    {
        var data = Go("data").transform;
        foreach (var g in groups)
        {
            var grp = Go("g").transform; grp.SetParent(data);
            foreach (var y in g) { var p = Go("p").transform; p.SetParent(grp); p.localPosition = new Vector3(0, y, 0); }
        }
        return data;
    }

    // 观察噪声的波形: the fork's sound is drawn sample by sample, each point mirrored about the middle;
    // the foam ball's sound starts the trace again from its own samples.
    [Fact]
    public void ForkAndBallDrawTheirOwnTraces()
    {
        EngineLoop.Reset();
        Go("Main Camera", typeof(Camera));
        var s = Go("osc", typeof(LineRenderer), typeof(AudioSource)).AddComponent<guanchazhaoshengdeboxing>();
        s.chuzi = Go("chuzi").transform; s.yingcha = Go("yingcha").transform; s.paomo = Go("paomo").transform;
        s.theSound = new[] { new AudioClip(), new AudioClip() };
        s.hengxiangjiange = new[] { 1f, 1f }; s.zongxiangfangdabili = new[] { 64f, 32f };
        s.zongxiangzhongjian = new[] { 0.2f, 0.2f }; s.hengxiangqidian = new[] { 0f, 0f };
        var fork = new float[400]; fork[0] = 0.01f; fork[1] = 0.02f; fork[2] = 0.03f;   // sample 399 is read before any strike
        s.dataTra = Samples(fork, new[] { 0.01f, 0f });
        s.textBtn1 = Go("t1").AddComponent<Text>(); s.textBtn2 = Go("t2").AddComponent<Text>();
        Run(1);
        Assert.Equal("0220_pao_mo", s.textBtn2.text);
        s.buttonclick1();
        Run(5);
        var line = s.GetComponent<LineRenderer>();
        Assert.Equal(6, line.positionCount);
        Assert.Equal(0.22f, line.GetPosition(2).y, 5);
        Assert.Equal(0.18f, line.GetPosition(3).y, 5);
        s.buttonclick2();
        Run(2);
        Assert.Equal(2, s.lineIndex);
        Assert.Equal(0.205f, line.GetPosition(0).y, 5);
        s.buttonclick1();
        GameObject.Find("Main Camera").tag = "MainCamera";
        Child(s.paomo.gameObject, "ball", typeof(BoxCollider)).transform.localPosition = new Vector3(0, 0, 1);
        Input.mousePosition = new Vector3(640, 400, 0);
        Input.SetMouseButton(0, true);
        Run(1);   // a click on the foam ball plays the ball's sound
        Input.SetMouseButton(0, false);
        Assert.Equal(1, s.num);
    }

    // 不同乐器的声音: each instrument's button plays its clip and draws its own samples from the start.
    [Fact]
    public void EachInstrumentDrawsItsOwnSamples()
    {
        EngineLoop.Reset();
        var s = Go("osc", typeof(LineRenderer), typeof(AudioSource)).AddComponent<butongyueqideshengying>();
        s.Pi = 100;
        s.theSound = new[] { new AudioClip { samples = 44100 }, new AudioClip { samples = 44100 } };
        s.hengxiangjiange = new[] { 1f, 1f }; s.zongxiangfangdabili = new[] { 64f, 64f };
        s.zongxiangzhongjian = new[] { 0f, 0f }; s.hengxiangqidian = new[] { 0f, 0f };
        var first = new float[401]; first[399] = 0.01f;
        s.dataTra = Samples(first, new[] { 0.05f, 0.05f, 0f });
        Run(1);
        Assert.Equal(2, s.GetComponent<LineRenderer>().positionCount);   // sample 399 before any button
        s.buttonclick2();
        Run(2);
        Assert.True(s.MusicSource.isPlaying);
        Assert.Same(s.theSound[1], s.MusicSource.clip);
        Assert.Equal(4, butongyueqideshengying.lineIndex);
        Assert.Equal(-0.05f, s.GetComponent<LineRenderer>().GetPosition(3).y, 5);
    }

    // 声音的传播 (纸人): the volume follows the slider; with the speaker at the box, sounding, the figure shakes.
    [Fact]
    public void SoundShakesThePaperFigure()
    {
        EngineLoop.Reset();
        var s = Go("speaker", typeof(AudioSource)).AddComponent<getsound>();
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.5f;
        s.xiangzi = Go("xiangzi").transform; s.xiaoren = Go("xiaoren").transform;
        var music = s.GetComponent<AudioSource>();
        music.clip = new AudioClip { samples = 441000 };
        Run(1);
        getsound.xiaoren_box = true;
        music.Play();
        Run(5);
        Assert.Equal(0.5f, music.volume);
        Assert.NotEqual(Vector3.zero, s.xiaoren.position);
        s.sd.value = 1;   // at full volume on the box for over 2 s the figure tips over
        Run(120);
        Assert.Equal(272f, s.xiaoren.eulerAngles.x, 1);
    }

    static Transform T(string name) { return Go(name).transform; }

    // Sets a private field as the scene does, which it can only if the field is serialized.
    static void Set(object o, string field, object value)
    {
        var f = o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        Assert.True(f.IsDefined(typeof(SerializeField), false), field + " is not serialized");
        f.SetValue(o, value);
    }

    // 光的折射 (水与空气): from air into water (n 1 → 1.33) the ray bends toward the normal by Snell's law;
    // from water at 60° there is no refracted ray: it is hidden and the reflected direction comes back.
    [Fact]
    public void RefractionFollowsSnellAndHidesBeyondTheCriticalAngle()
    {
        EngineLoop.Reset();
        var s = Go("guang").AddComponent<guangdezheshe>();
        s.renderZ = Go("z", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        s.text_r = Go("text_r"); s.textZheSheAngle = Go("angle").AddComponent<TextMesh>();
        s.AngleLineRenderer_Z = Go("arc").AddComponent<LineRenderer>(); s.gmeLineFS = Go("fs");
        Vector3 i30 = new Vector3(Mathf.Sin(Mathf.PI / 6), -Mathf.Cos(Mathf.PI / 6), 0);
        Vector3 r = s.Refract(i30, Vector3.up, 1f / 1.33f);
        Assert.Equal(Mathf.Sin(Mathf.PI / 6) / 1.33f, r.x / r.magnitude, 4);
        Assert.True(s.renderZ.enabled && s.text_r.activeSelf);
        Vector3 i60 = new Vector3(Mathf.Sin(Mathf.PI / 3), Mathf.Cos(Mathf.PI / 3), 0);
        Assert.Equal(s.gmeLineFS.transform.forward, s.Refract(i60, Vector3.down, 1.33f));
        Assert.False(s.renderZ.enabled || s.text_r.activeSelf || s.AngleLineRenderer_Z.enabled);
    }

    // 光沿着水流传播 as its scene holds it: the pipe bent to the given angle, the water, the shower with its
    // light spot and the button texts; one frame run.
    static guangyanzheshuiliuchuanbo WaterPipe(float angle, out MegaBend bend)
    {
        EngineLoop.Reset();
        Go("Camera (eye)", typeof(Camera));
        var go = Go("pipe"); bend = go.AddComponent<MegaBend>(); bend.angle = angle;
        var s = go.AddComponent<guangyanzheshuiliuchuanbo>();
        s.psWater = Go("water").AddComponent<ParticleSystem>(); s.psWater.gameObject.SetActive(false);
        s.scripts = Go("shower").AddComponent<waterShowerCollision>(); s.scripts.LightSpot = T("spot");
        s.txtBtnStart = Go("start").AddComponent<Text>(); s.txtBtnReset = Go("reset").AddComponent<Text>();
        Run(1);
        return s;
    }

    // 光沿着水流传播: once the pipe is bent the water runs, its start speed falling 0.1 a second, and below
    // 0.3 the water and the light spot stop.
    [Fact]
    public void WaterRunsAndSlowsToAStop()
    {
        var s = WaterPipe(-360, out _);
        s.buttonclick();
        Run(150);
        Assert.True(s.psWater.isPlaying && s.scripts.isStartMove);
        Assert.InRange(s.psWater.main.startSpeed.constant, 0.65f, 0.75f);
        Run(250);
        Assert.False(s.psWater.isPlaying || s.scripts.isStartMove || s.scripts.LightSpot.gameObject.activeSelf);
    }

    // 光沿着水流传播: from straight, the start button bends the pipe to -360° in 1.8 s; then the water runs.
    [Fact]
    public void StartBendsThePipeThenTheWaterRuns()
    {
        var s = WaterPipe(0, out var bend);
        s.buttonclick();
        Run(50);
        Assert.InRange(bend.angle, -360f, -100f);
        Assert.False(s.psWater.isPlaying);
        Run(50);
        Assert.Equal(-360f, bend.angle);
        Assert.True(s.psWater.isPlaying && s.scripts.isStartMove);
    }

    // 光在玻璃砖中的折射: at sin 0.6 and n 1.5 the ray crosses the 0.2 slab dropping 0.2·tan r and leaves
    // parallel to the incident ray.
    [Fact]
    public void RayCrossesTheGlassSlabAndLeavesParallel()
    {
        EngineLoop.Reset();
        Go("MainCamera", typeof(Camera));
        Lab3D.mouseState = 0;
        var src = Go("source", typeof(CapsuleCollider));
        src.transform.position = new Vector3(-0.18f, 0.36f, 0);
        var s = src.AddComponent<guangzaikongqibolifenjiechudezheshetedian>();
        s.guangyuandian = src.transform; s.f1 = T("f1"); s.f2 = T("f2"); s.shuiCaoWidth = 0.2f;
        s.sdZheSheLv = Go("sd").AddComponent<Slider>(); s.sdZheSheLv.maxValue = 3; s.sdZheSheLv.value = 1.5f;
        s.rushedot1 = T("r1"); s.rushedot2 = T("r2"); s.zheshedot1 = T("z1"); s.zheshedot2 = T("z2");
        s.chushedot1 = T("c1"); s.chushedot2 = T("c2"); s.chushedot2.position = new Vector3(0.3f, 0, 0);
        s.zhaoshedianLeft = T("left"); s.zhaoshedianLeft.position = new Vector3(-0.1f, 0.3f, 0);
        s.zhaoshedianRight = T("right"); s.rightPen = T("pen"); s.rightDot = T("dot");
        s.ruJT = T("ru"); s.zheJT = T("zhe"); s.chuJT = T("chu"); s.textShowFaXian = Go("t").AddComponent<Text>();
        Run(2);
        Assert.Equal(0.4f, s.sinAngel2, 4);
        Assert.Equal(0.3f - 0.2f * 0.4f / Mathf.Sqrt(0.84f), s.zhaoshedianRight.position.y, 4);
        Assert.Equal(s.zhaoshedianRight.position.y - 0.2f * 0.75f, s.chushedot2.position.y, 4);
        s.click1();
        Assert.True(s.f1.gameObject.activeSelf);
        Assert.Equal(s.zhaoshedianLeft.position, s.f1.position);
    }

    // 色光的混合: each slider sets its lamp's brightness and its ball's tint.
    [Fact]
    public void SliderSetsTheRedLamp()
    {
        EngineLoop.Reset();
        var s = Go("mix").AddComponent<guangchaseguangdehunhe>();
        s.sliderRed = Go("sd").AddComponent<Slider>(); s.sliderRed.value = 0.5f;
        s.lightRed = Go("light").AddComponent<Light>(); s.lr2 = Go("glow").AddComponent<Light>();
        s.lr = Go("lr", typeof(MeshRenderer)); s.Rb = Go("Rb", typeof(MeshRenderer));
        s.OnValueChange_sdRed();
        Assert.Equal(1f, s.lightRed.intensity);
        Assert.Equal(new Color(1, 0, 0, 0.5f), s.lr.GetComponent<Renderer>().material.color);
        Assert.Equal(new Color(0.5f, 0, 0), s.Rb.GetComponent<Renderer>().material.GetColor("_EmissionColor"));
    }

    // 硝酸钾在水中的溶解: a spoon of salt goes in and is stirred; heating dissolves it 0.0036 a second.
    [Fact]
    public void HeatingDissolvesTheSalt()
    {
        EngineLoop.Reset();
        Path("lubo", Vector3.zero, new Vector3(0.01f, 0, 0));
        var s = Go("Scene").AddComponent<KNO3zaishuizhongderongjie>();
        s.yaoshao = T("yaoshao"); s.daoyan = Go("daoyan"); s.huomiao = Go("huomiao"); s.tang = Go("tang");
        s.bolibang = Go("bolibang"); s.yeti = Go("yeti", typeof(MeshRenderer)).transform;
        s.tang.SetActive(false); s.huomiao.SetActive(false);
        Run(1);
        s.jiayan();
        Assert.True(s.tang.activeSelf && s.daoyan.activeSelf);
        Run(250);
        Assert.False(s.yaoshao.gameObject.activeSelf);
        Assert.Equal(0.05f, s.tang.transform.localScale.x, 4);
        s.jiare();
        Run(100);
        Assert.True(s.huomiao.activeSelf);
        Assert.InRange(s.tang.transform.localScale.x, 0.042f, 0.045f);
        s.stopjiare();
        Assert.False(s.huomiao.activeSelf);
    }

    // 碘和高锰酸钾在水和汽油中的溶解性: water goes in only after both solids; it fills the tubes in a second.
    [Fact]
    public void WaterGoesInOnceBothSolidsAreAdded()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<IheKMnO4zaisuiheqiyouzhongderongjiexing>();
        s.dian = new GameObject[8]; for (int i = 0; i < 8; i++) s.dian[i] = Go("dian" + i);
        s.diguan = new GameObject[4]; for (int i = 0; i < 4; i++) s.diguan[i] = Go("diguan" + i);
        s.yeti = new Transform[4]; for (int i = 0; i < 4; i++) s.yeti[i] = Go("yeti" + i, typeof(MeshRenderer)).transform;
        s.jiashui();
        Run(60);
        Assert.Equal(0f, s.yeti[0].GetComponent<Renderer>().material.GetFloat("_Float0"));
        s.jiarudian(); s.jiaruKMnO4(); s.jiashui();
        Run(60);
        Assert.Equal(1f, s.yeti[2].GetComponent<Renderer>().material.GetFloat("_Float0"));
        Assert.False(s.diguan[0].activeSelf);
    }

    // 沉水烧杯: the beaker is a lab object that stays within the table's limits.
    [Fact]
    public void BeakerIsALabObjectKeptOnTheTable()
    {
        EngineLoop.Reset();
        var b = Go("beaker", typeof(Rigidbody));
        b.transform.position = new Vector3(2f, 0.5f, 0);
        b.AddComponent<chenshuishaobei>();
        Run(2);
        Assert.StartsWith("chenshuishaobei", b.name);
        Assert.Contains(Lab3D.labObjs, o => o.gmeObj == b);
        Assert.Equal(0.74f, b.transform.position.x, 4);
    }

    static GameObject At(string name, float y) { var g = Go(name); g.transform.position = new Vector3(0, y, 0); return g; }

    // 粉末状药品的取用: the lid stays until the tube is taken; then the spoon carries the powder into the tube.
    [Fact]
    public void SpoonPutsThePowderInTheTube()
    {
        EngineLoop.Reset();
        foreach (var n in new[] { "shiguanbutongquziquxiao", "tuiqu", "shihuishiweiyi", "shihuishidaoweiyong" })
            Path(n, Vector3.zero, new Vector3(0, 0.1f, 0));
        var s = Go("Scene").AddComponent<fenmoyaopingdequyong>();
        s.shiguan = Go("shiguan"); s.yaoshi = Go("yaoshi"); s.gaizi = Go("gaizi");
        s.yaoshifenmo = Go("yaoshifenmo"); s.shiguanfenmo = Go("shiguanfenmo");
        s.yaoshi.SetActive(false); s.yaoshifenmo.SetActive(false); s.shiguanfenmo.SetActive(false);
        Run(1);
        s.tianjiatansuangai();
        Run(60);
        Assert.False(s.yaoshi.activeSelf);
        s.qushiguan();
        Run(160);
        s.tianjiatansuangai();
        Run(400);
        Assert.True(s.shiguanfenmo.activeSelf);
        Assert.False(s.yaoshi.activeSelf || s.yaoshifenmo.activeSelf);
        Assert.Equal(1f, s.shiguan.transform.up.y, 4);   // the tilted tube is turned upright for the powder
    }

    // 块状药品的取用: once the tube is taken, the tongs drop the marble in and the tube goes back with it.
    [Fact]
    public void TongsPutTheMarbleInTheTube()
    {
        EngineLoop.Reset();
        foreach (var n in new[] { "shiguanbutongquziquxiao", "tuiqu", "shihuishiweiyi", "shihuishidaoweiyong", "shigandaoweiyong" })
            Path(n, Vector3.zero, new Vector3(0, 0.1f, 0));
        var s = Go("Scene").AddComponent<kuaizhuangyaopingdequyong>();
        s.shiguan = Go("shiguan"); s.shihuishi = Go("shihuishi", typeof(Rigidbody)); s.niezi = Go("niezi");
        s.gaizi = Go("gaizi"); s.p1 = T("p1"); s.p2 = T("p2");
        s.shihuishi.SetActive(false); s.niezi.SetActive(false);
        s.qushiguan();
        Run(160);
        s.tianjiashihuishi();
        Run(520);   // five 2 s moves
        Assert.Same(s.shiguan.transform, s.shihuishi.transform.parent);
        Assert.False(s.niezi.activeSelf);
        Assert.Equal(0.1f, s.shiguan.transform.position.y, 4);
    }

    // 对蜡烛及其燃烧的探究: a dry beaker over the flame mists up 0.03 a second up to 0.33; blown out, the flame
    // goes and smoke rises.
    [Fact]
    public void DryBeakerMistsOverTheCandle()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<duilazhujiqiranshaodetanjiu>();
        s.hcobj = Go("hc"); s.dao = Go("dao"); s.shina = Go("shina"); s.shihuisui = Go("shs"); s.ganzao = Go("gz");
        s.huomiao = Go("huomiao"); s.yanwu = Go("yanwu"); s.hcobj2 = Go("hc2");
        s.gzxiaoguo = Go("mist", typeof(MeshRenderer)).transform;
        s.gzxiaoguo.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0));
        Run(1);
        s.gzShaobei();
        Run(90);   // 0.25 s there, 0.5 s to tip, then 1 s of mist
        float a = s.gzxiaoguo.GetComponent<Renderer>().material.GetColor("_TintColor").a;
        Assert.InRange(a, 0.02f, 0.033f);
        s.ximeihou();
        Assert.False(s.huomiao.activeSelf);
        Assert.True(s.yanwu.activeSelf && s.hcobj2.activeSelf);
    }

    static laozhong Clock(bool on)
    {
        EngineLoop.Reset();
        Go("图标_关切换", typeof(Image), typeof(Scrollbar)).AddComponent<_Switch_S>().switchState = on;
        var s = Go("clock").AddComponent<laozhong>();
        s.shizheng = T("shi"); s.fenzheng = T("fen"); s.xiaochui = T("chui"); s.speed = 20;
        return s;
    }

    // 老钟: the hands turn, the minute hand 60 times as fast as the hour hand; switched off, the pendulum hangs still.
    [Fact]
    public void ClockHandsTurn()
    {
        var s = Clock(false);
        Run(50);
        Assert.Equal(0.1f, s.fenzheng.eulerAngles.z, 3);
        Assert.Equal(0.1f / 60, s.shizheng.eulerAngles.z, 5);
        Assert.Equal(Quaternion.identity, s.xiaochui.rotation);
    }

    // 老钟: switched on, the pendulum swings 20° a second down to -40°, then turns back.
    [Fact]
    public void PendulumSwingsWithTheSwitchOn()
    {
        var s = Clock(true);
        Run(100);
        Assert.Equal(320f, s.xiaochui.eulerAngles.z, 0);
        Run(50);
        Assert.InRange(s.xiaochui.eulerAngles.z, 339f, 340.5f);
    }

    // 粉尘爆炸: 0.75 s after the start the lid flies along its path.
    [Fact]
    public void LidFliesAfterTheDustIgnites()
    {
        EngineLoop.Reset();
        Path("circle_line", Vector3.zero, new Vector3(0, 0.3f, 0));
        var s = Go("Scene").AddComponent<fenchenbaozha>();
        s.yuantong = Go("yuantong");
        s.kaishi();
        Run(30);
        Assert.Equal(Vector3.zero, s.yuantong.transform.position);
        Run(50);
        Assert.Equal(0.3f, s.yuantong.transform.position.y, 4);
    }

    // 二氧化碳与水的反应: the first spray (acid) turns the dry flower red over 3 s.
    [Fact]
    public void SprayedFlowerTurnsRed()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<eryanghuatanyushuidefanying>();
        s.hua1 = Go("hua1", typeof(MeshRenderer)).transform; s.penhu1 = Go("penhu1"); s.penhu1.SetActive(false);
        s.shiyan1();
        Assert.True(s.penhu1.activeSelf);
        Run(160);
        Assert.Equal(new Color(0.8f, 0.25f, 0.25f, 1), s.hua1.GetComponent<Renderer>().material.color);
    }

    // 标尺: a rod turns red while something is in it and white again when it leaves.
    [Fact]
    public void RodTurnsRedWhileTouched()
    {
        EngineLoop.Reset();
        var rod = Go("rod", typeof(MeshRenderer), typeof(BiaoChi));
        var other = Go("o", typeof(BoxCollider)).GetComponent<Collider>();
        rod.SendMessage("OnTriggerEnter", other);
        Assert.Equal(Color.red, rod.GetComponent<MeshRenderer>().material.color);
        rod.SendMessage("OnTriggerExit", other);
        Assert.Equal(Color.white, rod.GetComponent<MeshRenderer>().material.color);
    }

    // 型号切换: only the model of the given number shows.
    [Fact]
    public void OnlyTheChosenModelShows()
    {
        EngineLoop.Reset();
        var s = Go("models").AddComponent<ChangeModelMold>();
        s.Models = new[] { Go("m0"), Go("m1"), Go("m2") };
        s.ChangeMold(1);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(s.Models, m => m.activeSelf));
    }

    // 夹角 (asd): P computes the angle between the two points seen from the origin.
    [Fact]
    public void KeyPMeasuresTheAngle()
    {
        EngineLoop.Reset();
        var s = Go("a").AddComponent<asd>();
        s.v1 = T("v1"); s.v2 = T("v2");
        s.v1.position = new Vector3(1, 0, 0); s.v2.position = new Vector3(1, 1, 0);
        Input.SetKey(KeyCode.P, true);
        Run(1);
        Input.SetKey(KeyCode.P, false);
        Assert.Equal(45f, s.a, 3);
    }

    // 力的作用效果 (二): the magnet, once shown, draws the steel ball; the reset puts the ball back at rest.
    [Fact]
    public void MagnetDrawsTheBallAndResetPutsItBack()
    {
        EngineLoop.Reset();
        var ball = Go("ball", typeof(Rigidbody));
        ball.GetComponent<Rigidbody>().useGravity = false;
        var s = ball.AddComponent<lidezhuoyongxiaoguo02>();
        s.ct = T("magnet"); s.ct.position = new Vector3(0.3f, 0, 0); s.ct.gameObject.SetActive(false);
        Run(1);
        s.click1();
        Run(20);
        Assert.True(s.ct.gameObject.activeSelf);
        Assert.True(ball.transform.position.x > 0);
        s.click2();
        Assert.Equal(new Vector3(-0.47f, 0.0949f, 0), ball.transform.position);
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
    }

    static guanchabaoxianshidezhuoyong FuseScene(float sliderX)
    {
        EngineLoop.Reset();
        Go("ThirdPersonController", typeof(Camera));
        var sl = Go("huakuai"); sl.transform.position = new Vector3(sliderX, 0, 0);
        var s = sl.AddComponent<guanchabaoxianshidezhuoyong>();
        s.kaiguan = T("kaiguan"); s.baoxiansi = Go("baoxiansi", typeof(MeshRenderer)).transform;
        s.BS = Go("BS"); s.BS.SetActive(false); s.gmeZhen = Go("zhen");
        s._OpenOffCtrl = Go("open").AddComponent<OpenOffCtrl>(); s._OpenOffCtrl.IsOpen = true;
        s.textBtnOpenOff = Go("to").AddComponent<Text>(); s.textBtnReset = Go("tr").AddComponent<Text>();
        Run(20);
        Assert.Equal("btnOpen", s.textBtnOpenOff.text);
        return s;
    }

    // 观察保险丝的作用: a small current moves the needle; past x -0.2 the fuse burns and the needle falls back.
    [Fact]
    public void TooMuchCurrentBurnsTheFuse()
    {
        var s = FuseScene(-0.25f);
        Assert.False(s.BS.activeSelf);
        Assert.Equal((-0.25f + 0.3346f) * 200 + 15, s.anglePH, 3);
        s = FuseScene(-0.1f);
        Assert.True(s.BS.activeSelf);
        Assert.Equal(1.5f, s.m_Mat.GetFloat("_BoxSize"));
        Assert.Equal(0f, s.anglePH);
    }

    // 浮力的大小: the block half way (0.01) into the liquid raises the level by 0.1; taken out, the level is back.
    [Fact]
    public void BlockInTheLiquidRaisesTheLevel()
    {
        EngineLoop.Reset();
        Go("HappyRigibodyLab0720", typeof(Camera));
        var block = Go("block", typeof(Rigidbody));
        block.transform.position = new Vector3(0, 0.31f, 0);
        var shui = T("shui"); shui.localScale = Vector3.one;
        block.GetComponent<Rigidbody>().useGravity = false;
        block.SetActive(false);
        var f = block.AddComponent<fulidedaxiao072>();
        f.shui = shui; f.zhizhen = T("zhizhen"); f.tanHuang = T("tanhuang");
        f.tanHuangTc = Go("tc").AddComponent<TCControler>(); f.shuiTra = Go("shuiTra", typeof(MeshCollider)).transform;
        block.SetActive(true);
        var est = Go("est", typeof(BoxCollider)).GetComponent<Collider>();
        block.SendMessage("OnTriggerEnter", est);
        Run(1);
        Assert.Equal(1.1f, shui.localScale.z, 4);
        block.SendMessage("OnTriggerExit", est);
        Run(1);
        Assert.Equal(1f, shui.localScale.z);
    }

    // 对分子运动现象的研究: the ammonia step waits for the first; then the dropper runs and the shell glows.
    [Fact]
    public void AmmoniaStepFollowsTheFirstAndTheShellGlows()
    {
        EngineLoop.Reset();
        foreach (var n in new[] { "sgshuitui", "sgshui", "sgshui2", "cszh2", "yy1" }) Path(n, Vector3.zero, Vector3.up);
        var s = Go("Scene").AddComponent<duifenziyundongxianxiangdeyanjiu>();
        s.ftdg = Go("ftdg"); s.ftd = Go("ftd"); s.Arydg = Go("Arydg"); s.Aryd = Go("Aryd"); s.asdg = Go("asdg");
        s.asd1 = Go("asd1"); s.sgyt = Go("sgyt", typeof(MeshRenderer)).transform; s.sbByt = Go("sbByt", typeof(MeshRenderer)).transform;
        foreach (var g in new[] { s.ftd, s.Arydg, s.Aryd, s.asd1 }) g.SetActive(false);
        Run(1);
        s.csAry();
        Assert.False(s.Arydg.activeSelf);
        s.djft();
        Run(60);
        Assert.True(s.ftd.activeSelf);
        Run(80);
        s.csAry();
        Run(200);
        Assert.True(s.Aryd.activeSelf);
        Assert.InRange(s.sgyt.GetComponent<Renderer>().material.GetFloat("_Emission"), 0.01f, 0.05f);
    }

    // 比较15W和100W灯泡: with the 100 W lamp on the meter's disc turns 50° a second, with the 15 W one 12°.
    [Fact]
    public void MeterDiscTurnsFasterForTheBigLamp()
    {
        EngineLoop.Reset();
        Go("1884", typeof(Camera));
        var s = Go("Scene").AddComponent<bijiao15wji100wdengpao>();
        s.zhuanpan = T("zhuanpan"); s.ZhaDao24 = Go("z24"); s.ZhaDao100 = Go("z100"); s.light24 = Go("l24"); s.light100 = Go("l100");
        s.gmeArc1 = Go("a1"); s.gmeArc11 = Go("a11"); s.gmeArc2 = Go("a2"); s.gmeArc22 = Go("a22");
        s.textBtn100 = Go("t100").AddComponent<Text>(); s.textBtn24 = Go("t24").AddComponent<Text>(); s.textBtnReset = Go("tr").AddComponent<Text>();
        Run(1);
        Assert.Equal("38632", s.textBtn100.text);
        s.buttonclick1();
        Run(50);
        Assert.True(s.light100.activeSelf && s.gmeArc11.activeSelf);
        Assert.False(s.light24.activeSelf);
        Assert.Equal(310f, s.zhuanpan.eulerAngles.z, 2);
        s.buttonclick1(); s.buttonclick2();
        Run(50);
        Assert.Equal(298f, s.zhuanpan.eulerAngles.z, 2);
    }

    // 滴水实验: lowering the mark below the dot starts the dripping: the water drains and the timer's hint shows.
    [Fact]
    public void LoweredMarkStartsTheDripping()
    {
        EngineLoop.Reset();
        TiShi(); Go("Main Camera", typeof(Camera));
        var s = Go("Scene").AddComponent<dishuishiyan>();
        s.gmeJianTouUp = Go("up"); Child(s.gmeJianTouUp, "m", typeof(MeshRenderer));
        s.gmeJianTouDown = Go("down"); Child(s.gmeJianTouDown, "m", typeof(MeshRenderer));
        s.gmeTextH = Go("h", typeof(MeshRenderer)); s.gmeTextH.AddComponent<TextMesh>();
        s.List3Dtext = new List<GameObject>();
        for (int i = 0; i < 8; i++) s.List3Dtext.Add(Go("t" + i, typeof(MeshRenderer)));
        Child(s.List3Dtext[1], "Text (2)", typeof(MeshRenderer));
        s.mbgd = T("mbgd"); s.ds = Go("ds"); s.ds.SetActive(false); s.gmeWater = Go("water"); s.gmeTextMessage = Go("msg");
        s.shui = Go("shui", typeof(MeshRenderer)).transform; s.panshui = Go("panshui", typeof(MeshRenderer)).transform;
        s.TipsUp = Go("tu"); s.TipsDown = Go("td"); s.TextAdd = Go("ta"); s.TextDele = Go("tdl");
        s.gmeDot = Go("dot"); s.gmeDot.transform.position = new Vector3(0, 0.08f, 0);
        s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.1f;
        s.sliderTime = Go("st").AddComponent<Slider>(); s.sliderTime.value = 1;
        Run(5);
        Assert.False(s.ds.activeSelf);
        s.sd.value = 0.05f;
        Run(50);
        Assert.True(s.ds.activeSelf);
        Assert.Equal(1f - 1f / 400, s.gmeWater.transform.localScale.y, 4);
        Assert.Equal("计时提示一", TiShiCtrl.instance.textMessage.text);
        s.sliderTime.maxValue = 100; s.sliderTime.value = 100;   // drains 0.25 a second, then shrinks away
        Run(320);
        Assert.False(s.gmeWater.activeSelf || s.ds.activeSelf);
        float time = s.timeAll, fill = s.shui.GetComponent<Renderer>().material.GetFloat("_FillRate");
        Run(10);   // the water is gone: the dripping and the timer stay stopped
        Assert.Equal(time, s.timeAll);
        Assert.Equal(fill, s.shui.GetComponent<Renderer>().material.GetFloat("_FillRate"));
    }

    // 观察电磁继电器: hovering a part shows its note; in VR the part the controller points at lights up.
    // Each part's key (strKey) is scene data that the project lacks, so phy_chu_051's table ships
    // empty; a key of the common table, which LoadLanguages loads too, stands in.
    [Fact]
    public void RelayPartShowsItsNote()
    {
        EngineLoop.Reset();
        var s = Go("coil").AddComponent<guanchadiancijidianqi>();
        Child(s.gameObject, "hl", typeof(MeshRenderer));
        s.txt = Go("txt").AddComponent<Text>(); s.pl = Go("pl").AddComponent<Image>(); s.strKey = "Player_Chinese";
        Run(1);
        s.SendMessage("OnMouseOver");
        Assert.True(s.pl.enabled);
        Assert.Equal("Player_Chinese", s.txt.text);
        s.SendMessage("OnMouseExit");
        Assert.False(s.pl.enabled);
        CameraMain_S.IsChange = CameraMain_S.IsVR = true;
        phy_chu_051_GCDCJDQ.ShotObj = Go("coil");
        Run(1);
        CameraMain_S.IsChange = CameraMain_S.IsVR = false;
        phy_chu_051_GCDCJDQ.ShotObj = null;
        Assert.True(s.pl.enabled && s.transform.GetChild(0).gameObject.activeSelf);
    }

    static huocairanshaotexiao Fuse(string parent)
    {
        var s = Child(Go(parent), "piece", typeof(MeshRenderer)).AddComponent<huocairanshaotexiao>();
        s.bang = Go("bang", typeof(MeshRenderer)).transform; s.texiao = Go("texiao"); s.tmp = T("tmp");
        s.ef = T("ef"); s.speed = 0.1f;
        return s;
    }

    // 火柴燃烧特效: a lit stick fades in a second and burns; burnt out, it lights the lamp piece, which
    // takes the match (at x -0.15 or less) to itself and starts burning in turn.
    [Fact]
    public void BurntStickLightsTheLamp()
    {
        EngineLoop.Reset();
        Go("CenterEyeAnchor", typeof(Camera));
        var a = Fuse("stick"); var b = Fuse("Sreveal_Lamp_In_Fire_001");
        b.hc = Go("hc"); b.hc.transform.position = new Vector3(-0.2f, 0, 0); b.hc.SetActive(false);
        a.h1 = b;
        Run(1);
        a.dianhuo();
        Run(55);
        Assert.True(a.ran);
        Run(45);   // _Val climbs 1.2 a second from -0.5
        Assert.False(a.ran);
        Assert.Equal(1f, a.bang.GetComponent<Renderer>().material.GetFloat("_Val"));
        Assert.True(b.hc.activeSelf);
        Run(110);
        Assert.False(b.hc.activeSelf);
        Assert.True(b.ran);
    }

    // 镜子 (Jing_2_Plan): the mirror camera stands at the main camera's image across the plane.
    [Fact]
    public void MirrorCameraStandsAtTheImage()
    {
        EngineLoop.Reset();
        CameraMain_S.IsVR = CameraMain_S.Is3D = false;
        var main = Go("Main Camera", typeof(Camera)); main.transform.position = new Vector3(1, 2, 3);
        var s = Go("mirror", typeof(Camera)).AddComponent<Jing_2_Plan>();
        s.mirrorPlane = Go("plane"); s.mirrorPlane.transform.position = new Vector3(0, 0.5f, 0);
        Run(2);
        Assert.Equal(new Vector3(1, -1, 3), s.transform.position);
    }

    // 光是怎样传播的 (离心管): a drop (a particle in DianDi's trigger) starts the spin: the water clears in,
    // the milk separates and hides, the tube is lifted and set down, the light path shows at 0.7.
    [Fact]
    public void DropStartsTheSeparation()
    {
        EngineLoop.Reset();
        Go("Main Camera", typeof(Camera));
        var go = Go("qian_container_all"); go.SetActive(false);
        var s = go.AddComponent<guangshizhengyangchuanbode>();
        s.DiGuanXu = Go("DiGuanXu"); s.ShuiMian = Go("ShuiMian", typeof(MeshRenderer)); s.QieMian = Go("QieMian");
        s.CanMoveDiGuan = Go("tube", typeof(BoxCollider)); s.CanMoveDiGuan.transform.position = new Vector3(0.3f, 0.1f, 0.06f);
        s.JiaoTou = Go("JiaoTou", typeof(BoxCollider));
        s.shui = Go("shui", typeof(MeshRenderer)).transform; s.guang = Go("guang", typeof(MeshRenderer)).transform;
        s.shui.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
        s.dot = T("dot"); s.dot1 = T("dot1"); s.dot2 = T("dot2"); s.dot3 = T("dot3"); s.niunai = T("niunai");
        s.anniu = Go("anniu", typeof(MeshRenderer)).transform; s.line = Go("line", typeof(MeshRenderer));
        s.jiGuangBiXin = Go("bixin", typeof(MeshRenderer)); s.scrbar = Go("scrbar").AddComponent<Scrollbar>();
        s.Point1 = T("P1"); s.Point2 = T("P2"); s.Point3 = T("P3"); s.Point4 = T("P4");
        s.matLightLine = Go("ll").AddComponent<MeshRenderer>(); s.textLight = Go("tl").AddComponent<Text>();
        s.textBtnOpenOff = Go("to").AddComponent<Text>(); s.textBtnReset = Go("tr").AddComponent<Text>();
        go.SetActive(true);
        var drop = Go("DianDi", typeof(BoxCollider)).AddComponent<DianDi>();
        Run(1);
        var particle = Go("p", typeof(BoxCollider)); particle.tag = "Particles";
        drop.SendMessage("OnTriggerEnter", particle.GetComponent<Collider>());
        Assert.True(s.niunai.gameObject.activeSelf);
        Run(300);
        Assert.False(s.niunai.gameObject.activeSelf);
        Assert.Equal(0.7f, s.guang.GetComponent<Renderer>().material.color.a);
        Assert.Equal(new Vector3(0.3051f, 0.0926f, 0.06f), s.CanMoveDiGuan.transform.position);
        Assert.Equal(new Vector3(0, 0.01f, 0), s.dot.position);
    }

    // 碘的升华和凝华: in hot water the solid shrinks and the vapour shows 0.25 a second; taken out,
    // the vapour fades back 0.05 a second.
    [Fact]
    public void HotWaterSublimesTheIodine()
    {
        EngineLoop.Reset();
        Go("1884", typeof(Camera));
        var go = Go("diandeshenhuahelinghua"); go.SetActive(false);
        var s = go.AddComponent<diandeshenhuahelinghua>();
        s.textBtnReset = Go("tr").AddComponent<Text>();
        s.shenghua = Go("shenghua", typeof(MeshRenderer)); s.linghua = Go("linghua", typeof(MeshRenderer)); s.gutidian = Go("gutidian");
        s.shenghua.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
        go.SetActive(true);
        Run(1);
        var hot = Go("36710", typeof(BoxCollider)).GetComponent<Collider>();   // the hot water's name is hidden: its key
        go.SendMessage("OnTriggerEnter", hot);
        Run(100);
        Assert.Equal(0.96f, s.gutidian.transform.localScale.x, 4);
        Assert.Equal(0.9f, s.gutidian.transform.localScale.y, 4);
        Assert.Equal(0.5f, s.shenghua.GetComponent<Renderer>().material.color.a, 3);
        Assert.Equal(0.5f, s.linghua.GetComponent<Renderer>().material.color.a, 3);
        go.SendMessage("OnTriggerExit", hot);
        Run(100);
        Assert.Equal(0.4f, s.shenghua.GetComponent<Renderer>().material.color.a, 3);
    }

    // 对空气和呼出气体的探究: lime water clouds the exhaled-breath bottle (to 0.02) more than the air
    // bottle (to 0.01); each dropper goes once its bottle is done.
    [Fact]
    public void BreathCloudsTheLimeWaterMore()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<duikongqihehuchuqitidetanjiu>();
        s.shui1 = Go("shui1", typeof(MeshRenderer)).transform; s.shui2 = Go("shui2", typeof(MeshRenderer)).transform;
        s.jiqiping1 = T("jq1"); s.jiqiping2 = T("jq2"); s.jiqiping4 = T("jq4"); s.jiantou = T("jt"); s.jiantou2 = T("jt2");
        s.shskq = Go("shskq", typeof(MeshRenderer)).transform; s.shshcqt = Go("shshcqt", typeof(MeshRenderer)).transform;
        s.dgkq = Go("dgkq"); s.dghcqt = Go("dghcqt"); s.bolip1 = Go("bolip1"); s.bolip4 = Go("bolip4");
        Run(1);
        s.shsyankongqi(); s.shsyanhuchuqiti();
        Run(150);
        Assert.False(s.dgkq.activeSelf);
        Assert.True(s.dghcqt.activeSelf);
        Run(60);
        Assert.Equal(0.01f, s.shskq.GetComponent<Renderer>().material.GetFloat("_Transparency126"));
        Assert.Equal(0.02f, s.shshcqt.GetComponent<Renderer>().material.GetFloat("_Transparency126"));
        Assert.False(s.dghcqt.activeSelf);
    }

    // 对空气和呼出气体的探究 (collecting breath): the bottle goes upside down into the water, tilts 6° for the
    // tube and the bubbles start.
    [Fact]
    public void BreathBottleTiltsInTheWater()
    {
        EngineLoop.Reset();
        var s = Go("Scene").AddComponent<duikongqihehuchuqitidetanjiu>();
        s.shui1 = Go("shui1", typeof(MeshRenderer)).transform; s.shui2 = Go("shui2", typeof(MeshRenderer)).transform;
        s.jiqiping1 = T("jq1"); s.jiqiping2 = T("jq2"); s.jiantou = T("jt"); s.jiantou2 = T("jt2");
        s.bolip1 = Go("bolip1"); s.bolip2 = Go("bolip2"); s.ylg = Go("ylg"); s.ylg.SetActive(false);
        s.qipao = Go("qipao").AddComponent<ParticleSystem>();
        Run(1);
        s.quhuchuqiti();
        Run(280);   // 0.5 + 0.5 + 1 + 1 + 2 s of moves, then the 0.5 s tilt
        Assert.True(s.ylg.activeSelf);
        Assert.Equal(Mathf.Cos(6 * Mathf.Deg2Rad), Vector3.Dot(s.jiqiping1.up, Vector3.down), 4);
    }

    // 观察蒸发现象: taken out of the water the reading falls 0.03 a second to the cold value, then
    // goes back to room temperature.
    [Fact]
    public void EvaporationCoolsTheThermometerThenItRecovers()
    {
        EngineLoop.Reset();
        Go("Camera", typeof(Camera));
        var go = Go("wendu", typeof(Rigidbody)); go.SetActive(false);
        var s = go.AddComponent<guanchazhenfaxianxiang>();
        s.kedu = T("kedu"); s.changwen = 1; s.lenshuiwendu = 0.99f;
        s.gmeFollow = Go("follow"); s.gmeCanvasShow = Go("canvas");
        go.SetActive(true);
        Run(1);
        go.SendMessage("OnTriggerExit", Go("水柱", typeof(BoxCollider)).GetComponent<Collider>());
        Run(10);
        Assert.Equal(0.994f, s.kedu.localScale.y, 4);
        Run(40);
        Assert.Equal(1f, s.kedu.localScale.y);
    }

    // 电荷间的相互作用 (the rods): rubbed with the cloth (key 37624) the rubber rod turns to mat1 and
    // keeps its charge for 15 s; the cloth leaving puts mat2 back.
    [Fact]
    public void RubbedRodStaysChargedFifteenSeconds()
    {
        EngineLoop.Reset();
        dianhejiangdexianghuzhuoyong.mcxjb = dianhejiangdexianghuzhuoyong.mcblb = false;
        var s = Go("xiangjiao").AddComponent<dianhejiangdexianghuzhuoyong>();
        s.xiangjiao = s.transform; s.boli = T("boli");
        s.mat1 = new Material(Shader.Find("Standard")); s.mat2 = new Material(Shader.Find("Standard"));
        var cloth = Go("37624", typeof(BoxCollider), typeof(MeshRenderer));
        s.SendMessage("OnTriggerEnter", cloth.GetComponent<Collider>());
        Assert.True(dianhejiangdexianghuzhuoyong.mcxjb && !dianhejiangdexianghuzhuoyong.mcblb);
        Assert.Same(s.mat1, cloth.GetComponent<Renderer>().material);
        s.SendMessage("OnTriggerExit", cloth.GetComponent<Collider>());
        Assert.Same(s.mat2, cloth.GetComponent<Renderer>().material);
        Run(760);
        Assert.False(dianhejiangdexianghuzhuoyong.mcxjb);
    }

    // 两张纸应该怎样运动: blowing pushes the sheets' marks apart with the slider and shrinks the
    // pressure marks; stopping brings the sheets back in 0.5 s.
    [Fact]
    public void BlowingBetweenTheSheetsAndStopping()
    {
        EngineLoop.Reset();
        liangzhangzhiyinggaizhenyangyundong.isChuiQi = false;
        Go("dBNWn3UTIsg", typeof(Camera));   // the camera's name is hidden: its key
        var go = Go("Scene"); go.SetActive(false);
        var s = go.AddComponent<liangzhangzhiyinggaizhenyangyundong>();
        s.jt = T("jt"); s.dot1_0 = T("d10"); s.dot1_1 = T("d11"); s.dot2_0 = T("d20"); s.dot2_1 = T("d21");
        s.dot1_0_ShiYi = T("s10"); s.dot1_1_ShiYi = T("s11"); s.dot2_0_ShiYi = T("s20"); s.dot2_1_ShiYi = T("s21");
        s.txt = Go("txt").AddComponent<Text>(); s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.5f;
        s.shiYiTu = T("shiyitu"); s.listGmaLine = new List<GameObject>();
        s.leftDownScale = T("ld"); s.leftMiddleScale = T("lm"); s.leftUpScale = T("lu");
        s.rightDownScale = T("rd"); s.rightMiddleScale = T("rm"); s.rightUpScale = T("ru");
        s.JuLi = 0.02f; s.JuLi2 = 0.01f;
        go.SetActive(true);
        Run(1);
        s.buttonclick();
        Run(5);
        Assert.Equal(0.01f, s.dot1_0_ShiYi.localPosition.x, 5);
        Assert.Equal(-0.005f, s.dot2_1_ShiYi.localPosition.x, 5);
        Assert.Equal(0.6f, s.leftMiddleScale.localScale.x, 5);
        Assert.True(s.dot1_0.position.x > 0);
        s.buttonclick();
        Assert.Equal("实时", s.txt.text);
        Run(30);
        Assert.Equal(Vector3.zero, s.dot1_0.position);
        Assert.Equal(Vector3.one, s.leftMiddleScale.localScale);
    }

    // 测量纸锥下落的速度: the slider sets the height; released, the cones fall, each leaving a mark every
    // 0.2 s, the less braked one lands first; a new height lifts both and clears the marks.
    [Fact]
    public void ConesFallFromTheSliderHeight()
    {
        EngineLoop.Reset();
        var eye = Go("CameraManager"); eye = Child(Child(Child(Child(eye, "5"), "CameraActionE"), "CameraOculus"), "CenterEyeAnchor", typeof(Camera));
        var s = Go("Scene").AddComponent<celiangzizuixialuodesudu>();
        s.T1 = Go("T1", typeof(MeshRenderer)); s.T1.AddComponent<TextMesh>(); s.T2 = Go("T2", typeof(MeshRenderer)); s.T2.AddComponent<TextMesh>();
        s.Hight = Go("h").AddComponent<Text>(); s.JiShi = Go("js").AddComponent<Text>(); s.totalTimeText = Go("tt").AddComponent<Text>();
        s.zcp1 = Go("zcp1", typeof(Rigidbody)).transform; s.zcp2 = Go("zcp2", typeof(Rigidbody)).transform;
        foreach (var n in new[] { "perp1", "perp2" })
        {
            var p = Go(n); Child(Child(p, "a"), "t", typeof(MeshRenderer)).AddComponent<TextMesh>();
            if (n == "perp1") s.perp1 = p.transform; else s.perp2 = p.transform;
        }
        s.line = T("line"); s.sd = Go("sd").AddComponent<Slider>();
        s.downLeftText = Go("dl", typeof(MeshRenderer)).AddComponent<TextMesh>(); s.downRightText = Go("dr", typeof(MeshRenderer)).AddComponent<TextMesh>();
        s.downLeftText.gameObject.SetActive(false); s.downRightText.gameObject.SetActive(false);
        s.listText = new List<Text>();
        Run(1);
        s.sd.value = 0.5f;
        s.buttonclick();
        Run(80);
        Assert.True(s.downLeftText.gameObject.activeSelf && s.downRightText.gameObject.activeSelf);
        Assert.True(float.Parse(s.downRightText.text.TrimEnd('S')) < float.Parse(s.downLeftText.text.TrimEnd('S')));
        Assert.True(GameObject.Find("perp1(Clone)") != null);
        s.sd.value = 0.4f;
        Assert.Equal(new Vector3(-0.1f, 0.4f, 0), s.zcp1.position);
        Assert.False(s.downLeftText.gameObject.activeSelf);
        Assert.Null(GameObject.Find("perp1(Clone)"));
    }

    // 比较不同物质的吸热能力: choosing the second substance shows its tag and resets the run at 30x; heating
    // locks the choice and the columns climb, the second twice as fast, until it reaches the boiling mark
    // (maxscaley, set by the scene: 10.27 reads 100 °C): the run ends there and the choice is free again.
    [Fact]
    public void ChoosingASubstanceResetsTheRun()
    {
        EngineLoop.Reset();
        TiShi(); Go("1884", typeof(Camera));
        var go = Go("Scene"); go.SetActive(false);
        var s = go.AddComponent<bijiaobutongwuzhidexirenengli>();
        s.Shui = Go("Shui"); s.zhengqi = Go("zhengqi").AddComponent<ParticleSystem>();
        s.txt = Go("txt").AddComponent<Text>(); s.JR_Time_Text = Go("jr").AddComponent<Text>();
        s.kedu = T("kedu"); s.kedu2 = T("kedu2"); s.textPauseBtn = Go("tp").AddComponent<Text>(); s.textKind = Go("tk").AddComponent<Text>();
        s.sliderKind = Go("kind").AddComponent<Slider>(); s.gmeCanvas1 = Go("c1"); s.gmeCanvas2 = Go("c2");
        s.ListGmeTag = new List<GameObject> { Go("tag0"), Go("tag1") };
        s.ListGmeMesh = new List<GameObject> { Go("m0", typeof(MeshRenderer)), Go("m1", typeof(MeshRenderer)) };
        s._Message = Go("msg", typeof(RectTransform)).transform; s.timeScaletext = Go("ts").AddComponent<Text>();
        s.timeScaleSlider = Go("tss").AddComponent<Slider>(); s.timeScaleSlider.maxValue = 60;
        s.meshReShui = Go("shui").AddComponent<MeshRenderer>();
        Set(s, "maxscaley", 10.27f);
        go.SetActive(true);
        Run(1);
        s.sliderKind.value = 1;
        s.ChangeKind();
        Assert.Equal(new[] { false, true }, s.ListGmeTag.Select(t => t.activeSelf));
        Assert.Equal(5.44f, s.kedu2.localScale.y);
        Assert.Equal(30f, s.timeScale);
        s.timeScaleSlider.value = 1;
        s.buttonclick();
        Assert.False(s.sliderKind.interactable);
        Assert.Equal("47804", TiShiCtrl.instance.textMessage.text);
        Run(1);
        Assert.Equal(2 * (s.kedu.localScale.y - 5.44f), s.kedu2.localScale.y - 5.44f, 4);
        Run(2);
        Assert.Equal(10.27f, s.kedu2.localScale.y);
        Assert.True(s.kedu.localScale.y < 10.27f);
        Assert.Equal("47726", TiShiCtrl.instance.textMessage.text);
        Assert.True(s.sliderKind.interactable);
    }

    // 比较纸锥下落的快慢's scene: the desk, the paper rings and cones, the sliders and the labels.
    static bijiaozhichuixialuodekuaiman ConeScene()
    {
        EngineLoop.Reset();
        Go("Main Camera", typeof(Camera));
        Child(Child(Go("自由落体"), "desk"), "top", typeof(BoxCollider));
        var s = Go("Scene").AddComponent<bijiaozhichuixialuodekuaiman>();
        s.prefab = Go("seg", typeof(MeshRenderer)).transform;
        s.gmeZhiZhui1 = Go("z1", typeof(Rigidbody), typeof(MeshCollider)).transform;
        s.gmeZhiZhui2 = Go("z2", typeof(Rigidbody), typeof(MeshCollider)).transform;
        s.gmeZCP1 = Go("zcp1"); s.gmeZCP2 = Go("zcp2"); s.gmeBtnMake = Go("make");
        s.sliderHigh = Go("high").AddComponent<Slider>(); s.playSlider = Go("play").AddComponent<Slider>();
        s.textmesh1 = Go("t1", typeof(MeshRenderer)).AddComponent<TextMesh>(); s.textmesh2 = Go("t2", typeof(MeshRenderer)).AddComponent<TextMesh>();
        s.textRelease = Go("tr").AddComponent<Text>(); s.playText = Go("pt").AddComponent<Text>();
        s.gmeShadow1 = Go("sh1"); s.gmeShadow2 = Go("sh2");
        s.speedAdd1 = 2; s.speedAdd2 = 1;
        return s;
    }

    // 比较纸锥下落的快慢: the rings close into two cones in a second; set to a height and released, each
    // falls by ½·a·t² with its own a and its label keeps its time of fall.
    [Fact]
    public void ConesMadeAndDroppedAreTimed()
    {
        var s = ConeScene();
        Run(1);
        s.buttonclick();
        Run(55);
        Assert.True(s.IsMade && s.gmeZhiZhui1.gameObject.activeSelf);
        Assert.Null(GameObject.Find("seg(Clone)"));
        s.playSlider.value = 1;
        s.sliderHigh.value = 0.5f;
        s.HighSliderOnValueChange();
        s.buttonclick2();
        Assert.Equal("暂停", s.textRelease.text);
        Run(60);
        Assert.True(float.Parse(s.textmesh1.text.Replace("<unit>", "")) < float.Parse(s.textmesh2.text.Replace("<unit>", "")));
        Assert.Equal("开始", s.textRelease.text);
    }

    // 比较纸锥下落的快慢: the speed slider works at the value the scene gives it; a fall paused and reset
    // by the height slider runs again on the next release.
    [Fact]
    public void ConesFallAtTheSceneSpeedAgainAfterAPausedReset()
    {
        var s = ConeScene();
        s.playSlider.value = 1;   // the scene's value; the slider is never moved
        Run(1);
        s.buttonclick();
        Run(55);
        s.sliderHigh.value = 0.5f;
        s.HighSliderOnValueChange();
        s.buttonclick2();
        Run(10);
        s.buttonclick2();   // pause
        Assert.Equal("释放", s.textRelease.text);
        s.HighSliderOnValueChange();   // the height slider resets the drop
        s.buttonclick2();
        Assert.Equal("暂停", s.textRelease.text);
        Run(60);
        Assert.Equal("开始", s.textRelease.text);
        Assert.True(float.Parse(s.textmesh1.text.Replace("<unit>", "")) < float.Parse(s.textmesh2.text.Replace("<unit>", "")));
    }

    // 电磁波是怎样传播的 (真空罩): the phone rings after half a second; pumping the air out fades the ring
    // 60 % a second, letting air in brings it back.
    [Fact]
    public void PumpingTheAirOutFadesTheRing()
    {
        EngineLoop.Reset();
        Go("Camera (eye)", typeof(Camera));
        var go = Go("Scene", typeof(AudioSource)); go.SetActive(false);
        var s = go.AddComponent<dianciboshizhenyangchuanbode>();
        s.PingMu = Go("PingMu", typeof(MeshRenderer));
        s.PingMu.GetComponent<Renderer>().sharedMaterials = Enumerable.Range(0, 16).Select(i => new Material(Shader.Find("Standard"))).ToArray();
        s.jt = T("jt"); s.mat = new Material(Shader.Find("Standard")); s.zds = Go("zds").AddComponent<AudioSource>(); s.shouji = Go("shouji");
        s.textBtnChouChuKongQi = Go("a").AddComponent<Text>(); s.textBtnFangRuKongQi = Go("b").AddComponent<Text>();
        s.textBtnReset = Go("c").AddComponent<Text>(); s.textBtnPhone = Go("d").AddComponent<Text>();
        s.textMeshHaveOpen = Go("e", typeof(MeshRenderer)).AddComponent<TextMesh>();
        go.SetActive(true);
        Run(1);
        Assert.Equal("Phone1", s.textBtnPhone.text);
        s.buttonclick3();
        Assert.Equal("Phone2", s.textBtnPhone.text);
        Run(30);
        Assert.False(s.zds.mute);
        Assert.True(s.mat.color.r >= 0.2f);
        var ads = go.GetComponent<AudioSource>();
        s.buttonclick1();
        Run(50);
        Assert.InRange(ads.volume, 0.54f, 0.56f);
        s.buttonclick2();
        Run(50);
        Assert.True(ads.volume > 0.9f);
    }

    // 电流产生热量与电阻的关系: switched on, the oil columns move, the pair at speed10 twice as fast as at
    // speed5 (both set by the scene); pausing holds them; once column 1 is down to 1 the switch is forced
    // off and the columns go back, control returning at 1.5.
    [Fact]
    public void LowColumnForcesTheSwitchOff()
    {
        EngineLoop.Reset();
        TiShi(); Go("Main Camera", typeof(Camera));
        var go = Go("Scene"); go.SetActive(false);
        var s = go.AddComponent<dianliuchanshenreliangyudianzhudeguanxi>();
        s.Z_Light = Go("light"); s.KaiGuan = Go("kg").AddComponent<Scrollbar>(); s.KaiGuan.value = 1;
        s.youzhu1 = T("y1"); s.youzhu2 = T("y2"); s.youzhu3 = T("y3"); s.youzhu4 = T("y4");
        foreach (var y in new[] { s.youzhu1, s.youzhu2, s.youzhu3, s.youzhu4 }) y.localScale = new Vector3(1, 2, 1);
        s.textPause = Go("tp").AddComponent<Text>(); s.textBtnOpenOff = Go("to").AddComponent<Text>(); s.textBtnReset = Go("tr").AddComponent<Text>();
        s.scriptOpenOff = Go("oo").AddComponent<OpenOffCtrl>(); s.scriptOpenOff.IsOpen = true;
        Set(s, "speed5", 1f); Set(s, "speed10", 2f);
        go.SetActive(true);
        Run(25);
        Assert.Equal("开/关", s.textBtnOpenOff.text);
        Assert.Equal(0.5f * 0.984f, 2 - s.youzhu1.localScale.y, 4);   // R_H 1: factor 1 - 2/125
        Assert.Equal(4f, s.youzhu1.localScale.y + s.youzhu2.localScale.y, 4);
        Assert.Equal(0.984f, 2 - s.youzhu4.localScale.y, 4);
        s.Pause();
        Run(5);
        Assert.Equal("继续", s.textPause.text);
        Assert.Equal("加热暂停", TiShiCtrl.instance.textMessage.text);
        Assert.Equal(0.5f * 0.984f, 2 - s.youzhu1.localScale.y, 4);
        s.Pause();
        Run(40);
        Assert.True(s.DDBK);
        Assert.Equal("正在加热中", TiShiCtrl.instance.textMessage.text);
        Assert.Equal(0f, s.KaiGuan.value);
        Assert.False(s.KaiGuan.interactable || s.Z_Light.activeSelf);
        Assert.Equal(24f, s.transform.eulerAngles.z, 3);
        Run(40);
        Assert.False(s.DDBK);
        Assert.True(s.KaiGuan.interactable && s.youzhu1.localScale.y > 1.5f);
    }

    // 分子间有引力: after the cut the lead block drops and is pressed up to the other; the arrows shake,
    // the force shows, and the joined blocks then hold a weight: hooked on, it snaps to the dot and the
    // handle's lower limit rises to 0.17.
    [Fact]
    public void PressedLeadBlocksHoldTheWeight()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        Go("Camera", typeof(Camera));
        var go = Go("lead", typeof(Rigidbody)); go.SetActive(false);
        go.GetComponent<Rigidbody>().useGravity = false;
        var s = go.AddComponent<fenzijianyouyingli>();
        s.qian = Go("qian", typeof(BoxCollider)).transform; s.qian.gameObject.AddComponent<TCControler>(); s.qian.tag = "DG0";
        s.qian1 = Child(s.qian.gameObject, "qian1", typeof(Rigidbody), typeof(BoxCollider)).transform; s.qian1.GetComponent<Rigidbody>().useGravity = false; s.qian1.GetComponent<Rigidbody>().isKinematic = true;
        s.qian2 = Child(s.qian.gameObject, "qian2").transform; s.transQian1 = s.qian1;
        s.jt1 = T("jt1"); s.jt2 = T("jt2"); s.fm = T("fm"); s.d = T("d"); s.up = Go("up"); s.down = Go("down");
        s.force = Go("force"); s.forceMoveUp = Go("fu"); s.forceMoveDown = Go("fd");
        go.SetActive(true);
        var w = Go("fama", typeof(Rigidbody)); w.SetActive(false);
        var f = w.AddComponent<fenzijianyouyingli_fama>(); f.gz = s; f.dot = T("dot"); f.dot.position = new Vector3(0.05f, 0.1f, 0);
        w.SetActive(true);
        var hook = Go("bofang_tishi_151_03", typeof(BoxCollider)).GetComponent<Collider>();
        Run(1);
        s.isFlash = true;   // as phy_chu_076's cut does
        Run(180);
        s.buttonclick();
        Run(50);
        Assert.True(s.jt1.gameObject.activeSelf && s.force.activeSelf);
        w.SendMessage("OnTriggerEnter", hook);
        Assert.Equal(Vector3.zero, s.qian.GetComponent<TCControler>().min);   // not yet held
        Run(150);
        Assert.True(s.b);
        Assert.Same(s.qian, s.qian1.parent);
        w.SendMessage("OnTriggerEnter", hook);
        Run(1);
        Assert.Equal(f.dot.position, w.transform.position);
        Assert.Equal(new Vector3(-1, 0.17f, 0), s.qian.GetComponent<TCControler>().min);
    }

    // 观察电火花爆炸现象: the spark waits for the gas; the lid opens, gas goes in, the lid closes; then the
    // spark blows the lid off.
    [Fact]
    public void SparkBlowsTheLidOffOnceGasIsIn()
    {
        EngineLoop.Reset();
        Go("MainCamera", typeof(Camera));
        var go = Go("Scene"); go.SetActive(false);
        var s = go.AddComponent<guanchadianhuobaozaxianxiang>();
        s.diguan = Go("diguan"); s.jj1 = Go("jj1"); s.gaizi = Go("gaizi", typeof(Rigidbody)); s.dgjiujing = Go("dg");
        s.gaizi.transform.position = new Vector3(0.1f, 0.3f, 0); s.gaizi.GetComponent<Rigidbody>().isKinematic = true;
        s.jiujing = Go("jiujing", typeof(MeshRenderer)).transform; s.yeti = Go("yeti"); s.yeti.SetActive(false);
        s.GasPS = Go("gas").AddComponent<ParticleSystem>(); s.firePs = Go("fire").AddComponent<ParticleSystem>();
        s.psFire = Go("psFire"); s.psBomb = Go("psBomb"); s.psFire.SetActive(false); s.psBomb.SetActive(false);
        s.timeSlider = Go("ts").AddComponent<Slider>(); s.timeSlider.maxValue = 10; s.timeSlider.value = 10;
        s.timeText = Go("tt").AddComponent<Text>(); s.textBtnAdd = Go("a").AddComponent<Text>();
        s.textBtnFire = Go("f").AddComponent<Text>(); s.textBtnReset = Go("r").AddComponent<Text>();
        go.SetActive(true);
        Run(1);
        s.SliderValueChange();
        Assert.Equal("speed：1.0", s.timeText.text);
        s.buttonclick2();
        Assert.False(s.psFire.activeSelf);   // no gas yet
        s.buttonclick1();
        Run(80);
        Assert.True(s.yeti.activeSelf && s.GasPS.gameObject.activeSelf);
        Run(150);
        Assert.Equal(new Vector3(0.1f, 0.3f, 0), s.gaizi.transform.position, new Vec(0.002f));
        s.buttonclick2();
        Assert.True(s.psFire.activeSelf && s.firePs.isPlaying);
        Assert.False(s.yeti.activeSelf);
        Run(10);
        Assert.True(s.psBomb.activeSelf);
        Assert.False(s.gaizi.GetComponent<Rigidbody>().isKinematic);
        Assert.True(s.gaizi.transform.position.x > 0.2f);
    }

    class Vec : IEqualityComparer<Vector3>
    {
        readonly float e; public Vec(float e) { this.e = e; }
        public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) <= e; }
        public int GetHashCode(Vector3 v) { return 0; }
    }

    // 加热氯酸钾和二氧化锰制取氧气: the spoon pours the powder; the next steps wait for the animation events
    // that set their flags (no script calls zy1 or jr2, so the test sends them); once collecting, the bottle
    // fills to 0.17 in 17 s and is then covered and lifted.
    [Fact]
    public void OxygenFillsTheBottleStepByStep()
    {
        EngineLoop.Reset();
        Path("jiqiping1", Vector3.zero, Vector3.up);
        var s = Go("Scene").AddComponent<jiarelvsuanjiahemno2zhiquo>();
        s.jiaosai = T("jiaosai"); s.shiguanzhu = T("shiguanzhu"); s.yaoshao = T("yaoshao"); s.jiujingden = T("jjd");
        s.jiqiping = T("jiqiping"); s.yeti = Go("yeti", typeof(MeshRenderer)).transform; s.sg_hunhewu = T("hhw");
        s.mutou = T("mutou"); s.bolipian = T("bolipian"); s.denggai = T("denggai");
        s.qipao = Go("qipao").AddComponent<ParticleSystem>(); s.daoyan = Go("daoyan").AddComponent<ParticleSystem>();
        s.huomiao = Go("huomiao").AddComponent<ParticleSystem>();
        s.yaoshao.gameObject.SetActive(false); s.sg_hunhewu.gameObject.SetActive(false); s.bolipian.gameObject.SetActive(false);
        Run(1);
        Assert.Equal(0.08f, s.denggai.position.y, 5);
        s.zhuangyao();
        s.saijingsaizi();
        Run(40);
        Assert.Equal(new Vector3(0, 180, 315), s.yaoshao.eulerAngles, new Vec(0.01f));
        Assert.Equal(Quaternion.identity, s.shiguanzhu.rotation);
        s.SendMessage("zy1");
        Assert.True(s.sg_hunhewu.gameObject.activeSelf && !s.yaoshao.gameObject.activeSelf);
        s.saijingsaizi();
        Run(30);
        Assert.Equal(270f, s.shiguanzhu.eulerAngles.y, 2);
        s.SendMessage("jr2");
        Run(860);
        Assert.Equal(0.17f, s.yeti.GetComponent<Renderer>().material.GetFloat("_Progress"));
        Assert.True(s.bolipian.gameObject.activeSelf);
        Assert.False(s.qipao.gameObject.activeSelf);
    }

    // 镜式眼镜器照镜: with the concave mirror on, moving the slider past the focus draws the four rays to
    // the image; moving it in front hides them and extends the rays back behind the mirror.
    [Fact]
    public void MirrorRaysFollowTheSlider()
    {
        EngineLoop.Reset();
        TiShi(); Child(Go("VRPlayer"), "Camera (eye)", typeof(Camera));
        var go = Go("Scene"); go.SetActive(false);
        var s = go.AddComponent<jingshiyanjiqizhaozhen>();
        s.Line_YanChang = new[] { Go("y0"), Go("y1"), Go("y2"), Go("y3") };
        s.Line1 = Go("L1"); s.Line2 = Go("L2"); s.Line3 = Go("L3"); s.Line4 = Go("L4");
        s.dot1_2 = T("a"); s.dot2_2 = T("b"); s.dot3_2 = T("c"); s.dot4_2 = T("d");
        s.dot1_2_1 = T("a1"); s.dot2_2_1 = T("b1"); s.dot3_2_1 = T("c1"); s.dot4_2_1 = T("d1");
        s.dot1_3 = T("a3"); s.dot2_3 = T("b3"); s.dot3_3 = T("c3"); s.dot4_3 = T("d3");
        s.aotoujing = T("aotoujing"); s.aotoujing.gameObject.SetActive(false);
        s.judian = T("judian"); s.judian.position = new Vector3(0, 0.15f, 0);
        s.houjudian = T("houjudian"); s.houjudian.position = new Vector3(0.05f, 0.15f, 0);
        s.txt = Go("txt").AddComponent<Text>(); s.sd = Go("sd").AddComponent<Slider>(); s.sd.value = 0.02f;
        s.jingZhuangTi = T("jzt"); s.render = Go("r0").AddComponent<MeshRenderer>(); s.render1 = Go("r1").AddComponent<MeshRenderer>();
        s.textAdjust = Go("adj").AddComponent<Text>();
        go.SetActive(true);
        Run(1);
        Assert.Equal(0.175f, s.aotoujing.localScale.y, 5);
        s.buttonclick();
        Assert.Equal("suofangjuzhong", s.txt.text);
        s.sd.value = 0.05f;
        Run(1);
        Assert.True(s.Line1.activeSelf && s.Line4.activeSelf);
        Assert.Equal(0.1174f, s.dot1_3.position.x, 5);
        Assert.Equal("dot4_mess", TiShiCtrl.instance.textMessage.text);
        Assert.False(s.Line_YanChang[0].activeSelf);
        s.sd.value = 0.01f;
        Run(1);
        Assert.False(s.Line1.activeSelf);
        Assert.Equal("dot1_mess", TiShiCtrl.instance.textMessage.text);
        Assert.True(s.Line_YanChang[0].activeSelf);
        Assert.Equal(-0.01f, s.Line_YanChang[0].transform.position.x, 5);
    }

    // 空气推动塞子时内能减少's scene: the bottle, its cork and mist, the beaker's balls and the microscopic view.
    static (kongqituidongsaizishileinengjianshao, WeiGuanDotMove, GameObject) CorkScene()
    {
        EngineLoop.Reset();
        Go("MainCamera1", typeof(Camera));
        var s = Go("Scene").AddComponent<kongqituidongsaizishileinengjianshao>();
        s.pingsai = Go("pingsai", typeof(Rigidbody)).transform; s.pingsai.GetComponent<Rigidbody>().isKinematic = true;
        s.suiqi = Go("suiqi"); s.dot1 = T("dot1"); s.dot2 = T("dot2"); s.dot3 = T("dot3"); s.dot = T("dot");
        s.dot15 = T("dot15"); s.dot17 = T("dot17"); s.dotA = T("dotA"); s.dotB = T("dotB");
        s.roomBtnText = Go("rb").AddComponent<Text>(); s.showBtnText = Go("sb").AddComponent<Text>(); s.corkPosition = T("cork");
        s.shaobei = Go("shaobei", typeof(MeshRenderer)); s.water = Go("water"); s.qiu = Go("qiu");
        for (int i = 0; i < 6; i++) Child(s.qiu, "q" + i, typeof(MeshRenderer));
        s.weiguan = Go("weiguan");
        var a = Child(s.weiguan, "a"); var b = Child(s.weiguan, "b");
        for (int i = 0; i < 4; i++) Child(a, "a" + i, typeof(MeshRenderer));
        for (int i = 0; i < 120; i++) Child(b, "b" + i, typeof(MeshRenderer));
        var move = s.weiguan.AddComponent<WeiGuanDotMove>(); move.enabled = false; move.xSpeedScale = 1;
        Run(1);
        return (s, move, b);
    }

    // 空气推动塞子时内能减少: shaken ten times (0.2 s a stroke with the particles hidden), the cork pops
    // out and the water mist shows; the particles speed up meanwhile.
    [Fact]
    public void ShakingPopsTheCork()
    {
        var (s, move, b) = CorkScene();
        s.OnShowBtnClick(); s.OnShowBtnClick();   // the view on, then off again: 0.2 s strokes
        Assert.Equal("显示微观", s.showBtnText.text);
        s.buttonclick();
        Run(90);
        Assert.False(s.suiqi.activeSelf);
        Run(30);
        Assert.True(s.suiqi.activeSelf && s.water.activeSelf);
        Assert.Equal(new Vector3(0.12f, 0.02f, -0.05f), s.pingsai.position);
        Assert.True(move.xSpeedScale > 1);
        Assert.False(b.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
    }

    // 空气推动塞子时内能减少: shaken without the microscopic view ever shown, the particles speed up by
    // finite steps.
    [Fact]
    public void ShakingBeforeTheViewIsShownSpeedsUpFinitely()
    {
        var (s, move, _) = CorkScene();
        s.buttonclick();
        Run(120);
        Assert.InRange(move.xSpeedScale, 1.01f, 5.1f);
        Assert.All(s.qiu.GetComponentsInChildren<Transform>(), t => Assert.InRange(t.position.y, -1f, 1f));
    }

    // 空气压缩时内能增大: pressed, the piston drops to 0.2 in `time`, the cotton fires, the piston goes back
    // up as the cotton chars; a second press does nothing.
    [Fact]
    public void PressedPistonFiresTheCotton()
    {
        EngineLoop.Reset();
        Go("VRCamera", typeof(Camera));
        var s = Go("Scene").AddComponent<kongqiyasuoshileinengzhenda>();
        s.fireParticleSystem = Go("fire").AddComponent<ParticleSystem>();
        s.miaoHuaMater = new Material(Shader.Find("Standard")); s.dotMater = new Material(Shader.Find("Standard"));
        s.dotCutMater = new Material(Shader.Find("Standard")); s.redKongQi = new Material(Shader.Find("Standard"));
        var piston = Go("huoSai"); piston.transform.localPosition = new Vector3(0, 0.85f, 0);
        s.huoSai = piston.transform; s.huoSaiTc = piston.AddComponent<TCControler>(); s.time = 0.5f;
        s.playerSpeedSlider = Go("ps").AddComponent<Slider>(); s.sliderText = Go("st").AddComponent<Text>();
        s.tiShi = T("tishi"); s.weiGuanButtonText = Go("wg").AddComponent<Text>();
        s.weiGuanShiYiTuTra = T("dots"); var dot = Child(Child(s.weiGuanShiYiTuTra.gameObject, "g"), "d", typeof(MeshRenderer));
        s.dotMoveScript = Go("move").AddComponent<WeiGuanDotMove>(); s.dotMoveScript.enabled = false;
        s.kongQiScale = T("kq");
        Run(1);
        s.buttonclick();
        Run(26);
        Assert.Equal(0.2f, s.huoSai.localPosition.y, 4);
        Assert.True(s.fireParticleSystem.isPlaying);
        Run(30);
        Assert.Equal(new Vector3(0, 0.85f, 0), s.huoSai.localPosition);
        Assert.Equal(50f / 255, s.miaoHuaMater.color.r, 4);
        Assert.Same(s.dotCutMater, dot.GetComponent<MeshRenderer>().sharedMaterial);
        s.buttonclick();
        Run(5);
        Assert.Equal(0.85f, s.huoSai.localPosition.y, 4);
    }

    // 060 (密度与温度) 的流线: the markers sit along their rays; an arrow is put every 12 path points and
    // walks one point each 5 steps; one past the colour line shows red at its fading alpha (the arrows'
    // own speedAdd and speedDele are set nowhere, so their colours do not change further).
    [Fact]
    public void StreamlineArrowsWalkTheirPath()
    {
        EngineLoop.Reset();
        var mid = Go("midu"); mid.SetActive(false);
        var m = mid.AddComponent<miduyuwendu>(); miduyuwendu.instance = m;
        m.isAllow = true; m.changeColorY = 0.2f; m.isShowShiYiTu = true;
        m.gmeCubeAllParent = Go("cubes"); m.gmeJianTouAllParent = Go("arrows");
        var path = Child(m.gmeCubeAllParent, "path0", typeof(SplinePathCloneBuilder));
        for (int j = 0; j < 30; j++) Child(path, j.ToString("0000")).transform.position = new Vector3(0, j * 0.01f, 0);
        Child(m.gmeJianTouAllParent, "arrows0");
        var tpl = Go("ARROW_TEMPLATE"); Child(tpl, "a", typeof(MeshRenderer)); Child(tpl, "b", typeof(MeshRenderer));
        tpl.AddComponent<JianTouCtrl060>();
        for (int i = 0; i < 6; i++) Go("GameObject0" + i).transform.position = new Vector3(0, 0.1f * i, 0);
        var sp = Child(Go("splines"), "spline0");
        for (int i = 0; i < 6; i++) Child(sp, "CubeA_0" + i);
        var l = sp.AddComponent<LineCtrl060>();
        l.gmeInFengCheLeft = Go("left"); l.gmeInFengCheRight = Go("right"); l.dis0 = 0.01f;
        Run(1);
        Assert.Equal(new Vector3(0.01f, 0, 0), sp.transform.Find("CubeA_00").position);
        Assert.Equal(new Vector3(0.06f, 0.4f, 0), sp.transform.Find("CubeA_04").position);
        Assert.Equal(3, l.listGmeJianTou.Count);
        Assert.Equal("0000", l.listGmeJianTou[0].transform.parent.name);
        Run(1);
        Assert.Equal(new Color(1, 0, 0, 0.5f), l.listGmeJianTou[2].transform.GetChild(0).GetComponent<Renderer>().material.GetColor("_Color"));
        Run(4);
        Assert.Equal("0001", l.listGmeJianTou[0].transform.parent.name);
        m.isAllow = false;
        Run(1);
        Assert.Equal(0.5f, sp.transform.Find("CubeA_04").position.y);
    }

    // 数据表 (112): a row of six fields, as the scene's rows and the row prefab hold them.
    static GameObject DataRow(string name)
    {
        var row = Go(name, typeof(RectTransform));
        Child(Child(row, "miaoshu"), "Text", typeof(Text));
        for (int i = 0; i < 6; i++) Child(Child(row, "Dele"), "Input", typeof(InputField));
        return row;
    }

    // 数据表 (112): the first added row is row 4; a cleared row is refilled, weight then buoyancy, and
    // its difference is worked out in that same row.
    [Fact]
    public void DataTableAddsRowFourAndRefillsAClearedRow()
    {
        EngineLoop.Reset();
        Lab3D.mouseState = 0;
        var d = Go("Data").AddComponent<DataCtrl112>();
        var table = Go("Table");
        d.gmeLine1 = DataRow("1"); d.gmeLine2 = DataRow("2"); d.gmeLine3 = DataRow("3");
        foreach (var row in new[] { d.gmeLine1, d.gmeLine2, d.gmeLine3 }) row.transform.SetParent(table.transform);
        d.gmeContent = Go("content", typeof(RectTransform)); d.gmePerfabLine = DataRow("prefab");
        var phy = Go("phy_chu"); phy.SetActive(false);
        phy_chu_112.instance = phy.AddComponent<phy_chu_112>();
        phy_chu_112.instance.isMetal = true;
        phy_chu_112.instance.force = 20;
        Run(1);

        d.Add();
        var added = table.transform.GetChild(3);
        Assert.Equal("4", added.name);
        Assert.Equal("4", added.Find("miaoshu").GetChild(0).GetComponent<Text>().text);
        Assert.Equal(250f, d.gmeContent.GetComponent<RectTransform>().sizeDelta.x);

        d.theRealyIndex = 1;
        d.recordImageLate = d.gmeLine1.transform.Find("Dele").gameObject;
        d.DeleSelect();
        d.AutoRecord();
        phy_chu_112.instance.isAddFouce = true;
        phy_chu_112.instance.upForce = 5;
        d.AutoRecord();
        Assert.Equal(new[] { "2", "1.5", "0.5" }, d.listTextAll.GetRange(0, 3).Select(f => f.text));
        Assert.Equal("", d.listTextAll[7].text);
    }
}
