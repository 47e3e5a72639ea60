// Written for TorveRex.Bizlogic: EncodeHelper.ZWRBase64Encode, how 081's frmLoginPro encodes
// the password it sends in the sign-in request's PWD field. Written from that caller: Base64 of the
// text's bytes in the named encoding (the caller passes "": UTF-8).
using System;
using System.Text;

namespace TorveRex.Bizlogic.Common
{
    public static class EncodeHelper
    {
        public static string ZWRBase64Encode(string text, string encodingName)
        {
            Encoding encoding = string.IsNullOrEmpty(encodingName) ? Encoding.UTF8 : Encoding.GetEncoding(encodingName);
            return Convert.ToBase64String(encoding.GetBytes(text ?? ""));
        }
    }
}
