/*
 * Turns Base64 DES ciphertext back into UTF-8 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace jallaria.Common
{
    /// <summary>
    /// DES 解密（Base64 密文）
    /// </summary>
    public class DESEncrypt
    {
        private const string sKey = "jallaria";

        public static string Decrypt(string Text)
        {
            // The eight ASCII bytes of sKey serve as both key and IV; DES needs exactly eight
            // bytes.
            byte[] key = Encoding.ASCII.GetBytes(sKey);
            byte[] input = Convert.FromBase64String(Text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = key, IV = key })
            {
                // Invalid Base64 or bad padding makes the call throw instead of returning.
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }
    }
}
