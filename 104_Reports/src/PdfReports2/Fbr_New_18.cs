/*
 * Writes the 复标人 section. It holds a title chosen by Jsfs, a unit line with globalCache.strDwgcMC,
 * and an eight-column table listing each 投标单位信息 element from globalCache.doc_temp. TableFbr
 * creates the table and its header, and WriteFbrCl then adds exactly eight cells per element so
 * the rows stay aligned. There is no totals row.
 */
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;

namespace PdfReports2
{
    public class Fbr_New_18
    {
		// 复标人记录表
		// 表格首行
		private static PdfPTable TableFbr(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 9);
			// 创建表头
			float[] widths = new float[] { 1f, 4f, 1f,2f, 2f,  3f, 3f,2f };
			// Eight relative widths for eight columns. After the name, the certificate and CA
			// columns get the widest share.
			PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
			// The single header row repeats on each page the table spans.
			table.HeaderRows = 1;
			//表头
			pdfGenerate.AddToCell2("序号");//序号
			pdfGenerate.AddToCell2("交易主体名称");
			pdfGenerate.AddToCell2("方式");
			pdfGenerate.AddToCell2("电话");
			pdfGenerate.AddToCell2("手机");
			pdfGenerate.AddToCell2("数字证书唯一编码");
			pdfGenerate.AddToCell2("CA锁身份编码");
			pdfGenerate.AddToCell2("备注");
			
			return table;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
		{
			// 创建一个空的章节
			iTextSharp.text.Section sect = pdfGenerate.CreateSection("复标人", 1, globalCache.chap);
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 18, Font.BOLD);
			// "0" selects the record-table title, and any other value selects the validity-check
			// title.
			if (Jsfs == "0")
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标段(包)清单的复标人记录表"), sect);
			else
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "标段(包)清单的有效性查验表"), sect);
			// 设置字体
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 9);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("单位：");
			// The run of spaces pushes 日 to the right of the unit name on the same line.
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                            日");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sect);
			PdfPTable table = TableFbr(pdfGenerate, globalCache);
			
			XmlNodeList jsfj = globalCache.doc_temp.SelectNodes("/Root/投标单位列表/投标单位信息");
			for (int i = 0; i < jsfj.Count; i++)
			{
				XmlNode jsx1 = jsfj[i];
				XmlElement jsn1 = (XmlElement)jsx1;
				// 序号 comes from the element's attribute rather than the loop index, so it prints
				// as stored, or blank if the attribute is missing.
				pdfGenerate.AddToCell2(jsn1.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(jsn1.GetAttribute("交易主体名称"),1,1);
				pdfGenerate.AddToCell2(jsn1.GetAttribute("发标人方式类型"));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(jsn1.GetAttribute("联系人电话")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(jsn1.GetAttribute("手机")), 1, 1);
				pdfGenerate.AddToCell2_Left(jsn1.GetAttribute("数字证书唯一编码"),1,1);
				pdfGenerate.AddToCell2_Left(jsn1.GetAttribute("CA锁唯一标识"), 1, 1);
				pdfGenerate.AddToCell2_Left(jsn1.GetAttribute("备注"), 1, 1);
				
			}
			pdfGenerate.AddInSection(table, sect);
			pdfGenerate.NewSectionPage(sect);
		}
    }
}
