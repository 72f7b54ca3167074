/*
 * Encrypts and decrypts text with DES, using a key taken from the first eight characters of Key
 * and the fixed IV, and passes ciphertext around as Base64. Encrypt and Decrypt read the same
 * static fields, so changing Key or IV invalidates earlier output. GetTheFlag returns flag
 * encrypted this way.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Security
{
    public class security
    {
        static byte[] IV = { 0x11, 0x19, 0x24, 0x69, 0x98, 0xCA, 0xAB, 0xEF };
        public static string Key = "KEY_PLACEHOLDER";
        public static string flag = "ABC_Sample";

        public static String Encrypt(String str)
        {
            Byte[] key = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8));
            Byte[] iv = IV;
            Byte[] data = UTF8Encoding.UTF8.GetBytes(str);
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream memory = new MemoryStream();
                CryptoStream encrypt = new CryptoStream(memory, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
                encrypt.Write(data, 0, data.Length);
                // Writes the padded last block; without this call the trailing bytes stay buffered
                // and the output is cut short.
                encrypt.FlushFinalBlock();//finish
                return Convert.ToBase64String(memory.ToArray());

            }
            catch { return String.Empty; }
        }

        public static string Decrypt(string DecryptStr)
        {
            try
            {
                // Inside the try block, so a short Key, null input, bad Base64 or bad padding all
                // yield String.Empty.
                Byte[] key = UTF8Encoding.UTF8.GetBytes(Key.Substring(0, 8));
                Byte[] iv = IV;
                Byte[] data = Convert.FromBase64String(DecryptStr);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream memory = new MemoryStream();
                CryptoStream decrypt = new CryptoStream(memory, des.CreateDecryptor(key, iv), CryptoStreamMode.Write);
                decrypt.Write(data, 0, data.Length);
                decrypt.FlushFinalBlock();//finish
                return UTF8Encoding.UTF8.GetString(memory.ToArray(),0,memory.ToArray().Length);

            }
            catch { return String.Empty; }
        }

        public static string GetTheFlag()
        {
            // The 10-byte flag pads to 16 bytes, which is 24 Base64 characters.
            return Encrypt(flag);
        }
       
    }   
}
