/*
 * Encrypts and decrypts strings with AES, producing and taking Base64 text. Both directions use
 * the UTF-8 bytes of the supplied key's ToString(), or of the built-in default key when none is
 * given. A string therefore only decrypts with the same key that encrypted it.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.IO;


namespace LaserTrainingSystem.Security
{
    public class LtsSecurityOLD
    {
        static string defaultkey = "KEY_PLACEHOLDER_0000000000000000";
        static int licenseParamsCount = 7;
        public static string EncryptString(string stringToCrypt, object key=null)
        {
            string usedKey = defaultkey;
            if (key != null)
                usedKey =key.ToString(); ;
            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                // The IV is a zero-filled array of the algorithm's IV length (16 bytes for AES);
                // DecryptString builds the same one, and the two must match.
                byte[] IV = new byte[aesAlg.IV.Length];
                
                // AES accepts only 16-, 24- or 32-byte keys, so a key string whose UTF-8 form has
                // another length makes this assignment throw.
                aesAlg.Key = Encoding.UTF8.GetBytes(usedKey);
                aesAlg.IV = IV;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(stringToCrypt);
                        }
                        // Read only after the StreamWriter, and with it the CryptoStream, has been
                        // disposed, which flushes the final padded block into the memory stream.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(encrypted);
        }

        public static string DecryptString(string stringToDecrypt, object key = null)
        {
            string usedKey = defaultkey;
            if (key != null)
                usedKey =key.ToString(); ;
            byte[] Iv = new byte[16];
            // Invalid Base64 throws FormatException here, and a wrong key usually fails with a
            // padding error while reading.
            byte[] cipher = Convert.FromBase64String(stringToDecrypt);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(usedKey);
                aesAlg.IV = Iv;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(cipher))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
