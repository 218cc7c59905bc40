/*
 * Keeps a note text box 285 wide and as tall as its text every frame; Lock sets Lab3D's
 * mouse-control flag.
 */
using UnityEngine;

public class CanvasForNotes : MonoBehaviour
{
    public GameObject gmeContentNote;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        gmeContentNote.GetComponent<RectTransform>().sizeDelta = new Vector2(285,gmeContentNote.GetComponent<UnityEngine.UI.Text>().preferredHeight);
    }

    public void Lock()
    {
        Lab3D.isMouseCtrlButton = true;
    }
}
