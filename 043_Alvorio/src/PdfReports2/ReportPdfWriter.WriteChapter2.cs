/*
 * Builds one report chapter as a PDF section: a centered title, a few text lines, and one
 * 17-column table filled from the report data. Fonts come from the report's style entries, and
 * each top-level item in gc.ListFbfx is handed, with the shared lists, to FillReportTable, which
 * writes its rows into the same table.
 */
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Data;
using ReportModels;
using PdfWriting;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using Ionic.Zip;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter   
    {   

[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteChapter2(XmData xm, ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            
            pdfCommon.SetPageLayout(1);
            Section chapterSub = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            Font ftxt = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font ftablehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ftablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph p = new Paragraph(report.ReportTitle.Title,
                pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            chapterSub.Add(p);
            chapterSub.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), ftxt));
            chapterSub.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc,ftxt));
            chapterSub.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), ftxt));           
            // Relative widths for 17 columns that sum to 40 units, so the first column gets 3/40,
            // or 7.5%, of the table width.
            float[] widths = {  3f, 5f,  2f,  2f,  2f,  2f,  2f,  2f,2f
        , 2f,2f,2f,2f ,2f,2f,2f ,4f};
            PdfPTable table = pdfCommon.CreateTable(widths);      
        // With no ListRcjhzMx entries, no rows are written, but the empty table is still added
        // below.
        if (gc.ListRcjhzMx.Count>0)
        {
        // Top-level items are those whose OidParent is the empty string.
        foreach (QingBiaoData mxFbfxRcjhz in gc.ListFbfx.Where(th => th.OidParent == ""))
          {
          FillReportTable(mxFbfxRcjhz, gc.ListRcjhzMx, gc.ListJjcx, table, pdfCommon, ftablecontent);
          // One centered cell is added after each top-level item's rows.
          pdfCommon.AddCenteredCell(table, NativeCryptoHelper.DecryptPayloadText(21412), ftablecontent, 1, 20);
        }
        }
            pdfCommon.AddElementToSection(table, chapterSub);
            // Ends the section with a page break so later content starts on a new page.
            chapterSub.NewPage();
        }
    }
 
}
