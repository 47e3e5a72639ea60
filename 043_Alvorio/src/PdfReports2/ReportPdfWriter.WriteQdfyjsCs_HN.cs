/*
 * Writes one report section under the given chapter: a centered title, then a six-column table
 * holding the rows that WriteSummarySection writes for each filtered entry of gc.ListCsxm, and
 * finally a page break.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteQdfyjsCs_HN(XmData xm, ReportData gc, Chapter chap, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter pdfCommon)
		{
			pdfCommon.lxofETHI4S(1);
			Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
			pdfCommon.hinf9qYtcN(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
			pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			// Only the table-content font is kept; each row writer gets it.
			Font font2 = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			// In iTextSharp an alignment of 1 centers the title.
			paragraph.Alignment = 1;
			section.Add(paragraph);
			// Six column weights summing to 14; the third column, at 4, is the widest.
			float[] widths = new float[]
			{
				1f,
				3f,
				4f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfCommon.CreateTable(widths);
			// Rows are written only when gc.ListCsxm has entries, the list the loop reads;
			// with an empty ListCsxm the table is still added, with no item rows.
			if (gc.ListCsxm.Count > 0)
			{
				// Where keeps the list order and skips entries the shared predicate rejects.
				foreach (QingBiaoData data in from w in gc.ListCsxm
				where PredicateCache.SharedInstance.IsDataType2WithCslb08(w)
				select w)
				{
					ReportPdfWriter.WriteSummarySection(data, gc, pdfPTable, pdfCommon, font2);
				}
			}
			// The table is added only after all rows are written.
			pdfCommon.AddElementToSection(pdfPTable, section);
			// The next section therefore starts on a fresh page.
			section.NewPage();
		}
	}
}
