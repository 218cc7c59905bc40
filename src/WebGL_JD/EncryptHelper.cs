/*
 * Converts text to Base64 ciphertext and back with DES or AES, and to a lowercase hex MD5 digest.
 * No state is shared between the methods. Text is read and written as UTF-8 and ciphertext travels
 * as Base64. Each decrypt method reverses its encrypt method only when it gets the same key, and
 * for AES the same IV.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace WebGL_JD
{
    public class EncryptHelper
    {
        public static string DESEncrypt(string sourceString, string key)
        {
            string result;
            try
            {
                // The Base64 key supplies both DES values. Its first 8 decoded bytes are the key
                // and its last 8 bytes, reversed, are the IV. For 16 bytes b0..b15 that gives key
                // b0..b7 and IV b15 down to b8.
                byte[] rgbKey = Convert.FromBase64String(key).Take(8).ToArray<byte>();
                byte[] rgbIV = Convert.FromBase64String(key).Reverse<byte>().Take(8).ToArray<byte>();
                // The provider's default CBC mode and PKCS7 padding apply, so output rounds up to
                // a multiple of 8 bytes. 5 UTF-8 bytes give 8 cipher bytes (12 Base64 characters),
                // and 8 bytes give 16.
                DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(sourceString);
                    try
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(bytes, 0, bytes.Length);
                            // This writes the padded last block into the memory stream before the
                            // stream is read.
                            cryptoStream.FlushFinalBlock();
                        }
                        result = Convert.ToBase64String(memoryStream.ToArray());
                    }
                    catch
                    {
                        result = sourceString;
                    }
                }
            }
            catch
            {
                // A key that is not valid Base64 makes FromBase64String throw, which ends here as
                // null.
                result = null;
            }
            return result;
        }

        public static string DESDecrypt(string encryptedString, string key)
        {
            string result;
            if (encryptedString == null)
            {
                result = null;
            }
            else if (key == null)
            {
                result = null;
            }
            else
            {
                // Key and IV are derived as in DESEncrypt. No catch covers an invalid Base64 key
                // or ciphertext here, so the FormatException reaches the caller.
                byte[] rgbKey = Convert.FromBase64String(key).Take(8).ToArray<byte>();
                byte[] rgbIV = Convert.FromBase64String(key).Reverse<byte>().Take(8).ToArray<byte>();
                DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    byte[] bytes = Convert.FromBase64String(encryptedString);
                    try
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(bytes, 0, bytes.Length);
                            cryptoStream.FlushFinalBlock();
                        }
                        result = Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                    catch
                    {
                        result = encryptedString;
                    }
                }
            }
            return result;
        }

        public static string AESEncrypt(string text, string key, string iv)
        {
            // Key and IV are raw UTF-8 bytes. The key must be 16, 24 or 32 bytes and the IV 16
            // bytes, or the property setters throw.
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            byte[] bytes2 = Encoding.UTF8.GetBytes(iv);
            byte[] bytes3 = Encoding.UTF8.GetBytes(text);
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = bytes;
            rijndaelManaged.IV = bytes2;
            rijndaelManaged.Mode = CipherMode.CBC;
            rijndaelManaged.Padding = PaddingMode.PKCS7;
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
            // The whole input is encrypted in one call with PKCS7 padding, so 5 bytes become one
            // 16-byte block, which is 24 Base64 characters.
            byte[] array = cryptoTransform.TransformFinalBlock(bytes3, 0, bytes3.Length);
            return Convert.ToBase64String(array, 0, array.Length);
        }

        public static string AESDecrypt(string text, string key, string iv)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            byte[] bytes2 = Encoding.UTF8.GetBytes(iv);
            byte[] array = Convert.FromBase64String(text);
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = bytes;
            rijndaelManaged.IV = bytes2;
            rijndaelManaged.Mode = CipherMode.CBC;
            rijndaelManaged.Padding = PaddingMode.PKCS7;
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
            // A wrong key, wrong IV or altered input usually throws a padding
            // CryptographicException here, and it is not caught.
            byte[] bytes3 = cryptoTransform.TransformFinalBlock(array, 0, array.Length);
            return Encoding.UTF8.GetString(bytes3);
        }

        public static string MD5(string code)
        {
            System.Security.Cryptography.MD5 md = System.Security.Cryptography.MD5.Create();
            byte[] bytes = Encoding.UTF8.GetBytes(code);
            byte[] value = md.ComputeHash(bytes);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte b in value)
            {
                // x2 keeps leading zeros (0x0A becomes 0a), so the 16-byte hash always yields 32
                // characters.
                stringBuilder.Append(b.ToString("x2"));
            }
            return stringBuilder.ToString();
        }
    }

}
