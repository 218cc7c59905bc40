using UnityEngine;
using UnityEngine.EventSystems;

public class PanelButtonOperateMore_S : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Ignored while a dialog is showing. Otherwise it closes the menu of the current menu object.
    /// </summary>
    public void OnPointDown()
    {
        if (Lab3D.isShowingDialog)
            return;

        Lab3D.isMouseCtrlButton = true;
        Lab3D.menuLabObject.labMenu.isShowing = false;
    }
}
