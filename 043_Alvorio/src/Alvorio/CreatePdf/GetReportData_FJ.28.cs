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
		public static List<TableContext> WriteCljg_CQ322(ReportData gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();

            decimal dProject_CbjSum = 0;//项目成本价合计
			int iCount = 1;
			foreach (QingBiaoData oItem in gc.ListRcjhzMx)
			{
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc);//名称

				// The DicData lookups use an indexer, so an item missing any of these keys throws
				// instead of leaving the cell blank.
				Dic.Add("qdxmtzlxmc", oItem.DicData["qdxmtzlxmc"]);
				Dic.Add("Grid1.dw", oItem.Dw);
				Dic.Add("Grid1.sl", WriteCommon.ConvertToJe(oItem.Sl.ToString()));//数量
				Dic.Add("Grid1.dj", WriteCommon.ConvertToJe(oItem.Dj.ToString()));//价格
                // Each row amount is quantity times price rounded to 2 places, e.g. 3 × 1.235 =
                // 3.705 shows as about 3.71 depending on MathRound's midpoint rule.
                Dic.Add("Grid1.tzzgzje", WriteCommon.ConvertToJe(WriteCommon.MathRound((oItem.Sl * oItem.Dj),2).ToString()));//工作量金额
				Dic.Add("fxksmc", oItem.DicData["fxksmc"]);
				Dic.Add("dwjhbh", oItem.DicData["dwjhbh"]);//单位工程计划编号
				writePdf.GetRowMaps().Add(Dic);

                // The total adds the unrounded products and rounds once at the end, so it can
                // differ from the sum of the rounded row amounts, e.g. 0.005 + 0.005 prints as two
                // 0.01 rows yet totals 0.01.
                dProject_CbjSum += oItem.Sl * oItem.Dj;
			}
			// The single row map carries the page-level fields: the grand total and the preparer
			// line built from the project name.
			writePdf.SetRowMap(new Dictionary<string, string>());
			writePdf.GetRowMap().Add("Grid1.tzzgzje", WriteCommon.ConvertToJe(WriteCommon.MathRound(dProject_CbjSum, 2).ToString()));
			writePdf.GetRowMap().Add("ban", "编制：" + gc.Mc);
			listWritePdf.Add(writePdf);
			return listWritePdf;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteFbrCl_CQ322(ReportData gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();
			int iCount = 1;
			// Only items with OutLines 1 are listed, and numbering counts just those, so it stays
			// 1, 2, 3 without gaps.
			foreach (QingBiaoData oItem in gc.ListRcjhzMx.Where(t=>t.OutLines==1))
			{
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc + ""+ oItem.DicData["qdxmtzlxmc"]);
				Dic.Add("Grid1.dw", oItem.Dw);
				Dic.Add("Grid1.sl", WriteCommon.ConvertToJe(oItem.Sl.ToString()));//数量
				Dic.Add("Grid1.dj", WriteCommon.ConvertToJe(oItem.Dj.ToString()));//价格
				// Amount and remark are left empty on every row and no total is given.
				Dic.Add("Grid1.tzzgzje", "");
				Dic.Add("Grid1.bz", "");
				Dic.Add("bgzl", oItem.DicData["bgzl"]);
				writePdf.GetRowMaps().Add(Dic);
			}
			writePdf.SetRowMap(new Dictionary<string, string>());
			writePdf.GetRowMap().Add("ban", "编制：" + gc.Mc);

			listWritePdf.Add(writePdf);
			return listWritePdf;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteClzs_CQ322(ReportData gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();
			int iCount = 1;
            decimal rate = 0;
			foreach (QingBiaoData oItem in gc.ListQtxmEx.Where(t=>t.OutLines==2))
			{
				// Every RateOfClec must parse as a decimal, or Convert.ToDecimal throws and no
				// report is built; the sum feeds the manual row's remainder.
				rate += Convert.ToDecimal(oItem.DicData["RateOfClec"]);
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc + ""+ oItem.DicData["qdxmtzlxmc"]);
				Dic.Add("RateOfClec", WriteCommon.ConvertToJe(oItem.DicData["RateOfClec"]));
				Dic.Add("RLCost", WriteCommon.ConvertToJe(oItem.DicData["RLCost"]));
				Dic.Add("ClCost", WriteCommon.ConvertToJe(oItem.DicData["ClCost"]));
				Dic.Add("bgzl", oItem.DicData["bgzl"]);
				writePdf.GetRowMaps().Add(Dic);
			}

			Dic = new Dictionary<string, string>();
			Dic.Add("Grid1.bh", "");
			Dic.Add("Grid1.mc", "措施项目费手动输入");
			// The manual row's share is whatever the listed rows leave of 1, e.g. rates 0.3 and
			// 0.45 leave 0.25; if the listed rates add past 1 the value goes negative.
			Dic.Add("RateOfClec", WriteCommon.ConvertToJe((decimal.One - rate).ToString()));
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> BuildFilteredQtxmReport(ReportData gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();
			int iCount = 1;
			// Only OutLines 2 items are listed, matching the other measure fee report.
			foreach (QingBiaoData oItem in gc.ListQtxmEx.Where(t => t.OutLines == 2))
			{
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc + "" + oItem.DicData["qdxmtzlxmc"]);
				Dic.Add("RateOfClec", WriteCommon.ConvertToJe(oItem.DicData["RateOfClec"]));
				Dic.Add("RLCost", WriteCommon.ConvertToJe(oItem.DicData["RLCost"]));
				Dic.Add("ClCost", WriteCommon.ConvertToJe(oItem.DicData["ClCost"]));
				Dic.Add("bgzl", oItem.DicData["bgzl"]);
				writePdf.GetRowMaps().Add(Dic);
			}

			// Same manual-entry row as the other measure fee report, but its rate is left blank
			// for filling in rather than derived from the listed rates.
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteClce_CQ322(ReportData gc, string args1, string args2)
		{
			List<TableContext> listWritePdf = new List<TableContext>();
			TableContext writePdf = new TableContext();
			writePdf.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> Dic = new Dictionary<string, string>();
			int iCount = 1;
			// Measure cost rows come from OutLines 3 items of the same list the fee reports use
			// for OutLines 2.
			foreach (QingBiaoData oItem in gc.ListQtxmEx.Where(t => t.OutLines == 3))
			{
				Dic = new Dictionary<string, string>();
				Dic.Add("Grid1.bh", (iCount++).ToString());//编码
				Dic.Add("Grid1.mc", oItem.Mc + "" + oItem.DicData["qdxmtzlxmc"]);
                Dic.Add("Grid1.dw", oItem.Dw);
				Dic.Add("Grid1.sl", WriteCommon.ConvertToJe(oItem.Sl.ToString()));//数量
                Dic.Add("rgfdwjg", WriteCommon.ConvertToJe(oItem.DicData["rgfdwjg"]));
                Dic.Add("clfdwjg", WriteCommon.ConvertToJe(oItem.DicData["clfdwjg"]));
                Dic.Add("jxfdwjg", WriteCommon.ConvertToJe(oItem.DicData["jxfdwjg"]));
                Dic.Add("sbzlyaq", WriteCommon.ConvertToJe(oItem.DicData["sbzlyaq"]));
				Dic.Add("bgzl", oItem.DicData["bgzl"]);
				writePdf.GetRowMaps().Add(Dic);
			}
			writePdf.SetRowMap(new Dictionary<string, string>());
			writePdf.GetRowMap().Add("ban", "编制：" + gc.Mc);

			listWritePdf.Add(writePdf);
			return listWritePdf;
		}

		#endregion
	}
}
