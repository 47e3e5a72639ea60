// Missing own code of TorveRex.Bizlogic: ComFunction members the area plug-ins call. Written from the
// callers: 022's upload sends the bid file's hash through TransformParam; its form is chosen (the text's
// UTF-8 bytes in Base64, so it travels unchanged in a query or a header).
using System;
using System.Text;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>A parameter as it is sent to the platform service.</summary>
        public static string TransformParam(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? ""));
        }
    }
}
