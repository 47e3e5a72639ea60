namespace Alvorio.CreatePdf{using DataBaseInterFace.Model;using ReportModels2;using Resources;using System;using System.Collections.Generic;using System.Linq;using System.Runtime.CompilerServices;using System.Text;internal partial class GetReportData_FJ{
#region Methods

/// <summary>
/// Adds up Hj for every item under key. Throws KeyNotFoundException when the key is absent; an
/// empty list gives 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
private static decimal SumJe(string key, Dictionary<string, List<QingBiaoData>> MxList)
{
  var sum = default(decimal);
  foreach (QingBiaoData info in MxList[key])
  {
    sum += info.Hj;
  }
  return sum;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static List<TableContext> WriteQtxm_HB(ReportData gc, string args1, string args2)
{
  var tables = new List<TableContext>();
  TableContext table = new TableContext();
  table.SetRowMaps(new List<Dictionary<string, string>>());
  Dictionary<string, string> row = new Dictionary<string, string>();
  var total = default(Decimal);
  var secondTotal = default(Decimal);
  var index = 1;
  // The report setting picks one of two filters and two row-building rules; both branches feed the
  // same footer totals.
  if (gc.DicData[NativeCryptoHelper.DecryptPayloadText(26066)] == NativeCryptoHelper.DecryptPayloadText(14214))
  {
    foreach (QingBiaoData mx in gc.ListQtxm.Where(item => PredicateCache.Instance.IsDataType8Third2(item)))
    {
      // The totals and the visible rows use different exclusion tests, so an item can be counted
      // without being shown or shown without being counted; keep the two conditions separate when
      // editing either.
      if (mx.Xmlb != NativeCryptoHelper.DecryptPayloadText(18910) && mx.Xmlb != NativeCryptoHelper.DecryptPayloadText(14230))
      {
        total += mx.Hj;
        // An empty value in this column is replaced before Convert.ToDecimal, since converting an
        // empty string would throw; any other non-numeric text still throws and aborts the whole
        // table.
        secondTotal += Convert.ToDecimal(mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)]);
      }
      if (mx.Xmlb != NativeCryptoHelper.DecryptPayloadText(14214) && mx.Xmlb != NativeCryptoHelper.DecryptPayloadText(18910))
      {
        row = new Dictionary<string, string>();
        // Rows here are renumbered from 1 in output order instead of using the item's own Xh, so
        // skipped items leave no gaps.
        row.Add(NativeCryptoHelper.DecryptPayloadText(11678), (index++).ToString());
        row.Add(NativeCryptoHelper.DecryptPayloadText(12252), mx.Mc);
        row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(mx.Hj.ToString()));
        row.Add(NativeCryptoHelper.DecryptPayloadText(21826), WriteCommon.ConvertToJe(mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)]));
        row.Add(NativeCryptoHelper.DecryptPayloadText(18730), mx.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
        table.GetRowMaps().Add(row);
      }
    }
  }
  else
  {
    foreach (QingBiaoData mx in gc.ListQtxm.Where(item => PredicateCache.Instance.IsDataType8Fourth(item)))
    {
      // Items whose Xh contains this marker are still listed but left out of both totals, which
      // keeps sub-entries from being added on top of their parent.
      if (mx.Xh.IndexOf(NativeCryptoHelper.DecryptPayloadText(11778)) < 0)
      {
        total += mx.Hj;
        secondTotal += Convert.ToDecimal(mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)]);
      }
      row = new Dictionary<string, string>();
      // This branch keeps the item's own Xh as the row number, unlike the branch above.
      row.Add(NativeCryptoHelper.DecryptPayloadText(11678), mx.Xh);
      row.Add(NativeCryptoHelper.DecryptPayloadText(12252), mx.Mc);
      row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(mx.Hj.ToString()));
      row.Add(NativeCryptoHelper.DecryptPayloadText(21826), WriteCommon.ConvertToJe(mx.DicData[NativeCryptoHelper.DecryptPayloadText(21826)]));
      row.Add(NativeCryptoHelper.DecryptPayloadText(18730), mx.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
      table.GetRowMaps().Add(row);
    }
  }
  table.SetRowMap(new Dictionary<string, string>());
  // Totals are summed at full precision and rounded only once here, so the footer can differ from
  // the sum of the displayed per-row amounts; for example 0.004 + 0.004 shows as 0.00 + 0.00 but
  // totals 0.01.
  table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
  table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(21826), WriteCommon.ConvertToJe(WriteCommon.MathRound(secondTotal, 2).ToString()));
  tables.Add(table);
  return tables;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static List<TableContext> WriteZlje_HB(ReportData gc, string args1, string args2)
{
  var tables = new List<TableContext>();
  TableContext table = new TableContext();
  table.SetRowMaps(new List<Dictionary<string, string>>());
  Dictionary<string, string> row = new Dictionary<string, string>();
  var total = default(Decimal);
  foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(item => PredicateCache.Instance.IsDataType9Third(item)))
  {
    row = new Dictionary<string, string>();
    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData.Dw);
    row.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
    total += qingBiaoData.Hj;
    table.GetRowMaps().Add(row);
  }
  table.SetRowMap(new Dictionary<string, string>());
  table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
  tables.Add(table);
  return tables;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static List<TableContext> WriteClzg_HB(ReportData gc, string args1, string args2)
{
  var tables = new List<TableContext>();
  TableContext table = new TableContext();
  table.SetRowMaps(new List<Dictionary<string, string>>());
  Dictionary<string, string> row = new Dictionary<string, string>();
  var total = default(Decimal);
  foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(item => PredicateCache.Instance.IsDataType10Second(item)))
  {
    row = new Dictionary<string, string>();
    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
    // The name cell joins Mc and a DicData value with a separator into a single column.
    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc + NativeCryptoHelper.DecryptPayloadText(15864) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
    row.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingBiaoData.Dw);
    row.Add(NativeCryptoHelper.DecryptPayloadText(21856), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(26340)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21868), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(26352)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21880), WriteCommon.ConvertToJe(qingBiaoData.Dj.ToString()));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21892), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21904), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22232)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21916), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(26364)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21928), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(26376)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(21940), WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(26388)]));
    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
    total += qingBiaoData.Hj;
    table.GetRowMaps().Add(row);
  }
  table.SetRowMap(new Dictionary<string, string>());
  table.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()));
  tables.Add(table);
  return tables;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static List<TableContext> BuildSimpleExtendedRows(ReportData gc, string args1, string args2)
{
  var tables = new List<TableContext>();
  TableContext table = new TableContext();
  table.SetRowMaps(new List<Dictionary<string, string>>());
  Dictionary<string, string> row = new Dictionary<string, string>();
  var total = default(Decimal);
  foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(item => PredicateCache.Instance.IsDataType11Fourth(item)))
  {
    row = new Dictionary<string, string>();
    row.Add(NativeCryptoHelper.DecryptPayloadText(11678), qingBiaoData.Xh);
    row.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingBiaoData.Mc);
    row.Add(NativeCryptoHelper.DecryptPayloadText(21952), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
    row.Add(NativeCryptoHelper.DecryptPayloadText(21976), WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()));
    // This column is deliberately left blank for every row and is not totalled.
    row.Add(NativeCryptoHelper.DecryptPayloadText(21826), "");
    row.Add(NativeCryptoHelper.DecryptPayloadText(21988), "");
    row.Add(NativeCryptoHelper.DecryptPayloadText(18730), qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18730)]);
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
