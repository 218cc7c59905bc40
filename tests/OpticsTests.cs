using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OpticsTests
{
    static GameObject beam;

    // An optics scene: a 2D (orthographic) main camera, no objects.
    static void Scene()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var cam = new GameObject("CameraMain", typeof(Camera)) { tag = "MainCamera" };
        cam.GetComponent<Camera>().orthographic = true;
    }

    // A laser pen as its prefab holds it: the nozzle "Xin" turned so that its -up is the pen's
    // forward, and the "ShunShi" point. After the first frame the pen is put at pos, turned by yaw.
    static _GuangXian_S Laser(Vector3 pos, float yaw)
    {
        var pen = new GameObject("LaserPen");
        var xin = new GameObject("Xin", typeof(MeshRenderer));
        xin.transform.SetParent(pen.transform);
        xin.transform.localEulerAngles = new Vector3(-90, 0, 0);
        var shunShi = new GameObject("ShunShi", typeof(EndPoint_S));
        shunShi.transform.SetParent(pen.transform);
        pen.AddComponent<_JiGuangBi_S>();
        EngineLoop.Run(1);
        pen.transform.position = pos;
        pen.transform.rotation = Quaternion.Euler(0, yaw, 0);
        var guangXian = pen.GetComponentInChildren<_GuangXian_S>();
        beam = guangXian.gameObject;
        return guangXian;
    }

    // Segment n of the beam: it starts at its position, runs along its forward for localScale.z.
    static Transform Seg(int n)
    {
        return n == 0 ? beam.transform : GameObject.Find(beam.name + "_" + n).transform;
    }

    // An object with index n whose part "name" has a box collider on the laser's layer.
    static GameObject Body(string root, string name, float n, Vector3 pos, Vector3 size)
    {
        var go = new GameObject(root, typeof(ZheSheLv_S));
        go.GetComponent<ZheSheLv_S>().N = n;
        go.transform.position = pos;
        var part = new GameObject(name, typeof(BoxCollider));
        part.transform.SetParent(go.transform, false);
        part.GetComponent<BoxCollider>().size = size;
        part.layer = LayerMask.NameToLayer("Jiguang");
        return go;
    }

    // An equilateral prism, apex at the origin pointing +x, base x = -0.866 from z = -0.5 to 0.5.
    static void Prism(float n)
    {
        var go = new GameObject("Prism", typeof(ZheSheLv_S));
        go.GetComponent<ZheSheLv_S>().N = n;
        var part = new GameObject("BoLi", typeof(MeshCollider));
        part.transform.SetParent(go.transform);
        part.layer = LayerMask.NameToLayer("Jiguang");
        var v = new List<Vector3>();
        foreach (float y in new[] { -1f, 1f })
        {
            v.Add(new Vector3(0, y, 0)); v.Add(new Vector3(-0.866f, y, -0.5f)); v.Add(new Vector3(-0.866f, y, 0.5f));
        }
        var faces = new[] { 0, 1, 2, 3, 4, 5, 0, 1, 4, 0, 4, 3, 1, 2, 5, 1, 5, 4, 2, 0, 3, 2, 3, 5 };
        var centre = new Vector3(-0.577f, 0, 0);
        for (int i = 0; i < faces.Length; i += 3)
        {
            // Wind each triangle so that it faces outward.
            Vector3 a = v[faces[i]], b = v[faces[i + 1]], c = v[faces[i + 2]];
            if (Vector3.Dot(Vector3.Cross(b - a, c - a), (a + b + c) / 3 - centre) < 0) { int t = faces[i + 1]; faces[i + 1] = faces[i + 2]; faces[i + 2] = t; }
        }
        part.GetComponent<MeshCollider>().sharedMesh = new Mesh { vertices = v.ToArray(), triangles = faces };
    }

    static void Near(Vector3 expected, Vector3 actual, float eps = 0.002f)
    {
        Assert.True(Vector3.Distance(expected, actual) < eps, "expected " + expected + " got " + actual);
    }

    // Distance from point p to the line of segment s.
    static float Miss(Transform s, Vector3 p)
    {
        return Vector3.Cross(p - s.position, s.forward).magnitude;
    }

    [Fact]
    public void LaserReflectsOffAPlaneMirrorAtTheMirrorAngle()
    {
        Scene();
        Laser(Vector3.zero, 0);
        // A mirror turned 45° about y at z = 1: the beam along +z meets it at 45° and leaves along -x.
        Body("Mirror", "QuanFanShe", 1, new Vector3(0, 0, 1), new Vector3(2, 2, 0.001f)).transform.rotation = Quaternion.Euler(0, 45, 0);
        EngineLoop.Run(1);
        Near(new Vector3(0, 0, 1), Seg(1).position);
        Near(new Vector3(-1, 0, 0), Seg(1).forward);
        Assert.Equal(1f, Seg(0).localScale.z, 2);
    }

    [Fact]
    public void LaserRefractsIntoAndOutOfAGlassBlockBySnellsLaw()
    {
        Scene();
        // 30° incidence on the face z = 0 of a block 1 thick with n = 1.5: sin r = 0.5 / 1.5,
        // r = 19.47°, so inside the beam runs along (1/3, 0, 0.9428) and leaves the face z = 1 at
        // x = 0.3536, parallel to the incoming beam.
        Laser(new Vector3(-0.57735f, 0, -1), 30);
        Body("Glass", "ChangFang", 1.5f, new Vector3(0, 0, 0.5f), new Vector3(4, 2, 1));
        EngineLoop.Run(1);
        Near(Vector3.zero, Seg(1).position);
        Near(new Vector3(1 / 3f, 0, 0.9428f), Seg(1).forward);
        Assert.Equal(1.0607f, Seg(1).localScale.z, 3);
        Near(new Vector3(0.35355f, 0, 1), Seg(2).position);
        Near(new Vector3(0.5f, 0, 0.866f), Seg(2).forward);
    }

    [Fact]
    public void InsideGlassBeyondTheCriticalAngleTheBeamIsTotallyReflected()
    {
        Scene();
        // As above, but the block ends at x = 0.2: the beam meets that face at 70.5° from its normal,
        // beyond the critical angle asin(1 / 1.5) = 41.8°, and turns back to (-1/3, 0, 0.9428).
        Laser(new Vector3(-0.57735f, 0, -1), 30);
        Body("Glass", "ChangFang", 1.5f, new Vector3(-1.8f, 0, 0.5f), new Vector3(4, 2, 1));
        EngineLoop.Run(1);
        Near(new Vector3(0.2f, 0, 0.5657f), Seg(2).position);
        Near(new Vector3(-1 / 3f, 0, 0.9428f), Seg(2).forward);
        Near(new Vector3(0.0464f, 0, 1), Seg(3).position);
        Near(new Vector3(-0.5f, 0, 0.866f), Seg(3).forward);
    }

    [Fact]
    public void PrismAtMinimumDeviationTurnsTheBeamBy37Degrees()
    {
        Scene();
        // 60° prism, n = 1.5: inside parallel to the base, r = 30°, i = asin(0.75) = 48.59°;
        // deviation 2 · 48.59 - 60 = 37.18°. The beam comes in at yaw 18.59° onto the middle of face
        // AB (-0.433, -0.25) and leaves the middle of face AC (-0.433, 0.25) at yaw -18.59°.
        Laser(new Vector3(-0.7518f, 0, -1.1978f), 18.59f);
        Prism(1.5f);
        EngineLoop.Run(1);
        Near(new Vector3(-0.433f, 0, -0.25f), Seg(1).position);
        Near(Vector3.forward, Seg(1).forward);
        Near(new Vector3(-0.433f, 0, 0.25f), Seg(2).position);
        Assert.Equal(37.18f, Vector3.Angle(Seg(0).forward, Seg(2).forward), 1);
    }

    [Fact]
    public void MultiColourPenSplitsItsBeamsThroughAPrismPurpleMoreThanRed()
    {
        Scene();
        // The multi-colour pen from its prefab, aimed as above; each beam's index goes by its
        // wavelength, n(589.3 nm) = 1.5. Red 660 nm: n = 1.4975, deviation 36.97°; purple 410 nm:
        // n = 1.5129, deviation 38.31°.
        var pen = ((GameObject)Object.Instantiate(Resources.Load("双线性偏振筒"))).GetComponent<_FuSeJiGuangBi_S>();
        EngineLoop.Run(1);
        pen.transform.position = new Vector3(-0.7518f, 0, -1.1978f);
        pen.transform.rotation = Quaternion.Euler(0, 18.59f, 0);
        Prism(1.5f);
        EngineLoop.Run(1);
        beam = pen.ColorGam[0];
        float dRed = Vector3.Angle(Seg(0).forward, Seg(2).forward);
        beam = pen.ColorGam[6];
        float dPurple = Vector3.Angle(Seg(0).forward, Seg(2).forward);
        Assert.Equal(36.97f, dRed, 1);
        Assert.Equal(38.31f, dPurple, 1);
    }

    // An ideal lens as its prefab holds it, at x = 1 with its axis along x, light passing through
    // its part "ChuanTou"; its focal length f is then typed into its panel.
    static GameObject Lens<T>(string glass, float f) where T : MonoBehaviour
    {
        var lens = Body("Lens", "ChuanTou", 1.5f, new Vector3(1, 0, 0), new Vector3(0.01f, 1, 1));
        foreach (var n in new[] { "ZhuZhou", "GuangXin", "JiaoDianSphere_0", "JiaoDianSphere_1", "JiaoDianSphere_2_0", "JiaoDianSphere_2_1", glass })
            new GameObject(n).transform.SetParent(lens.transform, false);
        lens.AddComponent<T>();
        EngineLoop.Run(1);
        lens.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].dProperty = f;
        lens.SendMessage("ApplyPropertyPanel");
        return lens;
    }

    [Fact]
    public void ConvexLensBringsParallelRaysToTheFocusSetInItsPanel()
    {
        Scene();
        // f = 0.5 typed into the panel: the focus moves to x = 1.5 and rays parallel to the axis
        // meet there.
        var lens = Lens<_TuTouJing_LX_S>("LiXiangTuTouJing", 0.5f);
        Near(new Vector3(1.5f, 0, 0), lens.transform.Find("JiaoDianSphere_0").position);
        foreach (float z in new[] { 0.2f, -0.1f })
        {
            Laser(new Vector3(0, 0, z), 90);
            EngineLoop.Run(1);
            Assert.True(Miss(Seg(1), new Vector3(1.5f, 0, 0)) < 0.001f);
        }
    }

    [Fact]
    public void ConcaveLensSpreadsParallelRaysFromItsFocus()
    {
        Scene();
        // f = 0.5: a ray at z = 0.2 leaves as if it came from the focus (0.5, 0, 0) in front.
        Lens<_AoTouJing_LX_S>("LiXiangAoTouJing_S", 0.5f);
        Laser(new Vector3(0, 0, 0.2f), 90);
        EngineLoop.Run(1);
        Assert.True(Miss(Seg(1), new Vector3(0.5f, 0, 0)) < 0.001f);
        Assert.True(Seg(1).forward.z > 0.3f);
    }

    [Fact]
    public void ConvexLensKeepsTheFocusDraggedOnItsMinusFMarker()
    {
        Scene();
        var lens = Lens<_TuTouJing_LX_S>("LiXiangTuTouJing", 0.5f);
        // The -f marker, as the scene holds it, is taken and dragged from x = 0.5 to 0.7 in front: f = 0.3.
        var marker = lens.transform.Find("JiaoDianSphere_1").gameObject;
        marker.tag = "PlayerControllerObject";
        marker.AddComponent<TCControler>().enabled = false;
        ForRay.Obj_ForPlayercontroller = marker;
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        marker.transform.localPosition = new Vector3(-0.3f, 0, 0);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(1);
        ForRay.Obj_ForPlayercontroller = null;

        // Its panel applied unchanged rebuilds the markers from the focal length it keeps.
        lens.SendMessage("SetPropertyPanel");
        lens.SendMessage("ApplyPropertyPanel");
        Near(new Vector3(1.3f, 0, 0), lens.transform.Find("JiaoDianSphere_0").position);
    }

    [Fact]
    public void RayAlongTheLensPlaneHittingItsEdgeGoesOnUnbent()
    {
        Scene();
        Lens<_TuTouJing_LX_S>("LiXiangTuTouJing", 0.5f);
        Laser(new Vector3(1, 0, -1), 0);
        EngineLoop.Run(1);
        Near(new Vector3(1, 0, -0.5f), Seg(1).position);
        Near(Vector3.forward, Seg(1).forward);
    }

    [Fact]
    public void RayThatHitsNothingRunsTheFullRange()
    {
        Scene();
        Laser(Vector3.zero, 0);
        Body("Glass", "ChangFang", 1.5f, new Vector3(3, 0, 0), Vector3.one);
        EngineLoop.Run(1);
        Assert.Equal(1000f, Seg(0).localScale.z);
        Assert.Null(GameObject.Find(beam.name + "_1"));
    }

    [Fact]
    public void OpticsLabWithALensAndAPenSavesAndLoadsBack()
    {
        Scene();
        var canvas = LabSceneLayout.MainCanvas("Canvas_Main");
        canvas.gmeButtonLight = new GameObject("ButtonLight", typeof(Toggle));
        var run = new GameObject("scriptSaveLab").AddComponent<RunOptics_S>();
        // A lens and a pen from their prefabs, set through their panels: the lens's focus
        // (row 2), the pen's beam width (row 2).
        var lens = (GameObject)Object.Instantiate(Resources.Load("_TuTouJing_LX_S"), new Vector3(0.25f, 0, 0), Quaternion.identity);
        var pen = (GameObject)Object.Instantiate(Resources.Load("_JiGuangBi_S"));
        LabSceneLayout.RunClean(1);
        lens.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].dProperty = 0.3f;
        lens.SendMessage("ApplyPropertyPanel");
        pen.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].fProperty = 0.5f;
        pen.SendMessage("ApplyPropertyPanel");
        LabSceneLayout.RunClean(1);
        Lab3D.currentSceneName = "Optics";
        OpticCommon.LightBool = false;
        Lab3D.strTransFormControlType = "rotate";
        Camera.main.transform.position = new Vector3(1, 2, -3);
        string file = Path.Combine(Path.GetTempPath(), "optics_test.optics");

        run.SaveToFileKernel(file);
        Camera.main.transform.position = Vector3.zero;
        canvas.gmeButtonLight.GetComponent<Toggle>().isOn = true;
        Lab3D.strTransFormControlType = "Move";
        run.LoadFile(file);
        LabSceneLayout.RunClean(1);

        Assert.Equal(2, Lab3D.labObjs.Count);
        var lensBack = Lab3D.labObjs[0].gmeObj;
        Assert.Equal(0.3f, Lab3D.labObjs[0].floatDates[0], 4);
        Near(new Vector3(0.55f, 0, 0), lensBack.transform.Find("JiaoDianSphere_0").position);
        var penBack = Lab3D.labObjs[1].gmeObj;
        Assert.NotNull(penBack.GetComponent<_JiGuangBi_S>());
        Assert.Equal(0.15f, penBack.GetComponentInChildren<_GuangXian_S>().scale, 3);
        // RecoverSet: light toggle, control mode and camera come back from the file.
        Assert.False(canvas.gmeButtonLight.GetComponent<Toggle>().isOn);
        Assert.Equal("rotate", Lab3D.strTransFormControlType);
        Near(new Vector3(1, 2, -3), Camera.main.transform.position);
        Assert.Equal(file, RunOptics_S.strCurrentFileName);
        // The version is read back as the float that SaveToFileKernel wrote.
        Assert.Equal("3.08", Lab3D.strNowFileVersion);
    }

    [Fact]
    public void RayShowingItsAnglesMakesItsMarks()
    {
        Scene();
        // A ray of a pen with its angles shown, along +z onto a mirror turned 45° at z = 1.
        var ray = new GameObject("Ray").AddComponent<_GUangXian_S>();
        ray.transform.SetParent(new GameObject("Pen").transform);
        ray.FZXBool = true;
        Body("Mirror", "Reflecting_Mirror", 1, new Vector3(0, 0, 1), new Vector3(2, 2, 0.001f)).transform.rotation = Quaternion.Euler(0, 45, 0);
        EngineLoop.Run(2);

        // The arcs of both angles, their labels and the normal, each loaded from its prefab.
        var arc = GameObject.Find(ray.name + "_AngleLine_R1").GetComponent<LineRenderer>();
        Assert.Equal(21, arc.positionCount);
        Assert.Equal("45.0", GameObject.Find(ray.name + "_R_Text1").GetComponentInChildren<TextMesh>().text);
        Assert.NotNull(GameObject.Find(ray.name + "_AngleLine_F1"));
        Assert.NotNull(GameObject.Find(ray.name + "_F_Text1"));
        Near(new Vector3(0, 0, 1), GameObject.Find(ray.name + "_NormalLine1").transform.position);
    }

    // A thin box on the "Desktop" layer, which the colour bench's rays see.
    static GameObject Face(string name, Transform parent, Vector3 pos, float yaw)
    {
        var go = new GameObject(name, typeof(BoxCollider));
        go.transform.SetParent(parent);
        go.transform.position = pos;
        go.transform.rotation = Quaternion.Euler(0, yaw, 0);
        go.GetComponent<BoxCollider>().size = new Vector3(4, 4, 0.0001f);
        go.layer = LayerMask.NameToLayer("Desktop");
        return go;
    }

    // The colour bench: rays from Ray_L (0, 0, 0) and Ray_R (0.1, 0, 0) along +z; the prism's
    // entry face at z = 1 turned 30°, its exit face at z = 2, the screen at z = 3.
    static GameObject ColourBench()
    {
        Scene();
        Transform t = new GameObject("Main").transform;
        foreach (var n in new[] { "SeSang", "Guangjuzuo", "PinXingGuang", "ZhuGuang", "输出结果光1" })
        {
            var c = new GameObject(n).transform; c.SetParent(t); t = c;
        }
        foreach (var c in new[] { "Red", "Orange", "Yellow", "Green", "Cyan", "Blue", "Purple" })
            foreach (var n in new[] { c + "Mesh", c + "Mesh_" })
                new GameObject(n, typeof(MeshFilter), typeof(MeshRenderer)).transform.SetParent(t);
        var bench = new GameObject("Bench");
        foreach (var n in new[] { "Ray_L", "Ray_R", "PinXingLight", "SeSang_DengGuang", "Xin", "DengPao_DengZuo", "SanLengJingLiBian", "SeSang_DengGuang_D", "Guangping", "Guangping_Huakuai_1" })
            new GameObject(n).transform.SetParent(bench.transform);
        bench.transform.Find("Ray_R").position = new Vector3(0.1f, 0, 0);
        // The prism's and the screen's names are hidden strings; the code compares them with these.
        var prism = new GameObject("HIT_PARENT_NAME").transform;
        Face("In", prism, new Vector3(0, 0, 1), 30);
        Face("Out", prism, new Vector3(0, 0, 2), 0);
        Face("HIT_OBJECT_NAME", new GameObject("Screen").transform, new Vector3(0, 0, 3), 0);
        bench.AddComponent<_SeSang_Guangjuzuo_S>();
        EngineLoop.Run(2);
        return bench;
    }

    [Fact]
    public void ColourBenchSplitsWhiteLightIntoColours()
    {
        ColourBench();
        // Red turns 5° into the prism and 5° more at the exit, purple 11° and 11°: red lands at
        // x = tan 5° + tan 10° = 0.2638, purple at tan 11° + tan 22° = 0.5984.
        Near(new Vector3(0.2638f, 0, 3), GameObject.Find("RedMesh").GetComponent<MeshFilter>().mesh.vertices[6]);
        Near(new Vector3(0.5984f, 0, 3), GameObject.Find("PurpleMesh").GetComponent<MeshFilter>().mesh.vertices[6]);
    }

    [Fact]
    public void ColourBenchLightOffClearsTheColours()
    {
        var bench = ColourBench();
        Assert.NotNull(GameObject.Find("GreenMesh"));
        bench.transform.Find("PinXingLight").gameObject.SetActive(false);
        EngineLoop.Run(1);
        Assert.Null(GameObject.Find("GreenMesh"));
        Assert.Null(GameObject.Find("GreenMesh_"));
    }

    [Fact]
    public void LaserPanelSettingReachesTheBeam()
    {
        Scene();
        var guangXian = Laser(Vector3.zero, 0);
        var pen = beam.transform.parent.gameObject;
        // Its own panel: row 2 is the beam width (the beam is 0.3 of it), row 4 the normal lines.
        pen.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].fProperty = 0.5f;
        Lab3D.propertySets[4].bProperty = true;
        pen.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(1);
        Assert.Equal(0.15f, Seg(0).localScale.x, 3);
        Assert.True(guangXian.FZXBool);
    }

    // A light point of the candle: two rays aimed at its handles S1_Cub_0 and S1_Cub_1.
    static void Point(Transform candle, string name, Vector3 pos, Vector3 aim0, Vector3 aim1)
    {
        var s = new GameObject(name).transform;
        s.SetParent(candle);
        s.position = pos;
        new GameObject("ShunShi", typeof(EndPoint_S)).transform.SetParent(s, false);
        new GameObject("S1_Cub_0").transform.SetParent(s);
        new GameObject("S1_Cub_1").transform.SetParent(s);
        s.Find("S1_Cub_0").position = aim0;
        s.Find("S1_Cub_1").position = aim1;
        for (int i = 0; i < 2; i++)
            new GameObject("GuangXian", typeof(MeshRenderer), typeof(_GuangXian_S)).transform.SetParent(s, false);
        s.gameObject.AddComponent<S_1>();
    }

    // A candle at x = 0, 1 from the convex lens of f = 0.5 at x = 1, its flame point at z = 0.1 and
    // its foot at z = 0; lit through its panel (rows 2 and 5 light S_1 and S_2), or put out.
    static GameObject Candle()
    {
        Scene();
        Lens<_TuTouJing_LX_S>("LiXiangTuTouJing", 0.5f);
        var candle = new GameObject("Candle");
        Point(candle.transform, "S_1", new Vector3(0, 0, 0.1f), new Vector3(1, 0, 0.3f), new Vector3(1, 0, -0.1f));
        Point(candle.transform, "S_2", Vector3.zero, new Vector3(1, 0, 0.2f), new Vector3(1, 0, -0.2f));
        candle.AddComponent<_LaZhu_S>();
        EngineLoop.Run(1);
        Light(candle, true);
        return candle;
    }

    static void Light(GameObject candle, bool on)
    {
        candle.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].bProperty = on;
        Lab3D.propertySets[5].bProperty = on;
        candle.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(3);
    }

    [Fact]
    public void CandleLitShowsItsImageThroughAConvexLens()
    {
        var candle = Candle();
        // u = 1, f = 0.5: v = 1, inverted and as tall. The image candle stands on the foot's image
        // (2, 0, 0), faces the flame's image (2, 0, -0.1) and is 18 times 0.1 in size. The lens
        // bends the rays at its face x = 0.995, which puts the image 0.01 further.
        var image = GameObject.Find(candle.name + "..XuLaZhu0").transform;
        Near(new Vector3(2, 0, 0), image.position, 0.015f);
        Near(Vector3.back, image.forward, 0.05f);
        Assert.Equal(1.8f, image.localScale.x, 1);
    }

    [Fact]
    public void CandlePutOutInItsPanelClearsItsRaysAndImage()
    {
        var candle = Candle();
        var ray = candle.GetComponentInChildren<_GuangXian_S>();
        Light(candle, false);
        Assert.False(ray.gameObject.activeInHierarchy);
        Assert.Null(GameObject.Find(candle.name + "..XuLaZhu0"));
    }

    [Fact]
    public void BenchCandleImageIsSharpOnTheScreenAtTheLensImageDistance()
    {
        Scene();
        var bench = new GameObject("Bench");
        foreach (var n in new[] { "FanDaBiaoJi", "WeiTiao", "GuangYuan", "DengJia", "ZhaiFenTou", "Guang_red", "Guang_orange", "Guang_yellow",
            "Guang_green", "Guang_cyne", "Guang_blue", "Guang_purple", "LaZhu", "RayStar", "ZhuTai", "ZhuFire", "S_1", "S_2", "SanLengJing",
            "SanLengJingJia", "YiZiBan", "YiZiBanZuo", "ZhaiFengBan", "ZhaiFengBanZuo", "MoShaBoLi", "MoShaBoLiZuo", "GuangPing", "GuangPingZuo",
            "Ping_", "HuoMiao", "HuoMiaoPlan", "YuanPian_", "YuanPian_ ", "TuTouJing", "TuTouJingZuo", "JingPian", "JiaoDianSphere_0",
            "JiaoDianSphere_1", "AoTouJing", "AoTouJingZuo" })
            new GameObject(n, typeof(MeshRenderer)).transform.SetParent(bench.transform);
        bench.transform.Find("S_1").gameObject.AddComponent<S_1>();
        bench.transform.Find("S_2").gameObject.AddComponent<S_1>();
        // Candle at 0, lens at 0.1515, screen at 0.5015: u = 15, the code's f = 10.5, v = 35 = the
        // screen's distance, so the flame image is at its sharpest tint, 30/255.
        Transform candle = bench.transform.Find("LaZhu"), lens = bench.transform.Find("TuTouJing");
        lens.localPosition = new Vector3(0.1515f, 0, 0);
        bench.transform.Find("GuangPing").localPosition = new Vector3(0.5015f, 0, 0);
        var guangJuZuo = bench.AddComponent<_GuangJuZuo_S>();
        EngineLoop.Run(1);
        Assert.Equal(30 / 255f, bench.transform.Find("HuoMiaoPlan").GetComponent<MeshRenderer>().material.GetColor("_TintColor").a, 4);
        // Inside u = 10.7 the lens makes no real image: the flame image goes.
        candle.localPosition = new Vector3(0.06f, 0, 0);
        guangJuZuo.SettingGuangPing();
        Assert.False(bench.transform.Find("HuoMiao").gameObject.activeSelf);
    }

    [Fact]
    public void EquipotentialSurfaceShadesByThePotentialOfACharge()
    {
        Scene();
        NewtonCommon.labObjNewtons.Clear();
        // A point charge of 1e-9 C at the origin: V = 9e9 · 1e-9 / r.
        var charge = new LabObjectNewton { iNewtonType = 1100, gmeObj = new GameObject("Charge") };
        charge.dNewtonDatas.Add(1e-9);
        NewtonCommon.labObjNewtons.Add(charge);
        var surface = new GameObject("Surface");
        foreach (var n in new[] { "_Body", "Corner_LBB_XY", "Corner_RTB_XY", "Corner_LBB_XY_OtherSide", "Corner_RTB_XY_OtherSide" })
            new GameObject(n, typeof(MeshRenderer), typeof(BoxCollider)).transform.SetParent(surface.transform);
        surface.transform.position = new Vector3(1.5f, 0, 0);
        var dengShiMian = surface.AddComponent<_DengShiMian_S>();
        dengShiMian.gmeQuad = new GameObject("Quad", typeof(MeshRenderer));
        dengShiMian.gmeQuad.transform.SetParent(surface.transform, false);
        dengShiMian.gmeQuadBack = new GameObject("QuadBack", typeof(MeshRenderer));
        EngineLoop.Run(1);
        // At the centre r = 1.5, V = 6: with lines every 5 (its default) the shade is 6 % 5 / 5 = 0.2.
        var texture = (Texture2D)dengShiMian.gmeQuad.GetComponent<MeshRenderer>().material.GetTexture("_MainTex");
        Assert.Equal(0.2f, texture.GetPixel(256, 256).a, 3);
    }

    [Fact]
    public void SelectedEquipotentialSurfaceShowsItsCornerHandles()
    {
        Scene();
        var surface = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("_DengShiMian_S"));
        EngineLoop.Run(1);
        Assert.False(surface.transform.Find("Corner_LBB_XY").gameObject.activeSelf);

        surface.layer = LayerMask.NameToLayer("OperateLayer");   // as a selection puts it
        LabSceneLayout.RunClean(1);

        Assert.True(surface.transform.Find("Corner_LBB_XY").gameObject.activeSelf);
        Assert.True(surface.transform.Find("Corner_RTB_XY_OtherSide").gameObject.activeSelf);
    }

    [Fact]
    public void AMarkerKeepsItsScaleAndItsLimitsFollowTheCamera()
    {
        Scene();
        var marker = new GameObject("BiaoJiPoint_S");
        marker.SetActive(false);
        new GameObject("_BiaoJiText", typeof(TextMesh)).transform.SetParent(marker.transform);
        marker.transform.localScale = new Vector3(1, 2, 3);
        marker.AddComponent<_BiaoJiPoint_S>();
        marker.SetActive(true);
        EngineLoop.Run(1);
        // Start puts the stored length, width and height back as the x, y and z scale.
        Assert.Equal(new Vector3(1, 2, 3), marker.transform.localScale);

        // In a perspective view the marker moves freely (type 2), as one made there does.
        Camera.main.orthographic = false;
        EngineLoop.Run(1);
        Assert.Equal(2, Lab3D.FindLabObjectByName(marker.name).limitPXType);
    }

    // A colour plate made with y and z scale of its own, as a scene or a loaded lab gives it.
    static GameObject Plate(Vector3 scale)
    {
        var go = new GameObject("Plate");
        go.SetActive(false);
        go.AddComponent<_ChaSeBoLi_S>();
        go.transform.localScale = scale;
        go.SetActive(true);
        LabSceneLayout.RunClean(1);
        return go;
    }

    [Fact]
    public void PlateKeepsItsYAndZScaleWhenItStarts()
    {
        Scene();
        var plate = Plate(new Vector3(1, 2, 3));
        Near(new Vector3(1, 2, 3), plate.transform.localScale);
    }

    [Fact]
    public void PlateTakesThePositionLimitsOfTheViewTheCameraSwitchesTo()
    {
        Scene();
        Plate(Vector3.one);
        Assert.Equal(0, Lab3D.labObjs[0].limitPXType);
        // From the 2D (orthographic) view to 3D: the plate may move within the desktop.
        Camera.main.orthographic = false;
        LabSceneLayout.RunClean(1);
        Assert.Equal(2, Lab3D.labObjs[0].limitPXType);
    }

    [Fact]
    public void ImagingBenchMovedInItsPanelTakesItsLampLensAndScreenAlong()
    {
        Scene();
        var bench = (GameObject)Object.Instantiate(Resources.Load("TC_ChengXiangGuangJuZuoS"));
        LabSceneLayout.RunClean(1);
        var parts = bench.GetComponent<_ChengXiangGuangJuZuo_S>();
        Transform lamp = parts.LaZhu.transform, lens = parts.TuTouJing.transform, screen = parts.GuangPing.transform;
        lens.position = new Vector3(0.3f, 0, 0);
        screen.position = new Vector3(0.6f, 0, 0);
        Lab3D.labObjs[0].vector3Dates[1] = lens.position;
        Lab3D.labObjs[0].vector3Dates[2] = screen.position;
        // Rows 9 to 11 of the panel are the bench's x, y and z.
        bench.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[9].dProperty = 0.5;
        bench.SendMessage("ApplyPropertyPanel");
        Near(new Vector3(0.5f, 0, 0), bench.transform.position);
        Near(new Vector3(0.5f, 0, 0), lamp.position);
        Near(new Vector3(0.8f, 0, 0), lens.position);
        Near(new Vector3(1.1f, 0, 0), screen.position);
    }

    [Fact]
    public void ImagingBenchFlameGrowsWithTheScreensDistanceFromTheNearerFocus()
    {
        Scene();
        var bench = (GameObject)Object.Instantiate(Resources.Load("TC_ChengXiangGuangJuZuoS"));
        LabSceneLayout.RunClean(1);
        var parts = bench.GetComponent<_ChengXiangGuangJuZuo_S>();
        // Lamp at -0.3, lens at -0.15 with its foci 0.105 either side, screen and its base at 0:
        // the screen stands 0.045 from the nearer focus, so the flame is 0.45 wide.
        parts.LaZhu.transform.localPosition = new Vector3(-0.3f, 0, 0);
        parts.TuTouJing.transform.localPosition = new Vector3(-0.15f, 0, 0);
        parts.GuangPing.transform.localPosition = Vector3.zero;
        bench.transform.Find("_DianGuangYuanJiaoDian").position = new Vector3(-0.255f, 0, 0);
        bench.transform.Find("JiaoDianSphere_1").position = new Vector3(-0.045f, 0, 0);
        parts.SettingGuangPing();
        Assert.Equal(0.45f, bench.transform.Find("HuoMiao").localScale.x, 3);
    }

    [Fact]
    public void PointLightPanelKeepsItsRayColourAndObjectDistance()
    {
        Scene();
        var source = new GameObject("PointLight");
        source.SetActive(false);
        foreach (var n in new[] { "Point", "Guang", "CubLine_0", "CubLine_1", "CubLine_2", "CubLine_3", "CubLine_4", "ForSelected_0", "ForSelected_1", "ForSelected_2", "ForSelected_3", "ForSelected_4" })
            new GameObject(n).transform.SetParent(source.transform);
        var light = source.AddComponent<_DianGuangYuan_S>();
        light.GuangXianShuLiang = 3;
        light.GuangXian = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            light.GuangXian[i] = new GameObject("GuangXian" + i, typeof(_GuangXian_S));
            light.GuangXian[i].transform.SetParent(source.transform);
        }
        source.SetActive(true);
        LabSceneLayout.RunClean(1);
        var labObj = Lab3D.labObjs.Find(o => o.gmeObj == source);
        source.SendMessage("SetPropertyPanel");
        // Image distance (row 4) set to 0.5; the panel shows no colour and no object distance.
        Lab3D.propertySets[4].fProperty = 0.5f;
        source.SendMessage("ApplyPropertyPanel");
        Assert.Equal(0.5f, labObj.floatDates[2]);
        Assert.Equal(0.972f, labObj.floatDates[1]);
        Assert.Equal(new Color(1, 0, 0, 1), labObj.colorDates[0]);
    }

    [Fact]
    public void RayTrappedByTotalReflectionInAGlassStopsAtItsLastPieceWithoutAnError()
    {
        Scene();
        // A ray into a glass of n = 1.5 through its face "mohu", straight on, at 45° to the glass's
        // two long faces "mohu-1" (x = 0.005) and "mohu" (x = -0.005): 45° is past the critical
        // 41.8°, so it zigzags between them, 0.01 further on at each bounce, for about 500 bounces.
        var ray = new GameObject("Ray").AddComponent<_GUangXian_S>();
        ray.transform.SetParent(new GameObject("Pen").transform);
        ray.transform.rotation = Quaternion.Euler(0, 45, 0);
        Body("Glass", "mohu", 1.5f, new Vector3(0.001f, 0, 0.001f), new Vector3(0.02f, 2, 0.00001f)).transform.rotation = Quaternion.Euler(0, 45, 0);
        Body("Glass", "mohu-1", 1.5f, new Vector3(0.005f, 0, 0), new Vector3(0.00001f, 2, 10));
        Body("Glass", "mohu", 1.5f, new Vector3(-0.005f, 0, 0), new Vector3(0.00001f, 2, 10));
        LabSceneLayout.RunClean(1);
        // The path ends at the last of its 250 pieces.
        Assert.NotNull(GameObject.Find(ray.name + "_249"));
    }

    [Fact]
    public void RayMeetingASecondGlassOfTheSameNameEndsAtIt()
    {
        Scene();
        // Two panes of n = 1 across the ray at z = 1 and z = 2, both "Reflecting_Mirror": the ray
        // passes the first and its piece from there ends at the second, 1 further on.
        var ray = new GameObject("Ray").AddComponent<_GUangXian_S>();
        ray.transform.SetParent(new GameObject("Pen").transform);
        Body("Pane1", "Reflecting_Mirror", 1, new Vector3(0, 0, 1), new Vector3(2, 2, 0.001f));
        Body("Pane2", "Reflecting_Mirror", 1, new Vector3(0, 0, 2), new Vector3(2, 2, 0.001f));
        EngineLoop.Run(1);
        Assert.Equal(1f, GameObject.Find(ray.name + "_1").transform.localScale.z, 2);
    }

    [Fact]
    public void LaserPanelKeepsTheBeamColour()
    {
        Scene();
        var guangXian = Laser(Vector3.zero, 0);
        var pen = beam.transform.parent.gameObject;
        // A red pen, as a lab file brings it back; its panel has no colour row.
        Lab3D.labObjs.Find(o => o.gmeObj == pen).colorDates[0] = Color.red;
        pen.GetComponent<_JiGuangBi_S>().PreparObjDatasForRun();
        pen.SendMessage("SetPropertyPanel");
        pen.SendMessage("ApplyPropertyPanel");
        Assert.Equal(Color.red, guangXian.JGColor);
        Assert.Equal(Color.red, beam.GetComponent<MeshRenderer>().material.GetColor("_TintColor"));
    }

    [Theory]
    [InlineData("激光光源", "反射镜")]
    [InlineData("_ShouDianTong_red_S", "Cube")]
    [InlineData("Optics_ShouDianTong_green", "GeLass1")]
    public void TorchOnAMirrorLightsOneSpotThereUntilTurnedAway(string torch, string mirror)
    {
        Scene();
        // A torch from its prefab, its beam along -x; a mirror across it at x = -1.
        var go = (GameObject)Object.Instantiate(Resources.Load(torch));
        new GameObject(mirror, typeof(BoxCollider)).transform.position = new Vector3(-1, 0, 0);
        GameObject.Find(mirror).GetComponent<BoxCollider>().size = new Vector3(0.01f, 2, 2);
        LabSceneLayout.RunClean(3);
        var spots = System.Array.FindAll(Object.FindObjectsOfType<Light>(), l => l.name.StartsWith(go.name) && l.name != go.name);
        Assert.Single(spots);
        Near(new Vector3(-0.995f, 0, 0), spots[0].transform.position);
        // Turned to face away, its beam meets nothing: the spot goes.
        go.transform.rotation = Quaternion.Euler(0, 180, 0);
        LabSceneLayout.RunClean(2);
        Assert.Null(GameObject.Find(spots[0].name));
    }

    [Fact]
    public void PeriscopeShowsItsMirrorCamerasPictures()
    {
        Scene();
        // The periscope from its prefab; its view camera is named by a hidden string (652).
        new GameObject("652", typeof(Camera));
        var periscope = (GameObject)Object.Instantiate(Resources.Load("25180"));
        LabSceneLayout.RunClean(1);
        // Looked at from the A side, mirror A shows its m camera's picture and B its t camera's.
        var cameraM = periscope.transform.Find("24760").GetComponent<Camera>();
        Assert.NotNull(cameraM.targetTexture);
        Assert.Same(cameraM.targetTexture, periscope.transform.Find("24608").GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Same(periscope.transform.Find("24838").GetComponent<Camera>().targetTexture, periscope.transform.Find("24628").GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void ObjectKeepsItsScaleWhenItStarts()
    {
        Scene();
        var go = new GameObject("F");
        go.transform.localScale = new Vector3(1, 2, 3);
        go.AddComponent<_F_S>();
        EngineLoop.Run(1);   // Start sets the object from its stored size

        Assert.Equal(new Vector3(1, 2, 3), go.transform.localScale);
    }

    [Fact]
    public void ApertureBoardLightsTheScreenBehindItFromTheFirstFrame()
    {
        Scene();
        // A frosted-glass screen 1 behind the board, on the layer the board's rays see: its face "Cub"
        // with the image planes CubL and CubR.
        var glass = new GameObject("MaoBoLi");
        glass.transform.position = new Vector3(0, 0, -1);
        var cub = new GameObject("Cub", typeof(BoxCollider));
        cub.transform.SetParent(glass.transform, false);
        cub.GetComponent<BoxCollider>().size = new Vector3(1, 1, 0.01f);
        foreach (var n in new[] { "CubL", "CubR" })
        {
            var plane = new GameObject(n);
            plane.transform.SetParent(cub.transform, false);
            new GameObject("Pos", typeof(MeshRenderer)).transform.SetParent(plane.transform, false);
        }
        glass.layer = cub.layer = LayerMask.NameToLayer("CamCollider");
        Object.Instantiate(Resources.Load("_XiaoKongBan_S"));
        LabSceneLayout.RunClean(1);

        // The ray out of its back lights CubL; CubR is hidden and held where it was.
        Assert.True(GameObject.Find("CubL").activeSelf);
        var cubR = cub.transform.Find("CubR").gameObject;
        Assert.False(cubR.activeSelf);
        Near(new Vector3(0, 0, -1), cubR.transform.position);
    }

    [Fact]
    public void RefractionSetShowsItsHalfRoundGlassAgainAfterHidingIt()
    {
        Scene();
        // The objects that its settings panel looks up by name.
        var glass = new GameObject("UnreadableName1");
        var set = new GameObject("UnreadableName2");
        new GameObject("UnreadableName3").transform.SetParent(set.transform);
        new GameObject("UnreadableName4").transform.SetParent(set.transform);
        var panel = new GameObject("Setting").AddComponent<_ZheFanYanshiqi_Setting_S>();

        panel.OnMouseEnter();
        panel.YBLToggle(false);
        panel.OnMouseEnter();
        panel.YBLToggle(true);
        Assert.True(glass.activeSelf);
    }

    [Fact]
    public void TwoRefractionDemonstratorsEachTurnTheirOwnPen()
    {
        Scene();
        var first = (GameObject)Object.Instantiate(Resources.Load("_ZheSheFanSheYanShiQi_S"));
        var second = (GameObject)Object.Instantiate(Resources.Load("_ZheSheFanSheYanShiQi_S"));
        LabSceneLayout.RunClean(1);
        // The first one's pen turned to 30°, as a lab file brings it back, and its panel applied.
        Lab3D.labObjs.Find(o => o.gmeObj == first).vector3Dates[0] = new Vector3(0, 0, 30);
        first.SendMessage("SetPropertyPanel");
        first.SendMessage("ApplyPropertyPanel");
        Assert.Equal(30f, first.transform.Find(first.name + "_jiGuangBi").eulerAngles.z, 3);
        Assert.Equal(0f, second.transform.Find(second.name + "_jiGuangBi").eulerAngles.z, 3);
    }

    [Fact]
    public void ClickShowsTheHandlesOfTheSelectedHalfRoundGlassOnly()
    {
        Scene();
        var first = (GameObject)Object.Instantiate(Resources.Load("16406"));
        var second = (GameObject)Object.Instantiate(Resources.Load("16406"));
        first.layer = second.layer = LayerMask.NameToLayer("956");   // both on the handle layer
        Lab3D.lastSelectedGmeObjName = first.name;
        Input.SetMouseButton(0, true);
        LabSceneLayout.RunClean(1);
        Assert.True(first.transform.Find(first.name + "13972").gameObject.activeSelf);
        Assert.False(second.transform.Find(second.name + "13972").gameObject.activeSelf);
    }

    [Fact]
    public void MatchboxPlacedInTheSceneIsFoundByItsName()
    {
        Scene();
        // A matchbox as its scene holds it: a match, the match it copies and the point where a new one appears.
        var box = new GameObject("HuoChaiHe");
        foreach (var n in new[] { "HuoChai", "HuoChaiObj", "Dot" })
            new GameObject(n).transform.SetParent(box.transform);
        box.AddComponent<_HuoChaiHe_S>();
        LabSceneLayout.RunClean(1);
        Assert.Same(box, Lab3D.FindLabObjectByName(box.name)?.gmeObj);
    }
}
