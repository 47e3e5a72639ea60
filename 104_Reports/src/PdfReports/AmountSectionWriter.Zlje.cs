/*
 * Builds a cost-indicator analysis section in the PDF: a bold title, a project-name line, and a
 * five-column table with one row per summary row in the cached temp XML, followed by a total row.
 * CreateTable sets the column widths and writes the header cells. WriteZlje then adds each row's
 * cells in the same column order, so every row has to supply exactly five cells.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
	public partial class AmountSectionWriter
	{
		private static PdfPTable CreateTable(PDFGenerate o)
		{
			// The widths are relative, 1:4:2:2:3, so the name column gets 4/12 of the table width.
			float[] widths = new float[5] { 1f, 4f, 2f, 2f, 3f };
			PdfPTable val = o.CreatePDFTable(5, widths);
			// One header row is declared, matching the five label cells written just below.
			val.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("工程或费用名称");
			o.AddToCell2("金额");
			o.AddToCell2("明细表序号");
			o.AddToCell2("备注");
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section val = pdfGenerate.CreateSection("造价指标分析表", 1, globalCache.chap);
			pdfGenerate.SetFont("小2", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "造价指标分析表"), val);
			pdfGenerate.SetFont("小2", 9f);
			Phrase val2 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk val3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(val2, val3), val);
			PdfPTable val4 = CreateTable(pdfGenerate);
			XmlNodeList val5 = globalCache.doc_temp.SelectNodes("单项工程或单位工程汇总表/单位工程或单项工程费用汇总表_行");
			decimal num = default(decimal);
			for (int i = 0; i < val5.Count; i++)
			{
				XmlElement val7 = (XmlElement)val5[i];
				pdfGenerate.AddToCell2(val7.GetAttribute("序号"));
				pdfGenerate.AddToCell2_Left(val7.GetAttribute("工程或费用名称"), 1, 1);
				pdfGenerate.AddToCell2(val7.GetAttribute("金额"));
				// This fourth column prints the detail-sheet number, while the third column prints
				// the raw amount text.
				pdfGenerate.AddToCell2(val7.GetAttribute("明细表序号"));
				pdfGenerate.AddToCell2_Left(val7.GetAttribute("备注"), 1, 1);
				// An empty amount counts as zero, and non-numeric text would make
				// Convert.ToDecimal throw. The sum is not rounded until the total row, so "12.345"
				// plus "" accumulates as 12.345.
				num += Convert.ToDecimal((val7.GetAttribute("金额") == "") ? "0" : val7.GetAttribute("金额"));
			}
			// This label, the amount and the two empty cells make up the closing row. Example: a
			// running sum of 12.345 is rounded away from zero to 12.35 before ConvertJE formats
			// it.
			pdfGenerate.AddToCell2("合计", 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(val4, val);
			pdfGenerate.NewSectionPage(val);
		}

		public AmountSectionWriter()
		{
		}
	}
}
