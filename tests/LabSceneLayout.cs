using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What a lab scene gives its main canvas, and frames that fail a test when the engine logs an exception.
static class LabSceneLayout
{
    // The main canvas under the name its scene gives it: each hint box with its Text, the logo and the
    // display modes panel, so that its Start runs through.
    public static _CanvasMain_S MainCanvas(string name)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        var canvas = go.AddComponent<_CanvasMain_S>();
        foreach (var f in typeof(_CanvasMain_S).GetFields())
            if (f.Name.StartsWith("gmeHint"))
            {
                var hint = new GameObject(f.Name, typeof(RectTransform));
                hint.transform.SetParent(go.transform);
                new GameObject("Text", typeof(Text)).transform.SetParent(hint.transform);
                f.SetValue(canvas, hint);
            }
        canvas.gmeImageLogoDemo = new GameObject("Logo", typeof(RectTransform));
        canvas.gmeImageLogoDemo.transform.SetParent(go.transform);
        new GameObject("gmePanelShowModels", typeof(RectTransform)).transform.SetParent(go.transform);
        go.SetActive(true);
        return canvas;
    }

    // Runs frames; the engine logs each exception of a callback as "Exception: ..." on the error stream.
    public static void RunClean(int frames)
    {
        var log = new System.IO.StringWriter(); var err = System.Console.Error;
        System.Console.SetError(log);
        try { EngineLoop.Run(frames); } finally { System.Console.SetError(err); }
        Assert.False(log.ToString().Contains("Exception:"), log.ToString());
    }
}
