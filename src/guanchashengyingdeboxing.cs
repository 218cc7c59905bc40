/*
 * Animates a sound-waveform demo driven by one clickable object. Clicking the object named
 * "YS0731_xukexueting", or a direct child of it, runs buttonclick1: it stops tweens and audio,
 * sets height to 1, picks the pitch, the obj scale and the dot count from audioState, and plays
 * the clip. Each Update lowers height, advances phase n, and places the active dots on a sine
 * curve scaled by height and bili. The isClick counter holds the punch and shake tweens until the
 * frame after the click. buttonclick2 switches audioState between 200 and 500 and tweens yingcha1
 * and yingcha2 to new positions.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class guanchashengyingdeboxing : MonoBehaviour
{
	Vector3 yc1, yc2;
	public Transform chuzi;

	public Transform yingchaShake1;

	public Transform yingchaShake2;

	public AudioClip theSound;

	public huibopu obj;

	public GameObject yingcha1;

	public GameObject yingcha2;

	public GameObject yingcha1P;

	public GameObject yingcha2P;

	public float bili;

	public Transform[] dots;

	/// <summary>
	/// Number of active dots, set only by iniline. Update fills slots up to index 15, so dots needs
	/// at least 16 entries and count must be from 1 to 16.
	/// </summary>
	private int count;

	private float n;

	public int audioState;

	/// <summary>
	/// 0 means idle. A click sets it to 1, the next Update raises it to 2, and the Update after
	/// that fires the tweens and returns it to 0.
	/// </summary>
	private int isClick;

	public float height;

	public float all;

	public float speed = 1f;

	public Text textBtnKnock;

	public Text textBtnChange;
	private void Start()
	{
		yc1 = yingcha1.transform.position;
		yc2 = yingcha2.transform.position;
		iniline(8);
		Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.25f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(64f / 204f, 0.3137255f, 0.3137255f, 1f);
		Lab3D.currentSceneName = "phy_chu_028_guanchashengyingdeboxin";
		Lab3D.currentSceneTitleName = "8.28观察声音的波形";
		Lab3D.currentSceneNotesName = "观察声音的波形";
		Lab3D.titleNamePY = "guan cha sheng ying de bo xing";
		Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
		ChangeLanguage();
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo))
			{
				if (hitInfo.collider.gameObject.name == "YS0731_xukexueting")
				{
					buttonclick1();
				}
				else if (hitInfo.collider.gameObject.transform.parent != null)
				{
					if(hitInfo.collider.gameObject.transform.parent.gameObject.name== "YS0731_xukexueting")
					{
						buttonclick1();
					}
				}
			}
		}
		// Linear decay: with speed 1, height falls from 1 to 0 in about one second, flattening the
		// wave.
		if (height > 0f)
		{
			height -= Time.deltaTime * speed;
		}
		else
		{
			height = 0f;
		}
		// The sine argument is 0.5π(n+i), so one period is 4 units of n. At 30 units per second
		// that is 7.5 cycles a second, and neighbouring dots sit a quarter period apart.
		n += Time.deltaTime * 30f;
		for (int i = 0; i < count; i++)
		{
			// At height 1 the peak offset is bili/64, so a bili of 64 gives a peak of 1.
			dots[i].localPosition = new Vector3(dots[i].localPosition.x, Mathf.Sin(0.5f * (n + i) * 3.14159274f) * height / 64f * bili, 0f);
		}
		// Unused dots are stacked on the last active one so they draw no extra segment.
		for (int j = count; j < 16; j++)
		{
			dots[j].localPosition = dots[count - 1].localPosition;
		}
		if (isClick == 1)
		{
			isClick++;
		}
		else if (isClick == 2)
		{
			// Only audioState values of 200 and 500 also shake a part, for 2 seconds and 1 second
			// respectively.
			iTween.PunchRotation(chuzi.gameObject, new Vector3(0f, 0f, -25f), 0.3f);
			if (audioState == 200)
			{
				iTween.ShakeRotation(yingchaShake1.gameObject, new Vector3(0f, 0f, 1f), 2f);
			}
			else if (audioState == 500)
			{
				iTween.ShakeRotation(yingchaShake2.gameObject, new Vector3(0f, 0f, 1f), 1f);
			}
			isClick = 0;
		}
	}

	public void buttonclick1()
	{
		iTween.Stop();
		isClick = 1;
		height = 1f;
		base.GetComponent<AudioSource>().Stop();
		huibopu.lineIndex = 0;
		if (audioState == 200)
		{
			base.GetComponent<AudioSource>().pitch = 1f;
			obj.zongxiangfangdabili = 15f;
			iniline(8);
		}
		else if (audioState == 500)
		{
			base.GetComponent<AudioSource>().pitch = 2f;
			obj.zongxiangfangdabili = 24f;
			iniline(16);
		}
		base.GetComponent<AudioSource>().volume = 1f;
		base.GetComponent<AudioSource>().PlayOneShot(theSound);
		// Restarting the phase makes every click begin the wave from the same shape.
		n = 0f;
	}
	public void buttonclick2()
    {
        if (audioState == 200)
        {
            audioState = 500;
            iTween.MoveTo(yingcha1, yingcha1P.transform.position, 0.5f);
            iTween.MoveTo(yingcha2, yc1, 0.5f);
        }
        else
        {
            audioState = 200;
            iTween.MoveTo(yingcha1, yingcha2.transform.position, 0.5f);
            iTween.MoveTo(yingcha2, yingcha2P.transform.position, 0.5f);
        }
    }
	private void iniline(int m)
	{
		count = m;
		for (int i = 0; i < m; i++)
		{
			// Spreads m dots evenly from x = -1.74 to 1.80. For m = 8 the step is 3.54/7 ≈ 0.506.
			// m needs to be at least 2, because m - 1 is the divisor.
			dots[i].localPosition = new Vector3( -1.74f + i * 3.54f/ (m - 1f), 0f, 0f);
		}
		for (int k = m; k < 16; k++)
		{
			dots[k].localPosition = dots[m - 1].localPosition;
		}
	}

	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		textBtnKnock.text = Lab3D.languagesDic["knock"];
		textBtnChange.text = Lab3D.languagesDic["change"];
	}
}
