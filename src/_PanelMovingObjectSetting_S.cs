/*
 * Declares the fields of a Unity MonoBehaviour settings panel. Most are public, so Unity
 * serializes them and they can be wired in the Inspector to scene UI controls: input fields,
 * toggles, dropdowns, sliders, images, and panel or button GameObjects. There is also one
 * LabObjectNewton reference. Three private fields hold state that Unity does not serialize. Only
 * fields are declared here, so no order of calls or data path arises from this code.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
	/// <summary>
	/// The only non-UI component reference here; every other public field points at a UI control or
	/// a scene GameObject.
	/// </summary>
	public LabObjectNewton labObj;
	public InputField InputFieldName;
	/// <summary>
	/// Four panel GameObjects whose name suffixes match the four button GameObjects declared right
	/// after them.
	/// </summary>
	public GameObject gmePanelWLCS;
	public GameObject gmePanelXSSZ;
	public GameObject gmePanelSZSZ;
	public GameObject gmePanelBLLB;
	public GameObject gmeButtonWLCS;
	public GameObject gmeButtonXSSZ;
	public GameObject gmeButtonSZSZ;
	public GameObject gmeButtonBLLB;
	/// <summary>
	/// A base GameObject followed by four GameObjects, each named for a shape.
	/// </summary>
	public GameObject gmeBasePs;
	public GameObject gmeP_XiaoQiu;
	public GameObject gmeP_Cube;
	public GameObject gmeP_Triangle;
	public GameObject gmeP_Arc;
	public Toggle ToggleEnable;
	public Toggle ToggleVisible;
	public Toggle ToggleLockPosition;
	public InputField InputFieldZhiLiang;
	public InputField InputFieldBanJing;
	public InputField InputFieldLength;
	public InputField InputFieldWidth;
	public InputField InputFieldHeight;
	public InputField InputFieldLength_DiBian;
	public InputField InputFieldLeftDeg;
	public InputField InputFieldRightDeg;
	public InputField InputFieldWidth_T;
	/// <summary>
	/// Arc settings use a Dropdown for the angle, unlike the free-text InputFields around it.
	/// </summary>
	public InputField inputFieldArc_R;
	public Dropdown dropDownArc_Deg;
	public InputField inputFieldArc_CubeWidth;
	public InputField inputFieldArc_Width;
	public InputField InputFieldDianLiang;
	public InputField InputFieldTXXS;
	public InputField InputFieldJFC;
	public InputField InputFieldDFC;
	public Toggle ToggleIsEnableCollision;
	public Toggle ToggleIsModifyCollision;
	public Toggle ToggleIsUnableTranslation_X;
	public Toggle ToggleIsUnableTranslation_Y;
	public Toggle ToggleIsUnableTranslation_Z;
	public Toggle ToggleIsUnableRotate_X;
	public Toggle ToggleIsUnableRotate_Y;
	public Toggle ToggleIsUnableRotate_Z;
	/// <summary>
	/// Two panel GameObjects for the initial-position inputs, selected between by DropdownChuWeiYi;
	/// the velocity inputs below follow the same two-panel layout.
	/// </summary>
	public GameObject gmePanelChuWeiYiZhiJiaoZuoBiao;
	public GameObject gmePanelChuWeiYiJiZuoBiao;
	public Dropdown DropdownChuWeiYi;
	public Dropdown DropdownChuSuDu;
	public InputField InputFieldX;
	public InputField InputFieldY;
	public InputField InputFieldZ;
	public InputField InputFieldWYR;
	public InputField InputFieldWYFYJ;
	public InputField InputFieldWYFWJ;
	public InputField InputFieldZTDegX;
	public InputField InputFieldZTDegY;
	public InputField InputFieldZTDegZ;
	public GameObject gmePanelChuSuDuZhiJiaoZuoBiao;
	public GameObject gmePanelChuSuDuJiZuoBiao;
	public InputField InputFieldVx;
	public InputField InputFieldVy;
	public InputField InputFieldVz;
	public InputField InputFieldSDV;
	public InputField InputFieldSDFYJ;
	public InputField InputFieldSDFWJ;
	public InputField InputFieldWX;
	public InputField InputFieldWY;
	public InputField InputFieldWZ;
	public InputField InputFieldNengLiangBuChang;

	/// <summary>
	/// Private and not marked SerializeField, so Unity does not save it, and each new instance
	/// starts with default(Color), all four components zero.
	/// </summary>
	private Color oldColObject;
	public Image imageColor;
	public Slider sliderMetallic;
	public Slider sliderSmoothness;
	public Image imageEmissionColor;
	public Slider sliderEmission;
	public Dropdown dropdownAlbedo;
	public Toggle toggleGJEnable;
	public Image imageGJColor;
	public Slider SliderGJWidth;
	public Slider SliderGJTime;

	public Toggle toggleDCX;

	/// <summary>
	/// A set of 18 vector toggles; the ToggleSZVector set below has the same 18 names with an SZ
	/// prefix.
	/// </summary>
	public Toggle ToggleVectorSD;
	public Toggle ToggleVectorSDX;
	public Toggle ToggleVectorSDY;
	public Toggle ToggleVectorSDZ;
	public Toggle ToggleVectorJSD;
	public Toggle ToggleVectorJSDX;
	public Toggle ToggleVectorJSDY;
	public Toggle ToggleVectorJSDZ;
	public Toggle ToggleVectorFHL;
	public Toggle ToggleVectorFZL;
	public Toggle ToggleVectorFZCL;
	public Toggle ToggleVectorFMCL;
	public Toggle ToggleVectorFDCL;
	public Toggle ToggleVectorFLLZL;
	public Toggle ToggleVectorFTHTL;
	public Toggle ToggleVectorFSZGGL;
	public Toggle ToggleVectorFRWHWL;
	public Toggle ToggleVectorFWYYL;

	/// <summary>
	/// A text-note group of eight InputFields plus a color Image; the TextNoteFlash group below has
	/// the same shape.
	/// </summary>
	public InputField InputFieldTextNoteShow_Text;
	public InputField InputFieldTextNoteShow_X;
	public InputField InputFieldTextNoteShow_Y;
	public InputField InputFieldTextNoteShow_Z;
	public InputField InputFieldTextNoteShow_Deg_X;
	public InputField InputFieldTextNoteShow_Deg_Y;
	public InputField InputFieldTextNoteShow_Deg_Z;
	public InputField InputFieldTextNoteShow_Size;
	public Image imageTextNoteShow_Color;

	/// <summary>
	/// SZ settings: an enable toggle, a step-time field, two sliders and a dot toggle.
	/// </summary>
	public Toggle ToggleSZEnable;
	public InputField InputFieldSZStepTime;
	public Slider SliderSZAlpha;
	public Slider SliderSZStayTime;
	public Toggle ToggleSZDot;

	public Toggle ToggleSZVectorSD;
	public Toggle ToggleSZVectorSDX;
	public Toggle ToggleSZVectorSDY;
	public Toggle ToggleSZVectorSDZ;
	public Toggle ToggleSZVectorJSD;
	public Toggle ToggleSZVectorJSDX;
	public Toggle ToggleSZVectorJSDY;
	public Toggle ToggleSZVectorJSDZ;
	public Toggle ToggleSZVectorFHL;
	public Toggle ToggleSZVectorFZL;
	public Toggle ToggleSZVectorFZCL;
	public Toggle ToggleSZVectorFMCL;
	public Toggle ToggleSZVectorFDCL;
	public Toggle ToggleSZVectorFLLZL;
	public Toggle ToggleSZVectorFTHTL;
	public Toggle ToggleSZVectorFSZGGL;
	public Toggle ToggleSZVectorFRWHWL;
	public Toggle ToggleSZVectorFWYYL;

	public InputField InputFieldTextNoteFlash_Text;
	public InputField InputFieldTextNoteFlash_X;
	public InputField InputFieldTextNoteFlash_Y;
	public InputField InputFieldTextNoteFlash_Z;
	public InputField InputFieldTextNoteFlash_Deg_X;
	public InputField InputFieldTextNoteFlash_Deg_Y;
	public InputField InputFieldTextNoteFlash_Deg_Z;
	public InputField InputFieldTextNoteFlash_Size;
	public Image imageTextNoteFlash_Color;

	/// <summary>
	/// A GameObject that acts as a content container for a table.
	/// </summary>
	public GameObject gmeTableContent;

	/// <summary>
	/// Both flags are private, so they are not serialized and start false on every instance.
	/// </summary>
	private bool isApplyOK = false;
	private bool isCanDropdown = false;
}
