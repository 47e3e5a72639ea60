/*
 * Keeps a running count, sum, minimum and maximum of numeric values taken from an expression, or
 * from each item when it is enumerable; callers add expressions first, then read the totals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Alvorio.QingBiao;

namespace Statistics
{
    internal class StatisticsCollector
    {
        decimal Sum;
        decimal SumSqr;
        decimal Count;
        decimal Min;
        decimal Max;

        bool allowBoolean;

        public StatisticsCollector(bool allowBool)
        {
            this.allowBoolean = allowBool;
        }

        /// <summary>
        /// Leaves boolean mode off, so null, strings and booleans are counted as numbers.
        /// </summary>
        public StatisticsCollector()
        {
        }

        public void AddExpression(Expression expression)
        {
            IEnumerable list = expression as IEnumerable;
            if (list != null)
            {
                foreach (object obj in list)
                {
                    DoExex(obj);
                }
            }
            else
            {
                DoExex(expression.Evaluate());
            }
        }

        void DoExex(object o)
        {
            // With boolean mode off, null and strings count as 0 and booleans as 1 or 0; with it
            // on, they match no numeric check and are skipped.
            if (!allowBoolean)
            {
                if (o == null || o is string)
                {
                    o = 0;
                }

                if (o is bool)
                {
                    o = ((bool)o) ? 1 : 0;
                }
            }

            if (o is int)
            {
                o = (decimal)(int)o;
            }

            if ((o is double) || (o is decimal))
            {
                decimal v;
                v = Convert.ToDecimal(o);

                Sum = Sum + v;
                SumSqr = SumSqr + v * v;
                Count = Count + 1;

                // Count == 1 seeds Min and Max from the first value, so the zero defaults never
                // win: values 5 then 3 give Min 3, Max 5.
                if (Count == 1 || v < Min)
                {
                    Min = v;
                }
                if (Count == 1 || v > Max)
                {
                    Max = v;
                }
            }
        }

        
        public decimal GetCount()
        {
            return Count;
        }


        public decimal GetSum()
        {
            return Sum;
        }


        public decimal GetMean()
        {
            // Throws DivideByZeroException when nothing has been added, since Count is then zero.
            return Sum / Count;
        }


        public decimal GetMinimum()
        {
            return Min;
        }


        public decimal GetMaximum()
        {
            return Max;
        }
  

    }
}
