/*
 * Wraps BlockCipher in four one-shot helpers that encrypt or decrypt a whole buffer in ECB or CBC
 * mode. Each helper builds a fresh BlockCipher, sets the key, the mode and, for CBC, the IV, then
 * finishes with a single TransformFinalBlock call.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.Minonor.Api.ztb.api.client.crypto
{
    internal class CipherUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] EncryptEcb(string text, string key)
        {
            // The ECB helpers take the key as a string and convert it to UTF-8 bytes. The key's
            // byte length, not its character count, must therefore be one that BlockCipher
            // accepts.
            var data = Encoding.UTF8.GetBytes(text);
            var keyBytes = Encoding.UTF8.GetBytes(key);
            var cipher = new BlockCipher();
            cipher.Key = keyBytes;
            cipher.Mode = CipherMode.ECB;
            var encryptor = cipher.CreateEncryptor();
            return encryptor.TransformFinalBlock(data, 0, data.Length);
        }

        /// <summary>
        /// The caller supplies both key and IV as bytes, and the same pair must be passed to
        /// DecryptCbc to recover the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] EncryptCbc(byte[] data, byte[] key, byte[] iv)
        {
            var cipher = new BlockCipher();
            cipher.Key = key;
            cipher.Mode = CipherMode.CBC;
            cipher.IV = iv;
            var encryptor = cipher.CreateEncryptor();
            var result = encryptor.TransformFinalBlock(data, 0, data.Length);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] DecryptEcb(byte[] data, string key)
        {
            // Converts the key string the same way EncryptEcb does, so one key string round-trips.
            // The result is raw bytes, and decoding them is left to the caller.
            var keyBytes = Encoding.UTF8.GetBytes(key);
            var cipher = new BlockCipher();
            cipher.Key = keyBytes;
            cipher.Mode = CipherMode.ECB;
            var decryptor = cipher.CreateDecryptor();
            return decryptor.TransformFinalBlock(data, 0, data.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] DecryptCbc(byte[] data, byte[] key, byte[] iv)
        {
            var cipher = new BlockCipher();
            cipher.Key = key;
            cipher.Mode = CipherMode.CBC;
            cipher.IV = iv;
            var decryptor = cipher.CreateDecryptor();
            return decryptor.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
