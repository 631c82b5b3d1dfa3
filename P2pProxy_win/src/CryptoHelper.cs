/*
 * Turns text into Base64 cipher text and back with any symmetric algorithm type. Encrypt and
 * Decrypt both build the algorithm through Create, which derives the key and IV from the password
 * and salt with PBKDF2. A text therefore decrypts only with the same password, salt and algorithm
 * type it was encrypted with.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CryptoLibrary
{
    /// <summary>
    /// Encrypts short texts with a symmetric algorithm whose key and IV come from a password and a
    /// salt; the cipher text is Base64.
    /// </summary>
    public static class CryptoHelper
    {
        public static string Encrypt<T>(string text, string password, string salt) where T : SymmetricAlgorithm, new()
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (T algorithm = Create<T>(password, salt))
                return Convert.ToBase64String(algorithm.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string Decrypt<T>(string text, string password, string salt) where T : SymmetricAlgorithm, new()
        {
            byte[] data = Convert.FromBase64String(text);
            using (T algorithm = Create<T>(password, salt))
                return Encoding.UTF8.GetString(algorithm.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        private static T Create<T>(string password, string salt) where T : SymmetricAlgorithm, new()
        {
            // Rfc2898DeriveBytes rejects a salt shorter than 8 bytes, so the salt text must encode
            // to at least 8 UTF-8 bytes.
            var bytes = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt));
            var algorithm = new T();
            // Key and IV come from one derivation stream in this order, so swapping these lines
            // would make stored texts undecryptable. For AES, a 256-bit key takes 32 bytes and a
            // 128-bit block takes 16.
            algorithm.Key = bytes.GetBytes(algorithm.KeySize / 8);
            algorithm.IV = bytes.GetBytes(algorithm.BlockSize / 8);
            return algorithm;
        }
    }
}
