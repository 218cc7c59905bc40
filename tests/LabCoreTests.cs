/*
 * xUnit tests drive the lab's Unity scripts through a simulated engine loop. Each test resets
 * EngineLoop, clears the shared static registries in Lab3D (labObjs, propertySets, tranCtrls) and
 * any input flags it depends on, builds only the scene objects the script under test looks up,
 * advances frames with EngineLoop.Run, then asserts on the scene and on static state. Lab3D,
 * NewtonCommon, ShowLine and Input are static and outlive a test, so several tests also put values
 * back at their end. Helpers open a property panel on the object named by
 * Lab3D.lastSelectedGmeObjName, read its input rows, and build the rotate-handle scene that two
 * tests share.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LabCoreTests
{
    // A lab object with one double row that may be left empty, as the objects' scripts write it:
    // SetPropertyPanel fills Lab3D.propertySets, ApplyPropertyPanel takes the panel's values back.
    class PanelObject : MonoBehaviour
    {
        /// <summary>
        /// Created with the component so Awake can fill it in; the tests read and assert on this
        /// same instance.
        /// </summary>
        public LabObject labObj = new LabObject();

        void Awake()
        {
            // Awake registers the object in Lab3D.labObjs, which is where name lookups such as
            // FindLabObjectByName search.
            labObj.gmeObj = gameObject;
            labObj.name = gameObject.name;
            labObj.showName = "物体1";
            // Gives floatDates an entry at index 0, which both SetPropertyPanel and
            // ApplyPropertyPanel index without checking.
            labObj.floatDates.Add(1f);
            Lab3D.labObjs.Add(labObj);
        }

        public void SetPropertyPanel(bool isStrCannotEmpty)
        {
            // propertySets is static and shared, so it is cleared first; the panel then sees
            // exactly one row.
            Lab3D.propertySets.Clear();
            PropertySet ps = new PropertySet();
            ps.strType = Lab3D.strPropertyDefaultType_Double;
            ps.strName = "长度：";
            ps.dProperty = labObj.floatDates[0];
            // The tests pass false here, which makes this a row that may be left empty.
            ps.isStrCannotEmpty = isStrCannotEmpty;
            Lab3D.propertySets.Add(ps);
        }

        void ApplyPropertyPanel()
        {
            // Nothing else in this class writes floatDates[0] after Awake, so the 4f the panel
            // test asserts must arrive through this narrowing copy of dProperty.
            labObj.floatDates[0] = (float)Lab3D.propertySets[0].dProperty;
        }
    }

    // The common property panel, opened on the object named by Lab3D.lastSelectedGmeObjName.
    static _CommonPropertySetting_S OpenPanel()
    {
        // Builds the panel's object tree before the script is added: Content is a child of the
        // panel, and Title carries a Text.
        var panel = new GameObject("PanelSetting", typeof(RectTransform));
        var content = new GameObject("Content", typeof(RectTransform));
        var title = new GameObject("Title", typeof(RectTransform), typeof(Text));
        content.transform.SetParent(panel.transform);
        var cps = panel.AddComponent<_CommonPropertySetting_S>();
        // The script's fields are assigned before the one frame that EngineLoop.Run(1) runs, so
        // that frame finds them filled.
        cps.gmeContent = content;
        cps.gmeTextTitle = title;
        cps.gmeButtonInit = new GameObject("Init");
        cps.gmeButtonBL = new GameObject("BL");
        // After this frame the rows exist as children of gmeContent, in propertySets order, which
        // is the order Row indexes.
        EngineLoop.Run(1);
        return cps;
    }

    /// <summary>
    /// Takes the i-th child of the content, then the descendant named Sl_Input_Property inside it,
    /// and returns that descendant's InputField.
    /// </summary>
    static InputField Row(_CommonPropertySetting_S cps, int i) =>
        Lab3D.GetChildGameObjectByName(cps.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property").GetComponent<InputField>();

    [Fact]
    public void ObjectMadeByItsScriptIsRegisteredAndFoundByNameAndShowName()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        new GameObject("2539Gr9GOFEVIDcBuQm2wg==");   // the main camera, named by a hidden string
        // AddComponent runs the script's Awake, which must create labObj and register it without
        // any further call.
        var text = new GameObject("Text3D").AddComponent<_Lab3DTextObject_S>();

        LabObject labObj = text.labObj;
        Assert.Contains(labObj, Lab3D.labObjs);
        // Both lookups must return the registered instance itself, not an equal copy.
        Assert.Same(labObj, Lab3D.FindLabObjectByName(text.gameObject.name));
        Assert.Same(labObj, Lab3D.FindLabObjectByShowName(labObj.showName));
    }

    [Fact]
    public void PropertyPanelApplyReachesTheObject()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        // The circuit runner object exists before the source prefab is instantiated.
        new GameObject("CircuitRun").AddComponent<RunElectrics_S>();
        // The prefab is loaded from Resources under the electrics path, and its script is fetched
        // from the clone.
        var source = ((GameObject)Object.Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "/DianYuan_LiXiang"))).GetComponent<_DianYuan_LiXiang_S>();
        EngineLoop.Run(1);
        source.SendMessage("SetPropertyPanel");   // the rows: name, voltage, resistance, show flag
        // The panel opens on the object with this name.
        Lab3D.lastSelectedGmeObjName = source.labObj.name;
        var cps = OpenPanel();
        // Row 1 is the voltage row and shows 6 before any edit.
        Assert.Equal("6", Row(cps, 1).text);

        Row(cps, 0).text = "电源A";
        // The typed 9 reaches the source's first cell as -9, so the sign is flipped somewhere
        // between the panel and the cell.
        Row(cps, 1).text = "9";
        cps.OnButtonApplyClick();
        Assert.Equal("电源A", source.labObj.showName);
        Assert.Equal(-9f, source.cells[0].value);
    }

    [Fact]
    public void PropertyPanelReadsARowThatMayBeEmpty()
    {
        // The typed text was read only for rows that must not be empty.
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var obj = new GameObject("Box7").AddComponent<PanelObject>();
        // Passing false builds the one row as a row that may be left empty, which is the case this
        // test checks.
        obj.SetPropertyPanel(false);
        Lab3D.lastSelectedGmeObjName = "Box7";
        var cps = OpenPanel();
        // Row 0 is the only row, so the typed 4 must come back as floatDates[0] == 4f after apply.
        Row(cps, 0).text = "4";
        cps.OnButtonApplyClick();
        Assert.Equal(4f, obj.labObj.floatDates[0]);
    }

    [Fact]
    public void PropertyPanelStoresThePickedItemOfAPointsRow()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        new GameObject("Box8").AddComponent<PanelObject>();
        Lab3D.lastSelectedGmeObjName = "Box8";
        // The row is built by hand, so the shared list is cleared and this one PropertySet is
        // added.
        Lab3D.propertySets.Clear();
        // strProperty starts as "A", item 0 of the list below.
        var ps = new PropertySet { strType = Lab3D.strPropertyDefaultType_Dropdown_Points, strName = "点：", strProperty = "A" };
        ps.dropdownLists.AddRange(new[] { "A", "B" });
        Lab3D.propertySets.Add(ps);
        var cps = OpenPanel();
        // Choosing index 1 of the row's Dropdown picks "B" out of dropdownLists.
        Lab3D.GetChildGameObjectByName(cps.gmeContent.transform.GetChild(0).gameObject, "Sl_Dropdown_String").GetComponent<Dropdown>().value = 1;
        cps.OnButtonApplyClick();
        // Apply writes the picked item back into the same PropertySet instance the test holds.
        Assert.Equal("B", ps.strProperty);
    }

    [Fact]
    public void SavedLabObjectLoadsBackWithItsValues()
    {
        // columns is given as an empty list on every table this test builds, so Save, Load and
        // Copy never meet a null list.
        var saved = new LabObjectTable { name = "LabObjectTable3", showName = "表格3", prefabName = "Table", columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        saved.position0 = new Vector3(1, 2, 3);
        saved.limitPXType = LabObject.LimitType.NO;
        saved.floatDates.Add(0.5f);
        saved.strDates.Add("x");
        saved.textColor = new Color(0.1f, 0.2f, 0.3f, 1f);
        saved.linkedBys.Add(new Lab3D.LinkedBy { linkType = "t", linkNameSW = "n", linkByNameSW = "b", linkByGuid = "g" });
        saved.fWidth = 320;
        var record = new LabObjectTable.Column.RecordData { fData = 0.3f, strFormat = "0.##", isOn = true };
        saved.columns.Add(new LabObjectTable.Column { strShowName = "I", strShowDW = "A", strBLName = "I1", recordDatas = new System.Collections.Generic.List<LabObjectTable.Column.RecordData> { record } });

        var stream = new MemoryStream();
        // Saves into memory; Position is then rewound to 0 so Load reads from the first byte
        // written.
        saved.Save(new BinaryWriter(stream));
        stream.Position = 0;
        var loaded = new LabObjectTable { columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        loaded.Load(new BinaryReader(stream));
        // The lab-file loaders copy the loaded record onto the object its prefab just registered.
        var placed = new LabObjectTable { columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        // Copy moves the loaded fields onto a second, fresh object, which is what the asserts then
        // check.
        placed.Copy(loaded);

        // Load consumed every byte Save wrote, so both agree on how many fields there are and in
        // what order.
        Assert.Equal(stream.Length, stream.Position);
        Assert.Equal("LabObjectTable3", placed.name);
        Assert.Equal("表格3", placed.showName);
        // guid was never set by hand, so it comes from construction and must survive save, load
        // and copy unchanged.
        Assert.Equal(saved.guid, placed.guid);
        Assert.Equal(new Vector3(1, 2, 3), placed.position0);
        Assert.Equal(LabObject.LimitType.NO, placed.limitPXType);
        Assert.Equal(0.5f, placed.floatDates[0]);
        Assert.Equal("x", placed.strDates[0]);
        Assert.Equal(saved.textColor, placed.textColor);
        Assert.Equal("g", placed.linkedBys[0].linkByGuid);
        Assert.Equal(320, placed.fWidth);
        Assert.Equal(0.3f, Assert.Single(Assert.Single(placed.columns).recordDatas).fData);
    }

    [Fact]
    public void TwoObjectsLinkedToEachOtherAreFixedAndTheRefreshEnds()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var a = new LabObject { gmeObj = new GameObject("A") };
        var b = new LabObject { gmeObj = new GameObject("B") };
        // a links to b and b links to a, a cycle that a naive walk over linkedTos would follow
        // forever.
        a.linkedTos.Add(new Lab3D.LinkedTo { guid = b.guid });
        b.linkedTos.Add(new Lab3D.LinkedTo { guid = a.guid });
        Lab3D.labObjs.Add(a);
        Lab3D.labObjs.Add(b);

        // The test returning at all shows the walk stops; both objects must then be flagged as
        // updated.
        Lab3D.LateFixedPositionForLink(a);

        Assert.True(a.isUpdatedLinkTosPosition);
        Assert.True(b.isUpdatedLinkTosPosition);
    }

    // A desktop scene with an object and its rotate handles; the z handle's collider sits at x = 1.
    static (Camera, GameObject, GameObject) RotateHandleScene()
    {
        EngineLoop.Reset();
        // A desktop scene: no VR controller sets these (a VR test may have left them set).
        ShowLine.TriggerPressedThisFrame = ShowLine.TriggerReleasedThisFrame = false;
        // With the camera at z = -10 looking along +z, the origin, where Box1 stays, projects to
        // the middle of the screen.
        var cam = new GameObject("MainCamera", typeof(Camera)).GetComponent<Camera>();
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var obj = new GameObject("Box1");
        var gizmo = new GameObject("Gizmo1");
        // The handles' names are hidden strings: rings 43888..43936, colliders 43960 (x), 43988 (y), 44016 (z).
        foreach (var n in new[] { "43888", "43912", "43936" })
            new GameObject(n, typeof(MeshRenderer)).transform.SetParent(gizmo.transform);
        // Only the z handle gets a collider, so it is the one handle a click can hit; the rings
        // only carry MeshRenderers.
        var zHandle = new GameObject("44016", typeof(BoxCollider));
        zHandle.transform.SetParent(gizmo.transform);
        zHandle.transform.position = new Vector3(1, 0, 0);
        zHandle.transform.localScale = Vector3.one * 0.2f;
        // xuanZhuan and obj are set before the first frame, so that frame already sees the gizmo
        // and its target.
        var yiDong = gizmo.AddComponent<_YiDong_S>();
        yiDong.xuanZhuan = gizmo;
        yiDong.obj = obj;
        EngineLoop.Run(1);
        return (cam, obj, zHandle);
    }

    [Fact]
    public void RotateHandleTurnsTheObjectAsThePointerTurnsAroundIt()
    {
        var (cam, obj, zHandle) = RotateHandleScene();

        // Screen position of Box1's pivot, the point the pointer turns around.
        Vector3 centre = cam.WorldToScreenPoint(Vector3.zero);
        Input.mousePosition = cam.WorldToScreenPoint(zHandle.transform.position);
        // The press frame hits the z handle under the pointer and takes hold of it.
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        // The offset r to the right becomes the same r upward: the pointer goes from angle 0 to 90
        // degrees around the centre, so the object's z angle must end at 90.
        Input.mousePosition = centre + new Vector3(0, Input.mousePosition.x - centre.x, 0);   // a quarter turn anticlockwise
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(1);
        // Resets the static flag so later tests do not start with it still set.
        Lab3D.isMouseCtrlButton = false;

        // Compared to 2 decimal places.
        Assert.Equal(90f, obj.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void RotateHandleDraggedWithTheTriggerStopsTurningWhenTheTriggerIsReleased()
    {
        var (cam, obj, zHandle) = RotateHandleScene();

        // The VR controller's trigger takes the handle, turns it a quarter turn and lets go in that frame.
        Vector3 centre = cam.WorldToScreenPoint(Vector3.zero);
        // r is the pixel distance from the centre to the z handle along screen x.
        float r = cam.WorldToScreenPoint(zHandle.transform.position).x - centre.x;
        Input.mousePosition = centre + new Vector3(r, 0, 0);
        // The trigger flag stands in for the mouse button in this frame.
        ShowLine.TriggerPressedThisFrame = true;
        EngineLoop.Run(1);
        ShowLine.TriggerPressedThisFrame = false;
        // The move to (0, r) and the release come in the same frame, and the 90-degree turn from
        // that frame is still applied.
        Input.mousePosition = centre + new Vector3(0, r, 0);
        ShowLine.TriggerReleasedThisFrame = true;
        EngineLoop.Run(1);
        ShowLine.TriggerReleasedThisFrame = false;
        // The pointer goes on round; the object stays where it was let go.
        Input.mousePosition = centre + new Vector3(-r, 0, 0);
        EngineLoop.Run(1);
        Lab3D.isMouseCtrlButton = false;

        Assert.Equal(90f, obj.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void MovedObjectIsKeptInsideItsLimits()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        // A kinematic Rigidbody keeps physics from moving the object, so only the script changes
        // its position.
        var go = new GameObject("Model1", typeof(Rigidbody));
        go.GetComponent<Rigidbody>().isKinematic = true;
        var tc = go.AddComponent<_translatecontrol>();
        (tc.minx, tc.maxx, tc.maxy, tc.maxz) = (-2, 2, 1, 1);
        EngineLoop.Run(1);

        // x = 5 is clamped to maxx 2, y = 0.5 is within maxy 1 and kept, and z = -3 ends at 0, so
        // a lower z bound of 0 is in effect.
        go.transform.position = new Vector3(5, 0.5f, -3);
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(2, 0.5f, 0), go.transform.position);
        // The script also registered a lab object under the GameObject's name.
        Assert.Same(go, Lab3D.FindLabObjectByName("Model1").gmeObj);
    }

    [Fact]
    public void ObjectListSelectsARowAndDeletesItsObject()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        foreach (var n in new[] { "A", "B" })
            Lab3D.labObjs.Add(new LabObject { name = n, showName = "物体" + n, gmeObj = new GameObject(n) });
        var list = new GameObject("ObjectList").AddComponent<_PanelObjectList_S>();
        list.gmeContent = new GameObject("Content", typeof(RectTransform));
        // One frame builds one row per lab object, and the first row's object is shown as current.
        EngineLoop.Run(1);
        Assert.Equal(2, list.gmeContent.transform.childCount);
        Assert.Equal("物体A", list.strNowShowName);

        // Pressing the second row selects B.
        list.gmeContent.transform.GetChild(1).GetComponent<_Panel_Object_Line_S>().OnPointDown();
        // B's GameObject is taken before the delete, because the delete removes B from labObjs.
        var b = Lab3D.labObjs[1].gmeObj;
        list.DeleteObject();
        EngineLoop.Run(1);
        // Destroyed Unity objects compare as false, so this checks the GameObject was destroyed.
        Assert.False(b);
        Assert.Equal("A", Assert.Single(Lab3D.labObjs).name);
        // The remaining row is rebuilt with A's show name.
        Assert.Equal("物体A", list.gmeContent.transform.GetChild(0).GetComponentInChildren<Text>().text);
        Assert.Equal(1, list.gmeContent.transform.childCount);

        // Edit with the selection cleared opens nothing.
        list.SelectNull();
        list.EditObject();
        Assert.True(list);
    }

    [Fact]
    public void PopMenuDeleteRemovesTheSelectedObjectAndItsHandle()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        // tranCtrls is cleared so the single handle registered during the next frame is the only
        // one.
        Lab3D.tranCtrls.Clear();
        Lab3D.isShowingDialog = false;
        var box = new GameObject("Box1", typeof(TCControler));
        // The menu starts out showing, so the test can check that the delete closes it.
        var labObj = new LabObject { name = "Box1", showName = "物体1", gmeObj = box, labMenu = new LabMenu { isShowing = true } };
        Lab3D.labObjs.Add(labObj);
        // This GameObject starts active; the last assert expects the delete to hide it.
        var popMenu = new GameObject("_PanelPopMenu");
        new GameObject("PanelButtonGroup", typeof(Camera)).AddComponent<CameraMain_S>().gmePanelPopMenu_VR = new GameObject("PopMenuVR");
        var delete = new GameObject("删除").AddComponent<PanelButtonDelete_S>();
        // The first frame registers Box1's handle in tranCtrls, as the next assert checks.
        EngineLoop.Run(1);
        Assert.NotNull(Lab3D.FindTCByGameObject(box));

        Lab3D.lastSelectedGmeObjName = "Box1";
        // The delete acts on lastSelectedGmeObjName: it removes the lab object and its handle,
        // destroys the box and closes both menus.
        delete.OnButtonDeleteDown();
        Assert.Empty(Lab3D.labObjs);
        Assert.Empty(Lab3D.tranCtrls);
        Assert.False(box);
        Assert.False(labObj.labMenu.isShowing);
        Assert.False(popMenu.activeSelf);
    }

    [Fact]
    public void ColourSettingReturnsTheChosenColourToItsImage()
    {
        EngineLoop.Reset();
        // The colour setting panel is created under this Canvas, which is where the test looks for
        // it.
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        var row = new GameObject("Sl_Color").AddComponent<_CommonPropertySetting_Color>();
        var image = new GameObject("Image_Color", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        image.transform.SetParent(row.transform);
        // Starting from white, the setting must open with its G slider at 1.
        image.color = Color.white;

        row.OnImageColorDown();
        EngineLoop.Run(1);
        var setting = canvas.GetComponentInChildren<_ColorSetting_S>();
        Assert.Equal(1f, setting.sliderG.value);
        // The colour this button picks must come back to the image as (1, 0, 0).
        setting.OnColorButton2_4Click();
        setting.OnButtonOkClick();
        EngineLoop.Run(1);
        Assert.Equal(new Color(1, 0, 0), image.color);
        // After OK and one frame, the setting panel has been destroyed.
        Assert.False(setting);
    }

    [Fact]
    public void TimeScaleSettingRescalesRunningBodiesAndRefusesANonPositiveScale()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        new GameObject("CanvasOUT", typeof(RectTransform));
        new GameObject("-Panel").AddComponent<Canvas_S>();
        (NewtonCommon.dScale, NewtonCommon.dTimeScale, Lab3D.iPlayStation) = (2, 1, 1);
        var ball = new LabObjectNewton { name = "_MovingObject1", gmeObj = new GameObject("_MovingObject1", typeof(Rigidbody)), vx = 6 };
        Lab3D.labObjs.Add(ball);
        var panel = new GameObject("TimeScale").AddComponent<_TimeScaleSetting_S>();
        panel.InputFieldTimeScale = new GameObject("Field", typeof(RectTransform), typeof(InputField)).GetComponent<InputField>();
        EngineLoop.Run(1);
        // After one frame the field shows the current time scale.
        Assert.Equal("1", panel.InputFieldTimeScale.text);

        // A scale of -1 is refused, and dTimeScale stays at 1.
        panel.InputFieldTimeScale.text = "-1";
        panel.OnButtonOKClick();
        Assert.Equal(1, NewtonCommon.dTimeScale);
        panel.InputFieldTimeScale.text = "3";
        panel.OnButtonOKClick();
        // iPlayStation is set back to 0 right away so no later test starts in the playing state.
        Lab3D.iPlayStation = 0;
        Assert.Equal(4.5, NewtonCommon.dFDTime_TS);
        // With vx 6, the ball's Rigidbody velocity ends at 9 along x.
        Assert.Equal(9f, ball.gmeObj.GetComponent<Rigidbody>().velocity.x, 4);
        EngineLoop.Run(1);
        // The panel is destroyed in the frame after OK.
        Assert.False(panel);
        (NewtonCommon.dScale, NewtonCommon.dTimeScale, NewtonCommon.dFDTime_TS, NewtonCommon.d_dScale_dTimeScale) = (1, 1, 1, 1);
    }

    [Fact]
    public void ClickOnALabObjectSelectsIt()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        // The scene's camera values are given here for the camera script to read.
        Lab3D.labScene = new LabScene { initCameraPosition1 = new Vector3(0, 0, -10), initfieldOfView1 = 60, near1 = 0.3f, far1 = 1000 };
        new GameObject("ShowText");
        var cam = new GameObject("CameraMain", typeof(Camera));
        cam.tag = "MainCamera";
        cam.AddComponent<CameraMain_S>();
        // Box7 has a collider for the click to hit and is registered as a lab object under the
        // same name.
        var box = new GameObject("Box7", typeof(BoxCollider)) { tag = "UI" };
        Lab3D.labObjs.Add(new LabObject { name = "Box7", gmeObj = box });
        Lab3D.UpdatePlayerAndPlayerControl();
        (Lab3D.isUnlocked, Lab3D.isFreeze, Lab3D.lastSelectedGmeObjName) = (true, false, "");
        EngineLoop.Run(1);

        // The pointer is over the centre of the box; the press and the release each take their own
        // frame.
        Input.mousePosition = cam.GetComponent<Camera>().WorldToScreenPoint(box.transform.position);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(1);
        Assert.Equal("Box7", Lab3D.lastSelectedGmeObjName);
        Assert.True(Lab3D.isMouseSelected);
        // The selected object is moved to the layer named Selected.
        Assert.Equal(LayerMask.NameToLayer("Selected"), box.layer);
    }

    [Fact]
    public void RightClickOnA2DButtonShowsItsMenuAndItsDeleteEntryDeletesIt()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        Lab3D.isShowingDialog = false;
        // Font holder objects exist under these names before the button prefab is created.
        foreach (string font in new[] { "Arial", "simhei", "simkai" })
            new GameObject(font, typeof(Text));
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        var cameraMain = new GameObject("_CameraMain", typeof(Camera)).AddComponent<CameraMain_S>();
        var popMenu = new GameObject("_PanelPopMenu", typeof(RectTransform)).AddComponent<_PanelPopMenu_S>();
        // The pop menu sits under the Canvas, and the camera script's gmePanelPopMenu points to
        // it.
        popMenu.transform.SetParent(canvas.transform);
        cameraMain.gmePanelPopMenu = popMenu.gameObject;
        new GameObject("PanelButtonGroup", typeof(Camera)).AddComponent<CameraMain_S>().gmePanelPopMenu_VR = new GameObject("PopMenuVR");
        var button = (GameObject)Object.Instantiate(Resources.Load("Panel2DButtonObject"));
        EngineLoop.Run(1);

        var script = button.GetComponent<_Panel2DButtonObject_S>();
        // mouseState is 2 between down and up, and iShowModalLevel is 0; both are set back
        // afterwards.
        script.OnMouseDown();
        (Lab3D.mouseState, Lab3D.iShowModalLevel) = (2, 0);
        script.OnMouseUp();
        Lab3D.mouseState = 0;
        EngineLoop.Run(1);
        // The menu gets two instantiated entries, properties then delete, hence the "(Clone)"
        // suffix on each.
        Assert.Equal(new[] { "属性(Clone)", "删除(Clone)" }, new[] { popMenu.transform.GetChild(0).name, popMenu.transform.GetChild(1).name });
        // The menu is sized to 200 by 60 for these two entries.
        Assert.Equal(new Vector2(200, 60), popMenu.GetComponent<RectTransform>().sizeDelta);

        // Clicking the second entry, delete, must destroy the button, empty labObjs and hide the
        // menu.
        popMenu.transform.GetChild(1).GetComponent<Button>().onClick.Invoke();
        EngineLoop.Run(1);
        Assert.False(button);
        Assert.Empty(Lab3D.labObjs);
        Assert.False(popMenu.gameObject.activeSelf);
    }

    [Fact]
    public void DeviceBoxTabShowsTheButtonsOfItsPanelInARow()
    {
        EngineLoop.Reset();
        var box = new GameObject("panelQJX", typeof(RectTransform));
        var strip = new GameObject("Panel_QJXButtons", typeof(RectTransform));
        strip.transform.SetParent(box.transform);
        // The strip is 1000 wide, so its left edge is at x = -500 relative to its centre.
        strip.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 100);
        new GameObject("Scrollbar_QJX", typeof(RectTransform), typeof(Scrollbar)).transform.SetParent(box.transform);
        foreach (string tab in new[] { "Button_ElecDianYuan", "Button_ElecDianZu", "Button_ElecDianJian" })
            new GameObject(tab, typeof(RectTransform), typeof(Button)).transform.SetParent(box.transform);
        var qjx = box.AddComponent<_PanelQiJianXiang_S>();
        // Holds one scroll value for each of the three tab buttons.
        qjx.scrollCurrentValueQJX = new float[3];
        var holder = new GameObject("Run");
        // The holder is inactive, so adding RunNewton_S does not run its Awake; only the private
        // loader, called by reflection, runs.
        holder.SetActive(false);
        var run = holder.AddComponent<RunNewton_S>();
        typeof(RunNewton_S).GetMethod("LoadNewtonQJX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(run, null);
        EngineLoop.Run(1);

        qjx.OnButton_MovingObject();
        // The Newton tab fills the strip with six buttons.
        Assert.Equal(6, strip.transform.childCount);
        var first = strip.transform.GetChild(0);
        Assert.StartsWith("NewtonElectricBtn01", first.name);
        // Each button is 100 wide with a 20 gap before it, so the centre of button i is at -500 +
        // (i+1)*20 + i*100 + 50; for i = 0 that is -430 and for i = 2 it is -190, both at y = 53.
        Assert.Equal(new Vector2(-500 + 20 + 50, 53), first.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Vector2(-500 + 3 * 20 + 2 * 100 + 50, 53), strip.transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition);
        Assert.False(first.Find("Image_Empty").GetComponent<Image>().enabled);
        Assert.True(strip.transform.GetChild(3).Find("Image_Empty").GetComponent<Image>().enabled);   // NewtonElectricBtn04 is a divider
        // Clears the buttons the loader added to the static labQJX.
        Lab3D.labQJX.buttons.Clear();
    }

    [Fact]
    public void APressOnAPanelInAFrameWithoutAPhysicsStepIsAPanelClick()
    {
        EngineLoop.Reset();
        // One physics step every other frame: frame 2 has one, frame 3 has none.
        Time.fixedDeltaTime = 0.04f;
        Lab3D.isMouseCtrlButton = Lab3D.isReSized = false;
        var panel = new GameObject("Panel", typeof(RectTransform)).AddComponent<_PanelShow_S_090>();
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 300);
        // A 400 by 300 panel centred at (640, 400) covers x 440 to 840 and y 250 to 550, so (700,
        // 450) lands on it.
        panel.transform.position = new Vector3(640, 400, 0);
        // Two frames come first, so the press falls in frame 3, the frame with no physics step.
        EngineLoop.Run(2);

        Input.mousePosition = new Vector3(700, 450, 0);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        // The press is taken as a click on the panel.
        Assert.True(Lab3D.isMouseCtrlButton);
    }
}
