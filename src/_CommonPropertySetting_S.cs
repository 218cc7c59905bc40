/*
 * Builds a property panel for the last selected lab object, with one row per entry in the shared
 * Lab3D.propertySets list, each row made from a prefab chosen by the entry's type. Start fills the
 * rows from the stored values, and Update refreshes the text of slider rows when isNeedUpdate is
 * set. OnApply copies widget values back into the property sets after validating them. The Apply
 * and OK handlers then notify the object through SendMessage and rename it in the binding lists.
 * The row found at child index i always stands for property set i, so Start must have built the
 * rows before any other method reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Panel controller; the Inspector references below must be assigned on the panel prefab, because
/// Start uses them without null checks.
/// </summary>
public class _CommonPropertySetting_S : MonoBehaviour
{

	/// <summary>
	/// Parent of the generated rows; its child order must match the order of Lab3D.propertySets.
	/// </summary>
	public GameObject				gmeContent;
	public GameObject				gmeTextTitle;
	/// <summary>
	/// Destroyed in Start unless Lab3D.isPropertySetsFormHasInitButton was set before this panel
	/// started.
	/// </summary>
	public GameObject				gmeButtonInit;
	/// <summary>
	/// Destroyed in Start unless Lab3D.isPropertySetsFormHasBLButton was set before this panel
	/// started.
	/// </summary>
	public GameObject				gmeButtonBL;

	public LabObject				labObj;
	/// <summary>
	/// Polled every frame; setting it to true makes the next Update rewrite the value labels of
	/// slider rows once.
	/// </summary>
	public bool						isNeedUpdate;
	/// <summary>
	/// Name the object had at the last successful apply; passed as the old name when bindings are
	/// renamed.
	/// </summary>
	public string					strOldShowName;

	void Start ()
	{
		// The object is looked up by name, so Lab3D.lastSelectedGmeObjName must be set before this
		// panel is instantiated.
		this.labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		this.strOldShowName = this.labObj.showName;
		this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Lab3D.rectPropertyRect.width, Lab3D.rectPropertyRect.height);
		this.gmeTextTitle.GetComponent<Text>().text = this.labObj.showName;

		// Child 0 is destroyed on every pass: i-- undoes the loop's i++, so i stays 0 until
		// childCount reaches 0. DestroyImmediate is required because Destroy is deferred to the
		// end of the frame, which would leave childCount unchanged and the loop would never end.
		for (int i = 0; i < this.gmeContent.transform.childCount; i++)
		{
			DestroyImmediate(this.gmeContent.transform.GetChild(i).gameObject);
			i--;
		}

		// Both button flags are one-shot: when set, they are cleared here, so the next panel has
		// no such button unless the caller sets the flag again.
		if (Lab3D.isPropertySetsFormHasInitButton == false)
			DestroyImmediate(this.gmeButtonInit);
		else
			Lab3D.isPropertySetsFormHasInitButton = false;

		if (Lab3D.isPropertySetsFormHasBLButton == false)
			DestroyImmediate(this.gmeButtonBL);
		else
			Lab3D.isPropertySetsFormHasBLButton = false;

		GameObject objTmp;
		Dropdown m_dropdown;
		Slider m_slider;
		Dropdown.OptionData optionData;
		string strPrefab;
		int iSelected;

		// Later methods address rows by index, so each property set is expected to map to a prefab
		// here; a type that falls to the default case adds no row and shifts the index of every
		// row after it.
		foreach (PropertySet ps in Lab3D.propertySets)
		{
			switch (ps.strType)
			{
				case Lab3D.strPropertyDefaultType_Line: strPrefab = "Property/Prefabs/Sl_Line"; break;
				case Lab3D.strPropertyDefaultType_Space: strPrefab = "Property/Prefabs/Sl_Space"; break;
				case Lab3D.strPropertyDefaultType_Label: strPrefab = "Property/Prefabs/Sl_Label"; break;
				case Lab3D.strPropertyDefaultType_Input_String: strPrefab = "Property/Prefabs/Sl_String"; break;
				// Float, Double and Int reuse the string input prefab; only the text written into
				// it and the parsing in OnApply differ.
				case Lab3D.strPropertyDefaultType_Float: strPrefab = "Property/Prefabs/Sl_String"; break;
				case Lab3D.strPropertyDefaultType_Double: strPrefab = "Property/Prefabs/Sl_String"; break;
				case Lab3D.strPropertyDefaultType_Int: strPrefab = "Property/Prefabs/Sl_String"; break;
				case Lab3D.strPropertyDefaultType_Boolean: strPrefab = "Property/Prefabs/Sl_Boolean"; break;
				case Lab3D.strPropertyDefaultType_Dropdown_String: strPrefab = "Property/Prefabs/Sl_Dropdown_String"; break;
				case Lab3D.strPropertyDefaultType_Dropdown_Points: strPrefab = "Property/Prefabs/Sl_Dropdown_String"; break;
				case Lab3D.strPropertyDefaultType_Slider: strPrefab = "Property/Prefabs/Sl_Slider"; break;
				case Lab3D.strPropertyDefaultType_ColorSlider: strPrefab = "Property/Prefabs/Sl_ColorSlider"; break;
				case Lab3D.strPropertyDefaultType_Color: strPrefab = "Property/Prefabs/Sl_Color"; break;
				default: strPrefab = null; break;
			}

			// Types with no prefab, including any unknown type string, get no row.
			if (strPrefab == null)
				continue;

			objTmp = Instantiate(Resources.Load(strPrefab), Vector3.zero, Quaternion.identity) as GameObject;
			// SetParent keeps the world position by default, so the local z and the scale are
			// reset afterwards to make the row lie flat in the content at its authored size.
			objTmp.transform.SetParent(this.gmeContent.transform);
			objTmp.transform.localPosition = new Vector3(objTmp.transform.localPosition.x, objTmp.transform.localPosition.y, 0);
			objTmp.transform.localScale = new Vector3(1, 1, 1);

			switch (ps.strType)
			{
				case Lab3D.strPropertyDefaultType_Label:
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Center").GetComponent<Text>().text = ps.strCenter;
					break;

				case Lab3D.strPropertyDefaultType_Input_String:
					// The input text takes the name label's font and a fixed size of 12 so that
					// typed text matches the label.
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Text").GetComponent<Text>().font = Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().font;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Text").GetComponent<Text>().fontSize = 12;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_End").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Property").GetComponent<InputField>().text = ps.strProperty;
					break;

				case Lab3D.strPropertyDefaultType_Float:
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_End").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
					// Numeric values are shown through ToString, so they use the current culture's
					// number format, the same format float.Parse reads back in OnApply.
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Property").GetComponent<InputField>().text = ps.fProperty.ToString();
					break;

				case Lab3D.strPropertyDefaultType_Double:
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_End").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Property").GetComponent<InputField>().text = ps.dProperty.ToString();
					break;

				case Lab3D.strPropertyDefaultType_Int:
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_End").GetComponent<Text>().text = ps.strEnd;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Placeholder").GetComponent<Text>().text = ps.strPlaceholder;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Input_Property").GetComponent<InputField>().text = ps.iProperty.ToString();
					break;

				case Lab3D.strPropertyDefaultType_Boolean:
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Toggle_Property").GetComponent<Toggle>().isOn = ps.bProperty;
					break;

				case Lab3D.strPropertyDefaultType_Dropdown_String:
				case Lab3D.strPropertyDefaultType_Dropdown_Points:
					m_dropdown = Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Dropdown_String").GetComponent<Dropdown>();
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_End").GetComponent<Text>().text = ps.strEnd;
					// Prefab options are cleared and rebuilt from ps.dropdownLists; the selected
					// index is that of the last entry equal to ps.strProperty, or 0 when none
					// matches. With lists {"a","b","a"} and a stored "a", index 2 is chosen.
					m_dropdown.options.Clear();
					iSelected = 0;
					for (int j = 0; j < ps.dropdownLists.Count; j++)
					{
						optionData = new Dropdown.OptionData();
						optionData.text = ps.dropdownLists[j];
						m_dropdown.options.Add(optionData);
						if (ps.strProperty == ps.dropdownLists[j])
							iSelected = j;
					}
					// RefreshShownValue updates the caption label to show the newly selected
					// option.
					m_dropdown.value = iSelected;
					m_dropdown.RefreshShownValue();
					break;

				case Lab3D.strPropertyDefaultType_Slider:
					// The row script gets a reference back to this panel GameObject.
					objTmp.GetComponent<_CommonPropertySetting_Slider>().gmeParentCPS = this.gameObject;
					m_slider = Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Slider_Property").GetComponent<Slider>();
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					// The double limits are narrowed to float because Slider works in floats.
					m_slider.minValue = (float)ps.dmin;
					m_slider.maxValue = (float)ps.dmax;
					m_slider.value = ps.fProperty;
					break;

				case Lab3D.strPropertyDefaultType_ColorSlider:
					objTmp.GetComponent<_CommonPropertySetting_ColorSlider>().gmeParentCPS = this.gameObject;
					m_slider = Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Slider_Color").GetComponent<Slider>();
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					m_slider.minValue = (float)ps.dmin;
					m_slider.maxValue = (float)ps.dmax;
					m_slider.value = ps.fProperty;
					break;

				case Lab3D.strPropertyDefaultType_Color:
					objTmp.GetComponent<_CommonPropertySetting_Color>().gmeParentCPS = this.gameObject;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Image_Color").GetComponent<Image>().color = ps.colProperty;
					Lab3D.GetChildGameObjectStartsWith(objTmp, "Sl_Text_Name").GetComponent<Text>().text = ps.strName;
					break;
			}
		}

		// A nonzero Lab3D.PropertyContentHeight overrides the computed height; otherwise each row
		// counts 25 units, so 8 rows give a content height of 200.
		if (Lab3D.PropertyContentHeight != 0)
			this.gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, Lab3D.PropertyContentHeight);
		else
			this.gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, this.gmeContent.transform.childCount * 25);
	}

	void Update()
	{
		// The flag is cleared before the work, so one request causes one refresh.
		if (this.isNeedUpdate == true)
		{
			this.isNeedUpdate = false;

			// i counts every property set, not only sliders, so it stays equal to the child index
			// of the current set's row.
			int i = 0;
			foreach (PropertySet ps in Lab3D.propertySets)
			{
				switch (ps.strType)
				{
					case Lab3D.strPropertyDefaultType_Slider:
						GameObject gmeSelect = this.gmeContent.transform.GetChild(i).gameObject;
						Slider gmeTmp_S = Lab3D.GetChildGameObjectStartsWith(gmeSelect, "Sl_Slider_Property").GetComponent<Slider>();
						GameObject gmeTmp = Lab3D.GetChildGameObjectStartsWith(gmeSelect, "Sl_Text_Value");
						// The numeric part is shown, with one decimal, only when strEnd starts
						// with CSTR.strDEFAULTS_SELECT; the label is otherwise started empty.
						if (ps.strEnd.StartsWith(CSTR.strDEFAULTS_SELECT) == true)
							gmeTmp.GetComponent<Text>().text = gmeTmp_S.value.ToString("F1");
						else
							gmeTmp.GetComponent<Text>().text = string.Empty;
						// Appends the part of strEnd after the last CSTR.strGR_1, skipping one
						// character past it. With a strEnd of length 10 and the last separator at
						// index 6, characters 7 to 9 are appended; with no separator, LastIndexOf
						// gives -1 and the whole strEnd is appended.
						gmeTmp.GetComponent<Text>().text += ps.strEnd.Substring(ps.strEnd.LastIndexOf(CSTR.strGR_1) + 1, ps.strEnd.Length - ps.strEnd.LastIndexOf(CSTR.strGR_1) - 1);
						break;
				}
				i++;
			}
		}
	}

	public void OnButtonApplyClick()
	{
		// Nothing is sent unless every row passes validation.
		if (OnApply() == true)
		{
			// SendMessage calls ApplyPropertyPanel on every script of the object's GameObject.
			labObj.gmeObj.SendMessage("ApplyPropertyPanel");

            // labObj.showName is read after the synchronous SendMessage has run, so a name change
            // made by ApplyPropertyPanel is what reaches the binding lists. Updating
            // strOldShowName afterwards makes the next rename start from the current name.
            LabProgram.Change_Name_In_BLs(strOldShowName, labObj.showName);
            strOldShowName = labObj.showName;
        }
	}

	/// <summary>
	/// Validates each row and writes its value into the matching property set, in list order. It
	/// returns false at the first invalid row after showing a message box that receives the
	/// offending input field. Sets earlier in the list keep the values already written during that
	/// call.
	/// </summary>
	public bool OnApply()
	{
		string		m_strTmp = string.Empty;
		InputField m_input = null;
		int			i, j;
		PropertySet ps;
		int			m_iTmp;
		float		m_fTmp;
		double		m_dTmp;

		Dropdown	m_dropdown;
		Slider		m_slider;

		for (i = 0; i < Lab3D.propertySets.Count; i++)
		{
			ps = Lab3D.propertySets[i];

			switch (ps.strType)
			{
				case Lab3D.strPropertyDefaultType_Input_String:
					// Row i of the content is the widget for property set i, as built in Start.
					m_input = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property").GetComponent<InputField>();
					m_strTmp = m_input.text;
					// All checks, including the name rules, run only when isStrCannotEmpty is set;
					// otherwise the text is stored as typed.
					if (ps.isStrCannotEmpty == true)
					{
						if (m_strTmp == string.Empty)
						{
							// Every message drops the last character of ps.strName before
							// appending the error text, so strName is expected to hold at least
							// one character.
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotEmpty, 0, m_input);
							return false;
						}

						if (ps.isNameOrder == true)
						{
							// Only names are trimmed, and the trimmed text is what gets stored, so
							// surrounding spaces are removed from the saved name.
							m_strTmp = m_strTmp.Trim();

							foreach (string strStart in CSTR.strsNAME_INVALID_STARTS)
							{
								if (m_strTmp.StartsWith(strStart) == true)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyInvalidStart, 0, m_input);
									return false;
								}
							}

							// CSTR.strGR_1 is the separator that Update splits strEnd on, and it
							// is rejected in names.
							if (m_strTmp.Contains(CSTR.strGR_1) == true)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyIncludeCharacter, 0, m_input);
								return false;
							}

							foreach (string strChar in CSTR.strsNAME_INVALID_CHARACTERS)
							{
								if (m_strTmp.Contains(strChar) == true)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyIncludeCharacter, 0, m_input);
									return false;
								}
							}

							// The name must differ from the showName of every other lab object;
							// this object's current name is allowed, so re-applying an unchanged
							// name passes.
							for (j = 0; j < Lab3D.labObjs.Count; j++)
							{
								if (Lab3D.labObjs[j] != this.labObj && m_strTmp == Lab3D.labObjs[j].showName)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyNameExists, 0, m_input);
									return false;
								}
							}
						}
					}
					ps.strProperty = m_strTmp;
					break;

				case Lab3D.strPropertyDefaultType_Float:
					m_input = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property").GetComponent<InputField>();
					m_strTmp = m_input.text;
					// Emptiness, parsing and range are checked only when isStrCannotEmpty is set;
					// without it the text goes straight to float.Parse below.
					if (ps.isStrCannotEmpty == true)
					{
						if (m_strTmp == string.Empty)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotEmpty, 0, m_input);
							return false;
						}
						if (float.TryParse(m_strTmp, out m_fTmp) == false)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotBeDouble, 0, m_input);
							return false;
						}
						if (ps.isdMinMax == true)
						{
							// With isdminInclude the minimum itself is accepted and only smaller
							// values fail; without it the minimum fails too. For dmin 0, an input
							// of 0 passes only when isdminInclude is true.
							if (ps.isdminInclude == true)
							{
								if (m_fTmp < (float)ps.dmin)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGT + (float)ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_fTmp <= (float)ps.dmin)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGEQ + (float)ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}

							// The maximum follows the same rule: with isdmaxInclude, a value equal
							// to dmax is accepted.
							if (ps.isdmaxInclude == true)
							{
								if (m_fTmp > (float)ps.dmax)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLT + (float)ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_fTmp >= (float)ps.dmax)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLEQ + (float)ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}
						}
					}
					// The value is parsed again rather than reusing the TryParse result, because
					// that result exists only when the checks above ran.
					ps.fProperty = float.Parse(m_strTmp);
					break;

				case Lab3D.strPropertyDefaultType_Double:
					m_input = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property").GetComponent<InputField>();
					m_strTmp = m_input.text;
					if (ps.isStrCannotEmpty == true)
					{
						if (m_strTmp == string.Empty)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotEmpty, 0, m_input);
							return false;
						}
						if (double.TryParse(m_strTmp, out m_dTmp) == false)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotBeDouble, 0, m_input);
							return false;
						}
						if (ps.isdMinMax == true)
						{
							// The limit is rounded through fixed-point formatting ("F", whose
							// default digit count comes from the current culture) and written back
							// into the property set. With two digits, a dmin of 1.234 becomes 1.23
							// and stays so after this call.
							ps.dmin = double.Parse(ps.dmin.ToString("F"));
							if (ps.isdminInclude == true)
							{
								if (m_dTmp < ps.dmin)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGT + ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_dTmp <= ps.dmin)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGEQ + ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}

							// The maximum is rounded and stored back in the same way before it is
							// compared.
							ps.dmax = double.Parse(ps.dmax.ToString("F"));
							if (ps.isdmaxInclude == true)
							{
								if (m_dTmp > ps.dmax)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLT + ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_dTmp >= ps.dmax)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLEQ + ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}
						}
					}
					ps.dProperty = double.Parse(m_strTmp);
					break;

				case Lab3D.strPropertyDefaultType_Int:
					m_input = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property").GetComponent<InputField>();
					m_strTmp = m_input.text;
					if (ps.isStrCannotEmpty == true)
					{
						if (m_strTmp == string.Empty)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotEmpty, 0, m_input);
							return false;
						}
						if (int.TryParse(m_strTmp, out m_iTmp) == false)
						{
							Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyCannotBeDouble, 0, m_input);
							return false;
						}
						if (ps.isdMinMax == true)
						{
							if (ps.isdminInclude == true)
							{
								// The int is widened to double for comparison, so fractional
								// limits work: with dmin 0.5 excluded, 0 fails and 1 passes.
								if (m_iTmp < ps.dmin)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGT + ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_iTmp <= ps.dmin)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldGEQ + ps.dmin + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}

							if (ps.isdmaxInclude == true)
							{
								if (m_iTmp > ps.dmax)
								{
									Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLT + ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
									return false;
								}
							}
							else if (m_iTmp >= ps.dmax)
							{
								Lab3D.ShowMessageBox(Lab3D.strMessageBoxMessage, ps.strName.Substring(0, ps.strName.Length - 1) + Lab3D.strPropertySetsErrorPropertyShouldLEQ + ps.dmax + Lab3D.strPropertySetsErrorPropertyEnd, 0, m_input);
								return false;
							}
						}
					}
					ps.iProperty = int.Parse(m_strTmp);
					break;

				case Lab3D.strPropertyDefaultType_Boolean:
					ps.bProperty = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Toggle_Property").GetComponent<Toggle>().isOn;
					break;

				case Lab3D.strPropertyDefaultType_Dropdown_String:
				case Lab3D.strPropertyDefaultType_Dropdown_Points:
					m_dropdown = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Dropdown_String").GetComponent<Dropdown>();
					// Stores the text of the selected option, not its index.
					ps.strProperty = m_dropdown.options[m_dropdown.value].text;
					break;

				case Lab3D.strPropertyDefaultType_Slider:
					m_slider = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Slider_Property").GetComponent<Slider>();
					ps.fProperty = m_slider.value;
					break;

				case Lab3D.strPropertyDefaultType_ColorSlider:
					m_slider = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Slider_Color").GetComponent<Slider>();
					ps.fProperty = m_slider.value;
					// Besides the slider value, the colour and the fZSLBS value held by the row's
					// own script are copied into colProperty and dProperty.
					ps.colProperty = this.gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().color;
					ps.dProperty = this.gmeContent.transform.GetChild(i).gameObject.GetComponent<_CommonPropertySetting_ColorSlider>().fZSLBS;
					break;

				case Lab3D.strPropertyDefaultType_Color:
					// The colour is read from the row's swatch image, which is the value the row
					// shows.
					ps.colProperty = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Image_Color").GetComponent<Image>().color;
					break;
			}
		}

		return true;
	}

	public void OnButtonOkClick()
	{

		// Same sequence as OnButtonApplyClick, after which the panel is closed; on a validation
		// failure the panel stays open with the message shown.
		if (OnApply() == true)
		{
			labObj.gmeObj.SendMessage("ApplyPropertyPanel");

			LabProgram.Change_Name_In_BLs(strOldShowName, labObj.showName);
			strOldShowName = labObj.showName;

			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Closes without calling OnApply, so edits in the rows are never written to the property sets.
	/// </summary>
	public void OnButtonCancelClick()
	{
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Puts the widgets of property sets marked isCanInit back to their initial values; nothing is
	/// stored until OnApply runs.
	/// </summary>
	public void OnButtonInitClick()
	{
		int		i, j;
		int		iSelected;
		GameObject	gmeTmp = null;
		Dropdown m_dropdown;

		// i advances for every property set, including those skipped by isCanInit, so it stays
		// equal to the row index.
		i = 0;
		foreach (PropertySet ps in Lab3D.propertySets)
		{
			if (ps.isCanInit == true)
			{
				switch (ps.strType)
				{
					case Lab3D.strPropertyDefaultType_Input_String:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property");
						// All four text-input types are filled from the float fInitProperty
						// through ToString, so a string or int row shows that number as text.
						gmeTmp.GetComponent<InputField>().text = ps.fInitProperty.ToString();
						break;
					case Lab3D.strPropertyDefaultType_Float:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property");
						gmeTmp.GetComponent<InputField>().text = ps.fInitProperty.ToString();
						break;
					case Lab3D.strPropertyDefaultType_Double:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property");
						gmeTmp.GetComponent<InputField>().text = ps.fInitProperty.ToString();
						break;
					case Lab3D.strPropertyDefaultType_Int:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Input_Property");
						gmeTmp.GetComponent<InputField>().text = ps.fInitProperty.ToString();
						break;
					case Lab3D.strPropertyDefaultType_Boolean:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Toggle_Property");
						gmeTmp.GetComponent<Toggle>().isOn = ps.bInitProperty;
						break;
					case Lab3D.strPropertyDefaultType_Dropdown_String:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Dropdown_String");
						// The dropdown is set to the entry equal to ps.strProperty, the last
						// applied value, or to index 0 when no entry matches.
						iSelected = 0;
						for (j = 0; j < ps.dropdownLists.Count; j++)
						{
							if (ps.strProperty == ps.dropdownLists[j])
								iSelected = j;
						}
						m_dropdown = gmeTmp.GetComponent<Dropdown>();
						m_dropdown.value = iSelected;
						m_dropdown.RefreshShownValue();
						break;
					case Lab3D.strPropertyDefaultType_Slider:
						gmeTmp = Lab3D.GetChildGameObjectByName(this.gmeContent.transform.GetChild(i).gameObject, "Sl_Slider_Property");
						gmeTmp.GetComponent<Slider>().value = ps.fInitProperty;
						break;
				}
			}
			i++;
		}
	}

	public void OnButtonBLClick()
	{
		GameObject m_object = null;

		// The window is looked up by the name given to it below, so at most one copy is created
		// while one exists.
		m_object = GameObject.Find("SL_BindingList(VR)");

		if (m_object == null)
		{
			m_object = Instantiate(Resources.Load("UI/Canvas/SL_WidthOf400"), Vector3.zero, Quaternion.identity) as GameObject;
			m_object.name = "SL_BindingList(VR)";
			// It is parented to the canvas found by CSTR.strObjCanvasTopLayer, which must exist in
			// the scene.
			m_object.transform.SetParent(GameObject.Find(CSTR.strObjCanvasTopLayer).transform);
			// The scale is the ratio of the two Lab3D scale values on every axis: a base of 1 with
			// a form scale of 2 gives 0.5.
			m_object.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

			// In 3D or VR the window keeps its local x and is moved to local y and z of 0;
			// otherwise it is placed at the screen centre in world space, using integer halves, so
			// a 1921 by 1081 screen gives 960 and 540.
			if (CameraMain_S.Is3D || CameraMain_S.IsVR)
				m_object.transform.localPosition = new Vector3(m_object.transform.localPosition.x, 0, 0);
			else
				m_object.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
	}
}
