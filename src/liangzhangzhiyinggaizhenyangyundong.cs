/*
 * Drives a Unity demo with four moving dots, a mirrored explanatory diagram and animated arrows,
 * all controlled by one slider (sd). Start sets up the shared Lab3D camera and scene names, then
 * caches each dot's rest position. Every frame, Update either drives the dots and scales the
 * diagram from the slider while the static isChuiQi flag is on, or restores the diagram's rest
 * layout while it is off. It also loops the diagram's arrow animations while isShowShiYiTu is on.
 * buttonclick toggles the isChuiQi mode, and OnClickSupportButton toggles the diagram, which it
 * only allows while that mode is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class liangzhangzhiyinggaizhenyangyundong : MonoBehaviour
{
	/// <summary>
	/// World-space rest positions of the four dots, captured in Start and used as the base of every
	/// jittered target and as the return point when the mode stops.
	/// </summary>
	Vector3 ys1_0, ys1_1, ys2_0, ys2_1;
	public float JuLi;
	public float JuLi2;
	public Transform jt;
	public Transform dot1_0;
	public Transform dot1_1;
	public Transform dot2_0;
	public Transform dot2_1;

	public Transform dot1_0_ShiYi;
	public Transform dot1_1_ShiYi;
	public Transform dot2_0_ShiYi;
	public Transform dot2_1_ShiYi;

	public Text txt;
	public Slider sd;
	private float tmp;
	private float flg;

	/// <summary>
	/// Static, so every instance and any other script reading it share one on/off state for the
	/// motion mode.
	/// </summary>
	public static bool isChuiQi=false;

	private bool bb;

	private float tmp1;
	private float tmp2;
	private float flg1;
	private float glg2;
	public bool isShowShiYiTu = false;
	public Text supportButtonText;
	public Transform leftJianTouScale;
	public Transform rightJianTouScale;
	public Transform shiYiTu;
	/// <summary>
	/// Local x of each diagram dot at startup; Update offsets from these values instead of
	/// accumulating, so diagram positions never drift.
	/// </summary>
	public float dot1_0_ShiYi_X;
	public float dot1_1_ShiYi_X;
	public float dot2_0_ShiYi_X;
	public float dot2_1_ShiYi_X;

	public Transform leftDownScale;

	public Transform leftMiddleScale;
	public Transform leftUpScale;

	public Transform rightDownScale;

	public Transform rightMiddleScale;
	public Transform rightUpScale;

	public Transform jianTouLeftLeft;
	public Transform jianTouRightRight;
	public Transform jianTouLeftRight;
	public Transform jianTouRightLeft;

	public List<GameObject> listGmaLine;

	// Use this for initialization
	void Start()
	{
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.38f, -0.82f);

		Lab3D.labScene.initLookAtPosition1 =new Vector3(-0, 0.3f, 0);

		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

		Lab3D.labScene.iniTCamrea(GameObject.Find(t_dotGUIk5g40Nna .dBNWn3UTIsg()).GetComponent<Camera>(), 1);

		Lab3D.currentSceneName = yOlS4F5OpsVhYI6oevO .EGe7uSbu7SP();

		Lab3D.currentSceneTitleName = Tfq0SBBvKbNES0S0JRL .k03WYJT22Nt();

		Lab3D.currentSceneNotesName =P6past0UdgEekv7wADz .CeB90yIdhy3W9();

		Lab3D.titleNamePY = YLIjUf18tn03VN5oPbm .qpPp7K2sCea();

		// Must run before the first Update, because the dots are moved from these cached values
		// and are tweened back to them later.
		ys1_0 = dot1_0.position;

		ys1_1 = dot1_1.position;

		ys2_0 = dot2_0.position;

		ys2_1 = dot2_1.position;

		dot1_0_ShiYi_X = dot1_0_ShiYi.localPosition.x;
		dot1_1_ShiYi_X = dot1_1_ShiYi.localPosition.x;
		dot2_0_ShiYi_X = dot2_0_ShiYi.localPosition.x;
		dot2_1_ShiYi_X = dot2_1_ShiYi.localPosition.x;
	}

	// Update is called once per frame
	void Update()
	{
		// Flips the sign flg whenever the accumulated offset tmp passes ±0.01, so tmp and jt's
		// vertical offset move back and forth as flg's sign changes.
		if (Mathf.Abs (tmp) > 0.01f) {
			flg = -1 * flg;
		}
		tmp += 0.001f * flg;
		jt.Translate (0,0.0005f * flg, 0);

		if (isChuiQi) {
			// Each frame retargets a dot to its rest x plus JuLi·slider, scaled by a fresh random
			// factor in [0.5, 1.5]. For example, JuLi 0.01 and slider 2 give an offset between
			// 0.01 and 0.03. The 0–1 dots move right and the 2–x dots mirror them to the left.
			iTween.MoveUpdate(dot1_0.gameObject, new Vector3(ys1_0.x+JuLi * sd.value* UnityEngine.Random.Range(0.5f,1.5f), ys1_0.y, ys1_0.z), 0.1f);
			iTween.MoveUpdate(dot1_1.gameObject, new Vector3(ys1_1.x+JuLi2 * sd.value* UnityEngine.Random.Range(0.5f,1.5f), ys1_1.y, ys1_1.z), 0.1f);
			iTween.MoveUpdate(dot2_0.gameObject, new Vector3(ys2_0.x-JuLi * sd.value* UnityEngine.Random.Range(0.5f,1.5f), ys2_0.y, ys2_0.z), 0.1f);
			iTween.MoveUpdate(dot2_1.gameObject, new Vector3(ys2_1.x-JuLi2 * sd.value* UnityEngine.Random.Range(0.5f,1.5f), ys2_1.y, ys2_1.z), 0.1f);

			// Diagram dots get the same offsets without the random factor, so the diagram shows
			// the steady displacement rather than the jitter.
			dot1_0_ShiYi.localPosition = new Vector3 (dot1_0_ShiYi_X + JuLi * sd.value, dot1_0_ShiYi.localPosition.y, dot1_0_ShiYi.localPosition.z);

			dot1_1_ShiYi.localPosition = new Vector3 (dot1_1_ShiYi_X + JuLi2 * sd.value, dot1_1_ShiYi.localPosition.y, dot1_1_ShiYi.localPosition.z);

			dot2_0_ShiYi.localPosition = new Vector3 (dot2_0_ShiYi_X - JuLi * sd.value, dot2_0_ShiYi.localPosition.y, dot2_0_ShiYi.localPosition.z);

			dot2_1_ShiYi.localPosition = new Vector3 (dot2_1_ShiYi_X - JuLi2 * sd.value, dot2_1_ShiYi.localPosition.y, dot2_1_ShiYi.localPosition.z);

			// Scale shrinks by 0.4 per slider unit above minValue. With a slider 0.5 above the
			// minimum, the middle piece is 0.6, the down piece 0.65 and the up piece 0.7, so each
			// layer stays 0.05 larger than the one below it.
			leftDownScale.localScale = new Vector3 (0.8f- (sd.value - sd.minValue) * 0.4f + 0.05f, 0.8f - (sd.value - sd.minValue) *0.4f+0.05f, 1);

			leftMiddleScale.localScale = new Vector3 (0.8f- (sd.value - sd.minValue) * 0.4f, 0.8f - (sd.value - sd.minValue) * 0.4f, 1);

			leftUpScale.localScale = new Vector3 (0.8f - (sd.value - sd.minValue) * 0.4f + 0.1f, 0.8f - (sd.value - sd.minValue) * 0.4f + 0.1f, 1);

			// Shifts the up piece right by 0.01875 per slider unit. At 0.5 above the minimum, x
			// goes from -0.0572 to -0.047825.
			leftUpScale.localPosition = new Vector3 (-0.057200f + (sd.value - sd.minValue)*0.01875f, -0.0600f , 0);

			rightDownScale.localScale = new Vector3 (0.8f- (sd.value - sd.minValue) * 0.4f + 0.05f, 0.8f- (sd.value - sd.minValue) * 0.4f + 0.05f, 1);

			rightMiddleScale.localScale = new Vector3 (0.8f- (sd.value - sd.minValue) * 0.4f, 0.8f- (sd.value - sd.minValue) * 0.4f, 1);

			rightUpScale.localScale = new Vector3 (0.8f- (sd.value - sd.minValue) * 0.4f + 0.1f, 0.8f- (sd.value - sd.minValue) * 0.4f + 0.1f, 1);

			rightUpScale.localPosition = new Vector3 (-0.057200f + (sd.value - sd.minValue)*0.01875f, -0.0600f , 0);

			// Second back-and-forth counter, with a tighter ±0.0025 bound and a 0.000625 step,
			// used to shake the dots sideways.
			if (Mathf.Abs (tmp1) > 0.0025f) {
				flg1 = -1 * flg1;
			}
			tmp1 += 0.000625f * flg1;

			// Outer dots are moved twice as far per frame as inner dots (0.0008 vs 0.0004), and
			// the left and right pairs move in opposite directions. Both are scaled by the slider.
			dot1_0.Translate(0.0008f* flg1*sd.value, 0, 0);
			dot1_1.Translate(0.0004f * flg1*sd.value, 0, 0);
			dot2_0.Translate(-0.0008f* flg1*sd.value, 0, 0);
			dot2_1.Translate(-0.0004f * flg1*sd.value, 0, 0);
		}
		else
		{
			// With the mode off, the diagram pieces return to unit scale, the up pieces to fixed
			// positions, and the diagram dots to their cached x.
			leftDownScale.localScale = Vector3.one;

			leftMiddleScale.localScale = Vector3.one;

			leftUpScale.localScale = Vector3.one;

			leftUpScale.localPosition = new Vector3 (-0.060f , -0.0600f , 0);

			rightDownScale.localScale = Vector3.one;

			rightMiddleScale.localScale = Vector3.one;

			rightUpScale.localScale = Vector3.one;

			rightUpScale.localPosition = new Vector3 (-0.0600f , -0.0600f , 0);

			dot1_0_ShiYi.localPosition = new Vector3 (dot1_0_ShiYi_X, dot1_0_ShiYi.localPosition.y, dot1_0_ShiYi.localPosition.z);

			dot1_1_ShiYi.localPosition = new Vector3 (dot1_1_ShiYi_X, dot1_1_ShiYi.localPosition.y, dot1_1_ShiYi.localPosition.z);

			dot2_0_ShiYi.localPosition = new Vector3 (dot2_0_ShiYi_X, dot2_0_ShiYi.localPosition.y, dot2_0_ShiYi.localPosition.z);

			dot2_1_ShiYi.localPosition = new Vector3 (dot2_1_ShiYi_X, dot2_1_ShiYi.localPosition.y, dot2_1_ShiYi.localPosition.z);
		}

		if (isShowShiYiTu) {
			// MoveTowards advances x toward 0 at 0.02 units per second and returns exactly 0 on
			// arrival, so the equality check works. The arrow then snaps back to -0.02, which
			// makes the motion loop.
			jianTouLeftLeft.localPosition = new Vector3 (Mathf.MoveTowards (jianTouLeftLeft.localPosition.x , 0 , Time.deltaTime * 0.02f), 0 , 0);
			if (jianTouLeftLeft.localPosition.x == 0) {
				jianTouLeftLeft.localPosition = new Vector3 (-0.020f, 0 , 0);
			}

			jianTouRightRight.localPosition = new Vector3 (Mathf.MoveTowards (jianTouRightRight.localPosition.x , 0 , Time.deltaTime * 0.02f), 0 , 0);
			if (jianTouRightRight.localPosition.x == 0) {
				jianTouRightRight.localPosition = new Vector3 (-0.02f, 0 , 0);
			}

			jianTouLeftRight.localPosition = new Vector3 (Mathf.MoveTowards (jianTouLeftRight.localPosition.x , 0 , Time.deltaTime * 0.01f), 0 , 0);
			if (jianTouLeftRight.localPosition.x == 0) {
				jianTouLeftRight.localPosition = new Vector3 (0.01f, 0 , 0);
			}

			jianTouRightLeft.localPosition = new Vector3 (Mathf.MoveTowards (jianTouRightLeft.localPosition.x , 0 , Time.deltaTime * 0.01f), 0 , 0);
			if (jianTouRightLeft.localPosition.x == 0) {
				jianTouRightLeft.localPosition = new Vector3 (0.010f, 0 , 0);
			}

			// Same looping pattern, but the pieces slide from 0.0145 toward 0.0045 and then jump
			// back. The right-side pieces mirror this with negated x values.
			leftMiddleScale.localPosition = new Vector3 (Mathf.MoveTowards (leftMiddleScale.localPosition.x , 0.0045f , Time.deltaTime * 0.01f) , 0.0016f , 0);
			if (leftMiddleScale.localPosition.x == 0.0045f) {
				leftMiddleScale.localPosition = new Vector3 (0.0145f , 0.0016f , 0);
			}

			leftDownScale.localPosition = new Vector3 (Mathf.MoveTowards (leftDownScale.localPosition.x , 0.0045f , Time.deltaTime * 0.01f) , 0.0216f , 0);
			if (leftDownScale.localPosition.x == 0.0045f) {
				leftDownScale.localPosition = new Vector3 (0.0145f , 0.02160f , 0);
			}

			rightMiddleScale.localPosition = new Vector3 (Mathf.MoveTowards (rightMiddleScale.localPosition.x , -0.0045f , Time.deltaTime * 0.01f) , 0.0016f , 0);
			if (rightMiddleScale.localPosition.x == -0.0045f) {
				rightMiddleScale.localPosition = new Vector3(-0.0145f , 0.0016f , 0);
			}

			rightDownScale.localPosition = new Vector3 (Mathf.MoveTowards (rightDownScale.localPosition.x , -0.0045f , Time.deltaTime * 0.01f) , 0.0216f , 0);
			if (rightDownScale.localPosition.x == -0.0045f) {
				rightDownScale.localPosition = new Vector3 (-0.0145f , 0.0216f , 0);
			}

			// Spreads the two arrow groups apart by 0.05 per slider unit, in opposite directions.
			jianTouLeftLeft.transform.parent.localPosition = new Vector3 (sd.value * 0.05f, 0 , 0);
			jianTouRightRight.transform.parent.localPosition = new Vector3 (-(sd.value * 0.05f), 0 , 0);
		}
	}

	/// <summary>
	/// Toggles the motion mode. Turning it on shows the diagram and lines only if the diagram
	/// toggle was already set. Turning it off tweens every dot back to its cached rest position
	/// over 0.5 s and hides the diagram and lines. The isShowShiYiTu flag itself is left unchanged.
	/// </summary>
	public void buttonclick()
	{
		if (!isChuiQi) {
			isChuiQi = true;
			txt.text = "轮询";

			shiYiTu.gameObject.SetActive (isShowShiYiTu);

			for (int i = 0; i < listGmaLine.Count; i++) {
				listGmaLine [i].SetActive (isShowShiYiTu);
			}
		} else {
			isChuiQi = false;

			iTween.MoveTo(dot1_0.gameObject, ys1_0, 0.5f);
			iTween.MoveTo(dot1_1.gameObject, ys1_1, 0.5f);
			iTween.MoveTo(dot2_0.gameObject, ys2_0, 0.5f);
			iTween.MoveTo(dot2_1.gameObject, ys2_1, 0.5f);

			txt.text = "实时";

			shiYiTu.gameObject.SetActive (false);

			for (int i = 0; i < listGmaLine.Count; i++) {
				listGmaLine [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Ignored while the motion mode is off, so the diagram can only be toggled during motion.
	/// </summary>
	public void OnClickSupportButton () {
		if(!isChuiQi){
			return;
		}

		isShowShiYiTu = !isShowShiYiTu;

		if (isShowShiYiTu) {
			shiYiTu.gameObject.SetActive(true);
			leftDownScale.gameObject.SetActive (true);
			leftMiddleScale.gameObject.SetActive (true);
			// The diagram's spline meshes are rebuilt only after it has been activated, through
			// the delayed coroutine below.
			StartCoroutine (Refresh ());
			supportButtonText.text = "隐藏矢量视图";

			if (isChuiQi) {
				for (int i = 0; i < listGmaLine.Count; i++) {
					listGmaLine [i].SetActive (isShowShiYiTu);
				}
			}

		} else {

			shiYiTu.gameObject.SetActive(false);
			leftDownScale.gameObject.SetActive (false);
			leftMiddleScale.gameObject.SetActive (false);

			supportButtonText.text = "显示矢量视图";

			for (int i = 0; i < listGmaLine.Count; i++) {
				listGmaLine [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Waits 0.1 s after activation, then rebuilds the meshes on the diagram's first two children.
	/// Each of those children needs a SplinePathMeshBuilder, and the diagram needs at least two
	/// children.
	/// </summary>
	IEnumerator Refresh () {

		yield return new WaitForSeconds(0.1f);
		shiYiTu.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
		shiYiTu.GetChild(1).GetComponent<SplinePathMeshBuilder>().Refresh();
	}

	void fun(){
		bb = true;
	}
}
