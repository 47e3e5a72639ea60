/*
 * Builds a PDF chapter that lists items from gc.ListCsxm, each followed by a priced table of the
 * resource entries its children use, with the entry details taken from gc.ListRcjhzMx.
 * WriteItemChapter and WriteItemChapterVariant each set up a section, the fonts, a centred title
 * and one ten-column table. They pass every selected item to a row writer that appends to that one
 * shared table, then place the table in the section and start a new page. WriteItemRows merges
 * resource entries by RcjId across an item's children, sums their quantities, applies an
 * adjustment factor to the price and ends each item with a total row. All labels and dictionary
 * keys are strings returned by NativeCryptoHelper.DecryptPayloadText.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PdfReports2
{
    using PdfReportWriter = PdfWriting.PdfReportWriter;
    using WriteCommon = Alvorio.CreatePdf.WriteCommon;
    using NativeCryptoHelper = Resources.NativeCryptoHelper;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes one chapter that holds a table of items whose Bb is exactly the empty string; an
        /// item with a null Bb does not match the filter and is left out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemChapter(XmData xm, Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // The layout must be set before AddSection2 so that the section opens with that
            // layout.
            pdfCommon.SetPageLayout(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            //小标题样式
            pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表格头样式
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容样式
            Font content_font = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            Paragraph paragraph_title = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 means centred.
            paragraph_title.Alignment = 1;
            section.Add(paragraph_title);
            
            // There are ten relative widths (total 22), so each cell group written below must fill
            // ten columns, or later rows will shift.
            float[] widths = { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreateTable(widths);
            //循环每个清单
            if (gc.ListRcjhzMx.Count > 0)
            {
                // No item is written unless the resource summary list has entries. With an empty
                // summary, an empty table is still added and a new page still starts.
                foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.Bb == ""))
                {
                    WriteItemRows(qb, gc, table, pdfCommon, content_font);
                }
            }
            pdfCommon.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Appends one item block to the shared table: two info lines, a column header, one row per
        /// distinct resource, and a total row. Because many items share one table, every block must
        /// use up exactly ten columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteItemRows(QingBiaoData row, Dwgc gc, PdfPTable table, PdfReportWriter pdfCommon,
            Font content_font)
        {
            // Each info line pairs a cell ending in 6 with a cell ending in 4, so each pair totals
            // the ten table columns.
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc, content_font, 1, 6);
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(24386), content_font, 1, 4);
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(53794) + row.Bh, content_font, 1, 6);
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(53808) + row.Dw, content_font, 1, 4);
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(53818) + row.Mc, content_font, 1, 6);
            iTextAddCell(table, NativeCryptoHelper.DecryptPayloadText(53832) + WriteCommon.ConvertToJe(row.Sl.ToString()), content_font, 1, 4);
            // The eleven header cells are eight with 2,1, one with 1,2 and two with 1,1; the two
            // 1,1 cells come last.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53842), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53850), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53880), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53898), 1, 2, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 2, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53914), 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(53922), 1, 1, 1, 5, content_font);
            

            // Maps RcjId to a string record of that resource, so that one resource used by several
            // children becomes a single row.
            Dictionary<String, Dictionary<string, string>> gr_dic = new Dictionary<string, Dictionary<string, string>>();
            foreach (QingBiaoData child in row.Children)
            {
                foreach (QingBiaoData rcj in child.ListRcj)
                {
                    // This is a linear search of the summary list for each entry. An entry with no
                    // match is skipped and adds neither a row nor any amount.
                    QingBiaoData rcj_model = gc.ListRcjhzMx.Where(o => o.RcjId == rcj.RcjId).FirstOrDefault();
                    if (rcj_model != null)
                    {
                        Dictionary<String, string> data;
                        if (!gr_dic.ContainsKey(rcj.RcjId))
                        {
                            data = new Dictionary<String, string>();
                            // The first quantity is the entry's per-unit amount times the child's
                            // quantity, for example 1.5 × 2 = 3.
                            data.Add(NativeCryptoHelper.DecryptPayloadText(53930), (rcj.Sl * child.Sl).ToString());
                            data.Add(NativeCryptoHelper.DecryptPayloadText(12252), rcj_model.Mc);
                            data.Add(NativeCryptoHelper.DecryptPayloadText(12328), rcj_model.Dw);
                            data.Add(NativeCryptoHelper.DecryptPayloadText(12366), rcj_model.Dj.ToString());
                            // Each DicData lookup uses the indexer, which throws
                            // KeyNotFoundException when the summary entry lacks that key.
                            data.Add(NativeCryptoHelper.DecryptPayloadText(25822), rcj_model.DicData[NativeCryptoHelper.DecryptPayloadText(25822)]);
                            data.Add(NativeCryptoHelper.DecryptPayloadText(25836), rcj_model.DicData[NativeCryptoHelper.DecryptPayloadText(25836)]);
                            data.Add(NativeCryptoHelper.DecryptPayloadText(12214), rcj_model.Bh);
                            data.Add(NativeCryptoHelper.DecryptPayloadText(53944), rcj_model.DicData[NativeCryptoHelper.DecryptPayloadText(53944)]);
                            gr_dic.Add(rcj.RcjId, data);
                        }
                        else
                        {
                            // A later use of the same resource adds to the stored quantity. For
                            // example, 3 plus 0.5 × 4 gives 5. The quantity is stored as a string,
                            // so it is parsed again here, and an empty value is replaced by a
                            // decrypted fallback first.
                            decimal sl1 = Convert.ToDecimal(gr_dic[rcj.RcjId][NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gr_dic[rcj.RcjId][NativeCryptoHelper.DecryptPayloadText(53930)]);
                            gr_dic[rcj.RcjId][NativeCryptoHelper.DecryptPayloadText(53930)] = (sl1 + rcj.Sl * child.Sl).ToString();
                        }
                    }
                }
            }
            // i numbers the rows from 1 again for every item, and gr_fhj holds that item's running
            // total.
            int i = 1;
            decimal gr_fhj = 0;
            // Rows appear in the order the dictionary enumerates its keys. Each row is exactly ten
            // cells: number, code, name, unit, quantity, two price fields, adjusted price, line
            // amount and a blank cell.
            foreach (string key in gr_dic.Keys)
            {
                // The quantity is parsed with Convert.ToDecimal, so the current culture's number
                // format applies.
                decimal gr_sl = Convert.ToDecimal(gr_dic[key][NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gr_dic[key][NativeCryptoHelper.DecryptPayloadText(53930)]);
                pdfCommon.AddTableCell(table, (i++).ToString(), 1, 1, 1, 5, content_font);
                pdfCommon.AddTableCell(table, gr_dic[key][NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, content_font);
                pdfCommon.AddFormattedCell(table, gr_dic[key][NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, content_font, NativeCryptoHelper.DecryptPayloadText(26516));
                pdfCommon.AddFormattedCell(table, gr_dic[key][NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, content_font, NativeCryptoHelper.DecryptPayloadText(26516));
                // The quantity is shown rounded to three places, but the line amount below uses
                // the unrounded value.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gr_sl, 3).ToString()), 1, 1, 2, 5, content_font);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(gr_dic[key][NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, content_font);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(gr_dic[key][NativeCryptoHelper.DecryptPayloadText(25836)]), 1, 1, 2, 5, content_font);
                // The adjusted price starts from one stored field. It is then multiplied by a
                // decrypted factor when the type field equals one of two decrypted values, and is
                // left as it is otherwise.
                decimal cl_adjust = Convert.ToDecimal(gr_dic[key][NativeCryptoHelper.DecryptPayloadText(25822)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : gr_dic[key][NativeCryptoHelper.DecryptPayloadText(25822)]);
                if (gr_dic[key][NativeCryptoHelper.DecryptPayloadText(53944)] == NativeCryptoHelper.DecryptPayloadText(53962))
                {
                    cl_adjust = cl_adjust * Convert.ToDecimal(NativeCryptoHelper.DecryptPayloadText(53970));
                }
                else if (gr_dic[key][NativeCryptoHelper.DecryptPayloadText(53944)] == NativeCryptoHelper.DecryptPayloadText(53982))
                {
                    cl_adjust = cl_adjust * Convert.ToDecimal(NativeCryptoHelper.DecryptPayloadText(53990));
                }
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cl_adjust, 2).ToString()), 1, 1, 2, 5, content_font);
                // The line amount uses the unrounded adjusted price. For example, a price of
                // 1.2345 is shown as 1.23, while 4 × 1.2345 = 4.938 is shown as 4.94, not 4.92.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cl_adjust * gr_sl, 2).ToString()), 1, 1, 2, 5, content_font);
                pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, content_font);
                // The total adds up the line amounts already rounded to two places, so it matches
                // the sum of the shown amounts.
                gr_fhj = gr_fhj + WriteCommon.MathRound(cl_adjust * gr_sl, 2);
            }
            // The total row has nine cells, one of them the 1,2 label cell. The amount cell is
            // eighth in the call order, matching the ninth-column line amounts when the label
            // takes two columns.
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(54002), 1, 2, 1, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gr_fhj, 2).ToString()), 1, 1, 2, 5, content_font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, content_font);
        }

        /// <summary>
        /// Same chapter setup as WriteItemChapter, but items are chosen where XiangMuType equals a
        /// decrypted value, and each one is written by WriteAggregatedRows into the shared table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemChapterVariant(XmData xm, Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageLayout(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            //小标题样式
            pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //表格头样式
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容样式
            Font content_font = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            Paragraph paragraph_title = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph_title.Alignment = 1;
            section.Add(paragraph_title);

            // The table keeps the same ten relative widths as the other chapter.
            float[] widths = { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreateTable(widths);
            //循环每个清单
            if (gc.ListRcjhzMx.Count > 0)
            {
                // As in WriteItemChapter, items are written only when the resource summary list is
                // not empty.
                foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.XiangMuType == NativeCryptoHelper.DecryptPayloadText(54010)))
                {
                    WriteAggregatedRows(qb, gc, table, pdfCommon, content_font);
                }
            }
            // The table is added only after all matching items have been written, so the rows of
            // every item end up in one table in this section.
            pdfCommon.AddElementToSection(table, section);
            section.NewPage();
        }
    }
}
