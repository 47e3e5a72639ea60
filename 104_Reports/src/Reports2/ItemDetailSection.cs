/*
 * Renders one PDF section of unit certificate rows. WriteCbrZjxx opens a numbered section under
 * globalCache.chap, writes an 18-point title and a bidder line, and gets the header row from
 * CreateBbxxTable. It then adds one nine-cell row per td of the unit certificate impl table in
 * globalCache.doc_temp. The table joins the section only after every row is written, and a new
 * section page follows.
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

	#region 证件信息表
	public class ItemDetailSection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemDetailSection()
		{
		}
		#region 表格表头
		[MethodImpl(MethodImplOptions.NoInlining)]
		static private PdfPTable CreateBbxxTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			// Widths are relative: 19 shares in all, so the four-share name column takes about 21%
			// of the table width.
			float[] widths = { 1, 4, 2, 2, 2, 2, 2, 2, 2 }; 
			PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
			// With one header row, iTextSharp repeats the first row at the top of every page the
			// table spills onto.
			table.HeaderRows = 1;
			// The header cells go through pdfGenerate rather than to table directly, so they must
			// come right after CreatePDFTable and fill columns in this order.
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("单位名称");
			pdfGenerate.AddToCell2("证件大类");
			pdfGenerate.AddToCell2("暂估单价最小值");
			pdfGenerate.AddToCell2("证件小类");
			pdfGenerate.AddToCell2("证件编号");
			pdfGenerate.AddToCell2("证书生效时间");
			pdfGenerate.AddToCell2("证书有效结束时间");
			pdfGenerate.AddToCell2("备注");
			return table;
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void WriteCbrZjxx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			#region 证件信息表
			Section chap =pdfGenerate.CreateSection("证件信息表",1, globalCache.chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 18f ,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"证件信息表"), chap);
			pdfGenerate.SetFont(CBR_SINGLE.Font_JSZG, 9f);
			Phrase ph = pdfGenerate.CreatePhrase("投标单位：");
			Chunk ch1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph,ch1),chap);
			PdfPTable table = CreateBbxxTable(pdfGenerate);

			// Each matching td becomes one row; with no match the table holds only its header.
			XmlNodeList impl_list = globalCache.doc_temp.SelectNodes("/报价XML文件/data/impl[@name='费用汇总_建安费用_单位证件表']/tr/td");
			for(int i = 0; i < impl_list.Count; i++)
			{
				XmlNode node = impl_list[i];
				XmlElement element = (XmlElement)node;
				// Each pass adds exactly nine cells, so every row stays aligned with the nine
				// header columns. GetAttribute returns an empty string for a missing attribute, so
				// absent values print as blank cells.
				pdfGenerate.AddToCell2(element.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(element.GetAttribute("QDMX_NAME") + "-" + element.GetAttribute("GLJ_NAME"),1,1);
				pdfGenerate.AddToCell2(element.GetAttribute("单位"));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_BRAND")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_UNIT")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_SL")),1,1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GLJ_PRICE")),1,1);
				pdfGenerate.AddToCell2_Right("",1,1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"),1,1);
			}

			pdfGenerate.AddInSection(table, chap);
			pdfGenerate.NewSectionPage(chap);
			#endregion
		}
	}
	#endregion
	#endregion
}
