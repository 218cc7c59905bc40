/*
 * Runs a dialog for editing a title, six text lines with one note each, and a show-line flag.
 * Start fills a working DiscoveryNotes by calling Copy with the shared
 * NewtonCommon.discoveryNotes, then loads the input fields from it. The six Down handlers choose
 * which line's note the single notes field shows by activating one of six panels. OnNotesEndEdit
 * writes the notes field back to the line whose panel is active. OnOK copies the edits to the
 * shared object and closes the dialog, while OnCancel closes it and leaves the shared object
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class _BlackboardNotesSetting_S : MonoBehaviour
{
    public InputField inputFieldText;
    public InputField inputFieldText1;
    public InputField inputFieldText2;
    public InputField inputFieldText3;
    public InputField inputFieldText4;
    public InputField inputFieldText5;
    public InputField inputFieldText6;

    /// <summary>
    /// One field serves all six notes, and the active panel decides which note it holds.
    /// </summary>
    public InputField inputFieldTextNotes;

    public Toggle ToggleIsShowLine;

    /// <summary>
    /// Start and every Down handler leave exactly one of these six panels active, and that panel
    /// marks the line whose note is being edited.
    /// </summary>
    public GameObject gmePanel1;
    public GameObject gmePanel2;
    public GameObject gmePanel3;
    public GameObject gmePanel4;
    public GameObject gmePanel5;
    public GameObject gmePanel6;

    public GameObject gmePanelLine;

    /// <summary>
    /// Working copy that the dialog edits, so the shared data changes only in OnOK.
    /// </summary>
    DiscoveryNotes discoveryNotes = new DiscoveryNotes();

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Loading must happen before the fields below read from discoveryNotes.
        discoveryNotes.Copy(NewtonCommon.discoveryNotes);

        inputFieldText.text = discoveryNotes.strTitle;
        inputFieldText1.text = discoveryNotes.strText1;
        inputFieldText2.text = discoveryNotes.strText2;
        inputFieldText3.text = discoveryNotes.strText3;
        inputFieldText4.text = discoveryNotes.strText4;
        inputFieldText5.text = discoveryNotes.strText5;
        inputFieldText6.text = discoveryNotes.strText6;

        inputFieldTextNotes.text = discoveryNotes.strText1_Notes;

        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);

        // The panel and the toggle both start from the stored flag so Update does not flip the
        // panel on the first frame.
        if (discoveryNotes.isShowLine)
        {
            gmePanelLine.SetActive(true);
            ToggleIsShowLine.isOn = true;
        }
        else
        {
            gmePanelLine.SetActive(false);
            ToggleIsShowLine.isOn = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Polled every frame, so the line panel follows the toggle without an event handler.
        if (ToggleIsShowLine.isOn)
            gmePanelLine.SetActive(true);
        else
            gmePanelLine.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCancel()
    {
        // The working copy is dropped and NewtonCommon is never written.
        Destroy(this.gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnOK()
    {
        // Notes are not read from the fields here because OnNotesEndEdit has already stored them
        // in discoveryNotes.
        discoveryNotes.strTitle = inputFieldText.text;
        discoveryNotes.strText1 = inputFieldText1.text;
        discoveryNotes.strText2 = inputFieldText2.text;
        discoveryNotes.strText3 = inputFieldText3.text;
        discoveryNotes.strText4 = inputFieldText4.text;
        discoveryNotes.strText5 = inputFieldText5.text;
        discoveryNotes.strText6 = inputFieldText6.text;

        if (ToggleIsShowLine.isOn)
            discoveryNotes.isShowLine = true;
        else
            discoveryNotes.isShowLine = false;

        // Only this call publishes the edits to the shared object.
        NewtonCommon.discoveryNotes.Copy(discoveryNotes);

        Destroy(this.gameObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText1Down()
    {
        gmePanel1.SetActive(true);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
        // Replacing the text does not save the previous note, which is stored only by
        // OnNotesEndEdit.
        inputFieldTextNotes.text = discoveryNotes.strText1_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText2Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(true);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
        inputFieldTextNotes.text = discoveryNotes.strText2_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText3Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(true);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
        inputFieldTextNotes.text = discoveryNotes.strText3_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText4Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(true);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(false);
        inputFieldTextNotes.text = discoveryNotes.strText4_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText5Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(true);
        gmePanel6.SetActive(false);
        inputFieldTextNotes.text = discoveryNotes.strText5_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldText6Down()
    {
        gmePanel1.SetActive(false);
        gmePanel2.SetActive(false);
        gmePanel3.SetActive(false);
        gmePanel4.SetActive(false);
        gmePanel5.SetActive(false);
        gmePanel6.SetActive(true);
        inputFieldTextNotes.text = discoveryNotes.strText6_Notes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNotesEndEdit()
    {
        // Panels are checked in order from 1 to 6, and the text goes to the first active one. For
        // example, with panel 3 active it lands in strText3_Notes. If no panel is active, the text
        // is not saved.
        if (gmePanel1.activeSelf)
            discoveryNotes.strText1_Notes = inputFieldTextNotes.text;
        else if (gmePanel2.activeSelf)
            discoveryNotes.strText2_Notes = inputFieldTextNotes.text;
        else if (gmePanel3.activeSelf)
            discoveryNotes.strText3_Notes = inputFieldTextNotes.text;
        else if (gmePanel4.activeSelf)
            discoveryNotes.strText4_Notes = inputFieldTextNotes.text;
        else if (gmePanel5.activeSelf)
            discoveryNotes.strText5_Notes = inputFieldTextNotes.text;
        else if (gmePanel6.activeSelf)
            discoveryNotes.strText6_Notes = inputFieldTextNotes.text;
    }
}
