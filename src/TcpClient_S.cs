/*
 * Runs a Unity TCP client that checks a module activation reply from a server on a background
 * thread. InitSocket parses the configured address and starts a thread. That thread connects,
 * reads one greeting, then loops reading messages and unscrambles each with BytesUNLock and the
 * key in strPW. A reply with the success marker is accepted only if its trailing number matches a
 * sine of digits from the current clock. Results go out through iState and the Lab3D flags and
 * debug text. SocketQuit, called on quit or destroy, interrupts the thread and closes the socket.
 */
using UnityEngine;

using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

public class TcpClient_S : MonoBehaviour
{
    private Socket clientSocket;
    private IPAddress ip;
    private IPEndPoint ipEnd;
    private string recvStr;
    private string sendStr;
    private byte[] recvData;
    private byte[] sendData;
    private string strPW;
    private int recvLen;
    private Thread connectThread;
    public string strIP;
    public string strPort;

    public float fTimeInitSocket = 0.0f;
    public float fTimeSocketConneted = 0.0f;
    public bool bSocketConnected = false;

    //状态机 0:未连接 1:已连接
    public int iState = 0;

    public delegate void Fun();
    public event Fun evt_CreateDialog; // 声明事件

    private float fSource = 1024f;

    bool isModuleOpened = false;
    bool isCloseQJX = false;

    public void InitSocket()
    {
        // Offline-mode placeholder text. SocketConnet clears it only while it still holds exactly
        // this string, so a later error message is kept.
        Lab3D.strDebug = "弹窗响应Debug模式，脱机运行";
        fTimeInitSocket = Time.realtimeSinceStartup;

        //更新IP
        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));

        //开启一个新线程执行连接操作
        connectThread = new Thread(new ThreadStart(SocketReceive));
        // Connecting and every Receive block on this thread rather than Unity's main thread.
        // IPAddress.Parse and int.Parse above throw on a malformed strIP or strPort before any
        // thread starts.
        connectThread.Start();
    }

    private void SocketConnet()
    {
        // Closing the old socket first lets SocketReceive call this again after the server drops
        // the connection.
        if (clientSocket != null)
            clientSocket.Close();
        //创建一个套接字
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        //这里是和服务器进行连接
        clientSocket.Connect(ipEnd);

        //将接收到的数据存入到输入  arr[]中
        recvData = new byte[1024];
        // This first message is decoded as plain UTF-8 without BytesUNLock and is never checked
        // for the success marker.
        recvLen = clientSocket.Receive(recvData);
        //将数据包转换成字符串
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

        bSocketConnected = true;

        iState = 1;

        if (Lab3D.strDebug == "弹窗响应Debug模式，脱机运行")
            Lab3D.strDebug = string.Empty;
    }

    private void SocketSend(
        string sendStr
        )
    {
        sendStr = sendStr.Trim();

        //发送给服务器
        byte[] src_data = Encoding.UTF8.GetBytes(sendStr);
        // The frame is a zero byte followed by the UTF-8 text, e.g. "ab" goes out as 00 61 62.
        sendData = new byte[src_data.Length + 1];
        sendData[0] = 0;
        Buffer.BlockCopy(src_data, 0, sendData, 1, src_data.Length);
        clientSocket.Send(sendData);
    }

    private void SocketReceive()
    {
        SocketConnet();

        while (true)
        {
            //从服务器端接受返回信息  
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length Receive means the peer closed the connection, so a new socket is
            // connected and the loop continues.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }

            byte[] src_data = new byte[1024];
            src_data = Encoding.UTF8.GetBytes(strPW);
            // Only the first recvLen bytes are unscrambled. strPW must be set and non-empty, since
            // BytesUNLock reads _pw[0].
            BytesUNLock(recvData, recvLen, src_data, src_data.Length);

            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
            DateTime now;
            string strDate, strValidity, strCurTime;
            float fValidity;
            float fCurTime;

            if (recvStr.Contains("__Module_Successfully_Opened__"))
            {
                // Marker replies set state 3 and other replies set state 4, beyond the 0 and 1
                // listed at iState.
                iState = 3;
                Lab3D.isUnlocked = true;

                // Takes the text after the last underscore, e.g. "...Opened__0" yields "0".
                strValidity = recvStr.Substring(recvStr.LastIndexOf("_") + 1, recvStr.Length - recvStr.LastIndexOf("_") - 1);
                fValidity = 0f;
                now = DateTime.Now;
                strDate = now.ToString("yyyyMMddHHmmss");
                // In yyyyMMddHHmmss, indexes 7 and 8 are the day's last digit and the hour's first
                // digit.
                strCurTime = strDate.Substring(7, 2);
                fCurTime = 0f;

                if (float.TryParse(strCurTime, out fCurTime) && float.TryParse(strValidity, out fValidity))
                {
                    // The value must equal sin(fCurTime / 38 * 1024) within 0.00001. For fCurTime
                    // 0 that is sin(0) = 0, so a value of 0 passes.
                    if (UnityEngine.Mathf.Abs(fValidity - UnityEngine.Mathf.Sin(fCurTime / 38f * fSource)) < 0.00001)
                    {
                        isModuleOpened = true;
                        Lab3D.isNetPassed = true;
                    }
                    else
                    {
                        // On a mismatch, the value -10002 selects the code-not-found message, and
                        // any other value gives the used-on-another-device message.
                        if (fValidity != -10002)
                        {
                            Lab3D.strDebug = "Error:激活码已经在其它设备使用";
                        }
                        else
                        {
                            Lab3D.strDebug = "Error:激活码不存在";
                        }
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                }
                else
                {
                    // Reached when either the clock digits or the trailing text fails to parse as
                    // a float.
                    Lab3D.strDebug = "Error:指令不识别";
                    isModuleOpened = false;
                    Lab3D.isUnlocked = false;
                    isCloseQJX = true;
                }
            }
            else
            {
                iState = 4;
                Lab3D.strDebug = "Error:激活码已经在其它设备使用";
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
            }
        }
    }

    //关闭Socket连接  
    void SocketQuit()
    {
        // Both OnApplicationQuit and OnDestroy call this. Setting clientSocket to null lets the
        // second call skip Close.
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

    void Awake()
    {

    }

    void Start()
    {
    }

    void Update()
    {

    }

    void OnApplicationQuit()
    {
        //关闭socket连接

        SocketQuit();
    }

    void OnDestroy()
    {
        SocketQuit();
    }

    /// <summary>
    /// Scrambles in place. It first XORs each of the first _len bytes with the key repeated
    /// cyclically. It then rotates each full triple left, [a,b,c] to [b,c,a], and one or two
    /// trailing bytes are only XORed. _len must not exceed _data.Length, and _pwLen must be at
    /// least 1.
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte bCache;
        int i, j, k;

        //循环数据映射
        for (i = 0, j = 0, k = 0; i < _len; i++)
        {
            // Wraps the key index, e.g. with a 2-byte key, data bytes 0,1,2,3 use key bytes
            // 0,1,0,1.
            if (j >= _pwLen)
            {
                j = 0;
            }

            _data[i] ^= _pw[j++];
        }

        //循环数据索引
        if (_len >= 3)
        {
            for (k = 0; k < _len - 2; k += 3)
            {
                bCache = _data[k];
                _data[k] = _data[k + 1];
                _data[k + 1] = _data[k + 2];
                _data[k + 2] = bCache;
            }
        }
    }

    /// <summary>
    /// Inverts BytesLock by doing its steps in reverse. It first rotates each full triple right,
    /// [b,c,a] back to [a,b,c], then XORs again with the same cyclic key, since XOR undoes itself.
    /// </summary>
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen) //解锁
    {
        byte bCache;
        int i, j, k;
        //还原洗牌
        for (i = 0; i < _len - 2; i += 3)
        {
            bCache = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = bCache;
        }
        //还原数据
        i = 0;
        for (k = 0; k < _len; k++)
        {
            if (i >= _pwLen)
                i = 0;
            _data[k] ^= _pw[i++];
        }
    }
}
