/*
 * Registers a framed 2D UI panel as a lab object and keeps its look and position in step with that
 * record. Awake fills a LabObject2DRawImageKuang record, gives it a unique object name, a unique
 * show name and a two-entry context menu, and adds it to Lab3D.labObjs. Start and LateUpdate call
 * Refresh, which reapplies the stored appearance only while isChanged is set. LateUpdate also
 * reacts to screen resizes and keeps the panel at a stored offset from a linked lab object. Update
 * shows the four border images only on the foreground layer and opens the shared pop-up menu after
 * a touch held still for over 0.5 s; a mouse-up can also open it.
 */
using UnityEngine;

public class _Panel2DRawImageKuangObject_S : MonoBehaviour
{
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    /// <summary>
    /// Its localScale converts between screen pixels and canvas units in the offset maths, and
    /// LateUpdate finds it again if it is missing.
    /// </summary>
    GameObject gmeCanvasMain;

    public RectTransform rectTransform;
    public UnityEngine.UI.Image image;
    public UnityEngine.UI.Image ImageBK1;
    public UnityEngine.UI.Image ImageBK2;
    public UnityEngine.UI.Image ImageBK3;
    public UnityEngine.UI.Image ImageBK4;

    public GameObject panelControl1;
    public GameObject panelControl2;
    public GameObject panelControl3;
    public GameObject panelControl4;
    public GameObject panelControl5;
    public GameObject panelControl6;
    public GameObject panelControl7;
    public GameObject panelControl8;

    public LabObject2DRawImageKuang labObj2DRawImageKuang;

    /// <summary>
    /// sprite_ZJ is loaded from Resources, while sprite_YJ keeps whatever sprite the Image had at
    /// Awake; Refresh switches between the two.
    /// </summary>
    private Sprite sprite_ZJ;
    private Sprite sprite_YJ;

    /// <summary>
    /// These start at 0, so the first LateUpdate always counts as a screen change: it resets the
    /// scale, recomputes the offset and sets isChanged.
    /// </summary>
    float fScreenWidth, fScreenHeight;
    float oldWidth, oldHeight;
    int iMovingType;
    /// <summary>
    /// Touch state for the long-press menu: fTouchTime is reset whenever there is not exactly one
    /// touch or the finger moves, so it marks the start of a still press.
    /// </summary>
    float fTouchTime;
    bool isTouchMoved;
    Vector2 vctTouchPosition;

    void Awake()
    {
        int i, j;

        sprite_ZJ = Resources.Load<Sprite>("Images/LabObject/2D/panel_zhijiao");
        // This must be captured before any Refresh runs, because Refresh replaces image.sprite.
        sprite_YJ = image.sprite;

        gmeCameraMain = GameObject.Find("CameraMain_S");
        if (gmeCameraMain == null)
        {
            Debug.Log("Lab3D.FindWithTag gmeCameraMain == null");
        }
        // cameraMain_S supplies the shared pop-up menu panel that PopMenu shows.
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeCanvasMain = GameObject.Find("Canvas_Main");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("gmeCanvasMain == null");
        }

        rectTransform = this.gameObject.GetComponent<RectTransform>();

        labObj2DRawImageKuang = new LabObject2DRawImageKuang();
        labObj2DRawImageKuang.gmeObj = this.gameObject;
        // ObjNameNO is post-incremented, so after this line ObjNameNO - 1 is the number this
        // object's name used.
        this.gameObject.name = "RawImage_Kuang_" + Lab3D.ObjNameNO++;
        labObj2DRawImageKuang.name = this.gameObject.name;

        // Finds a free show name. Example: the name uses 5 and another object already has
        // RawImageKuang_5, so i becomes 1 and the name becomes RawImageKuang_6. Setting j = -1
        // restarts the scan at index 0, so the loop ends only after a full pass finds no clash.
        i = 0;
        labObj2DRawImageKuang.showName = "RawImageKuang_" + (Lab3D.ObjNameNO - 1 + i);
        for (j = 0; j < Lab3D.labObjs.Count; j++)
        {
            if ((Lab3D.labObjs[j] != labObj2DRawImageKuang) && (labObj2DRawImageKuang.showName == Lab3D.labObjs[j].showName))
            {
                i++;
                labObj2DRawImageKuang.showName = "RawImageKuang_" + (Lab3D.ObjNameNO - 1 + i);
                j = -1;
            }
        }

        labObj2DRawImageKuang.parentName = "";
        labObj2DRawImageKuang.prefabName = "/Resources/Prefabs/LabObject/2D/_Panel2D_RawImage_Kuang_Object.prefab";
        labObj2DRawImageKuang.type = "2DPanelObject";

        // The initial transform is recorded as the record's starting pose.
        labObj2DRawImageKuang.position0 = this.transform.position;
        labObj2DRawImageKuang.eulerAngles0 = this.transform.eulerAngles;
        labObj2DRawImageKuang.scale0 = this.transform.localScale;

        labObj2DRawImageKuang.isCastShadows = true;
        labObj2DRawImageKuang.isRigidbody = false;
        labObj2DRawImageKuang.isSeparateXZ = false;

        labObj2DRawImageKuang.limitPXType = 0;
        labObj2DRawImageKuang.limitPYType = 0;
        labObj2DRawImageKuang.limitPZType = 0;
        labObj2DRawImageKuang.limitEXType = 0;
        labObj2DRawImageKuang.limitEYType = 0;
        labObj2DRawImageKuang.limitEZType = 0;
        labObj2DRawImageKuang.limitVXType = 0;
        labObj2DRawImageKuang.limitVYType = 0;
        labObj2DRawImageKuang.limitVZType = 0;

        labObj2DRawImageKuang.isMenuEnable = true;
        // Both menu entries start with iMenuState 2, and the menu starts hidden.
        labObj2DRawImageKuang.labMenu = new LabMenu();
        labObj2DRawImageKuang.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj2DRawImageKuang.labMenu.iCount = 2;
		labObj2DRawImageKuang.labMenu.strMenu = new string[2];
		labObj2DRawImageKuang.labMenu.iMenuState = new int[2];
		labObj2DRawImageKuang.labMenu.isShowing = false;
		labObj2DRawImageKuang.labMenu.strMenu[0] = "属性设置...";
		labObj2DRawImageKuang.labMenu.iMenuState[0] = 2;
		labObj2DRawImageKuang.labMenu.strMenu[1] = "删除";
		labObj2DRawImageKuang.labMenu.iMenuState[1] = 2;

        labObj2DRawImageKuang.settingDialogName = "DialogSetting2DPanelObject";

        // The record is added only after all fields are filled, so it is excluded from the
        // show-name search above.
        Lab3D.labObjs.Add(labObj2DRawImageKuang);
    }

    void Start()
    {
		
		// isChanged forces this Refresh to apply the stored properties, and first-sibling order
		// makes the panel draw behind later UI siblings.
		labObj2DRawImageKuang.isChanged=true;
		this.gameObject.transform.SetAsFirstSibling();
        Refresh();
		// The link is resolved by show name here rather than in Awake; an empty name means no
		// link.
		if(labObj2DRawImageKuang.strTextLinkOtherObjectShowName!="")
		{labObj2DRawImageKuang.labObjTextLink=Lab3D.FindLabObjectByShowName(labObj2DRawImageKuang.strTextLinkOtherObjectShowName);}
        
	}

    bool IsLinkedInWorldSpace(GameObject gmeLink)
    {
        return gmeLink.name.StartsWith("LabObjectTable")
            || gmeLink.name.StartsWith("LabObjectCurve")
            || gmeLink.name.StartsWith("LabObjectGraph")
            || gmeLink.name.StartsWith("LabObjectChart");
    }

	/// <summary>
	/// Stores textPosition as the linked object's position minus this panel's position, in canvas
	/// units. Example: the link is at screen (500,300), the panel is at (400,200) and the canvas
	/// scale is 0.5, so textPosition becomes (200,200). With no link, it holds the panel's own
	/// unscaled position. A link whose object has been destroyed is cleared.
	/// </summary>
	void ReSetPosition()
	{
		Vector2 p;
		if(labObj2DRawImageKuang.labObjTextLink!=null)
		{
			if(labObj2DRawImageKuang.labObjTextLink.gmeObj!=null)
			{
				if(IsLinkedInWorldSpace(labObj2DRawImageKuang.labObjTextLink.gmeObj))
				{
					labObj2DRawImageKuang.textPosition = new Vector2(
                        (labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImageKuang.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImageKuang.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
				}
				else
				{
                    p = Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position);
					// Both components are divided by the canvas x scale only.
					labObj2DRawImageKuang.textPosition = (p - (Vector2)labObj2DRawImageKuang.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
				}
			}
			else
			{
				labObj2DRawImageKuang.labObjTextLink=null;
			}
            
        }
        else
        {
            labObj2DRawImageKuang.textPosition = (Vector2)labObj2DRawImageKuang.gmeObj.transform.position;
        }
	}

    /// <summary>
    /// Reverses ReSetPosition: the position is the link position minus textPosition times the x
    /// scale, so (500,300) - (200,200)*0.5 gives (400,200). The caller must have checked that the
    /// link and its gmeObj are non-null. The Vector2 cast sets z to 0.
    /// </summary>
    void MoveWithTextLink()
    {
        if (IsLinkedInWorldSpace(labObj2DRawImageKuang.labObjTextLink.gmeObj))
        {
            this.transform.position = (Vector2)(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else
        {
            this.transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImageKuang.labObjTextLink.gmeObj.transform.position) - labObj2DRawImageKuang.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }

	public void LateUpdate()
	{
        if (gmeCanvasMain == null)
        {
            gmeCanvasMain = GameObject.Find("Canvas_Main");
        }

        if ((fScreenWidth != Screen.width) || (fScreenHeight != Screen.height))
        {
            labObj2DRawImageKuang.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            // After a resize the scale returns to 1 and the offset is measured again.
            this.gameObject.transform.localScale = new Vector3(1, 1, 1);
            ReSetPosition();
        }
        // This runs every frame but does nothing unless isChanged is set.
        Refresh();

        if (Lab3D.mouseState == MouseState.mouseIDNone)
        {
            iMovingType = 0;
        }
        oldHeight = rectTransform.rect.height;
        oldWidth = rectTransform.rect.width;

        // The current rect size is written back so that a later Refresh, which sets sizeDelta from
        // these fields, keeps the size unchanged.
        labObj2DRawImageKuang.fWidth_now = rectTransform.rect.width;
        labObj2DRawImageKuang.fHeight_now = rectTransform.rect.height;

        // On the foreground layer a locked panel follows its link or the stored position. An
        // unlocked one recomputes the offset from where it now is, so moving it changes the
        // offset. Off the foreground layer, it only follows a live link.
        if (this.gameObject.layer == LayerMask.NameToLayer("_1Lab_Obj_Forground"))
        {
            if (labObj2DRawImageKuang.isTextPositionLock)
            {
                if (labObj2DRawImageKuang.labObjTextLink == null)
                {
                    this.transform.position = labObj2DRawImageKuang.textPosition;
                }
                else if (labObj2DRawImageKuang.labObjTextLink.gmeObj == null)
                {
                    labObj2DRawImageKuang.labObjTextLink = null;
                }
                else
                {
                    MoveWithTextLink();
                }
            }
            else
            {
                ReSetPosition();
            }
        }
        else if (labObj2DRawImageKuang.labObjTextLink != null)
        {
            if (labObj2DRawImageKuang.labObjTextLink.gmeObj == null)
            {
                labObj2DRawImageKuang.labObjTextLink = null;
            }
            else
            {
                MoveWithTextLink();
            }
        }
    }
    void Update()
    {
		if (this.gameObject.layer == LayerMask.NameToLayer("_1Lab_Obj_Forground"))
		{
            // ImageBK1 stands in for all four borders when deciding whether to toggle them.
            if (!ImageBK1.enabled)
            {
                ImageBK1.enabled = true;
                ImageBK2.enabled = true;
                ImageBK3.enabled = true;
                ImageBK4.enabled = true;
            }
		}
		else
		{
            if (ImageBK1.enabled)
            {
                ImageBK1.enabled = false;
                ImageBK2.enabled = false;
                ImageBK3.enabled = false;
                ImageBK4.enabled = false;
            }
		}

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // The menu opens only if the touch stayed within 10 px and lasted over 0.5 s since
                // the timer was last reset.
                if ((Time.realtimeSinceStartup - fTouchTime > 0.5) && (!isTouchMoved))
                {
                    fTouchTime = Time.realtimeSinceStartup;
                    if (this.gameObject.layer == LayerMask.NameToLayer("_1Lab_Obj_Forground"))
                    {
                        PopMenu();
                    }
                }
            }
            
            // Drifting more than 10 px from the start point marks the touch as moved and restarts
            // the timer, so a drag never opens the menu.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            // Zero or several touches reset both flags, so the next single touch starts fresh.
            fTouchTime = Time.realtimeSinceStartup;

            isTouchMoved = false;
        }
    }
    public void OnMouseDown()
    {
        // Clicking selects the panel: it moves to the foreground layer, which shows the borders,
        // and the borders get a light cyan tint.
        Lab3D.lastSelectedGmeObjName = this.gameObject.name;

        if (this.gameObject.layer != LayerMask.NameToLayer("_1Lab_Obj_Forground"))
        {
            this.gameObject.layer = LayerMask.NameToLayer("_1Lab_Obj_Forground");
        }

        ImageBK1.color = new Color(0.5f, 1, 1, 1);

        ImageBK2.color = new Color(0.5f, 1, 1, 1);

        ImageBK3.color = new Color(0.5f, 1, 1, 1);

        ImageBK4.color = new Color(0.5f, 1, 1, 1);
    }
    public void OnMouseUp()
    {
        // Only the Up or Move mouse states open the menu on release.
        if ((Lab3D.mouseState == MouseState.mouseIDUp) || (Lab3D.mouseState == MouseState.mouseIDMove))
        {
            PopMenu();
        }
	}
    

    /// <summary>
    /// Reuses the single pop-up panel owned by CameraMain_S. labObj must be assigned before
    /// ReSetRect so the rect matches this record's menu. The panel appears 15 px right of the mouse
    /// pointer, including on the touch path, and becomes the last sibling so it draws above its
    /// siblings.
    /// </summary>
    public void PopMenu()
    {
        int ll;
        _PanelPopMenu_S _PanelPopMenu_S;

		cameraMain_S.gmePanelPopMenu.SetActive(true);
        labObj2DRawImageKuang.labMenu.iShowType=2;
		_PanelPopMenu_S=cameraMain_S.gmePanelPopMenu.GetComponent<_PanelPopMenu_S>();
		_PanelPopMenu_S.labObj = labObj2DRawImageKuang;
		_PanelPopMenu_S.ReSetRect();

        Lab3D.menuLabObject = labObj2DRawImageKuang;

        cameraMain_S.gmePanelPopMenu.transform.position = Input.mousePosition + new Vector3(15, 0, 0);

        ll = cameraMain_S.gmePanelPopMenu.transform.parent.childCount;
        cameraMain_S.gmePanelPopMenu.transform.SetSiblingIndex(ll-1);
        Lab3D.isMouseCtrlButton = false;
    }
    /// <summary>
    /// Applies the stored colour, shadow colour and depth, corner sprite, size and z rotation once,
    /// then clears isChanged.
    /// </summary>
    public void Refresh()
    {
        if (labObj2DRawImageKuang.isChanged)
        {
            labObj2DRawImageKuang.isChanged = false;

            this.image.color = labObj2DRawImageKuang.colRawImage1;
			this.image.GetComponent<UnityEngine.UI.Shadow>().effectColor = labObj2DRawImageKuang.colBG1;
            // A depth d gives a shadow offset of (d, -d), which is down and to the right.
            this.image.GetComponent<UnityEngine.UI.Shadow>().effectDistance = new Vector2(labObj2DRawImageKuang.fShadowDeep, -labObj2DRawImageKuang.fShadowDeep);

            // Any strCornerType other than this exact string, including an empty one, selects
            // sprite_ZJ.
            if (labObj2DRawImageKuang.strCornerType == "圆角")
            {
                this.image.sprite = sprite_YJ;
            }
            else
            {
                this.image.sprite = sprite_ZJ;
            }

            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DRawImageKuang.fWidth_now, labObj2DRawImageKuang.fHeight_now);

            oldWidth = labObj2DRawImageKuang.fWidth_now;
            oldHeight = labObj2DRawImageKuang.fHeight_now;

            this.gameObject.transform.localEulerAngles = new Vector3(0, 0, labObj2DRawImageKuang.fDeg);
        }
    }
    public void SetPropertyPanel()
    {

    }
}
