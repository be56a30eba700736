/*
 * Encrypt draws a fresh 16-byte salt, derives an AES key and an HMAC key from it, encrypts under a
 * generated IV, and returns Base64 of salt, IV, cipher text and a 32-byte MAC, in that order.
 * Decrypt reads the same layout back: it takes the salt from the front to derive the same two
 * keys, checks the MAC over everything before it and only then decrypts. Both sides depend on
 * DeriveKeys and the constants, so changing either makes earlier outputs unreadable.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WinCustomHelper
{
    /// <summary>
    /// Encrypts the saved session with AES-256 under a key derived from the passphrase (PBKDF2 with a
    /// random salt). The Base64 output holds salt, IV, cipher text and an HMAC-SHA256 over them, so a
    /// damaged or foreign text throws FormatException or CryptographicException on Decrypt.
    /// </summary>
    public static class StringCrypto
    {
        /// <summary>
        /// These sizes fix where Decrypt splits the data; any change breaks text encrypted before
        /// it.
        /// </summary>
        private const int SaltSize = 16, IvSize = 16, MacSize = 32, Iterations = 10000;

        public static string Encrypt(string plainText, string passphrase)
        {
            byte[] salt = new byte[SaltSize];
            // A new salt on each call means that the same text and passphrase give a different
            // output every time.
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            byte[] encKey, macKey;
            DeriveKeys(passphrase, salt, out encKey, out macKey);
            using (var aes = Aes.Create())
            using (var output = new MemoryStream())
            {
                aes.Key = encKey;
                aes.GenerateIV();
                output.Write(salt, 0, SaltSize);
                output.Write(aes.IV, 0, IvSize);
                using (var encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(plainText);
                    // Aes.Create defaults to CBC with PKCS7 padding, so the cipher text is the
                    // UTF-8 length rounded up to the next multiple of 16: 20 bytes give 32, 16
                    // bytes give 32, and an empty string gives 16.
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    output.Write(cipher, 0, cipher.Length);
                }
                byte[] body = output.ToArray();
                using (var hmac = new HMACSHA256(macKey))
                    return Convert.ToBase64String(body.Concat(hmac.ComputeHash(body)).ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passphrase)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            // 80 bytes is the smallest valid output: 16 of salt, 16 of IV, one 16-byte block (the
            // padded empty string) and 32 of MAC.
            if (data.Length < SaltSize + IvSize + MacSize + 16)
                throw new CryptographicException("The encrypted text is too short.");
            byte[] body = data.Take(data.Length - MacSize).ToArray();
            byte[] encKey, macKey;
            DeriveKeys(passphrase, body.Take(SaltSize).ToArray(), out encKey, out macKey);
            using (var hmac = new HMACSHA256(macKey))
                if (!hmac.ComputeHash(body).SequenceEqual(data.Skip(body.Length)))
                    throw new CryptographicException("The encrypted text was changed or made with another key.");
            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.IV = body.Skip(SaltSize).Take(IvSize).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    // Cipher text starts at offset 32 of body, after the salt and IV; an 80-byte
                    // input, for example, gives a 48-byte body and 16 bytes to decrypt.
                    byte[] plain = decryptor.TransformFinalBlock(body, SaltSize + IvSize, body.Length - SaltSize - IvSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static void DeriveKeys(string passphrase, byte[] salt, out byte[] encKey, out byte[] macKey)
        {
            using (var kdf = new Rfc2898DeriveBytes(passphrase, salt, Iterations))
            {
                // Successive GetBytes calls continue one PBKDF2 stream, so the AES key is its
                // first 32 bytes and the HMAC key the next 32; swapping the calls would change
                // both keys.
                encKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }
    }
}
