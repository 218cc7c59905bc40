/*
 * Each frame, passes a change in imageColor's color on to imageGJColor, but only if imageGJColor
 * still held the previous color.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Runtime.CompilerServices;

public partial class _PanelMovingObjectSetting_S: MonoBehaviour
{



	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (oldColObject != imageColor.color)
		{
			if (imageGJColor.color == oldColObject)
			{
				imageGJColor.color = imageColor.color;
			}
			// Updated even when nothing was copied, so the next change is compared against the
			// newest color.
			oldColObject = imageColor.color;
		}
	}





}
