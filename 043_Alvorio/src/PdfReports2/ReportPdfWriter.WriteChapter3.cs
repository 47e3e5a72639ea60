/*
 * Builds one section of the PDF report: a centered title, the project name taken from gc.Mc, then
 * one table filled from gc's lists. Each matching entry in gc.ListCsxm writes rows into that
 * shared table through WriteReportTable3, followed by a centered caption cell, and the section
 * ends with a page break.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteChapter3(global::DataBaseInterFace.Model.XmData xm, global::DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, global::ReportModels.ReportEntry report, global::PdfWriting.PdfReportWriter pdfCommon)
		{
			pdfCommon.SetPageLayout(1);
			iTextSharp.text.Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
			iTextSharp.text.Font font = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
			iTextSharp.text.Font font2 = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			iTextSharp.text.Font font3 = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			// In iTextSharp, alignment 1 centers the title.
			paragraph.Alignment = 1;
			section.Add(paragraph);
			section.Add(new iTextSharp.text.Paragraph("\u3000" + "\u3000", font));
			section.Add(new iTextSharp.text.Paragraph("\u3000" + "项目名称:" + gc.Mc, font));
			section.Add(new iTextSharp.text.Paragraph("\u3000" + "\u3000", font));
			// Sixteen width values for the table; the first, second and last are the widest.
			float[] array = new float[]
			{
				3f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				4f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = pdfCommon.CreateTable(array);
			if (gc.ListRcjhzMx.Count > 0)
			{
				foreach (global::DataBaseInterFace.Model.QingBiaoData qingBiaoData in gc.ListCsxm.Where(PredicateCache.SharedInstance.IsDataType2WithCslb02))
				{
					ReportPdfWriter.WriteReportTable3(qingBiaoData, gc.ListRcjhzMx, gc.ListJjcx, pdfPTable, pdfCommon, font3);
					// The caption cell follows each entry's rows, so it repeats once for every
					// matching entry.
					pdfCommon.AddCenteredCell(pdfPTable, "计算与检验结果表", font3, 1, 20);
				}
			}
			pdfCommon.AddElementToSection(pdfPTable, section);
			section.NewPage();
		}
	}
}
