/*
 * Provides MD5 hashing helpers and DES encryption to and from Base64 text. The hash methods return
 * the lowercase hex digest, either whole or as a 16-character slice. The encrypt and decrypt
 * methods share a fixed IV, a key taken from the first eight characters of a string, and UTF-16
 * encoding of the text. A value from the one-argument CryptIt is therefore recovered only by
 * DecryptIt, and the same input always gives the same output.
 */
using System;
using System.Text;
using System.Web.Security;

namespace SafeBodyguard.Models.INI
{
    public class Encryption
    {
        //MD5加密
        public static string MD5Encrypt(string pToEncrypt)
        {
            // The hex digest has 32 characters; Substring(8, 16) keeps the sixteen at zero-based
            // positions 8 through 23.
            string hPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(pToEncrypt, "MD5").ToLower().Substring(8, 16);
            return hPassword;
        }

        public static string MD5Encrypt1(string pToEncrypt)
        {
            string hPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(pToEncrypt, "MD5").ToLower();
            return hPassword;
        }
        /// <summary>
        /// Function to Encrypt string
        /// </summary>
        /// <param name="aString">String to encrypt</param>
        /// <returns>Encrypted string</returns>
        public static string CryptIt(string aString)
        {
            try
            {
                // Text is encoded as UTF-16, two bytes per character, before DES pads it to 8-byte
                // blocks. For example, a 3-character string gives 6 bytes, padded to 8, which
                // become 12 Base64 characters.
                Byte[] clearBytes = new UnicodeEncoding().GetBytes(aString);
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] key = null;
                byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                string tt = "KEY_PLACEHOLDER";
                key = System.Text.Encoding.UTF8.GetBytes(tt.Substring(0, 8));
                System.Security.Cryptography.ICryptoTransform encrypto =
                    des.CreateEncryptor(key, IV);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, encrypto, System.Security.Cryptography.CryptoStreamMode.Write);

                cs.Write(clearBytes, 0, clearBytes.Length);
                // Writes the final padded block; without it the last block would be missing from
                // the memory stream when ToArray reads it.
                cs.FlushFinalBlock();
                byte[] encryptedData = ms.ToArray();

                cs.Close();

                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Function to Decrypt string
        /// </summary>
        /// <param name="aString">String to Decrypt</param>
        /// <returns>Decrypted string</returns>
        public static string DecryptIt(string aString)
        {
            try
            {
                byte[] byKey = null;
                byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                string tt = "KEY_PLACEHOLDER";

                byKey = System.Text.Encoding.UTF8.GetBytes(tt.Substring(0, 8));
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                System.Security.Cryptography.ICryptoTransform decrypto = des.CreateDecryptor(byKey, IV);


                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, decrypto, System.Security.Cryptography.CryptoStreamMode.Write);
                byte[] encryptedData = Convert.FromBase64String(aString);
                cs.Write(encryptedData, 0, encryptedData.Length);
                // Padding is checked here, so a wrong key, a wrong IV or corrupted input typically
                // fails with a cryptographic exception that propagates to the caller. Input that
                // is not valid Base64 has already failed at FromBase64String.
                cs.FlushFinalBlock();
                cs.Close();
                byte[] decryptedData = ms.ToArray();


                // Must decode as UTF-16 to mirror CryptIt's encoding.
                return new UnicodeEncoding().GetString(decryptedData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string CryptIt(string aString, string key)
        {
            try
            {
                Byte[] clearBytes = new UnicodeEncoding().GetBytes(aString);
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] keystr = null;
                byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                string tt = key;
                // Only the first eight characters of the key are used, so keys sharing them
                // encrypt identically; a key shorter than eight characters makes Substring throw.
                keystr = System.Text.Encoding.UTF8.GetBytes(tt.Substring(0, 8));
                System.Security.Cryptography.ICryptoTransform encrypto =
                    des.CreateEncryptor(keystr, IV);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();

                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, encrypto, System.Security.Cryptography.CryptoStreamMode.Write);

                cs.Write(clearBytes, 0, clearBytes.Length);
                cs.FlushFinalBlock();
                byte[] encryptedData = ms.ToArray();

                cs.Close();

                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
    }
}
