/*
 * Connects on a background thread to a TCP server at strIP and strPort, then loops receiving
 * blocks, reverses BytesLock's byte rotation and XOR with the strPW bytes, and checks the text for
 * the passed key, a trailing numeric value and the opened key. The results go out through iState
 * and the static Lab3D flags isUnlocked, isNetPassed and strDebug, which the receive thread
 * writes. InitSocket must run first to build ipEnd before the thread calls SocketConnet. Start
 * places a canvas prefab and hands this object to its _IP_Port_Setting_S component, and
 * OnApplicationQuit calls SocketQuit.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Threading;

public class TcpClientForXWAndroid_S : MonoBehaviour
{
    #region Variables N Others
    //Socket
    private Socket clientSocket;
    private IPAddress ip;
    private IPEndPoint ipEnd;
    string recvStr;
    string sendStr;
    byte[] recvData;
    byte[] sendData;
    string strPW;
    int recvLen;
    Thread connectThread;

    public string strIP = "192.168.2.2";  //输入服务器IP
    public string strPort = "10004";      //端口

    public float fTimeInitSocket = 0.0f;

    public float fTimeSocketConneted = 0f;
    public bool bSocketConnected = false;
    public int iState = 0; // 0: NONE, 1: INIT, 3:SUCCESS, 4:FAILED

    /// <summary>
    /// Scales the check angle: the expected value is sin(fCheck / 38 * fSource).
    /// </summary>
    private float fSource = 30f;

    private bool isModuleOpened = false;
    private bool isCloseQJX = false;

    private bool isLoadingMessage = false;

    private const string strValueSeparator = "VALUE_SEPARATOR";
    private const string strTimeFormat = "TIME_FORMAT";
    private const string strKeyPassed = "KEY_PASSED";
    private const string strKeyOpened = "KEY_OPENED";
    private const string strDebugFailed = "DEBUG_FAILED";
    #endregion

    #region SOCKET
    /// <summary>
    /// Parsing strIP and strPort throws before any thread starts if either text is malformed.
    /// strDebug is set first so that SocketConnet replaces it with the ready message only if
    /// nothing else has overwritten it in between.
    /// </summary>
    public void InitSocket() //初始化
    {
        Lab3D.strDebug = "INIT XW_Client SUCCESS!";

        fTimeInitSocket = Time.time;

        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));

        //开启一个线程连接，必须的，否则主线程卡死
        connectThread = new Thread(new ThreadStart(SocketReceive));
        // The thread runs SocketReceive, which connects first, so the blocking Connect and Receive
        // calls stay off the main thread.
        connectThread.Start();
    }

    /// <summary>
    /// Any earlier socket is closed before a new one is made. The first Receive after Connect is
    /// read as plain UTF-8 without decryption and only stored in recvStr, and iState becomes 1
    /// after it.
    /// </summary>
    void SocketConnet()
    {
        if (clientSocket != null)
            clientSocket.Close();
        //定义套接字类型
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        //连接
        clientSocket.Connect(ipEnd);

        recvData = new byte[1024];
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;

        iState = 1;

        if (Lab3D.strDebug == "INIT XW_Client SUCCESS!")
            Lab3D.strDebug = "ZF3D_XW_Module:READY!";
    }

    /// <summary>
    /// Frames the trimmed UTF-8 text behind a one-byte type prefix of 0x00, so " ab " is sent as 00
    /// 61 62. clientSocket must already be connected.
    /// </summary>
    void SocketSend(string sendStr)
    {
        //数据类型转换
        sendStr = sendStr.Trim();//去除前后空格
        byte[] textData = System.Text.Encoding.UTF8.GetBytes(sendStr);
        byte[] sendBytes = new byte[textData.Length + 1];
        sendBytes[0] = 0x00;// unsigned char type = 0x00; （表示字符型）
        System.Buffer.BlockCopy(textData, 0, sendBytes, 1, textData.Length);

        clientSocket.Send(sendBytes);
    }

    void SocketReceive()
    {
        SocketConnet();

        while (true)
        {
            // A fresh 1024-byte buffer is used for each read, and each Receive result is checked
            // on its own, with no joining across reads.
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);

            // A zero-length read changes no state.
            if (recvLen == 0)
                continue;

            byte[] pw = Encoding.UTF8.GetBytes(strPW);
            // Decrypts in place, and only the first recvLen bytes.
            BytesUNLock(recvData, recvLen, pw, pw.Length);
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

            // Each failure path clears isModuleOpened and Lab3D.isUnlocked, sets isCloseQJX and
            // waits for the next read. Only this path sets iState to 4.
            if (!recvStr.Contains(strKeyPassed))
            {
                iState = 4;
                Lab3D.strDebug = strDebugFailed;
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
                continue;
            }

            iState = 3;
            Lab3D.isUnlocked = true;

            // strValue starts one character past where the last separator match begins and runs to
            // the end. With no match, LastIndexOf gives -1 and the whole string is used.
            int iSeparator = recvStr.LastIndexOf(strValueSeparator);
            string strValue = recvStr.Substring(iSeparator + 1, recvStr.Length - iSeparator - 1);
            float fValue = 0f;

            DateTime dtNow = DateTime.Now;
            // Characters 8 and 9 of the local time, formatted with strTimeFormat, are parsed as
            // the check number.
            string strTime = dtNow.ToString(strTimeFormat);
            string strCheck = strTime.Substring(8, 2);
            float fCheck = 0f;

            if (!float.TryParse(strCheck, out fCheck) || !float.TryParse(strValue, out fValue))
            {
                Lab3D.strDebug = strDebugFailed;
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
                continue;
            }

            // Passes only if the received value lies within 1e-5 of the sine. For example, fCheck
            // 19 gives 19 / 38 * 30 = 15 radians, and sin(15) ≈ 0.650, so the value must parse to
            // within 0.00001 of that.
            if (!(Mathf.Abs(fValue - Mathf.Sin(fCheck / 38f * fSource)) < 1e-05))
            {
                Lab3D.strDebug = strDebugFailed;
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
                continue;
            }

            // Once every check has passed, the opened key decides the outcome: if it is present,
            // isNetPassed is set and strDebug is cleared; if it is absent, the same failure flags
            // are set.
            if (recvStr.Contains(strKeyOpened))
            {
                isModuleOpened = true;
                Lab3D.isNetPassed = true;
                Lab3D.strDebug = string.Empty;
            }
            else
            {
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
                Lab3D.strDebug = strDebugFailed;
            }
        }
    }

    /// <summary>
    /// Interrupts the receive thread, closes and nulls the socket, and resets iState to 0.
    /// </summary>
    void SocketQuit()
    {
        if (connectThread != null)
        {
            connectThread.Interrupt();
        }

        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }

        iState = 0;
    }
    #endregion


    #region ENCRYPT & DESENCRYPT
    /// <summary>  
    /// 加密  
    /// </summary>  
    /// <param name="_data">数据</param>  
    /// <param name="_len">数据长度</param>  
    /// <param name="_pw">密码</param>  
    /// <param name="_pwLen">密码长度</param>  
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // First XORs each byte with the password, with j wrapping to 0 at _pwLen. It then rotates
        // each full 3-byte group left, so A B C D becomes B C A D; one or two trailing bytes are
        // only XORed.
        int i, j; byte FC = new byte();
        for (i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;
            _data[i] ^= _pw[j++];//异或加密
        }
        for (i = 0; i < _len - 2; i += 3)
        {
            FC = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = FC;
        }
    }
    /// <summary>  
    /// 解密  
    /// </summary>  
    /// <param name="_data">数据</param>  
    /// <param name="_len">数据长度</param>  
    /// <param name="_pw">密码</param>  
    /// <param name="_pwLen">密码长度</param>  
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i, j;
        byte FC = new byte();
        // Undoes BytesLock in reverse order: each group is rotated right (B C A back to A B C),
        // then XORed with the same cycling key, since XOR is its own inverse.
        for (i = 0; i < _len - 2; i += 3)
        {
            FC = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = FC;
        }

        for (i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;
            _data[i] ^= _pw[j++];//异或解密
        }
    }
    #endregion



    #region 初始化加载
    // Use this for initialization
    void Awake()
    {

    }

    /// <summary>
    /// Returns early when Lab3D.strLoadingMessage is not empty, or when the canvas already has an
    /// XW_Canvas child, so only one copy of the prefab is created.
    /// </summary>
    void Start()
    {
        // The status from OD is not "CLOSE"
        if (Lab3D.strLoadingMessage != string.Empty)
            return;

        isLoadingMessage = false;

        // Get the canvas
        GameObject gmeCanvas = GameObject.Find("Canvas_Zhifa3D");

        if (Lab3D.GetChildGameObjectByName(gmeCanvas, "XW_Canvas") != null)
            return;

        GameObject gmeRoundCanvas = Instantiate(Resources.Load("MouseCtrl/Question_Ver_Round_2019"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        // Set its parent, name and scale
        gmeRoundCanvas.transform.SetParent(gmeCanvas.transform);
        gmeRoundCanvas.name = "XW_Canvas";
        // Every axis gets the same factor, PanelFormScaleBase / PanelFormScale.
        gmeRoundCanvas.transform.localScale = new Vector3(
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        // Set its position
        RectTransform rtRound = gmeRoundCanvas.GetComponent<RectTransform>();
        var rectCanvas = gmeCanvas.GetComponent<RectTransform>().rect;
        // Shifts the prefab left by half the canvas width; a 1920-wide canvas gives x = -960.
        rtRound.anchoredPosition = new Vector2(-rectCanvas.width / 2, 0);

        gmeRoundCanvas.GetComponent<_IP_Port_Setting_S>().gmeTcpClient = this.gameObject;

        Lab3D.GetChildGameObjectByName(gmeRoundCanvas, "Question").GetComponent<Text>().text = "已打开";

        // The flag which can make the images drawed
        Lab3D.isMouseCtrlButton = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isLoadingMessage == false)
            return;
    }

    void OnApplicationQuit()
    {
        SocketQuit();
    }
    #endregion
}
