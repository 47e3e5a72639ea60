/*
 * Builds one section of a PDF report: a titled section with the unit name and a six-column table
 * of amounts, grouped by name and then by three work categories. BuildReportSection chooses
 * between two nearly identical layouts using DicData["DataState"] (and, for the first layout,
 * XmType). If neither condition matches, it adds nothing. For each child of every ListJjcx entry,
 * it writes a name row. Then, for each category, it writes a subtotal row followed by the
 * ListQtxmEx detail rows behind it, adding each subtotal to a running grand total. The finished
 * table, with an optional sum row, is handed to the writer for the section.
 */
using System.Runtime.CompilerServices;
namespace PdfReports2
{
    using System.Data;
    using System.Linq;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method. The method returns without touching
        /// chapter when DataState is neither "10" nor "99", or when it is "10" but XmType is a
        /// different string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildReportSection(DataBaseInterFace.Model.XmData xmData, DataBaseInterFace.Model.Dwgc reportData,
            iTextSharp.text.Chapter chapter, ReportModels.ReportEntry reportEntry, PdfWriting.PdfReportWriter writer)
        {
            // The first layout needs both the project type and state "10". Its section name and
            // title come from reportEntry, while the archive layout uses fixed text for both.
            if (xmData.Xmxx.DicData["XmType"] == "房建房屋建筑工程" && reportData.DicData["DataState"] == "10")
            {
                // The depth is set on the shared writer before AddSection2 builds the level-1
                // section under chapter. The archive branch keeps the same order.
                writer.SetSectionDepth(1);
                iTextSharp.text.Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
                var title = new iTextSharp.text.Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont("CHINESE_SIMPLIFIED", 18, 1, Alvorio.CreatePdf.Color.BLACK));
                // In iTextSharp, alignment 1 is centre alignment, so the title is centred across
                // the page.
                title.Alignment = 1;
                section.Add(title);
                // The unit name is added as a Chunk to the label Phrase, so the label and name
                // print together below the title.
                iTextSharp.text.Phrase phs = new iTextSharp.text.Phrase("单位工程名称：", writer.CreateFont("CHINESE_SIMPLIFIED", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont("CHINESE_SIMPLIFIED", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                phs.Add(nameChunk);
                section.Add(phs);
                // These are relative widths totalling 15 parts. The name column gets 6 parts
                // (40%), the number column 1 part, and unit, quantity, price and amount get 2
                // parts each.
                var widths = new float[] { 1f, 6f, 2f, 2f, 2f, 2f };
                iTextSharp.text.Font headFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                iTextSharp.text.Font contFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
                // HeaderRows = 1 makes PdfPTable treat the first row of cells as a header, which
                // iTextSharp repeats at the top of each page the table runs onto.
                table.HeaderRows = 1;
                // The header fixes the column order: number, name, unit, quantity, price, amount.
                // Every later row writes six cells in this order, so adding or dropping a cell in
                // any row would push the cells after it into the wrong columns.
                writer.AddTableCell(table, "序号", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "项目名称", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "单位", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "数量", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "单价", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "金额（元）", 1, 1, 1, 5, headFont, null);
                // dday is the grand total across all names and all three categories. It collects
                // the unrounded subtotals, so rounding is applied only once, at the sum row. For
                // subtotals 10.004 and 20.004, dday holds 30.008 until that final MathRound.
                decimal dday = 0;
                // An outer ListJjcx entry gets no row of its own. Only its Children are listed,
                // and each is identified by its DicData["QdMxName"].
                foreach (var jjm in reportData.ListJjcx)
                {
                    foreach (var jjmc in jjm.Children)
                    {
                        // In the name row, only the second cell holds text. That QdMxName is also
                        // the key the category queries below match against ListQtxmEx entries.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, jjmc.DicData["QdMxName"], 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        //1.1 建筑工程
                        decimal jzgcday = 0;
                        // All three subtotals restart at zero for each child. A category with no
                        // matching items therefore still prints its row, with MathRound(0, 2) as
                        // the amount.
                        decimal azgcday = 0;
                        decimal szgcday = 0;
                        // This query takes ListQtxmEx entries whose Sj equals the current name,
                        // flattens their Children, and keeps the children whose own Sj is the
                        // category label. Their Hj values are summed, so children with Hj 120.5
                        // and 79.5 give a subtotal of 200. The detail loop reruns the same query,
                        // so it lists exactly the items summed here.
                        foreach (var jzgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "建筑工程"))
                        {
                            jzgcday += jzgc.Hj;
                        }
                        // Category rows always carry the fixed numbers 1.1, 1.2 and 1.3 under
                        // every name. Detail rows take their number from each item's Xh.
                        writer.AddTableCell(table, "1.1", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "建筑工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        // The subtotal goes through MathRound with 2 and then ConvertToJe only for
                        // display. The unrounded value is what dday receives on the next line.
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(jzgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        dday += jzgcday;
                        // Detail rows follow their subtotal row in query order. Name and unit are
                        // written with AddAlignedTableCell and "LEFT". Quantity, price and amount
                        // are passed to ConvertToJe from their ToString text without MathRound, so
                        // they appear at their stored precision.
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "建筑工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            jzgcday += qzxm.Hj;
                        }
                        //1.2 安装工程
                        foreach (var azgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "安装工程"))
                        {
                            // Installation items are picked and summed exactly like the
                            // construction items; only the category label in the final Where
                            // differs.
                            azgcday += azgc.Hj;
                        }
                        writer.AddTableCell(table, "1.2", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "安装工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        // As with 1.1, only the displayed subtotal is rounded.
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(azgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        // dday grows by the installation subtotal as summed in the loop above,
                        // before any detail row for this category is written.
                        dday += azgcday;
                        // Installation detail rows are written under the 1.2 row. Each row again
                        // has six cells: number, name, unit, quantity, price, amount.
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "安装工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            azgcday += qzxm.Hj;
                        }
                        //1.3 市政工程
                        foreach (var szgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "市政工程"))
                        {
                            // The municipal category closes each name's block. After its detail
                            // rows, the next child of ListJjcx starts with its own name row.
                            szgcday += szgc.Hj;
                        }
                        writer.AddTableCell(table, "1.3", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "市政工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        // The rounded municipal subtotal is displayed here, and the unrounded
                        // value is added to dday on the next line.
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(szgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        dday += szgcday;
                        // These are the last detail rows for this name. When the loops end, dday
                        // holds the 1.1, 1.2 and 1.3 subtotals of every child of every ListJjcx
                        // entry.
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "市政工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            szgcday += qzxm.Hj;
                        }
                    }
                }
                // The closing sum row is written only when ReportTableSum.IsPrint is set. dday is
                // computed either way, and the row uses its own font built from ReportTableSum.
                if (reportEntry.ReportTableSum.IsPrint)
                {
                    iTextSharp.text.Font allsumheadFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    // The label goes in the name column, the last cell holds the grand total, and
                    // the four other cells stay empty, keeping the row at six cells.
                    writer.AddTableCell(table, "建筑工程分项合计：", 1, 1, 1, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    // Rounding is applied to the unrounded grand total, so the printed total need
                    // not equal the sum of the printed subtotals. For example, subtotals 0.006 and
                    // 0.006 show as 0.01 each but total 0.012 before rounding.
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(dday, 2).ToString()), 1, 1, 2, 5, allsumheadFont, null);
                }
                // The table is attached only after every row, including the optional sum row, has
                // been added. This keeps the header, body and sum row together in one element.
                writer.AddElementToSection(table, section);
                // NewPage on the iTextSharp Section adds a page break after this section's
                // content, so whatever follows starts on a fresh page.
                section.NewPage();
            }
            else if (reportData.DicData["DataState"] == "99")
            {
                // The archive layout runs for DataState "99" whatever XmType is. It repeats the
                // first layout step for step, except that the section name and title are fixed
                // text instead of reportEntry.ReportChapter and ReportTitle.Title. Fonts and the
                // sum-row switch still come from reportEntry.
                writer.SetSectionDepth(1);
                // The same fixed string is used both as the section name given to AddSection2 and,
                // on the next line, as the printed centred title.
                iTextSharp.text.Section section = writer.AddSection2("单位工程（建筑工程）计价汇总表（存档版）", 1, chapter);
                var title = new iTextSharp.text.Paragraph("单位工程（建筑工程）计价汇总表（存档版）", writer.CreateFont("CHINESE_SIMPLIFIED", 18, 1, Alvorio.CreatePdf.Color.BLACK));
                title.Alignment = 1;
                section.Add(title);
                iTextSharp.text.Phrase phs = new iTextSharp.text.Phrase("单位工程名称：", writer.CreateFont("CHINESE_SIMPLIFIED", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                iTextSharp.text.Chunk nameChunk = new iTextSharp.text.Chunk(reportData.Mc, writer.CreateFont("CHINESE_SIMPLIFIED", 9, 0, Alvorio.CreatePdf.Color.BLACK));
                phs.Add(nameChunk);
                section.Add(phs);
                // Widths, fonts and header cells match the first layout, so both versions print
                // the same six columns in the same proportions.
                var widths = new float[] { 1f, 6f, 2f, 2f, 2f, 2f };
                iTextSharp.text.Font headFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
                iTextSharp.text.Font contFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
                iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
                table.HeaderRows = 1;
                writer.AddTableCell(table, "序号", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "项目名称", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "单位", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "数量", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "单价", 1, 1, 1, 5, headFont, null);
                writer.AddTableCell(table, "金额（元）", 1, 1, 1, 5, headFont, null);
                // The grand total works as in the first layout: unrounded subtotals go into dday,
                // and rounding happens only when the sum row is written.
                decimal dday = 0;
                // Rows for each name and category follow the first layout's order. A change to the
                // rows of one layout must be copied to the other for the two versions to stay
                // alike.
                foreach (var jjm in reportData.ListJjcx)
                {
                    foreach (var jjmc in jjm.Children)
                    {
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, jjmc.DicData["QdMxName"], 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        //1.1 建筑工程
                        decimal jzgcday = 0;
                        decimal azgcday = 0;
                        decimal szgcday = 0;
                        // This is the same query as in the first layout: children of the entries
                        // matching this name whose Sj is the construction label, with their Hj
                        // summed into the subtotal.
                        foreach (var jzgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "建筑工程"))
                        {
                            jzgcday += jzgc.Hj;
                        }
                        writer.AddTableCell(table, "1.1", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "建筑工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        // The subtotal is displayed through MathRound with 2 and ConvertToJe,
                        // while dday takes the unrounded value.
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(jzgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        dday += jzgcday;
                        // Construction detail rows are listed under the 1.1 row, with name and
                        // unit passed "LEFT" and the three numbers formatted by ConvertToJe.
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "建筑工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            jzgcday += qzxm.Hj;
                        }
                        //1.2 安装工程
                        foreach (var azgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "安装工程"))
                        {
                            // Installation children matching this name are summed in the same way
                            // for the 1.2 row.
                            azgcday += azgc.Hj;
                        }
                        writer.AddTableCell(table, "1.2", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "安装工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(azgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        dday += azgcday;
                        // Installation detail rows come from the same query that fed the subtotal
                        // above, so rows and subtotal cover the same items.
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "安装工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            azgcday += qzxm.Hj;
                        }
                        //1.3 市政工程
                        foreach (var szgc in reportData.ListQtxmEx.Where(q => q.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(q => q.Sj == "市政工程"))
                        {
                            // The municipal subtotal is built last, so each name's block ends with
                            // its 1.3 row and items.
                            szgcday += szgc.Hj;
                        }
                        writer.AddTableCell(table, "1.3", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "市政工程", 1, 1, 0, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contFont, null);
                        // The unrounded municipal subtotal joins dday on the next line, after the
                        // rounded value is displayed.
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(szgcday, 2).ToString()), 1, 1, 2, 5, contFont, null);
                        dday += szgcday;
                        foreach (var qzxm in reportData.ListQtxmEx.Where(p => p.Sj == jjmc.DicData["QdMxName"]).SelectMany(q => q.Children).Where(p => p.Sj == "市政工程"))
                        {
                            writer.AddTableCell(table, qzxm.Xh, 1, 1, 1, 5, contFont, null);
                            writer.AddAlignedTableCell(table, qzxm.Mc, 1, 1, 0, 5, contFont, "LEFT", null);
                            writer.AddAlignedTableCell(table, qzxm.Dw, 1, 1, 1, 5, contFont, "LEFT", null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Sl.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Dj.ToString()), 1, 1, 2, 5, contFont, null);
                            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qzxm.Hj.ToString()), 1, 1, 2, 5, contFont, null);
                            szgcday += qzxm.Hj;
                        }
                    }
                }
                // The sum row is optional here too, controlled by the same ReportTableSum setting
                // and font as in the first layout.
                if (reportEntry.ReportTableSum.IsPrint)
                {
                    iTextSharp.text.Font allsumheadFont = writer.CreateFont(reportEntry.ReportTableSum.Font, reportEntry.ReportTableSum.FontSize, reportEntry.ReportTableSum.FontStyle, reportEntry.ReportTableSum.FontColor);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    // The label is identical to the first layout's. Its amount is dday, which
                    // covers all three categories for every name.
                    writer.AddTableCell(table, "建筑工程分项合计：", 1, 1, 1, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    writer.AddTableCell(table, "", 1, 1, 2, 5, allsumheadFont, null);
                    // The grand total is rounded and formatted once, so it may differ slightly
                    // from adding the printed subtotals.
                    writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(dday, 2).ToString()), 1, 1, 2, 5, allsumheadFont, null);
                }
                // The finished table, with the header row repeating on page breaks, is placed into
                // the archive section.
                writer.AddElementToSection(table, section);
                // A page break follows, so the archive table does not share its last page with
                // later content.
                section.NewPage();
            }
        }
    }
}
