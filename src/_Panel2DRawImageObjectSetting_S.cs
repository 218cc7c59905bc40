/*
 * Edits the settings of the selected LabObject2DRawImage through a panel. Start copies the
 * object's file name, texture, sizes, colors, lock flags and text link into the panel's fields and
 * controls. OnApply validates the edited values, writes them all back and marks the object
 * changed. While the first lock toggle is on, the width/height handlers keep the first size pair
 * at the image's aspect ratio. Choosing a file opens a native open-file dialog, and the GetImage
 * coroutine loads the image, fits its size to the screen and replaces the panel's working texture,
 * which reaches the object only on the next successful apply.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _Panel2DRawImageObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// Target object, resolved in Start from Lab3D's last selected name; stays null if that lookup
	/// fails or finds another type.
	/// </summary>
	LabObject2DRawImage labObj2DRawImage;

	GameObject gmeCanvasMain;

	public InputField inputFieldWidth_now;
	public InputField inputFieldHeight_now;

	public InputField inputFieldWidth1;
	public InputField inputFieldHeight1;
	public InputField inputFieldWidth2;
	public InputField inputFieldHeight2;

	public Image imageColor1;
	public Image imageBG1;
	public Image imageColor2;
	public Image imageBG2;

	public Toggle toggleLockScale1;
	public Toggle toggleLockScale2;
	public Dropdown dropDownRelativeType;
	public Toggle toggleIsTextPositionLock;
	public Button buttonSelectFile;

	public Text textFileName;

	/// <summary>
	/// Width divided by height of the current image, used to derive one side of the first size pair
	/// from the other; refreshed by GetImage and written back on apply.
	/// </summary>
	float fSourceScale;
	/// <summary>
	/// Pixel size of the loaded image after GetImage's screen fitting, passed through to the object
	/// unchanged on apply.
	/// </summary>
	float fWidth, fHeight;

	/// <summary>
	/// Set only at the end of a fully validated OnApply, so OnOkClick can tell whether to close.
	/// </summary>
	bool isApplyOK;
	/// <summary>
	/// Working texture: the object's own at start, or a copy made by GetImage; the object receives
	/// it only in OnApply.
	/// </summary>
	Texture2D texture2D;

	// Start is called before the first frame update
	void Start()
	{
		// The canvas scale is used later in OnApply and GetImage; a missing canvas is only logged
		// here.
		gmeCanvasMain = GameObject.Find("Canvas_Main");
		if (gmeCanvasMain == null)
		{
			Debug.LogError("Canvas_Main not found");
		}

		labObj2DRawImage = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DRawImage;
		// With no matching object, the panel keeps its default control values.
		if (labObj2DRawImage == null)
		{
			return;
		}

		textFileName.text = labObj2DRawImage.strFileName;
		texture2D = labObj2DRawImage.texture2D;
		// The "0.##" format prints at most two decimals, so 225.004 shows as 225.
		inputFieldWidth_now.text = labObj2DRawImage.fWidth_now.ToString("0.##");
		inputFieldHeight_now.text = labObj2DRawImage.fHeight_now.ToString("0.##");
		inputFieldWidth1.text = labObj2DRawImage.fWidth1.ToString("0.##");
		inputFieldHeight1.text = labObj2DRawImage.fHeight1.ToString("0.##");
		inputFieldWidth2.text = labObj2DRawImage.fWidth2.ToString("0.##");
		inputFieldHeight2.text = labObj2DRawImage.fHeight2.ToString("0.##");
		fSourceScale = labObj2DRawImage.fSourceScale;
		fWidth = labObj2DRawImage.fWidth;
		fHeight = labObj2DRawImage.fHeight;
		imageColor1.color = labObj2DRawImage.colRawImage1;
		imageColor2.color = labObj2DRawImage.colRawImage2;
		imageBG1.color = labObj2DRawImage.colBG1;
		imageBG2.color = labObj2DRawImage.colBG2;
		toggleLockScale1.isOn = labObj2DRawImage.isLockScale1;
		toggleLockScale2.isOn = labObj2DRawImage.isLockScale2;

		// Index 0 is the literal "null" entry, meaning no link. The remaining options list every
		// other lab object by showName and skip the edited object itself.
		dropDownRelativeType.options.Clear();
		Dropdown.OptionData option = new Dropdown.OptionData();
		option.text = "null";
		dropDownRelativeType.options.Add(option);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] == labObj2DRawImage)
			{
				continue;
			}
			option = new Dropdown.OptionData();
			option.text = Lab3D.labObjs[i].showName;
			dropDownRelativeType.options.Add(option);
		}
		dropDownRelativeType.value = 0;

		// Reselects the current link by matching showName text. The first option with that name
		// wins, and an unmatched name leaves index 0 selected.
		if (labObj2DRawImage.labObjTextLink != null)
		{
			for (int i = 0; i < dropDownRelativeType.options.Count; i++)
			{
				if (dropDownRelativeType.options[i].text == labObj2DRawImage.labObjTextLink.showName)
				{
					dropDownRelativeType.value = i;
					break;
				}
			}
		}

		toggleIsTextPositionLock.isOn = labObj2DRawImage.isTextPositionLock;
	}

	public void OnImageColor1Click()
	{
		// Opens the shared color box for this swatch; OnApply later reads whatever color the
		// swatch Image holds.
		CameraMain_S cameraMain_S = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColor1.gameObject, imageColor1.color);
	}

	public void OnImageColor2Click()
	{
		CameraMain_S cameraMain_S = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageColor2.gameObject, imageColor2.color);
	}

	public void OnImageBG1Click()
	{
		CameraMain_S cameraMain_S = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageBG1.gameObject, imageBG1.color);
	}

	public void OnImageBG2Click()
	{
		CameraMain_S cameraMain_S = GameObject.Find("Main Camera").GetComponent<CameraMain_S>();
		cameraMain_S.ShowColorBox(imageBG2.gameObject, imageBG2.color);
	}

	public void OnOkClick()
	{
		OnApply();
		if (isApplyOK)
		{
			// Closes the panel only when every check in OnApply passed; on failure it stays open
			// with the message box shown.
			Destroy(gameObject);
		}
	}

	public void OnApply()
	{
		// Each failed check shows a message, passes the offending input field to ShowMessageBox
		// and returns before any field of the object is written, so a rejected apply leaves the
		// object untouched.
		isApplyOK = false;

		if (textFileName.text == string.Empty || textFileName.text == "null")
		{
			Lab3D.ShowMessageBox("Error", "图片文件名不能为空", 0, null);
			return;
		}

		float result;

		if (!float.TryParse(inputFieldWidth1.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值不合法", 0, inputFieldWidth1);
			return;
		}
		// The accepted range is 20 to 3000 inclusive, the same bound used for all six size fields
		// and in the end-edit handlers.
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值大于手机屏幕大小的0.7倍", 0, inputFieldWidth1);
			return;
		}

		if (!float.TryParse(inputFieldHeight1.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "图片显示高度Y值不合法", 0, inputFieldHeight1);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "图片显示高度Y值大于手机屏幕大小的0.7倍", 0, inputFieldHeight1);
			return;
		}

		if (!float.TryParse(inputFieldWidth2.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "文字链接的相对大小X值不合法", 0, inputFieldWidth2);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "文字链接的相对大小X值大于手机屏幕大小的0.7倍", 0, inputFieldWidth2);
			return;
		}

		if (!float.TryParse(inputFieldHeight2.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "文字链接的相对大小Y值不合法", 0, inputFieldHeight2);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "文字链接的相对大小Y值大于手机屏幕大小的0.7倍", 0, inputFieldHeight2);
			return;
		}

		if (!float.TryParse(inputFieldWidth_now.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "请输入正确的显示区域宽高", 0, inputFieldWidth_now);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "请输入正确的显示区域宽高", 0, inputFieldWidth_now);
			return;
		}

		if (!float.TryParse(inputFieldHeight_now.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "请输入正确的显示区域宽高", 0, inputFieldHeight_now);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "请输入正确的显示区域宽高", 0, inputFieldHeight_now);
			return;
		}

		// Every size text already passed TryParse above, so these Parse calls see the same valid
		// strings.
		labObj2DRawImage.strFileName = textFileName.text;
		labObj2DRawImage.texture2D = texture2D;
		labObj2DRawImage.fWidth1 = float.Parse(inputFieldWidth1.text);
		labObj2DRawImage.fWidth2 = float.Parse(inputFieldWidth2.text);
		labObj2DRawImage.fWidth_now = float.Parse(inputFieldWidth_now.text);
		labObj2DRawImage.fHeight1 = float.Parse(inputFieldHeight1.text);
		labObj2DRawImage.fHeight2 = float.Parse(inputFieldHeight2.text);
		labObj2DRawImage.fHeight_now = float.Parse(inputFieldHeight_now.text);
		labObj2DRawImage.fSourceScale = fSourceScale;
		labObj2DRawImage.fWidth = fWidth;
		labObj2DRawImage.fHeight = fHeight;
		labObj2DRawImage.colRawImage1 = imageColor1.color;
		labObj2DRawImage.colRawImage2 = imageColor2.color;
		labObj2DRawImage.colBG1 = imageBG1.color;
		labObj2DRawImage.colBG2 = imageBG2.color;
		labObj2DRawImage.isLockScale1 = toggleLockScale1.isOn;
		labObj2DRawImage.isLockScale2 = toggleLockScale2.isOn;
		// The selected option's text decides the link; "null" clears it.
		labObj2DRawImage.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;

		if (labObj2DRawImage.strTextLinkOtherObjectShowName != "null")
		{
			// If no object carries that showName, the link becomes null and textPosition keeps its
			// previous value.
			labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
			if (labObj2DRawImage.labObjTextLink != null)
			{
				string strLinkName = labObj2DRawImage.labObjTextLink.gmeObj.name;
				if (strLinkName.StartsWith("LabObjectTable") || strLinkName.StartsWith("LabObjectCurve") || strLinkName.StartsWith("LabObjectText") || strLinkName.StartsWith("LabObjectkm"))
				{
					// For linked objects whose names start with these prefixes, textPosition is
					// the offset between the two transform positions, with each axis divided by
					// the matching canvas scale; an offset of (100, 50) on a canvas scaled 0.5
					// gives (200, 100).
					labObj2DRawImage.textPosition = new Vector2(((Vector2)labObj2DRawImage.labObjTextLink.gmeObj.transform.position - (Vector2)labObj2DRawImage.gmeObj.transform.position).x / gmeCanvasMain.transform.localScale.x, ((Vector2)labObj2DRawImage.labObjTextLink.gmeObj.transform.position - (Vector2)labObj2DRawImage.gmeObj.transform.position).y / gmeCanvasMain.transform.localScale.y);
				}
				else
				{
					// Other linked objects are first projected from world to screen through the
					// main camera. The offset from this image's position is then divided by the
					// canvas x scale on both axes.
					Vector2 vecScreenPos = Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position);
					labObj2DRawImage.textPosition = (vecScreenPos - (Vector2)labObj2DRawImage.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
				}
			}
		}
		else
		{
			// Without a link, textPosition holds this object's own position.
			labObj2DRawImage.textPosition = (Vector2)labObj2DRawImage.gmeObj.transform.position;
			labObj2DRawImage.labObjTextLink = null;
		}

		labObj2DRawImage.isTextPositionLock = toggleIsTextPositionLock.isOn;
		labObj2DRawImage.isChanged = true;
		isApplyOK = true;
	}

	public void EndEditWidth()
	{
		// Acts only while the first lock toggle is on. Height then follows width through
		// fSourceScale: width 400 with a 1920x1080 source (ratio about 1.78) gives height 225.
		if (!toggleLockScale1.isOn)
		{
			return;
		}
		float result;
		if (!float.TryParse(inputFieldWidth1.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值不合法", 0, inputFieldWidth1);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值大于手机屏幕大小的0.7倍", 0, inputFieldWidth1);
			return;
		}
		inputFieldHeight1.text = (result / fSourceScale).ToString("0.##");
	}

	public void EndEditHeight()
	{
		if (!toggleLockScale1.isOn)
		{
			return;
		}
		float result;
		if (!float.TryParse(inputFieldHeight1.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "图片显示高度Y值不合法", 0, inputFieldHeight1);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "图片显示高度Y值大于手机屏幕大小的0.7倍", 0, inputFieldHeight1);
			return;
		}
		// Inverse of EndEditWidth: width is height times fSourceScale, so height 225 at ratio 1.78
		// gives 400.
		inputFieldWidth1.text = (result * fSourceScale).ToString("0.##");
	}

	/// <summary>
	/// Turning the lock on re-derives the height from the current width in the same way as
	/// EndEditWidth, so the pair snaps to the source ratio at once.
	/// </summary>
	public void OnToggle1Changed()
	{
		if (!toggleLockScale1.isOn)
		{
			return;
		}
		float result;
		if (!float.TryParse(inputFieldWidth1.text, out result))
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值不合法", 0, inputFieldWidth1);
			return;
		}
		if (result < 20f || result > 3000f)
		{
			Lab3D.ShowMessageBox("Error", "图片显示宽度X值大于手机屏幕大小的0.7倍", 0, inputFieldWidth1);
			return;
		}
		inputFieldHeight1.text = (result / fSourceScale).ToString("0.##");
	}

	public void OnSelectFileButtonClick()
	{
		Lab3D.mouseX = -3e+06f;
		Lab3D.mouseY = -3e+06f;

		string strFileName = string.Empty;
		OpenFileName openFileName = new OpenFileName();
		// The dialog structure carries its own marshalled size. The file and title strings are
		// preallocated buffers whose lengths, 1024 and 256 characters, are passed as their
		// capacities.
		openFileName.structSize = Marshal.SizeOf(openFileName);
		// Filter entries are separated by null characters: a description followed by its pattern
		// list.
		openFileName.filter = "Image Files(*.jpg;*.png)\0*.jpg;*.png\0";
		openFileName.file = new string(new char[1024]);
		openFileName.maxFile = openFileName.file.Length;
		openFileName.fileTitle = new string(new char[256]);
		openFileName.maxFileTitle = openFileName.fileTitle.Length;
		openFileName.initialDir = Application.dataPath;
		openFileName.title = "Select Image";
		openFileName.defExt = string.Empty;
		openFileName.flags = 0x00081A08;

		// A cancelled dialog leaves strFileName empty, so nothing is loaded.
		if (WinDll.GetOpenFileName(openFileName))
		{
			strFileName = openFileName.file;
		}

		if (strFileName != string.Empty)
		{
			StartCoroutine(GetImage(strFileName));
		}
	}

	IEnumerator GetImage(string FileName)
	{
		// Screen aspect ratio, for example about 1.78 for 1280x720, is compared with the image's
		// ratio to pick which side limits the fit.
		float fScreenScale = (float)Screen.width / Screen.height;
		WWW www = new WWW("file://" + FileName);
		yield return www;

		// On a load error, the previous file name, sizes and texture stay as they were.
		if (www == null || !string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Failed to load image");
			Lab3D.ShowMessageBox("Error", "Failed to load image", 0, null);
			yield break;
		}

		Texture2D texLoaded = www.texture;
		fWidth = texLoaded.width;
		fHeight = texLoaded.height;
		fSourceScale = fWidth / fHeight;

		// An image wider than the screen ratio is limited by width, otherwise by height, each to
		// 0.7 of the screen size divided by the canvas x scale. A 2000x1000 image on a 1280x720
		// screen with canvas scale 1 has ratio 2, so width becomes 896 and height 448. Images
		// already within the limit keep their pixel size.
		if (fSourceScale > fScreenScale)
		{
			if (fWidth > Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f)
			{
				fWidth = Screen.width / gmeCanvasMain.transform.localScale.x * 0.7f;
				fHeight = fWidth / fSourceScale;
			}
		}
		else
		{
			if (fHeight > Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f)
			{
				fHeight = Screen.height / gmeCanvasMain.transform.localScale.x * 0.7f;
				fWidth = fHeight * fSourceScale;
			}
		}

		inputFieldWidth1.text = fWidth.ToString("0.##");
		inputFieldHeight1.text = fHeight.ToString("0.##");
		textFileName.text = FileName;

		// Copies the pixels into a new texture that the panel owns and rebuilds its mipmaps with
		// Apply(true), then destroys the downloaded texture.
		texture2D = new Texture2D(texLoaded.width, texLoaded.height);
		texture2D.SetPixels(texLoaded.GetPixels());
		texture2D.Apply(true);
		Destroy(texLoaded);
		texture2D.filterMode = FilterMode.Bilinear;
		Debug.Log("Image loaded");
	}
}
