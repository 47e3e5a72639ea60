/*
 * Builds one report table from the project's other-item list, with one numbered row per item whose
 * OutLines is 2 and then a fixed manual-entry row. A separate map holds the compiler line and a
 * blank total, and the method returns a list holding just that table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ReportModels2;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
	partial class GetReportData_FJ
	{
		#region 福建报表内存表

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> BuildFilteredQtxmReport(Dwgc gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();
			int iCount = 1;
			// Numbering counts only matching items, so three matches give rows 1, 2 and 3.
			foreach (QingBiaoData oItem in gc.ListQtxmEx.Where(t => t.OutLines == 2))
			{
				// A fresh dictionary per row keeps rows from sharing one instance.
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc + "" + oItem.DicData["qdxmtzlxmc"]);
				Dic.Add("RateOfClec", WriteCommon.ConvertToJe(oItem.DicData["RateOfClec"]));
				Dic.Add("RLCost", WriteCommon.ConvertToJe(oItem.DicData["RLCost"]));
				Dic.Add("ClCost", WriteCommon.ConvertToJe(oItem.DicData["ClCost"]));
				Dic.Add("bgzl", oItem.DicData["bgzl"]);
				writePdf.GetRowMaps().Add(Dic);
			}

			// This row is appended even when no item matches, with blanks in every column except
			// the name.
			Dic = new Dictionary<string, string>();
			Dic.Add("Grid1.bh", "");
			Dic.Add("Grid1.mc", "措施项目费手动输入");
			Dic.Add("RateOfClec", "");
			Dic.Add("RLCost", "");
			Dic.Add("ClCost", "");
			Dic.Add("bgzl", "");
			writePdf.GetRowMaps().Add(Dic);

			writePdf.SetRowMap(new Dictionary<string, string>());
			writePdf.GetRowMap().Add("ban", "编制：" + gc.Mc);
			writePdf.GetRowMap().Add("Grid1.tzzgzje", string.Empty);

			listWritePdf.Add(writePdf);
			return listWritePdf;
		}

		#endregion
	}
}
