using UnityEngine;
using UnityEngine.UI;

public class LabMenu
{
	public bool isSettingEnable;
	public string[] strMenu;
	public int[] iMenuState;
	public int iCount;

	public LabMenu()
	{
	}
}
