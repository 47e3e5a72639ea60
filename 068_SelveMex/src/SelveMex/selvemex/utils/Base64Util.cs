using System;

namespace SelveMex.selvemex.utils
{
    public class Base64Util
    {
        public static byte[] decode(string base64)
        {
            return Convert.FromBase64String(base64);
        }

        public static string encode(byte[] data)
        {
            return Convert.ToBase64String(data);
        }
    }
}
