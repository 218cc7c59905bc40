/*
 * Pauses the game while this component is enabled. Enabling dims through a Brightness.Controller,
 * sets Time.timeScale to 0 and shows the shared PauseCanvas with Text. Disabling reverses each
 * step and restores the earlier time scale. One frame after Start, it sends a status-2 JSON report
 * for one particular lesson name.
 */
using UnityEngine;
using System.Collections;
using Baidu.VR;
using LitJson;

namespace Baidu.VR
{
    public class PauseOnEnable : MonoBehaviour
    {
        public float Brightness;
        public string Text;

        protected Brightness.Controller brightnessCtrl;
        private float previousTimeScale = 1.0f;

        void Start()
        {
            StartCoroutine(DelayReport());
        }
        void OnEnable()
        {
            // OnDisable hides and clears the controller, so after a disable the next enable builds
            // a new one.
            if (brightnessCtrl == null)
                brightnessCtrl = new Brightness.Controller(Brightness);
            else
                brightnessCtrl.Show(Brightness);
            // Saved before zeroing so OnDisable restores the prior scale; for example, 0.5 comes
            // back as 0.5 rather than 1.
            previousTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
            Singleton2<PauseCanvas>.Instance.SetText(Text);
            Singleton2<PauseCanvas>.Instance.Show();
        }
        void OnDisable()
        {
            if (brightnessCtrl != null)
            {
                brightnessCtrl.Hide();
                brightnessCtrl = null;
            }
            Time.timeScale = previousTimeScale;
            if (Singleton2<PauseCanvas>.IsInstanceValid)
            {
                Singleton2<PauseCanvas>.Instance.Hide();
            }
        }
        IEnumerator DelayReport() {
            // yield null still resumes on the next frame at timeScale 0, so the report is sent
            // even while paused.
            yield return null;
            if (Singleton2<SocketClient>.Instance.lessonName == "mosheng") {
                Report(2);
            }

        }

        private void Report(int status)
        {
            JsonData jd = new JsonData();
            string json;
            jd["KEY_PLACEHOLDER"] = "VALUE_PLACEHOLDER";
            jd["sid"] = Singleton2<SocketClient>.Instance.lessonName;
            jd["scene"] = Singleton2<SceneSwitch>.Instance.GetCurSceneName();
            jd["status"] = status;

            json = jd.ToJson();
            Singleton<SocketClientSingleton>.Instance.reportStatus(json);
        }
    }
}
