/*
 * Drives a settings dialog for the electrics scene. Start copies the shared values from
 * ElectricsCommon and Lab3D into the widgets, and copies the discovery notes into a private
 * working copy. The click handlers then change only the widgets and that copy. OnOK checks the
 * numeric fields first, then writes everything back and destroys the dialog. OnCancel destroys the
 * dialog without writing anything. Six panel handlers and OnNotesEndEdit share one notes box,
 * using the active panel to decide which of the six note slots it edits.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _ElectricsGlobalSetting_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.gmePanelBase.SetActive(true);
		this.gmePanelBlackboard.SetActive(false);
		// Each background type string maps to a dropdown index (0, 1 or 2), the same mapping OnOK
		// uses in reverse. A string that matches none of them leaves the dropdown at whatever
		// value it already had.
		if (ElectricsCommon.strBackgroundType == "教室")
		{
			this.dropdownBackgroundType.value = 0;
		}
		else if (ElectricsCommon.strBackgroundType == "背景图")
		{
			this.dropdownBackgroundType.value = 1;
		}
		else if (ElectricsCommon.strBackgroundType == "黑板")
		{
			this.dropdownBackgroundType.value = 2;
		}
		this.imageColBackground.color = ElectricsCommon.colBackground;
		this.imageColDesktop.color = ElectricsCommon.colDesktopColor;
		// Drops the first character of the stored rule, so "F3" shows as "3". strNumberRule must
		// hold at least one character, or Substring throws.
		this.inputfiledNumberRule.text = Lab3D.strNumberRule.Substring(1, Lab3D.strNumberRule.Length - 1);
		this.sliderWidthWire.value = ElectricsCommon.fWidthWire;
		this.imageColWire.color = ElectricsCommon.colWire;
		this.imageColDirectI.color = ElectricsCommon.colDirectI;
		this.imageColDirectDZ.color = ElectricsCommon.colDirectDZ;
		this.inputfieldDirectIMax.text = ElectricsCommon.fMaxDirectI.ToString();
		this.inputfieldDirectIMin.text = ElectricsCommon.fMinDirectI.ToString();
		// Copying into a private instance keeps the shared notes unchanged until OnOK copies them
		// back, so Cancel discards edits.
		this.discoveryNotes.Copy(ElectricsCommon.discoveryNotes);
		this.inputFieldText.text = this.discoveryNotes.strTitle;
		this.inputFieldText1.text = this.discoveryNotes.strText1;
		this.inputFieldText2.text = this.discoveryNotes.strText2;
		this.inputFieldText3.text = this.discoveryNotes.strText3;
		this.inputFieldText4.text = this.discoveryNotes.strText4;
		this.inputFieldText5.text = this.discoveryNotes.strText5;
		this.inputFieldText6.text = this.discoveryNotes.strText6;
		this.inputFieldTextNotes.text = this.discoveryNotes.strText1_Notes;
		// Panel 1 starts selected, which matches loading strText1_Notes into the notes box just
		// above. OnNotesEndEdit relies on this pairing.
		this.gmePanel1.SetActive(true);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(false);
		if (!this.discoveryNotes.isShowLine)
		{
			this.gmePanelLine.SetActive(false);
			this.ToggleIsShowLine.isOn = false;
		}
		else
		{
			this.gmePanelLine.SetActive(true);
			this.ToggleIsShowLine.isOn = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Keeps the line panel's visibility in step with the toggle every frame. The toggle's
		// state is written into the notes only on OK.
		if (this.ToggleIsShowLine.isOn)
		{
			this.gmePanelLine.SetActive(true);
		}
		else
		{
			this.gmePanelLine.SetActive(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageBackgroundClick()
	{
		// Each colour handler opens the colour box on the MainCamera's CameraMain_S and passes the
		// swatch and its current colour. OnOK later reads the colours straight from these swatch
		// images.
		CameraMain_S cameraMain_S = GameObject.Find("MainCamera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(this.imageColBackground.gameObject, this.imageColBackground.color);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageDesktopClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find("MainCamera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(this.imageColDesktop.gameObject, this.imageColDesktop.color);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageWireClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find("MainCamera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(this.imageColWire.gameObject, this.imageColWire.color);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageDirectIClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find("MainCamera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(this.imageColDirectI.gameObject, this.imageColDirectI.color);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageDirectDZClick()
	{
		CameraMain_S cameraMain_S = GameObject.Find("MainCamera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(this.imageColDirectDZ.gameObject, this.imageColDirectDZ.color);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCancel() { UnityEngine.Object.Destroy(base.gameObject); }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnOK()
	{
		// Every check runs before any shared value is written, so a rejected entry leaves all
		// global settings exactly as they were. Each failure points its message box at the
		// offending field and returns.
		float value = 0f;
		if (!float.TryParse(this.inputfieldDirectIMax.text, out value))
		{
			Lab3D.ShowMessageBox("错误", "最大电流必须>0", 0, this.inputfieldDirectIMax);
			return;
		}
		if (value <= 0f)
		{
			Lab3D.ShowMessageBox("错误", "最大电流必须>0", 0, this.inputfieldDirectIMax);
			return;
		}
		// value is reused, so from here on it holds the minimum current, not the maximum.
		if (!float.TryParse(this.inputfieldDirectIMin.text, out value))
		{
			Lab3D.ShowMessageBox("错误", "最小电流必须>0", 0, this.inputfieldDirectIMin);
			return;
		}
		if (value <= 0f)
		{
			Lab3D.ShowMessageBox("错误", "最小电流必须>0", 0, this.inputfieldDirectIMin);
			return;
		}
		// Minimum above maximum is rejected, for example max 2 and min 3. Equal values pass. Parse
		// cannot throw here because TryParse already accepted the same text.
		if (value > float.Parse(this.inputfieldDirectIMax.text))
		{
			Lab3D.ShowMessageBox("错误", "数字规则条件下最大值不可低于最小值", 0, this.inputfieldDirectIMin);
			return;
		}
		int numberRule;
		if (!int.TryParse(this.inputfiledNumberRule.text, out numberRule))
		{
			Lab3D.ShowMessageBox("错误", "背景宽度必须>=2米", 0, this.inputfiledNumberRule);
			return;
		}
		// Only whole numbers from 2 to 7 inclusive are accepted.
		if (numberRule < 2 || numberRule > 7)
		{
			Lab3D.ShowMessageBox("错误", "背景宽度必须>=2米", 1, this.inputfiledNumberRule);
			return;
		}

		if (this.dropdownBackgroundType.value == 0)
		{
			ElectricsCommon.strBackgroundType = "教室";
		}
		else if (this.dropdownBackgroundType.value == 1)
		{
			ElectricsCommon.strBackgroundType = "背景图";
		}
		else if (this.dropdownBackgroundType.value == 2)
		{
			ElectricsCommon.strBackgroundType = "黑板";
		}

		Color colorBackground = this.imageColBackground.color;
		// Color(r, g, b) sets alpha to 1, so the background, desktop and wire colours are stored
		// fully opaque. The two direction colours below keep the swatch's alpha.
		ElectricsCommon.colBackground = new Color(colorBackground.r, colorBackground.g, colorBackground.b);
		Color colorDesktop = this.imageColDesktop.color;
		ElectricsCommon.colDesktopColor = new Color(colorDesktop.r, colorDesktop.g, colorDesktop.b);
		// Stores the entry behind the one-letter prefix of a fixed-point format ("F2" as Lab3D
		// starts with), the form that Start strips off again when the dialog next opens.
		Lab3D.strNumberRule = "F" + this.inputfiledNumberRule.text;
		ElectricsCommon.fWidthWire = this.sliderWidthWire.value;
		Color colorWire = this.imageColWire.color;
		ElectricsCommon.colWire = new Color(colorWire.r, colorWire.g, colorWire.b);
		ElectricsCommon.colDirectI = this.imageColDirectI.color;
		ElectricsCommon.colDirectDZ = this.imageColDirectDZ.color;
		// Both texts passed TryParse above, so these parses succeed.
		ElectricsCommon.fMaxDirectI = float.Parse(this.inputfieldDirectIMax.text);
		ElectricsCommon.fMinDirectI = float.Parse(this.inputfieldDirectIMin.text);

		this.discoveryNotes.strTitle = this.inputFieldText.text;
		this.discoveryNotes.strText1 = this.inputFieldText1.text;
		this.discoveryNotes.strText2 = this.inputFieldText2.text;
		this.discoveryNotes.strText3 = this.inputFieldText3.text;
		this.discoveryNotes.strText4 = this.inputFieldText4.text;
		this.discoveryNotes.strText5 = this.inputFieldText5.text;
		this.discoveryNotes.strText6 = this.inputFieldText6.text;
		// Saves the toggle state, which Start reads back to set both the toggle and the line
		// panel.
		if (!this.ToggleIsShowLine.isOn)
		{
			this.discoveryNotes.isShowLine = false;
		}
		else
		{
			this.discoveryNotes.isShowLine = true;
		}
		// The working copy also holds any edited per-item notes, which OnNotesEndEdit gathered.
		ElectricsCommon.discoveryNotes.Copy(this.discoveryNotes);

		// The blackboard is refreshed only if that object exists in the scene. Find returns null
		// otherwise.
		GameObject gameObject = GameObject.Find("PlaneBlackboard_Discovery");
		if (gameObject != null)
		{
			gameObject.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
		}
		Lab3D.UpdatePlayerAndPlayerControl();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText1Down()
	{
		// Exactly one of the six panels is left active, and the shared notes box is loaded with
		// that item's notes. Its active flag then tells OnNotesEndEdit where to save the text. The
		// other five handlers follow the same pattern.
		this.gmePanel1.SetActive(true);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(false);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText1_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText2Down()
	{
		this.gmePanel1.SetActive(false);
		this.gmePanel2.SetActive(true);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(false);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText2_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText3Down()
	{
		this.gmePanel1.SetActive(false);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(true);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(false);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText3_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText4Down()
	{
		this.gmePanel1.SetActive(false);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(true);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(false);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText4_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText5Down()
	{
		this.gmePanel1.SetActive(false);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(true);
		this.gmePanel6.SetActive(false);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText5_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInputFieldText6Down()
	{
		this.gmePanel1.SetActive(false);
		this.gmePanel2.SetActive(false);
		this.gmePanel3.SetActive(false);
		this.gmePanel4.SetActive(false);
		this.gmePanel5.SetActive(false);
		this.gmePanel6.SetActive(true);
		this.inputFieldTextNotes.text = this.discoveryNotes.strText6_Notes;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnNotesEndEdit()
	{
		// Writes the notes box into the slot of the first active panel, checking panels 1 to 6 in
		// order. If no panel is active, the text is dropped.
		if (this.gmePanel1.activeSelf)
		{
			this.discoveryNotes.strText1_Notes = this.inputFieldTextNotes.text;
		}
		else if (this.gmePanel2.activeSelf)
		{
			this.discoveryNotes.strText2_Notes = this.inputFieldTextNotes.text;
		}
		else if (this.gmePanel3.activeSelf)
		{
			this.discoveryNotes.strText3_Notes = this.inputFieldTextNotes.text;
		}
		else if (this.gmePanel4.activeSelf)
		{
			this.discoveryNotes.strText4_Notes = this.inputFieldTextNotes.text;
		}
		else if (this.gmePanel5.activeSelf)
		{
			this.discoveryNotes.strText5_Notes = this.inputFieldTextNotes.text;
		}
		else if (this.gmePanel6.activeSelf)
		{
			this.discoveryNotes.strText6_Notes = this.inputFieldTextNotes.text;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonBaseDown()
	{
		// ColorBlock is a struct, so the copy must be assigned back. The same copy, with normal
		// and highlighted colours changed, then goes to the other button, whose remaining colour
		// fields become this button's.
		ColorBlock colorBlock = this.gmeButtonBase.GetComponent<Button>().colors;
		colorBlock.normalColor = Lab3D.colorOrangeButton;
		colorBlock.highlightedColor = Lab3D.colorOrangeButton;
		this.gmeButtonBase.GetComponent<Button>().colors = colorBlock;
		colorBlock.normalColor = Color.white;
		colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
		this.gmeButtonBlackboard.GetComponent<Button>().colors = colorBlock;
		this.gmePanelBase.SetActive(true);
		this.gmePanelBlackboard.SetActive(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonBlackboardDown()
	{
		// Mirror of OnButtonBaseDown with the roles swapped: this button gets the selected orange
		// and its panel is shown.
		ColorBlock colorBlock = this.gmeButtonBlackboard.GetComponent<Button>().colors;
		colorBlock.normalColor = Lab3D.colorOrangeButton;
		colorBlock.highlightedColor = Lab3D.colorOrangeButton;
		this.gmeButtonBlackboard.GetComponent<Button>().colors = colorBlock;
		colorBlock.normalColor = Color.white;
		colorBlock.highlightedColor = Lab3D.colorOrangeHighLight;
		this.gmeButtonBase.GetComponent<Button>().colors = colorBlock;
		this.gmePanelBlackboard.SetActive(true);
		this.gmePanelBase.SetActive(false);
	}

	public GameObject gmePanelBase;

	public GameObject gmePanelBlackboard;

	public GameObject gmeButtonBase;

	public GameObject gmeButtonBlackboard;

	public Dropdown dropdownBackgroundType;

	public Image imageColBackground;

	public Image imageColDesktop;

	public InputField inputfiledNumberRule;

	public Slider sliderWidthWire;

	public Image imageColWire;

	public Image imageColDirectI;

	public Image imageColDirectDZ;

	public InputField inputfieldDirectIMax;

	public InputField inputfieldDirectIMin;

	public InputField inputFieldText;

	public InputField inputFieldText1;

	public InputField inputFieldText2;

	public InputField inputFieldText3;

	public InputField inputFieldText4;

	public InputField inputFieldText5;

	public InputField inputFieldText6;

	public InputField inputFieldTextNotes;

	public Toggle ToggleIsShowLine;

	public GameObject gmePanel1;

	public GameObject gmePanel2;

	public GameObject gmePanel3;

	public GameObject gmePanel4;

	public GameObject gmePanel5;

	public GameObject gmePanel6;

	public GameObject gmePanelLine;

	/// <summary>
	/// A working copy that only OnOK copies back into ElectricsCommon.discoveryNotes. The per-item
	/// notes live here between panel switches.
	/// </summary>
	private DiscoveryNotes discoveryNotes = new DiscoveryNotes();
}
