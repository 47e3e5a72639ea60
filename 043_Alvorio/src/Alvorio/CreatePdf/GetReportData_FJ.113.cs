/*
 * Builds one summary table from a ReportData: a header map holding the project code, the project
 * name and two grand totals, plus an ordered list of row dictionaries keyed by TitleNode
 * constants. Amounts come from five lists on the ReportData (ListDwhz, ListFbfx, ListCsxm,
 * ListQtxmEx, ListGfsj). They are summed as decimals and written as strings through
 * WriteCommon.ConvertToJe. Rows appear in the order of the Add calls below. The header totals are
 * added last, once every sum is known.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 单位汇总
        /// </summary>
        public TableContext WriteDwhz_DfSh(ReportData gc, string args1, string args2)
        {
            TableContext reportDataAll = new TableContext();

            // The row list collects each table row in order; the single row map is the header,
            // which receives the totals at the end.
            reportDataAll.SetRowMaps(new List<Dictionary<string, string>>());
            reportDataAll.SetRowMap(new Dictionary<string, string>());
            // The name comes from xmParent.Xmxx.DicData by key, so the indexer throws if that
            // project entry lacks the ProjectName key.
            reportDataAll.GetRowMap().Add(TitleNode.ProjectCode, TitleNode.SaveProjectCode + gc.Mc);
            reportDataAll.GetRowMap().Add(TitleNode.ProjectName, TitleNode.SaveProjectName + gc.xmParent.Xmxx.DicData[TitleNode.ProjectName]);
            Dictionary<string, string> rowData = new Dictionary<string, string>();


            // The name list starts empty and nothing in this method adds to it.
            reportDataAll.SetNameList(new List<string>());

            // Every accumulator starts at zero, so an empty source list yields a zero amount
            // rather than a missing row.
            decimal hj = 0;
            decimal hj1 = 0; 
            decimal zgjhj = 0;
            decimal zgjhj1 = 0;
            decimal zgjhj2 = 0;
            decimal zgj = 0;
            decimal dfje_Hj = 0;
            decimal dfje_zgj = 0;
            decimal qtje = 0;
            decimal gfje = 0;

            decimal dfje_gf1 = 0;
            decimal dfje_gfhj = 0;
            decimal dfje_gfhj1 = 0;

          // Assignment, not addition: if several items carry the same marker Bh, the last one
          // wins, and a list with no marker leaves the value at 0.
          foreach (QingBiaoData dfqd in gc.ListDwhz)
          {
              if (dfqd.Bh == TitleNode.HJ_RippingHouse)
              {
                  hj = dfqd.Hj; 
              }
              else if (dfqd.Bh == TitleNode.HJ_BreakHouse)
              {
                  hj1 = dfqd.Hj;
              }
          }

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, "一");
          rowData.Add(TitleNode.ProjectCode, "征地补偿及搬迁安置");
          // The first row puts hj in the Je column and hj1 in the ZGJ column; both are also reused
          // in the grand totals.
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(hj.ToString()));
          rowData.Add(TitleNode.ZGJ, WriteCommon.ConvertToJe(hj1.ToString()));
          reportDataAll.GetRowMaps().Add(rowData);

          // The counter advances only for FBFX items, so three FBFX entries among five list items
          // are numbered 1, 2 and 3 with no gaps.
          int bh = 1;

          foreach (QingBiaoData qd in gc.ListFbfx)
          {
              if (qd.DataType == EnumDataType.FBFX)
              {
                  rowData = new Dictionary<string, string>();
                  // The counter is post-incremented, so the first row uses 1 and leaves bh at 2.
                  rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (bh++).ToString());
                  rowData.Add(TitleNode.ProjectCode, qd.Mc);
                  decimal je = 0;
                  decimal zgj_hj = 0;
                  // Je is parsed from each child's dictionary string, while ZGJ comes from the
                  // numeric Zgj property; an item with no children gets a zero row.
                  foreach (QingBiaoData node in qd.Children)
                  {
                      je += WriteCommon.ConvertToDecimal(node.DicData[TitleNode.Je]);
                      zgj_hj += node.Zgj;
                  }
                  rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(je.ToString()));
                  rowData.Add(TitleNode.ZGJ, WriteCommon.ConvertToJe(zgj_hj.ToString()));
                  reportDataAll.GetRowMaps().Add(rowData);
              }
          }

          // The filter drops items with empty DicData, but every remaining item must still contain
          // both the Je and ZGJ keys or the indexer throws KeyNotFoundException. dfje_Hj and
          // dfje_gf1 receive the same amounts.
          foreach (QingBiaoData ls in gc.ListCsxm.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  dfje_Hj += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
                  dfje_gf1 += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
                  dfje_zgj += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.ZGJ]);
              }
          }

          foreach (QingBiaoData ls in gc.ListCsxm.Where(p => p.DicData.Count != 0))
          {
              // Only items whose JEType equals ZhanKai count here, and the JEType key must exist
              // on every non-empty item.
              if (ls.DicData.Count != 0 && ls.DicData[TitleNode.JEType] == ConvertJeType.ZhanKai)
              {
                  dfje_gfhj += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }

          //其他项目 
          foreach (QingBiaoData ls in gc.ListQtxmEx.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  qtje += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }
          // This sum takes every non-empty ListCsxm item, whatever its JEType. Row 三 adds it to
          // the ZhanKai-only sum: ZhanKai items worth 30 and all items worth 80 give 110.
          foreach (QingBiaoData ls in gc.ListCsxm.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  dfje_gfhj1 += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }
          // zgj, zgjhj, zgjhj1 and zgjhj2 each sum Je over the same filtered ListQtxmEx items, and
          // each one feeds its own row below.
          foreach (QingBiaoData ls in gc.ListQtxmEx.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  zgj += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }

          foreach (QingBiaoData ls in gc.ListQtxmEx.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  zgjhj += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }
          foreach (QingBiaoData ls in gc.ListQtxmEx.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  zgjhj1 += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }
          foreach (QingBiaoData ls in gc.ListQtxmEx.Where(p => p.DicData.Count != 0))
          {
              if (ls.DicData.Count != 0)
              {
                  zgjhj2 += WriteCommon.ConvertToDecimal(ls.DicData[TitleNode.Je]);
              }
          }

          // ListGfsj has no empty-dictionary filter, so every item in it must carry a Je entry.
          foreach (QingBiaoData qd in gc.ListGfsj)
          {
              gfje += WriteCommon.ConvertToDecimal(qd.DicData[TitleNode.Je]);
          }

          // Grand totals: with dfje_Hj 100, qtje 20, gfje 5 and hj 300, je1 is 425. zgj2 pairs
          // dfje_zgj with the ZGJ figure of the first row, hj1.
          decimal je1 = dfje_Hj + qtje + gfje + hj;
          decimal zgj2 = dfje_zgj + hj1;

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, "二");
          rowData.Add(TitleNode.ProjectCode, "其他项目费");
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(dfje_Hj.ToString()));
          // From here on the rows leave ZGJ as an empty string; only the first row and the FBFX
          // rows fill that column.
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, "三");
          rowData.Add(TitleNode.ProjectCode, "法律规费");
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe((dfje_gfhj + dfje_gfhj1).ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);


          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, LgNum.Num4);
          rowData.Add(TitleNode.ProjectCode, Mc4.W);
          // This row shows only the ZhanKai part of the row 三 amount.
          rowData.Add(TitleNode.Je,WriteCommon.ConvertToJe(dfje_gfhj.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24680));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(24292));
          // This row shows the other part of row 三, the sum over all non-empty ListCsxm items.
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(dfje_gfhj1.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(18806));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(24694));
          // dfje_gf1 is built in the same loop as dfje_Hj, so this row repeats the amount shown in
          // row 二.
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(dfje_gf1.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(18910));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(24722));
          // qtje is the ListQtxmEx sum, which also enters je1.
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(qtje.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24050));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(21522));
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(zgj.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24070));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(24736));
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(zgjhj.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24090));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(21544));
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(zgjhj1.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(24110));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(21554));
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(zgjhj2.ToString()));
          rowData.Add(TitleNode.ZGJ, "");	
          reportDataAll.GetRowMaps().Add(rowData);

          rowData = new Dictionary<string, string>();
          // gfje is the ListGfsj sum and forms the last row, so it is the only ListGfsj figure in
          // the list.
          rowData.Add(TitleNode.Num, Resources.NativeCryptoHelper.DecryptPayloadText(14230));
          rowData.Add(TitleNode.ProjectCode, Resources.NativeCryptoHelper.DecryptPayloadText(26130));
          rowData.Add(TitleNode.Je, WriteCommon.ConvertToJe(gfje.ToString()));
          rowData.Add(TitleNode.ZGJ, "");
          reportDataAll.GetRowMaps().Add(rowData);

          // Both totals pass through WriteCommon.MathRound with 2 before formatting.
          // Dictionary.Add throws if a key is already present, so the header must not already hold
          // Je or ZGJ when this runs.
          reportDataAll.GetRowMap().Add(TitleNode.Je, WriteCommon.ConvertToJe(WriteCommon.MathRound(je1, 2).ToString()));
          reportDataAll.GetRowMap().Add(TitleNode.ZGJ, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj2, 2).ToString()));

          return reportDataAll;
        }
    }
}
