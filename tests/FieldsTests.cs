using System;
using System.Collections.Generic;
using System.Reflection;
using LabExperiment.Logic;
using UnityEngine;
using Xunit;

// Field areas act on the moving bodies that RunNewton_S steps: one fixed step is 0.001 s of lab
// time (the program's NewtonCommon.dFixedDeltaTime), dScale 1, gravity off.
public class FieldsTests : IDisposable
{
    static readonly string[] CubeChildren = { "BodyCollider", "Corner_LBB_XY", "Corner_RTB_XY", "Corner_RBB_YZ", "Corner_RTF_YZ",
        "Corner_LTB_XZ", "Corner_RTF_XZ", "Corner_LBB_XY_OtherSide", "Corner_RTB_XY_OtherSide", "Corner_RBB_YZ_OtherSide",
        "Corner_RTF_YZ_OtherSide", "Corner_LTB_XZ_OtherSide", "Corner_RTF_XZ_OtherSide" };

    public FieldsTests()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        NewtonCommon.labObjNewtons.Clear();
        NewtonCommon.Init();
        NewtonCommon.isG = false;
        NewtonCommon.dFixedDeltaTime = 0.001;
        Lab3D.iPlayStation = 0;
        Lab3D.isUnlocked = false;
        new GameObject("Camera", typeof(Camera)).tag = "MainCamera";
    }

    public void Dispose()
    {
        NewtonCommon.isG = true;
        Lab3D.iPlayStation = 0;
    }

    // Places a lab object as its prefab would: the children that Awake looks up, then a child
    // for each object field that the prefab fills in before Awake.
    static T Place<T>(Vector3 position, string[] children, params Type[] rootTypes) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name, rootTypes);
        go.SetActive(false);
        go.transform.position = position;
        foreach (string name in children) Child(go, name);
        T script = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Child(go, f.Name));
            else if (f.FieldType == typeof(List<GameObject>)) f.SetValue(script, new List<GameObject>());
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
            {
                GameObject c = Child(go, f.Name);
                f.SetValue(script, c.GetComponent(f.FieldType) ?? c.AddComponent(f.FieldType));
            }
        }
        go.SetActive(true);
        return script;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name, typeof(MeshFilter), typeof(MeshRenderer), typeof(TextMesh));
        go.transform.SetParent(parent.transform, false);
        go.GetComponent<MeshFilter>().mesh.vertices = new Vector3[18];   // room for the prefab meshes' corners
        return go;
    }

    static T Area<T>(Vector3 position, float size) where T : MonoBehaviour
    {
        T area = Place<T>(position, CubeChildren);
        var labObj = (LabObjectNewton)typeof(T).GetField("labObj").GetValue(area);
        labObj.dLength0 = labObj.dHeight0 = labObj.dWidth0 = size;   // as a saved lab sets it
        return area;
    }

    // A ball of 1 kg from its prefab, named as a lab file names its bodies, with charge q and
    // start velocity v.
    static LabObjectNewton Ball(Vector3 position, double q, Vector3 v = default(Vector3))
    {
        var go = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pioneer_Prefabs/xiaoqiu_S"), position, Quaternion.identity) as GameObject;
        LabObjectNewton ball = go.GetComponent<_MovingObject>().labObj;
        go.name = ball.name = "_MovingObject" + Lab3D.ObjNameNO++;
        ball.dE0 = q;
        ball.vx0 = v.x; ball.vy0 = v.y; ball.vz0 = v.z;
        return ball;
    }

    // Lets the objects start while stopped, then runs the given number of lab steps: the
    // project's fixed step is the lab step, 20 to a frame.
    static void Run(int steps)
    {
        var run = new GameObject("RunNewton").AddComponent<RunNewton_S>();
        Time.fixedDeltaTime = (float)NewtonCommon.dFixedDeltaTime;
        Time.timeScale = 0;   // stopped, as RunNewton_S holds it
        EngineLoop.Run(2);
        run.RunNewton();
        EngineLoop.Run(steps / 20);
    }

    [Fact]
    public void ElectricAreaPushesAChargeByQEOverM()
    {
        Area<_AreaObj_DianChang_S>(Vector3.zero, 4);          // E = (10, 0, 0)
        LabObjectNewton ball = Ball(Vector3.zero, 2);

        Run(100);   // a = qE/m = 20 m/s²; after 0.1 s: v = 2, x = ½·20·0.1² = 0.1

        Assert.Equal(2.0, ball.vx, 3);
        Assert.Equal(0.1, ball.x, 3);
        Assert.Equal(0.0, ball.vy, 6);
    }

    [Fact]
    public void MagneticAreaTurnsAChargeOnRadiusMvOverQB()
    {
        Area<_AreaObj_CiChang_S>(Vector3.zero, 4);            // B = (0, 0, 10)
        LabObjectNewton ball = Ball(Vector3.zero, 1, new Vector3(2, 0, 0));

        // r = mv/(qB) = 1·2/(1·10) = 0.2 and ω = qB/m = 10, so after 0.32 s the ball is at
        // (r·sin 3.2, r·(1 − cos 3.2)) = (−0.012, 0.400), just past half a turn.
        Run(320);

        Assert.Equal(0.2 * Math.Sin(3.2), ball.x, 3);
        Assert.Equal(0.2 * (1 - Math.Cos(3.2)), ball.y, 3);
        Assert.Equal(2.0, Math.Sqrt(ball.vx * ball.vx + ball.vy * ball.vy), 3);
    }

    [Fact]
    public void TriangleAndArcAreasActOnlyInsideThemselves()
    {
        // Triangle: base 8 on 45° corners, centroid at the origin, apex at y = 2.67; E = (10, 0, 0).
        Place<_Triangle_DianChang_S>(Vector3.zero, new string[0]);
        // Arc: radii 1 to 3 from 30° to 150° around (20, 0, 0); E = (0, 10, 0).
        Place<_Arc_DianChang_S>(new Vector3(20, 0, 0), new string[0]);
        LabObjectNewton inTriangle = Ball(Vector3.zero, 1);
        LabObjectNewton aboveApex = Ball(new Vector3(0, 3, 0), 1);
        LabObjectNewton inArc = Ball(new Vector3(20, 2, 0), 1);        // r 2 at 90°
        LabObjectNewton besideArc = Ball(new Vector3(22, 0, 0), 1);    // r 2 at 0°

        Run(100);   // inside: v = qE/m·t = 10·0.1 = 1

        Assert.Equal(1.0, inTriangle.vx, 3);
        Assert.Equal(0.0, aboveApex.vx, 6);
        Assert.Equal(1.0, inArc.vy, 3);
        Assert.Equal(0.0, besideArc.vy, 6);
    }

    [Fact]
    public void BodyCirclesAGravityCentre()
    {
        var centre = Place<_YinLiZhiXin_S>(Vector3.zero, new string[0], typeof(MeshFilter), typeof(MeshRenderer));
        // GM = 100: at r = 1 the speed of a circle is √(GM/r) = 10 and ω = 10; after 0.32 s the
        // ball is at (cos 3.2, sin 3.2) = (−0.998, −0.058).
        centre.labObj.dNewtonDatas0[0] = 100 / NewtonCommon.dG;
        LabObjectNewton ball = Ball(new Vector3(1, 0, 0), 0, new Vector3(0, 10, 0));

        Run(320);

        Assert.Equal(Math.Cos(3.2), ball.x, 2);
        Assert.Equal(Math.Sin(3.2), ball.y, 2);
    }

    [Fact]
    public void ReceiverCirclesAGravitySource()
    {
        SgtGravitySource.AllGravitySources.Clear();
        // Pull = m·M/r² · fixedDeltaTime as an acceleration: 1·50/1² · 0.02 = 1, so v = √(a·r) = 1 keeps r = 1.
        new GameObject("Sun").AddComponent<SgtGravitySource>().Mass = 50;
        var earth = new GameObject("Earth", typeof(Rigidbody));
        var body = earth.GetComponent<Rigidbody>();
        body.useGravity = false;
        body.position = earth.transform.position = new Vector3(1, 0, 0);
        body.velocity = new Vector3(0, 0, 1);
        earth.AddComponent<SgtGravityReceiver>();

        EngineLoop.Run(157);   // half a turn: π·r/v = 3.14 s

        Vector3 p = earth.transform.position;
        Assert.Equal(1f, p.magnitude, 1);
        Assert.True(p.x < -0.95f, p.ToString());
    }

    [Fact]
    public void FieldSetInItsPanelReachesTheMotion()
    {
        var area = Area<_AreaObj_DianChang_S>(Vector3.zero, 4);
        LabObjectNewton ball = Ball(Vector3.zero, 1);
        EngineLoop.Run(1);
        // The panel fills its rows from SetPropertyPanel and hands them back to ApplyPropertyPanel.
        area.SendMessage("SetPropertyPanel");
        Lab3D.propertySets[2].dProperty = 30;     // E.x
        area.SendMessage("ApplyPropertyPanel");

        Run(100);   // a = 1·30/1 = 30; v = 3 after 0.1 s

        Assert.Equal(3.0, ball.vx, 3);
    }

    [Fact]
    public void BodyOnTheAreaEdgeIsPushedAndJustOutsideIsNot()
    {
        var area = Area<_AreaObj_DianChang_S>(Vector3.zero, 4);
        area.labObj.dNewtonVector0[0] = new Vector3(0, 10, 0);
        LabObjectNewton onEdge = Ball(new Vector3(2, 0, 0), 1);
        LabObjectNewton outside = Ball(new Vector3(2.01f, 0, 0), 1);

        Run(100);

        Assert.Equal(1.0, onEdge.vy, 3);
        Assert.Equal(0.0, outside.vy, 6);
    }

    [Fact]
    public void FieldSwitchedOffByTheProgramPushesNothing()
    {
        var area = Area<_AreaObj_DianChang_S>(Vector3.zero, 4);
        LabObjectNewton ball = Ball(Vector3.zero, 1);
        EngineLoop.Run(1);
        LabProgram.strValue_tmp = "0";
        area.SendMessage("WriteBLToObj", "enable");

        Run(100);

        Assert.False(area.labObj.isEnable);
        Assert.Equal(0.0, ball.vx, 6);
    }

    [Fact]
    public void UnchargedBodyCrossesBothFieldsUnturned()
    {
        Area<_AreaObj_DianChang_S>(Vector3.zero, 4);
        Area<_AreaObj_CiChang_S>(Vector3.zero, 4);
        LabObjectNewton ball = Ball(Vector3.zero, 0, new Vector3(2, 0, 0));

        Run(100);

        Assert.Equal(2.0, ball.vx, 6);
        Assert.Equal(0.0, ball.vy, 6);
        Assert.Equal(0.2, ball.x, 3);
    }

    [Fact]
    public void ElectricAreaShowsItsFieldArrows()
    {
        // An electric area from its prefab, 1 across, E = (10, 0, 0).
        var area = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("DianChang_S"))).GetComponent<_AreaObj_DianChang_S>();
        EngineLoop.Run(1);

        // The middle arrow, loaded from its prefab, runs from face to face along E.
        GameObject arrow = area.gmeArrows[0];
        Assert.True(Vector3.Distance(new Vector3(-0.5f, 0, 0), arrow.transform.position) < 0.001f, arrow.transform.position.ToString());
        Assert.True(Vector3.Distance(Vector3.right, arrow.transform.forward) < 0.001f);
        Assert.NotNull(arrow.GetComponent<_NewtonVector_S>());
    }

    [Fact]
    public void TwoElectricAreasLoadedTogetherBothShowTheirArrows()
    {
        // Each area tells the other to redraw; as a loaded lab does, both start in one frame.
        var first = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("DianChang_S"))).GetComponent<_AreaObj_DianChang_S>();
        var second = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("DianChang_S"), new Vector3(5, 0, 0), Quaternion.identity)).GetComponent<_AreaObj_DianChang_S>();
        EngineLoop.Run(1);

        Assert.NotEmpty(first.gmeArrows);
        Assert.NotEmpty(second.gmeArrows);
    }

    [Fact]
    public void ArcAreasBoundTheirArcWithTheirCube()
    {
        // Both arcs: radii 1 to 3 from 30° to 150°. The cube spans x from 3·cos 150° to
        // 3·cos 30° (±2.598) and y from 1·sin 30° = 0.5 to 3.
        var electric = Place<_Arc_DianChang_S>(Vector3.zero, new string[0]);
        var magnetic = Place<_Arc_CiChang_S>(new Vector3(20, 0, 0), new string[0]);
        EngineLoop.Run(1);

        foreach (GameObject cube in new[] { electric.gmeCube, magnetic.gmeCube })
        {
            Assert.Equal(5.197, cube.transform.localScale.x, 2);
            Assert.Equal(2.501, cube.transform.localScale.y, 2);
            Assert.Equal(0.0, cube.transform.localPosition.x, 2);
            Assert.Equal(1.75, cube.transform.localPosition.y, 2);
        }
    }

    [Fact]
    public void FieldLineRunsOutOfAPositiveCharge()
    {
        var charge = new LabObjectNewton { iNewtonType = 1100, gmeObj = new GameObject("Charge") };
        charge.dNewtonDatas.Add(1e-9);
        NewtonCommon.labObjNewtons.Add(charge);
        var line = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Objects/DianChangXian_S"), new Vector3(0.25f, 0, 0), Quaternion.identity)).GetComponent<_DianChangXian_S>();

        line.Refresh();

        // One step of 0.05 out along x with the field, one back toward the charge against it.
        Assert.Equal(0.30, line.lineRenderer.GetPosition(1).x, 4);
        Assert.Equal(0.20, line.lineRenderer_1.GetPosition(1).x, 4);
        Assert.True(line.gmeShapeArrow.activeSelf);
    }

    [Fact]
    public void TriangleLengthWrittenWhileStoppedReshapesTheArea()
    {
        // Base 8 on 45° corners: the base lies at y = -1.33 from the centroid.
        var triangle = Place<_Triangle_CiChang_S>(Vector3.zero, new string[0]);
        EngineLoop.Run(1);
        Assert.False(triangle.IsInArea(6, -2, 0));

        LabProgram.strValue_tmp = "16";   // base 16: the base at y = -2.67, 7.33 wide each way at y = -2
        triangle.WriteBLToObj("长度");
        EngineLoop.Run(1);

        Assert.True(triangle.IsInArea(6, -2, 0));
    }

    [Fact]
    public void MoonGoesRoundTheEarthTheWayTheEarthGoesRoundTheSun()
    {
        var solar = new GameObject("SolarSystem");
        var sun = new GameObject("Sun"); sun.transform.SetParent(solar.transform);
        var pair = new GameObject("Earth_Moon"); pair.transform.SetParent(solar.transform); pair.transform.position = new Vector3(10, 0, 0);
        var moon = new GameObject("Moon"); moon.transform.SetParent(solar.transform); moon.transform.position = new Vector3(11, 0, 0);
        var earth = new GameObject("EarthBody"); earth.SetActive(false); earth.transform.position = new Vector3(10, 0, 0);
        var s = earth.AddComponent<_earth_S>();
        s.SolarSystem = solar; s.RotZero_Earth = new GameObject("RotZero_Earth").transform;
        s.RotZero_Moon = new GameObject("RotZero_Moon"); s.RotZero_Moon.transform.position = new Vector3(10, 0, 0);
        earth.SetActive(true);

        EngineLoop.Run(10);

        // Turns seen from above: the cross product's y has the same sign for both.
        float earthTurn = Vector3.Cross(new Vector3(10, 0, 0), pair.transform.position).y;
        float moonTurn = Vector3.Cross(Vector3.right, moon.transform.position - s.RotZero_Moon.transform.position).y;
        Assert.NotEqual(0f, moonTurn, 3);
        Assert.Equal(Math.Sign(earthTurn), Math.Sign(moonTurn));
    }
}
