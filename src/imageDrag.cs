/*
 * Keeps CubeFollow and the gmeImage panel in step while CameraMain_S reports both IsChange and
 * IsVR, and reports mouse presses on the panel to shared Lab3D state. When that mode starts,
 * Update moves the follower to the image and shows it. After that, the image is moved to the
 * follower every frame. When the mode ends, the follower is hidden.
 */
using UnityEngine;

public class imageDrag : MonoBehaviour
{
    public GameObject CubeFollow;
    public GameObject gmeImage;
    private bool isVR;
    private void Update()
    {
        // The follower leaves layer 8 once Lab3D.mouseState is 0.
        if (Lab3D.mouseState == 0 && CubeFollow.layer == 8)
        {
            this.CubeFollow.layer = 0;
        }
        if (CameraMain_S.IsChange && CameraMain_S.IsVR)
        {
            // isVR makes the image seed the follower only once per VR session.
            if (!isVR)
            {
                CubeFollow.transform.position = gmeImage.transform.position;
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                isVR = true;
            }
            this.gmeImage.transform.position = this.CubeFollow.transform.position;
            // The follower is shown or hidden to match the image.
            if (gmeImage.activeSelf)
            {
                if (this.CubeFollow.activeSelf)
                {
                    return;
                }
                this.CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            else
            {
                this.CubeFollow.SetActive(false);
            }
        }
        else
        {
            // Clearing isVR lets the next VR session re-seed the follower from the image.
            isVR = false;
            if (CubeFollow.activeSelf)
            {
                this.CubeFollow.SetActive(false);
            }
        }
    }

    public void OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gmeImage;
        Lab3D.isPanelControlDown = true;
    }

    public void OnMouseUp()
    {
        // Lab3D.gmePanelControlDown is left pointing at this image after release.
        Lab3D.isPanelControlDown = false;
    }
}
