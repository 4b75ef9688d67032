/*
 * Encrypts strings and byte arrays with AES, using a key and an IV that are both cut from one byte
 * array. The parameterless constructor builds that array from a fixed string, and the other
 * constructor takes bytes from the caller. Strings are turned into UTF-16 bytes, encrypted, and
 * returned as Base64.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ralvorix.GatherLogs.Encryption
{
    internal class DataEncryption
    {
        static readonly Encoding DataEncoding = Encoding.Unicode;
        private AesCryptoServiceProvider dataCrypt;
        private string key;

        public DataEncryption()
        {
            Initialize();
            // Initialize() only fills the key field, so it must run first. UTF-16 gives two bytes
            // per character, so the string needs at least 16 characters to pass the 32-byte check.
            Initialize(DataEncoding.GetBytes(key)); //must run with key and initvector to set cipherkey
        }

        public DataEncryption(byte[] key)
        {
            Initialize(key);
        }

        public string Encrypt(string textToEncrypt)
        {
            return Convert.ToBase64String(Encrypt(DataEncoding.GetBytes(textToEncrypt)));
        }

        public byte[] Encrypt(byte[] dataToEncrypt)
        {
            using (ICryptoTransform encryptor = dataCrypt.CreateEncryptor(dataCrypt.Key, dataCrypt.IV))
            using (MemoryStream ms = new MemoryStream())
            using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
            {
                cs.Write(dataToEncrypt, 0, dataToEncrypt.Length);
                // Writes the PKCS7-padded final block, without which ToArray would miss the last
                // block. For example, 10 input bytes give 16 output bytes.
                cs.FlushFinalBlock();
                return ms.ToArray();
            }
        }

        private void Initialize(byte[] key)
        {
            // Bytes past the first 32 are ignored, so a 40-byte key gives the same cipher as its
            // first 32 bytes.
            if (key.Length < 32)
            {
                throw new ArgumentException("key size can't be smaller then 32", "key");
            }

            // The IV is the first 16 key bytes in reverse order, so a given key always yields the
            // same IV for every Encrypt call.
            dataCrypt = new AesCryptoServiceProvider
            {
                BlockSize = 128,
                KeySize = 256,
                Key = key.Take(32).ToArray(), //encryptie sleutel
                IV = key.Take(16).Reverse().ToArray(),
                Padding = PaddingMode.PKCS7
            };
        }

        private void Initialize() => key = "DATA_ENCRYPTION_BASE_KEY_PLACEHOLDER";
        public void Dispose() => dataCrypt?.Dispose();
    }
}
