/*
 * Settings panel for the most recently selected framed image object. Start looks the object up by
 * Lab3D.lastSelectedGmeObjName and fills the color swatches, shadow slider, corner-type dropdown,
 * width/height/angle fields, link dropdown and lock toggle from it. The two color buttons hand
 * their swatch to CameraMain_S.ShowColorBox. OnApply checks the three numeric fields, writes every
 * control back into the object, works out the text offset against any linked object and marks the
 * object changed. OnOkClick runs OnApply and closes the panel only if that call got all the way
 * through.
 */
using UnityEngine;
using UnityEngine.UI;


public class _Panel2DRawImageKuangObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// Object being edited; stays null when the last selection is of another type, and Start then
	/// leaves the controls as they are.
	/// </summary>
	LabObject2DRawImageKuang labObj2DRawImageKuang = null;
	/// <summary>
	/// Main canvas; OnApply divides world offsets by its localScale to get canvas units.
	/// </summary>
	GameObject gmeCanvasMain;

	public Image imageColor;
	public Image imageColorShadow; // 阴影颜色

	public Slider sliderShadowDeep;

	public Dropdown dropDownKuangType;
	public InputField inputFieldWidth_now;
	public InputField inputFieldHeight_now;
	public InputField inputFieldDeg;
	public Dropdown dropDownRelativeType;
	public Toggle toggleIsTextPositionLock;

	//--------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start()
	{
		// A failed lookup is only logged here, but OnApply later reads this object's scale.
		gmeCanvasMain = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4186));
		if (gmeCanvasMain == null)
		{
			UnityEngine.Debug.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9594));
		}

		labObj2DRawImageKuang = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DRawImageKuang;
		if (labObj2DRawImageKuang == null)
		{
			return;
		}

		imageColor.color = labObj2DRawImageKuang.colRawImage1;
		imageColorShadow.color = labObj2DRawImageKuang.colBG1;
		sliderShadowDeep.value = labObj2DRawImageKuang.fShadowDeep;

		// Index 0 matches the string OnApply stores for index 0; any other stored value shows as
		// index 1.
		if (labObj2DRawImageKuang.strCornerType == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11004))
		{
			dropDownKuangType.value = 0;
		}
		else
		{
			dropDownKuangType.value = 1;
		}

		inputFieldWidth_now.text = labObj2DRawImageKuang.fWidth_now.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11012));
		inputFieldHeight_now.text = labObj2DRawImageKuang.fHeight_now.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11012));
		inputFieldDeg.text = labObj2DRawImageKuang.fDeg.ToString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11012));

		// The link list is rebuilt each time: a fixed first entry that OnApply treats as "no
		// link", then the showName of every other lab object, leaving this object out.
		dropDownRelativeType.options.Clear();
		Dropdown.OptionData optionData = new Dropdown.OptionData();
		optionData.text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9930);
		dropDownRelativeType.options.Add(optionData);

		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] != labObj2DRawImageKuang)
			{
				optionData = new Dropdown.OptionData();
				optionData.text = Lab3D.labObjs[i].showName;
				dropDownRelativeType.options.Add(optionData);
			}
		}

		// Starts at the fixed entry and moves to the first option whose text equals the linked
		// object's showName; with duplicate show names the first one wins, and with no match it
		// stays at 0.
		dropDownRelativeType.value = 0;
		if (labObj2DRawImageKuang.labObjTextLink != null)
		{
			for (int j = 0; j < dropDownRelativeType.options.Count; j++)
			{
				if (dropDownRelativeType.options[j].text == labObj2DRawImageKuang.labObjTextLink.showName)
				{
					dropDownRelativeType.value = j;
					break;
				}
			}
		}

		toggleIsTextPositionLock.isOn = labObj2DRawImageKuang.isTextPositionLock;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnImageColorClick()
	{
		// OnApply later reads imageColor.color, so whatever color the swatch holds at apply time
		// is what gets stored.
		CameraMain_S component = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1944)).GetComponent<CameraMain_S>();
		component.ShowColorBox(imageColor.gameObject, imageColor.color);
	}
	
	//--------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnImageColorShadow()
	{
		CameraMain_S component = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1944)).GetComponent<CameraMain_S>();
		component.ShowColorBox(imageColorShadow.gameObject, imageColorShadow.color);
	}
	/// <summary>
	/// Set to true only at the very end of OnApply, so OnOkClick keeps the panel open after any
	/// rejected input.
	/// </summary>
	private bool isApplyOK = false;
	//--------------------------------------------
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnOkClick()
	{
		OnApply();
		if (isApplyOK)
		{
			Object.Destroy(base.gameObject);
		}
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnApply()
	{
		// Cleared first so that every early return below leaves it false.
		isApplyOK = false;
		float result = 0f;

		// Width, then height, then angle are checked, and the first bad one shows a message
		// pointing at its field and returns before anything is written. Bounds are inclusive: a
		// width of 0.5 is rejected and 3000 is accepted.
		if (!float.TryParse(inputFieldWidth_now.text, out result))
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11020), 0, inputFieldWidth_now);
			return;
		}
		if (result < 1f || result > 3000f)
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11056), 0, inputFieldWidth_now);
			return;
		}

		if (!float.TryParse(inputFieldHeight_now.text, out result))
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11106), 0, inputFieldHeight_now);
			return;
		}
		if (result < 1f || result > 3000f)
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11142), 0, inputFieldHeight_now);
			return;
		}

		if (!float.TryParse(inputFieldDeg.text, out result))
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11194), 0, inputFieldDeg);
			return;
		}
		// The angle must lie in -360..360 inclusive, so 360 passes and 361 fails.
		if (result < -360f || result > 360f)
		{
			Lab3D.ShowMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8198), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11230), 0, inputFieldDeg);
			return;
		}

		// Parsing the same text again cannot fail, because TryParse has already accepted it above.
		labObj2DRawImageKuang.fWidth_now = float.Parse(inputFieldWidth_now.text);
		labObj2DRawImageKuang.fHeight_now = float.Parse(inputFieldHeight_now.text);
		labObj2DRawImageKuang.fDeg = float.Parse(inputFieldDeg.text);
		labObj2DRawImageKuang.colRawImage1 = imageColor.color;
		labObj2DRawImageKuang.colBG1 = imageColorShadow.color;
		labObj2DRawImageKuang.fShadowDeep = sliderShadowDeep.value;

		if (dropDownKuangType.value != 0)
		{
			labObj2DRawImageKuang.strCornerType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10996);
		}
		else
		{
			labObj2DRawImageKuang.strCornerType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11004);
		}

		labObj2DRawImageKuang.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
		// Any entry except the fixed first one is looked up by show name. If the lookup returns
		// null, the link is null and textPosition keeps its old value.
		if (labObj2DRawImageKuang.strTextLinkOtherObjectShowName != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9930))
		{
			labObj2DRawImageKuang.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImageKuang.strTextLinkOtherObjectShowName);
			if (labObj2DRawImageKuang.labObjTextLink != null)
			{
				string linkName = labObj2DRawImageKuang.labObjTextLink.gmeObj.name;
				// For these name prefixes the offset is the world-position difference divided per
				// axis by the canvas scale: link x 300, own x 100 and scale x 0.5 give x2 = 400.
				if (linkName.StartsWith("LabObjectTable")
					|| linkName.StartsWith("LabObjectCurve")
					|| linkName.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10080))
					|| linkName.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(10094)))
				{
					LabObject2DRawImageKuang obj = labObj2DRawImageKuang;
					Vector3 b = labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position;
					float x = b.x;
					Vector3 b2 = labObj2DRawImageKuang.gmeObj.transform.position;
					float x2 = (x - b2.x) / gmeCanvasMain.transform.localScale.x;
					Vector3 b3 = labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position;
					float y = b3.y;
					Vector3 b4 = labObj2DRawImageKuang.gmeObj.transform.position;
					float y2 = (y - b4.y) / gmeCanvasMain.transform.localScale.y;
					obj.textPosition = new Vector2(x2, y2);
				}
				else
				{
					// For other objects, the linked object's world position is projected to screen
					// coordinates by the main camera, this object's position is subtracted, and
					// both axes are divided by the canvas x scale only.
					Vector2 vector = Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position);
					labObj2DRawImageKuang.textPosition = (vector - (Vector2)labObj2DRawImageKuang.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
				}
			}
		}
		else
		{
			// With no link, textPosition takes this object's own position rather than an offset.
			labObj2DRawImageKuang.textPosition = (Vector2)labObj2DRawImageKuang.gmeObj.transform.position;
			labObj2DRawImageKuang.labObjTextLink = null;
		}

		labObj2DRawImageKuang.isTextPositionLock = toggleIsTextPositionLock.isOn;
		labObj2DRawImageKuang.isChanged = true;
		isApplyOK = true;
	}
}
