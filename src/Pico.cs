/*
 * Copies the hand model's position, rotation and forward direction into ShowLine's static
 * controller fields every frame, after Start sets ShowLine.ProModel to 1 and hands ShowLine the
 * hand model. It can also show a frame rate on a text mesh when IsShowFps is set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pico : MonoBehaviour
{
	public GameObject HandModel;

	public static Scene NowScene;

	private GameObject ChoseSlider;

	private bool IsChangeRo;

	public bool IsShowFps;

	private GameObject FpsText;

	private float m_lastupdatashowtime;

	private float m_updatashowdeltatime;

	private int m_frameupdata;

	private float m_fps;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		ShowLine.ProModel = 1;
		ShowLine.VRcontroller_obj = HandModel;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		PlayerInputTest();
		if (!IsShowFps)
		{
			return;
		}
		m_frameupdata++;
		// Once the real time elapsed since the last sample reaches the interval, fps becomes the
		// frames counted divided by that elapsed time, and the count and timestamp restart; e.g.
		// 30 frames over 0.5 s gives 60.
		if (Time.realtimeSinceStartup - m_lastupdatashowtime >= m_updatashowdeltatime)
		{
			m_fps = m_frameupdata / (Time.realtimeSinceStartup - m_lastupdatashowtime);
			m_frameupdata = 0;
			m_lastupdatashowtime = Time.realtimeSinceStartup;
		}
		// The text is written every frame with one decimal place, e.g. 59.94 shows as "59.9", and
		// it repeats the last sample between updates.
		FpsText.GetComponent<TextMesh>().text = m_fps.ToString("f1");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayerInputTest()
	{
		ShowLine.VRcontroller_pos = HandModel.transform.position;
		ShowLine.VRcontroller_rot = HandModel.transform.rotation;
		ShowLine.VRcontroller_dir = HandModel.transform.forward;
	}
}
