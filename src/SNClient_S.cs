/*
 * Provides static helpers for scrambling, encrypting and hashing data: a reversible XOR-and-rotate
 * lock for byte buffers, DES and AES string ciphers that return Base64, and an MD5 hex digest. No
 * helper reads or writes instance state. Each encrypt/decrypt pair round-trips only with identical
 * key material, and unlocking must undo the lock steps in reverse order.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class SNClient_S : MonoBehaviour
{
    public delegate void Fun();

    private bool isCanCheckFromServerInBackgound = false; //是否启动配置改变检查

    public GameObject gmeSNUserTCPClient; //Socket

    public event Fun evt_CreateDialog;


    bool isFirstUpdate = true; //用来激活检测配置信息的代码
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
    }

    //异或加解密(字符串),只是自己加密自交解密，保证自己的软件能读取
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesLock(
        byte[] _data, //要锁的数据
        int _len, //数据长度 (一般写data.Length)
        byte[] _pw, //密码
        int _pwLen
    ) //密码长度 (一般写pw.Length)
    {
        // Pass one XORs each byte with the password and wraps j to zero at _pwLen; with a 2-byte
        // password, data bytes 0,1,2,3 use password bytes 0,1,0,1.
        for (int i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;
            _data[i] ^= _pw[j++];
        }

        byte tmp;
        // Pass two rotates each complete three-byte group left, so [A,B,C] becomes [B,C,A]; with
        // _len 5 only bytes 0-2 move.
        for (int i = 0; i < _len - 2; i += 3)
        {
            tmp = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = tmp;
        }
    }

    //逆锁过程，刚好与上面的过程相反
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BytesUNLock(
        byte[] _data, //要锁的数据
        int _len, //数据长度 (一般写data.Length)
        byte[] _pw, //密码
        int _pwLen
    ) //密码长度 (一般写pw.Length)
    {
        byte tmp;
        // Reverses the rotation first because locking rotated last: [B,C,A] returns to [A,B,C]
        // over the same complete groups.
        for (int i = 0; i < _len - 2; i += 3)
        {
            tmp = _data[i];
            _data[i] = _data[i + 2];

            _data[i + 2] = _data[i + 1];
            _data[i + 1] = tmp;
        }

        // XOR is its own inverse, so the same cycled password then restores the original bytes.
        for (int i = 0, j = 0; i < _len; i++)
        {
            if (j >= _pwLen)
                j = 0;
            _data[i] ^= _pw[j++];
        }
    }

    ////上面的字符串是安全锁，只是自己客户端加密解密使用
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DESEncrypt(string sourceString, string key)
    {
        try
        {
            // The decoded key supplies the DES key from its first 8 bytes and the IV from its last
            // 8 reversed; for bytes k0..k15 the key is k0..k7 and the IV k15..k8.
            var keyArray = Convert.FromBase64String(key).Take(8).ToArray();
            var keyReverseArray = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
            var rmCrypto = new DESCryptoServiceProvider();
            using (var memoryStream = new MemoryStream())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, rmCrypto.CreateEncryptor(keyArray,
                               keyReverseArray), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                        cryptoStream.FlushFinalBlock();
                    }

                    return Convert.ToBase64String(memoryStream.ToArray());
                }
                catch
                {
                    // On an encryption failure the plaintext itself comes back instead of an
                    // exception.
                    return sourceString;
                }
            }
        }
        catch
        {
            // Failures outside the inner try, such as a non-Base64 key or a null argument, yield
            // null.
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DESDecrypt(string encryptedString, string key)
    {
        if (encryptedString == null) return null;
        if (key == null) return null;
        // Key and IV are derived as in DESEncrypt, but here a non-Base64 key or input throws,
        // since these conversions sit outside the try.
        var keyArray = Convert.FromBase64String(key).Take(8).ToArray();
        var keyReverseArray = Convert.FromBase64String(key).Reverse().Take(8).ToArray();
        var rmCrypto = new DESCryptoServiceProvider();
        using (var memoryStream = new MemoryStream())
        {
            byte[] inputByteArray = Convert.FromBase64String(encryptedString);
            try
            {
                using (var cryptoStream = new CryptoStream(memoryStream, rmCrypto.CreateDecryptor(keyArray,
                           keyReverseArray), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);
                    cryptoStream.FlushFinalBlock();
                }

                {
                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
            catch
            {
                {
                    // A failed decryption returns the input unchanged, so the result alone doesn't
                    // show whether decryption happened.
                    return encryptedString;
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        byte[] keyByte;
        keyByte = Encoding.UTF8.GetBytes(key);

        byte[] plaintextBytes = Encoding.UTF8.GetBytes(text);
        var rmc = new RijndaelManaged();
        rmc.Mode = CipherMode.CBC; //AES的模式为CBC,填充模式是Pkcs7
        // Key and IV are the strings' raw UTF-8 bytes, so the key must encode to 16, 24 or 32
        // bytes and the IV to 16, or these setters throw; the default IV has 16 ASCII characters.
        rmc.IV = Encoding.UTF8.GetBytes(iv);
        rmc.Key = keyByte;
        rmc.Padding = PaddingMode.PKCS7;

        ICryptoTransform ict = rmc.CreateEncryptor();
        var cipherBytes = ict.TransformFinalBlock(plaintextBytes, 0, plaintextBytes.Length);

        return Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        // Needs the key and IV used by AESEncrypt; errors here are not caught.
        byte[] cipherBytes = Convert.FromBase64String(text);
        byte[] keyByte = Encoding.UTF8.GetBytes(key);

        var rmc = new RijndaelManaged();
        rmc.Mode = CipherMode.CBC; //AES的模式为CBC,填充模式是Pkcs7
        rmc.IV = Encoding.UTF8.GetBytes(iv);
        rmc.Key = keyByte;
        rmc.Padding = PaddingMode.PKCS7;

        ICryptoTransform ict = rmc.CreateDecryptor();
        var plainTextBytes = ict.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);

        return Encoding.UTF8.GetString(plainTextBytes);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string MD5(string code)
    {
        MD5 md5Hash = System.Security.Cryptography.MD5.Create();

        // 将输入字符串转换为字节数组并计算哈希数据
        byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(code));

        // 创建一个 Stringbuilder 来收集字节并创建字符串
        var sBuilder = new StringBuilder();

        // 循环遍历哈希数据的每一个字节
        // 并格式化为十六进制字符串
        for (int i = 0; i < data.Length; i++)
        {
            // x2 yields two lowercase hex digits per byte, turning the 16-byte digest into 32
            // characters.
            sBuilder.Append(data[i].ToString("x2"));
        }

        // 返回十六进制字符串
        return sBuilder.ToString();
    }

}
