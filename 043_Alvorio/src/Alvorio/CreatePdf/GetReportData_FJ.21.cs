/*
 * Builds the data for four report tables from one ReportData. Each method fills a TableContext
 * with a header map and one row map per matching item. The header holds the project name and the
 * parent project's 项目名称 entry. WriteQtxm_SH picks summary items from ListDwhz by fixed Bh codes,
 * while the other three each filter ListQtxmEx by one Bh value. Three methods also put a rounded
 * sum of Hj into the header under "Total", but WriteClzg_SH writes no header total. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
  #region 甲方咨询联系单                                                                 
  internal partial class GetReportData_FJ
  {
    /// <summary>
    /// Rows come out in ListDwhz order, not in the order of the branches below. Items whose Bh
    /// matches none of the six codes are skipped, and a repeated code gives a repeated row that is
    /// added to the sum again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableContext WriteQtxm_SH(ReportData gc, string args1, string args2)
    {
      TableContext rdat = new TableContext();

      rdat.SetRowMaps(new List<Dictionary<string, string>>());
      rdat.SetRowMap(new Dictionary<string, string>());
      rdat.GetRowMap().Add("Mc", "(项目名称)" + gc.Mc);
      rdat.GetRowMap().Add("项目名称", "(建设单位)" + gc.xmParent.Xmxx.DicData["项目名称"]);

      Dictionary<string, string> dt = new Dictionary<string, string>();
      rdat.SetNameList(new List<string>());

      // Running header total. C-0 and D-0 rows are shown but never added, so for A-A 100, C-0 50
      // and F-A 20 the header Total is 120.
      decimal D_Hj = 0;

      foreach (QingBiaoData dwhz in gc.ListDwhz)
      {
        //A-A
        if (dwhz.Bh == "A-A")
        {
          // A fresh dictionary per row keeps rows from sharing one map; reusing dt would make
          // every row point at the same map, and the second Add of "Xh" would throw.
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成1");
          // The row amount goes to ConvertToJe unrounded; only the header total passes through
          // MathRound.
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          D_Hj += dwhz.Hj;
          rdat.GetRowMaps().Add(dt);
          continue;
        }
        //B-A
        else if (dwhz.Bh == "B-A")
        {
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成2");
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          D_Hj += dwhz.Hj;
          rdat.GetRowMaps().Add(dt);
          continue;
        }
        //C-0
        else if (dwhz.Bh == "C-0")
        {
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成3");
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          rdat.GetRowMaps().Add(dt);
          continue;
        }
        //D-0
        else if (dwhz.Bh == "D-0")
        {
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成4");
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          rdat.GetRowMaps().Add(dt);
          continue;
        }
        //F-A
        else if (dwhz.Bh == "F-A")
        {
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成6");
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          D_Hj += dwhz.Hj;
          rdat.GetRowMaps().Add(dt);
          continue;
        }
        //G-A
        else if (dwhz.Bh == "G-A")
        {
          dt = new Dictionary<string, string>();
          dt.Add("Xh", "Text");
          dt.Add("Mc", "造价构成7");
          dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
          dt.Add("Bz", "");
          D_Hj += dwhz.Hj;
          rdat.GetRowMaps().Add(dt);
          continue;
        }
      }

      // The sum is rounded to two decimals before formatting. With no matching items the sum stays
      // 0 and a Total entry is still added.
      rdat.GetRowMap().Add("Total", WriteCommon.ConvertToJe(WriteCommon.MathRound(D_Hj, 2).ToString()));
      return rdat;
    }

    #endregion

    #region 造价变更                                                                 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableContext WriteZlje_SH(ReportData gc, string args1, string args2)
    {
      TableContext rdat = new TableContext();

      rdat.SetRowMaps(new List<Dictionary<string, string>>());
      rdat.SetRowMap(new Dictionary<string, string>());
      rdat.GetRowMap().Add("Mc", "(项目名称)" + gc.Mc);
      rdat.GetRowMap().Add("项目名称", "(建设单位)" + gc.xmParent.Xmxx.DicData["项目名称"]);

      Dictionary<string, string> dt = new Dictionary<string, string>();
      rdat.SetNameList(new List<string>());

      decimal D_Hj = 0;

      // The query is lazy and runs once, when the foreach enumerates it. Only items whose Bh
      // equals "qtxm_zhbh" exactly (ordinal, case-sensitive string equality) become rows.
      IEnumerable<QingBiaoData> bhType = from qtlb in gc.ListQtxmEx
                                         where qtlb.Bh == "qtxm_zhbh"
                                         select qtlb;
      foreach (QingBiaoData dwhz in bhType)
      {
        dt = new Dictionary<string, string>();
        dt.Add("Xh", dwhz.Xh);
        dt.Add("Mc", dwhz.Mc);
        dt.Add("Dw", dwhz.Dw);
        dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
        // Bz is read from DicData by key for every row, so each matching item must carry that
        // entry.
        dt.Add("Bz", dwhz.DicData["Bz"]);
        D_Hj += dwhz.Hj;
        rdat.GetRowMaps().Add(dt);
      }
      rdat.GetRowMap().Add("Total", WriteCommon.ConvertToJe(WriteCommon.MathRound(D_Hj, 2).ToString()));
      return rdat;

    }
    #endregion

    #region 造价变更和工程量计算书
    /// <summary>
    /// Builds one detail row per ListQtxmEx item whose Bh is "qtxmzjmztype". Each row carries Sl as
    /// Value1, Dj as Value and Hj as Total, and the header gets no Total.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableContext WriteClzg_SH(ReportData gc, string args1, string args2) {
      TableContext rdat = new TableContext();

      rdat.SetRowMaps(new List<Dictionary<string, string>>());
      rdat.SetRowMap(new Dictionary<string, string>());
      rdat.GetRowMap().Add("Mc", "(项目名称)" + gc.Mc);
      rdat.GetRowMap().Add("项目名称", "(建设单位)" + gc.xmParent.Xmxx.DicData["项目名称"]);

      Dictionary<string, string> dt = new Dictionary<string, string>();
      rdat.SetNameList(new List<string>());

      IEnumerable<QingBiaoData> bhType = from qtlb in gc.ListQtxmEx
                                         where qtlb.Bh == "qtxmzjmztype"
                                         select qtlb;
      foreach (QingBiaoData dwhz in bhType)
      {
        dt = new Dictionary<string, string>();
        dt.Add("Xh", dwhz.Xh);
        // Bh here always equals "qtxmzjmztype", since only those items pass the query.
        dt.Add("Bh", dwhz.Bh);
        dt.Add("Mc", dwhz.Mc);
        dt.Add("Type", dwhz.DicData["Type"]);
        dt.Add("Dw", dwhz.Dw);
        dt.Add("Value1", WriteCommon.ConvertToJe(dwhz.Sl.ToString()));
        dt.Add("Sgbw", dwhz.DicData["Sgbw"]);
        dt.Add("Bz", dwhz.DicData["Bz"]);
        dt.Add("Value", WriteCommon.ConvertToJe(dwhz.Dj.ToString()));
        dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
        rdat.GetRowMaps().Add(dt);
      }
      return rdat;
    }
    #endregion

    #region 造价变更和工程签证单
    /// <summary>
    /// Same shape as WriteZlje_SH but for items with Bh "qtxmqztype", and each row also carries
    /// Sgbw read from DicData.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableContext WriteZygczg_SH(ReportData gc, string args1, string args2)
    {
      TableContext rdat = new TableContext();

      rdat.SetRowMaps(new List<Dictionary<string, string>>());
      rdat.SetRowMap(new Dictionary<string, string>());
      rdat.GetRowMap().Add("Mc", "(项目名称)" + gc.Mc);
      rdat.GetRowMap().Add("项目名称", "(建设单位)" + gc.xmParent.Xmxx.DicData["项目名称"]);

      Dictionary<string, string> dt = new Dictionary<string, string>();

      decimal D_Hj = 0;
      IEnumerable<QingBiaoData> bhType = from qtlb in gc.ListQtxmEx
                                         where qtlb.Bh == "qtxmqztype"
                                         select qtlb;
      foreach (QingBiaoData dwhz in bhType)
      {
        dt = new Dictionary<string, string>();
        dt.Add("Xh", dwhz.Xh);
        dt.Add("Mc", dwhz.Mc);
        dt.Add("Sgbw", dwhz.DicData["Sgbw"]);
        dt.Add("Bz", dwhz.DicData["Bz"]);
        dt.Add("Total", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
        D_Hj += dwhz.Hj;
        rdat.GetRowMaps().Add(dt);
      }
      // The header Total is the sum of the unformatted Hj of every listed row; for rows of 10.005
      // and 2 the sum is 12.005, which MathRound then cuts to two places.
      rdat.GetRowMap().Add("Total", WriteCommon.ConvertToJe(WriteCommon.MathRound(D_Hj, 2).ToString()));
      return rdat;
    }
    #endregion
  }
}
