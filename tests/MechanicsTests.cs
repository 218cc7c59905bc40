/*
 * Exercises the mechanics lab end to end, from scene setup through simulation to checked results.
 * Each fact first calls Lab to clear the shared static state and set a 0.02 s step. It then builds
 * balls from their prefab and link objects (springs, ropes, rods, forces, ground, wall and track
 * blocks), drives frames through RunFor or EngineLoop.Run, and compares positions, velocities and
 * settings with numbers worked out by hand. Lab3D, NewtonCommon and Time are static, so a fact
 * that changes a flag, such as isUnlocked, sets it back before it returns. The save and load facts
 * write a file to the temp folder, clear the lab, and read the file back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MechanicsTests
{
    // A mechanics lab: the runner, and steps of 0.02 s both for the engine and for the step rule.
    static RunNewton_S Lab()
    {
        // Every fact starts here, so objects registered by an earlier fact are dropped from the
        // frame loop and both object lists before any new object registers itself.
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        NewtonCommon.labObjNewtons.Clear();
        NewtonCommon.Init();
        Lab3D.iPlayStation = 0;
        Lab3D.isUnlocked = false;
        // The engine step and the step rule's own step must match, because the worked numbers
        // assume 50 frames make 1 s (50 · 0.02 = 1.0 on dNewtonTimeNow).
        Time.fixedDeltaTime = 0.02f;
        NewtonCommon.dFixedDeltaTime = 0.02;
        // Tagged MainCamera so that Camera.main finds it.
        new GameObject("Camera", typeof(Camera)).tag = "MainCamera";
        return new GameObject("RunNewton").AddComponent<RunNewton_S>();
    }

    // A ball from its prefab, named by its own script.
    static LabObjectNewton Ball(Vector3 position)
    {
        // The ball's LabObjectNewton is taken from the _MovingObject script on the instance, so a
        // fact reads the same object that the runs update.
        var go = Object.Instantiate(Resources.Load("Prefabs/Pioneer_Prefabs/xiaoqiu_S"), position, Quaternion.identity) as GameObject;
        return go.GetComponent<_MovingObject>().labObj;
    }

    // Lets the scene start, runs the simulation and plays the given frames.
    static void RunFor(RunNewton_S run, int frames)
    {
        // One frame plays before RunNewton so that objects made during setup have had their first
        // frame; the frames played afterwards are the n that the worked numbers multiply by dt. A
        // count of 0 only starts the run.
        EngineLoop.Run(1);
        run.RunNewton();
        EngineLoop.Run(frames);
    }

    // A link object (spring, rope, force) as its component registers it: at a place, acting on a body.
    static LabObjectNewton Link(int iNewtonType, string name, Vector3 position, string body, double[] datas, Vector3[] vectors)
    {
        // The list order is what the link reads: strDates[0] names the body it acts on, and
        // dNewtonDatas holds its numbers, for example stiffness and rest length for 501 or length
        // for 601 and 702.
        var labObj = new LabObjectNewton { iNewtonType = iNewtonType, name = name, x = position.x, y = position.y, z = position.z };
        labObj.strDates.Add(body);
        labObj.intDates.Add(0);
        labObj.boolDates.Add(false);
        labObj.boolDates.Add(false);
        labObj.dNewtonDatas.AddRange(datas);
        labObj.dNewtonVector.AddRange(vectors);
        labObj.InitNewtonObject(new GameObject(name));
        // The link is appended to Lab3D.labObjs by hand, alongside the balls that the prefab
        // scripts register.
        Lab3D.labObjs.Add(labObj);
        return labObj;
    }

    // A ground or wall block as its prefab holds it: the collider body of the given size and the corner handles.
    static T Block<T>(Vector3 position, Vector3 size) where T : _CubeArea_S
    {
        var go = new GameObject(typeof(T).Name);
        // The object stays inactive while its children are built, so Unity holds back T's Awake
        // until activation, when BodyCollider and all 12 corner objects (6 corners × 2 sides)
        // already exist.
        go.SetActive(false);
        go.transform.position = position;
        var body = new GameObject("BodyCollider", typeof(MeshRenderer), typeof(BoxCollider));
        body.transform.SetParent(go.transform, false);
        // The block's size is the body's scale on the default unit box collider; ground of height
        // 1 at y = -0.5 has its top at y = 0.
        body.transform.localScale = size;
        foreach (string corner in new[] { "LBB_XY", "RTB_XY", "RBB_YZ", "RTF_YZ", "LTB_XZ", "RTF_XZ" })
            foreach (string side in new[] { "", "_OtherSide" })
                new GameObject("Corner_" + corner + side, typeof(MeshRenderer)).transform.SetParent(go.transform, false);
        T block = go.AddComponent<T>();
        go.SetActive(true);
        return block;
    }

    [Fact]
    public void BodyReleasedFallsAsTheStepRuleComputes()
    {
        RunNewton_S run = Lab();
        LabObjectNewton ball = Ball(new Vector3(0, 10, 0));

        // With v updated before y each step, the drop sums k·g·dt² for k = 1..50, which is 1275
        // rather than the 1250 of n²/2, so y is 4.9 and not 5.
        RunFor(run, 50);

        // v = n·g·dt = 50·(-10)·0.02 = -10; y = y0 + g·dt²·n(n+1)/2 = 10 - 10·0.0004·1275 = 4.9
        Assert.Equal(-10, ball.vy, 3);
        Assert.Equal(4.9, ball.y, 3);
        Assert.Equal(0, ball.x, 6);
        // 50 steps of 0.02 s put the lab clock at 1.0.
        Assert.Equal(1.0, NewtonCommon.dNewtonTimeNow, 6);
    }

    [Fact]
    public void BodyOnASpringOscillatesWithThePeriodOfKAndM()
    {
        RunNewton_S run = Lab();
        // Gravity is off, so only the spring acts on the ball.
        NewtonCommon.isG = false;
        // The ball sits 1.5 from the spring's anchor at the origin; with a rest length of 1 the
        // spring starts 0.5 stretched.
        LabObjectNewton ball = Ball(new Vector3(1.5f, 0, 0));
        // k = 4π² N/m, m = 1 kg: T = 2π·sqrt(m/k) = 1 s; rest length 1, stretched by 0.5
        Link(501, "_TanHuang1", Vector3.zero, ball.name, new[] { 4 * System.Math.PI * System.Math.PI, 1, 0, 0 }, new[] { Vector3.zero });

        // Zero frames: the run is started but no step has been taken, so the loop below watches
        // each step on its own.
        RunFor(run, 0);
        double tTurn = -1;
        // At most 40 steps (0.8 s). The loop stops at the first step where vx turns positive,
        // which is the moment the ball starts back from x = 0.5.
        for (int i = 0; i < 40 && tTurn < 0; i++)
        {
            EngineLoop.Run(1);
            if (ball.vx > 0) tTurn = NewtonCommon.dNewtonTimeNow;   // the far turning point: half a period
        }
        Assert.Equal(0.5, tTurn, 1);
        Assert.Equal(0.5, ball.x, 1);
        // This plays the rest of 50 steps, one full period in all; for example tTurn = 0.5 means
        // 25 steps taken and 25 more, which brings the ball back near 1.5.
        EngineLoop.Run(50 - (int)System.Math.Round(tTurn / 0.02));
        Assert.Equal(1.5, ball.x, 1);
    }

    [Fact]
    public void RopeHoldsTheBodyAtItsLength()
    {
        RunNewton_S run = Lab();
        Time.fixedDeltaTime = 0.001f;       // the stiff rope needs the lab's own step of 1 ms
        NewtonCommon.dFixedDeltaTime = 0.001;
        // The ball at y = 8 under an anchor at 10 with a length of 2, so the rope is taut from the
        // start.
        LabObjectNewton ball = Ball(new Vector3(0, 8, 0));
        // a rope of length 2 fixed at (0, 10, 0): without it the ball would fall 5.1 in 1 s
        Link(601, "_ShengZi1_1", new Vector3(0, 10, 0), ball.name, new double[] { 2 }, new Vector3[0]);

        RunFor(run, 50);

        // The ball hangs within 0.01 of the rope length below the anchor and has nearly stopped.
        Assert.InRange(10 - ball.y, 1.99, 2.01);
        Assert.InRange(ball.vy, -0.1, 0.1);
    }

    [Fact]
    public void RodHoldsTwoBodiesAtItsLength()
    {
        RunNewton_S run = Lab();
        // With gravity off, the rod is the only link between the balls.
        NewtonCommon.isG = false;
        Time.fixedDeltaTime = 0.001f;
        NewtonCommon.dFixedDeltaTime = 0.001;
        LabObjectNewton first = Ball(Vector3.zero);
        LabObjectNewton second = Ball(new Vector3(2, 0, 0));
        // Only the first ball moves at the start; its momentum of 1 kg·m/s, shared by 2 kg, gives
        // 0.5 m/s each.
        first.vx0 = 1;
        // a rod of length 2 between the two 1 kg balls: the push is shared, both go on at 0.5 m/s
        Link(702, "_GangXingGan1", Vector3.zero, first.name, new double[] { 2 }, new Vector3[0]).strDates.Add(second.name);

        RunFor(run, 50);

        // The rod keeps the gap at 2 to two decimals.
        Assert.Equal(2, second.x - first.x, 2);
        Assert.Equal(0.5, first.vx, 2);
        Assert.Equal(0.5, second.vx, 2);
    }

    [Fact]
    public void UserForceAcceleratesTheBodyByFOverM()
    {
        RunNewton_S run = Lab();
        NewtonCommon.isG = false;
        LabObjectNewton ball = Ball(Vector3.zero);
        // dMass0 is the start mass that the run uses, so a = 4 / 2.
        ball.dMass0 = 2;
        var go = new GameObject("Force");
        // Kept inactive until both scripts have their arrow, shaft and line objects, so their
        // Awake finds the fields set.
        go.SetActive(false);
        var arrow = go.AddComponent<_NewtonVector_S>();
        var force = go.AddComponent<_ForceByUser_S>();
        // The force and its arrow share the same four objects.
        force.gmeArrow = arrow.gmeArrow = new GameObject("Arrow");
        force.gmeShapeArrow = arrow.gmeShapeArrow = new GameObject("ShapeArrow", typeof(MeshRenderer));
        force.gmeLine = arrow.gmeLine = new GameObject("Line");
        force.gmeShapeLine = arrow.gmeShapeLine = new GameObject("ShapeLine", typeof(MeshRenderer));
        go.SetActive(true);
        // F = (4, 0, 0) N on the 2 kg body: a = F/m = 2 m/s²
        force.labObj.strDates[0] = ball.name;
        // Element 1 of dNewtonVector0 carries the force vector; strDates[0] above points it at the
        // ball.
        force.labObj.dNewtonVector0[1] = new Vector3(4, 0, 0);

        RunFor(run, 50);

        // v = a·t = 2; x = a·dt²·n(n+1)/2 = 2·0.0004·1275 = 1.02
        Assert.Equal(2, ball.vx, 3);
        Assert.Equal(1.02, ball.x, 3);
        // fx reports the applied force, 4 N.
        Assert.Equal(4, ball.fx, 3);
    }

    [Fact]
    public void ForceAndVelocityVectorsShowOnTheBody()
    {
        RunNewton_S run = Lab();
        LabObjectNewton ball = Ball(new Vector3(0, 10, 0));
        // Two vector kinds are chosen by the Lab3D type constants: gravity and velocity.
        var gravity = new LabObjectNewton.VectorNewton { strType = Lab3D.USER_VECTOR_ZL_TYPE };
        var velocity = new LabObjectNewton.VectorNewton { strType = Lab3D.USER_VECTOR_V_TYPE };
        ball.vectorNewtons.Add(gravity);
        ball.vectorNewtons.Add(velocity);

        RunFor(run, 50);

        // m·g = 10 N at dVectorFScale 0.1 and |v| = 10 m/s at dVectorVScale 0.1: both 1 long (a shaft
        // of 1 - 0.2759), at the body, pointing down
        foreach (var vector in new[] { gravity, velocity })
        {
            GameObject arrow = vector.gmeVectors[0];
            Assert.True(arrow.activeSelf);
            Assert.Equal(ball.gmeObj.transform.position, arrow.transform.position);
            // 0.7241 = 1 - 0.2759, the unit length less the head.
            Assert.Equal(0.7241f, vector.scripts[0].gmeLine.transform.localScale.x, 3);
            // The arrow points within 1e-4 of straight down.
            Assert.True((arrow.transform.forward - Vector3.down).magnitude < 1e-4f);
        }
    }

    [Fact]
    public void PauseKeepsAndStopRestoresTheState()
    {
        RunNewton_S run = Lab();
        LabObjectNewton ball = Ball(new Vector3(0, 10, 0));
        // 25 frames, which is 0.5 s of fall.
        RunFor(run, 25);

        run.PauseNewton();
        double y = ball.y;
        // Ten more frames while paused: neither y nor the clock should move, and y_pause holds the
        // value taken at the pause.
        EngineLoop.Run(10);
        Assert.Equal(y, ball.y_pause);
        Assert.Equal(y, ball.y);
        Assert.Equal(0.5, NewtonCommon.dNewtonTimeNow, 6);

        // Stop resets the play state to 0 and returns the ball to its start values: y = 10, vy =
        // 0, and its transform as well.
        run.StopNewton();
        Assert.Equal(0, Lab3D.iPlayStation);
        Assert.Equal(10, ball.y, 6);
        Assert.Equal(0, ball.vy, 6);
        Assert.Equal(10f, ball.gmeObj.transform.position.y, 5);
    }

    [Fact]
    public void RunPausesWhenThePauseTimeIsReached()
    {
        RunNewton_S run = Lab();
        // The run pauses itself at 0.3 s, after 15 steps, and the other 25 frames change nothing.
        NewtonCommon.dPauseTime = 0.3;
        LabObjectNewton ball = Ball(new Vector3(0, 10, 0));
        RunFor(run, 40);

        // The pause works by setting timeScale to 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.3, NewtonCommon.dNewtonTimeNow, 6);
        double y = ball.y;
        EngineLoop.Run(10);
        Assert.Equal(y, ball.y);
    }

    [Fact]
    public void FrictionAndCollisionGoToTheBodysCollider()
    {
        Lab();
        LabObjectNewton ball = Ball(Vector3.zero);
        var script = ball.gmeObj.GetComponent<_MovingObject>();
        SphereCollider collider = ball.gmeBody.GetComponent<SphereCollider>();
        // The friction values are scaled by dFC_Adjust: 0.4 · 2 = 0.8 static and 0.3 · 2 = 0.6
        // dynamic.
        ball.dJFC = 0.4;
        ball.dDFC = 0.3;
        ball.dFC_Adjust = 2;
        // SetPhysicalMaterial copies the values into the sphere collider's material; until it is
        // called the collider keeps its old ones.
        script.SetPhysicalMaterial();
        Assert.Equal(0.8f, collider.material.staticFriction, 5);
        Assert.Equal(0.6f, collider.material.dynamicFriction, 5);
        Assert.False(collider.isTrigger);

        // An adjust of 0 turns friction off, whatever dJFC and dDFC hold.
        ball.dFC_Adjust = 0;              // friction off
        ball.isEnableCollision = false;   // collision off: others pass through
        script.SetPhysicalMaterial();
        Assert.Equal(0f, collider.material.staticFriction);
        Assert.True(collider.isTrigger);
    }

    [Fact]
    public void MechanicsFileSavedLoadsBack()
    {
        RunNewton_S run = Lab();
        // These are the canvas objects that the save and load code looks up by name.
        LabSceneLayout.MainCanvas("Canvas");
        new GameObject("Canvas_SYSTEM_UI_ENGLISH", typeof(Canvas_S));
        // Set back at the end of the fact because Lab3D.isUnlocked is static.
        Lab3D.isUnlocked = true;
        // Cleared before the ball is made, so the file holds the ball alone.
        run.ClearAll();
        LabObjectNewton ball = Ball(new Vector3(1, 2, 3));
        ball.dMass0 = 3;
        NewtonCommon.dPauseTime = 0.7;
        Lab3D.currentSceneName = "Newton";
        // Every string field is filled with "" and both panel properties are given.
        Lab3D.labScene = new LabScene { name = "Newton", instruction = "", sType = "", desktopName = "", panelTopProperty = new LabScene.PanelProperty(), panelBottomProperty = new LabScene.PanelProperty() };
        LabSceneLayout.RunClean(1);
        string file = Path.Combine(Path.GetTempPath(), "mechanics_test.lab");
        run.SaveToFileKernel(file);

        run.ClearAll();
        // The lab is emptied and the settings re-initialised before loading; Assert.Empty confirms
        // that no object is left.
        NewtonCommon.Init();
        LabSceneLayout.RunClean(1);
        Assert.Empty(Lab3D.labObjs);

        run.LoadFromFileKernel(file);
        LabSceneLayout.RunClean(1);
        // Looked up by the saved name; the as-cast gives null if the object found is not a
        // LabObjectNewton, which fails NotNull.
        var loaded = Lab3D.FindLabObjectByName(ball.name) as LabObjectNewton;
        Assert.NotNull(loaded);
        Assert.Equal(3, loaded.dMass0);
        Assert.Equal(new Vector3(1, 2, 3), loaded.gmeObj.transform.position);
        Assert.Equal(0.7, NewtonCommon.dPauseTime);
        Lab3D.isUnlocked = false;
    }
    [Fact]
    public void BodyFallsAndStopsOnTheGround()
    {
        RunNewton_S run = Lab();
        // ground top at y = 0; the ball (radius 0.5) starts 1 above it; no bounce
        var ground = Block<_Ground_S>(new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
        // dTXXS0 is set to 0 on both the ground and the ball, which the facts treat as no bounce.
        ground.labObj.dTXXS0 = 0;
        LabObjectNewton ball = Ball(new Vector3(0, 1.5f, 0));
        ball.dTXXS0 = 0;

        RunFor(run, 100);   // free fall would take sqrt(2·1/10) = 0.45 s of the 2 s

        // The ball rests with its centre one radius (0.5) above the ground's top.
        Assert.Equal(0.5, ball.y, 2);
        Assert.Equal(0, ball.vy, 2);
    }

    [Fact]
    public void BodyRunsAlongAStraightTrack()
    {
        RunNewton_S run = Lab();
        var go = new GameObject("Track");
        go.SetActive(false);
        var track = go.AddComponent<_GuiDaoZhiXian_S>();
        // Each part is stored by reflection in the public field of the same name, so these names
        // must match field names exactly.
        foreach (string name in new[] { "gmeCube", "gmeEdge_L", "gmeEdge_R", "gmeBi1", "gmeBi2" })
        {
            var part = new GameObject(name, typeof(MeshRenderer), typeof(BoxCollider));
            part.transform.SetParent(go.transform, false);
            typeof(_GuiDaoZhiXian_S).GetField(name).SetValue(track, part);
        }
        go.SetActive(true);
        track.labObj.dNewtonDatas0[0] = 10;   // a track 10 long, 0.1 high: its top at y = 0.05
        track.labObj.dNewtonDatas0[4] = 0;    // no bounce
        // 0.55 is the track top (0.05) plus the ball's radius (0.5).
        LabObjectNewton ball = Ball(new Vector3(-2, 0.55f, 0));
        ball.dTXXS0 = 0;
        ball.vx0 = 2;

        RunFor(run, 50);

        // along the track at 2 m/s for 1 s, held on its top
        Assert.Equal(0, ball.x, 2);
        Assert.Equal(0.55, ball.y, 2);
        // x = -2 + 2 m/s · 1 s = 0, at an unchanged speed of 2.
        Assert.Equal(2, ball.vx, 3);
    }

    [Fact]
    public void BodyBouncesBackFromTheWall()
    {
        RunNewton_S run = Lab();
        NewtonCommon.isG = false;
        // wall face at x = 2; the ball moves towards it at 2 m/s; a wall is fully elastic at first
        Block<_Wall_S>(new Vector3(2.5f, 0, 0), new Vector3(1, 10, 10));
        LabObjectNewton ball = Ball(Vector3.zero);
        // With gravity off, the start velocity is the only motion.
        ball.vx0 = 2;

        RunFor(run, 75);   // hits after (2 - 0.5)/2 = 0.75 s, then comes back for 0.75 s

        // Fully elastic: the speed comes back reversed, and 1.5 out plus 1.5 back leaves x near 0.
        Assert.Equal(-2, ball.vx, 2);
        Assert.Equal(0, ball.x, 1);
    }

    [Fact]
    public void SlidingFrictionSlowsTheBodyByMuG()
    {
        RunNewton_S run = Lab();
        // the shipped ground, 20 × 1 × 20 with its top at y = 0; a ball resting on it, sliding at 4 m/s
        var ground = (Object.Instantiate(Resources.Load("MyGround"), new Vector3(0, -0.5f, 0), Quaternion.identity) as GameObject).GetComponent<_Ground_S>();
        // The ground is set to 20 by 20.
        ground.labObj.dLength0 = ground.labObj.dWidth0 = 20;
        ground.labObj.dTXXS0 = 0;
        // Both surfaces get μd = 0.25; the combined value used is also 0.25.
        ground.labObj.dDFC0 = 0.25;
        LabObjectNewton ball = Ball(new Vector3(0, 0.5f, 0));
        ball.dTXXS0 = 0;
        ball.dDFC0 = 0.25;
        ball.vx0 = 4;

        // 25 frames, which is 0.5 s.
        RunFor(run, 25);
        // μd = 0.25 for both, combined 0.25: v = 4 - μd·g·t = 4 - 0.25·10·0.5
        Assert.InRange(ball.vx, 2.7, 2.8);
        // The ball stays on the ground top with its centre at 0.5.
        Assert.Equal(0.5, ball.y, 2);

        EngineLoop.Run(75);   // slowed to (nearly) nothing by 1.6 s, never turned back
        // 4 / (0.25 · 10) = 1.6 s to stop. The range starts at 0, so a ball driven backwards would
        // fail.
        Assert.InRange(ball.vx, 0, 0.001);
    }

    [Fact]
    public void GlobalSettingsApplyAsOpened()
    {
        RunNewton_S run = Lab();
        LabSceneLayout.MainCanvas("Canvas");
        new GameObject("Canvas_SYSTEM_UI_ENGLISH", typeof(Canvas_S));
        new GameObject("PanelProgram", typeof(Canvas_S));
        Lab3D.isUnlocked = true;
        LabSceneLayout.RunClean(1);
        run.SettingNewton();   // with nothing selected: the lab's settings
        LabSceneLayout.RunClean(1);
        // The panel that SettingNewton opened, found by its object name.
        var panel = GameObject.Find("Blue3_Setting").GetComponent<_NewtonGlobalSetting_S>();

        panel.iFDPauseTime.text = "0.1";   // the one value the user changes
        // Only the pause time was changed; the other values below must come through as the panel
        // showed them.
        panel.OnButtnOKClick();

        Assert.Equal(0.1, NewtonCommon.dPauseTime, 6);
        Assert.Equal(1.6e-19, NewtonCommon.dQ);
        Assert.Equal(9.1e-31, NewtonCommon.dMassDianZi);
        Assert.Equal(1.67e-27, NewtonCommon.dMassZhongZi);
        Assert.Equal(6.67e-11, NewtonCommon.dG);
        Assert.Equal(System.Math.PI / 6, NewtonCommon.fFuYang_Step, 5);
        Assert.Equal(200, NewtonCommon.iDCX_Length);
        // The coordinate object and the hidden state of its cube are also kept as they were
        // opened.
        Assert.Equal("Coordinate3D", NewtonCommon.gmeCoordinate.name);
        Assert.False(NewtonCommon.gmeCoordinate.GetComponent<_Coordinate_S>().gmeCube.activeSelf);
        Lab3D.isUnlocked = false;
    }

    [Fact]
    public void LabWithASpringAGroundAndAForceLoadsBack()
    {
        RunNewton_S run = Lab();
        LabSceneLayout.MainCanvas("Canvas");
        new GameObject("Canvas_SYSTEM_UI_ENGLISH", typeof(Canvas_S));
        Lab3D.isUnlocked = true;
        run.ClearAll();
        LabObjectNewton ball = Ball(new Vector3(1, 0, 0));
        // Only the ground's labObj is kept; its friction is checked after loading.
        var ground = (Object.Instantiate(Resources.Load("MyGround"), new Vector3(0, -1, 0), Quaternion.identity) as GameObject).GetComponent<_Ground_S>().labObj;
        ground.dDFC0 = 0.3;
        var spring = (Object.Instantiate(Resources.Load("Fog"), new Vector3(0, 2, 0), Quaternion.identity) as GameObject).GetComponent<_TanHuang_S>().labObj;
        spring.strDates[0] = ball.name;
        // dNewtonDatas0[0] is the spring's start stiffness, here 25.
        spring.dNewtonDatas0[0] = 25;
        var force = (Object.Instantiate(Resources.Load("_ForceByUser_S"), Vector3.zero, Quaternion.identity) as GameObject).GetComponent<_ForceByUser_S>().labObj;
        force.strDates[0] = ball.name;
        force.dNewtonVector0[1] = new Vector3(4, 0, 0);
        // the other bodies, each from the prefab that its script names
        string[] others = { "Video", "ArcY", "_GuiDaoYuanHu_S", "Model022_wall_0101 S", "32914", "30212", "30344", "Lab666", "_DingHuaLun_S", "实验物品/物_木块", "实验物品/物_滑块" };
        // Each prefab registers itself, so labObjs fills in order: ball 0, ground 1, spring 2,
        // force 3, then the others from index 4.
        foreach (string prefab in others)
            Object.Instantiate(Resources.Load(prefab), new Vector3(5, 5, 5), Quaternion.identity);
        // The last prefab registered is taken as the block for the two-ended spring.
        var block = Lab3D.labObjs[Lab3D.labObjs.Count - 1];
        // Index 4 is the first of the others, the two-ended spring of type 502, so both of its
        // ends are set by name.
        Lab3D.labObjs[4].strDates[0] = ball.name;   // the two-ended spring between the ball and a block
        Lab3D.labObjs[4].strDates[1] = block.name;
        Lab3D.currentSceneName = "Newton";
        Lab3D.labScene = new LabScene { name = "Newton", instruction = "", sType = "", desktopName = "", panelTopProperty = new LabScene.PanelProperty(), panelBottomProperty = new LabScene.PanelProperty() };
        LabSceneLayout.RunClean(1);
        string file = Path.Combine(Path.GetTempPath(), "mechanics_links_test.lab");
        run.SaveToFileKernel(file);

        run.ClearAll();
        NewtonCommon.Init();
        LabSceneLayout.RunClean(1);
        run.LoadFromFileKernel(file);
        LabSceneLayout.RunClean(1);

        // 4 + 11 = 15: everything comes back in the order it was saved, with the same prefab
        // names.
        Assert.Equal(4 + others.Length, Lab3D.labObjs.Count);
        for (int i = 0; i < others.Length; i++)
            Assert.Equal(others[i], Lab3D.labObjs[4 + i].prefabName);
        Assert.Equal(502, ((LabObjectNewton)Lab3D.labObjs[4]).iNewtonType);   // the two-ended spring
        Assert.Equal(new[] { ball.name, block.name }, Lab3D.labObjs[4].strDates);
        var loadedSpring = Lab3D.FindLabObjectByName(spring.name) as LabObjectNewton;
        Assert.Equal(501, loadedSpring.iNewtonType);   // its Awake took it for a spring
        Assert.NotNull(loadedSpring.gmeObj.GetComponent<_TanHuang_S>());
        Assert.Equal(ball.name, loadedSpring.strDates[0]);
        Assert.Equal(25, loadedSpring.dNewtonDatas0[0]);
        var loadedGround = Lab3D.FindLabObjectByName(ground.name) as LabObjectNewton;
        Assert.NotNull(loadedGround.gmeObj.GetComponent<_Ground_S>());
        Assert.Equal(0.3, loadedGround.dDFC0);
        var loadedForce = Lab3D.FindLabObjectByName(force.name) as LabObjectNewton;
        // Same, not just equal: the script on the loaded object holds the registered labObj
        // itself.
        Assert.Same(loadedForce, loadedForce.gmeObj.GetComponent<_ForceByUser_S>().labObj);
        Assert.Equal(new Vector3(4, 0, 0), loadedForce.dNewtonVector0[1]);
        Assert.Equal(ball.name, loadedForce.strDates[0]);
        Lab3D.isUnlocked = false;
    }

    [Fact]
    public void ChangedPauseIntervalTakesEffectOnTheNextRun()
    {
        RunNewton_S run = Lab();
        NewtonCommon.dPauseTime = 0.3;
        Ball(new Vector3(0, 10, 0));
        // 20 frames, more than the 15 steps it takes to reach 0.3, so the run pauses at 0.3.
        RunFor(run, 20);
        Assert.Equal(0.3, NewtonCommon.dNewtonTimeNow, 6);

        run.StopNewton();
        NewtonCommon.dPauseTime = 0.1;
        // Started again without a setup frame; the new 0.1 must be read at this start, after 5
        // steps.
        run.RunNewton();
        EngineLoop.Run(20);

        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.1, NewtonCommon.dNewtonTimeNow, 6);
    }

    [Fact]
    public void BallTakesTheVolumeOfItsSphere()
    {
        Lab();
        LabObjectNewton ball = Ball(Vector3.zero);
        // One frame lets the ball work out its volume; 0.25³ = 0.015625, giving about 0.06545.
        EngineLoop.Run(1);

        // radius 0.25: V = 4/3·π·0.25³ ≈ 0.0654
        Assert.Equal(4.0 / 3.0 * System.Math.PI * 0.015625, ball.dTiJi, 6);
    }

    [Fact]
    public void ThreeQuarterArcIsDrawnOverThreeQuarters()
    {
        Lab();
        // the arc prefab, named as a counterclockwise three-quarter arc before it wakes
        var holder = new GameObject("Holder");
        // The holder is inactive, so the arc prefab instantiated under it does not wake until it
        // has been renamed.
        holder.SetActive(false);
        var go = Object.Instantiate(Resources.Load("ArcY"), holder.transform) as GameObject;
        go.name = "ArcY逆时针3/4圆弧";
        holder.SetActive(true);
        EngineLoop.Run(1);

        var arc = go.GetComponent<_MovingObjectYH_S>();
        // The name gives a span of 270 degrees between its right and left angles.
        Assert.Equal(270, arc.labObj.dRightDeg0 - arc.labObj.dLeftDeg0);
        // One sub-arc cube is made per degree.
        Assert.Equal(270, arc.gmeSubArcCubes.Count);
    }

    [Fact]
    public void ProgramWritesTheBallsVariable()
    {
        Lab();
        LabObjectNewton ball = Ball(Vector3.zero);
        EngineLoop.Run(1);
        LabProgram.Init();
        // The variable name is built from the ball's showName followed by _x.
        ProgramTests.Editor(ball.showName + "_x=0\n", ball.showName + "_x = 2\n").OnButtonApplyClick();

        // runcx(0) returns 1 here.
        Assert.Equal(1, LabProgram.runcx(0));
        // stopped: the value becomes the start x, and the ball goes there
        Assert.Equal(2, ball.x0, 6);
        // The ball's transform moves as well, to 2.
        Assert.Equal(2f, ball.gmeObj.transform.position.x, 5);
    }

    [Fact]
    public void ProgramWritesTheSpringsStiffness()
    {
        Lab();
        var spring = (Object.Instantiate(Resources.Load("Fog"), Vector3.zero, Quaternion.identity) as GameObject).GetComponent<_TanHuang_S>().labObj;
        spring.showName = "Spring1";   // as named in its panel: a program name holds no space
        // One frame before the program is set up, after the showName change.
        EngineLoop.Run(1);
        LabProgram.Init();
        ProgramTests.Editor(spring.showName + "_k=0\n", spring.showName + "_k = 40\n").OnButtonApplyClick();

        // The program runs while the lab is stopped, so the value goes into dNewtonDatas0[0]
        // rather than a running value.
        Assert.Equal(1, LabProgram.runcx(0));
        // stopped: the value becomes the spring's start stiffness
        Assert.Equal(40, spring.dNewtonDatas0[0], 6);
    }

    [Fact]
    public void VelocityComponentAgainstItsAxisShowsReversed()
    {
        RunNewton_S run = Lab();
        LabObjectNewton ball = Ball(new Vector3(0, 10, 0));
        // Only the y component of velocity is shown, along +y.
        var vy = new LabObjectNewton.VectorNewton { strType = Lab3D.USER_VECTOR_VY_TYPE };
        ball.vectorNewtons.Add(vy);

        RunFor(run, 50);

        // vy = -10 m/s at dVectorVScale 0.1: the arrow along +y is -1 long, its head and a shaft of
        // -(1 - 0.2759) shown
        _NewtonVector_S arrow = vy.scripts[0];
        Assert.True(arrow.gmeArrow.activeSelf);
        // The head sits at -1 along local z, on the negative side of the axis.
        Assert.Equal(-1f, arrow.gmeArrow.transform.localPosition.z, 4);
        Assert.True(arrow.gmeLine.activeSelf);
        Assert.Equal(-0.7241f, arrow.gmeLine.transform.localScale.x, 3);
    }

    [Fact]
    public void GlobalSettingsRefuseAZeroGravitationalConstant()
    {
        RunNewton_S run = Lab();
        LabSceneLayout.MainCanvas("Canvas");
        new GameObject("Canvas_SYSTEM_UI_ENGLISH", typeof(Canvas_S));
        new GameObject("PanelProgram", typeof(Canvas_S));
        new GameObject("CanvasOUT", typeof(RectTransform));   // where the message box goes
        Lab3D.isUnlocked = true;
        LabSceneLayout.RunClean(1);
        run.SettingNewton();
        LabSceneLayout.RunClean(1);
        var panel = GameObject.Find("Blue3_Setting").GetComponent<_NewtonGlobalSetting_S>();

        panel.iFDPauseTime.text = "0.1";
        // A gravitational constant of 0 is the bad value; the valid pause time above is refused
        // with it.
        panel.iF_NT_G.text = "0";
        panel.OnButtnOKClick();

        // the error is shown and nothing is taken
        Assert.NotNull(GameObject.Find("MessageBox(Clone)"));
        // Neither value is taken: G keeps its default and the pause time is not 0.1.
        Assert.Equal(6.67e-11, NewtonCommon.dG);
        Assert.NotEqual(0.1, NewtonCommon.dPauseTime, 6);
        // Static flags are set back so that they do not carry into the next fact.
        Lab3D.isMouseCtrlButton = false;
        Lab3D.isUnlocked = false;
    }
}
