using System;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Encodes short texts under a key (missing own class, written from its callers): the time
    /// markers Program.Install writes and frmScreen.CheckSoft reads back
    /// (EncodeJson/DecodeJson with the marker's guid as key), and the configuration values of
    /// BasicDB's frame config, stored encoded under their config name (DeCode).
    /// </summary>
    public class CryptData
    {
        public static string EncodeJson(string text, string key)
        {
            return new Trip3DES().EncryptString(text, key);
        }

        public static string DecodeJson(string text, string key)
        {
            return new Trip3DES().DecryptString(text, key);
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
