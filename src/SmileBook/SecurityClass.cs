/*
 * Turns text into an MD5 hex digest and into or out of DES ciphertext carried as Base64. Text is
 * encoded as UTF-8 throughout, and the same key bytes serve as both the DES key and the IV, so
 * decryption only succeeds with the key that encrypted.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SmileBook
{
    /// <summary>
    /// 加密解密：MD5 摘要，DES 加密（密钥取 8 个字符，同时作 IV，结果为 Base64 文本）
    /// </summary>
    static class SecurityClass
    {
        /// <summary>
        /// 32 位大写十六进制的 MD5 摘要（UTF-8 文本）
        /// </summary>
        public static string EnMd5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                // Each of the 16 digest bytes becomes two uppercase hex digits, e.g. 0x0A gives
                // "0A", so the result is always 32 characters.
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES 加密，key 为 8 个字符
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform encryptor = des.CreateEncryptor(keyBytes, keyBytes))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// DES 解密；密码错误或内容不是密文时返回 "Decrypt Failed!"
        /// </summary>
        public static string DecryptDES(string text, string key)
        {
            try
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                using (ICryptoTransform decryptor = des.CreateDecryptor(keyBytes, keyBytes))
                {
                    byte[] data = Convert.FromBase64String(text);
                    byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
                    // The strict UTF8Encoding throws on invalid byte sequences, so a wrong key
                    // whose output still passes the padding check ends in the catch rather than in
                    // garbled text.
                    return new UTF8Encoding(false, true).GetString(plain);
                }
            }
            catch (Exception)
            {
                return "Decrypt Failed!";
            }
        }
    }
}
