using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;
using Xunit;

public class Vr3dTests
{
    // A VR controller as the VR rig holds it: the hand model (pointing +z from the origin), the ray origin,
    // the arc's parent, and the SteamVR actions that a test presses.
    static JD_VR_Ctr Controller()
    {
        // ShowLine, Lab3D and CameraMain_S keep state in statics that outlive a test, so the pick,
        // ray and selection fields are cleared before each controller test.
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.lastSelectedGmeObjName = string.Empty;
        ShowLine.UseObj = ShowLine.lastUseObj = ShowLine.ObjInHandforTrigger = ShowLine.HitParnet = null;
        ShowLine.IsCreating = ShowLine.Droping = ShowLine.IsResUse = ShowLine.isTriggerPressed = false;
        ShowLine.SoftState = ShowLine.TriggerByVR = 0;
        CameraMain_S.IsChange = true;

        var rig = new GameObject("Controller");
        // In Unity a component added to an inactive object gets no start-up calls until
        // activation, so the controller's start-up runs only after the hand, ray origin and
        // actions are assigned.
        rig.SetActive(false);
        var ctr = rig.AddComponent<JD_VR_Ctr>();
        ctr.HandModel = new GameObject("Hand");
        ctr.RayOrigin = ctr.HandModel;
        ctr.Line_Parent = new GameObject("Line_Parent");
        ctr.uiInteractAction = new SteamVR_Action_Boolean();
        ctr.hapticAction = new SteamVR_Action_Boolean();
        ctr.touch = new SteamVR_Action_Boolean();
        ctr.menu = new SteamVR_Action_Boolean();
        ctr.touchPos = new SteamVR_Action_Vector2();
        ctr.handType = SteamVR_Input_Sources.RightHand;
        rig.SetActive(true);
        EngineLoop.Run(1);
        return ctr;
    }

    static GameObject LabBox(Vector3 at)
    {
        // The box gets a collider for the ray to hit and an entry in Lab3D.labObjs, the list of
        // lab objects the ray is expected to pick.
        var box = new GameObject("Box1", typeof(BoxCollider));
        box.transform.position = at;
        Lab3D.labObjs.Add(new LabObject { gmeObj = box, name = box.name });
        return box;
    }

    [Fact]
    public void ControllerRayPicksALabObjectAndDragsIt()
    {
        var ctr = Controller();
        var box = LabBox(new Vector3(0, 0, 2));
        EngineLoop.Run(1);

        // Holding the interact action for a frame casts the ray along +z from the hand at the
        // origin; it meets the box two units ahead, which becomes ShowLine.UseObj with UsedByRay
        // set.
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, true);
        EngineLoop.Run(1);
        Assert.Same(box, ShowLine.UseObj);
        Assert.True(ShowLine.UsedByRay);

        EngineLoop.Run(1);
        // The hand moves 0.5 along x while held; on release the box keeps its offset from the
        // hand, going from (0,0,2) to (0.5,0,2), is unparented and becomes the last selected
        // object.
        ctr.HandModel.transform.position = new Vector3(0.5f, 0, 0);
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, false);
        EngineLoop.Run(1);
        Assert.Null(ShowLine.UseObj);
        Assert.Null(box.transform.parent);
        Assert.Equal(new Vector3(0.5f, 0, 2), box.transform.position);
        Assert.Equal("Box1", Lab3D.lastSelectedGmeObjName);
    }

    [Fact]
    public void RayHittingNothingPicksNothingAndReachesSixUnits()
    {
        var ctr = Controller();
        EngineLoop.Run(1);

        // With nothing in front, the press picks nothing and the line's end is drawn at full
        // reach: six units along +z from the origin, (0,0,6).
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, true);
        EngineLoop.Run(1);
        Assert.Null(ShowLine.UseObj);
        Assert.Null(ShowLine.ObjInHandforRay);
        Assert.Equal(new Vector3(0, 0, 6), ctr.GetComponent<LineRenderer>().GetPosition(1));
    }

    [Fact]
    public void WithoutAHandModelTheControllerStillGetsAnObject()
    {
        EngineLoop.Reset();
        ShowLine.VRcontroller_obj = null;
        // With no hand model or actions on an active object, start-up runs at once and must still
        // create the object named by VRcontroller_name.
        new GameObject("Controller").AddComponent<JD_VR_Ctr>();
        Assert.NotNull(ShowLine.VRcontroller_obj);
        Assert.Equal(ShowLine.VRcontroller_name, ShowLine.VRcontroller_obj.name);
    }

    [Fact]
    public void RightMouseDragOrbitsTheCameraAroundTheTarget()
    {
        EngineLoop.Reset();
        var orbit = new GameObject("Camera").AddComponent<MouseOrbitC>();
        orbit.transform.position = new Vector3(0, 0, -10);
        orbit.target = new GameObject("Target").transform;
        EngineLoop.Run(1);

        // The camera starts ten units behind the target at the origin; the right button with the x
        // axis at 18 for one frame turns the yaw from 0 to 90 degrees, leaving the camera at
        // (-10,0,0), still ten units away.
        Input.SetMouseButton(1, true);
        Input.SetAxis(EncryptedStrings.Get(30058), 18f);   // the mouse's x axis, named by a hidden string
        EngineLoop.Run(1);
        Input.SetAxis(EncryptedStrings.Get(30058), 0f);
        Input.SetMouseButton(1, false);

        Assert.Equal(90f, orbit.transform.eulerAngles.y, 3);
        Assert.Equal(-10f, orbit.transform.position.x, 3);
        Assert.Equal(0f, orbit.transform.position.z, 3);
    }

    [Fact]
    public void MouseLookFollowsTheHeadsetEye()
    {
        EngineLoop.Reset();
        var look = new GameObject("Camera").AddComponent<MouseLook>();
        var eye = new GameObject("CenterEyeAnchor");
        eye.transform.rotation = Quaternion.Euler(10, 30, 0);
        // MouseLook is given no reference to the eye, so the test relies on the object's name;
        // after two frames the camera must match its pitch 10 and yaw 30.
        EngineLoop.Run(2);
        Assert.Equal(30f, look.transform.eulerAngles.y, 3);
        Assert.Equal(10f, look.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void VRKeyboardTypesIntoTheInputField()
    {
        EngineLoop.Reset();
        ShowLine.VR_Head = new GameObject("Head");
        var keyboard = new GameObject("Keyboard");
        var keys = new GameObject("Keys", typeof(VRKeyBoard_S));
        keys.transform.SetParent(keyboard.transform);
        var kb = keys.GetComponent<VRKeyBoard_S>();
        kb.input = new GameObject("Field", typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
        kb.TEXT = new GameObject("Shown", typeof(RectTransform), typeof(Text)).GetComponent<Text>();

        // Typing 4, 2 and 7 then one Backspace removes only the last character, leaving 42 in both
        // the input field and the shown text.
        kb.ClickKey("4");
        kb.ClickKey("2");
        kb.ClickKey("7");
        kb.Backspace();
        EngineLoop.Run(1);
        Assert.Equal("42", kb.input.text);
        Assert.Equal("42", kb.TEXT.text);
        Assert.True(keyboard.activeSelf);
    }

    [Fact]
    public void PausingShowsThePauseCanvasDimsAndStopsSound()
    {
        EngineLoop.Reset();
        var canvas = new GameObject("PauseCanvas").AddComponent<PauseCanvas_>();
        canvas.text = new GameObject("Text", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        var sound = new GameObject("Sound").AddComponent<AudioSource>();
        sound.clip = new AudioClip { samples = 441000 };
        sound.Play();
        var pause = new GameObject("Pause").AddComponent<VRXPauseBase>();
        pause.Text = "paused";
        pause.Brightness = 0.3f;

        // Setting Status to Pause acts with no frame run: the canvas shows Text, brightness drops
        // to 0.3, time stops and the sound stops playing.
        pause.Status = IVRXPause.PauseStatus.Pause;
        Assert.True(canvas.gameObject.activeSelf);
        Assert.Equal("paused", canvas.text.text);
        Assert.Equal(0.3f, Baidu.VR.Brightness.Current);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(sound.isPlaying);

        // Back to Playing undoes each step, and the same sound plays again without a new Play
        // call.
        pause.Status = IVRXPause.PauseStatus.Playing;
        Assert.False(canvas.gameObject.activeSelf);
        Assert.Equal(1f, Baidu.VR.Brightness.Current);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(sound.isPlaying);
    }
    [Fact]
    public void ThePlatformLocksAndUnlocksTheSceneThroughThePauseCanvas()
    {
        EngineLoop.Reset();
        var canvas = new GameObject("PauseCanvas").AddComponent<PauseCanvas_>();
        canvas.text = new GameObject("Text", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        var pause = new GameObject("Pause").AddComponent<VRXPauseBase>();
        pause.TextWhileStoped = "locked";

        // The scene name LockScene2 gives Ignored and the Lock status, showing TextWhileStoped and
        // stopping time.
        Assert.Equal(SolveStartPlayerResult.Ignored, pause.OnStartPlay(new VRXTarget { sceneName = "LockScene2" }));
        Assert.Equal(IVRXPause.PauseStatus.Lock, pause.Status);
        Assert.True(canvas.gameObject.activeSelf);
        Assert.Equal("locked", canvas.text.text);
        Assert.Equal(0f, Time.timeScale);

        // Another scene name gives Blocked and returns to Playing, hiding the canvas and
        // restarting time.
        Assert.Equal(SolveStartPlayerResult.Blocked, pause.OnStartPlay(new VRXTarget { sceneName = "phy_chu_026" }));
        Assert.Equal(IVRXPause.PauseStatus.Playing, pause.Status);
        Assert.False(canvas.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheTimeButtonOpensItsPanelAtTheScreenCentre()
    {
        EngineLoop.Reset();
        CameraMain_S.Is3D = CameraMain_S.IsVR = false;
        Lab3D.isMouseCtrlButton = false;
        var sun = new GameObject("Canvas_S (2023)_Button_Sun", typeof(RectTransform));
        // Nothing links the canvas to the time panel root but its name; the first child is placed
        // at (640,400,0), the centre the test expects, and scaled by 1.75/1.5, about 1.167.
        new GameObject("Canvas").AddComponent<Canvas_S>().OnButtonTimeClick();

        Assert.Equal(new Vector3(640, 400, 0), sun.transform.GetChild(0).position);
        Assert.Equal(Vector3.one * (1.75f / 1.5f), sun.transform.GetChild(0).localScale);
        Assert.True(Lab3D.isMouseCtrlButton);
    }

    [Fact]
    public void APanelWithoutAFollowCubeMakesOneOnItsTitle()
    {
        EngineLoop.Reset();
        // The controller builder sets IsChange, so clearing it here runs the other case.
        CameraMain_S.IsChange = false;
        var panel = new GameObject("Panel");
        panel.transform.position = new Vector3(1, 2, 3);
        var title = new GameObject("PanelTitle", typeof(RectTransform));
        // The 400 by 40 title, three levels under the panel, gives a follow cube of 1.4 by 0.14,
        // that is 0.0035 units per title unit on both axes.
        title.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 40);
        title.transform.SetParent(new GameObject("PanelRect").transform);
        title.transform.parent.SetParent(new GameObject("Canvas").transform);
        title.transform.parent.parent.SetParent(panel.transform);
        var ctrl = panel.AddComponent<TBVRMoveCtrl>();
        EngineLoop.Run(1);
        Assert.Equal(1.4f, ctrl.CubeFollow.transform.localScale.x, 4);
        Assert.Equal(0.14f, ctrl.CubeFollow.transform.localScale.y, 4);

        // A left click pressed for one frame and released the next leaves the cube's TCControler
        // at the panel's position (1,2,3).
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(1, 2, 3), ctrl.CubeFollow.GetComponent<TCControler>().localPosition);
    }

    [Fact]
    public void VRSwitchWithVRNotEnabledClosesThePanelAndKeepsTheModel()
    {
        EngineLoop.Reset();
        var main = LabSceneLayout.MainCanvas("Canvas");
        LabSceneLayout.RunClean(1);
        main.gmeHintVR.SetActive(true);
        main.gmePanelShowModels.SetActive(true);
        // With VR not enabled, the switch only closes the mode panel and VR hint and leaves
        // showModel unchanged.
        Lab3D.isVREnabled = false;
        Lab3D.showModel = "LeftRight";

        main.SetShowModel_VR();
        Assert.False(main.gmePanelShowModels.activeSelf);
        Assert.False(main.gmeHintVR.activeSelf);
        Assert.Equal("LeftRight", Lab3D.showModel);
    }

    [Fact]
    public void InVRAClickOnACanvasFieldOpensTheKeyboardOnIt()
    {
        EngineLoop.Reset();
        ShowLine.VR_Head = new GameObject("Head");
        ShowLine.VRKeyBoard = null;
        ShowLine.KeyBoard = new GameObject("KeyBoard").transform;
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        var field = new GameObject("Field", typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
        field.transform.SetParent(canvas.transform);
        field.text = "1";
        canvas.AddComponent<AddVRInput>();
        // Two frames let AddVRInput put an InputFieldMagnger on the field, which the test reads
        // back.
        EngineLoop.Run(2);

        // IsVR is a shared static, so it is set only around the click; the click takes the VR case
        // and builds the keyboard under ShowLine.KeyBoard.
        CameraMain_S.IsVR = true;
        field.GetComponent<InputFieldMagnger>().OnPointerClick(null);
        CameraMain_S.IsVR = false;
        var kb = ShowLine.VRKeyBoard.GetComponentInChildren<VRKeyBoard_S>();
        // The keyboard starts from the field's text 1, so typing 5 appends to give 15 in both
        // places.
        kb.ClickKey("5");
        Assert.Equal(ShowLine.KeyBoard, ShowLine.VRKeyBoard.transform.parent);
        Assert.Equal("15", field.text);
        Assert.Equal("15", kb.TEXT.text);
    }

    [Fact]
    public void AfterAPlayControlledObjectTheNextGrabbedObjectFollowsTheHand()
    {
        var ctr = Controller();
        var player = LabBox(new Vector3(0, 0, 2));
        // A PlayControl link marks the first box as play-controlled before it is grabbed and
        // released.
        Lab3D.labObjs[0].linkedTos.Add(new Lab3D.LinkedTo { linkType = "PlayControl" });
        EngineLoop.Run(1);
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, true);
        EngineLoop.Run(1);
        Assert.Same(player, ShowLine.UseObj);
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, false);
        EngineLoop.Run(1);
        player.transform.position = new Vector3(5, 0, 2);   // out of the ray

        // A second box at the same spot is grabbed next; moving the hand 0.5 along x must still
        // carry it to (0.5,0,2).
        var box = new GameObject("Box2", typeof(BoxCollider));
        box.transform.position = new Vector3(0, 0, 2);
        Lab3D.labObjs.Add(new LabObject { gmeObj = box, name = box.name });
        EngineLoop.Run(1);
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, true);
        EngineLoop.Run(1);
        Assert.Same(box, ShowLine.UseObj);
        EngineLoop.Run(1);
        ctr.HandModel.transform.position = new Vector3(0.5f, 0, 0);
        ctr.uiInteractAction.SetState(SteamVR_Input_Sources.RightHand, false);
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(0.5f, 0, 2), box.transform.position);
    }

    [Fact]
    public void AfterATwoFingerRotationTheRightMouseStillOrbits()
    {
        EngineLoop.Reset();
        var orbit = new GameObject("Camera").AddComponent<MouseOrbitC>();
        orbit.transform.position = new Vector3(0, 0, -10);
        orbit.target = new GameObject("Target").transform;
        EngineLoop.Run(1);
        // A second finger that begins and then ends makes a two-finger gesture; clearing the
        // touches leaves only the mouse for the orbit check.
        Input.SetTouches(new Touch { phase = TouchPhase.Stationary }, new Touch { fingerId = 1, phase = TouchPhase.Began });
        EngineLoop.Run(1);
        Input.SetTouches(new Touch { phase = TouchPhase.Stationary }, new Touch { fingerId = 1, phase = TouchPhase.Ended });
        EngineLoop.Run(1);
        Input.SetTouches();

        Input.SetMouseButton(1, true);
        Input.SetAxis(EncryptedStrings.Get(30058), 18f);
        EngineLoop.Run(1);
        Input.SetAxis(EncryptedStrings.Get(30058), 0f);
        Input.SetMouseButton(1, false);

        Assert.Equal(90f, orbit.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void ThePauseObjectStopsTimeWhileShownAndStartsItAgainWhenHidden()
    {
        EngineLoop.Reset();
        var canvas = new GameObject("PauseCanvas").AddComponent<PauseCanvas_>();
        canvas.text = new GameObject("Text", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        // Adding PauseOnEnable to an active object pauses at once, before any frame: time scale 0
        // and the canvas shown; deactivating it undoes both.
        var pause = new GameObject("Pause").AddComponent<Baidu.VR.PauseOnEnable>();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(canvas.gameObject.activeSelf);

        pause.gameObject.SetActive(false);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(canvas.gameObject.activeSelf);
    }
}
