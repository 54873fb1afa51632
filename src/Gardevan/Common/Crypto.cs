using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Gardevan.Common
{
    /// <summary>
    /// AES-256 (CBC) encryption of short texts. The key is the SHA-256 hash of the given key text;
    /// the output is Base64 of a random IV followed by the cipher text.
    /// </summary>
    public static class Crypto
    {
        private static byte[] KeyBytes(string key)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            }
        }

        public static string EncryptStringAES(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Null when the text was not encrypted with this key, so it never equals a password.
        /// </summary>
        public static string DecryptStringAES(string text, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (var aes = Aes.Create())
                {
                    aes.Key = KeyBytes(key);
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Array.Copy(data, iv, iv.Length);
                    aes.IV = iv;
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                        return Encoding.UTF8.GetString(plain);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
