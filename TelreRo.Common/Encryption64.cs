/*
 * Encrypts and decrypts text with AES in CBC mode and PKCS7 padding. The plain text is UTF-8 and
 * the cipher text is Base64. createAes derives both the key and the IV from the caller's key
 * string, so Encrypt and Decrypt agree as long as they are given the same string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TelreRo.Common
{
    /// <summary>
    /// Symmetric encryption of short texts with a caller's key (AES-256, CBC), as Base64 text.
    /// The AES key and IV are derived from the key string with SHA-256, so the same text and key
    /// always give the same cipher text.
    /// </summary>
    public static class Encryption64
    {
        public static string Encrypt(string plainText, string key)
        {
            if (plainText == null)
                throw new ArgumentNullException("plainText");

            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            using (Aes aes = createAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(transform(encryptor, plainBytes));
            }
        }

        public static string Decrypt(string cipherText, string key)
        {
            if (cipherText == null)
                throw new ArgumentNullException("cipherText");

            // Text that is not valid Base64 throws a FormatException here, before any decryption
            // is tried.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes aes = createAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform(decryptor, cipherBytes));
            }
        }

        private static Aes createAes(string key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
            {
                // A 32-byte SHA-256 digest gives an AES-256 key, whatever the length of the key
                // string.
                aes.Key = sha.ComputeHash(keyBytes);

                // The IV is the first 16 bytes of SHA-256 over "IV:" followed by the key bytes.
                // For the key "ab", that is 5 bytes hashed, with 16 of the 32 digest bytes kept.
                byte[] ivSource = new byte[keyBytes.Length + 3];
                Encoding.ASCII.GetBytes("IV:").CopyTo(ivSource, 0);
                keyBytes.CopyTo(ivSource, 3);
                byte[] iv = new byte[16];
                Array.Copy(sha.ComputeHash(ivSource), iv, iv.Length);
                aes.IV = iv;
            }
            return aes;
        }

        private static byte[] transform(ICryptoTransform transform, byte[] input)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    crypto.Write(input, 0, input.Length);
                    // Writes the final padded block; without it the output would be missing its
                    // last block. An empty input still encrypts to one 16-byte block.
                    crypto.FlushFinalBlock();
                }
                return output.ToArray();
            }
        }
    }
}
