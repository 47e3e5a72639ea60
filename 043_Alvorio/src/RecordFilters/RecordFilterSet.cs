/*
 * Recursively sums two decimal totals over a tree of items. Rated items are leaves that return
 * their stored total and a rounded ratio-times-quantity value; every other node returns the sums
 * of its children's pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace RecordFilters
{
    internal class RecordFilterSet
    {
		private const EnumDataType RatedItemType = (EnumDataType)2;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Collections.Generic.List<decimal> ComputeTotals(DataBaseInterFace.Model.QingBiaoData m)
		{
			List<decimal> list = new List<decimal>();
			if (m.DataType == RatedItemType)
			{
				decimal d = WriteCommon.ConvertToDecimal(m.DicData["比例"]);
				decimal d2 = WriteCommon.ConvertToDecimal(m.DicData["数量"]);
				// Rounds to two places with halves going away from zero, e.g. 0.5 × 3.333 = 1.6665
				// becomes 1.67.
				decimal value = Math.Round(d * d2, 2, MidpointRounding.AwayFromZero);
				list.Add(m.Hj);
				list.Add(value);
				return list;
			}
			// A non-rated node with no children yields [0, 0].
			decimal num3 = default(decimal);
			decimal num4 = default(decimal);
			foreach (DataBaseInterFace.Model.QingBiaoData item in m.Children)
			{
				List<decimal> list2 = ComputeTotals(item);
				num3 += list2[0];
				num4 += list2[1];
			}
			list.Add(num3);
			list.Add(num4);
			return list;
		}

	}
}
