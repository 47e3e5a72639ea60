using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
  /// <summary>
  /// Fills report tables: a fee summary grouped by 子类别 and a comprehensive cost analysis, each
  /// returned as a single-table list.
  /// </summary>
  class GetReportData_FJ
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<TableContext> WriteCsf_SX(ReportData gc, string args1, string args2)
    {
      List<TableContext> reportDataGroupList = new List<TableContext>();
      TableContext jm = new TableContext();
      jm.SetRowMaps(new List<Dictionary<string, string>>());
      jm.SetRowMap(new Dictionary<string, string>());   //上传值字典
      jm.GetRowMap().Add("工程名称", "工程名称:" + gc.Mc);

      Dictionary<string, string> dicRow = new Dictionary<string, string>();
      // The name list stays empty here; values are passed through the row map and row maps only.
      jm.SetNameList(new List<string>());  //需要上传的参数名列表---用于存储于word对应的参数，上传值字典里的可以更多
      decimal jsHj = 0.0m;
      decimal jsHjTotal = 0.0m;
      decimal zjHjTotal = 0.0m;

      // Only items whose Xh is "费用" feed the travel heading; with none, the heading shows a zero
      // amount.
      foreach (QingBiaoData iQb in Enumerable.Where(gc.ListCsxm, s => s.Xh == "费用"))
      {
        jsHjTotal = jsHjTotal + iQb.Hj;
      }

      dicRow = new Dictionary<string, string>();
      dicRow.Add("序    号", "");
      dicRow.Add("工程名称", "差旅费");
      dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(jsHjTotal.ToString()));
      dicRow.Add("备    注", "");
      jm.GetRowMaps().Add(dicRow);

      // Items lacking the "子类别" key are skipped, so the indexer is never reached for them.
      foreach (QingBiaoData iQb in Enumerable.Where(gc.ListCsxm, s => s.DicData.ContainsKey("子类别") && s.DicData["子类别"] == "返京"))
      {
        // Message rows are shown but not added to jsHj, which keeps heading or group amounts from
        // being counted twice.
        if (iQb.DataType == EnumDataType.Message)
        {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", iQb.Xh);
          dicRow.Add("工程名称", iQb.Mc);
          dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          dicRow.Add("备    注", "");
          jm.GetRowMaps().Add(dicRow);
        }
        else
        {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", iQb.Xh);
          dicRow.Add("工程名称", iQb.Mc);
          dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          dicRow.Add("备    注", "");
          jm.GetRowMaps().Add(dicRow);
          jsHj = jsHj + iQb.Hj;
        }

      }

      // The 外地 items are walked twice: first to total the agency freight heading, then to list
      // them, so the heading row comes before its line items.
      foreach (QingBiaoData iQb in Enumerable.Where(gc.ListCsxm, s => s.DicData.ContainsKey("子类别") && s.DicData["子类别"] == "外地"))
      {
        zjHjTotal = zjHjTotal + iQb.Hj;

      }

      dicRow = new Dictionary<string, string>();
      dicRow.Add("序    号", "");
      dicRow.Add("工程名称", "中介运费");
      dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(zjHjTotal.ToString()));
      dicRow.Add("备    注", "");
      jm.GetRowMaps().Add(dicRow);

      foreach (QingBiaoData iQb in Enumerable.Where(gc.ListCsxm, s => s.DicData.ContainsKey("子类别") && s.DicData["子类别"] == "外地"))
      {
        if (iQb.DataType == EnumDataType.Message)
        {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", iQb.Xh);
          dicRow.Add("工程名称", iQb.Mc);
          dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          dicRow.Add("备    注", "");
          jm.GetRowMaps().Add(dicRow);
        }
        else
        {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", iQb.Xh);
          dicRow.Add("工程名称", iQb.Mc);
          dicRow.Add("金    额（元）", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          // Non-Message 外地 rows must carry a "备    注" entry in DicData, otherwise the indexer
          // throws KeyNotFoundException; Message rows and 返京 rows leave the remark empty.
          dicRow.Add("备    注", iQb.DicData["备    注"]);
          jm.GetRowMaps().Add(dicRow);
          jsHj = jsHj + iQb.Hj;
        }

      }
      // The page total jsHj adds only non-Message items of the 返京 and 外地 groups; the "费用" items
      // summed into the travel heading are not part of it. It is rounded to two places before
      // formatting.
      jm.GetRowMap().Add("金    额（元）", WriteCommon.ConvertToJe(WriteCommon.MathRound(jsHj, 2).ToString()));
      reportDataGroupList.Add(jm);
      return reportDataGroupList;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<TableContext> BuildZhdjfxbReport(ReportData gc, string args1, string args2)
    {
      List<TableContext> reportDataGroupList = new List<TableContext>();
      TableContext jm = new TableContext();
      jm.SetRowMaps(new List<Dictionary<string, string>>());
      jm.SetRowMap(new Dictionary<string, string>());   //上传值字典
      jm.GetRowMap().Add("工程名称", "工程名称:" + gc.Mc);

      Dictionary<string, string> dicRow = new Dictionary<string, string>();
      jm.SetNameList(new List<string>());  //需要上传的参数名列表---用于存储于word对应的参数，上传值字典里的可以更多

      foreach (QingBiaoData iQb in gc.ListFbfx)
      {
        // Message rows show only the name and total, leaving every cost column blank.
        if (iQb.DataType == EnumDataType.Message)
        {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", "");
          dicRow.Add("工程名称", iQb.Mc);
          dicRow.Add("建筑安装工程费", "");
          dicRow.Add("设备购置费", "");
          dicRow.Add("工程建设其他费用", "");
          dicRow.Add("其中:", "");
          dicRow.Add("人工费", "");
          dicRow.Add("材料费", "");
          dicRow.Add("机械费", "");
          dicRow.Add("其他费用", "");
          dicRow.Add("增值税", "");
          dicRow.Add("发包", "");
          dicRow.Add("工程费用合计", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          jm.GetRowMaps().Add(dicRow);

        }
        else {
          dicRow = new Dictionary<string, string>();
          dicRow.Add("序    号", iQb.Xh);
          dicRow.Add("工程名称", iQb.Mc);
          // Xmtz and Dw are written as they stand, without amount formatting.
          dicRow.Add("建筑安装工程费", iQb.Xmtz);
          dicRow.Add("设备购置费", iQb.Dw);
          dicRow.Add("工程建设其他费用", WriteCommon.ConvertToJe(iQb.Sl.ToString()));
          dicRow.Add("其中:", WriteCommon.ConvertToJe(iQb.Dj.ToString()));
          dicRow.Add("人工费", WriteCommon.ConvertToJe(iQb.Rgf.ToString()));
          dicRow.Add("材料费", WriteCommon.ConvertToJe(iQb.Clf.ToString()));
          dicRow.Add("机械费", WriteCommon.ConvertToJe(iQb.Jxf.ToString()));
          dicRow.Add("其他费用", WriteCommon.ConvertToJe(iQb.Zcf.ToString()));
          // The 增值税 column is the remainder of Dj after labour, material, machinery and Sj; e.g.
          // Dj 1000, Rgf 300, Clf 400, Jxf 100, Sj 50 gives 150, and it goes negative if the parts
          // exceed Dj.
          dicRow.Add("增值税", WriteCommon.ConvertToJe(((iQb.Dj - iQb.Rgf - iQb.Clf - iQb.Jxf - iQb.Sj)).ToString()));
          dicRow.Add("发包", WriteCommon.ConvertToJe(iQb.Sj.ToString()));
          dicRow.Add("工程费用合计", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          jm.GetRowMaps().Add(dicRow);
        }

      }

      reportDataGroupList.Add(jm);
      return reportDataGroupList;
    }

  }
}
