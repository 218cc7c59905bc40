/*
 * Pauses the scene by setting the time scale to zero, pausing every AudioSource that is playing
 * and remembering it, and dimming the view with optional text on a pause canvas. Leaving pause
 * restores the time scale, unpauses the remembered sources and clears the dimming and canvas.
 * Pause and lock entries differ in brightness, text and StopOrPause value. Entering pause, and
 * going from pause back to playing, each send a JSON status report through the socket client.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;

[System.Serializable]
public class VRXPauseBase : IVRXPause
{
	public float Brightness;
	public string Text;
	public string TextWhileStoped;
	string LockSceneName = "LockScene2";

	public int StopOrPause;

	bool _existLockScene		= false;
	bool _checkedLockScene		= false;

	bool ExistLockScene
	{
		get
		{
			if (!_checkedLockScene)
			{
				Scene scene			= SceneManager.GetSceneByName( LockSceneName);
				// Checked once and then cached: a scene counts as present when GetSceneByName
				// gives a scene with a name and a non-negative build index.
				_existLockScene		= null != scene.name && 0 <= scene.buildIndex;
				_checkedLockScene	= true;
			}
			return _existLockScene;
		}
	}

	protected	List< AudioSource> playingList = new List< AudioSource>();

	bool _pauseCanvasShowing	= false;
	bool PauseCanvasShowing
	{
		get
		{
			return _pauseCanvasShowing;
		}
		set
		{
			// Returning when nothing changes keeps Show or Hide from being called twice.
			if ( value == _pauseCanvasShowing) return;
			_pauseCanvasShowing	= value;
			if ( _pauseCanvasShowing) Singleton2< PauseCanvas>.Instance.Show();
			else if ( Singleton2< PauseCanvas>.IsInstanceValid) Singleton2< PauseCanvas>.Instance.Hide();
		}
	}

	protected	AudioSource[]	currAudios;
	void Update()
	{
		if ( Status == PauseStatus.Playing) return;
		// While not playing, sources in the captured array that have started again are paused and
		// added to the list, so resume unpauses them too.
		if ( null != currAudios)
		{
			if ( 0 >= currAudios.Length) return;
			foreach ( AudioSource source in currAudios)
			{
				if ( null == source) continue;

				if ( source.isPlaying)
				{
					source.Pause();
					playingList.Add( source);
				}
			}
		}
	}

	protected override void OnPlayingEnter()
	{
		if ( _lastStatus == PauseStatus.Pause) Report( 2);
	}

	protected override void OnPauseEnter()
	{
		SetBrightnessAndText( Brightness, Text);
		StopOrPause	= 0;
		Report( 4);
	}

	protected override void OnLockEnter()
	{
		SetBrightnessAndText( 0, TextWhileStoped);
		StopOrPause	= 1;
	}

	protected override void OnStatusUpToPause()
	{
		// Setting timeScale to 0 does not stop AudioSource playback, so playing sources are paused
		// by hand.
		Time.timeScale	= 0.0f;
		playingList.Clear();
		currAudios	= GameObject.FindObjectsOfType< AudioSource>();
		if ( 0 >= currAudios.Length) return;
		foreach ( AudioSource source in currAudios)
		{
			if ( source.isPlaying)
			{
				source.Pause();
				playingList.Add( source);
			}
		}
	}

	protected override void OnStatusDownFromPause()
	{
		Time.timeScale	= 1.0f;
		if ( null != playingList)
		{
			foreach ( AudioSource source in playingList)
			{
				if ( null != source) source.UnPause();
			}
			playingList.Clear();
		}
		ClearBrightnessAndText();
	}

	void Report( int status)
	{
		JsonData json	= new JsonData();
		json[ "action"]		= "vplayerstatus";
		json[ "lessonName"]	= Singleton2< Baidu.VR.SocketClient>.Instance.lessonName;
		json[ "scname"]		= Singleton2< SceneSwitch>.Instance.GetCurSceneName();
		json[ "status"]		= status;
		Singleton< SocketClientSingleton>.Instance.reportStatus( json.ToJson());
	}

	protected	Baidu.VR.Brightness.Controller	brightnessCtrl	= null;

	void SetBrightnessAndText( float brightness, string text)
	{
		// The first call builds the controller with the given brightness, and later calls reuse it
		// until ClearBrightnessAndText drops it.
		if ( null != brightnessCtrl)
		{
			brightnessCtrl.Show( brightness);
		}
		else
		{
			brightnessCtrl	= new Baidu.VR.Brightness.Controller( brightness);
		}

		// Empty text hides the canvas, so a lock with no TextWhileStoped shows only the dimming.
		if ( string.IsNullOrEmpty( text))
		{
			PauseCanvasShowing	=false;
		}
		else
		{
			Singleton2< PauseCanvas>.Instance.SetText( text);
			PauseCanvasShowing	=true;
		}
	}

	void ClearBrightnessAndText()
	{
		if ( null != brightnessCtrl) { brightnessCtrl.Hide(); brightnessCtrl = null; }
		PauseCanvasShowing	= false;
	}

	public override SolveStartPlayerResult OnStartPlay( VRXTarget target)
	{
		if ( ExistLockScene) return SolveStartPlayerResult.Failed;
		if ( target.sceneName == LockSceneName)
		{
			// mPaused is read before TryLock, so the result reflects the state from before the
			// lock.
			bool paused	= mPaused;
			if ( !TryLock()) return SolveStartPlayerResult.Successed;
			return paused ? SolveStartPlayerResult.Successed : SolveStartPlayerResult.Ignored;
		}
		return TryUnlock() ? SolveStartPlayerResult.Blocked : SolveStartPlayerResult.Failed;
	}
}
