/*
 * Builds two PDF sections through the PDFGenerate helper, which wraps iTextSharp.
 * WriteDrawingSection reads the technical-bid scoring items and their sub-items from SQL. It lays
 * them out in an 11-column table whose header comes from CreateScoreTable. WriteXmlSection reads
 * summary rows from XML into a 5-column table from CreateSummaryTable, filled by AddSummaryRow. It
 * starts a fresh table on a new page whenever FitPage reports no room. Both methods call SetFont
 * before the cells it should style and attach their sections to the chapter held in g.chap.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;

using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Eco;

using DataAccess;
using PdfSectionReports;
using PdfTableReports;
using ResourceText = ResourceStrings.ResourceStrings;
namespace PdfSectionReports
{
    internal class PdfSectionWriter
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static PdfPTable CreateScoreTable(PDFGenerate o)
{
	o.SetFont(ResourceText.wVeFaLuSon(0), 10f, 1);
	// The widths are relative. The header fills all 11 columns: four single cells, a nested table
	// spanning six columns, and a final remark cell.
	float[] t = new float[11]{1f, 2f, 4f, 3.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 2f};
	PdfPTable table = o.CreatePDFTable(11, t);
	// Marks the first row as a header, so iTextSharp repeats it on each page the table spans.
	table.HeaderRows = 1;
	o.AddToCell2("序号");
	o.AddToCell2("技术标项目（共3项，每项30分，共90分）");
	o.AddToCell2("本项满分");
	o.AddToCell2("得分标准及说明");
	t = new float[6]{2f, 2f, 2f, 2f, 2f, 2f};
	PdfPTable t2 = o.CreatePDFTable(t);
	// The heading cell spans all six columns of the nested table. The six label cells that follow
	// make up its second row.
	t2.AddCell(o.CreateCell2("技术标得分汇总表", 1, 6));
	t2.AddCell(o.CreateCell2("投标人名称"));
	t2.AddCell(o.CreateCell2("D1"));
	t2.AddCell(o.CreateCell2("D2"));
	t2.AddCell(o.CreateCell2("D3"));
	t2.AddCell(o.CreateCell2("总分"));
	t2.AddCell(o.CreateCell2("注"));
	// The nested summary table sits in one cell spanning six columns, lining up with the six score
	// columns of the data rows.
	o.AddToCell2(t2, 1, 6);
	o.AddToCell2("备注");
	return table;
}

		private static string QuoteSql(string value)
		{
			// Doubling each single quote lets the value sit inside a single-quoted SQL literal. A
			// null value concatenates as an empty string.
			return value == null ? null : value.Replace("'", "''");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteDrawingSection(PDFGenerate o, ElvaLio.GlobalCache g)
{
	int index = 1;
	Section theSection = o.CreateSection("投标人得分汇总表", 1, g.chap);
	o.SetFont(ResourceText.wVeFaLuSon(8660), 16f, 1);
	o.AddInSection(o.CreateParagraph(1, "投标人得分汇总表"), theSection);
	o.SetFont(ResourceText.wVeFaLuSon(8660), 12f, 1);
	Phrase p = o.CreatePhrase("1、");
	o.SetFont(ResourceText.wVeFaLuSon(8668), 12f);
	Chunk c = o.CreateChunk(g.strDwgcMC + "（" + g.strDwgcBH + "）技术标的评分结果");
	o.AddInSection(o.AddChunk(p, c), theSection);
	PdfPTable table = CreateScoreTable(o);
	o.SetFont(ResourceText.wVeFaLuSon(0), 11f);
	// Scoring items come in ascending index order, which fixes the order of the table rows.
	DataTable data = DataQueries.getDataTable(g, "select  r_zt_bdf.JiShuBDF2016_Index,r_zt_bdf.JiShuBDF2016_BDFNameCN ,r_zt_bdf.JiShuBDF2016_BDFScoreMethod,   JiShuBDF2016_BZMFScore,JiShuBDF2016_FJLMFScore,  JiShuBDF2016_AuditScore,JiShuBDF2016_AuditScore1, JiShuBDF2016_AuditScore2,JiShuBDF2016_FinalScore,  JiShuBDF2016_Item,JiShuBDF2016_SupportFile  from  r_zt_bdf where BDFBM='" + QuoteSql(g.strDwgcBH) + "' order by JiShuBDF2016_Index asc  ");
	foreach (DataRow row in data.Rows)
	{
		string dS_BHNo = row["JiShuBDF2016_Index"].ToString();
		string dS_ItemName = row["JiShuBDF2016_BDFNameCN"].ToString();
		// An empty score is parsed as "0". Any other non-numeric text would make double.Parse
		// throw.
		double value = double.Parse((row["JiShuBDF2016_BZMFScore"].ToString() == "") ? "0" : row["JiShuBDF2016_BZMFScore"].ToString());
		double value2 = double.Parse((row["JiShuBDF2016_FJLMFScore"].ToString() == "") ? "0" : row["JiShuBDF2016_FJLMFScore"].ToString());
		double value3 = double.Parse((row["JiShuBDF2016_AuditScore"].ToString() == "") ? "0" : row["JiShuBDF2016_AuditScore"].ToString());
		double value4 = double.Parse((row["JiShuBDF2016_AuditScore1"].ToString() == "") ? "0" : row["JiShuBDF2016_AuditScore1"].ToString());
		double value5 = double.Parse((row["JiShuBDF2016_AuditScore2"].ToString() == "") ? "0" : row["JiShuBDF2016_AuditScore2"].ToString());
		double value6 = double.Parse((row["JiShuBDF2016_FinalScore"].ToString() == "") ? "0" : row["JiShuBDF2016_FinalScore"].ToString());
		// This eighth score is read from a column whose name comes from the resource strings.
		double value13 = double.Parse((row[ResourceText.wVeFaLuSon(6286)].ToString() == "") ? "0" : row[ResourceText.wVeFaLuSon(6286)].ToString());
		// The row span starts at 1 for the item's own row and grows by one per sub-item. For
		// example, two sub-items give num = 3.
		int num = 1;
		string dS_ItemName2;
		double value7;
		double value8;
		double value9;
		double value10;
		double value11;
		// Fetches the sub-items belonging to this scoring item, keyed on its index, in ascending
		// sub-item order.
		DataTable dataTable = DataQueries.getDataTable(g, "select   r_zt_bdf.JiShuBDF2016_Index as dS_BHNo,r_zt_item.JiShuItem2016_Name as dS_ItemName,r_zt_item.JiShuItem2016_Content as dS_Content,r_zt_item.JiShuItem2016_Index,r_zt_item_users.JiShuItem2016_Reason as dS_Reason, r_zt_item_users.JiShuItem2016_StandardScore as dS_BZMFScore ,r_zt_item_users.JiShuItem2016_AuditScore as dS_AuditScore ,r_zt_item_users.JiShuItem2016_AuditScore1 as dS_AuditScore1, r_zt_item_users.JiShuItem2016_AuditScore2 as dS_AuditScore2 ,r_zt_item_users.JiShuItem2016_ExpertScore as dS_FJLMFScore,r_zt_item.JiShuItem2016_Item  as dS_Item   from  r_zt_bdf  inner join r_zt_item  on r_zt_bdf.JiShuBDF2016_Index=r_zt_item.JiShuItem2016_BDFID where r_zt_item.JiShuItem2016_BDFID = '" + QuoteSql(dS_BHNo) + "'   order by r_zt_bdf.JiShuBDF2016_Index asc,r_zt_item.JiShuItem2016_Index asc ");
		num += dataTable.Rows.Count;
		// The first three cells span num rows, so the sub-item rows below have these columns
		// already filled. The running number comes from index, not from the stored item index.
		o.AddToCell2(index + "", num, 1);
		o.AddToCell2(dS_BHNo, num, 1);
		o.AddToCell2_Left(dS_ItemName, num, 1);
		// This cell fills the fourth column on the item's own row. On the sub-item rows, that
		// column holds the sub-item names instead.
		o.AddToCell2(ResourceText.wVeFaLuSon(3502));
		// Scores are rounded to two places before ConvertJE formats them; for example, 29.999
		// becomes "30".
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value2, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value3, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value4, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value5, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value6, 2) + ""), 1, 1);
		o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value13, 2) + ""), 1, 1);
		// Each sub-item row fills exactly the columns the spanned cells leave free: one name cell,
		// five scores, a blank sixth score cell and an empty trailing cell. Adding or dropping a
		// cell here shifts every later row.
		foreach (DataRow dr in dataTable.Rows)
		{
			dS_ItemName2 = dr["dS_ItemName"].ToString();
			value7 = double.Parse((dr["dS_BZMFScore"].ToString() == "") ? "0" : dr["dS_BZMFScore"].ToString());
			value8 = double.Parse((dr["dS_FJLMFScore"].ToString() == "") ? "0" : dr["dS_FJLMFScore"].ToString());
			value9 = double.Parse((dr["dS_AuditScore"].ToString() == "") ? "0" : dr["dS_AuditScore"].ToString());
			value10 = double.Parse((dr["dS_AuditScore1"].ToString() == "") ? "0" : dr["dS_AuditScore1"].ToString());
			value11 = double.Parse((dr["dS_AuditScore2"].ToString() == "") ? "0" : dr["dS_AuditScore2"].ToString());
			o.AddToCell2_Left(dS_ItemName2, 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value7, 2) + ""), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value8, 2) + ""), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value9, 2) + ""), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value10, 2) + ""), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(value11, 2) + ""), 1, 1);
			// The sixth score column stays blank because sub-items carry no final score in this
			// query.
			o.AddToCell2("");
			o.AddToCell2("");
		}
		// The running number goes up once per scoring item, whatever number of sub-item rows that
		// item produced.
		index++;
	}
	// The table is added to the section only after all rows are built. iTextSharp then splits it
	// across pages, repeating the header row.
	o.AddInSection(table, theSection);
	o.AddInChapter(g.chap, true);
}
    }
}
namespace PdfTableReports
{
    internal class PdfTableWriter
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static Table CreateSummaryTable(PDFGenerate o)
{
	o.SetFont(ResourceText.wVeFaLuSon(0), 10f, 1);
	float[] widths = new float[5]{1f, 4f, 2f, 2f, 3f};
	Table table = o.CreateTable(5, widths);
	o.AddToCell("序号", 0, 0, 1, 1, 1);
	o.AddToCell("名称", 0, 1, 1, 1, 1);
	o.AddToCell("结果", 0, 2, 1, 1, 1);
	o.AddToCell("原因", 0, 3, 1, 1, 1);
	o.AddToCell("备注", 0, 4, 1, 1, 1);
	return table;
}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static void AddSummaryRow(PDFGenerate o, XmlElement dr, int index)
{
	o.AddToCell(dr.GetAttribute("dS_BHNo"), index, 0, 1, 1, 1, 1);
	o.AddToCell(dr.GetAttribute("dS_ItemName"), index, 1, 1, 1, 0, 1);
	o.AddToCell(dr.GetAttribute("dS_TotalResult"), index, 2, 1, 1, 0, 1);
	o.AddToCell(dr.GetAttribute("dS_Reason"), index, 3, 1, 1, 2, 1);
	o.AddToCell(dr.GetAttribute("备注"), index, 4, 1, 1, 0, 1);
}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteXmlSection(PDFGenerate o, ElvaLio.GlobalCache g)
{
	// This is the row position in the current table, where row 0 is the header. It is not the
	// number printed in the first column.
	int index = 1;
	Section theSection = o.CreateSection("汇总表", 1, g.chap);
	o.SetFont(ResourceText.wVeFaLuSon(8660), 16f, 1);
	o.AddInSection(o.CreateParagraph(1, "汇总表"), theSection);
	o.SetFont(ResourceText.wVeFaLuSon(8660), 12f, 1);
	Phrase p = o.CreatePhrase("1、");
	o.SetFont(ResourceText.wVeFaLuSon(8668), 12f);
	Chunk c = o.CreateChunk(g.strDwgcMC + "（" + g.strDwgcBH + "）" + "符合性审查和技术标通用条款汇总表");
	o.AddInSection(o.AddChunk(p, c), theSection);
	Table table = CreateSummaryTable(o);
	o.SetFont(ResourceText.wVeFaLuSon(0), 11f);
	// Selects the Rows element whose bdfbh attribute contains the section code; its child nodes
	// become the table rows. Each child is cast to XmlElement, so any other kind of child node
	// would throw.
	XmlNode nodes = DataQueries.getXMLByPath(g, "//xml//Rows[contains(@bdfbh,'" + g.strDwgcBH + "')]");
	// The first FitPage check uses 50 and every check after the first page break uses 10.
	int index2 = 50;
	foreach (XmlNode tablenode in nodes.ChildNodes)
	{
		AddSummaryRow(o, (XmlElement)tablenode, index);
		index++;
		// When FitPage reports no room, the row just added is removed and the full table is placed
		// in the section. A new page and a fresh header table follow, and the same row is re-added
		// as row 1, so no row is lost or duplicated.
		if (!o.FitPage(index2))
		{
			index2 = 10;
			o.DeleteLastRow();
			index = 1;
			o.AddInSection(table, theSection);
			o.NewPage();
			table = CreateSummaryTable(o);
			// The header table was built with its own font, so the body font is set again before
			// the carried-over row is added.
			o.SetFont(ResourceText.wVeFaLuSon(0), 11f);
			AddSummaryRow(o, (XmlElement)tablenode, index);
			index++;
		}
	}
	// Adds the last table, which holds the rows added since the most recent page break, or every
	// row if no break happened.
	o.AddInSection(table, theSection);
	o.NewSectionPage(theSection);
}
    }
}
