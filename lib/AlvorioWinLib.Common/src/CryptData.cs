using System;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Encodes short texts under a key (missing own class, written from its callers): the time
    /// markers Program.Install writes and frmScreen.CheckSoft reads back
    /// (EncodeJson/DecodeJson with the marker's guid as key), and the configuration values of
    /// BasicDB's frame config, stored encoded under their config name (DeCode), and the password the
    /// sign-in window remembers (EnCode); and the hash mode
    /// the area parts' BiaoShuManage hash the machine key and the check number with
    /// (GetFileHashMode(HashMode.X), handed to NorvoBex's hash-mode members).
    /// </summary>
    public class CryptData
    {
        /// <summary>
        /// The hash modes the area parts name. Their names differ from part to part for the same two
        /// uses: the check number's hash (0: None, Zero, mode0, SHA1) and the machine key's
        /// (1: mode1, Enterprise, HashString, MD5); 0 and 1 are NorvoBex's SHA1 and MD5 modes.
        /// </summary>
        public enum HashMode
        {
            None = 0,
            Zero = 0,
            mode0 = 0,
            SHA1 = 0,
            mode1 = 1,
            Enterprise = 1,
            HashString = 1,
            MD5 = 1
        }

        /// <summary>NorvoBex's bid-file hash mode of the same number.</summary>
        public static NorvoBex.AlvorioCAType.EpCreateTBFileHashMode GetFileHashMode(HashMode mode)
        {
            return (NorvoBex.AlvorioCAType.EpCreateTBFileHashMode)(int)mode;
        }

        public static string EncodeJson(string text, string key)
        {
            return new Trip3DES().EncryptString(text, key);
        }

        public static string DecodeJson(string text, string key)
        {
            return new Trip3DES().DecryptString(text, key);
        }

        /// <summary>The value encoded under <paramref name="key"/> (read back with DeCode).</summary>
        public string EnCode(string value, string key)
        {
            return string.IsNullOrEmpty(value) ? value : EncodeJson(value, key);
        }

        /// <summary>
        /// A value encoded under <paramref name="key"/> decoded; a value that is not encoded text
        /// comes back as it is.
        /// </summary>
        public string DeCode(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            try
            {
                return DecodeJson(value, key);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return value;
            }
        }
    }
}
