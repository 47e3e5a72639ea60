/*
 * Registers NOT, IIF, TRUE and FALSE with the engine, each with a single-character string and an
 * argument count, and implements them over argument expressions.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QingBiao
{
    internal static class Logical
    {
        public static void Register(CalcEngine ce)
        {
            ce.RegisterFunction("NOT", "ν", 1, Not);
            ce.RegisterFunction("IIF", "ξ", 3, If);
            ce.RegisterFunction("TRUE", "ο", 0, True);
            ce.RegisterFunction("FALSE", "ρ", 0, False);
        }

        static object Not(List<Expression> p)
        {
            return !Convert.ToBoolean(p[0].Evaluate());
        }

        /// <summary>
        /// Only the chosen branch is evaluated, so the other branch's errors or side effects never
        /// occur. The condition goes through Convert.ToBoolean, so a numeric 0 gives false and any
        /// other number gives true.
        /// </summary>
        static object If(List<Expression> p)
        {
            return Convert.ToBoolean(p[0].Evaluate()) ? p[1].Evaluate() : p[2].Evaluate();
        }

        static object True(List<Expression> p)
        {
            return true;
        }

        static object False(List<Expression> p)
        {
            return false;
        }
    }
}
