/*
 * Connects to a TCP server on a background thread and reacts to its replies from Unity's main
 * loop. Start reads the address and port from Lab3D and calls InitSocket, which launches
 * SocketReceive. That thread connects, keeps the first reply, then loops receiving and parsing
 * prefixed messages. The thread and Update share fields: bSocketConnected, iState, recvStr, and
 * the message and quit flags. The thread sets them; Update consumes them to send a LICENSE
 * request, show a message box or quit. OnApplicationQuit calls SocketQuit to stop the thread and
 * close the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using UnityEngine;

public class SellaViaHomeServer_S : MonoBehaviour
{
    private string strIP;
    private string strPort;
    private Socket clientSocket;
    private IPAddress ip;
    private IPEndPoint ipEnd;
    private string recvStr;
    private string sendStr;
    private byte[] recvData;
    private byte[] sendData;
    private int recvLen;
    private Thread connectThread;
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected;
    /// <summary>
    /// Set to 1 once connected and to 2 once Update has handled the first reply; SocketQuit sets it
    /// to 0.
    /// </summary>
    public int iState;
    private string strTitle;
    private string strMessage;
    private bool isShowMessage;
    private bool isQuit;
    /// <summary>
    /// Start of the 3-second delay before Application.Quit; 0 tells Update to stamp the current
    /// time on its next frame.
    /// </summary>
    private float fQuitTime;
    private bool isDestroyDog;

	// 登录
	[System.Runtime.InteropServices.DllImport ("SmartX1App")] 
	public static extern int SmartX1PageLogin(int keyHandle, int pageNo, byte[] password, int length);

	// 获取属性
	[System.Runtime.InteropServices.DllImport ("SmartX1App")] 
	public static extern int SmartX1PageGetProperty(int keyHandle, int pageNo, int propId, int[] propValue);

	// 读页面
	[System.Runtime.InteropServices.DllImport ("SmartX1App")] 
	public static extern int SmartX1ReadPage(int keyHandle, int pageNo, int startAddr, ref int length, byte[] pBuffer);

	// 写页面
	[System.Runtime.InteropServices.DllImport ("SmartX1App")] 
	public static extern int SmartX1WritePage(int keyHandle, int pageNo, int startAddr, int length, byte[] pBuffer);

	// 退出
	[System.Runtime.InteropServices.DllImport ("SmartX1App")] 
	public static extern int SmartX1PageLogout(int keyHandle, int pageNo);

    public void InitSocket()
    {
        // Start time for the 5- and 9-second limits checked in Update; int.Parse and
        // IPAddress.Parse throw on malformed strings.
        fTimeInitSocket = Time.time;
        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start();
    }

    private void SocketConnet()
    {
        // Closes any previous socket, so a reconnect after a zero-length read leaves only one
        // open.
        if (clientSocket != null)
            clientSocket.Close();
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        clientSocket.Connect(ipEnd);

        // The first reply is kept in recvStr, and Update sends the license request only if it
        // equals "END". recvData must already exist; SocketReceive allocates it before calling
        // here.
        recvLen = clientSocket.Receive(recvData);
        recvStr = System.Text.Encoding.UTF8.GetString(recvData, 0, recvLen);

        bSocketConnected = true;
        iState = 1;
    }

    /// <summary>
    /// Frames the trimmed UTF-8 text behind one zero byte, e.g. "ABC" is sent as the 4 bytes 00 41
    /// 42 43; Update builds the same framing inline.
    /// </summary>
    private void SocketSend(string sendStr)
    {
        sendStr = sendStr.Trim();
        byte[] sendData = Encoding.UTF8.GetBytes(sendStr);
        byte[] sendDataSend = new byte[sendData.Length + 1];
        sendDataSend[0] = 0;

        Buffer.BlockCopy(sendData, 0, sendDataSend, 1, sendData.Length);
        clientSocket.Send(sendDataSend);
    }

    private void SocketReceive()
    {
        recvData = new byte[1024];
        SocketConnet();

        while (true)
        {
            // New 1024-byte buffer each pass; longer data arrives over several Receive calls, and
            // each piece is parsed on its own.
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length read means the server closed the connection, so reconnect and keep
            // looping.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }
            recvStr = System.Text.Encoding.UTF8.GetString(recvData, 0, recvLen);

            if (recvStr.StartsWith("ERR1"))
            {
                isShowMessage = true;
                // Takes the text between the first and last newline, e.g. "ERR1\nbad key\n" gives
                // "bad key"; Substring throws unless both newlines exist.
                string strMes = recvStr.Substring(recvStr.IndexOf('\n') + 1, recvStr.LastIndexOf('\n') - recvStr.IndexOf('\n') - 1);
                strTitle = "系统提示";
                strMessage = strMes;
            }
            else if (recvStr.StartsWith("VERSION"))
            {
                DateTimeFormatInfo myDTFI = new DateTimeFormatInfo();
                myDTFI.ShortDatePattern = "yyyy-MM-dd";
                DateTime localDate = Convert.ToDateTime(Lab3D.strVersionDate, myDTFI);
                // The server's date is the last 11 characters of the reply; a message appears only
                // when it is later than Lab3D.strVersionDate.
                string strServerVersionDate = recvStr.Substring(recvStr.Length - 11, 11);
                DateTime serverDate = Convert.ToDateTime(strServerVersionDate, myDTFI);
                if (serverDate > localDate)
                {
                    isShowMessage = true;
                    string strUpdateMessage = recvStr.Substring(recvStr.IndexOf('\n') + 1, recvStr.LastIndexOf('\n') - recvStr.IndexOf('\n') - 1);
                    strTitle = "系统提示";
                    strMessage = strUpdateMessage;
                }
            }

            if (recvStr.StartsWith("MESSAGE"))
            {
                string strMes = recvStr.Substring(recvStr.IndexOf('\n') + 1, recvStr.LastIndexOf('\n') - recvStr.IndexOf('\n') - 1);
                strTitle = "狙击用户平台";
                strMessage = strMes;
                if (strMes != string.Empty)
                {
                    isShowMessage = true;
                }
                // MESSAGE shows its text only when non-empty, but always schedules the quit 3
                // seconds from now.
                fQuitTime = Time.time;
                isQuit = true;
            }

            if (recvStr.StartsWith("DestroyDog"))
            {
                string strMes = recvStr.Substring(recvStr.IndexOf('\n') + 1, recvStr.LastIndexOf('\n') - recvStr.IndexOf('\n') - 1);
                strTitle = "狙击用户平台";
                strMessage = strMes;
                if (strMes != string.Empty)
                {
                    isShowMessage = true;
                }
                isDestroyDog = true;
                // Zero makes Update stamp the quit time on the main thread, giving the same
                // 3-second delay.
                fQuitTime = 0.0f;
                isQuit = true;
            }
        }
    }

    private void SocketQuit()
    {
        //先终止线程(死循环结束) 
        if (connectThread != null)
        {
            // Interrupt the receive thread first, then close the socket and reset iState.
            connectThread.Interrupt();  
        }  

        //再关闭客户端socket连接  
        if (clientSocket != null)  
            clientSocket.Close();
  
        clientSocket = null;  
        iState = 0;  
    }

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        strIP = Lab3D.strTemp22;
        strPort = Lab3D.strTemp23;
        InitSocket();
        
    }

    /// <summary>
    /// Works in place. It swaps bytes i and i+2 in each full group of three, then XORs every byte
    /// with the password, cycling through it. With length 5 and password {1,2}, only bytes 0 and 2
    /// swap, and bytes 0 to 4 are XORed with 1,2,1,2,1.
    /// </summary>
    private void TextBytes(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // 简单变换
        for (int i = 0; i < _len - 2; i += 3)
        {
            byte b = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = b;
        }

        // 异或变换
        int pwCount = 0;
        for (int i = 0; i < _len; ++i)
        {
            if (pwCount >= _pwLen)
            {
                pwCount = 0;
            }

            _data[i] ^= _pw[pwCount++];
        }
    }

    /// <summary>
    /// Decrypts with Triple DES in ECB mode with PKCS7 padding. The key's Encoding.Default bytes
    /// must form a valid Triple DES key length, or setting Key throws.
    /// </summary>
    public static string TridesDecEncrypt(byte[] data, string key, Encoding encoding)
    {
        TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
        provider.Key = Encoding.Default.GetBytes(key);
        provider.Padding = PaddingMode.PKCS7;
        provider.Mode = CipherMode.ECB;
        ICryptoTransform transform = provider.CreateDecryptor();
    
        byte[] DataBuffer = transform.TransformFinalBlock(data, 0, data.Length);

        return encoding.GetString(DataBuffer);
    }

    // Update is called once per frame
    void Update()
    {
        if (!bSocketConnected)
        {
            // Still unconnected 5 seconds after InitSocket, so give up and shut the connection
            // down.
            if (Time.time - fTimeInitSocket > 5)
            {
                if (clientSocket != null)
                    SocketQuit();
            }
        }

        // Runs once, at least a second after start: moving to state 2 stops any repeat. It sends
        // "LICENSE\n<device id>\nENCRYPTTYPE\n<type>\nUSER INFO\n<user info>" behind a zero byte.
        if (bSocketConnected && iState == 1 && Time.time - fTimeInitSocket > 1)
        {
            iState = 2;
            if (recvStr == "END")
            {
                sendStr = "LICENSE";
                sendStr = sendStr + "\n" + SystemInfo.deviceUniqueIdentifier + "\n";
                sendStr += "ENCRYPTTYPE";
                sendStr = sendStr + "\n" + Lab3D.strEncryptType + "\n";
                sendStr = sendStr + "USER INFO\n" + Lab3D.strUserInfo;

                byte[] sendBytes = Encoding.UTF8.GetBytes(sendStr);
                byte[] sendDataSend = new byte[sendBytes.Length + 1];
                sendDataSend[0] = 0;
                Buffer.BlockCopy(sendBytes, 0, sendDataSend, 1, sendBytes.Length);
                clientSocket.Send(sendDataSend);
            }
        }
        else if (iState == 2)
        {
            // In state 2, the socket is closed once 9 seconds have passed since InitSocket.
            if (Time.time - fTimeInitSocket > 9)
                clientSocket.Close();
        }

		if(isShowMessage)
		{
			// The flag is cleared first, so each message the thread sets is shown once, on the
			// main thread.
			isShowMessage = false;
			Lab3D.ShowMessageBox(strTitle, strMessage, 0, null);
        }

        if (isQuit)
        {
            if (fQuitTime == 0.0f)
            {
                fQuitTime = Time.time;
            }
            else if (Time.time - fQuitTime > 3)
            {
                Application.Quit();
            }
        }
    }

    void OnApplicationQuit()
    {
        SocketQuit();
    }
}
