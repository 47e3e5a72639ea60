/*
 * Turns a hex string into bytes, passes them to Des_Go with a fixed key string, its length and the
 * flag true, and decodes the result up to its first zero byte as code page 936 text. Malformed
 * input returns an empty string instead of throwing.
 */
using System;
using System.Text;

namespace DataBaseInterFace
{
    public class StringSetHelper
    {
        private static readonly Encoding encoding = Encoding.GetEncoding(936);
        private static int getHexVal(char hex)
        {
            if (hex >= '0' && hex <= '9') return (int)(hex - '0');

            if (hex >= 'A' && hex <= 'F') return (int)(hex - 'A' + 10);

            if (hex >= 'a' && hex <= 'f') return (int)(hex - 'a' + 10);

            return -1;
        }
        public static string StringSet(string MacCry)
        {
            int length = MacCry.Length;
            // Each byte needs two hex digits, so odd-length input returns ""; empty input gives
            // zero bytes.
            if (length % 2 != 0) return "";
            int numBytes = length / 2;
            byte[] bytes = new byte[numBytes];
            for (int i = 0; i < numBytes; i++)
            {
                int high = getHexVal(MacCry[i * 2]);
                int low = getHexVal(MacCry[i * 2 + 1]);
                if (high == -1 || low == -1) return "";
                // The first digit of each pair is the high nibble: "4F" becomes 0x4F.
                bytes[i] = (byte)((high << 4) | low);
            }

            // The buffer starts zero-filled, and the first zero byte marks where the text ends.
            byte[] outBytes = new byte[2048];
            String levpwd = "garrirel_engineer";
            int keyLength = levpwd.Length;

            DES des = new DES();
            des.Des_Go(outBytes, bytes, numBytes, "garrirel_engineer", keyLength, true);

            int nullIndex = 0;
            for (; nullIndex < outBytes.Length && outBytes[nullIndex] != 0; nullIndex++) { }

            return encoding.GetString(outBytes, 0, nullIndex);
        }
    }
}
