/*
 * Plays a staged scene animation with iTween paths. The public methods djft, csAry, qlas and
 * zzABsb each start a stage, and iTween oncomplete callbacks chain the private steps by name.
 * Flags gate each stage on the one before it: b1 unlocks csAry, b3 unlocks qlas and b5 unlocks
 * zzABsb. While b2 or b4 is set, Update ramps a material's _Emission, and when the cap is reached
 * it starts the next path move.
 */
using UnityEngine;

public class duifenziyundongxianxiangdeyanjiu : MonoBehaviour {
	public GameObject ftdg;            //声音推动画
	public GameObject ftd;             //推
	public GameObject Arydg;           //AryD显示动画
	public GameObject Aryd;            //AryD
	public GameObject asdg;            //ASD显示动画
	public GameObject asd1;            //ASD1
	public GameObject asd2;            //ASD2
	public GameObject dsb;             //DSB球形显示屏
	public Transform sgyt;             //球壳右
	public Transform sbByt;            //球壁右半
	public Transform sbAyt;            //球壁A
	bool b1;
	bool b2;
	bool b3;
	bool b4;
	bool b5;
	bool b6;
	private void Start()
	{
		// These are the start values for the two Update ramps: the shell starts at 0 and the wall
		// at -0.05.
		sgyt.GetComponent<Renderer>().material.SetFloat("_Emission", 0);
		sbByt.GetComponent<Renderer>().material.SetFloat("_Emission", -0.05f);
	}
	// Update is called once per frame
	void Update()
	{
		if (b2) {
			float tmpe = sgyt.GetComponent<Renderer>().material.GetFloat("_Emission");
			tmpe += Time.deltaTime * 0.02f;
			// At 0.02 per second the shell climbs from 0 to the 0.05 cap in about 2.5 s. Reaching
			// the cap ends the ramp and sends asdg along cszh2, with csAry2 called when it
			// finishes.
			if (tmpe >= 0.05f) {
				tmpe = 0.05f;
				b2 = false;
				Arydg.SetActive (false);
				iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("cszh2"), "time", 1, "oncomplete", "csAry2", "oncompletetarget", gameObject));
			}
			sgyt.GetComponent<Renderer>().material.SetFloat("_Emission", tmpe);
		}
		if (b4) {
			float tmpby = sbByt.GetComponent<Renderer>().material.GetFloat("_Emission");
			tmpby += Time.deltaTime * 0.02f;
			// The wall climbs from -0.05 to -0.02 in about 1.5 s. Then qlas2 runs after the cszh3
			// move and sets b5.
			if (tmpby >= -0.02f) {
				tmpby = -0.02f;
				b4 = false;
				asd2.SetActive(false);
				iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("cszh3"), "time", 1, "oncomplete", "qlas2", "oncompletetarget", gameObject));
			}
			sbByt.GetComponent<Renderer>().material.SetFloat("_Emission", tmpby);
		}
		if (b6) {
			// Nothing clears b6, so once it is set this 6-second colour tween is started again on
			// every frame.
			iTween.ColorTo(sbAyt.gameObject, new Color(0.3f, 0, 0, 0.45f), 6);
		}
	}
	//推走特效
	public void djft() {
		iTween.MoveTo(ftdg, iTween.Hash("path", iTweenPath.GetPath("sgshuitui"), "time", 1, "oncomplete", "djft1", "oncompletetarget", gameObject));
	}
	private void djft1() {
		ftd.SetActive(true);
		// Moving ftdg to its own position moves nothing. It only holds ftd on screen for 1.5 s
		// before djft2 runs.
		iTween.MoveTo(ftdg, iTween.Hash("position", ftdg.transform.position, "time", 1.5f, "oncomplete", "djft2", "oncompletetarget", gameObject));
	}
	private void djft2() {
		ftd.SetActive(false);
		b1 = true;
        iTween.MoveTo(ftdg, iTween.Hash("path", iTweenPath.GetPath("sgshui"), "time", 1));
    }
	//Ary显示动画
	public void csAry() {
		if (b1) {
			Arydg.SetActive(true);
			iTween.MoveTo(Arydg, iTween.Hash("path", iTweenPath.GetPath("sgshui2"), "time", 3, "oncompletetarget", gameObject, "oncomplete", "csAry1", "easetype", iTween.EaseType.linear));
		}
	}
	private void csAry1() {
		b2 = true;
		Aryd.SetActive(true);
	}
	private void csAry2() {
		Aryd.SetActive(false);
		asd1.SetActive(true);
		// This is the same zero-distance hold as in djft1, keeping asd1 shown for 1 s.
		iTween.MoveTo(asdg, iTween.Hash("position", asdg.transform.position, "time", 1, "oncomplete", "csAry3", "oncompletetarget", gameObject));
	}
	private void csAry3() {
		b3 = true;
		iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("yy1"), "time", 1));
		iTween.ColorTo(sgyt.gameObject, new Color(0.3f, 0, 0, 0.45f), 3);
	}
	//全路实验
	public void qlas() {
		if (!b3) {
			return;
		}
		iTween.MoveTo(asdg, iTween.Hash("path", iTweenPath.GetPath("yy2"), "time", 1, "oncomplete", "qlas1", "oncompletetarget", gameObject));
	}
	private void qlas1() {
		asd2.SetActive(true);
		b4 = true;
	}
	private void qlas2() {
		b5 = true;
	}
	//sb显示动画
	public void zzABsb() {
		if (!b5) {
			return;
		}
		iTween.MoveTo(dsb, iTween.Hash("path", iTweenPath.GetPath("sbcs"), "time", 1, "oncomplete", "zzABsb1", "oncompletetarget", gameObject));
	}
	private void zzABsb1() {
		b6 = true;
	}
}
