/*
 * Turns each item of gc.ListQtxmEx that passes the PredicateCache filter into one row of seven
 * string cells, keyed by decrypted names, and adds up the items' Hj amounts. The total, rounded to
 * two places and formatted by ConvertToJe, goes into the table's separate single row map. The
 * result is returned as a one-table list.
 */
namespace Alvorio.CreatePdf{using DataBaseInterFace.Model;using ReportModels2;using Resources;using System;using System.Collections.Generic;using System.Linq;using System.Runtime.CompilerServices;using System.Text;internal partial class GetReportData_FJ{
#region Methods

[MethodImpl(MethodImplOptions.NoInlining)]
public static List<TableContext> BuildSimpleExtendedRows(Dwgc gc, string args1, string args2)
{
  var tables = new List<TableContext>();
  TableContext table = new TableContext();
  table.SetRowMaps(new List<Dictionary<string, string>>());
  Dictionary<string, string> row = new Dictionary<string, string>();
  var total = default(Decimal);
  // Rows keep the filtered order; if no item matches, the table has no rows and the total stays 0.
  foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(item => PredicateCache.Instance.IsDataType11Fourth(item)))
  {
    // Each row needs its own dictionary, because the row list holds references to them.
    row = new Dictionary<string, string>();
    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
    row.Add(NativeCryptoHelper.DecryptPayloadText(21952), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
    row.Add(NativeCryptoHelper.DecryptPayloadText(21976), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
    // These two cells are always written as empty strings.
    row.Add(NativeCryptoHelper.DecryptPayloadText(21826), "");
    row.Add(NativeCryptoHelper.DecryptPayloadText(21988), "");
    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
    // The sum uses unrounded Hj values and is rounded only once, below. For example, 1.004 plus
    // 1.004 gives 2.008, which becomes 2.01.
    total += qingBiaoData.Hj;
    table.GetRowMaps().Add(row);
  }
  table.SetRowMap(new Dictionary<string, string>());
  table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
  tables.Add(table);
  return tables;
}
#endregion
}
}
