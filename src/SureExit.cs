/*
 * Exit confirmation panel that turns off raycasting on a world canvas while shown. Change(0) quits
 * the application; any other value hides the panel and turns that raycasting back on.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class SureExit : MonoBehaviour
{
	public GameObject Canvasm;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnEnable()
	{
		if (Canvasm != null)
		{
			Canvasm.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Change(int i)
	{
		if (i == 0)
		{
			Application.Quit();
			return;
		}
		base.gameObject.SetActive(value: false);
		if (Canvasm != null)
		{
			Canvasm.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
	}
}
