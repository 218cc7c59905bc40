using System.Collections;

/// <summary>
/// The download step that ReadMessage and CheckKey start: fetches the lab data from the
/// configured address, keeps it in SyData for the lab to load, then enters the scene.
/// </summary>
public partial class WebGL_Mgr
{
    IEnumerator Ct_HttpDownload()
    {
        UI_StartDownloading();
        byte[] data = null;
        string ret = string.Empty;

        yield return StartCoroutine(httpTool.GetWebFile_Bytes(config.url_Download, (byte[] bytes, string s) => { data = bytes; ret = s; }));

        if (ret == "false")
        {
            LogError(config.url_Download);
            UI_ShowMessage(ret);
            yield break;
        }

        SyData = data;
        EnterScene();
        Evt_LoadLabData?.Invoke();
    }
}
