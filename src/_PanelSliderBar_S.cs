/*
 * Keeps a UI slider panel following a world object on screen and syncs its value with one of two
 * switch fields on a LabObject, picked by strType. Start copies the field into the slider once,
 * and OnSliderValueChange writes slider changes back to it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _PanelSliderBar_S : MonoBehaviour
{
	public Vector2 relativePosition = Vector2.zero;
	public LabObject labObject;
	public GameObject gmeRelative;
	public GameObject gmeSlider;
	/// <summary>
	/// Only "switchPlus" (fSwitch1) and "powerSwitch" (fSwitch2) are handled; any other value
	/// leaves the slider unsynced.
	/// </summary>
	public string strType;
	// 첫 실행시 초기화 1회만
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
    {
		if (labObject != null)
		{
			if (strType == "switchPlus")
			{
				gmeSlider.GetComponent<Slider>().value = labObject.fSwitch1;
			}
			else
			{
				if (strType == "powerSwitch")
				{
					gmeSlider.GetComponent<Slider>().value = labObject.fSwitch2;
				}
			}
		}
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (gmeRelative != null)
		{
            Vector3 tmpScreenPos;
            tmpScreenPos = Camera.main.WorldToScreenPoint(gmeRelative.transform.position);
            // Example: the target at screen (400,300) with offset (20,-10) puts the panel at
            // (420,290).
            transform.position = new Vector3(tmpScreenPos.x + relativePosition.x, tmpScreenPos.y + relativePosition.y, 0.0f);
        }
    }
    #region Custom Function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderDown()
    {
        // Sets the static Lab3D flag on press; this class never resets it.
        Lab3D.isMouseCtrlButton = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderValueChange()
    {
		if (labObject != null)
		{
			if (strType == "switchPlus")
			{
				labObject.fSwitch1 = gmeSlider.GetComponent<Slider>().value;
			}
			else
			{
				if (strType == "powerSwitch")
				{
					labObject.fSwitch2 = gmeSlider.GetComponent<Slider>().value;
				}
			}
		}
	}

#endregion
}
