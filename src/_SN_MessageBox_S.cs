using UnityEngine;
using UnityEngine.UI;

/**
 * @Description：MessageBox 脚本,用于生成各种提示信息盒子
 **/

public class _SN_MessageBox_S : MonoBehaviour
{
    //UI声明
    public GameObject gmeTitle;
    public GameObject gmeMessage;
    public GameObject gmeImageTiShi;  //感叹号提示
    public GameObject gmeImageJingGao;  //警告号提示

    public InputField inputField;
    public int iType;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Closing the box returns focus to the linked field, then unlocks the scene.
    /// </summary>
    void OnDestroy()
    {
        if (inputField != null)
        {
            inputField.ActivateInputField();
        }
        Lab3D.isUnlocked = true;
        // Requires an active object named Canvas with _CanvasMain_S, otherwise this throws.
        GameObject.Find("Canvas").GetComponent<_CanvasMain_S>().isModuleOpened = true;
    }
}
