/*
 * Every frame, places left_C at -dis and Right_C at +dis on the local x axis and copies ThirdC's
 * field of view to both. Holding Ctrl and pressing Q or E changes dis in steps of 0.001.
 * MoreButton switches ThirdC's depth and can also turn on a second display.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MoreCameras 多相机，配置左眼右眼和中间摄像机的位置
/// </summary>
public class MoreCameras : MonoBehaviour {

    public Text Dou;
    public Camera ThirdC;
    public Camera left_C;
    public Camera Right_C;
    private int i = 0;
    private float dis = 0;

    // Use this for initialization
    void Start () {
        // Both eye cameras get one aspect ratio taken from Lab3D.widthOf3D and Lab3D.heightOf3D.
        left_C.aspect = Lab3D.widthOf3D/ Lab3D.heightOf3D;
        Right_C.aspect = Lab3D.widthOf3D / Lab3D.heightOf3D;
    }
	
	// Update is called once per frame
	void Update () {
        left_C.transform.localPosition = new Vector3(-dis, 0, 0);
        Right_C.transform.localPosition = new Vector3(dis, 0, 0);
        left_C.fieldOfView = ThirdC.fieldOfView;
        Right_C.fieldOfView = ThirdC.fieldOfView;

        if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                dis += 0.001f;
                // dis starts at 0, so the eyes overlap until the first press. That press gives
                // 0.001, which is clamped to 0.01, and later presses move by 0.001 up to 0.05.
                dis = Mathf.Clamp(dis, 0.01f, 0.05f);
            }
        }
        if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                dis -= 0.001f;
                dis = Mathf.Clamp(dis, 0.01f, 0.05f);
            }
        }
    }

public void MoreButton()//点击多屏显示按钮
    {
       
        i++;
        // Any depth other than -1 becomes -1, so clicks switch ThirdC between depth -1 and 1.
        if (ThirdC.depth == -1)
        {
            ThirdC.depth = 1;
        }
        else
        {
            ThirdC.depth = -1;
        }
        ThirdC.GetComponent<Camera>().enabled = true;
        if (Display.displays.Length > 1)
        {
            // i counts clicks, so only the first click activates display 1; later clicks only
            // switch the depth.
            if (i==1)
            {
                Display.displays[1].Activate();
            }
        }
    }
}
