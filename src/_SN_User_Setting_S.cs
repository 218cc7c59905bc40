/*
 * Validates the serial number and email typed into the registration panel, copies the four input
 * fields into Lab3D statics and starts the TCP client that submits them. The quit button acts on
 * its current label: one label exits the application, the other unlocks the program, opens the
 * main canvas module and removes this panel.
 */
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class _SN_User_Setting_S : MonoBehaviour
{
    public InputField inputField_SN, inputField_Email, inputField_UserName, inputField_UnitName;

    public Button buttonJH;
    public Text textNotes, textButtonQuit;
    public GameObject gmeSNUserTCPClient;

    private bool isButtonOKClick;
    private float fTime;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public _SN_User_Setting_S()
    {
    }

    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
    }

    //检查授权是否OK(序列号，邮箱格式)，通过检查后连接服务器提交用户注册信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonOKClick()
    {
        // Each failed check shows a message box tied to the offending field and stops before
        // anything is stored.
        if (inputField_SN.text.Length != 16)
        {
            Lab3D.ShowMessageBox("Authorization error!", "The SN length is wrong.",
                HandleFinishMessageEvent.MessageBox_plugin_SN, inputField_SN);
            return;
        }

        if (!IsNumber(inputField_SN.text))
        {
            Lab3D.ShowMessageBox("Authorization error!", "The SN length is wrong.",
                HandleFinishMessageEvent.MessageBox_plugin_SN, inputField_SN);
            return;
        }

        if (!IsEmail(inputField_Email.text))
        {
            Lab3D.ShowMessageBox("Authorization error!", "The email format is wrong.",
                HandleFinishMessageEvent.MessageBox_plugin_SN, inputField_Email);
            return;
        }

        Lab3D.strUserSn = inputField_SN.text; //通过了序列号和邮箱校验后，保存用户序列号和邮箱，用于注册时提交服务器
        Lab3D.strUserEmail = inputField_Email.text;
        Lab3D.strUserName = inputField_UserName.text;
        Lab3D.strUserUnitName = inputField_UnitName.text;

        // Values are stored before the client starts so it can read them from Lab3D; Unity only
        // runs per-frame callbacks on active objects, hence the activation.
        gmeSNUserTCPClient.SetActive(true);

        gmeSNUserTCPClient.GetComponent<_SN_TCPClient_S>().InitSocket();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonQuitClick()
    {
        // Any label other than these two leaves the button doing nothing.
        if (textButtonQuit.text == "CONNECT")
        {
            Application.Quit();
        }
        else if (textButtonQuit.text == "ENTER")
        {
            Lab3D.isUnlocked = true;
            Lab3D.isNetPassed = true;

            GameObject gmeCanvas = GameObject.Find("Canvas1_Main");

            if (gmeCanvas != null)
                gmeCanvas.GetComponent<_CanvasMain_S>().isModuleOpened = true;

            Destroy(gameObject);
        }
    }

    //判断输入的字符串是否是纯数字
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsNumber(string strInput)
    {
        // In .NET \d also matches non-ASCII Unicode digits, so such characters pass; an empty
        // string fails.
        Regex rx = new Regex(@"^\d+$");

        return rx.IsMatch(strInput);
    }

    //判断输入的字符是否是邮箱格式
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEmail(string strInput)
    {
        Regex rx = new Regex(@"^[a-zA-Z0-9_-]+@[a-zA-Z0-9_-]+(\.[a-zA-Z0-9_-])+");

        return rx.IsMatch(strInput);
    }
}
