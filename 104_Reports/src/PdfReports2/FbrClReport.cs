/*
 * Builds the bid material unit price section: a title, the project name and tender number line,
 * and an eight-column table with one numbered row per 材料费 element under Root/投标材料单价合价表 in
 * globalCache.doc_temp. CreateHeaderTable must run before the rows are written, because the row
 * cells are added through pdfGenerate rather than on the table. The table is then added to the
 * section before a new section page starts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
	public class FbrClReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.STSUN, 9f);
			float[] widths = new float[8]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Sizing the table from widths.Length keeps the column count equal to the eight header
			// cells.
			PdfPTable table = pdfGenerate.CreatePDFTable(widths.Length, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("材料规格");
			pdfGenerate.AddToCell2("XmUnit");
			pdfGenerate.AddToCell2("XmNum");
			pdfGenerate.AddToCell2("利润(元)");
			pdfGenerate.AddToCell2("运费(元)");
			pdfGenerate.AddToCell2("折扣额(元)");
			pdfGenerate.AddToCell2("备注");
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			//投标乙料单价合价
			Section section = pdfGenerate.CreateSection("投标材料单价合价表", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.STSUN, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标材料单价合价表"), section);
			pdfGenerate.SetFont(BaseFont.STSUN, 9f);
			Phrase label = pdfGenerate.CreatePhrase("工程名称：");
			Chunk projectInfo = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　招标编号：" + globalCache.strDwgcBH + "　　");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, projectInfo), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// This is a local counter, so numbering restarts at 1 on each call.
			int rowNumber = 1;
			XmlNodeList materialNodes = globalCache.doc_temp.SelectNodes("Root/投标材料单价合价表/材料费");
			// Each row writes eight cells to match the header, and the last cell stays empty.
			for (int i = 0; i < materialNodes.Count; i++)
			{
				XmlNode node = materialNodes[i];
				XmlElement element = (XmlElement)node;
				pdfGenerate.AddToCell2((rowNumber++).ToString());
				// The material name and its specification share one cell, joined by two
				// ideographic spaces.
				pdfGenerate.AddToCell2_Left(element.GetAttribute("FxXmmc") + "　　" + element.GetAttribute("MaterSpecif"), 1, 1);
				pdfGenerate.AddToCell2(element.GetAttribute("XmUnit"));
				decimal upperPrice = Convert.ToDecimal(((!(element.GetAttribute("UpperPrice") == "")) ? element.GetAttribute("UpperPrice") : "0"));
				pdfGenerate.AddToCell2_Right(element.GetAttribute("XmNum"), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ProfitMount")), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("运费(元)"), 1, 1);
				pdfGenerate.AddToCell2_Left(element.GetAttribute("折扣额(元)"), 1, 1);
				pdfGenerate.AddToCell2_Left("", 1, 1);
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
