/*
 * A single token: its value plus its TKID and TKTYPE classification, set once in the constructor.
 */
using System;


namespace Alvorio.QingBiao
{
    internal class Token
    {
        public TKID ID;
        public TKTYPE Type;
        public object Value;
        public Token(object value, TKID id, TKTYPE type)
        {
            Value = value;
            ID = id;
            Type = type;
        }
    }
}
