/*
 * A Unity component that registers a 3D text object in the shared Lab3D.labObjs list and keeps its
 * TextMesh, background cube and position in step with the settings held on its LabObject. Awake
 * fills the LabObject with defaults and a show name no other registered object uses. Start
 * resolves an optional link to another object and runs a first Refresh. LateUpdate then calls
 * Refresh every frame and moves the text. Refresh shows one of three TextMesh children according
 * to the font, applies colour, size and style, fits the background cube to the text, and replaces
 * variable placeholders in the string with their current values.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class _Lab3DTextObject_S : MonoBehaviour
{
	/// <summary>
	/// Shared description of this object; Awake adds it to Lab3D.labObjs, and the rest of the
	/// component reads its settings from here.
	/// </summary>
	public LabObject labObj;
	public GameObject gmeCube;
	public MeshRenderer MeshRendererCube;
	private GameObject gmeCameraMain;
	private CameraMain_S cameraMain_S;
	public TextMesh text3D_Arial;
	public TextMesh text3D_simhei;
	public TextMesh text3D_simkai;
	private float fScreenWidth;
	private float fScreenHeight;
	
	private string oldTextString;
	private string oldFontName;
	private string oldFontStyle;
	private float oldTextSize;
	private float oldTextLineSpace;
	private string strExchange;
	/// <summary>
	/// TextMesh currently on show; it stays null until the font switch in Refresh matches one of
	/// the three font names.
	/// </summary>
	private TextMesh textMeshNow;
	private MeshRenderer meshRenderer;
	/// <summary>
	/// Last font applied. Refresh swaps the child meshes only when labObj.textFont differs from
	/// this value. Because it starts null, the first Refresh picks a mesh as long as textFont is
	/// set.
	/// </summary>
	private string oldTextFont;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		gmeCameraMain = GameObject.Find(Base64Decoder.DecryptB64("2539Gr9GOFEVIDcBuQm2wg==".Trim()));
		if (gmeCameraMain == null)
		{
			Debug.Log("UNREADABLE_8846");
		}
		cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

		labObj = new LabObject();
		labObj.gmeObj = gameObject;
		// Lab3D.ObjNameNO is post-incremented, so each instance takes a fresh number for its
		// object name.
		gameObject.name = Base64Decoder.DecryptB64("P4ZJu5KsbzAShIx1LJWikQ==".Trim()) + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;

		// Builds the show name from the number just taken (ObjNameNO - 1) plus an offset. Any
		// clash bumps the offset and rescans the whole list. For example, with the number 5 and
		// names ending in 5 and 6 already present, the loop settles on 7.
		int iNameOffset = 0;
		bool isDuplicate = true;
		while (isDuplicate)
		{
			labObj.showName = Base64Decoder.DecryptB64("7nJ2ZWX2bss0esCgrg3JfxWfk1EEmGaUhztHxUHT5+Q=".Trim()) + (Lab3D.ObjNameNO - 1 + iNameOffset);
			isDuplicate = false;
			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
				{
					isDuplicate = true;
					iNameOffset++;
					break;
				}
			}
		}

		labObj.parentName = string.Empty;
		labObj.prefabName = Base64Decoder.DecryptB64("0FD9wzIvfOqv3PYAuQa/YA==".Trim());
		labObj.type = Base64Decoder.DecryptB64("l6DmN1g9pEuSw2kgUqg/7g==".Trim());
		// Captures the transform before Start resets the scale to one.
		labObj.position0 = gameObject.transform.position;
		labObj.eulerAngles0 = gameObject.transform.eulerAngles;
		labObj.scale0 = gameObject.transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		labObj.isSeparateXZ = false;
		labObj.limitPXType = 0;
		labObj.limitPYType = 0;
		labObj.limitPZType = 0;
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		labObj.limitVXType = 0;
		labObj.limitVYType = 0;
		labObj.limitVZType = 0;

		labObj.textString = Base64Decoder.DecryptB64("HASYipHmUVTObavI0BZ7Ig==".Trim());
		labObj.textColor = new Color(1f, 1f, 1f, 0.76862746f);
		labObj.textSize = 1f;
		labObj.isTextActive = true;
		labObj.isTextShadow = true;
		labObj.isText3D = false;
		labObj.textEulerAngles = Vector3.zero;
		labObj.textShadowColor = new Color(0f, 0f, 0f, 0f);
		labObj.textFont = "UNREADABLE_9100";
		labObj.textFontStyle = Base64Decoder.DecryptB64("yhSQKf+CMJmqluzmdM76Bw==".Trim());
		labObj.textBGColor = new Color(1f, 1f, 1f, 0.125f);
		labObj.iTextLookAtType = 0;
		labObj.strTextLinkOtherObjectShowName = Base64Decoder.DecryptB64("Le/dhaqy3qMDkqKpxozI8A==".Trim());

		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		// Both arrays are sized to iCount, so the indices below must stay under 2.
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "UNREADABLE_9130";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = Base64Decoder.DecryptB64("v0JUM3JwzwlOHCq8M5mOtA==".Trim());
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "UNREADABLE_9308";

		// Registration comes after the duplicate check, so the check never compares this object
		// with itself.
		Lab3D.labObjs.Add(labObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Looks up a link only when the stored name differs from the default given in Awake.
		// Otherwise labObjTextLink is left as it is.
		if (labObj.strTextLinkOtherObjectShowName != Base64Decoder.DecryptB64("Le/dhaqy3qMDkqKpxozI8A==".Trim()))
		{
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
		}
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		labObj.isChanged = true;
		Refresh();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReSetPosition()
	{
		// Without a link this stores an absolute position. With one it stores the linked position
		// minus this position, which LateUpdate subtracts back (own = link - offset). Example:
		// link (5,0,0) and own (2,0,0) give offset (3,0,0); if the link moves to (6,0,0), the text
		// goes to (3,0,0). A link whose gmeObj is gone is dropped.
		if (labObj.labObjTextLink == null)
		{
			labObj.textPosition = labObj.gmeObj.transform.position;
		}
		else if (labObj.labObjTextLink.gmeObj != null)
		{
			labObj.textPosition = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
		}
		else
		{
			labObj.labObjTextLink = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// Both fields start at zero, so the first LateUpdate also takes this branch and records a
		// position.
		if (fScreenWidth != Screen.width || fScreenHeight != Screen.height)
		{
			labObj.isChanged = true;
			fScreenWidth = Screen.width;
			fScreenHeight = Screen.height;
			ReSetPosition();
		}
		Refresh();

		// On this named layer, unlocked text re-records its position every frame, and locked text
		// is pinned back to the stored one. On other layers only linked text is moved.
		if (gameObject.layer == LayerMask.NameToLayer(Base64Decoder.DecryptB64("T2MXGk+jK4ivWfvpFST6jg==".Trim())))
		{
			if (!labObj.isTextPositionLock)
			{
				ReSetPosition();
			}
			else if (labObj.labObjTextLink == null)
			{
				transform.position = labObj.textPosition;
			}
			else if (labObj.labObjTextLink.gmeObj != null)
			{
				transform.position = labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition;
			}
			else
			{
				labObj.labObjTextLink = null;
			}
		}
		else if (labObj.labObjTextLink != null)
		{
			if (labObj.labObjTextLink.gmeObj != null)
			{
				transform.position = labObj.labObjTextLink.gmeObj.transform.position - labObj.textPosition;
			}
			else
			{
				labObj.labObjTextLink = null;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh()
	{
		if (oldTextFont != labObj.textFont)
		{
			oldTextFont = labObj.textFont;
			if (labObj.textFont == "UNREADABLE_9432")
			{
				textMeshNow = text3D_Arial;
				text3D_Arial.gameObject.SetActive(true);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				text3D_simhei.gameObject.SetActive(false);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simkai.gameObject.SetActive(false);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				meshRenderer = text3D_Arial.gameObject.GetComponent<MeshRenderer>();
			}
			else if (labObj.textFont == "UNREADABLE_9100")
			{
				textMeshNow = text3D_simhei;
				text3D_Arial.gameObject.SetActive(false);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simhei.gameObject.SetActive(true);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				text3D_simkai.gameObject.SetActive(false);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				meshRenderer = text3D_simhei.gameObject.GetComponent<MeshRenderer>();
			}
			else if (labObj.textFont == "UNREADABLE_9446")
			{
				textMeshNow = text3D_simkai;
				text3D_Arial.gameObject.SetActive(false);
				text3D_Arial.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simhei.gameObject.SetActive(false);
				text3D_simhei.gameObject.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
				text3D_simkai.gameObject.SetActive(true);
				text3D_simkai.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				meshRenderer = text3D_simkai.gameObject.GetComponent<MeshRenderer>();
			}
		}

		// Colour, line spacing and background colour are reapplied on every call, not only when
		// the font changes.
		textMeshNow.color = labObj.textColor;
		textMeshNow.lineSpacing = labObj.textLineSpace;
		MeshRendererCube.material.color = labObj.textBGColor;
		// Alpha 1 gives an opaque cube and alpha 0 hides it. Anything in between, such as the
		// default 0.125, gives a transparent cube.
		if (labObj.textBGColor.a == 1f)
		{
			MeshRendererCube.enabled = true;
			Lab3D.SetMaterialRenderingMode(MeshRendererCube.material, Lab3D.RenderingMode.Opaque);
		}
		else if (labObj.textBGColor.a != 0f)
		{
			MeshRendererCube.enabled = true;
			Lab3D.SetMaterialRenderingMode(MeshRendererCube.material, Lab3D.RenderingMode.Transparent);
		}
		else
		{
			MeshRendererCube.enabled = false;
		}

		gameObject.transform.localScale = new Vector3(labObj.textSize, labObj.textSize, labObj.textSize);

		if (labObj.textFontStyle == Base64Decoder.DecryptB64("yhSQKf+CMJmqluzmdM76Bw==".Trim()))
		{
			textMeshNow.fontStyle = FontStyle.Normal;
		}
		else if (labObj.textFontStyle == "UNREADABLE_9454")
		{
			textMeshNow.fontStyle = FontStyle.Bold;
		}
		else if (labObj.textFontStyle == "UNREADABLE_9462")
		{
			textMeshNow.fontStyle = FontStyle.Italic;
		}
		else if (labObj.textFontStyle == "UNREADABLE_9470")
		{
			textMeshNow.fontStyle = FontStyle.BoldAndItalic;
		}

		// Rotation is zeroed while measuring, because renderer bounds are aligned with the world
		// axes and rotated text would inflate them. The width is divided by the scale to turn
		// world size into the cube's local scale, and padding is added. Example: textSize 2 and
		// extents.x 2 give 2*2/2+0.1 = 2.1.
		Vector3 eulerAnglesSaved = gameObject.transform.eulerAngles;
		gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		Bounds b = meshRenderer.bounds;
		gmeCube.transform.localScale = new Vector3(b.extents.x * 2f / gameObject.transform.localScale.x + 0.1f, b.extents.y * 2f / gameObject.transform.localScale.y + 0.06f, 0.01f);
		gameObject.transform.eulerAngles = eulerAnglesSaved;

		strExchange = labObj.textString;
		string changeName;
		float numberValue;
		string numberValueStr;
		// Each program variable forms a placeholder of prefix, name and suffix. Any occurrence is
		// replaced by strValue parsed as a float and formatted with Lab3D.strNumberRule, so
		// strValue must parse as a float.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!strExchange.Contains(Base64Decoder.DecryptB64("mD5GshY6cV6TIc3KJWD3EA==".Trim()) + LabProgram.BLs[i].name + Base64Decoder.DecryptB64("aCkp48kE9EciA+nx+iwwUA==".Trim())))
			{
				continue;
			}
			changeName = Base64Decoder.DecryptB64("mD5GshY6cV6TIc3KJWD3EA==".Trim()) + LabProgram.BLs[i].name + Base64Decoder.DecryptB64("aCkp48kE9EciA+nx+iwwUA==".Trim());
			numberValue = float.Parse(LabProgram.BLs[i].strValue);
			numberValueStr = numberValue.ToString(Lab3D.strNumberRule);
			strExchange = strExchange.Replace(changeName, numberValueStr);
		}
		textMeshNow.text = strExchange;

		// Mode 1 sets world rotation to zero, 2 rotates 90 degrees about X, and 3 copies the main
		// camera's rotation. Any other value leaves the rotation alone. This runs after the bounds
		// are measured.
		switch (labObj.iTextLookAtType)
		{
			case 1:
				gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				break;
			case 2:
				gameObject.transform.eulerAngles = new Vector3(90f, 0f, 0f);
				break;
			case 3:
				gameObject.transform.eulerAngles = Camera.main.transform.eulerAngles;
				break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPropertyPanel()
	{
	}
}
