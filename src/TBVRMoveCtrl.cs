/*
 * Lets a world-space panel be dragged by its title bar through a proxy cube. While
 * CameraMain_S.IsChange holds, Update activates the cube once and tracks the title's height above
 * the panel. When the trigger grabs an object with the cube's name, the panel follows the cube
 * until release snaps the cube back onto the title. Otherwise a left mouse release hands the
 * panel's position to the cube's TCControler.
 */
using UnityEngine;
using System.Collections;

public class TBVRMoveCtrl : MonoBehaviour
{
    public GameObject CubeFollow;
    public Transform _PanelTitle;

    private bool TBFollow = false;
    private float DeleY;
    
    void Start()
    {
        // Must run before CreateFollowCube, which sizes the cube from this rect.
        _PanelTitle = transform.Find("Canvas/PanelRect/PanelTitle");
        if (CubeFollow != null)
            CubeFollow.transform.position = _PanelTitle.position;
        else
            CubeFollow = CreateFollowCube();
    }
	// Update is called once per frame
	void Update ()
    {
        if (CameraMain_S.IsChange)
        {
            DeleY = _PanelTitle.transform.position.y - transform.position.y;

            if (!CubeFollow.activeSelf)
            {
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                // After 0.1 s the coroutine re-measures DeleY and moves the cube onto the title.
                StartCoroutine("RefreshPos");
            }

            if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
            {
                if (ShowLine.UseObj.name == CubeFollow.name)
                {
                    TBFollow = true;
                }
            }

            if (ShowLine.TriggerReleasedThisFrame)
            {
                TBFollow = false;
                CubeFollow.transform.position = _PanelTitle.position;
            }

            if (Lab3D.mouseState == 0)
            {
                CubeFollow.layer = 0;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            CubeFollow.transform.GetComponent<TCControler>().localPosition = transform.position;
        }

        if (TBFollow == true)
        {
            // The panel takes the cube's x and z but sits DeleY lower, so the title's height
            // matches the cube's.
            transform.position = CubeFollow.transform.position - new Vector3(0,DeleY, 0);
        }
	}

    private GameObject CreateFollowCube()
    {
        GameObject go = GameObject.Instantiate (Resources.Load<GameObject> ("Prefabs/lab3d/TBFollowCube"));
		// Scales the title rect by 0.0035 per unit, so a 200-wide title gives a cube 0.7 wide;
		// depth is near zero.
		go.transform.localScale = new Vector3 (_PanelTitle.GetComponent<RectTransform> ().rect.width * 0.0035f, _PanelTitle.GetComponent<RectTransform> ().rect.height * 0.0035f, 0.0000001f);
        return go;
    }

    IEnumerator RefreshPos()
    {
        yield return new WaitForSeconds(0.1f);
        DeleY = _PanelTitle.transform.position.y - transform.position.y;
        CubeFollow.transform.position = _PanelTitle.position;
    }
}
