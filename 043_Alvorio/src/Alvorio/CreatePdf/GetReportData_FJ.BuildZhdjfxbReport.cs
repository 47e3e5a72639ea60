/*
 * Turns a project's item list into report table data: one TableContext gets a header entry with
 * the project name and one row dictionary per item in gc.ListFbfx, in list order. Every row
 * carries the same thirteen column keys, and money values pass through WriteCommon.ConvertToJe
 * before they are stored as strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
  partial class GetReportData_FJ
  {

    /// <summary>
    /// The runtime is told never to inline this method, and it always returns a list holding
    /// exactly one table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<TableContext> BuildZhdjfxbReport(Dwgc gc, string args1, string args2)
    {
      List<TableContext> reportDataGroupList = new List<TableContext>();
      TableContext jm = new TableContext();
      jm.SetRowMaps(new List<Dictionary<string, string>>());
      // The header map is separate from the row list; here it holds only the project name, with
      // its label already prefixed.
      jm.SetRowMap(new Dictionary<string, string>());   //上传值字典
      jm.GetRowMap().Add("工程名称", "工程名称:" + gc.Mc);

      Dictionary<string, string> dicRow = new Dictionary<string, string>();
      // The name list starts empty and nothing in this method adds to it.
      jm.SetNameList(new List<string>());  //需要上传的参数名列表---用于存储于word对应的参数，上传值字典里的可以更多

      foreach (QingBiaoData iQb in gc.ListFbfx)
      {
        if (iQb.DataType == EnumDataType.Message)
        {
          // Message items become caption rows that fill only the name and the total, leaving the
          // other keys as empty strings so every row keeps the same shape.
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
          dicRow.Add("建筑安装工程费", iQb.Xmtz);
          dicRow.Add("设备购置费", iQb.Dw);
          dicRow.Add("工程建设其他费用", WriteCommon.ConvertToJe(iQb.Sl.ToString()));
          dicRow.Add("其中:", WriteCommon.ConvertToJe(iQb.Dj.ToString()));
          dicRow.Add("人工费", WriteCommon.ConvertToJe(iQb.Rgf.ToString()));
          dicRow.Add("材料费", WriteCommon.ConvertToJe(iQb.Clf.ToString()));
          dicRow.Add("机械费", WriteCommon.ConvertToJe(iQb.Jxf.ToString()));
          dicRow.Add("其他费用", WriteCommon.ConvertToJe(iQb.Zcf.ToString()));
          // This is derived as Dj minus Rgf, Clf, Jxf and Sj; for example, 100 − 30 − 40 − 10 − 5
          // gives 15.
          dicRow.Add("增值税", WriteCommon.ConvertToJe(((iQb.Dj - iQb.Rgf - iQb.Clf - iQb.Jxf - iQb.Sj)).ToString()));
          dicRow.Add("发包", WriteCommon.ConvertToJe(iQb.Sj.ToString()));
          dicRow.Add("工程费用合计", WriteCommon.ConvertToJe(iQb.Hj.ToString()));
          jm.GetRowMaps().Add(dicRow);
        }

      }

      // An empty ListFbfx still yields the one table, with its header and no rows.
      reportDataGroupList.Add(jm);
      return reportDataGroupList;
    }

  }
}
