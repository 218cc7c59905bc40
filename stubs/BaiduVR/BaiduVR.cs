// Stand-in for the Baidu VR player SDK ("VRX"): the singletons, the platform socket client, the pause
// state machine with its pause canvas and screen dimming, and the scene switch, as the lab's scripts call
// them. There is no VR player platform: nothing connects, and a test or host sets the pause status.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// One plain instance of T.
public class Singleton<T> where T : new()
{
    static T _instance;
    public static T Instance { get { if (_instance == null) _instance = new T(); return _instance; } }
}

// The scene's T, or a new one on its own object; kept once found.
public class Singleton2<T> where T : MonoBehaviour
{
    static T _instance;
    public static bool IsInstanceValid { get { return _instance != null; } }
    public static T Instance
    {
        get
        {
            if (_instance == null) _instance = Object.FindObjectOfType<T>();
            if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
}

// The SDK's root component.
public class VRX : MonoBehaviour
{
}

public enum VRXNotify { VRXNOTIFY_PLAY, VRXNOTIFY_PAUSE, VRXNOTIFY_ERROR_DURING_PLAYING }

public class VRXTarget
{
    public string sceneName;
}

public enum SolveStartPlayerResult { Failed, Successed, Ignored, Blocked }

// Reports the player status to the platform; there is none, so a report is only logged.
public class SocketClientSingleton
{
    public void reportStatus(string json) { Debug.Log(json); }
}

// The canvas that shows the pause text.
public class PauseCanvas : MonoBehaviour
{
    public Text text;
    public void SetText(string s) { if (text != null) text.text = s; }
    public void Show() { gameObject.SetActive(true); }
    public void Hide() { gameObject.SetActive(false); }
}

public class SceneSwitch : MonoBehaviour
{
    public string GetCurSceneName() { return SceneManager.GetActiveScene().name; }
}

// The player's pause state: Playing, Pause (the user paused) or Lock (the platform stopped the lesson).
// Leaving Playing calls OnStatusUpToPause, coming back calls OnStatusDownFromPause, then the new state's Enter.
public abstract class IVRXPause : MonoBehaviour
{
    public enum PauseStatus { Playing, Pause, Lock }

    protected PauseStatus _lastStatus = PauseStatus.Playing;
    PauseStatus _status = PauseStatus.Playing;

    protected bool mPaused { get { return _status != PauseStatus.Playing; } }

    public PauseStatus Status
    {
        get { return _status; }
        set
        {
            if (value == _status) return;
            _lastStatus = _status;
            _status = value;
            if (_lastStatus == PauseStatus.Playing) OnStatusUpToPause();
            else if (value == PauseStatus.Playing) OnStatusDownFromPause();
            if (value == PauseStatus.Playing) OnPlayingEnter();
            else if (value == PauseStatus.Pause) OnPauseEnter();
            else OnLockEnter();
        }
    }

    protected bool TryLock() { if (_status == PauseStatus.Lock) return false; Status = PauseStatus.Lock; return true; }
    protected bool TryUnlock() { if (_status != PauseStatus.Lock) return false; Status = PauseStatus.Playing; return true; }

    protected virtual void OnPlayingEnter() { }
    protected virtual void OnPauseEnter() { }
    protected virtual void OnLockEnter() { }
    protected virtual void OnStatusUpToPause() { }
    protected virtual void OnStatusDownFromPause() { }
    public virtual SolveStartPlayerResult OnStartPlay(VRXTarget target) { return SolveStartPlayerResult.Ignored; }
}

namespace Baidu.VR
{
    // The platform client of a lesson.
    public class SocketClient : MonoBehaviour
    {
        public bool debug;
        public string lessonName;
        public virtual bool IsDebug() { return debug; }
        public virtual void destroyCurrentProcess() { }
        public virtual string getPackageName() { return Application.productName; }
    }

    // Dims the screen: 1 is full brightness.
    public class Brightness : MonoBehaviour
    {
        public static float Current = 1f;

        public class Controller
        {
            public Controller(float brightness) { Show(brightness); }
            public void Show(float brightness) { Current = brightness; }
            public void Hide() { Current = 1f; }
        }
    }
}
