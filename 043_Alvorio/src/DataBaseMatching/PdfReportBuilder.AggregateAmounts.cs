/*
 * Recursively totals two amounts over a tree of items, returning them as a two-element list. A
 * detail node gives its Hj value and a rounded product of two of its dictionary fields. Any other
 * node gives the sums of its children's pairs.
 */
using System;
using System.Collections.Generic;

namespace DataBaseMatching
{
    partial class PdfReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<decimal> AggregateAmounts(DataBaseInterFace.Model.QingBiaoData m)
        {
            global::System.Collections.Generic.List<decimal> o = new global::System.Collections.Generic.List<decimal>();
            decimal p;
            decimal s;
            if (m.DataType == global::DataBaseInterFace.Model.EnumDataType.Detail)
            {
                decimal bz = global::Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(m.DicData[global::StringTable.AioakhsemS(28832)]);
                decimal x = global::Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(m.DicData[global::StringTable.AioakhsemS(11748)]);
                // Rounds to cents with halves away from zero, e.g. 2.5 × 0.403 = 1.0075 becomes
                // 1.01.
                decimal y = global::System.Math.Round(bz * x, 2, global::System.MidpointRounding.AwayFromZero);
                o.Add(m.Hj);
                o.Add(y);
                return o;
            }
            // A non-detail node with no children yields [0, 0].
            p = 0m;
            s = 0m;
            foreach (global::DataBaseInterFace.Model.QingBiaoData item in m.Children)
            {
                global::System.Collections.Generic.List<decimal> list = PdfReportBuilder.AggregateAmounts(item);
                // Each child's list always has exactly two entries, so indexes 0 and 1 are in
                // range.
                p += list[0];
                s += list[1];
            }
            o.Add(p);
            o.Add(s);
            return o;
        }
    }
}
