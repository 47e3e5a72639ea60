/*
 * Builds a one-element list holding a TableContext that is filled with five fixed label rows plus
 * a single header map carrying the name from gc.Mc. Both value columns, TZGSYS and Zjgcf, stay
 * empty throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	internal partial class GetReportData_FJ
	{

		/// <summary>
		/// Of the three parameters only gc is read, so a null gc throws NullReferenceException at
		/// the header line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> BuildEmptySummaryRows(DataBaseInterFace.Model.Dwgc gc, string args1, string args2)
		{
			List<TableContext> list = new List<TableContext>();
			TableContext item = new TableContext();
			item.SetRowMaps(new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>());
			// Each row gets a fresh dictionary, because adding one reused instance would make
			// every row the same object.
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// Fyxx and Gcfxm carry fixed labels, while TZGSYS and Zjgcf are empty strings because
			// no amounts are filled in here.
			dictionary.Add("Fyxx", "一、建筑安装工程费");
			dictionary.Add("Gcfxm", "（一）建筑工程");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "二、设备购置费");
			dictionary.Add("Gcfxm", "其中：");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "三、工器具及生产家具购置费");
			dictionary.Add("Gcfxm", "（一）工器具");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Fyxx", "无形资产费用");
			dictionary.Add("Gcfxm", "（一）土地使用权");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// The fifth row keeps its label in Fyxx and leaves Gcfxm empty.
			dictionary.Add("Fyxx", "（二）其他无形资产费用");
			dictionary.Add("Gcfxm", "");
			dictionary.Add("TZGSYS", "");
			dictionary.Add("Zjgcf", "");
			item.GetRowMaps().Add(dictionary);
			// The header map has no Gcfxm key, and a null Mc yields just the prefix.
			item.SetRowMap(new System.Collections.Generic.Dictionary<string, string>());
			item.GetRowMap().Add("Fyxx", "建设单位：" + gc.Mc);
			item.GetRowMap().Add("TZGSYS", "");
			item.GetRowMap().Add("Zjgcf", "");
			// The returned list always contains exactly one TableContext.
			list.Add(item);
			return list;
		}
	}
}
