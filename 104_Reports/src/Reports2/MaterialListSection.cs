/*
 * Produces a twelve-column PDF section of provisional material unit prices. CreateBbxxTable lays
 * out a two-level header: three plain cells, then four nested two-column tables, and a remark
 * cell. Each nested table spans two outer columns and holds the minimum, maximum, average or floor
 * price, split into tax-excluded and tax-included. WriteClzg writes the title and bidder line,
 * adds one row per selected td, then a total row. The table then goes into the section before a
 * new page starts.
 */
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

	#region 材料暂估单价表
	public class MaterialListSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MaterialListSection()
		{
		}
		#region 表格表头
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private PdfPTable CreateBbxxTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			// Twelve relative widths sum to 26 shares, so the five-share name column takes about
			// 19% of the width.
			float[] widths = { 1, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }; 
			PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("工料机名称");
			pdfGenerate.AddToCell2("单位");
			float[] widths2 = {6, 6}; 
			PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);
			// The caption spans both columns of the nested table, so it sits above the two tax
			// cells.
			table2.AddCell(pdfGenerate.CreateCell2("暂估单价最小值", 1, 2));
			table2.AddCell(pdfGenerate.CreateCell2("不含税"));
			table2.AddCell(pdfGenerate.CreateCell2("含税"));
			// Spanning two outer columns puts the tax-excluded and tax-included headings over two
			// data columns each. Four such cells plus four plain ones give the twelve columns.
			pdfGenerate.AddToCell2(table2,1,2);
			float[] widths3 = {6,6}; 
			PdfPTable table3 = pdfGenerate.CreatePDFTable(widths3);
			table3.AddCell(pdfGenerate.CreateCell2("暂估单价最大值",1,2));
			table3.AddCell(pdfGenerate.CreateCell2("不含税"));
			table3.AddCell(pdfGenerate.CreateCell2("含税"));
			pdfGenerate.AddToCell2(table3,1,2);
			float[] widths4 = {6,6}; 
			PdfPTable table4 = pdfGenerate.CreatePDFTable(widths4);
			table4.AddCell(pdfGenerate.CreateCell2("暂估单价平均值",1,2));
			table4.AddCell(pdfGenerate.CreateCell2("不含税"));
			table4.AddCell(pdfGenerate.CreateCell2("含税"));
			pdfGenerate.AddToCell2(table4,1,2);
			float[] widths5 = {6,6}; 
			PdfPTable table5 = pdfGenerate.CreatePDFTable(widths5);
			table5.AddCell(pdfGenerate.CreateCell2("暂估单价最低限价",1,2));
			table5.AddCell(pdfGenerate.CreateCell2("不含税"));
			table5.AddCell(pdfGenerate.CreateCell2("含税"));
			pdfGenerate.AddToCell2(table5,1,2);
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			XmlNodeList node_datasource;
			#region 材料暂估单价表
			Section chap =pdfGenerate.CreateSection("材料暂估单价表",1, globalCache.chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 18f ,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"材料暂估单价表"), chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			Phrase ph = pdfGenerate.CreatePhrase("投标单位：");
			Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph,ch1),chap);
			PdfPTable table = CreateBbxxTable(pdfGenerate);

			// The path descends two tr/td levels in the material and machinery analysis tables and
			// keeps only td whose GLJ_XMLX is 1, 2 or 5.
			node_datasource = globalCache.doc_temp.SelectNodes("/报价XML文件/data/impl[@name='清单综合单价分析表_建安费用_材料表' or @name='清单综合单价分析表_建安费用_机械表']/tr/td/tr/td[@GLJ_XMLX='1' or @GLJ_XMLX='2' or @GLJ_XMLX='5']");
			for(int i = 0; i < node_datasource.Count; i++)
			{
				XmlNode node = node_datasource[i];
				XmlElement element = (XmlElement)node;
				pdfGenerate.AddToCell2(element.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(element.GetAttribute("QDMX_NAME") + "-" + element.GetAttribute("GLJ_NAME"),1,1);
				pdfGenerate.AddToCell2(element.GetAttribute("单位"));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// GLJ_PRICE is the sixth cell of the row, so it lands under the tax-excluded
				// maximum; the other price columns stay blank.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_PRICE")),1,1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"),1,1);
			}
			// The label spans the first three columns, and nine blanks fill the rest so the row
			// totals twelve.
			pdfGenerate.AddToCell2("合计：",1,3);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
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
