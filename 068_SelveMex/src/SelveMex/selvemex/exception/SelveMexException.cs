using System;

namespace SelveMex.selvemex.exception
{
    /// <summary>
    /// Error raised by the signing API.
    /// </summary>
    public class SelveMexException : Exception
    {
        public SelveMexException(string message) : base(message)
        {
        }

        public SelveMexException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
