/*
 * Holds one menu's data: item labels, per-item states, item count, display type, visibility flag
 * and position. The enums name the state value 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabMenu
{
	public bool isSettingEnable;
	public string[] strMenu;
	public int[] iMenuState;
	public int iCount;
	public int iShowType = 1;      //1=图标 2=列表
	public bool isShowing;
	public Vector3 menuPosition;

	//菜单项状态（iMenuState）：0=不显示 2=可用
	public enum MenuState
	{
		isEnable = 2,
		menuEditState = 2
	}

	public enum MENU_STATE
	{
		ENABLE = 2
	}

	public enum State
	{
		NoActive = 0,
		InvokeMethod = 2
	}

	public enum stateCode
	{
		state_lock = 2
	}

	public LabMenu()
	{
	}
}
