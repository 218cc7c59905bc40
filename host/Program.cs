// The start: plays the engine's part for the first scene. It makes the objects that BeforeStart's fields
// and lookups name, adds BeforeStart, passes its own command line on (BeforeStart reads a scene code from
// it), runs frames, and prints the texts that the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static GameObject BuildFirstScene()
    {
        SceneManager.SetStartScene("BeforeStart");
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(AudioListener)) { tag = "MainCamera" };

        var canvasMain = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster));
        var debugText = new GameObject("Text_StrDebug", typeof(RectTransform), typeof(Text));
        debugText.transform.SetParent(canvasMain.transform, false);
        var background = new GameObject("Panel_Background", typeof(RectTransform), typeof(Image));
        background.transform.SetParent(canvasMain.transform, false);

        var eventSystem = new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        var pico = new GameObject("Pico");
        pico.SetActive(false);

        var canvasOut = new GameObject("CanvasOUT", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster));
        ((RectTransform)canvasOut.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        new GameObject("Image_Top", typeof(RectTransform), typeof(Image)).transform.SetParent(canvasOut.transform, false);
        var canvasMessage = new GameObject("Canvas_Message", typeof(RectTransform), typeof(Canvas));
        new GameObject("Image_Background", typeof(RectTransform), typeof(Image), typeof(Button)).transform.SetParent(canvasMessage.transform, false);

        // The first scene's script sits on the camera, as in the engine's scene.
        camera.SetActive(false);
        var beforeStart = camera.AddComponent<BeforeStart>();
        beforeStart.eventSystem = eventSystem;
        beforeStart.pico = pico;
        beforeStart.canvasMain = canvasMain;
        beforeStart.text_StrDebug = debugText.GetComponent<Text>();
        beforeStart.panel_Background = background;
        camera.SetActive(true);
        return camera;
    }

    /// <summary>The texts that the screen shows: every active, non-empty Text, in scene order.</summary>
    public static string[] ScreenTexts()
    {
        return UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => t.text).ToArray();
    }

    public static int Main(string[] args)
    {
        BuildFirstScene();
        EngineLoop.Run(60);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        foreach (var text in ScreenTexts()) Console.WriteLine(text);
        return 0;
    }
}
