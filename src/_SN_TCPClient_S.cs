/*
 * Runs an activation exchange with a server over TCP inside a Unity scene. InitSocket starts a
 * background thread that connects, reads a greeting and then loops receiving replies, while Update
 * on the main thread watches the shared iState, bSocketConnected and isUnLocked fields to send one
 * request, give up after five seconds, or hide the object once an answer arrives. Requests are
 * AES-encrypted, scrambled with a random eight-digit password that is sent ahead of them in clear,
 * and framed with a leading zero byte; replies are unscrambled with that password, AES-decrypted
 * and, for accepted answers, written to a file on the desktop. iState goes 0 to 1 (connected), 2
 * (request sent) and 3 (done), or to 4 when an answer is refused.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class _SN_TCPClient_S : MonoBehaviour
{
    public bool isInBackground;
    public Text textNotes;

    private Socket clientSocket; //客户端Socket
    private IPAddress ip; //IP地址
    private IPEndPoint ipEnd; //绑定IP和端口
    /// <summary>
    /// 用于计算接收字符串
    /// </summary>
    string recvStr;
    /// <summary>
    /// 发送字符串
    /// </summary>
    string sendStr;
    /// <summary>
    /// 用于计算接收字符串长度
    /// </summary>
    byte[] recvData;
    /// <summary>
    /// 用于计算发送字符串
    /// </summary>
    byte[] sendData;
    
    /// <summary>
    /// Password generated in Update and read by the receive thread to unscramble replies, so it has
    /// to be set before the first reply is processed.
    /// </summary>
    string strPW;
    int recvLen;
    Thread connectThread; //连接线程

    public string strIP;
    public string strPort;
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected;
    public int iState = 0;
    private float fSource;
    private bool isModuleOpened = false;
    private bool isCloseQJX = false;
    /// <summary>
    /// Written by the receive thread and polled by Update while iState is 2.
    /// </summary>
    private bool isUnLocked = false;

    //初始化
    public void InitSocket()
    {
        // Label updates are skipped in background mode, so the component can run without touching
        // the UI.
        if (!isInBackground)
            textNotes.text = Lab3D.strTemp3;
        // Starting point of the five-second connect timeout that Update measures.
        fTimeInitSocket = Time.realtimeSinceStartup;
        //定义IP地址
        ip = IPAddress.Parse(strIP); //修改成自己的IP
        //定义端口
        ipEnd = new IPEndPoint(ip, System.Int32.Parse(strPort));
        //开启线程连接
        connectThread = new Thread(new ThreadStart(SocketReceive));
        connectThread.Start();
    }

    /// <summary>
    /// Replaces any earlier socket, connects and blocks for the server's first message, which is
    /// only logged. Setting iState to 1 makes Update send the request; because SocketReceive calls
    /// this again after a closed connection, a reconnect also leads to a fresh request.
    /// </summary>
    void SocketConnet()
    {
        //建立Socket
        if (clientSocket != null)
            clientSocket.Close();
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect(ipEnd); //连接远端IP
        recvData = new byte[1024];
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        Debug.Log(recvStr);

        bSocketConnected = true;
        iState = 1;
    }
    

    /// <summary>
    /// Frames the trimmed UTF-8 text behind a single zero byte, the same framing Update builds
    /// inline for the request.
    /// </summary>
    void SocketSend(string sendStr)
    {
        //数据类型转换
        string sendString = sendStr.Trim();
        sendData = Encoding.UTF8.GetBytes(sendString);
        //发送
		byte[] buffer = new byte[sendData.Length + 1];
		buffer[0] = 0;
		Buffer.BlockCopy(sendData, 0, buffer, 1, sendData.Length);
		clientSocket.Send(buffer);

    }

    /// <summary>
    /// Builds the activation file from a decrypted answer and the request's GUID string, which
    /// doubles as the AES key.
    /// </summary>
    void CreatSNFile(string strAnswer, string strGuid)
    {
        // Keeps the text after the first comma, e.g. "A,xyz" gives "xyz"; with no comma IndexOf is
        // -1 and the whole answer is kept.
        string msg = strAnswer.Substring(strAnswer.IndexOf(",") + 1, strAnswer.Length - strAnswer.IndexOf(",") -1); // 密文
        if (isInBackground)
        {
            // In background mode the elapsed seconds are also stored in Lab3D.nTime.
            TimeSpan ts_1 = DateTime.Now - new DateTime(2016, 3, 8, 8, 0, 0);
            Lab3D.nTime = Convert.ToInt32(ts_1.TotalSeconds);
        }
        msg = AESEncrypt(msg, strGuid, Lab3D.strKeyString);

        TimeSpan ts = DateTime.Now - new DateTime(2016, 3, 8, 8, 0, 0);
        int timeNow = Convert.ToInt32(ts.TotalSeconds);
        // Record fields: GUID, ciphertext, seconds since a fixed reference time, user serial, the
        // date 30 days ahead, and device ID.
        string str = strGuid + "," + msg + "," + timeNow + "," + Lab3D.strUserSn + "," + DateTime.Now.AddDays(30).ToString("yyyy-MM-dd") + "," + Lab3D.strDeviceID; //数据字符串
        str = AESEncrypt(str, strGuid, Lab3D.strTemp44);
        // The GUID is appended in clear after the second encryption, so a reader can recover the
        // key.
        str += strGuid;
        byte[] bytes = Encoding.UTF8.GetBytes(str);

        byte[] byteKey = Encoding.UTF8.GetBytes(Lab3D.strDeviceID);
        // Final XOR-and-rotate layer keyed by the device ID bytes.
        BytesLock(bytes, bytes.Length, byteKey, byteKey.Length);
        FileStream fs = null;
        BinaryWriter bw = null;
        try
        {
            string path = string.Empty;
            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

            fs = new FileStream(path + "/Pass_V52.FenbeVel", FileMode.OpenOrCreate);
            bw = new BinaryWriter(fs);
            char[] cs = Encoding.ASCII.GetChars(bytes);//将字节流转换为字符流
            String str2 = new String(cs);

            // BinaryWriter.Write(string) writes a length prefix as a 7-bit encoded integer, then
            // the characters in UTF-8.
            bw.Write(str2);
            bw.Flush();
        }
        catch (Exception)
        {
            // Any write error is only logged; the caller still sets isUnLocked.
            Debug.Log("READ TXT 出错");
        }
        finally
        {
            if (bw != null)
                bw.Close();
            if (fs != null)
                fs.Close();
        }
    }
    //接收到服务器消息
    void SocketReceive()
    {
        // Runs on connectThread for the life of the connection.
        SocketConnet();
        while (true)
        {
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-byte read means the server closed the connection, so a new one is opened.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }
            byte[] bs = Encoding.UTF8.GetBytes(strPW);
            BytesUNLock(recvData, recvLen, bs, bs.Length);
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
            // Replies without the expected prefix are dropped.
            if (!recvStr.StartsWith(Lab3D.strTemp29))
                continue;

            // Reply layout: a three-character header, the 32-character GUID at index 3, one
            // separator at index 35, then Base64 ciphertext from index 36.
            string strGuid = recvStr.Substring(3, 32);
            string strAnswer = recvStr.Substring(36, recvStr.Length - 36);
            strAnswer = AESDecrypt(strAnswer, strGuid, Lab3D.strTemp37);
            Debug.Log(strAnswer);

            // Each of the four accepted prefixes writes the file and sets isUnLocked; every other
            // answer sets iState to 4, which Update treats as refusal.
            if (strAnswer.StartsWith(Lab3D.strTemp25))
            {
                CreatSNFile(strAnswer, strGuid);
                isUnLocked = true;
            }
            else if (strAnswer.StartsWith(Lab3D.strTemp26))
            {
                CreatSNFile(strAnswer, strGuid);
                isUnLocked = true;
            }
            else if (strAnswer.StartsWith(Lab3D.strTemp28))
            {
                CreatSNFile(strAnswer, strGuid);
                isUnLocked = true;
            }
            else if (strAnswer.StartsWith(Lab3D.strTemp33))
            {
                CreatSNFile(strAnswer, strGuid);
                isUnLocked = true;
            }
            else if (strAnswer.StartsWith(Lab3D.strTemp24))
            {
                isUnLocked = false;
                iState = 4;
            }
            else if (strAnswer.StartsWith(Lab3D.strTemp30))
            {
                isUnLocked = false;
                iState = 4;
            }
            else
            {
                isUnLocked = false;
                iState = 4;
            }
        }
    }

    //连接关闭
    void SocketQuit()
    {
        //先关闭线程
        if (connectThread != null)
        {
            // Setting clientSocket to null afterwards lets Update's null checks skip a second
            // teardown.
            connectThread.Interrupt();
        }
        //最后关闭socket
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }
        iState = 0;
    }

    void Awake()
    {
        // Endpoint strings must be set here, before InitSocket parses them.
        strIP = Lab3D.strTemp22;
        strPort = Lab3D.strTemp23;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // If no connection exists five seconds after InitSocket, the socket is torn down and the
        // object hidden.
        if (!bSocketConnected)
            if ((Time.realtimeSinceStartup - fTimeInitSocket) > 5.0f)
            {
                if (clientSocket != null)
                    SocketQuit();
                if (!isInBackground)
                    textNotes.text = Lab3D.strTemp38;
                this.gameObject.SetActive(false);
            }
        // A refused answer closes the connection and hides the object.
        if (iState == 4)
        {
            isUnLocked = false;
            if (clientSocket != null)
                SocketQuit();
            if (!isInBackground)
                textNotes.text = Lab3D.strTemp39;
            this.gameObject.SetActive(false);
        }
        // Sends the request once: iState becomes 2 at once, so later frames do not resend.
        if (bSocketConnected)
            if (iState == 1)
            {
                if (!isInBackground)
                    textNotes.text = Lab3D.strTemp34;
                iState = 2;

                UnityEngine.Random.seed = DateTime.Now.Millisecond;
                // Range excludes its upper bound, so the number lies in 10000000..99999998 and
                // strPW is always eight ASCII bytes.
                int number = UnityEngine.Random.Range(10000000, 99999999);
                strPW = number.ToString();
                byte[] pwData = Encoding.UTF8.GetBytes(strPW);
                UnityEngine.Random.seed = DateTime.Now.Millisecond;
                fSource = UnityEngine.Random.value;

                string tempCombinedstr = Lab3D.strUserSn + "," + Lab3D.strDeviceID + "," + Lab3D.strUserEmail + "," + Lab3D.strUserName + "," + Lab3D.strUserUnitName;
                // The first 32 characters of the GUID text, hyphens included, give 32 UTF-8 bytes,
                // i.e. an AES-256 key.
                string strGuid = Guid.NewGuid().ToString().Substring(0, 32);

                string sendStr = Lab3D.strTemp40 + Lab3D.strTemp41;
                sendStr = sendStr + Lab3D.strTemp35 + Lab3D.strUserType + ",";
                sendStr += Lab3D.strTemp36;
                // The GUID goes in clear before the ciphertext so the server can use it as the
                // key.
                sendStr = sendStr + strGuid + "," + AESEncrypt(tempCombinedstr, strGuid, Lab3D.strTemp42);//AES加密(原始明文)

                byte[] data = Encoding.UTF8.GetBytes(sendStr);
                BytesLock(data, data.Length, pwData, pwData.Length);
                // Packet is the eight clear password bytes followed by the scrambled request; with
                // an N-byte request the sent buffer is 1 + 8 + N bytes.
                byte[] packet = new byte[pwData.Length + data.Length];
                Buffer.BlockCopy(pwData, 0, packet, 0, pwData.Length);
                Buffer.BlockCopy(data, 0, packet, pwData.Length, data.Length);

                byte[] buffer = new byte[packet.Length + 1];
                buffer[0] = 0;
                Buffer.BlockCopy(packet, 0, buffer, 1, packet.Length);
                clientSocket.Send(buffer);
            }
        // Waits on isUnLocked from the receive thread, then moves to 3 and updates the settings
        // panel.
        if (iState == 2)
        {
            if (!isUnLocked)
                return;

            iState = 3;
            if (!isInBackground)
            {
                GameObject obj = GameObject.Find(Lab3D.strTemp16);
                obj.GetComponent<_SN_User_Setting_S>().textNotes.text = Lab3D.strTemp43;
                obj.GetComponent<_SN_User_Setting_S>().textButtonQuit.text = Lab3D.strTemp17;
                obj.GetComponent<_SN_User_Setting_S>().buttonJH.gameObject.SetActive(false);
            }
            this.gameObject.SetActive(false);
        }
    }

    void OnApplicationQuit()
    {
        // Closes the connection when the application exits.
        SocketQuit();
    }

    /// <summary>
    /// XORs the data with the key repeated cyclically, then rotates each full three-byte group left
    /// by one, e.g. a b c becomes b c a; one or two trailing bytes are only XORed. An empty key
    /// makes _pw[0] throw.
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i, j;
        byte c;

        i = 0;
        for (j = 0; j < _len; j++)
        {
            if (i >= _pwLen)
                i = 0;
            _data[j] ^= _pw[i++];
        }

        for (i = 0; i < _len - 2; i += 3)
        {
            c = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = c;
        }
    }

    /// <summary>
    /// Undoes BytesLock in reverse order: each group is rotated right first (b c a back to a b c),
    /// then the same cyclic XOR is applied.
    /// </summary>
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i, j;

        byte c;
        for (i = 0; i < _len - 2; i += 3)
        {
            c = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = c;
        }

        i = 0;
        for (j = 0; j < _len; j++)
        {
            if (i >= _pwLen)
                i = 0;
            _data[j] ^= _pw[i++];
        }
    }


    // DES加密
    public static string DESEncrypt(string sourceString, string key)
    {
        // The Base64-decoded key supplies its first eight bytes as the DES key and its last eight,
        // reversed, as the IV. A failure during encryption returns the input text; a failure
        // before that, such as bad Base64, returns null.
        try
        {
            byte[] keys = Convert.FromBase64String(key).Take(8).ToArray();
            byte[] ivs = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
            DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
            using (MemoryStream memStream = new MemoryStream())
            {
                byte[] bytIn = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (CryptoStream encStream = new CryptoStream(memStream, dcsp.CreateEncryptor(keys, ivs), CryptoStreamMode.Write))
                    {
                        encStream.Write(bytIn, 0, bytIn.Length);
                        encStream.FlushFinalBlock();
                    }
                    return Convert.ToBase64String(memStream.ToArray());
                }
                catch
                {
                    return sourceString;
                }
            }
        }
        catch
        {
            return null;
        }
    }

    // DES解密
    public static string DESDecrypt(string encryptedString, string key)
    {
        // Null input or key returns null. Bad Base64 in the key or the ciphertext throws, while a
        // failure during decryption returns the ciphertext unchanged.
        if (encryptedString == null)
            return null;
        if (key == null)
            return null;

        byte[] keys = null;
        keys = Convert.FromBase64String(key).Take(8).ToArray();
        byte[] ivs = null;
        ivs = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
        DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
        using (MemoryStream memStream = new MemoryStream())
        {
            byte[] bytIn = Convert.FromBase64String(encryptedString);
            try
            {
                using (CryptoStream encStream = new CryptoStream(memStream, dcsp.CreateDecryptor(keys, ivs), CryptoStreamMode.Write))
                {
                    encStream.Write(bytIn, 0, bytIn.Length);
                    encStream.FlushFinalBlock();
                }
                return Encoding.UTF8.GetString(memStream.ToArray());
            }
            catch
            {
                return encryptedString;
            }
        }
    }

    // AES加密
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        // Uses the UTF-8 bytes of key and iv directly, so the key must be 16, 24 or 32 bytes and
        // the IV 16 bytes or the setters throw. CBC with PKCS7 padding; the result is Base64.
        byte[] skey = Encoding.UTF8.GetBytes(key);
        byte[] siv = Encoding.UTF8.GetBytes(iv);
        byte[] input = Encoding.UTF8.GetBytes(text);
        var rijndael = new RijndaelManaged();

        rijndael.Key = skey;
        rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
        rijndael.Padding = PaddingMode.PKCS7;
        rijndael.IV = siv;

        var encryptor = rijndael.CreateEncryptor();

        byte[] encrypted = encryptor.TransformFinalBlock(input, 0, input.Length);
        return Convert.ToBase64String(encrypted, 0, encrypted.Length);
    }

    // AES解密
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        // Reverses AESEncrypt; bad Base64, a wrong key or bad padding throws, and SocketReceive
        // does not catch it.
        byte[] skey = Encoding.UTF8.GetBytes(key);
        byte[] siv = Encoding.UTF8.GetBytes(iv);
        byte[] input = Convert.FromBase64String(text);
        var rijndael = new RijndaelManaged();

        rijndael.Key = skey;
        rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
        rijndael.Padding = PaddingMode.PKCS7;
        rijndael.IV = siv;

        var encryptor = rijndael.CreateDecryptor();

        byte[] encrypted = encryptor.TransformFinalBlock(input, 0, input.Length);
        return Encoding.UTF8.GetString(encrypted);
    }

    //MD5加密
    public static string MD5(string code)
    {
        // Returns the hash as 32 lowercase hex characters, two per byte.
        var md5 = System.Security.Cryptography.MD5.Create();
        var buffer = Encoding.UTF8.GetBytes(code);
        var data = md5.ComputeHash(buffer);
        var builder = new StringBuilder();
        foreach (var result in data)
            builder.Append(result.ToString("x2"));
        return builder.ToString();
    }
}
