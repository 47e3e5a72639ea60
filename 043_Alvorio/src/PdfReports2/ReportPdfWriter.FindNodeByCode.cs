/*
 * Builds PDF table cells from a tree of QingBiaoData nodes. FindNodeByCode finds a node by its Mc,
 * and FillPdfTable writes, for each requested name, the matching direct child's DicData value
 * under key cl as a cell in the given table. Which group a name falls in decides the fourth number
 * passed to AddTableCell.
 */
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Searches depth-first, checking each parent before its children, and returns the first
		/// node whose Mc equals o, or null if none matches.
		/// </summary>
		public static DataBaseInterFace.Model.QingBiaoData FindNodeByCode(DataBaseInterFace.Model.QingBiaoData m,string o)
		{
			if(m.Mc==o)
			{
				return m;
			}
			foreach (DataBaseInterFace.Model.QingBiaoData child in m.Children)
			{
				DataBaseInterFace.Model.QingBiaoData result = FindNodeByCode(child,o);
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
		public static void FillPdfTable(string[] m,string o,string p,string s,string u,string x,string y,string @as,string by,string cb,string ch,string cj,string ck,string cl,DataBaseInterFace.Model.QingBiaoData cm,PdfWriting.PdfReportWriter cn,iTextSharp.text.pdf.PdfPTable co,iTextSharp.text.Font cp)
		{
			foreach (var item in m)
			{
				NameMatchFilter cs = new NameMatchFilter { TargetName = item };
				foreach (var child in cm.Children)
				{
					// A name found in several groups takes the first one, because continue skips
					// the later checks. For example, if o equals by, that child gets 2, not 3.
					if (cs.TargetName==o || cs.TargetName==p || cs.TargetName==s || cs.TargetName == u || cs.TargetName == x || cs.TargetName == y || cs.TargetName == @as)
					{
						if (child.Mc == cs.TargetName)
						{
							cn.AddTableCell(co, WriteCommon.ConvertToJe(child.DicData.ContainsKey(cl) ? child.DicData[cl] : ""), 1, 2, 1, 5, cp, null);
							continue;
						}
					}
					if (cs.TargetName == by || cs.TargetName == cb || cs.TargetName == ch)
					{
						if (child.Mc == cs.TargetName)
						{
							cn.AddTableCell(co, WriteCommon.ConvertToJe(child.DicData.ContainsKey(cl) ? child.DicData[cl] : ""),1, 3, 1, 5, cp, null);
							continue;
						}
					}
					if (cs.TargetName == cj || cs.TargetName == ck)
					{
						if (child.Mc == cs.TargetName)
						{
							cn.AddTableCell(co, WriteCommon.ConvertToJe(child.DicData.ContainsKey(cl) ? child.DicData[cl] : ""),1, 4, 1, 5, cp, null);
							continue;
						}
					}
					// Names in no group get 1. A name matched by several children adds one cell
					// for each of them.
					if (child.Mc == cs.TargetName)
					{
						cn.AddTableCell(co, WriteCommon.ConvertToJe(child.DicData.ContainsKey(cl) ? child.DicData[cl] : ""), 1, 1, 1, 5, cp, null);
					}
				}
				// Adds one blank cell when no child passes MatchesName for this line.
				if(!cm.Children.Any(cs.MatchesName))
				{
					cn.AddTableCell(co, "", 1, 1, 1, 5, cp, null);
				}
			}
		}
	}
}
