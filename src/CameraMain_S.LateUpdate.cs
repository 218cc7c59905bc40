/*
 * Once per frame after updates, and only on the "Third person" object, repositions each lab
 * object's links through Lab3D, skipping Ignore Raycast objects while mouseState is 1.
 */
using UnityEngine;

public partial class CameraMain_S : MonoBehaviour
{
	private void LateUpdate()
	{
		if (base.gameObject.name != "Third person")
		{
			return;
		}
		foreach (LabObject current in Lab3D.labObjs)
		{
			// Every flag is reset in its own pass before any repositioning call runs.
			current.isUpdatedLinkTosPosition = false;
		}
		foreach (LabObject current in Lab3D.labObjs)
		{
			if (Lab3D.mouseState == 1)
			{
				if (current.gmeObj != null && current.gmeObj.layer != LayerMask.NameToLayer("Ignore Raycast"))
				{
					Lab3D.LateFixedPositionForLink(current);
				}
			}
			else if (Lab3D.mouseState == 0)
			{
				Lab3D.LateFixedPositionForLink(current);
			}
		}
	}

	private void ReSize()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	private void FixedUpdate()
	{
	}
}
