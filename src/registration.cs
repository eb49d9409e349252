/*
 * Validates a registration code by MD5-hashing it with a salt and matching the result against the
 * static coder list.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace YatzyXNA
{
    [Serializable]
    partial class registration
    {
        public string Key = "";
        public int time = 7;
        public Boolean Activated = false;
        static string[] coder = new string[0];
        static string Salt;
        public static bool code_check(string kod)
        {
            // The code's first two characters form part of the salt, so shorter codes are
            // rejected.
            if (kod != null && kod.Length >= 2)
            {
                // For code "AB123", the salt is "AB" followed by Salt.
                kod = EncodePassword(kod, kod.Substring(0, 2) + Salt);
                for (int p = 0; p < coder.Length; p++)
                {
                    if (kod == coder[p])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private static string EncodePassword(string originalPassword, string salt)
        {
            Byte[] originalBytes;
            Byte[] encodedBytes;
            MD5 md5;
            string ret = "";
            md5 = new MD5CryptoServiceProvider();
            // Encoding.Default depends on the system code page.
            originalBytes = Encoding.Default.GetBytes(originalPassword + salt);
            encodedBytes = md5.ComputeHash(originalBytes);
            ret = BitConverter.ToString(encodedBytes);
            ret = ret.Replace("-", "");
            // Keeps the first 8 uppercase hex digits, so coder entries must match that form.
            ret = ret.Substring(0, 8);
            return ret;
        }
    }
}
