/*
 * Drives a blackboard panel that lists up to six discovery entries from
 * ElectricsCommon.discoveryNotes as 3D text, and shows the notes of the selected entry in a
 * scrolling UI text. Refresh fills the title and the six TextMesh objects, hides empty entries and
 * marks one entry with the InvestigateTable layer. Each frame, Update looks for the first active
 * entry on that layer and, when it differs from strCurrent, loads that entry's notes. RefreshSub
 * then greys every entry, brightens the current one and sizes the note and scroll view to fit the
 * text. Start must cache the note components before the first Update calls RefreshSub.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlaneBlackboard_Discovery_S : MonoBehaviour
{
    public GameObject gme3DTextNameOfShiYan;
    public GameObject gmeText1;
    public GameObject gmeText2;
    public GameObject gmeText3;
    public GameObject gmeText4;
    public GameObject gmeText5;
    public GameObject gmeText6;
    public GameObject gmeRawImageMask;
    public GameObject gmeTextNote;
    /// <summary>
    /// Cached in Start from gmeTextNote. RefreshSub reads its text and preferredHeight.
    /// </summary>
    Text noteText;
    public GameObject gmeShowLine;
    public GameObject gmeScrollView;
    RectTransform rectTransformTextNote;
    /// <summary>
    /// Id of the entry whose notes are shown, compared with ElectricsCommon.idText1 to idText6.
    /// Refresh empties it so that the next check in Update counts any entry as a change.
    /// </summary>
    string strCurrent;
    /// <summary>
    /// Makes Update run Refresh and RefreshSub once, on the first frame, after Start has cached
    /// noteText and rectTransformTextNote.
    /// </summary>
    bool isFirstUpdate = false;

    string strCurrentShowModel;

    // Use this for initialization
    void Start()
    {
        noteText = gmeTextNote.GetComponent<Text>();
        noteText.text = string.Empty;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isFirstUpdate)
        {
            isFirstUpdate = true;
            Refresh();
            //执行一次
            RefreshSub();
        }

        // The entries are checked in order 1 to 6 and only the first match is handled, so if
        // several active entries sit on InvestigateTable, the lowest-numbered one wins. The
        // strCurrent test keeps the notes and colours from being rewritten every frame.
        if (gmeText1.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText1.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText1)
            {
                // Entries 1 to 3 also reset Lab3D.mouseState to 0 when they become current;
                // entries 4 to 6 do not.
                Lab3D.mouseState = 0;
                strCurrent = ElectricsCommon.idText1;
                // Each entry's notes come from the discoveryNotes field with the same number.
                noteText.text = ElectricsCommon.discoveryNotes.strText1_Notes;
                RefreshSub();
            }
        }
        else if (gmeText2.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText2.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText2)
            {
                Lab3D.mouseState = 0;
                strCurrent = ElectricsCommon.idText2;
                noteText.text = ElectricsCommon.discoveryNotes.strText2_Notes;
                RefreshSub();
            }
        }
        else if (gmeText3.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText3.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText3)
            {
                Lab3D.mouseState = 0;
                strCurrent = ElectricsCommon.idText3;
                noteText.text = ElectricsCommon.discoveryNotes.strText3_Notes;
                RefreshSub();
            }
        }
        else if (gmeText4.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText4.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText4)
            {
                strCurrent = ElectricsCommon.idText4;
                noteText.text = ElectricsCommon.discoveryNotes.strText4_Notes;
                RefreshSub();
            }
        }
        else if (gmeText5.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText5.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText5)
            {
                strCurrent = ElectricsCommon.idText5;
                noteText.text = ElectricsCommon.discoveryNotes.strText5_Notes;
                RefreshSub();
            }
        }
        else if (gmeText6.layer == LayerMask.NameToLayer("InvestigateTable") && gmeText6.activeSelf)
        {
            if (strCurrent != ElectricsCommon.idText6)
            {
                strCurrent = ElectricsCommon.idText6;
                noteText.text = ElectricsCommon.discoveryNotes.strText6_Notes;
                RefreshSub();
            }
        }
    }

    /// <summary>
    /// Sets the shared Lab3D.isMouseCtrlButton flag; nothing in this class clears it.
    /// </summary>
    public void OnScrollDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Reloads all text from discoveryNotes and resets the selection. Every entry is first moved to
    /// DemonstrationTube, then empty entries are hidden and the first non-empty one is put on
    /// InvestigateTable. For example, with strText1 empty and strText2 filled, entry 2 is marked.
    /// </summary>
    public void Refresh()
    {
        gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strTitle;
        gmeText1.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText1;
        gmeText2.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText2;
        gmeText3.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText3;
        gmeText4.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText4;
        gmeText5.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText5;
        gmeText6.GetComponent<TextMesh>().text = ElectricsCommon.discoveryNotes.strText6;
        gmeTextNote.GetComponent<Text>().text = string.Empty;

        gmeText1.layer = LayerMask.NameToLayer("DemonstrationTube");
        gmeText2.layer = LayerMask.NameToLayer("DemonstrationTube");
        gmeText3.layer = LayerMask.NameToLayer("DemonstrationTube");
        gmeText4.layer = LayerMask.NameToLayer("DemonstrationTube");
        gmeText5.layer = LayerMask.NameToLayer("DemonstrationTube");
        gmeText6.layer = LayerMask.NameToLayer("DemonstrationTube");

        // Makes sure that only the first non-empty entry gets the InvestigateTable layer in the
        // checks below.
        bool isLayerSet = false;
        //1
        if (ElectricsCommon.discoveryNotes.strText1 == string.Empty)
        {
            gmeText1.SetActive(false);
        }
        else
        {
            gmeText1.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText1.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }
        //2
        if (ElectricsCommon.discoveryNotes.strText2 == string.Empty)
        {
            gmeText2.SetActive(false);
        }
        else
        {
            gmeText2.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText2.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }
        //3
        if (ElectricsCommon.discoveryNotes.strText3 == string.Empty)
        {
            gmeText3.SetActive(false);
        }
        else
        {
            gmeText3.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText3.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }
        //4
        if (ElectricsCommon.discoveryNotes.strText4 == string.Empty)
        {
            gmeText4.SetActive(false);
        }
        else
        {
            gmeText4.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText4.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }
        //5
        if (ElectricsCommon.discoveryNotes.strText5 == string.Empty)
        {
            gmeText5.SetActive(false);
        }
        else
        {
            gmeText5.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText5.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }

        //6
        if (ElectricsCommon.discoveryNotes.strText6 == string.Empty)
        {
            gmeText6.SetActive(false);
        }
        else
        {
            gmeText6.SetActive(true);
            if (!isLayerSet)
            {
                isLayerSet = true;
                gmeText6.layer = LayerMask.NameToLayer("InvestigateTable");
            }
        }
        if (ElectricsCommon.discoveryNotes.isShowLine)
        {
            gmeShowLine.SetActive(true);
        }
        else
        {
            gmeShowLine.SetActive(false);
        }
        // Entry 1 is put on InvestigateTable whatever its text. If strText1 is empty the entry is
        // inactive, so the activeSelf test in Update skips it and still picks the entry marked
        // above.
        gmeText1.layer = LayerMask.NameToLayer("InvestigateTable");
        // Clearing strCurrent makes Update load the marked entry's notes at its next check, even
        // when that entry was already current before the refresh.
        strCurrent = string.Empty;
    }

    public void RefreshSub()
    {
        // Every entry gets 0.45 grey, then the one matching strCurrent gets 0.85. When strCurrent
        // matches no id, as right after Refresh, no entry is brightened.
        gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        if (strCurrent == ElectricsCommon.idText1)
        {
            gmeText1.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == ElectricsCommon.idText2)
        {
            gmeText2.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == ElectricsCommon.idText3)
        {
            gmeText3.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == ElectricsCommon.idText4)
        {
            gmeText4.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == ElectricsCommon.idText5)
        {
            gmeText5.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == ElectricsCommon.idText6)
        {
            gmeText6.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }

        // Empty notes, such as those left by Refresh, show a placeholder instead.
        if (noteText.text == string.Empty)
        {
            noteText.text = "No notes";
        }
        //文本的尺寸
        rectTransformTextNote.sizeDelta = new Vector2(492f, noteText.preferredHeight);
        // The note rect is sized to the text's preferred height at width 492, while the scroll
        // view is capped at 276.67. A preferredHeight of 150 gives a 471×150 view; one of 400
        // gives 471×276.67, so the rest of the text scrolls.
        if (noteText.preferredHeight < 276.67)
        {
            gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471f, noteText.preferredHeight);
        }
        else
        {
            gmeScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(471f, 276.67f);
        }
    }
}
