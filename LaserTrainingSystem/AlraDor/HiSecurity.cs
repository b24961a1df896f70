/*
 * Static front over LtsSecurityOLD: one pair of methods encrypts and decrypts strings with a key
 * held in a shared static field, the other pair writes and reads whole files through the overloads
 * that take no key. SetCryptoKey has to run before the key-based methods, since the field starts
 * null.
 */
using System.IO;
using LaserTrainingSystem.Security;

namespace AlraDor.Security
{
    /// <summary>
    /// AES string encryption of the data files, with the program's crypto key or the default key.
    /// </summary>
    public static class HiSecurity
    {
        private static string mCryptoKey;

        public static void SetCryptoKey(string key)
        {
            mCryptoKey = key;
        }

        public static string EncryptStringCryptoKey(string plain)
        {
            return LtsSecurityOLD.EncryptString(plain, mCryptoKey);
        }

        public static string DecryptStringCryptoKey(string cipher)
        {
            return LtsSecurityOLD.DecryptString(cipher, mCryptoKey);
        }

        public static void SaveEncryptedDataDefault(string filePath, string data)
        {
            // The whole file is replaced by the cipher text; ReadEncryptedDataDefault decrypts the
            // file back in one piece.
            File.WriteAllText(filePath, LtsSecurityOLD.EncryptString(data));
        }

        public static string ReadEncryptedDataDefault(string filePath)
        {
            return LtsSecurityOLD.DecryptString(File.ReadAllText(filePath));
        }
    }
}
