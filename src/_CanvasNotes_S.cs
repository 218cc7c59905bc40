/*
 * Runs a notes panel with a top canvas and a sub canvas. Show and Hide grow or shrink the top
 * canvas by the sine of an angle stepped each frame. Each ShowSY* method loads the current scene's
 * notes resource, puts its <NOTES> text into a scrollable label, and grows the sub canvas from the
 * back button toward the panel centre. Update is a small state machine: while iState is -1 it runs
 * whichever effect flag is set, and when an effect ends it writes 0, 1 or 2, which the same frame
 * turns into a final layout before parking at 3, where Update does nothing. radStep is the one
 * angle all four effects share, so every effect start resets it and the flags pick its direction.
 * Closing the top canvas hands control back by enabling the Controller-0 canvas and clearing
 * Lab3D.isFreeze.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class _CanvasNotes_S : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to this component's own GameObject; every child lookup in this class searches
    /// below it.
    /// </summary>
    private GameObject gmeCanvasNotes;
    private GameObject gmeCanvasNotesTop;
    /// <summary>
    /// Sub page canvas: enabled and scaled from 0 by the ShowSY* methods, and disabled by init,
    /// Hide and HideImmediately.
    /// </summary>
    private GameObject gmeCanvasNotesSub1;
    private GameObject gmeRawImageBackGround;
    private GameObject gmeRawImageBackGroundSub;
    private GameObject gmeTextExperimentName;		/* Experiment name text */
    private GameObject gmeTextExperimentNameSub;		/* Experiment name text */


    private RectTransform rectTransformCanvasNotes;
    private RectTransform rectTransformCanvasNotesTop;
    private RectTransform rectTransformCanvasNotesSub1;
    private RectTransform rTRawImageBackGround;
    private RectTransform rTRawImageBackGroundSub;
    private RectTransform rTTextExperimentName;
    private float width0;
    private float height0;
    private float fStep;
    /// <summary>
    /// Angle in radians shared by all four effects: showing effects raise it from 0 until it
    /// reaches PI/2 and closing effects lower it from PI/2 until it reaches 0, and its sine is used
    /// both as scale and as the path interpolation factor.
    /// </summary>
    private float radStep;
    /// <summary>
    /// 0.08726647 is PI/36, so about 18 frames take radStep across the quarter turn.
    /// </summary>
    private float littleStep;
    private Vector3 scale0;
    /// <summary>
    /// (x0, y0) and (x1, y1) are the world start and end of the sub canvas path, taken by the
    /// ShowSY* methods from the ButtonBack child and from the panel itself; sub closing walks the
    /// same path backwards.
    /// </summary>
    private float x0;
    private float y0;
    private float x1;
    private float y1;

    private GameObject gmeTextNote;
    private RectTransform rectTransformTextNote;

    private GameObject gmeScrollbar1;
    private GameObject gmeRawImageMask;


    private GameObject gmeButtonBack;		/* Back button */




    private float speed;
    /// <summary>
    /// Refreshed by every Update that is not idle, then used as the sub canvas's resting position.
    /// </summary>
    private Vector3 initPosition0;
    private Vector3 initPositionTop;
    /// <summary>
    /// Update checks these four flags in a fixed order (sub closing, sub showing, closing,
    /// showing), so at most one effect advances per frame.
    /// </summary>
    public bool isClosing;		/* In closing effect */
    public bool isShowing;		/* In showing effect */
    public bool isSubShowing;		/* In showing effect */
    public bool isSubClosing;		/* In closing effect */
    public bool out0;
    public bool in0;
    /// <summary>
    /// -1 while an effect runs; 0, 1 or 2 for one frame when it ends (top page restored, sub page
    /// open, panel hidden); 3 when idle.
    /// </summary>
    public int iState;
    private string strSub;
    private string notesFileName;
    /// <summary>
    /// Last scrollbar value, read in Start and updated by Srollbar1Changed; the ShowSY* methods use
    /// it for the first text offset.
    /// </summary>
    private float scrollVValue1;


    /* Called when an enabled script instance is being loaded */
    void Awake()
    {
        // Gives the object a fixed name, replacing whatever name it was created with.
        this.gameObject.name = "CanvasNotes";

        // The back button stays hidden until a sub page has fully opened; Update toggles it from
        // then on.
        gmeButtonBack = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Button");	/* Back button */
        gmeButtonBack.SetActive(false);

        gmeCanvasNotes = this.gameObject;

        // State 2 makes the first Update disable the top canvas and go idle, so the panel starts
        // closed; Start has run by then, so the top canvas reference is set.
        iState = 2;

    }

    /* Called on the frame when a script is enabled just before any of the Update methods are called the first time */
    void Start()
    {
        // All lookups are by name prefix below the panel and are done once here; ShowImmediately
        // and HideImmediately repeat some of them themselves.
        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        rectTransformCanvasNotesTop = gmeCanvasNotesTop.GetComponent<RectTransform>();

        gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");
        rectTransformCanvasNotesSub1 = gmeCanvasNotesSub1.GetComponent<RectTransform>();

        rectTransformCanvasNotes = gmeCanvasNotes.GetComponent<RectTransform>();
        gmeRawImageBackGround = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGround");
        rTRawImageBackGround = gmeRawImageBackGround.GetComponent<RectTransform>();
        gmeRawImageBackGroundSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGroundSub");
        rTRawImageBackGroundSub = gmeRawImageBackGroundSub.GetComponent<RectTransform>();
        gmeTextExperimentName = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentName");	/* Experiment name */
		rTTextExperimentName = gmeTextExperimentName.GetComponent<RectTransform>();
        gmeTextExperimentNameSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentNameSub");	/* Experiment name */

        gmeTextNote = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextNote");	/* Experiment introduce */
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
	
        gmeScrollbar1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "Scrollbar1");	/* Child scrollbar */
        gmeRawImageMask = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageMask");	/* Text child's mask */

        // Captured before any notes text is loaded, so the first sub page uses the scrollbar's
        // value as authored.
        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;

        width0 = rectTransformCanvasNotes.rect.width;
        height0 = rectTransformCanvasNotes.rect.height;
        littleStep = 0.08726647f;		/* 5 degrees per frame */

        // Scale and positions are captured here and re-read on every active Update frame.
        scale0 = rectTransformCanvasNotes.localScale;

        initPosition0 = rectTransformCanvasNotes.position;
        initPositionTop = rectTransformCanvasNotesTop.position;
    }


    /// <summary>
    /// Puts the panel in its resting top-page layout: clears all effect flags, hides the sub
    /// canvas, shows the top canvas at scale 1 and sets iState to 0. Because Update runs init
    /// whenever iState is 0 and then sets 3, an outside call makes the next frame run it once more
    /// before idling.
    /// </summary>
    public void init()
    {
        isClosing = false;
        isShowing = false;
        isSubShowing = false;
        isSubClosing = false;
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;
		rectTransformCanvasNotesTop.localScale = new Vector3(1, 1, 1);
		iState = 0;
    }


    /* Update is called every frame, if the MonoBehaviour is enabled */
    void Update()
    {
        /* Nothing to do */
        if (iState == 3)
        {
            // Idle: no effect is running and the finishing layout is already applied, so no
            // transform is touched.
            return;
        }

        /* Position */
        width0 = rectTransformCanvasNotes.rect.width;
        height0 = rectTransformCanvasNotes.rect.height;
        scale0 = rectTransformCanvasNotes.localScale;
        // Re-read each active frame so a ShowSY* call and the state-1 snap use where the panel is
        // now, not where it was at Start.
        initPosition0 = rectTransformCanvasNotes.position;
        initPositionTop = rectTransformCanvasNotesTop.position;

        /* ---------- Action by state ---------- */
        if (isSubClosing)
        {
            // Sub closing runs the sub opening in reverse: radStep falls from PI/2, so scale
            // shrinks toward 0 and the position slides from the centre back toward the back
            // button.
            radStep -= littleStep;

            // Interpolates by sine, not linearly: with x0 = 100, x1 = 500 and radStep = PI/6, sin
            // is 0.5 and x = 300, halfway along after only a third of the angle.
            float x = x0 + (x1 - x0) * Mathf.Sin(radStep);
            float y = y0 + (y1 - y0) * Mathf.Sin(radStep);

            /* Scale */
            rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);

            /* Position */
            rectTransformCanvasNotesSub1.position = new Vector3(x, y, initPosition0.z);

            // The back button is hidden on every frame of the closing effect.
            gmeButtonBack.SetActive(false);

            if (radStep <= 0)		/* Finished */
            {
                isSubClosing = false;
                // State 0 makes the finishing block below call init, which disables the sub canvas
                // and restores the top page.
                iState = 0;
            }
        }
        else if (isSubShowing)
        {
            // Copies the main title into the sub page title on each opening frame, because the
            // ShowSY* methods hide the main title.
            gmeTextExperimentNameSub.GetComponent<Text>().text = gmeTextExperimentName.GetComponent<Text>().text;

            radStep += littleStep;

            float x = x0 + (x1 - x0) * Mathf.Sin(radStep);
            float y = y0 + (y1 - y0) * Mathf.Sin(radStep);

            /* Scale */
            rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);

            /* Position */
            rectTransformCanvasNotesSub1.position = new Vector3(x, y, initPosition0.z);

            if (radStep >= Mathf.PI / 2)		/* Finished */
            {
                isSubShowing = false;
                // State 1 makes the finishing block snap the sub canvas onto the panel position.
                iState = 1;

                // Forces exact full scale, since radStep may stop past PI/2, where its sine is
                // just under 1.
                rectTransformCanvasNotesSub1.localScale = new Vector3(1, 1, 1);
                gmeButtonBack.SetActive(true);
            }
        }
        else if (isClosing)
        {
            // Closing the top page only shrinks it; its position is left where showing pinned it.
            radStep -= littleStep;

            /* Scale */
            rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);

            if (radStep <= 0)		/* Finished */
            {
                isClosing = false;
                iState = 2;

                // Hides the whole panel. The finishing block then also disables the top canvas in
                // this same frame, because iState is now 2.
                this.gameObject.GetComponent<Canvas>().enabled = false;

                // GameObject.Find searches active objects by exact name. The canvas of
                // Controller-0 is enabled again at pixel-perfect and unit scale.
                GameObject gmeController = GameObject.Find("Controller-0");
                gmeController.GetComponent<Canvas>().enabled = true;
                gmeController.GetComponent<Canvas>().pixelPerfect = true;
                gmeController.transform.localScale = new Vector3(1, 1, 1);

                // Cleared here and also at the start of Hide.
                Lab3D.isFreeze = false;
            }
        }
        else if (isShowing)
        {
            // Showing pins the top canvas to its parent's origin on every frame while its scale
            // grows from 0.
            radStep += littleStep;

            /* Scale */
            rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);

            /* Position */
            rectTransformCanvasNotesTop.localPosition = new Vector3(0, 0, 0);

            if (radStep >= Mathf.PI / 2)		/* Finished */
            {
                isShowing = false;
                // State 0 makes the finishing block call init, which clears the flags and settles
                // the top canvas at scale 1.
                iState = 0;
            }
        }

        /* ---------- Finish state ---------- */
        if (iState == 0)
        {
            // Finishing block: runs on the frame an effect ends, on the first frame after Awake
            // (2) and after ShowImmediately or HideImmediately, then parks iState at 3.
            init();
            iState = 3;
        }
        else if (iState == 1)
        {
            // Sub page fully open: put it exactly on the panel position read at the top of this
            // frame, not the centre captured when opening began.
            rectTransformCanvasNotesSub1.position = initPosition0;
            iState = 3;
        }
        else if (iState == 2)
        {
            // Only the top canvas is switched off here; the outer Canvas is left as the caller set
            // it.
            gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;
            iState = 3;
        }
	}



    /* Show effect */
    public void Show()
    {
        isShowing = true;

        // Showing starts at angle 0, so the top canvas starts at zero scale and grows.
        radStep = 0;

        gmeCanvasNotes.GetComponent<Canvas>().enabled = true;

        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;

        // -1 keeps Update clear of the idle return and of the finishing block until the effect
        // writes its end state.
        iState = -1;
    }


	/* Show effect */
	public void ShowImmediately()
	{
		// Skips the effect: the next Update runs init (top page at full scale, sub hidden) and
		// goes idle.
		iState = 0;

		gmeCanvasNotes.GetComponent<Canvas>().enabled = true;

		// Looked up again here because Awake does not set this field, so a call made before Start
		// would otherwise find it null.
		gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");

		gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;
	}


    /* Hide effect  */
    public void Hide()
    {
        // Starting at PI/2 makes the shrink begin from full scale; Update finishes it by handing
        // control to Controller-0.
        isClosing = true;

        radStep = Mathf.PI / 2;

        iState = -1;

		Lab3D.isFreeze = false;

		// The sub page is switched off at once rather than animated, and the title that the
		// ShowSY* methods hid is shown again.
		gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;

		gmeTextExperimentName.SetActive(true);
    }

    /* Hide effect  */
    public void HideImmediately()
    {
		// State 2 makes the next Update disable the top canvas again and go idle; no effect flag
		// is touched.
		iState = 2;

		gmeCanvasNotes.GetComponent<Canvas>().enabled = false;

        // Repeats the Start lookups so this works even if Start has not run yet.
        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");

		gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");

		gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;

		gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;

		gmeTextExperimentName = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentName");

		gmeTextExperimentName.SetActive(true);

    }

    /* Show sub page effect  */
    public void ShowSYQC()
    {
        GameObject go;
        Text uiTextNote;
        string strText1;
        int iIndex;
        string strSub1;
        int iIndexBegin;
        int iIndexEnd;
        float height;

        /* Show */
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;

        /* Scale */
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);

        /* Position */
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "title:";

        // Path of the opening effect, fixed now: from the ButtonBack child's world position to the
        // panel's own position. The sub canvas was already set to scale 0, so its first visible
        // frame is small.
        go = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonBack");
        x0 = go.transform.position.x;											/* Back button position */
        y0 = go.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;							/* Center position */
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;

        /* Clear title */
        gmeTextExperimentName.SetActive(false);

        // Angle 0 and state -1 start the sub showing effect on the next Update; the flag was set
        // just above.
        radStep = 0;
        iState = -1;

        /* Text */
        uiTextNote = gmeTextNote.GetComponent<Text>();

        /* Load text as object */
        strText1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();
        /* Remove <SUBSTRING> */
        while (true)
        {
            // Loops until IndexOf finds no "<SUBSTRING>"; each pass cuts only one character at the
            // match, the '<', which is enough for that occurrence to stop matching.
            iIndex = strText1.IndexOf("<SUBSTRING>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }
        /* Remove <PICTURE> */
        while (true)
        {
            // Same single-character cut for each "<PICTURE>" occurrence.
            iIndex = strText1.IndexOf("<PICTURE>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }

        /* Take <NOTES> */
        iIndexBegin = strText1.IndexOf("<NOTES>");					/* Start tag */
        iIndexEnd = strText1.IndexOf("</NOTES>");					/* End tag */
        // Only the start tag's presence is checked; both indexes refer to the text after the two
        // loops above.
        if (iIndexBegin != -1)
        {
            // Takes text from 13 characters past the start of "<NOTES>" to one character before
            // "</NOTES>": with "<NOTES>" at 0 and "</NOTES>" at 40, Substring(13, 26) returns
            // characters 13 to 38. The end tag must lie at least 14 characters after the start
            // tag, or the length is negative and Substring throws.
            strSub1 = "notes:" + strText1.Substring(iIndexBegin + 13, iIndexEnd - iIndexBegin - 14);
        }
        else
        {
            // Without a start tag the label shows only the prefix.
            strSub1 = "notes:";
        }

        uiTextNote.text = strSub1;

        /* Move scrollbar according to text height */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        // preferredHeight reflects the text just assigned, so it is read only after setting it.
        float fHeight1 = uiTextNote.preferredHeight;
        rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);
        // The text counts as overflowing when its height plus 40 exceeds the mask: with a mask of
        // 300, a 270-high text (310) shows the scrollbar and a 250-high one (290) does not.
        if (fHeight1 + 40 > height)
        {
            // The handle size is the visible fraction: a mask of 300 over a text of 600 gives 0.5.
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            // Offset example with mask 300 and text 600: value 1 gives y = 150 - 20 = 130, and
            // value 0 gives 130 + (600 - 200) = 530.
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight1 - height / 3 * 2), 0);
            gmeScrollbar1.SetActive(true);
            // Puts the bar at value 1; scrollVValue1 changes only in Srollbar1Changed.
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1f;
        }
        else
        {
            // When the text fits, the handle fills the bar, the bar is hidden and the text stays
            // at anchored y -20.
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1f;
            gmeScrollbar1.SetActive(false);
        }
    }

    /* Show sub page effect  */
    public void ShowSYYL()
    {
        GameObject go;
        Text uiTextNote;
        string strText1;
        int iIndex;
        string strSub1;
        int iIndexBegin;
        int iIndexEnd;
        float height;

        /* Show */
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;

        /* Scale */
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);

        /* Position */
        rectTransformCanvasNotesSub1.position = initPosition0;

        // Runs the same steps as ShowSYQC; only the string stored in strSub differs.
        strSub = "title:无";

        go = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonBack");
        x0 = go.transform.position.x;											/* Back button position */
        y0 = go.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;							/* Center position */
        y1 = gmeCanvasNotes.transform.position.y;

        // Starts the sub opening effect along the path just read, replacing any effect state.
        isSubShowing = true;

        /* Clear title */
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        /* Text */
        uiTextNote = gmeTextNote.GetComponent<Text>();

        /* Load text as object */
        strText1 = UnityEngine.Resources.Load(Lab3D.currentSceneNotesName).ToString();
        /* Remove <SUBSTRING> */
        while (true)
        {
            iIndex = strText1.IndexOf("<SUBSTRING>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            // Cuts the '<' of each "<SUBSTRING>" match, as in ShowSYQC.
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }
        /* Remove <PICTURE> */
        while (true)
        {
            iIndex = strText1.IndexOf("<PICTURE>");							/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }

        /* Take <NOTES> */
        iIndexBegin = strText1.IndexOf("<NOTES>");								/* Start tag */
        iIndexEnd = strText1.IndexOf("</NOTES>");							/* End tag */
        if (iIndexBegin != -1)
        {
            // Same offsets as ShowSYQC: the end tag must be at least 14 characters after the start
            // tag.
            strSub1 = "notes:" + strText1.Substring(iIndexBegin + 13, iIndexEnd - iIndexBegin - 14);
        }
        else
        {
            strSub1 = "notes:";
        }

        uiTextNote.text = strSub1;

        /* Move scrollbar according to text height */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        float fHeight = uiTextNote.preferredHeight;
        rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);
        // Same overflow test and scroll offset formula as ShowSYQC and Srollbar1Changed.
        if (fHeight + 40 > height)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight - height / 3 * 2), 0);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1f;
            Debug.Log("");
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1f;
            gmeScrollbar1.SetActive(false);
        }
    }


    /* Show sub page effect  */
    public void ShowSYBZ()
    {
        GameObject go;
        Text uiTextNote;
        string strText1;
        int iIndex;
        string strSub1;
        int iIndexBegin;
        int iIndexEnd;
        float height;

        /* Show */
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;

        /* Scale */
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);

        /* Position */
        rectTransformCanvasNotesSub1.position = initPosition0;

        // Runs the same steps as ShowSYQC; only the string stored in strSub differs.
        strSub = "title:暂无标题";

        go = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonBack");
        x0 = go.transform.position.x;											/* Back button position */
        y0 = go.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;							/* Center position */
        y1 = gmeCanvasNotes.transform.position.y;

        // Setting this flag with radStep 0 and iState -1 lets Update grow the sub page.
        isSubShowing = true;

        /* Clear title */
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        /* Text */
        uiTextNote = gmeTextNote.GetComponent<Text>();

        strText1 = UnityEngine.Resources.Load(Lab3D.currentSceneNotesName).ToString();
        /* Remove <SUBSTRING> */
        while (true)
        {
            iIndex = strText1.IndexOf("<SUBSTRING>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            // Removes one '<' per "<SUBSTRING>" match until none remains.
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }
        /* Remove <PICTURE> */
        while (true)
        {
            iIndex = strText1.IndexOf("<PICTURE>");							/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }

        /* Take <NOTES> */
        iIndexBegin = strText1.IndexOf("<NOTES>");					/* Start tag */
        iIndexEnd = strText1.IndexOf("</NOTES>");						/* End tag */
        if (iIndexBegin != -1)
        {
            // Same offsets as ShowSYQC: the end tag must be at least 14 characters after the start
            // tag.
            strSub1 = "notes:" + strText1.Substring(iIndexBegin + 13, iIndexEnd - iIndexBegin - 14);
        }
        else
        {
            strSub1 = "notes:";
        }

        uiTextNote.text = strSub1;

        /* Move scrollbar according to text height */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        float fHeight = uiTextNote.preferredHeight;
        rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);
        // Same overflow test as ShowSYQC: text height plus 40 against the mask height.
        if (fHeight + 40 > height)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight - height / 3 * 2), 0);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1f;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1f;
            gmeScrollbar1.SetActive(false);
        }
    }


    /* Show sub page effect  */
    public void ShowSYJL()
    {
        GameObject go;
        Text uiTextNote;
        string strText1;
        int iIndex;
        string strSub1;
        int iIndexBegin;
        int iIndexEnd;
        float height;

        /* Show */
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;

        /* Scale */
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);

        /* Position */
        rectTransformCanvasNotesSub1.position = initPosition0;

        // Runs the same steps as ShowSYQC; only the string stored in strSub differs.
        strSub = "title:无";

        go = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonBack");
        x0 = go.transform.position.x;											/* Back button position */
        y0 = go.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;							/* Center position */
        y1 = gmeCanvasNotes.transform.position.y;

        // Setting this flag with radStep 0 and iState -1 lets Update grow the sub page.
        isSubShowing = true;

        /* Clear title */
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        /* Text */
        uiTextNote = gmeTextNote.GetComponent<Text>();

        /* Load text as object */
        strText1 = UnityEngine.Resources.Load(Lab3D.currentSceneNotesName).ToString();
        /* Remove <SUBSTRING> */
        while (true)
        {
            iIndex = strText1.IndexOf("<SUBSTRING>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }
        /* Remove <PICTURE> */
        while (true)
        {
            iIndex = strText1.IndexOf("<PICTURE>");							/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }

        /* Take <NOTES> */
        iIndexBegin = strText1.IndexOf("<NOTES>");							/* Start tag */
        iIndexEnd = strText1.IndexOf("</NOTES>");						/* End tag */
        if (iIndexBegin != -1)
        {
            // Same offsets as ShowSYQC: the end tag must be at least 14 characters after the start
            // tag.
            strSub1 = "notes:" + strText1.Substring(iIndexBegin + 13, iIndexEnd - iIndexBegin - 14);
        }
        else
        {
            strSub1 = "notes:";
        }

        uiTextNote.text = strSub1;

        /* Move scrollbar according to text height */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        float fHeight = uiTextNote.preferredHeight;
        rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);
        // Same overflow test and offset formula as ShowSYQC.
        if (fHeight + 40 > height)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight - height / 3 * 2), 0);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1f;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1f;
            gmeScrollbar1.SetActive(false);
        }
    }

    /* Show sub page effect  */
    public void ShowSYMD()
    {
        GameObject go;
        Text uiTextNote;
        string strText1;
        int iIndex;
        string strSub1;
        int iIndexBegin;
        int iIndexEnd;
        float height;

        /* Show */
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;

        /* Scale */
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);

        /* Position */
        rectTransformCanvasNotesSub1.position = initPosition0;

        // Runs the same steps as ShowSYQC; only the string stored in strSub differs.
        strSub = "title:暂无标题";

        go = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonBack");
        x0 = go.transform.position.x;											/* Back button position */
        y0 = go.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;							/* Center position */
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;

        /* Clear title */
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        // Update picks up this effect on the next frame and ends it in state 1.
        iState = -1;

        /* Text */
        uiTextNote = gmeTextNote.GetComponent<Text>();

        /* Load text as object */
        strText1 = UnityEngine.Resources.Load(Lab3D.currentSceneNotesName).ToString();
        /* Remove <SUBSTRING> */
        while (true)
        {
            iIndex = strText1.IndexOf("<SUBSTRING>");					/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }
        /* Remove <PICTURE> */
        while (true)
        {
            iIndex = strText1.IndexOf("<PICTURE>");							/* Start tag */
            if (iIndex == -1)
            {
                break;
            }
            strText1 = strText1.Substring(0, iIndex) + strText1.Substring(iIndex + 1, strText1.Length - iIndex - 1);
        }

        /* Take <NOTES> */
        iIndexBegin = strText1.IndexOf("<NOTES>");							/* Start tag */
        iIndexEnd = strText1.IndexOf("</NOTES>");						/* End tag */
        if (iIndexBegin != -1)
        {
            // Same offsets as ShowSYQC: the end tag must be at least 14 characters after the start
            // tag.
            strSub1 = "notes:" + strText1.Substring(iIndexBegin + 13, iIndexEnd - iIndexBegin - 14);
        }
        else
        {
            strSub1 = "notes:";
        }

        uiTextNote.text = strSub1;

        /* Move scrollbar according to text height */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        float fHeight = uiTextNote.preferredHeight;
        rectTransformTextNote.anchoredPosition = new Vector3(0, -20, 0);
        // Same overflow test and offset formula as ShowSYQC.
        if (fHeight + 40 > height)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight - height / 3 * 2), 0);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1f;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1f;
            gmeScrollbar1.SetActive(false);
        }
    }


    /* Back to introduce */
    public void BackToIntroduce()
    {
        // The reverse path always starts at full scale at the centre, whatever the current scale,
        // because radStep is reset to PI/2.
        radStep = Mathf.PI / 2;
        iState = -1;

        strSub = string.Empty;

        // The main title returns at once while the sub page shrinks over it.
        gmeTextExperimentName.SetActive(true);

        // Update hides the back button on each frame of this effect and ends in state 0, where
        // init disables the sub canvas.
        isSubClosing = true;
    }


    /* Scrollbar value changed */
    public void Srollbar1Changed()
    {
        Text uiTextNote;
        float height;

        // Stored so the next ShowSY* call starts its text offset from this value.
        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;

        /* Move text according to scrollbar */
        height = gmeRawImageMask.GetComponent<RectTransform>().rect.height;
        uiTextNote = gmeTextNote.GetComponent<Text>();
        float fHeight1 = uiTextNote.preferredHeight;
        // Only overflowing text moves; when it fits, the bar stays as the ShowSY* method left it.
        // Example with mask 300, text 600 and value 0.5: y = 130 + 0.5 * 400 = 330.
        if (fHeight1 + 40 > height)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height / uiTextNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0, height / 2 - 20 + (1 - scrollVValue1) * (fHeight1 - height / 3 * 2), 0);
        }
    }


    /* Load 3D scene */
    public void Load3DScene()
    {
        // Single mode unloads every open scene, this panel's included, before
        // Lab3D.currentSceneName is shown.
        SceneManager.LoadScene(Lab3D.currentSceneName, LoadSceneMode.Single);
    }


}
