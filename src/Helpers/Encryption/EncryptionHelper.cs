/*
 * Encrypts and decrypts strings with AES, deriving both key and IV from the constant passphrase,
 * salt and iteration count through PBKDF2 (Rfc2898DeriveBytes). Changing any of those three
 * constants makes text encrypted earlier unreadable. Text is encoded as UTF-16 (Encoding.Unicode)
 * and the ciphertext as Base64, and the generic overloads go through Json.NET.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DataExtractionTool.Helpers.Exceptions;
using Newtonsoft.Json;

namespace DataExtractionTool.Helpers.Encryption
{
    public static class EncryptionHelper
    {
        private const String EncryptionKey = "REPLACE_WITH_ENCRYPTION_KEY";
        private static readonly byte[] Salt = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private const int Iterations = 3984;

        public static string Encrypt(string text)
        {
            var cipherText = string.Empty;
            var plainText = Encoding.Unicode.GetBytes(text);
            using (var aes = Aes.Create())
            {
                var rfc = new Rfc2898DeriveBytes(EncryptionKey, Salt, Iterations);
                // The 32-byte key is taken first and the 16-byte IV comes from the derived bytes
                // that follow, so swapping the two calls changes both values.
                aes.Key = rfc.GetBytes(32);
                aes.IV = rfc.GetBytes(16);
                using (var ms = new MemoryStream())
                {
                    // Disposing the CryptoStream writes the final padded block, which is why
                    // ToArray runs only after this using statement ends.
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(plainText, 0, plainText.Length);
                    cipherText = Convert.ToBase64String(ms.ToArray());
                }
            }

            return cipherText;
        }

        public static string Encrypt<T>(T instance)
        {
            return Encrypt(JsonConvert.SerializeObject(instance));
        }

        /// <summary>
        /// Any failure here, such as invalid Base64 or a padding error from wrong data, is wrapped
        /// in an EncryptionException; Encrypt has no such wrapping.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            var plainTextBytes = string.Empty;
            try
            {
                var cipherBytes = Convert.FromBase64String(cipherText);
                using (var aes = Aes.Create())
                {
                    var rfc = new Rfc2898DeriveBytes(EncryptionKey, Salt, Iterations);
                    aes.Key = rfc.GetBytes(32);
                    aes.IV = rfc.GetBytes(16);
                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                            cs.Write(cipherBytes, 0, cipherBytes.Length);
                        plainTextBytes = Encoding.Unicode.GetString(ms.ToArray());
                    }
                }

                return plainTextBytes;
            }
            catch (Exception e)
            {
                throw new EncryptionException("Error during decrypting", e);
            }
        }

        public static T Decrypt<T>(string cipherText)
        {
            return JsonConvert.DeserializeObject<T>(Decrypt(cipherText));
        }
    }
}
