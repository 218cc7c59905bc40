/*
 * Backs a global settings panel for the Newton simulation. Start copies the shared static values
 * in NewtonCommon, Lab3D and the optional coordinate object into the panel's inputs, toggles,
 * sliders and colour swatches. OnButtnOKClick reads the inputs back in the reverse direction. It
 * checks every numeric field first and stops at the first bad one without touching shared state.
 * Only then does it write all values, rebuild the coordinate prefab, recompute derived time
 * factors and destroy the panel. OnButtonProgramClick opens a program editor panel seeded with a
 * copy of the first program list.
 */
using UnityEngine;
using UnityEngine.UI;

public class _NewtonGlobalSetting_S : MonoBehaviour
{
	/// <summary>
	/// Text inputs for the unit size and time scale; both must parse to floats greater than zero
	/// before anything is applied.
	/// </summary>
	public InputField iFDScale;
	public InputField iFDTimeScale;

	/// <summary>
	/// Toggles that mirror the NewtonCommon flags isG, isE, isM, isBump and isXDL one to one.
	/// </summary>
	public Toggle tG_G;
	public Toggle tG_E;
	public Toggle tG_M;
	public Toggle tG_Bump;
	public Toggle tG_XDL;

	/// <summary>
	/// Pause interval input; unlike most numeric fields it accepts zero, and only negatives are
	/// rejected.
	/// </summary>
	public InputField iFDPauseTime;

	/// <summary>
	/// Dropdown index 0 stands for a non-empty background type string and index 1 for the empty
	/// string, in both Start and apply.
	/// </summary>
	public Dropdown dP_BackGround;
	public Image iGBackColor;

	/// <summary>
	/// Colour swatch and sliders for the NewtonCommon DCX settings. The two angle sliders hold a
	/// division count, not the angle step itself.
	/// </summary>
	public Image imageColorDCX;
	public Slider sliderDCX_fFuYang_Step;
	public Slider sliderDCX_fFangWei_Step;
	public Slider sliderDCX_fDCX_Step;
	public Slider sliderDCX_iDCX_Length;

	/// <summary>
	/// Decimal digit count, then the physical constants; the gravity vector parts may be any float,
	/// but the others must be positive.
	/// </summary>
	public InputField iFNumberCount;
	public InputField iF_GX;
	public InputField iF_GY;
	public InputField iF_GZ;
	public InputField iF_NT_G;
	public InputField iF_K;
	public InputField iF_C;
	public InputField iF_Base_Q;
	public InputField iF_m_DianZi;
	public InputField iF_m_ZhiZi;
	public InputField iF_m_ZhongZi;

	/// <summary>
	/// Axis colours, font size and show flags for NewtonCommon.labCoordinate3D; they are only read
	/// and written when that object is not null.
	/// </summary>
	public Image iGColor_X;
	public Image iGColor_Y;
	public Image iGColor_Z;
	public Image iGColor_Font;
	public Slider sD_FontSize;
	public Toggle tG_ShowNumberX;
	public Toggle tG_ShowNumberY;
	public Toggle tG_ShowNumberZ;

	/// <summary>
	/// Visibility toggles for the three axes and three grid planes.
	/// </summary>
	public Toggle tG_ShowX;
	public Toggle tG_ShowY;
	public Toggle tG_ShowZ;
	public Toggle tG_ShowXY;
	public Toggle tG_ShowXZ;
	public Toggle tG_ShowYZ;

	/// <summary>
	/// Display scale factors must be greater than zero, while the matching minimum thresholds below
	/// may be zero.
	/// </summary>
	public InputField iF_V;
	public InputField iF_A;
	public InputField iF_MV;
	public InputField iF_F;
	public InputField iF_V_Min;
	public InputField iF_A_Min;
	public InputField iF_MV_Min;
	public InputField iF_F_Min;

	/// <summary>
	/// Colour swatches for the velocity, acceleration, momentum and force vectors, copied straight
	/// to and from NewtonCommon.
	/// </summary>
	public Image iG_V;
	public Image iG_A;
	public Image iG_MV;
	public Image iG_F_He;
	public Image iG_F_G;
	public Image iG_F_ZhiChi;
	public Image iG_F_MoCa;
	public Image iG_F_DianChang;
	public Image iG_F_LuoLunZi;
	public Image iG_F_WYYL;
	public Image iG_F_TanHuang;
	public Image iG_F_SZGG;
	public Image iG_F_RWHWL;

	void Start ()
	{
		iFDScale.text = NewtonCommon.dScale.ToString (Lab3D.strNumberRule);
		iFDTimeScale.text = NewtonCommon.dTimeScale.ToString (Lab3D.strNumberRule);
		tG_G.isOn = NewtonCommon.isG;
		tG_E.isOn = NewtonCommon.isE;
		tG_M.isOn = NewtonCommon.isM;
		tG_Bump.isOn = NewtonCommon.isBump;
		tG_XDL.isOn = NewtonCommon.isXDL;
		iFDPauseTime.text = NewtonCommon.dPauseTime.ToString (Lab3D.strNumberRule);

		// An empty background type selects index 1 and any other value selects index 0, matching
		// the mapping used on apply.
		if (NewtonCommon.strBackgroundType == string.Empty) {
			dP_BackGround.value = 1;
		} else {
			dP_BackGround.value = 0;
		}

		iGBackColor.color = NewtonCommon.colBackground;

		imageColorDCX.color = NewtonCommon.colDCX;

		// A step above a value just under 2π cannot be split into a whole count, so the slider
		// shows 0; apply turns 0 into 1 and restores a step of 2π.
		if (NewtonCommon.fFuYang_Step > 6.2830853f) {
			sliderDCX_fFuYang_Step.value = 0;
		} else {
			// The count is recovered as 2π divided by the step. The numerator is slightly above 2π
			// so truncation does not fall one short: a step of 2π/12 gives about 12.0002 and the
			// slider shows 12.
			sliderDCX_fFuYang_Step.value = (int)(6.2832856f / NewtonCommon.fFuYang_Step);
		}

		if (NewtonCommon.fFangWei_Step > 6.2830853f) {
			sliderDCX_fFangWei_Step.value = 0;
		} else {
			sliderDCX_fFangWei_Step.value = (int)(6.2832856f / NewtonCommon.fFangWei_Step);
		}

		sliderDCX_fDCX_Step.value = NewtonCommon.fDCX_Step;
		sliderDCX_iDCX_Length.value = NewtonCommon.iDCX_Length;

		// Takes the single character after the format letter, so a rule of "F3" shows 3. This
		// assumes a one-digit count, which the 2 to 7 check on apply preserves.
		iFNumberCount.text = Lab3D.strNumberRule.Substring (1, 1);
		iF_GX.text = NewtonCommon.vctG.x.ToString (Lab3D.strNumberRule);
		iF_GY.text = NewtonCommon.vctG.y.ToString (Lab3D.strNumberRule);
		iF_GZ.text = NewtonCommon.vctG.z.ToString (Lab3D.strNumberRule);
		// These values are written without the number rule so that very large or very small
		// constants are not rounded to a fixed number of decimals.
		iF_NT_G.text = NewtonCommon.dG.ToString ();
		iF_K.text = NewtonCommon.dK.ToString (Lab3D.strNumberRule);
		iF_C.text = NewtonCommon.dC.ToString (Lab3D.strNumberRule);
		iF_Base_Q.text = NewtonCommon.dQ.ToString ();
		iF_m_DianZi.text = NewtonCommon.dMassDianZi.ToString ();
		iF_m_ZhiZi.text = NewtonCommon.dMassZhiZi.ToString ();
		iF_m_ZhongZi.text = NewtonCommon.dMassZhongZi.ToString ();

		if (NewtonCommon.labCoordinate3D != null) {
			iGColor_X.color = NewtonCommon.labCoordinate3D.colX;
			iGColor_Y.color = NewtonCommon.labCoordinate3D.colY;
			iGColor_Z.color = NewtonCommon.labCoordinate3D.colZ;
			iGColor_Font.color = NewtonCommon.labCoordinate3D.colFont;
			sD_FontSize.value = NewtonCommon.labCoordinate3D.iFontSize;
			tG_ShowNumberX.isOn = NewtonCommon.labCoordinate3D.isShowNumberX;
			tG_ShowNumberY.isOn = NewtonCommon.labCoordinate3D.isShowNumberY;
			tG_ShowNumberZ.isOn = NewtonCommon.labCoordinate3D.isShowNumberZ;
			tG_ShowX.isOn = NewtonCommon.labCoordinate3D.isShowAxisX;
			tG_ShowY.isOn = NewtonCommon.labCoordinate3D.isShowAxisY;
			tG_ShowZ.isOn = NewtonCommon.labCoordinate3D.isShowAxisZ;
			tG_ShowXY.isOn = NewtonCommon.labCoordinate3D.isShowGridXY;
			tG_ShowXZ.isOn = NewtonCommon.labCoordinate3D.isShowGridXZ;
			tG_ShowYZ.isOn = NewtonCommon.labCoordinate3D.isShowGridYZ;
		}

		iF_V.text = NewtonCommon.dVectorVScale.ToString (Lab3D.strNumberRule);
		iF_A.text = NewtonCommon.dVectorAScale.ToString (Lab3D.strNumberRule);
		iF_MV.text = NewtonCommon.dVectorMVScale.ToString (Lab3D.strNumberRule);
		iF_F.text = NewtonCommon.dVectorFScale.ToString (Lab3D.strNumberRule);
		iF_V_Min.text = NewtonCommon.dVectorDataVMin.ToString (Lab3D.strNumberRule);
		iF_A_Min.text = NewtonCommon.dVectorDataAMin.ToString (Lab3D.strNumberRule);
		iF_MV_Min.text = NewtonCommon.dVectorDataMVMin.ToString (Lab3D.strNumberRule);
		iF_F_Min.text = NewtonCommon.dVectorDataFMin.ToString (Lab3D.strNumberRule);

		iG_V.color = NewtonCommon.colVectorV;
		iG_A.color = NewtonCommon.colVectorA;
		iG_MV.color = NewtonCommon.colVectorMV;
		iG_F_He.color = NewtonCommon.colVectorF_HeLi;
		iG_F_G.color = NewtonCommon.colVectorF_G;
		iG_F_ZhiChi.color = NewtonCommon.colVectorF_ZhiChi;
		iG_F_MoCa.color = NewtonCommon.colVectorF_MoCa;
		iG_F_DianChang.color = NewtonCommon.colVectorF_DianChang;
		iG_F_LuoLunZi.color = NewtonCommon.colVectorF_LuoLunZi;
		iG_F_WYYL.color = NewtonCommon.colVectorF_WYYL;
		iG_F_TanHuang.color = NewtonCommon.colVectorF_TanHuang;
		iG_F_SZGG.color = NewtonCommon.colVectorF_SZGG;
		iG_F_RWHWL.color = NewtonCommon.colVectorF_ManMade;
	}

	public void OnButtnOKClick()
	{
		// Each field gets two checks: a parse check, then a range check. Any failure shows a
		// message focused on that field and returns before any shared value changes.
		if (!float.TryParse (iFDScale.text, out float dScale)) {
			Lab3D.ShowMessageBox ("错误", "单位尺寸大小输入错误，请重新输入大于0的数值。", 0, iFDScale);
			return;
		}
		if (dScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "单位尺寸大小输入错误，请重新输入大于0的数值。", 0, iFDScale);
			return;
		}

		if (!float.TryParse (iFDTimeScale.text, out float dTimeScale)) {
			Lab3D.ShowMessageBox ("错误", "时间级数输入错误，请重新输入大于0的数值。", 0, iFDTimeScale);
			return;
		}
		if (dTimeScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "时间级数输入错误，请重新输入大于0的数值。", 0, iFDTimeScale);
			return;
		}

		if (!float.TryParse (iFDPauseTime.text, out float dPauseTime)) {
			Lab3D.ShowMessageBox ("错误", "间隔暂停时间输入错误，请重新输入大于0的数值。", 0, iFDPauseTime);
			return;
		}
		// Zero is allowed here, so only negative pause times are rejected.
		if (dPauseTime < 0) {
			Lab3D.ShowMessageBox ("错误", "间隔暂停时间输入错误，请重新输入大于0的数值。", 1, iFDPauseTime);
			return;
		}

		if (!int.TryParse (iFNumberCount.text, out int count)) {
			Lab3D.ShowMessageBox ("错误", "小数位数输入错误，请重新输入大于0的数值。", 0, iFNumberCount);
			return;
		}
		// Only 2 to 7 decimal places pass. The text is later appended to "F" to form the numeric
		// format string.
		if (count < 2 || count > 7) {
			Lab3D.ShowMessageBox ("错误", "小数位数输入错误，请重新输入大于0的数值。", 1, iFNumberCount);
			return;
		}

		// The gravity vector parts have no range check, so zero and negative values are accepted.
		if (!float.TryParse (iF_GX.text, out float fX)) {
			Lab3D.ShowMessageBox ("错误", "重力加速度输入错误，应该是一个精确到X方向的矢量值。", 0, iF_GX);
			return;
		}
		if (!float.TryParse (iF_GY.text, out float fY)) {
			Lab3D.ShowMessageBox ("错误", "重力加速度输入错误，应该是一个精确到Y方向的矢量值。", 0, iF_GY);
			return;
		}
		if (!float.TryParse (iF_GZ.text, out float fZ)) {
			Lab3D.ShowMessageBox ("错误", "重力加速度输入错误，应该是一个精确到Z方向的矢量值。", 0, iF_GZ);
			return;
		}

		if (!float.TryParse (iF_NT_G.text, out float g)) {
			Lab3D.ShowMessageBox ("错误", "万有引力常数输入错误，请重新输入大于0的数值。", 0, iF_NT_G);
			return;
		}
		if (g <= 0) {
			Lab3D.ShowMessageBox ("错误", "万有引力常数输入错误，请重新输入大于0的数值。", 1, iF_NT_G);
			return;
		}

		if (!float.TryParse (iF_K.text, out float dK)) {
			Lab3D.ShowMessageBox ("错误", "库仑常数输入错误，请重新输入大于0的数值。", 0, iF_K);
			return;
		}
		if (dK <= 0) {
			Lab3D.ShowMessageBox ("错误", "库仑常数输入错误，请重新输入大于0的数值。", 1, iF_K);
			return;
		}

		if (!float.TryParse (iF_C.text, out float dC)) {
			Lab3D.ShowMessageBox ("错误", "加速常数输入错误，请重新输入大于0的数值。", 0, iF_C);
			return;
		}
		if (dC <= 0) {
			Lab3D.ShowMessageBox ("错误", "加速常数输入错误，请重新输入大于0的数值。", 1, iF_C);
			return;
		}

		if (!float.TryParse (iF_Base_Q.text, out float dQ)) {
			Lab3D.ShowMessageBox ("错误", "三级原子带电量输入错误，请重新输入大于0的数值。", 0, iF_Base_Q);
			return;
		}
		if (dQ <= 0) {
			Lab3D.ShowMessageBox ("错误", "三级原子带电量输入错误，请重新输入大于0的数值。", 1, iF_Base_Q);
			return;
		}

		if (!float.TryParse (iF_m_DianZi.text, out float dMassDianZi)) {
			Lab3D.ShowMessageBox ("错误", "电子的质量输入错误，请重新输入大于0的数值。", 0, iF_m_DianZi);
			return;
		}
		if (dMassDianZi <= 0) {
			Lab3D.ShowMessageBox ("错误", "电子的质量输入错误，请重新输入大于0的数值。", 1, iF_m_DianZi);
			return;
		}

		if (!float.TryParse (iF_m_ZhiZi.text, out float dMassZhiZi)) {
			Lab3D.ShowMessageBox ("错误", "质子的质量输入错误，请重新输入大于0的数值。", 0, iF_m_ZhiZi);
			return;
		}
		if (dMassZhiZi <= 0) {
			Lab3D.ShowMessageBox ("错误", "质子的质量输入错误，请重新输入大于0的数值。", 1, iF_m_ZhiZi);
			return;
		}

		if (!float.TryParse (iF_m_ZhongZi.text, out float dMassZhongZi)) {
			Lab3D.ShowMessageBox ("错误", "中子的质量输入错误，请重新输入大于0的数值。", 0, iF_m_ZhongZi);
			return;
		}
		if (dMassZhongZi <= 0) {
			Lab3D.ShowMessageBox ("错误", "中子的质量输入错误，请重新输入大于0的数值。", 1, iF_m_ZhongZi);
			return;
		}

		if (!float.TryParse (iF_V.text, out float dVectorVScale)) {
			Lab3D.ShowMessageBox ("错误", "速度矢量显示系数输入错误，请重新输入大于0的数值。", 0, iF_V);
			return;
		}
		if (dVectorVScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "速度矢量显示系数输入错误，请重新输入大于0的数值。", 1, iF_V);
			return;
		}

		if (!float.TryParse (iF_A.text, out float dVectorAScale)) {
			Lab3D.ShowMessageBox ("错误", "加速度矢量显示系数输入错误，请重新输入大于0的数值。", 0, iF_A);
			return;
		}
		if (dVectorAScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "加速度矢量显示系数输入错误，请重新输入大于0的数值。", 1, iF_A);
			return;
		}

		if (!float.TryParse (iF_MV.text, out float dVectorMVScale)) {
			Lab3D.ShowMessageBox ("错误", "动量矢量显示系数输入错误，请重新输入大于0的数值。", 0, iF_MV);
			return;
		}
		if (dVectorMVScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "动量矢量显示系数输入错误，请重新输入大于0的数值。", 1, iF_MV);
			return;
		}

		if (!float.TryParse (iF_F.text, out float dVectorFScale)) {
			Lab3D.ShowMessageBox ("错误", "力矢量显示系数输入错误，请重新输入大于0的数值。", 0, iF_F);
			return;
		}
		if (dVectorFScale <= 0) {
			Lab3D.ShowMessageBox ("错误", "力矢量显示系数输入错误，请重新输入大于0的数值。", 1, iF_F);
			return;
		}

		if (!float.TryParse (iF_V_Min.text, out float dVectorDataVMin)) {
			Lab3D.ShowMessageBox ("错误", "速度矢量显示最小值输入错误，请重新输入大于0的数值。", 0, iF_V_Min);
			return;
		}
		// Minimum display thresholds may be zero; only negatives are rejected.
		if (dVectorDataVMin < 0) {
			Lab3D.ShowMessageBox ("错误", "速度矢量显示最小值输入错误，请重新输入大于0的数值。", 1, iF_V_Min);
			return;
		}

		if (!float.TryParse (iF_A_Min.text, out float dVectorDataAMin)) {
			Lab3D.ShowMessageBox ("错误", "加速度矢量显示最小值输入错误，请重新输入大于0的数值。", 0, iF_A_Min);
			return;
		}
		if (dVectorDataAMin < 0) {
			Lab3D.ShowMessageBox ("错误", "加速度矢量显示最小值输入错误，请重新输入大于0的数值。", 1, iF_A_Min);
			return;
		}

		if (!float.TryParse (iF_MV_Min.text, out float dVectorDataMVMin)) {
			Lab3D.ShowMessageBox ("错误", "动量矢量显示最小值输入错误，请重新输入大于0的数值。", 0, iF_MV_Min);
			return;
		}
		if (dVectorDataMVMin < 0) {
			Lab3D.ShowMessageBox ("错误", "动量矢量显示最小值输入错误，请重新输入大于0的数值。", 1, iF_MV_Min);
			return;
		}

		if (!float.TryParse (iF_F_Min.text, out float dVectorDataFMin)) {
			Lab3D.ShowMessageBox ("错误", "力矢量显示最小值输入错误，请重新输入大于0的数值。", 0, iF_F_Min);
			return;
		}
		if (dVectorDataFMin < 0) {
			Lab3D.ShowMessageBox ("错误", "力矢量显示最小值输入错误，请重新输入大于0的数值。", 1, iF_F_Min);
			return;
		}

		// Everything has passed validation by this point, so the texts are parsed again as doubles
		// and stored.
		NewtonCommon.dScale = double.Parse (iFDScale.text);
		NewtonCommon.dTimeScale = double.Parse (iFDTimeScale.text);

		NewtonCommon.isG = tG_G.isOn;
		NewtonCommon.isE = tG_E.isOn;
		NewtonCommon.isM = tG_M.isOn;
		NewtonCommon.isBump = tG_Bump.isOn;
		NewtonCommon.isXDL = tG_XDL.isOn;

		NewtonCommon.dPauseTime = double.Parse (iFDPauseTime.text);

		// Mirrors Start: index 0 stores a non-empty type and any other index stores the empty
		// string.
		if (dP_BackGround.value == 0) {
			NewtonCommon.strBackgroundType = "深色";
		} else {
			NewtonCommon.strBackgroundType = string.Empty;
		}
		NewtonCommon.colBackground = iGBackColor.color;

		NewtonCommon.colDCX = imageColorDCX.color;

		// Odd division counts are rounded up to even and 0 becomes 1, then the step is 2π divided
		// by the count. For example, 5 becomes 6 and gives a step of about 1.047, while 0 gives a
		// full turn.
		int iFuYang = (int)sliderDCX_fFuYang_Step.value;
		if (iFuYang % 2 == 1) {
			iFuYang++;
		}
		if (iFuYang == 0) {
			iFuYang = 1;
		}
		NewtonCommon.fFuYang_Step = 2 * Mathf.PI / iFuYang;

		int iFangWei = (int)sliderDCX_fFangWei_Step.value;
		if (iFangWei % 2 == 1) {
			iFangWei++;
		}
		if (iFangWei == 0) {
			iFangWei = 1;
		}
		NewtonCommon.fFangWei_Step = 2 * Mathf.PI / iFangWei;

		NewtonCommon.fDCX_Step = sliderDCX_fDCX_Step.value;
		NewtonCommon.iDCX_Length = (int)sliderDCX_iDCX_Length.value;

		// Rebuilds the shared format string from the validated digit count, for example "F4".
		Lab3D.strNumberRule = "F" + iFNumberCount.text;

		NewtonCommon.vctG = new Vector3 (fX, fY, fZ);
		NewtonCommon.dG = double.Parse (iF_NT_G.text);
		NewtonCommon.dK = double.Parse (iF_K.text);
		NewtonCommon.dC = double.Parse (iF_C.text);
		NewtonCommon.dQ = double.Parse (iF_Base_Q.text);
		NewtonCommon.dMassDianZi = double.Parse (iF_m_DianZi.text);
		NewtonCommon.dMassZhiZi = double.Parse (iF_m_ZhiZi.text);
		NewtonCommon.dMassZhongZi = double.Parse (iF_m_ZhongZi.text);

		if (NewtonCommon.labCoordinate3D != null) {
			NewtonCommon.labCoordinate3D.colX = iGColor_X.color;
			NewtonCommon.labCoordinate3D.colY = iGColor_Y.color;
			NewtonCommon.labCoordinate3D.colZ = iGColor_Z.color;
			NewtonCommon.labCoordinate3D.colFont = iGColor_Font.color;
			NewtonCommon.labCoordinate3D.iFontSize = (int)sD_FontSize.value;
			NewtonCommon.labCoordinate3D.isShowNumberX = tG_ShowNumberX.isOn;
			NewtonCommon.labCoordinate3D.isShowNumberY = tG_ShowNumberY.isOn;
			NewtonCommon.labCoordinate3D.isShowNumberZ = tG_ShowNumberZ.isOn;
			NewtonCommon.labCoordinate3D.isShowAxisX = tG_ShowX.isOn;
			NewtonCommon.labCoordinate3D.isShowAxisY = tG_ShowY.isOn;
			NewtonCommon.labCoordinate3D.isShowAxisZ = tG_ShowZ.isOn;
			NewtonCommon.labCoordinate3D.isShowGridXY = tG_ShowXY.isOn;
			NewtonCommon.labCoordinate3D.isShowGridXZ = tG_ShowXZ.isOn;
			NewtonCommon.labCoordinate3D.isShowGridYZ = tG_ShowYZ.isOn;
		}

		NewtonCommon.dVectorVScale = double.Parse (iF_V.text);
		NewtonCommon.dVectorAScale = double.Parse (iF_A.text);
		NewtonCommon.dVectorMVScale = double.Parse (iF_MV.text);
		NewtonCommon.dVectorFScale = double.Parse (iF_F.text);
		NewtonCommon.dVectorDataVMin = double.Parse (iF_V_Min.text);
		NewtonCommon.dVectorDataAMin = double.Parse (iF_A_Min.text);
		NewtonCommon.dVectorDataMVMin = double.Parse (iF_MV_Min.text);
		NewtonCommon.dVectorDataFMin = double.Parse (iF_F_Min.text);

		NewtonCommon.colVectorV = iG_V.color;
		NewtonCommon.colVectorA = iG_A.color;
		NewtonCommon.colVectorMV = iG_MV.color;
		NewtonCommon.colVectorF_HeLi = iG_F_He.color;
		NewtonCommon.colVectorF_G = iG_F_G.color;
		NewtonCommon.colVectorF_ZhiChi = iG_F_ZhiChi.color;
		NewtonCommon.colVectorF_MoCa = iG_F_MoCa.color;
		NewtonCommon.colVectorF_DianChang = iG_F_DianChang.color;
		NewtonCommon.colVectorF_LuoLunZi = iG_F_LuoLunZi.color;
		NewtonCommon.colVectorF_WYYL = iG_F_WYYL.color;
		NewtonCommon.colVectorF_TanHuang = iG_F_TanHuang.color;
		NewtonCommon.colVectorF_SZGG = iG_F_SZGG.color;
		NewtonCommon.colVectorF_ManMade = iG_F_RWHWL.color;

		// This must run after NewtonCommon.dScale has been updated above, so the coordinate object
		// receives the new unit size.
		if (NewtonCommon.labCoordinate3D != null) {
			NewtonCommon.labCoordinate3D.dScale = NewtonCommon.dScale;
		}

		// The old coordinate object is removed immediately rather than at frame end. Otherwise it
		// would still exist beside the new instance that takes the same name.
		GameObject gmeCoordinate = GameObject.Find ("Coordinate3D");
		if (gmeCoordinate != null) {
			DestroyImmediate (gmeCoordinate);
		}
		gmeCoordinate = Instantiate (Resources.Load ("PrefabCoordinate3D"), Vector3.zero, Quaternion.identity) as GameObject;
		gmeCoordinate.name = "Coordinate3D";
		// The prefab's cube child is hidden on every rebuild.
		gmeCoordinate.GetComponent<_Coordinate_S> ().gmeCube.SetActive (false);
		NewtonCommon.gmeCoordinate = gmeCoordinate;

		// The derived factors are dTimeScale squared over dScale, and dScale over dTimeScale. With
		// dScale 2 and dTimeScale 3 they are 4.5 and about 0.667. Validation keeps both divisors
		// positive.
		NewtonCommon.dFDTime_TS = 1d / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
		NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;

		// Only when Lab3D.iPlayStation is 0 is the DoNOTDelete5 message sent, and only to objects
		// that are LabObjectNewton instances.
		if (Lab3D.iPlayStation == 0) {
			foreach (LabObject labObj in Lab3D.labObjs) {
				if (labObj as LabObjectNewton != null) {
					labObj.gmeObj.SendMessage ("DoNOTDelete5");
				}
			}
		}

		// Refreshes the program panel's time button so it reflects the new time settings.
		UnityEngine.GameObject.Find ("PanelProgram").GetComponent<Canvas_S> ().RefreshButtonTime ();

		Camera.main.backgroundColor = NewtonCommon.colBackground;

		// Flags the DCX display for rebuilding with the new steps, length and colour.
		NewtonCommon.isNeedRefreshDCX = true;

		if (Lab3D.iPlayStation == 0) {
			// This is set only in the same iPlayStation 0 state as the message loop above.
			NewtonCommon.iNeedPreComputeByApplyButton = 2;
		}

		// The panel closes itself only after every value has been applied; a validation failure
		// leaves it open.
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Opens the shared program editor for the first entry in LabProgram.CXs, with no object name
	/// or type attached.
	/// </summary>
	public void OnButtonProgramClick()
	{
		//点击链接，创建ProgramEditor面板
		GameObject gmeCanvas = GameObject.Find ("Canvas");
		// The temporary list is cleared before copying so that repeated clicks do not stack
		// duplicate lines. It receives a copy of the list rather than the list itself.
		LabProgram.strCXs_tmp.Clear ();
		for (int i = 0; i < LabProgram.CXs [0].cxs.Count; i++) {
			LabProgram.strCXs_tmp.Add (LabProgram.CXs [0].cxs [i]);
		}
		GameObject gmePnl = Instantiate (Resources.Load ("PanelFormProgramEditor"), Vector3.zero, Quaternion.identity) as GameObject;
		// The editor is placed under the Canvas object and then scaled by PanelFormScaleBase /
		// PanelFormScale, which keeps its size consistent with the other panel forms.
		gmePnl.transform.SetParent (gmeCanvas.transform);

		//物体大小调整
		gmePnl.transform.localScale = new Vector3 (
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

		RectTransform rectTransform = gmePnl.GetComponent<RectTransform> ();
		// Moves the panel left by half the canvas width from its anchor.
		rectTransform.anchoredPosition = new Vector2 (-gmeCanvas.GetComponent<RectTransform> ().rect.width / 2.0f, 0);

		// Empty object name and type strings mark this as the general program panel rather than
		// one tied to a lab object.
		gmePnl.GetComponent<_PanelProgramEditor_S> ().textTitle.text = "通用程序面板";
		gmePnl.GetComponent<_PanelProgramEditor_S> ().strCXObjectName = string.Empty;
		gmePnl.GetComponent<_PanelProgramEditor_S> ().strCXType = string.Empty;

		// In 3D or VR camera modes the local depth is reset to 0 so the panel lies in the canvas
		// plane.
		if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
			gmePnl.transform.localPosition = new Vector3 (gmePnl.transform.localPosition.x, gmePnl.transform.localPosition.y, 0);
		}
	}
}
