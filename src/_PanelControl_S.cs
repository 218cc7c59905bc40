/*
 * Pointer handlers set shared Lab3D statics while this panel control is held; OnPointUp clears the
 * held flag and object but leaves isMouseCtrlButton set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class _PanelControl_S : MonoBehaviour
{
	private GameObject gmeCanvas;

	private void Start()
	{
		gmeCanvas = GameObject.Find("SettingUI");
	}

	private void Update()
	{
	}

	public void OnPointDown()
	{
		Lab3D.isPanelControlDown = true;
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = base.gameObject;
	}

	public void OnPointUp()
	{
		Lab3D.isPanelControlDown = false;
		Lab3D.gmePanelControlDown = null;
	}
}
