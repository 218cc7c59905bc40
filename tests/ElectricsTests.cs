using System.IO;
using System.Linq;
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class ElectricsTests
{
    // A source cell as the devices make it: value = -emf, so Node2 is the + pole.
    static CircuitCell Source(CircuitNode minus, CircuitNode plus, float emf, float r = 0f)
    {
        return new CircuitCell(minus, plus, CircuitCellType.U, r, -emf);
    }

    static CircuitCell R(CircuitNode a, CircuitNode b, float ohm)
    {
        return new CircuitCell(a, b, CircuitCellType.R, 0f, ohm);
    }

    // One step as RunElectrics_S.LateUpdate does it once something has changed.
    static void Step(ElectricsCircuit circuit, int n = 1)
    {
        for (int k = 0; k < n; k++)
        {
            circuit.hasChanged = true;
            circuit.Update(0.02f);
        }
    }

    [Fact]
    public void SeriesCircuitGivesOhmsLawAndOpensWhenTheSwitchCellIsRemoved()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode(); var d = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell r1 = R(b, c, 10), r2 = R(c, d, 20), sw = R(d, a, 0);
        circuit.AddCell(Source(a, b, 6), r1, r2, sw);
        circuit.Start();
        Step(circuit);
        // 6 V / (10 Ω + 20 Ω) = 0.2 A; 2 V across 10 Ω, 4 V across 20 Ω.
        Assert.Equal(0.2f, r1.i, 4);
        Assert.Equal(0.2f, sw.i, 4);
        Assert.Equal(2f, r1.u, 4);
        Assert.Equal(4f, r2.u, 4);

        circuit.RemoveCell(sw);
        Step(circuit);
        Assert.Equal(0f, r1.i, 6);
        Assert.Equal(0f, r2.u, 6);

        circuit.AddCell(sw);
        Step(circuit);
        Assert.Equal(0.2f, r2.i, 4);
    }

    [Fact]
    public void ParallelBranchesShareTheSourceVoltage()
    {
        var a = new CircuitNode(); var b = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell src = Source(a, b, 6), r10 = R(b, a, 10), r20 = R(b, a, 20);
        circuit.AddCell(src, r10, r20);
        circuit.Start();
        Step(circuit);
        // 0.6 A + 0.3 A = 0.9 A from the source.
        Assert.Equal(0.6f, r10.i, 4);
        Assert.Equal(0.3f, r20.i, 4);
        Assert.Equal(0.9f, src.i, 4);
    }

    [Fact]
    public void ShortCircuitIsLimitedByTheInternalResistanceAndAnIdealShortIsNotSolved()
    {
        var a = new CircuitNode(); var b = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell src = Source(a, b, 6, 0.5f), wire = R(b, a, 0);
        circuit.AddCell(src, wire);
        circuit.Start();
        Step(circuit);
        // 6 V / 0.5 Ω = 12 A, and no voltage is left across the wire.
        Assert.Equal(12f, wire.i, 3);
        Assert.Equal(0f, wire.u, 4);

        // An ideal source across a wire has no solution: the step is dropped and the last values stay.
        src.r = 0f;
        Step(circuit);
        Assert.Equal(12f, wire.i, 3);
    }

    [Fact]
    public void SeparateCircuitsAreBridgedAndSolvedOnTheirOwn()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode(); var d = new CircuitNode();
        var circuit = new ElectricsCircuit();
        CircuitCell r1 = R(b, a, 10), r2 = R(d, c, 3);
        circuit.AddCell(Source(a, b, 6), r1, Source(c, d, 1.5f), r2);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.6f, r1.i, 4);
        Assert.Equal(0.5f, r2.i, 4);
    }

    [Fact]
    public void CapacitorChargesStepByStep()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode();
        var circuit = new ElectricsCircuit();
        // 6 V, 10 Ω, 0.01 F: each 0.02 s step adds (i + old i) * 0.5 * 0.02 / 0.01 volts.
        CircuitCell cap = new CircuitCell(c, a, CircuitCellType.C, 0f, 0.01f);
        circuit.AddCell(Source(a, b, 6), R(b, c, 10), cap);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.6f, cap.i, 4);
        Assert.Equal(0f, cap.u, 4);
        Step(circuit);
        Assert.Equal(0.6f, cap.u, 4);
        Assert.Equal(0.54f, cap.i, 4);
        Step(circuit);
        Assert.Equal(1.74f, cap.u, 4);
        Assert.Equal(0.426f, cap.i, 4);
        Step(circuit, 60);
        Assert.Equal(6f, cap.u, 2);
        Assert.Equal(0f, cap.i, 2);
    }

    [Fact]
    public void InductorCurrentRisesTowardsOhmsLaw()
    {
        var a = new CircuitNode(); var b = new CircuitNode(); var c = new CircuitNode();
        var circuit = new ElectricsCircuit();
        // 6 V, 10 Ω, 0.1 H: L/dt = 5, so i = (6 + 5 * previous i) / 15.
        CircuitCell coil = new CircuitCell(c, a, CircuitCellType.L, 0f, 0.1f);
        circuit.AddCell(Source(a, b, 6), R(b, c, 10), coil);
        circuit.Start();
        Step(circuit);
        Assert.Equal(0.4f, coil.i, 4);
        Assert.Equal(2f, coil.u, 4);
        Step(circuit);
        Assert.Equal(8f / 15f, coil.i, 4);
        Step(circuit, 100);
        Assert.Equal(0.6f, coil.i, 3);
    }

    // ---- devices in a lab scene, run by RunElectrics_S ----

    static RunElectrics_S Scene()
    {
        EngineLoop.Reset();
        Lab3D.Init();
        Lab3D.isLoading = false;
        Lab3D.iShowModalLevel = 0;
        Lab3D.labScene = new LabScene { name = "Electrics", instruction = "", sType = "3D", desktopName = "",
            panelTopProperty = new LabScene.PanelProperty(), panelBottomProperty = new LabScene.PanelProperty() };
        ElectricsCommon.hasObjBurnout = false;
        if (Lab3D.labQJX.buttons == null) Lab3D.labQJX.buttons = new System.Collections.Generic.List<LabQJX.QJXButton>();
        new GameObject("LayerForCreateElecWire");
        new GameObject("ElecAttached");
        new GameObject("CanvasMain", typeof(RectTransform));
        new GameObject("Canvas", typeof(Canvas_S));
        new GameObject("MainCamera", typeof(Camera)).tag = "MainCamera";
        return new GameObject("CircuitRun").AddComponent<RunElectrics_S>();
    }

    // What a device box button does: instantiate the device's prefab.
    static T Place<T>(string prefab) where T : ElectricsDevice
    {
        var go = (GameObject)Object.Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "/" + prefab));
        return go.GetComponent<T>();
    }

    // Click the binding post of one device, then, a frame later, the post of the other.
    static void Wire(ElectricsDevice a, int postA, ElectricsDevice b, int postB)
    {
        foreach (var (d, n) in new[] { (a, postA), (b, postB) })
        {
            d.OnPressDownJieXianZhu(n, d.GetJieXianZhuInfo(n).gmeJieXianZhu.GetComponent<ElectricsDeviceJieXianZhu_S>().GetJieXianDian);
            EngineLoop.Run(1);
        }
    }

    // A 6 V source wired across one device; set runs once the device has started, before the wires.
    static T AcrossSource<T>(string prefab, System.Action<T> set = null) where T : ElectricsDevice
    {
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var d = Place<T>(prefab);
        EngineLoop.Run(1);
        set?.Invoke(d);
        Wire(src, 1, d, 0); Wire(d, 1, src, 0);
        EngineLoop.Run(3);
        return d;
    }

    [Fact]
    public void SwitchClosesACircuitOfSourceLampAndResistor()
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");   // 6 V
        var sw = Place<_KaiGuan_DDDZ_S>("KaiGuan_DDDZ");
        var lamp = Place<_ShuChu_BaiZhiDeng_S>("BaiZhiDeng");       // 6 V 3.6 W: 10 Ω
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");         // 20 Ω
        EngineLoop.Run(1);
        Wire(src, 1, sw, 0); Wire(sw, 1, lamp, 0); Wire(lamp, 1, r, 0); Wire(r, 1, src, 0);
        Assert.Equal(4, Object.FindObjectsOfType<_Wire_S>().Length);

        sw.TrunLaGan("", 1f);
        EngineLoop.Run(3);
        Assert.Equal(0f, lamp.cells[0].i, 6);

        sw.TrunLaGan("", 0f);
        EngineLoop.Run(3);
        Assert.Equal(0.2f, lamp.cells[0].i, 4);
        Assert.Equal(2f, lamp.cells[0].u, 4);
        Assert.Equal(4f, r.cells[0].u, 4);
    }

    [Fact]
    public void AmmeterShowsTheCurrentThroughItsPosts()
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var meter = Place<_YiBiao_ShuZiShi_DianLiuBiao_S>("YiBiao_ShuZiShi_DianLiuBiao");
        EngineLoop.Run(1);
        Wire(src, 1, r, 0); Wire(r, 1, meter, 1); Wire(meter, 0, src, 0);
        EngineLoop.Run(3);
        // 6 V / 20 Ω, entering at post 1.
        Transform display = meter.transform.Find("Mesh/DigitalYiBiao_DianLiu");
        Assert.Equal(0.3f, display.GetComponent<Common_Digit_4_S>().Value, 4);
        // "0.300": the digits left to right, the point after the first.
        Assert.Equal("0300", new string(new[] { "NUMBER_FOURTH", "NUMBER_THIRD", "NUMBER_SECOND", "NUMBER_FIRST" }
            .Select(n => display.Find(n).GetComponent<Common_Digit_Number_S>().Value).ToArray()));
        Assert.True(display.Find("POINT_3").gameObject.activeSelf);
        Assert.False(display.Find("POINT_1").gameObject.activeSelf);
        // '3' leaves the upper left and lower left slices dark.
        Transform three = display.Find("NUMBER_THIRD");
        Assert.Equal(new[] { true, false, true, true, false, true, true }, three.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray());
    }

    [Fact]
    public void FusePastItsCurrentBurnsAndOpensTheCircuit()
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var fuse = Place<_QiTa_BaoXianSi_S>("QiTa_BaoXianSi");      // 0.5 A
        var lamp = Place<_ShuChu_BaiZhiDeng_S>("BaiZhiDeng");
        EngineLoop.Run(1);
        Wire(src, 1, fuse, 0); Wire(fuse, 1, lamp, 0); Wire(lamp, 1, src, 0);
        EngineLoop.Run(4);
        // 0.6 A through 10 Ω is over 0.5 A: the fuse leaves the circuit.
        Assert.Equal("模拟保险丝烧断/Simulate Fuse Burnout", fuse.strMsg);
        Assert.Equal(0f, lamp.cells[0].i, 6);
    }

    [Fact]
    public void LampPowerSetInItsPropertyPanelChangesTheCurrent()
    {
        Scene();
        var lamp = AcrossSource<_ShuChu_BaiZhiDeng_S>("BaiZhiDeng");
        Assert.Equal(0.6f, lamp.cells[0].i, 4);

        // Rated power 0.36 W at 6 V makes the lamp 100 Ω.
        ((ElecPropertyItemInputFloat)lamp.PropertyPanelViewModel.PropertyItems[1]).Value = 0.36f;
        EngineLoop.Run(3);
        Assert.Equal(0.06f, lamp.cells[0].i, 4);

        // Rated 36 W at 6 V: 1 Ω, and its 6 A are the rated current, which does not burn it.
        ((ElecPropertyItemInputFloat)lamp.PropertyPanelViewModel.PropertyItems[1]).Value = 36f;
        EngineLoop.Run(3);
        Assert.Equal(6f, lamp.cells[0].i, 3);
    }

    // The box starts at 0 Ω, burning at 0 A: its panel sets 10 Ω and 1 A first, so 6 V drive 0.6 A.
    static _DianZu_DianZuXiang_S TenOhmBoxAcrossSource()
    {
        var box = AcrossSource<_DianZu_DianZuXiang_S>("DianZu_DianZuXiang", b =>
        {
            b.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].fProperty = 10; Lab3D.propertySets[2].fProperty = 1;
            b.SendMessage("ApplyPropertyPanel");
        });
        Assert.Equal(0.6f, box.cells[0].i, 4);
        return box;
    }

    [Fact]
    public void ResistanceBoxKnobChangesTheCurrent()
    {
        Scene();
        var box = TenOhmBoxAcrossSource();

        // One step up on the tens knob: 20 Ω.
        Lab3D.isMouseCtrlButton = false;
        box.transform.Find("十/High").SendMessage("OnMouseDown");
        EngineLoop.Run(3);
        Assert.Equal(0.3f, box.cells[0].i, 4);
    }

    [Fact]
    public void SavedCircuitLoadsBackAndSolvesTheSame()
    {
        var run = Scene();
        var old = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        EngineLoop.Run(1);
        run.ClearAll();
        Assert.True(old == null);
        var r = AcrossSource<_DianZu_DingZhi_S>("DianZu_DingZhi");
        string file = Path.Combine(Path.GetTempPath(), "electrics_test.labscene");
        run.SaveToFileKernel(file);

        run.LoadFromFileKernel(file);
        EngineLoop.Run(3);
        var loaded = Object.FindObjectsOfType<_DianZu_DingZhi_S>();
        Assert.Single(loaded);
        Assert.NotSame(r, loaded[0]);
        Assert.Equal(2, Object.FindObjectsOfType<_Wire_S>().Length);
        Assert.Equal(0.3f, loaded[0].cells[0].i, 4);
    }

    [Fact]
    public void SavedLabWithAVoltmeterAndACapacitorLoadsWithTheirValues()
    {
        var run = Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var cap = Place<_DianRong_DingZhi_S>("DianRong_DingZhi");
        var vm = Place<_YiBiao_ShuZiShi_DianYaBiao_S>("YiBiao_ShuZiShi_DianYaBiao");
        EngineLoop.Run(1);
        Wire(src, 1, r, 0); Wire(r, 1, cap, 0); Wire(cap, 1, src, 0); Wire(vm, 1, r, 0); Wire(vm, 0, cap, 1);
        EngineLoop.Run(3);
        // The capacitor charges from its start capacity, then gets 0.02 F in its panel.
        Assert.InRange(cap.cells[0].u, 0.01f, 6f);
        cap.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[1].fProperty = 0.02f;
        cap.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(1);
        string file = Path.Combine(Path.GetTempPath(), "electrics_meters_test.labscene");
        run.SaveToFileKernel(file);

        run.LoadFromFileKernel(file);
        EngineLoop.Run(3);
        var c = Object.FindObjectsOfType<_DianRong_DingZhi_S>().Single();
        var v = Object.FindObjectsOfType<_YiBiao_ShuZiShi_DianYaBiao_S>().Single();
        Assert.NotSame(cap, c);
        Assert.Equal(0.02f, c.cells[0].value);
        Assert.Equal("C = 0.02 F", c.strParam);
        // The voltmeter reads the source across resistor and capacitor; the capacitor charges.
        Assert.Equal(6f, v.transform.Find("28544").GetComponent<Common_Digit_4_S>().Value, 3);
        float u = c.cells[0].u;
        Assert.InRange(u, 0.01f, 6f);
        EngineLoop.Run(3);
        Assert.True(c.cells[0].u > u);
    }

    [Fact]
    public void ResistorSettingsDialogAppliesTheTypedResistance()
    {
        var run = Scene();
        var r = AcrossSource<_DianZu_DingZhi_S>("DianZu_DingZhi");
        Assert.Equal(0.3f, r.cells[0].i, 4);

        // The device's menu opens its settings dialog with the device selected.
        Lab3D.lastSelectedGmeObjName = r.name;
        run.ElecSetting();
        EngineLoop.Run(1);
        var dialog = Object.FindObjectOfType<_CommonPropertySetting_S>();
        Assert.StartsWith("SettingDialog4", dialog.name);
        // Rows: name, resistance, maximum current, show parameters.
        Assert.Equal(4, dialog.gmeContent.transform.childCount);
        var input = dialog.gmeContent.transform.GetChild(1).Find("Sl_Input_Property").GetComponent<InputField>();
        Assert.Equal("20", input.text);
        input.text = "60";
        dialog.OnButtonOkClick();
        EngineLoop.Run(3);
        Assert.Equal(0.1f, r.cells[0].i, 4);
    }

    [Fact]
    public void SceneSettingsDialogStoresTheDiscoveryNotes()
    {
        var run = Scene();
        Lab3D.lastSelectedGmeObjName = string.Empty;
        run.ElecSetting();
        EngineLoop.Run(1);
        var panel = Object.FindObjectOfType<_ElectricsGlobalSetting_S>();
        Assert.Equal(ElectricsCommon.discoveryNotes.strTitle, panel.inputFieldText.text);
        panel.inputFieldText.text = "Ohm";
        string rule = Lab3D.strNumberRule;
        panel.OnOK();
        Assert.Equal("Ohm", ElectricsCommon.discoveryNotes.strTitle);

        // Opened again, it shows the number rule as it stored it, and OK takes it again.
        EngineLoop.Run(1);
        run.ElecSetting();
        EngineLoop.Run(1);
        panel = Object.FindObjectOfType<_ElectricsGlobalSetting_S>();
        Assert.Equal(rule.Substring(1), panel.inputfiledNumberRule.text);
        panel.inputFieldText.text = "Ohm's law";
        panel.OnOK();
        Assert.Equal(rule, Lab3D.strNumberRule);
        Lab3D.strNumberRule = rule; // OK also sets the lab's number format, which the other tests read
        Assert.Equal("Ohm's law", ElectricsCommon.discoveryNotes.strTitle);
    }

    [Fact]
    public void FreshLabSavesAndLoadsBack()
    {
        // As at program start: the electrics settings' static constructor runs anew.
        typeof(ElectricsCommon).TypeInitializer.Invoke(null, null);
        var run = Scene();
        string file = Path.Combine(Path.GetTempPath(), "electrics_fresh_test.labscene");
        run.SaveToFileKernel(file);
        ElectricsCommon.discoveryNotes.strTitle = "old";
        run.LoadFromFileKernel(file);
        Assert.Equal(string.Empty, ElectricsCommon.discoveryNotes.strTitle);
    }

    // A 6 V source, 20 Ω and the pointer ammeter's posts 0 and 2 in series; its shunts as the panel's
    // start values give them, the full-scale current left as it starts.
    static _YiBiao_ZhiZhengShi_DianLiuBiao_S PointerAmmeterOnPost2(out _DianZu_DingZhi_S r)
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var meter = Place<_YiBiao_ZhiZhengShi_DianLiuBiao_S>("YiBiao_ZhiZhengShi_DianLiuBiao");
        EngineLoop.Run(1);
        meter.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].fProperty = 65f; Lab3D.propertySets[3].fProperty = 0.44f; Lab3D.propertySets[4].fProperty = 0.11f;
        meter.SendMessage("ApplyPropertyPanel");
        Wire(src, 1, r, 0); Wire(r, 1, meter, 0); Wire(meter, 2, src, 0);
        EngineLoop.Run(10);
        return meter;
    }

    [Fact]
    public void PointerAmmeterNeedleTurnsWithTheCurrent()
    {
        var meter = PointerAmmeterOnPost2(out _);
        Assert.NotEqual(0f, meter.cells[2].i);
        float angle = meter.transform.Find("zhizhen").localEulerAngles.z;
        Assert.False(float.IsNaN(angle));
        Assert.NotEqual(0f, angle);
    }

    [Fact]
    public void CircuitOverTheSizeLimitIsRejectedAgainOnTheNextStep()
    {
        // 501 resistors in a ring: 501 cells and 501 nodes, over ElectricsCircuit.MAX unknowns.
        var ring = Enumerable.Range(0, 501).Select(k => new CircuitNode()).ToArray();
        var circuit = new ElectricsCircuit();
        circuit.AddCell(Enumerable.Range(0, 501).Select(k => R(ring[k], ring[(k + 1) % 501], 1)).ToArray());
        circuit.Start();
        Step(circuit);
        Step(circuit);
        Assert.Equal(0f, ring[1].v);
    }

    [Fact]
    public void DeleteRemovesOnlyTheSelectedDeviceAndItsWires()
    {
        var run = Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var lamp = Place<_ShuChu_BaiZhiDeng_S>("BaiZhiDeng");
        EngineLoop.Run(1);
        Wire(src, 1, r, 0); Wire(r, 1, lamp, 0); Wire(lamp, 1, src, 0);
        EngineLoop.Run(3);

        Lab3D.lastSelectedGmeObjName = lamp.name;
        run.DeleteSelecteElecDevOrElecWire();
        EngineLoop.Run(1);
        Assert.True(lamp == null);
        Assert.False(src == null);
        Assert.False(r == null);
        // The lamp's two wires go with it; the one from the source to the resistor stays.
        Assert.Single(Object.FindObjectsOfType<_Wire_S>());
    }

    [Fact]
    public void DcMotorResistanceSetInItsPropertyPanelChangesTheCurrent()
    {
        Scene();
        // The motor starts at 0 Ω, burning at 0 A: its panel sets 10 Ω and 1 A first.
        var motor = AcrossSource<_DianCi_ZhiLiuDianDongJi_S>("DianCi_ZhiLiuDianDongJi", m =>
        {
            m.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].fProperty = 10; Lab3D.propertySets[5].fProperty = 1;
            m.SendMessage("ApplyPropertyPanel");
        });
        Assert.Equal(0.6f, Mathf.Abs(motor.cells[0].i), 4);

        motor.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[1].fProperty = 20;
        motor.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(3);
        Assert.Equal(0.3f, Mathf.Abs(motor.cells[0].i), 4);
    }

    [Fact]
    public void ThreePhaseSupplyBranchesAreAThirdOfATurnApart()
    {
        Scene();
        var supply = Place<_DianYuan_SanXiangJiaoLiu_S>("DianYuan_SanXiangJiaoLiu");
        EngineLoop.Run(1);
        // 220 V, 1 Ω, 50 Hz, switched on.
        supply.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[1].fProperty = 220; Lab3D.propertySets[2].fProperty = 1; Lab3D.propertySets[3].fProperty = 50;
        Lab3D.propertySets[4].strProperty = Lab3D.propertySets[4].dropdownLists[0];
        supply.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(3);
        // Sines 120° apart add up to zero at any moment.
        float[] u = supply.cells.Select(c => c.value).ToArray();
        Assert.True(Mathf.Abs(u[1]) > 100f);
        Assert.Equal(0f, u[0] + u[1] + u[2], 1);
    }

    // A source wired across a 20 Ω resistor; its panel rows from 1 on get the values, before the wires.
    static T SourceAcrossTwentyOhms<T>(string prefab, out _DianZu_DingZhi_S r, params float[] panel) where T : ElectricsDevice
    {
        var source = Place<T>(prefab);
        r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        EngineLoop.Run(1);
        source.SendMessage("SetPropertyPanel");
        for (int i = 0; i < panel.Length; i++) Lab3D.propertySets[i + 1].fProperty = panel[i];
        source.SendMessage("ApplyPropertyPanel");
        Wire(source, 1, r, 0); Wire(r, 1, source, 0);
        EngineLoop.Run(3);
        return source;
    }

    [Fact]
    public void BurntBatteryStaysOutOfTheCircuitWhenItsPanelIsApplied()
    {
        Scene();
        // 2 V, no internal resistance, burning above 0.05 A.
        var bat = SourceAcrossTwentyOhms<_DianYuan_XuDianChi_1_S>("DianYuan_XuDianChi_1", out var r, 2, 0, 0.05f);
        Assert.True(bat.IsBurnout());
        Assert.Equal(0f, r.cells[0].i, 6);

        bat.SendMessage("SetPropertyPanel");
        bat.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(3);
        Assert.True(bat.IsBurnout());
        Assert.Equal(0f, r.cells[0].i, 6);
    }

    [Fact]
    public void DcGeneratorDrivesASmallCurrentWithoutBurningOut()
    {
        Scene();
        // No resistance of its own, T 1, slider 60: speed 2, so at most 2 V and 0.1 A through 20 Ω.
        var gen = SourceAcrossTwentyOhms<_DianCi_ZhiLiuFaDianJi_S>("DianCi_ZhiLiuFaDianJi_U", out var r, 0, 1, 60);
        EngineLoop.Run(10);
        Assert.NotEqual("已烧坏", gen.strMsg);
        Assert.InRange(Mathf.Abs(r.cells[0].i), 0.001f, 0.1f);
    }

    [Fact]
    public void ResistanceBoardWireHasTheResistanceOfItsCrossSection()
    {
        Scene();
        // Wire A: 1E-6 Ωm, 0.5 m, 0.2 mm across: 5E-7 / (π (1E-4)²) ≈ 15.92 Ω, so 6 V drive 0.377 A.
        var board = AcrossSource<_DianZu_DianZuSiShiYanBan_S>("DianZu_DianZuSiShiYanBan");
        Assert.Equal(0.377f, board.cells[0].i, 3);
    }

    [Fact]
    public void ResistanceBoxTakesTheResistanceAProgramWrites()
    {
        Scene();
        var box = TenOhmBoxAcrossSource();

        // A program sets the box's resistance variable to 20 Ω.
        LabProgram.BLs[LabProgram.NameToIndex(box.labObj.showName + "阻值")].strValue = "20";
        EngineLoop.Run(3);
        Assert.Equal(0.3f, box.cells[0].i, 4);
    }

    [Fact]
    public void SelectorSwitchConnectsItsFirstPathAsPlaced()
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var sw = Place<_KaiGuan_BoDuan_S>("KaiGuan_BoDuan");
        EngineLoop.Run(1);
        Wire(src, 1, r, 0); Wire(r, 1, sw, 0); Wire(sw, 1, src, 0);
        EngineLoop.Run(3);
        Assert.Equal(0.3f, r.cells[0].i, 4);
    }

    // A 6 V source across a device whose panel rows are name, resistance, rated current, maximum
    // current: 10 Ω first, then 60 Ω set in its panel.
    static float CurrentAfterPanelResistance<T>(string prefab) where T : ElectricsDevice
    {
        System.Action<T> set = d =>
        {
            d.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].fProperty = 10; Lab3D.propertySets[2].fProperty = 1; Lab3D.propertySets[3].fProperty = 5;
            d.SendMessage("ApplyPropertyPanel");
        };
        var device = AcrossSource(prefab, set);
        Assert.Equal(0.6f, device.cells[0].i, 4);
        device.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[1].fProperty = 60;
        device.SendMessage("ApplyPropertyPanel");
        EngineLoop.Run(3);
        return device.cells[0].i;
    }

    [Fact]
    public void BellResistanceSetInItsPanelChangesTheCurrent()
    {
        Scene();
        Assert.Equal(0.1f, CurrentAfterPanelResistance<_ShuChu_ZhiLiuDianLing_S>("ShuChu_ZhiLiuDianLing"), 4);
    }

    [Fact]
    public void FanResistanceSetInItsPanelChangesTheCurrent()
    {
        Scene();
        Assert.Equal(0.1f, CurrentAfterPanelResistance<_ShuChu_XiaoFengShan_S>("ShuChu_XiaoFengShan"), 4);
    }
}

public partial class ElectricsTests
{
    [Fact]
    public void WireGoesWhenTheDeviceAtItsEndIsDeleted()
    {
        Scene();
        var r = AcrossSource<_DianZu_DingZhi_S>("DianZu_DingZhi");
        // The delete button removes only the selected device; the wire that ends at it goes by itself.
        Lab3D.DeleteLabObject(r.name);
        LabSceneLayout.RunClean(3);
        Assert.Empty(Object.FindObjectsOfType<_Wire_S>());
    }

    // A program line as the user types it; RunElectrics_S runs it every frame.
    static void Program(string line)
    {
        LabProgram.CXs[0].cxs.Add(line);
        EngineLoop.Run(3);
    }

    static string Variable(string name) => LabProgram.BLs[LabProgram.NameToIndex(name)].strValue;

    [Fact]
    public void DigitalOhmmeterTakesTheResistanceAProgramWrites()
    {
        Scene();
        // 3 V, no resistance of its own, 1 A maximum current.
        var meter = SourceAcrossTwentyOhms<_YiBiao_ShuZiShi_OuMuBiao_S>("YiBiao_ShuZiShi_OuMuBiao", out var r, 3, 0, 1);
        Assert.Equal(0.15f, Mathf.Abs(r.cells[0].i), 4);

        // Its default name has an underscore: "PowerSupply_<n>".
        string name = meter.labObj.showName;
        Assert.Contains("_", name);
        Program(name + "_阻值 = 10");
        // 3 V over 20 Ω + 10 Ω, and the current variable follows.
        Assert.Equal(0.1f, Mathf.Abs(r.cells[0].i), 4);
        Assert.Equal(0.1f, float.Parse(Variable(name + "_电流")), 4);
    }

    [Fact]
    public void DryCellTakesTheVoltageAProgramWrites()
    {
        Scene();
        // 3 V, no internal resistance, 1 A overload.
        var cell = SourceAcrossTwentyOhms<_DianYuan_GanDianChi_1D5V_1_S>("DianYuan_GanDianChi_1D5V_1", out var r, 3, 0, 1);
        Assert.Equal(0.15f, Mathf.Abs(r.cells[0].i), 4);

        string name = cell.labObj.showName;
        Program(name + "_电压 = 6");
        // 6 V over 20 Ω, and the current variable follows.
        Assert.Equal(0.3f, Mathf.Abs(r.cells[0].i), 4);
        Assert.Equal(0.3f, Mathf.Abs(float.Parse(Variable(name + "_电流"))), 4);
    }

    // A 6 V source, a 20 Ω resistor and the meter's posts 0 and 1 in series; set runs before the wires.
    static T MeterInSeries<T>(string prefab, System.Action<T> set = null) where T : ElectricsDevice
    {
        Scene();
        var src = Place<_DianYuan_LiXiang_S>("DianYuan_LiXiang");
        var r = Place<_DianZu_DingZhi_S>("DianZu_DingZhi");
        var meter = Place<T>(prefab);
        EngineLoop.Run(1);
        set?.Invoke(meter);
        Wire(src, 1, r, 0); Wire(r, 1, meter, 0); Wire(meter, 1, src, 0);
        EngineLoop.Run(10);
        return meter;
    }

    static void FullScale(ElectricsDevice meter, float value)
    {
        meter.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[1].fProperty = value;
        meter.SendMessage("ApplyPropertyPanel");
    }

    [Fact]
    public void PointerMetersWithNoFullScaleCurrentKeepTheirNeedles()
    {
        // The voltmeter and the microammeter start with a full-scale current of 0; the ammeter
        // (with its usual shunts) and the galvanometer get 0 in their panels, which allow it.
        var needles = new[]
        {
            MeterInSeries<_YiBiao_ZhiZhengShi_DianYaBiao_S>("YiBiao_ZhiZhengShi_DianYaBiao").transform.Find("29384/666"),
            MeterInSeries<_YiBiao_ZhiZhengShi_WeiAnBiao_S>("YiBiao_ZhiZhengShi_WeiAnBiao").transform.Find("default/zhi_zhen"),
            MeterInSeries<_YiBiao_ZhiZhengShi_DianLiuBiao_S>("YiBiao_ZhiZhengShi_DianLiuBiao", m =>
            {
                m.SendMessage("SetPropertyPanel");
                Lab3D.propertySets[1].fProperty = 0;
                Lab3D.propertySets[2].fProperty = 65f; Lab3D.propertySets[3].fProperty = 0.44f; Lab3D.propertySets[4].fProperty = 0.11f;
                m.SendMessage("ApplyPropertyPanel");
            }).transform.Find("zhizhen"),
            MeterInSeries<_YiBiao_ZhiZhengShi_DianLiuJi_S>("YiBiao_ZhiZhengShi_DianLiuJi", m => FullScale(m, 0))
                .transform.Find("GB/zhizhenchaohao/zhizhen_gao"),
        };
        foreach (Transform needle in needles)
            Assert.False(float.IsNaN(needle.localRotation.w), needle.name);
    }

    [Fact]
    public void PointerAmmeterTakesTheShuntAProgramWrites()
    {
        var meter = PointerAmmeterOnPost2(out var r);

        // The shunt r3 becomes 20 Ω: 6 V over 20 Ω + (65.44 Ω ∥ 20 Ω).
        Program(meter.labObj.showName + "#_r3电阻 = 20");
        Assert.Equal(6f / (20f + 65.44f * 20f / 85.44f), Mathf.Abs(r.cells[0].i), 4);
    }

    [Fact]
    public void GalvanometerTakesAndPublishesItsProgramVariables()
    {
        // 240 Ω of its own and 20 Ω: 6 V drive 6/260 A.
        var meter = MeterInSeries<_YiBiao_ZhiZhengShi_DianLiuJi_S>("YiBiao_ZhiZhengShi_DianLiuJi");
        Assert.Equal(6f / 260f, Mathf.Abs(meter.cells[0].i), 4);
        string name = meter.labObj.showName;

        // A program sets its resistance to 40 Ω: 6 V over 60 Ω, and the meter stays a plain resistance.
        Program(name + "_ycdouble_I_MaxGr = 40");
        Assert.Equal(0.1f, Mathf.Abs(meter.cells[0].i), 4);
        Assert.Equal(-meter.cells[0].i, float.Parse(Variable(name + "_ycI_m")), 4);
    }

    [Fact]
    public void MultimeterAsPlacedReadsOnResistanceAndVoltageRanges()
    {
        // Across 20 Ω on R×1k (15 kΩ, 1.5 V) nearly the full-scale current flows: the needle turns
        // from its rest at +51.4° towards -51.4°.
        var meter = MeterInSeries<_YiBiao_ZhiZhengShi_DuoYongDianBiao_S>("YiBiao_ZhiZhengShi_DuoYongDianBiao");
        meter.SendMessage("OnMouseDownDeviceHotArea", "XuanNiuJia");
        EngineLoop.Run(20);
        // Below 0°, which the engine gives as 180° to 360°.
        Assert.InRange(meter.zhi_zhen.transform.localEulerAngles.z, 180f, 360f);

        // On the 10 V range across the 6 V source it is 100 kΩ: 60 µA, not a short.
        Scene();
        meter = AcrossSource<_YiBiao_ZhiZhengShi_DuoYongDianBiao_S>("YiBiao_ZhiZhengShi_DuoYongDianBiao", m =>
        {
            m.SendMessage("SetPropertyPanel");
            Lab3D.propertySets[1].strProperty = "DV10";
            m.SendMessage("ApplyPropertyPanel");
        });
        Assert.Equal(6e-5f, Mathf.Abs(meter.cells[0].i), 7);
    }

    static GameObject Child(GameObject parent, string name, params System.Type[] components)
    {
        var child = new GameObject(name, components);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // A device as its scene builds it, still inactive: its two posts, then the children and public
    // fields that the caller gives; a scene sets none of the script's private fields.
    static GameObject DeviceWithPosts()
    {
        var go = new GameObject("Device");
        go.SetActive(false);
        for (int n = 0; n < 2; n++)
            Child(go, "jiexianzhu_" + n, typeof(ElectricsDeviceJieXianZhu_S)).GetComponent<ElectricsDeviceJieXianZhu_S>().Number = n;
        return go;
    }

    [Fact]
    public void CoilInducesAVoltageWhenItsMagnetMoves()
    {
        Scene();
        var go = DeviceWithPosts();
        Child(go, "确定要移动锁框");
        Child(Child(go, "PivotSingle"), "BarMagnet");
        var coil = go.AddComponent<_DianCi_XianQuanYuCiTie_S>();
        coil.TypeName = "DianCi_XianQuanYuCiTie";
        coil.gmeCiTie = Child(go, "gmeCiTie");
        coil.gmeFangXiang = Child(go, "gmeFangXiang");
        go.SetActive(true);
        EngineLoop.Run(1);
        // Power 50 %, 20 wires.
        coil.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].fProperty = 50; Lab3D.propertySets[3].fProperty = 20;
        coil.SendMessage("ApplyPropertyPanel");

        // The magnet rises a tenth of its travel in one frame: 100 × 0.5 × 0.2 × 0.1 = 1, and the
        // filter takes a tenth of it.
        coil.transform.Find("PivotSingle/BarMagnet").localPosition = new Vector3(0, 0.1f, 0);
        LabSceneLayout.RunClean(1);
        Assert.Equal(0.1f, Mathf.Abs(coil.cells[0].value), 4);
    }

    [Fact]
    public void SmallLampsTakeTheResistanceOfTheirRating()
    {
        Scene();
        foreach (var type in new[] { typeof(_ShuChu_XiaoDengPao_2_S), typeof(_ShuChu_XiaoDengPao_3_S) })
        {
            var go = DeviceWithPosts();
            Child(go, "灯光", typeof(Light));
            Child(go, "组合", typeof(MeshRenderer));
            var lamp = (ElectricsDevice)go.AddComponent(type);
            go.SetActive(true);
            EngineLoop.Run(1);
            // 2.5 V, 0.75 W: 2.5² / 0.75 Ω.
            Assert.Equal(2.5f * 2.5f / 0.75f, lamp.cells[0].value, 4);
        }
    }
}
