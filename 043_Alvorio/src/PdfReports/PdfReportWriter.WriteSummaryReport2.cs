/*
 * Two report builders each add a section to the given chapter that holds a centred title, a line
 * with data.Mc after the prefix "建设项目名称：", one PdfPTable, optional total rows, and then a page
 * break. WriteSummaryReport2 builds a 12-column table with a two-level header made from nested
 * sub-tables. It fills the rows from data.ListRcjhzMx when that list has items, and from the
 * filtered data.ListQtxmEx otherwise. WriteChildItemReport builds a 6-column table by walking
 * data.ListJjcx, then each item's Children, then the data.ListQtxm rows that match each child. The
 * title, header, content and total fonts come from the ReportEntry, while the project-name line
 * always uses a fixed "宋体" 9-point black font.
 */
using System;
using System.Data;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using Alvorio.CreatePdf;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Writes the summary table into a new section under chapter. The section and title are
        /// added first, then the header, body and total cells in strict left-to-right order, and
        /// the table is attached to the section only after its last cell, so that the total rows
        /// are included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryReport2(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {

            writer.SetReportLevel(1);
            // Every later Add call targets this section rather than chapter, so all of this
            // report's content sits under entry.ReportChapter.
            iTextSharp.text.Section oSection = writer.AddSection2(entry.ReportChapter, 1, chapter);
            iTextSharp.text.Paragraph oPdfContent = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            oPdfContent.Alignment = Element.ALIGN_CENTER;
            oSection.Add(oPdfContent);
            // The header and content fonts are built once here and shared by every cell below,
            // rather than being created per cell.
            Font oHeaderFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);

            Font oContentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            Phrase oPhrase1 = new Phrase("建设项目名称：", writer.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk oChunk1 = new Chunk(data.Mc, writer.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            oPhrase1.Add(oChunk1);
            oSection.Add(oPhrase1);
            // There are twelve relative widths, so every row must supply cells worth exactly 12
            // columns: the header is 1+1+1, plus four sub-tables of 2 each, plus 1, which makes
            // 12.
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable oPdfTable = writer.CreateTable(widths);
            // The whole two-level header is a single outer row because the second level lives
            // inside nested sub-tables, so HeaderRows = 1 is enough for iText to repeat the full
            // header on each new page.
            oPdfTable.HeaderRows = 1;
            writer.AddTableCell(oPdfTable, "序号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "项目名称", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "不含税金额", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            widths = new float[] { 2f, 2f };
            // In this two-column sub-table the first cell spans both columns as its top line, and
            // the next two cells form its second line beneath it.
            PdfPTable oSubTable = writer.CreateTable(widths);
            writer.AddTableCell(oSubTable, "工料机", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "人工费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "材料费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            // The finished sub-table is placed in the outer table as one cell spanning two
            // columns, matching the two columns it holds inside.
            writer.AddElementCell(oPdfTable, oSubTable, 1, 2);
            widths = new float[] { 2f, 2f };
            oSubTable = writer.CreateTable(widths);
            writer.AddTableCell(oSubTable, "措施项目费", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "安文费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "临时设施费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddElementCell(oPdfTable, oSubTable, 1, 2);
            widths = new float[] { 2f, 2f };
            oSubTable = writer.CreateTable(widths);
            writer.AddTableCell(oSubTable, "规费", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "安文费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "临时设施费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddElementCell(oPdfTable, oSubTable, 1, 2);
            widths = new float[] { 2f, 2f };
            oSubTable = writer.CreateTable(widths);
            writer.AddTableCell(oSubTable, "企业管理费", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "安文费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oSubTable, "临时设施费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddElementCell(oPdfTable, oSubTable, 1, 2);
            writer.AddTableCell(oPdfTable, "备注", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            // xh is post-incremented when printed, so the first body row shows "1" and each
            // printed row takes the next number.
            int xh = 1;
            // decRgf collects the values later shown in column 7 of the 合计 row, and decGcf
            // collects the value shown in the 工程费 row.
            decimal decRgf = 0m;
            decimal decGcf = 0m;
            // This is set for each row: only a row with an empty xmmc carries this text in the
            // remark column.
            string xm = "";
            // The choice between sources depends on the count alone. When ListRcjhzMx has items
            // but none has xmbm "ALL", the table gets a header and no body rows, and ListQtxmEx is
            // not used.
            if (data.ListRcjhzMx.Count > 0)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData q in data.ListRcjhzMx)
                {
                    // Rows whose xmbm is not "ALL" are skipped entirely, so they neither take a
                    // sequence number nor add to the sums.
                    if (q.DicData["xmbm"] == "ALL")
                    {
                        xm = "";
                        if (q.DicData["xmmc"] == "")
                        {
                            // decGcf sums the Hj property of the rows with an empty xmmc. For
                            // example, with two "ALL" rows, one having an empty xmmc and Hj 100,
                            // decGcf is 100.
                            decGcf += q.Hj;
                            xm = "工程费";
                        }
                        // An empty jsz counts as 0, while a non-empty value that is not numeric
                        // makes Convert.ToDecimal throw a FormatException. For example, with jsz
                        // values "12.5" and "", decRgf becomes 12.5 + 0 = 12.5.
                        decRgf += Convert.ToDecimal(q.DicData["jsz"] == ""?"0":q.DicData["jsz"]);
                        writer.AddTableCell(oPdfTable, (xh++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        // The code and name are joined by a single space, so a row with an empty
                        // xmmc shows as "ALL ".
                        writer.AddTableCell(oPdfTable, q.DicData["xmbm"] + " " + q.DicData["xmmc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, q.DicData["dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        // Column 4 shows q.Sl after it passes through WriteCommon.MathRound with 3
                        // and then ConvertToJe.
                        writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(q.Sl, 3).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                        // Columns 5 and 8 to 11 are left as empty cells so that each row still
                        // fills all 12 columns, and column 12 carries xm.
                        writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(q.DicData["hj"].ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(q.DicData["jsz"].ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                        writer.AddTableCell(oPdfTable, xm, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                    }
                }
            }
            else
            {
                // The rows taken here are the ListQtxmEx items that pass
                // PredicateCache.Instance.IsDataTypeTen. In this branch decGcf is never added to
                // and stays 0.
                foreach (DataBaseInterFace.Model.QingBiaoData r in data.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeTen))
                {
                    // The same empty-means-zero rule applies to rgf, and this is the value later
                    // totalled in column 7.
                    decRgf += Convert.ToDecimal(r.DicData["rgf"] == "" ? "0" : r.DicData["rgf"]);
                    writer.AddTableCell(oPdfTable, (xh++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, r.DicData["xmbm"] + " " + r.DicData["xmmc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, r.DicData["dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                    // Each of these twelve cells reads its text from DicData by key and passes
                    // amounts through ConvertToJe, ending with the bz text in the remark column.
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["gcl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["zhf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["hj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);

                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["cllf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["gfaqwmf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.DicData["gfsjxxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, r.DicData["bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                }
            }
            // When IsPrint is false, no total rows are written and the two sums go unused.
            if (entry.ReportTableSum.IsPrint)
            {
                Font oSumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // The label spans columns 1 to 6, so the sum lands in column 7. In both branches
                // that column holds the per-row value that was summed, jsz or rgf, and five empty
                // cells complete the 12.
                writer.AddTableCell(oPdfTable, "合计", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decRgf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                // This second total row has the same layout, 6 + 1 + 5 = 12 columns, with decGcf
                // in column 7.
                writer.AddTableCell(oPdfTable, "工程费", 1, 6, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decGcf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
            }
            // The table is attached only after all rows exist. The NewPage call that follows ends
            // the section with a page break, so the next content starts on a fresh page.
            writer.AddElementToSection(oPdfTable, oSection);
            oSection.NewPage();
        }

        /// <summary>
        /// Writes the child-item table into a new section under chapter, using the same title,
        /// project-name line and page-break pattern as the summary report, but with a flat 6-column
        /// header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChildItemReport(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {

            writer.SetReportLevel(1);
            Section oSection = writer.AddSection2(entry.ReportChapter, 1, chapter);
            Paragraph oPdfContent = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            oPdfContent.Alignment = Element.ALIGN_CENTER;
            oSection.Add(oPdfContent);
            Font oHeaderFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font oContentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            Phrase oPhrase1 = new Phrase("建设项目名称：", writer.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk oChunk1 = new Chunk(data.Mc, writer.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            oPhrase1.Add(oChunk1);
            oSection.Add(oPhrase1);
            // The six columns must be filled by every row: the header has six single cells, each
            // child heading is 1 + 5, and each item row has six cells.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f };
            PdfPTable oPdfTable = writer.CreateTable(widths);
            oPdfTable.HeaderRows = 1;
            writer.AddTableCell(oPdfTable, "序号", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "项目名称", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "投标报价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "其中：暂估价", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "人工费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            writer.AddTableCell(oPdfTable, "备注", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oHeaderFont);
            // decHj accumulates the Hj property of the printed rows across all children of all
            // ListJjcx items.
            decimal decHj = 0m;
            // Cast throws an InvalidCastException as soon as it reaches an element that is not a
            // QingBiaoData.
            foreach (DataBaseInterFace.Model.QingBiaoData q in data.ListJjcx.Cast<DataBaseInterFace.Model.QingBiaoData>())
            {
                foreach (DataBaseInterFace.Model.QingBiaoData q2 in q.Children)
                {
                    // Each child gets its own context object carrying q2, and its MatchesCode
                    // method is the filter applied to ListQtxm below.
                    ChildItemContext oContext = new ChildItemContext();
                    oContext.ReferenceData = q2;
                    // An empty first cell plus a heading spanning five columns fills all six
                    // columns. The heading is built from the child's xmmc_edit and qdlb_edit
                    // values and is written even when no ListQtxm row matches.
                    writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                    writer.AddTableCell(oPdfTable, "分部分项工程量清单计价合计-" + q2.DicData["xmmc_edit"] + "-" + q2.DicData["qdlb_edit"] + "清单", 1, 5, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                    foreach (DataBaseInterFace.Model.QingBiaoData r in data.ListQtxm.Where(oContext.MatchesCode))
                    {
                        // The one-element array makes this test the same as comparing Xmlb with
                        // "单项工程". Matching rows of any other Xmlb write no cells and add nothing.
                        if (Array.IndexOf(new string[] { "单项工程" }, r.Xmlb) >= 0)
                        {
                            writer.AddTableCell(oPdfTable, r.Xh, 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oContentFont);
                            writer.AddTableCell(oPdfTable, r.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                            // Column 3 shows r.Hj, which is the same value added to decHj. Columns
                            // 4 and 5 stay empty, and column 6 takes the bz text.
                            writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(r.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                            writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                            writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oContentFont);
                            writer.AddTableCell(oPdfTable, r.DicData["bz"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, oContentFont);
                        }
                        // The total counts the 单项工程 items, the rows printed above, so it is the
                        // sum of the visible amounts.
                        if (r.Xmlb == "单项工程")
                        {
                            // The filter runs separately for each child, so a row that matches two
                            // children is printed twice and its Hj is added twice.
                            decHj += r.Hj;
                        }
                    }
                }
            }
            if (entry.ReportTableSum.IsPrint)
            {
                Font oSumFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // Six cells, with the total in the third column, under the amount column.
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "合计", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, oSumFont);
                // decHj is passed through WriteCommon.MathRound with 2 and then ConvertToJe. With
                // item amounts of 100.25 and 50.5, for example, the value passed on is 150.75.
                writer.AddTableCell(oPdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
                writer.AddTableCell(oPdfTable, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, oSumFont);
            }
            // As in the summary report, the table is attached after its total row and is then
            // followed by a page break.
            writer.AddElementToSection(oPdfTable, oSection);
            oSection.NewPage();
        }
    }
}
