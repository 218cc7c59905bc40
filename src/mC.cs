/*
 * Each frame, shows the sorting layer of this object's renderer. If an object named "Left_C"
 * exists, J and K raise or lower its camera depth and the new depth is shown. P and L move this
 * renderer to the "show" or "EyeUI" sorting layer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// mCm 控制摄像机的深度 增加减少深度改变显示
/// </summary>
public class mC : MonoBehaviour {
    public Text SortName;
    public Text EyeCamera;
    private int CamerDepth =0;
    private GameObject LeftCamer;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        SortName.text = "当前对象Renderer:" + gameObject.GetComponent<Renderer>().sortingLayerName;

        if(GameObject.Find("Left_C")!=null)
        {
            // The camera is looked up by name every frame. When it is missing, J and K do nothing
            // and the text shows the lookup error.
            LeftCamer = GameObject.Find("Left_C");
            if (Input.GetKeyDown(KeyCode.J))//增加摄像机深度，从而让对象显示再最后
            {
                // CamerDepth starts at 0 and ignores the camera's starting depth, so the first J
                // always sets depth 1.
                CamerDepth++;
                LeftCamer.GetComponent<Camera>().depth = CamerDepth;
            }
            if (Input.GetKeyDown(KeyCode.K))//减少摄像机深度，增强显示
            {
                CamerDepth--;
                LeftCamer.GetComponent<Camera>().depth = CamerDepth;
            }
            EyeCamera.text = "当前摄像机深度：" + LeftCamer.GetComponent<Camera>().depth;
        }
        else
        {
            EyeCamera.text = "当前描述:未获取数据_FindError";
           
        }
        if (Input.GetKeyDown(KeyCode.P))//将当前对象放在不可见EyeUI下排除干扰
        {
            gameObject.GetComponent<Renderer>().sortingLayerName = "show";
        }
        if (Input.GetKeyDown(KeyCode.L))//将当前对象放在EyeUI上
        {
            gameObject.GetComponent<Renderer>().sortingLayerName = "EyeUI";
        }
    }
}
