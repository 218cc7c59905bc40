/*
 * Opens optics settings through _PanelMenu, then clears mouse selection and sets
 * isMouseCtrlButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PanelButtonSetting_S : MonoBehaviour {
	public void OnButtonSettingDown()
	{
		GameObject PanelMain = GameObject.Find("_PanelMenu");
        PanelMain.GetComponent<RunOptics_S>().SettingOptics();
		Lab3D.isMouseSelected = false;
		Lab3D.isMouseCtrlButton = true;
	}
}
