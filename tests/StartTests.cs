/*
 * Runs the program's start-up on the engine loop and checks two things: an expired trial stops at
 * a message box without loading a lab, and a new main canvas opens with its hint labels and a
 * working display-mode button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's loop and the program's statics are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void ExpiredTrialShowsTheMessageBoxAndLoadsNoLab()
    {
        EngineLoop.Reset();
        Host.BuildFirstScene();
        EngineLoop.Run(3);

        GameObject box = GameObject.Find("CanvasOUT/MessageBoxQTX");
        Assert.NotNull(box);
        var messageBox = box.GetComponent<_MessageBox_S>();
        Assert.Equal("体验版已到期", messageBox.gmeTitle.GetComponent<Text>().text);
        Assert.Equal("请购买完整版", messageBox.gmeMessage.GetComponent<Text>().text);
        // The active scene keeps its first name, so no lab scene was loaded.
        Assert.Equal("BeforeStart", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainCanvasStartsWithItsHintsAndItsDisplayButtonOpensTheModes()
    {
        EngineLoop.Reset();
        // The mouse state is a shared static, so it is set to a known value before the canvas is
        // built.
        Lab3D.mouseState = 0;
        var canvas = LabSceneLayout.MainCanvas("Canvas_Main");
        LabSceneLayout.RunClean(1);

        Assert.True(canvas.isModuleOpened);
        Assert.Equal("ButtonHome", canvas.gmeHintHome.GetComponentInChildren<Text>(true).text);
        Assert.Equal("ButtonShowModelVR", canvas.gmeHintVR.GetComponentInChildren<Text>(true).text);
        canvas.OnShowModelSettingClick();
        Assert.True(canvas.gmePanelShowModels.activeSelf);
        Assert.Equal("Canvas_Main", canvas.name);
    }
}
