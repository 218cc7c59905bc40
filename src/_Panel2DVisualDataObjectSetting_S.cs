/*
 * A settings panel for the most recently selected 2D visual lab object: Start loads that object's
 * colors, rotation, notes, font, offsets, link target and the horizontal and vertical BL settings
 * into the UI controls. The five color swatches open a shared color box through CameraMain_S.
 * OnApply checks every numeric field before it writes anything, then copies the control values
 * back, works out the text position from the chosen link target and sets isChanged. OnOkClick runs
 * OnApply and closes the panel only when isApplyOK reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DVisualDataObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// The object being edited, looked up once in Start; if the selection is not a
	/// LabObject2DVisualData it stays null and Start fills none of the controls.
	/// </summary>
	private LabObject2DVisualData labObj2DVisualData;
	/// <summary>
	/// Only its localScale is used, in OnApply, to convert world-space differences into canvas
	/// units.
	/// </summary>
	private GameObject gmeCanvasMain;
	public Text textRectColor;
	public Text textControlColor;
	public Image imageRectColor;
	public Image imageControlColor;
	public InputField inputFieldRotation;
	public Text textTitle;
	public InputField inputFieldNotes;
	public Image imageTextColor;
	public Image imageBGColor;
	public Image imageTextShadowColor;
	public Slider sliderShadowDeep;
	public Dropdown dropDownFontName;
	public Dropdown dropDownFontStyle;
	public InputField inputFieldFontSize;
	public InputField inputFieldDistanceX;
	public InputField inputFieldDistanceY;
	public Dropdown dropDownBLX;
	public Dropdown dropDownBLY;
	public InputField inputFieldScaleX;
	public InputField inputFieldScaleY;
	public Dropdown dropDownRelativeType;
	public Toggle toggleIsTextPositionLock;

	/// <summary>
	/// 应用结果，true表示该界面内输入的内容，均能成功应用于被修改对象。
	/// </summary>
	private bool isApplyOK;

	// Use this for initialization
	private void Start()
	{
		//查找2D摄像机面板空间
		gmeCanvasMain = GameObject.Find("CanvasMain");
		if (gmeCanvasMain == null)
		{
			Debug.LogError("没有找到界面框架");
		}

		//直接查找最近选取的对象
		labObj2DVisualData = Lab3D.FindLabObjectByName(
			Lab3D.lastSelectedGmeObjName) as LabObject2DVisualData;
		// Returning here leaves every control at its scene default.
		if (labObj2DVisualData == null)
		{
			return;
		}

		//这是把当前选取的对象的信息，展现在用户界面上，与对象相关的下拉菜单的内容
		//也是随着对象的不同而不同

		//颜色说明文字随对象类型而不同
		if (labObj2DVisualData.name.StartsWith("ObjectNamePrefix"))
		{
			// The label wording depends on the object's name prefix; the colors shown beneath the
			// labels are the same in both cases.
			textControlColor.text = "ControlColorLabel1";
			textRectColor.text = "RectColorLabel1";
		}
		else
		{
			textControlColor.text = "ControlColorLabel2";
			textRectColor.text = "RectColorLabel2";
		}

		//背景颜色
		imageRectColor.color = labObj2DVisualData.colRect;

		//控制点颜色
		imageControlColor.color = labObj2DVisualData.colControl;

		//角度
		inputFieldRotation.text = labObj2DVisualData.eulerAngles0.z.ToString(Lab3D.strNumberRule);

		//标题
		textTitle.text = labObj2DVisualData.showName;

		//添加备注，注意这里不用截短，前面已经截短了
		inputFieldNotes.text = labObj2DVisualData.strHandleText;

		//文字颜色
		imageTextColor.color = labObj2DVisualData.textColor;
		//背景颜色
		imageBGColor.color = labObj2DVisualData.textBGColor;
		//阴影颜色
		imageTextShadowColor.color = labObj2DVisualData.textShadowColor;
		//阴影深度
		sliderShadowDeep.value = Mathf.Pow(labObj2DVisualData.fShadowDeep, 0.33333334F);

		//字体名称选择
		for (int i = 0; i < dropDownFontName.options.Count; i++)
		{
			// Matching is on exact option text and stops at the first hit; if no option matches,
			// the dropdown keeps the value it already had.
			if (dropDownFontName.options[i].text == labObj2DVisualData.textFont)
			{
				dropDownFontName.value = i;
				break;
			}
		}

		//字体样式，这里的字样不能写英文，因为对应的字体名称列表，需要中文
		for (int j = 0; j < dropDownFontStyle.options.Count; j++)
		{
			// The stored style string must equal an option's text exactly, so the option list and
			// the saved values have to use the same wording.
			if (dropDownFontStyle.options[j].text == labObj2DVisualData.textFontStyle)
			{
				dropDownFontStyle.value = j;
				break;
			}
		}

		//字体大小
		inputFieldFontSize.text = labObj2DVisualData.textSize.ToString("f1");

		//显示在对象身边的说明
		inputFieldDistanceX.text = labObj2DVisualData.vctHandleRelation.x.ToString("f1");
		// The offsets are shown with one decimal place, so a stored 12.34 appears as 12.3 and is
		// saved that way if the user applies.
		inputFieldDistanceY.text = labObj2DVisualData.vctHandleRelation.y.ToString("f1");

		//说明的相对类型，一开始则是不指示
		dropDownRelativeType.options.Clear();
		// Option 0 is always the manual entry, and OnApply treats that text as "no link"; the
		// entries after it are the showName of every other lab object, with the object itself
		// skipped by reference.
		Dropdown.OptionData opClear = new Dropdown.OptionData();
		opClear.text = "手动设置";
		dropDownRelativeType.options.Add(opClear);
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			//对象自身
			if (ReferenceEquals(Lab3D.labObjs[i], labObj2DVisualData))
				continue;

			Dropdown.OptionData op = new Dropdown.OptionData();
			op.text = Lab3D.labObjs[i].showName;
			dropDownRelativeType.options.Add(op);
		}
		//如果对象本身没有指定，则使用不指示
		dropDownRelativeType.value = 0;
		// The current link is found again by showName; when two objects share a showName the first
		// one wins, and if nothing matches the selection stays at 0.
		if (labObj2DVisualData.labObjTextLink != null)//正常情况
		{
			for (int i = 0; i < dropDownRelativeType.options.Count; i++)
			{
				if (dropDownRelativeType.options[i].text == labObj2DVisualData.labObjTextLink.showName)
				{
					dropDownRelativeType.value = i;
					break;
				}
			}
		}

		//是否大厅锁定
		toggleIsTextPositionLock.isOn = labObj2DVisualData.isTextPositionLock;

		//水平处理点判断
		dropDownBLX.options.Clear();
		// The manual entry takes index 0, so BLs[i] sits at option i + 1; for example, if strBL_x
		// equals BLs[2].name the value becomes 3.
		Dropdown.OptionData opNone = new Dropdown.OptionData();
		opNone.text = "手动设置";
		dropDownBLX.options.Add(opNone);
		//默认为手动编辑
		dropDownBLX.value = 0;
		// The caption text is written next to each value change so the visible label always
		// matches the chosen option.
		dropDownBLX.captionText.text = dropDownBLX.options[dropDownBLX.value].text;
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			string strName = LabProgram.BLs[i].name;
			Dropdown.OptionData op = new Dropdown.OptionData();
			op.text = strName;
			dropDownBLX.options.Add(op);

			// There is no break here, so if several BLs share a name the last match is the one
			// selected.
			if (labObj2DVisualData.strBL_x == LabProgram.BLs[i].name)
			{
				dropDownBLX.value = i + 1;
				dropDownBLX.captionText.text = dropDownBLX.options[i + 1].text;
			}
		}

		// Unlike the offsets, the scales use the default ToString with no rounding.
		inputFieldScaleX.text = labObj2DVisualData.fScale_x.ToString();

		//垂直处理点判断
		dropDownBLY.options.Clear();
		Dropdown.OptionData opNoneY = new Dropdown.OptionData();
		opNoneY.text = "手动设置";
		dropDownBLY.options.Add(opNoneY);
		//默认为手动设置数值
		dropDownBLY.value = 0;
		dropDownBLY.captionText.text = dropDownBLY.options[dropDownBLY.value].text;
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			string strName = LabProgram.BLs[i].name;
			Dropdown.OptionData op = new Dropdown.OptionData();
			op.text = strName;
			dropDownBLY.options.Add(op);

			if (labObj2DVisualData.strBL_y == LabProgram.BLs[i].name)
			{
				dropDownBLY.value = i + 1;
				dropDownBLY.captionText.text = dropDownBLY.options[i + 1].text;
			}
		}

		inputFieldScaleY.text = labObj2DVisualData.fScale_y.ToString();
	}




	// Update is called once per frame
	private void Update(){}





	/// <summary>
	/// 在该处，调用CameraMain_S的ShowColorBox函数
	/// </summary>
	public void OnImageRectColorClick()
	{
		// Each click passes the swatch and its current color to the color box; OnApply later reads
		// the swatch color, so any chosen color must end up on that Image.
		GameObject gme = GameObject.Find("CameraMain");
		CameraMain_S camera = gme.GetComponent<CameraMain_S>();
		camera.ShowColorBox(imageRectColor.gameObject, imageRectColor.color);
	}





	public void OnImageControlColorClick()
	{
		GameObject gme = GameObject.Find("CameraMain");
		CameraMain_S camera = gme.GetComponent<CameraMain_S>();
		camera.ShowColorBox(imageControlColor.gameObject, imageControlColor.color);
	}





	/// <summary>
	/// 文字颜色
	/// </summary>
	public void OnImageTextColorClick()
	{
		GameObject gme = GameObject.Find("CameraMain");
		CameraMain_S camera = gme.GetComponent<CameraMain_S>();
		camera.ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
	}




	/// <summary>
	/// 文字的背景颜色
	/// </summary>
	public void OnImageTextGBColorClick()
	{
		GameObject gme = GameObject.Find("CameraMain");
		CameraMain_S camera = gme.GetComponent<CameraMain_S>();
		camera.ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
	}




	public void OnImageShadowColor()
	{
		GameObject gme = GameObject.Find("CameraMain");
		CameraMain_S camera = gme.GetComponent<CameraMain_S>();
		camera.ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
	}




	public void OnOkClick()
	{
		OnApply();
		//这说明修改成功，关闭界面
		if (isApplyOK == true)
		{
			// On a validation failure the panel stays open and the message box points at the bad
			// field.
			Destroy(gameObject);
		}
	}






	/// <summary>
	/// 应用操作，注意与关闭区别，关闭操作
	/// </summary>
	public void OnApply()
	{
		float fSizeTest;


		// The flag is reset first so that a failed check after an earlier successful apply still
		// reports false.
		isApplyOK = false;
		fSizeTest = 0f;
		//设置正确的话，才能继续接下去，否则不行

		//试验角度数字字符串的合法性
		if (float.TryParse(inputFieldRotation.text, out fSizeTest) == false)
		{
			// Each check returns before any field of the object is assigned, so a rejected apply
			// changes nothing.
			Lab3D.ShowMessageBox("提示", "角度填写错误", 0, inputFieldRotation);
			return;
		}

		//字体大小
		if (float.TryParse(inputFieldFontSize.text, out fSizeTest) == false)
		{
			Lab3D.ShowMessageBox("提示", "文字大小填写错误", 0, inputFieldFontSize);
			return;
		}
		// The accepted range is inclusive: 5 and 100 pass, while 4.9 or 100.5 show the message.
		if (fSizeTest < 5f || fSizeTest > 100f)
		{
			Lab3D.ShowMessageBox("提示", "尺寸太大", 0, inputFieldFontSize);
			return;
		}

		//界面上显示的说明文字距离对象本身的位移量
		if (float.TryParse(inputFieldDistanceX.text, out fSizeTest) == false)
		{
			Lab3D.ShowMessageBox("提示", "水平偏移数据填写错误", 0, inputFieldDistanceX);
			return;
		}

		//界面上显示的说明文字距离对象本身的位移量
		if (float.TryParse(inputFieldDistanceY.text, out fSizeTest) == false)
		{
			Lab3D.ShowMessageBox("提示", "垂直偏移数据填写错误", 0, inputFieldDistanceY);
			return;
		}

		//控制点缩放，这里限制不允许是0，否则会陷入死域
		if (float.TryParse(inputFieldScaleX.text, out fSizeTest) == false || fSizeTest == 0f)
		{
			// Only exactly zero is rejected; negative scales pass the check.
			Lab3D.ShowMessageBox("提示", "控制点的缩放填写错误", 0, inputFieldScaleX);
			return;
		}

		//线缩放，这里限制不允许是0，否则会陷入死域
		if (float.TryParse(inputFieldScaleY.text, out fSizeTest) == false || fSizeTest == 0f)
		{
			Lab3D.ShowMessageBox("提示", "线缩放比例填写错误", 0, inputFieldScaleY);
			return;
		}

		//颜色
		labObj2DVisualData.colRect = imageRectColor.color;
		labObj2DVisualData.colControl = imageControlColor.color;

		// Only the z angle is kept, so any x or y rotation is reset to 0. Parse cannot fail here
		// because the same text passed TryParse above.
		labObj2DVisualData.eulerAngles0 =
			new Vector3(0, 0, float.Parse(inputFieldRotation.text));
		//备注
		labObj2DVisualData.strHandleText = inputFieldNotes.text;

		//颜色
		labObj2DVisualData.textColor = imageTextColor.color;
		labObj2DVisualData.textBGColor = imageBGColor.color;
		// The shadow depth is saved as the cube of the slider value, the inverse of the cube root
		// used in Start; a slider value of 0.5 stores 0.125.
		labObj2DVisualData.textShadowColor = imageTextShadowColor.color;

		//阴影深度,越来越亮
		//实际转换，为了阴影深度的渐变
		labObj2DVisualData.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;

		//文字
		labObj2DVisualData.textFont = dropDownFontName.options[dropDownFontName.value].text;
		//文字的字体样式
		labObj2DVisualData.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;

		//字体大小
		labObj2DVisualData.textSize = float.Parse(inputFieldFontSize.text);

		// The offset is always in the plane, with z set to 0.
		labObj2DVisualData.vctHandleRelation =
			new Vector3(float.Parse(inputFieldDistanceX.text), float.Parse(inputFieldDistanceY.text), 0);

		//链接物体的信息
		labObj2DVisualData.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
		// "手动设置" 
		if (labObj2DVisualData.strTextLinkOtherObjectShowName != "手动设置")
		{
			// If no object has this showName, the link becomes null and textPosition keeps its
			// previous value.
			labObj2DVisualData.labObjTextLink = Lab3D.FindLabObjectByShowName(
				labObj2DVisualData.strTextLinkOtherObjectShowName);

			if (labObj2DVisualData.labObjTextLink != null)
			{
				// The target's name prefix decides between a world-space difference and a
				// screen-space position.
				string strLinkName = labObj2DVisualData.labObjTextLink.gmeObj.name;
				// 如果是线条、线条曲线等
				if (strLinkName.StartsWith("LabObjectTable")
					|| strLinkName.StartsWith("LabObjectCurve")
					|| strLinkName.StartsWith("LinkObjectPrefix1")
					|| strLinkName.StartsWith("LinkObjectPrefix2"))
				{
					//相对位置等于目标物体的位移量
					Vector3 vctV3 = labObj2DVisualData.labObjTextLink.gmeObj.transform.position;
					// For example, with the target at x = 300, this object at x = 100 and a canvas
					// scale of 0.5, the x offset is (300 - 100) / 0.5 = 400.
					labObj2DVisualData.textPosition = new Vector2(
						//这里除以N是为了消除1:N缩放的影响
						(vctV3.x - labObj2DVisualData.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
						(vctV3.y - labObj2DVisualData.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
					);
				}
				else
				{
					//按目标物体的屏幕位置计算
					Vector2 v2 = Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position);
					// The screen point minus this object's position is divided by the canvas x
					// scale for both components.
					labObj2DVisualData.textPosition = (v2 - (Vector2)labObj2DVisualData.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
				}
			}
		}
		else
		{//最简单的情况，手动设置位置，不复杂，但是只能一对一，有点呆板
			// In manual mode the text is anchored at the object's own position and any earlier
			// link is cleared.
			labObj2DVisualData.textPosition = (Vector2)labObj2DVisualData.gmeObj.transform.position;
			labObj2DVisualData.labObjTextLink = null;
		}

		//其他更新
		labObj2DVisualData.isTextPositionLock = toggleIsTextPositionLock.isOn;

		//链接名称,不支持其他类型的链接
		if (dropDownBLX.value != 0)
		{
			// The caption text is stored as the BL name; index 0, the manual entry, is saved as an
			// empty string.
			labObj2DVisualData.strBL_x = dropDownBLX.captionText.text;
		}
		else
		{
			labObj2DVisualData.strBL_x = string.Empty;
		}

		//缩放比例
		labObj2DVisualData.fScale_x = float.Parse(inputFieldScaleX.text);

		//链接名称,不支持其他类型的链接
		if (dropDownBLY.value != 0)
		{
			labObj2DVisualData.strBL_y = dropDownBLY.captionText.text;
		}
		else
		{
			labObj2DVisualData.strBL_y = string.Empty;
		}

		labObj2DVisualData.fScale_y = float.Parse(inputFieldScaleY.text);

		//-----------修改完毕

		//推行绘图状态机的修改功能
		labObj2DVisualData.isChanged = true;
		// The flag is set last so it becomes true only after every field has been written and
		// isChanged has been raised.
		isApplyOK = true;
	}
};
