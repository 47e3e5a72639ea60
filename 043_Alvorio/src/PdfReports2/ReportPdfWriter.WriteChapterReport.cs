/*
 * Builds one chapter of a PDF report: a new section with a centered title and lines in the
 * small-title font, one of them ending with gc.Mc, followed by a sixteen-column table.
 * WriteReportTable fills the table once for each entry of gc.ListFbfx that passes the shared
 * predicate, and a centered cell follows each call.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteChapterReport
		(
			XmData xm,
			ReportData gc,
			Chapter chap,
			ReportEntry report,
			PdfReportWriter pdfCommon
		)
		{
			pdfCommon.SetReportMode(1);
			Section m = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
			Font o = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
			Font font = pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			Font p = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Paragraph s = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			// An alignment of 1 is iTextSharp's centered alignment.
			s.Alignment = 1;
			m.Add(s);
			m.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864), o));
			m.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc, o));
			m.Add(new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(15864), o));
			// The sixteen widths sum to 38, and the second column is the widest at 5.
			float[] widths = new float[]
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
			PdfPTable pdfPTable = pdfCommon.CreateTable(widths);
			// If ListRcjhzMx is empty, no rows are written, but the empty table is still added to
			// the section.
			if (gc.ListRcjhzMx.Count > 0)
			{
				foreach (QingBiaoData current in Enumerable.Where<QingBiaoData>(gc.ListFbfx, PredicateCache.SharedInstance.IsDataType2Case04))
				{
					ReportPdfWriter.WriteReportTable(current, gc.ListRcjhzMx, gc.ListJjcx, pdfPTable, pdfCommon, p);
					pdfCommon.AddCenteredCell(pdfPTable, Resources.NativeCryptoHelper.DecryptPayloadText(21412), p, 1, 20);
				}
			}
			pdfCommon.AddElementToSection(pdfPTable, m);
			// Ends the section with a page break.
			m.NewPage();
		}
	}
}
