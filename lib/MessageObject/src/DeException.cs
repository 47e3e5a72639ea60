// MessageObject's exception of the detection UIs (057): an error code and a message for the user.
using System;

namespace MessageObject
{
    public class DeException : Exception
    {
        public string Code;

        public DeException(string code, string message) : base(message)
        {
            Code = code;
        }

        public DeException(string code, string message, Exception inner) : base(message, inner)
        {
            Code = code;
        }
    }
}
