/*
 * Builds one PDF section for the speed-test receipt record. It holds a title, a unit line, and a
 * seven-column table with one row per 清单文件信息 element under globalCache.doc_temp, followed by a
 * totals row. WriteCsxm1 creates the section and gets the table with its header row from
 * TableCsxm1. It then adds the data cells through pdfGenerate, changing the current font between
 * the title and the body. Each data row and the totals row add exactly seven cells, so the columns
 * stay aligned.
 */
using System;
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
    public class CSXM1_New_18
    {
        
        // 测速项目记录表
		private static PdfPTable TableCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 9);
			// 创建表头
			float[] widths = new float[] { 1f,3f,5f,3f, 2f ,2f, 2f };
			PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
			// The single header row is repeated by iTextSharp at the top of each page the table
			// spans.
			table.HeaderRows = 1;
			//表头
			pdfGenerate.AddToCell2("序号");//序号
			pdfGenerate.AddToCell2("标段包名称");
			pdfGenerate.AddToCell2("清单文件名称");
			pdfGenerate.AddToCell2("清单文件名");
			pdfGenerate.AddToCell2("文件大小(KB)");
			pdfGenerate.AddToCell2("测速时长（秒）");
			pdfGenerate.AddToCell2("备注");
			return table;
		}

		/// <summary>
		/// 测速记录表
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// 创建一个空的章节
			iTextSharp.text.Section sect = pdfGenerate.CreateSection("测速项目接收记录表", 1, globalCache.chap);
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "测速项目接收记录表"), sect);
			// 设置字体
			pdfGenerate.SetFont(GlobalSetting.FONT_INTERNAL_SONG, 9);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("单位：");
			iTextSharp.text.Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                            日");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sect);
			PdfPTable table = TableCsxm1(pdfGenerate);
			XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("/Root/清单文件列表/清单文件信息");
			XmlNode x1 = globalCache.doc_temp.SelectSingleNode("/Root/企业和项目信息");
			XmlElement node1 = (XmlElement)x1;
			decimal htjg = 0;
			for (int i = 0; i < nodelist.Count; i++)
			{
				XmlNode x = nodelist[i];
				XmlElement node = (XmlElement)x;
				pdfGenerate.AddToCell2(node.GetAttribute("标段包编号"));
				pdfGenerate.AddToCell2(node.GetAttribute("清单文件名称"));
				pdfGenerate.AddToCell2_Left(node.GetAttribute("清单文件基本名称"),1,1);
                pdfGenerate.AddToCell2_Left(node.GetAttribute("清单文件基本名"),1,1);
				// For format types "3" and "4", the size column reads one of two values from the
				// 企业和项目信息 element. Any other type uses the row's own 清单文件大小.
				if (node.GetAttribute("清单文件格式类型") == "3")
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(node1.GetAttribute("广联达测速值")), 1, 1);
				else if (node.GetAttribute("清单文件格式类型") == "4")
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(node1.GetAttribute("新点测速值")), 1, 1);
				else
					pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(node.GetAttribute("清单文件大小")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(node.GetAttribute("测速耗时")), 1, 1);
				pdfGenerate.AddToCell2_Right(node.GetAttribute("备注"),1,1);
				// This is the running total of 测速耗时. An empty attribute counts as 0, so values
				// 1.5, "" and 2.25 give 3.75. Any other text must parse as a decimal.
				htjg+= Convert.ToDecimal(node.GetAttribute("测速耗时")=="" ? "0":node.GetAttribute("测速耗时"));
			}
			// 合计 spans five columns, so the total lands under the duration column. A blank 备注 cell
			// completes the seven.
			pdfGenerate.AddToCell2("合计", 1, 5); 
			// The total is rounded half away from zero to two places, so 12.345 becomes 12.35.
			pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE((Math.Round(htjg, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

			pdfGenerate.AddInSection(table, sect);
			pdfGenerate.NewSectionPage(sect);
		}
    }
}
