/*
 * Builds one report chapter as a PDF. It writes a centred title, a client line and a five-column
 * table with one row per filtered project entry, then an optional row of totals, before adding the
 * chapter to the document. All fonts come from the report model, except the client line, which is
 * fixed at 9-point SimSun.
 */
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using Resources;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
                /// <summary>
                /// Fills a new chapter from the project data and the layout model, then adds it to
                /// the output; call it once per chapter, since each call opens and commits its own
                /// chapter.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public static void WriteReportChapter(XmData xmData, ReportEntry reportModel, PdfWriting.PdfReportWriter myPdf)
        {
            myPdf.PdfPageEvent(1);
            Chapter chapter = myPdf.CreateChapter(reportModel.ReportChapter, true);
            #region 报告标题
            Paragraph reportTitle = new Paragraph(reportModel.ReportTitle.Title, myPdf.GetFont(reportModel.ReportTitle.Font, reportModel.ReportTitle.FontSize, reportModel.ReportTitle.FontStyle, reportModel.ReportTitle.FontColor));
            reportTitle.Alignment = Element.ALIGN_CENTER;
            chapter.Add(reportTitle);
            #endregion
            #region 委托方
            // The label and the client name share one font, so they render as a single run of
            // text.
            Phrase cxp = new Phrase("委托方:", myPdf.GetFont("SimSun", 9, 0, Color.BLACK));
            Chunk cxc = new Chunk(xmData.Xmxx.Mc, myPdf.GetFont("SimSun", 9, 0, Color.BLACK));
            cxp.Add(cxc);
            chapter.Add(cxp);
            #endregion
            Font tableHeaderFont = myPdf.GetFont(reportModel.ReportTableHeader.Font, reportModel.ReportTableHeader.FontSize, reportModel.ReportTableHeader.FontStyle,
                                            reportModel.ReportTableHeader.FontColor);
            Font tableContentFont = myPdf.GetFont(reportModel.ReportTableContent.Font, reportModel.ReportTableContent.FontSize, reportModel.ReportTableContent.FontStyle,
                                           reportModel.ReportTableContent.FontColor);
            #region DataTable
            // Relative widths summing to 15: the serial column gets 1/15 of the table width and
            // the text column 5/15.
            float[] tableDataSize = { 1f, 5f, 3f, 3f, 3f }; //设置每列大小
            PdfPTable tableData = myPdf.CreateTable(tableDataSize); //表格初始化
            myPdf.AddTableCell(tableData, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            myPdf.AddTableCell(tableData, NativeCryptoHelper.DecryptPayloadText(36232), 1, 1, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            myPdf.AddTableCell(tableData, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            // A two-column sub-table whose first cell uses the arguments 1, 2, so it sits above
            // the two cells that follow.
            float[] subTableSize = { 2f, 2f };
            PdfPTable subTable = myPdf.CreateTable(subTableSize);
            myPdf.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(36202), 1, 2, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            myPdf.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            myPdf.AddTableCell(subTable, NativeCryptoHelper.DecryptPayloadText(21808), 1, 1, Element.ALIGN_CENTER, 5, tableHeaderFont, null);
            // Placed with the same 1, 2 arguments as the sum label, so the three header cells plus
            // this block fill the five columns.
            myPdf.AddElementCell(tableData, subTable, 1, 2);
            // Running totals start at zero; if no entry passes the filter they stay zero and the
            // sum row prints zeros.
            decimal firstTotal = default(decimal);
            decimal secondTotal = default(decimal);
            decimal thirdTotal = default(decimal);
            int serial = 1;
            // Only entries accepted by the cached predicate are listed, in their list order.
            foreach (ReportData data in xmData.gGcList.Where(PredicateCache.Instance.IsLbKindThreeB))
            {
                // Post-increment numbers the first row 1, the second 2, and so on.
                myPdf.AddTableCell(tableData, (serial++).ToString(), 1, 1, Element.ALIGN_CENTER, 5, tableContentFont,
                   null);
                myPdf.AddTableCell(tableData, data.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, Element.ALIGN_LEFT, 5, tableContentFont,
                   null);
                // Each value is rounded to two places before it is summed, so the totals agree
                // with the printed rows: 1.234 and 2.341 show as 1.23 and 2.34 and total 3.57.
                decimal firstValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(19744)]), 2);
                decimal secondValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]), 2);
                decimal thirdValue = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData[NativeCryptoHelper.DecryptPayloadText(21452)]), 2);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(firstValue.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableContentFont,
                   null);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(secondValue.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableContentFont,
                  null);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(thirdValue.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableContentFont,
                 null);
                firstTotal += firstValue;
                secondTotal += secondValue;
                thirdTotal += thirdValue;
            }

            // The totals are accumulated whether or not this row is printed; the flag only
            // controls output.
            if (reportModel.ReportTableSum.IsPrint)
            {
                Font tableSumFont = myPdf.GetFont(reportModel.ReportTableSum.Font, reportModel.ReportTableSum.FontSize, reportModel.ReportTableSum.FontStyle,
                                           reportModel.ReportTableSum.FontColor);
                // This label spans the serial and text columns, so the three totals line up under
                // their value columns.
                myPdf.AddTableCell(tableData, NativeCryptoHelper.DecryptPayloadText(37370), 1, 2, Element.ALIGN_CENTER, 5, tableSumFont, null);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(firstTotal.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableSumFont, null);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(secondTotal.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableSumFont, null);
                myPdf.AddTableCell(tableData, WriteCommon.ConvertToJe(thirdTotal.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, tableSumFont, null);
            }
           
            chapter.Add(tableData);
            #endregion

            // Appends a page break to the chapter, so whatever follows it in the document starts
            // on a fresh page.
            chapter.NewPage();
            // The chapter is written only here, so everything added to it above must already be in
            // place.
            myPdf.PdfDocument.Add(chapter);
        }
        
    }
}
