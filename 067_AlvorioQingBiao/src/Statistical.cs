/*
 * Registers AVERAGE, MAX and MIN, each taking from one to int.MaxValue arguments. Each function
 * feeds all of its argument expressions to a fresh Tally built with numbersOnly true, then returns
 * that Tally's mean, maximum or minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tally = Statistics.StatisticsCollector;  // the tally of the statistical functions is 048's StatisticsCollector

namespace Alvorio.QingBiao
{
    internal static class Statistical
    {
        public static void Register(CalcEngine ce)
        {
            ce.RegisterFunction("AVERAGE", "ψ", 1, int.MaxValue, Average);         
             ce.RegisterFunction("MAX", "ω", 1, int.MaxValue, Max);
             ce.RegisterFunction("MIN", "υ", 1, int.MaxValue, Min);
        }

      
        static object Average(List<Expression> p)
        {
            return GetTally(p, true).GetMean();
        }

        static object Count(List<Expression> p)
        {
            return GetTally(p, true).GetCount();
        }

        static object Max(List<Expression> p)
        {
            return GetTally(p, true).GetMaximum();
        }

        static object Min(List<Expression> p)
        {
            return GetTally(p, true).GetMinimum();
        }

        /// <summary>
        /// A new Tally per call means no totals carry over between evaluations. The expressions are
        /// handed over unevaluated, so how each value, including any nested collection, is read is
        /// left to AddExpression.
        /// </summary>
        static Tally GetTally(List<Expression> p, bool numbersOnly)
        {
            Tally t = new Tally(numbersOnly);
            foreach (var item in p)
            {
                t.AddExpression(item);
            }
            return t;
        }
    }
}
