using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LabCoreTests
{
    // A lab object as the objects' scripts write it: SetPropertyPanel fills Lab3D.propertySets,
    // ApplyPropertyPanel takes the panel's values back.
    class PanelObject : MonoBehaviour
    {
        public LabObject labObj = new LabObject();

        void Awake()
        {
            labObj.gmeObj = gameObject;
            labObj.name = gameObject.name;
            labObj.showName = "物体1";
            labObj.floatDates.Add(1f);
            Lab3D.labObjs.Add(labObj);
        }

        public void SetPropertyPanel(bool isStrCannotEmpty)
        {
            Lab3D.propertySets.Clear();
            PropertySet ps = new PropertySet();
            ps.strType = Lab3D.strPropertyDefaultType_Double;
            ps.strName = "长度：";
            ps.dProperty = labObj.floatDates[0];
            ps.isStrCannotEmpty = isStrCannotEmpty;
            Lab3D.propertySets.Add(ps);
        }

        void ApplyPropertyPanel()
        {
            labObj.floatDates[0] = (float)Lab3D.propertySets[0].dProperty;
        }
    }

    static LabObject ApplyInPanel(bool isStrCannotEmpty, string typed)
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        var obj = new GameObject("Box7").AddComponent<PanelObject>();
        obj.SetPropertyPanel(isStrCannotEmpty);
        Lab3D.lastSelectedGmeObjName = "Box7";

        var panel = new GameObject("PanelSetting", typeof(RectTransform));
        var content = new GameObject("Content", typeof(RectTransform));
        var title = new GameObject("Title", typeof(RectTransform), typeof(Text));
        content.transform.SetParent(panel.transform);
        var cps = panel.AddComponent<_CommonPropertySetting_S>();
        cps.gmeContent = content;
        cps.gmeTextTitle = title;
        cps.gmeButtonInit = new GameObject("Init");
        cps.gmeButtonBL = new GameObject("BL");
        EngineLoop.Run(1);

        var input = Lab3D.GetChildGameObjectByName(content, "Sl_Input_Property").GetComponent<InputField>();
        Assert.Equal("1", input.text);
        input.text = typed;
        cps.OnButtonApplyClick();
        return obj.labObj;
    }

    [Fact]
    public void ObjectMadeByItsScriptIsRegisteredAndFoundByNameAndShowName()
    {
        EngineLoop.Reset();
        Lab3D.labObjs.Clear();
        new GameObject("2539Gr9GOFEVIDcBuQm2wg==");   // the main camera, named by a hidden string
        var text = new GameObject("Text3D").AddComponent<_Lab3DTextObject_S>();

        LabObject labObj = text.labObj;
        Assert.Contains(labObj, Lab3D.labObjs);
        Assert.Same(labObj, Lab3D.FindLabObjectByName(text.gameObject.name));
        Assert.Same(labObj, Lab3D.FindLabObjectByShowName(labObj.showName));
    }

    [Fact]
    public void PropertyPanelApplyReachesTheObject()
    {
        Assert.Equal(2.5f, ApplyInPanel(true, "2.5").floatDates[0]);
    }

    [Fact]
    public void PropertyPanelReadsARowThatMayBeEmpty()
    {
        // The typed text was read only for rows that must not be empty.
        Assert.Equal(4f, ApplyInPanel(false, "4").floatDates[0]);
    }

    [Fact]
    public void SavedLabObjectLoadsBackWithItsValues()
    {
        var saved = new LabObjectTable { name = "LabObjectTable3", showName = "表格3", prefabName = "Table", columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        saved.position0 = new Vector3(1, 2, 3);
        saved.limitPXType = LabObject.LimitType.NO;
        saved.floatDates.Add(0.5f);
        saved.strDates.Add("x");
        saved.textColor = new Color(0.1f, 0.2f, 0.3f, 1f);
        saved.linkedBys.Add(new Lab3D.LinkedBy { linkType = "t", linkNameSW = "n", linkByNameSW = "b", linkByGuid = "g" });
        saved.fWidth = 320;

        var stream = new MemoryStream();
        saved.Save(new BinaryWriter(stream));
        stream.Position = 0;
        var loaded = new LabObjectTable { columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        loaded.Load(new BinaryReader(stream));
        // The lab-file loaders copy the loaded record onto the object its prefab just registered.
        var placed = new LabObjectTable { columns = new System.Collections.Generic.List<LabObjectTable.Column>() };
        placed.Copy(loaded);

        Assert.Equal(stream.Length, stream.Position);
        Assert.Equal("LabObjectTable3", placed.name);
        Assert.Equal("表格3", placed.showName);
        Assert.Equal(saved.guid, placed.guid);
        Assert.Equal(new Vector3(1, 2, 3), placed.position0);
        Assert.Equal(LabObject.LimitType.NO, placed.limitPXType);
        Assert.Equal(0.5f, placed.floatDates[0]);
        Assert.Equal("x", placed.strDates[0]);
        Assert.Equal(saved.textColor, placed.textColor);
        Assert.Equal("g", placed.linkedBys[0].linkByGuid);
        Assert.Equal(320, placed.fWidth);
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
        Assert.Equal("1", panel.InputFieldTimeScale.text);

        panel.InputFieldTimeScale.text = "-1";
        panel.OnButtonOKClick();
        Assert.Equal(1, NewtonCommon.dTimeScale);
        panel.InputFieldTimeScale.text = "3";
        panel.OnButtonOKClick();
        Lab3D.iPlayStation = 0;
        Assert.Equal(4.5, NewtonCommon.dFDTime_TS);
        Assert.Equal(9f, ball.gmeObj.GetComponent<Rigidbody>().velocity.x, 4);
        EngineLoop.Run(1);
        Assert.False(panel);
        (NewtonCommon.dScale, NewtonCommon.dTimeScale, NewtonCommon.dFDTime_TS, NewtonCommon.d_dScale_dTimeScale) = (1, 1, 1, 1);
    }
}
