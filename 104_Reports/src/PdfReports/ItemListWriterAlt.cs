/*
 * Builds one PDF section with a project summary: a title chosen by the Jsfs text, a line naming
 * the unit project from globalCache.strDwgcMC, and a seven-column table of PROJECT_ITEM_info rows
 * read from globalCache.doc_temp, followed by a totals row. The header table is created first, and
 * each later cell is added through pdfGenerate in column order: code, type name, name, price, two
 * blanks, remark. The table joins the section after its last cell, and the section then moves to a
 * new page.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace PdfReports
{
	public class ItemListWriterAlt
	{
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private static PdfPTable CreateHeadTable(PDFGenerate o)
	    {
	        // The relative widths sum to 15, so the name column gets 4/15 of the width and each of
	        // the last five gets 2/15.
	        Single[] left_Table = new Single[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
	        PdfPTable t = o.CreatePDFTable(7, left_Table);
	        // The heading row is marked as a header so iTextSharp repeats it on each page the
	        // table spans.
	        t.HeaderRows = 1;
	        o.AddToCell2("单位工程名称");
	        o.AddToCell2("项 目 名 称");
	        o.AddToCell2("金 额（RMB）");
	        o.AddToCell2("其中");
	        o.AddToCell2("规费");
	        o.AddToCell2("其中");
	        o.AddToCell2("备注");
	        return t;
	    }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public static void WriteItemList(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
	    {
	        XmlNodeList listNode;
	        Section section = pdfGenerate.CreateSection("项目汇总表", 1, globalCache.chap);
	        pdfGenerate.SetFont("宋体", 18, 1);
	        // Only this exact method text selects the first title; any other value, null included,
	        // falls to the second.
	        if (Jsfs == "清单综合单价法")
	            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位（项目）工程投价汇总表"), section);
	        else
	            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位（项目）工程项目汇总表"), section);
	        
	        pdfGenerate.SetFont("宋体", 9);
	        Phrase pharst = pdfGenerate.CreatePhrase("标段/项目：");
	        Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "工程");
	        pdfGenerate.AddInSection(pdfGenerate.AddChunk(pharst, ck1), section);

	        PdfPTable table = CreateHeadTable(pdfGenerate);
	        // The path has no JIAOBIAO step, so it matches only when doc_temp holds
	        // PROJECT_ITEM_list at its top level.
	        listNode = globalCache.doc_temp.SelectNodes(@"PROJECT_ITEM_list/PROJECT_ITEM_info");
	        decimal totalMoney = 0;
	        for (int i = 0; i < listNode.Count; i++)
	        {
	            XmlElement xe = (XmlElement)listNode[i];
	            pdfGenerate.AddToCell2(xe.GetAttribute("Code"));
	            pdfGenerate.AddToCell2_Left(xe.GetAttribute("EngineeringTypeName"), 1, 1);
	            pdfGenerate.AddToCell2_Left(xe.GetAttribute("EngineeringName"), 1, 1);
	            // An empty Price adds 0, but any other non-numeric text makes Convert.ToDecimal
	            // throw. The cell still shows the raw Price passed through ConvertJE.
	            totalMoney += Convert.ToDecimal(xe.GetAttribute("Price") == "" ? "0" : xe.GetAttribute("Price"));
	            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Price")), 1, 1);
	            pdfGenerate.AddToCell2("");
	            pdfGenerate.AddToCell2("");
	            pdfGenerate.AddToCell2_Left(xe.GetAttribute("Remark"), 1, 1);
	        }
	        // Spanning three columns puts the total under the amount column: 3 + 1 + 3 = 7 cells
	        // wide.
	        pdfGenerate.AddToCell2("合计：", 1, 3);
	        // Rounding happens once, on the sum, to two places with halves away from zero (10.125
	        // gives 10.13). An empty list prints 0.
	        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
	        pdfGenerate.AddToCell2("");
	        pdfGenerate.AddToCell2("");
	        pdfGenerate.AddToCell2("");
	        pdfGenerate.AddInSection(table, section);

	        pdfGenerate.NewSectionPage(section);
	    }
	}
}
