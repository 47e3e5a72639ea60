/*
 * Builds a six-column PDF section listing the rows of four fee-summary tables (skilled labour,
 * general labour, material, machinery), closed by a grand total. WriteCbrJgzs writes the title and
 * bidder line and gets the header row from CreateBbxxTable. It then adds six cells per td while
 * summing GLJ_PRICE, and appends a total row. Only then is the table placed in the section and a
 * new page started.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace Reports2
{
    #region 成本结构

	#region 工料机明细表
	public class ItemSummarySection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemSummarySection()
		{
		}
		#region 表格表头
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private PdfPTable CreateBbxxTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			// Relative widths: 13 shares in all, so the four-share column takes about 31% of the
			// width.
			float[] widths = {1, 4, 2, 2, 2, 2}; 
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("单位名称");
			pdfGenerate.AddToCell2("工料机名称");
			pdfGenerate.AddToCell2("规格型号");
			pdfGenerate.AddToCell2("品牌");
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			#region 工料机明细表
			Section chap =pdfGenerate.CreateSection("工料机明细表",1, globalCache.chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 18f ,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"工料机明细表"), chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			Phrase ph = pdfGenerate.CreatePhrase("投标单位：");
			Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph,ch1),chap);
			PdfPTable table = CreateBbxxTable(pdfGenerate);

			decimal total = 0;
			// The or-predicate merges the four named impl tables into one list in document order,
			// not grouped by table.
			XmlNodeList impl_list = globalCache.doc_temp.SelectNodes("/报价XML文件/data/impl[@name='费用汇总_建安费用_人工技工表' or @name='费用汇总_建安费用_人工普工表' or @name='费用汇总_建安费用_材料表' or @name='费用汇总_建安费用_机械表']/tr/td");
			for(int i = 0; i < impl_list.Count; i++)
			{
				XmlNode node = impl_list[i];
				XmlElement element = (XmlElement)node;
				// Six cells per pass match the six header columns, so each td fills exactly one
				// row.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("GLJ_PRICE");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_PRICE")),1,1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// An empty GLJ_PRICE counts as 0, and Convert.ToDecimal throws on any other
				// non-numeric text. Example: prices 12.5, empty and 3.25 sum to 15.75.
				total += Convert.ToDecimal(element.GetAttribute("GLJ_PRICE") == "" ? "0" : element.GetAttribute("GLJ_PRICE"));
			}
			// The total row also has six cells, so it completes a row of its own after the data.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合计：");
			// Rounding is applied once to the sum, with halves going away from zero, so 10.005
			// becomes 10.01.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()),1,1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");

			pdfGenerate.AddInSection(table, chap);
			pdfGenerate.NewSectionPage(chap);
			#endregion
		}
	}
	#endregion
	#endregion
}
