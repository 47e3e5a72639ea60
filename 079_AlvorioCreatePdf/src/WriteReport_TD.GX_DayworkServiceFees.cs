/*
 * Builds two report pages for one unit project in the PDF: a daywork table and a general-contract
 * service fee table. Both methods follow the same sequence. They start a new page, open a section
 * under the given chapter, and write the title and project name. They then fill a six-column table
 * that has a header row, with rows grouped under each fee standard found among the children of
 * gc.ListJjcx. Finally they optionally append a total row, add the table to the section and break
 * the page. Items belong to a fee standard when their QfID entry equals the standard's Fydm entry,
 * and money is summed as decimal and rounded only when printed.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;
namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {

        /// <summary>
        /// 生成计日工表
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="chap">段落</param>
        /// <param name="report">报表配置对象</param>
        /// <param name="pdfCommon">PDF对象公共方法</param>
        public static  void WriteJrg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            //设置新段落
            pdfCommon.NewPage(1);
            //创建新标题
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1 , chap);
            //输出报表标题
            Paragraph p = new Paragraph(report.ReportTitle.Title,pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            p.Alignment = Element.ALIGN_CENTER;
            section.Add(p);
            //生成工程名称
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The project name from gc.Mc is appended to the label phrase, so label and name print
            // together as one phrase.
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            //设置表格
            float[] widths = { 1f, 6f, 2f, 2f, 2f, 2f };
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // Relative widths add up to 15 shares, so the item name column gets 6/15, or 40% of
            // the table width, and each of the other four value columns gets 2/15.
            PdfPTable table = pdfCommon.CreatePDFTable( widths);
            // With one header row, the first six cells added below form the header, and iTextSharp
            // repeats that row when the table runs onto another page.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "合价（元)", 1, 1, 1, 0x5, headerFont);
 
            // Grand total across every fee standard and all three cost categories. It is fed only
            // from the category subtotals, never from the detail loops.
            decimal hj = 0;
            // Only the second level is used: each child of an entry in ListJjcx is one fee
            // standard, and the top-level entries produce no row of their own.
            foreach (QingBiaoData subqfge in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in subqfge.Children)
                {
                    //输出取费类别

                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    // The fee standard label row is a blank first cell plus one cell given the 1,
                    // 5 arguments. The total row below uses the same split.
                    pdfCommon.AddToCell(table, "取费标准ID：" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1,5, 0, 0x5, contentFont);
                    //人工费
                    decimal sum = 0;
                    // First pass for labour (Fylb "1"). The subtotal row has to be added before
                    // its detail rows because cells are appended to the table in order, so the
                    // amount is computed in a separate loop with the same filter. The filter keeps
                    // items of DataType Jrg whose QfID matches this standard's Fydm.
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o =>  o.Fylb == "1"))
                        {
                            sum += subqt.Hj;
                        }
                    }
                    pdfCommon.AddToCell(table, "一", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "人工", 1, 1, 0, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    // For example, labour children with Hj 120.456 and 79.5 give sum 199.956,
                    // which is rounded to 199.96 before ConvertToJe formats it.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, 0x5, contentFont);
                    // The unrounded subtotal is added, so the grand total is rounded only once.
                    // For example, two subtotals of 0.004 each print as 0.00, but hj of 0.008
                    // prints as 0.01.
                    hj += sum;
                    // Second pass over the same filter prints one detail row per labour item under
                    // the subtotal. Rows follow the order of ListQtxmEx and then of each item's
                    // children.
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o => o.Fylb == "1"))
                        {
                            // Quantity comes from the Sl entry through ConvertToDecimal and is
                            // shown rounded to three places. Unit price Dj and amount Hj are
                            // printed as stored, without rounding.
                            decimal sl = WriteCommon.ConvertToDecimal(subqt.DicData["Sl"]);
                            pdfCommon.AddToCell(table, subqt.Xh, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Mc, 1, 1, 0, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Dw, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 3).ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Dj.ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Hj.ToString()), 1, 1, 2, 0x5, contentFont);
                            sum += subqt.Hj;
                        }
                    }
                    //材料费
                    decimal clf = 0;
                    // Materials (Fylb "2") repeat the labour pattern: a subtotal pass, a subtotal
                    // row added to hj, then a detail pass. Children whose Fylb is not "1", "2" or
                    // "3" never appear in any row and never reach hj.
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o =>  o.Fylb == "2"))
                        {
                            clf += subqt.Hj;
                        }
                    }
                    pdfCommon.AddToCell(table, "二", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "材料", 1, 1, 0, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, 2, 0x5, contentFont);
                    hj += clf;
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o =>o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o =>  o.Fylb == "2"))
                        {
                            decimal sl = WriteCommon.ConvertToDecimal(subqt.DicData["Sl"]);
                            pdfCommon.AddToCell(table, subqt.Xh, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Mc, 1, 1, 0, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Dw, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 3).ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Dj.ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Hj.ToString()), 1, 1, 2, 0x5, contentFont);
                            clf += subqt.Hj;
                        }
                    }
                    //施工机械
                    decimal sgjx = 0;
                    // Construction machinery (Fylb "3") is the last category for each fee standard
                    // and uses the same two-pass layout as labour and materials.
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o => o.Fylb == "3"))
                        {
                            sgjx += subqt.Hj;
                        }
                    }
                    pdfCommon.AddToCell(table, "三", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "施工机械", 1, 1, 0, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sgjx, 2).ToString()), 1, 1, 2, 0x5, contentFont);
                    hj += sgjx;
                    foreach (QingBiaoData subex in gc.ListQtxmEx.Where(o =>o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData subqt in subex.Children.Where(o =>o.Fylb == "3"))
                        {
                            decimal sl = WriteCommon.ConvertToDecimal(subqt.DicData["Sl"]);
                            pdfCommon.AddToCell(table, subqt.Xh, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Mc, 1, 1, 0, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Dw, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 3).ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Dj.ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Hj.ToString()), 1, 1, 2, 0x5, contentFont);
                            sgjx += subqt.Hj;
                        }
                    }
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                // The total row is written only when the report enables it, but hj is accumulated
                // either way. The total label cell takes the 1, 5 arguments, leaving the last
                // column for the amount.
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "总计", 1, 5, 1, 0x5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 0x5, sumFont);
            }
            // The table is attached to the section only after every row exists. The page break
            // that follows keeps the next report off this page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// 生成总承包服务费计价表
        /// </summary>
        /// <param name="gc">单位工程</param>
        /// <param name="chap">段落</param>
        /// <param name="report">报表配置对象</param>
        /// <param name="pdfCommon">PDF对象公共方法</param>
        public static void WriteZcbfw_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //设置新段落
            pdfCommon.NewPage(1);
            //创建新标题
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //输出报表标题
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Unlike the daywork table, which fixes an 18-point bold title font, this title uses
            // the font settings from report.ReportTitle.
            paraTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTitle);
            //设置表格
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //生成工程名称
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            //生成表格
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            // Widths add up to 13 shares, so the item name column gets 4/13, or about 31% of the
            // width.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 0x5, headerFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 0x5, headerFont);
            // Running total for the sum row, built from items whose Xmlb is "7" as checked further
            // down.
            decimal hj = 0;
            foreach (QingBiaoData subqfge in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in subqfge.Children)
                {
                    //输出取费类别
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 0x5, contentFont);
                    // Same label row layout as the daywork table: one blank cell, then one cell
                    // with the fee standard's Fydm and Fymc, given the 1, 5 arguments.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"]+")",1 ,5, 1, 0x5, contentFont);
                    // ListQtxm is read flat, with no DataType filter and no child level. Items are
                    // tied to the current fee standard only through QfID, so an item whose QfID
                    // matches no listed standard is never printed or summed.
                    foreach (QingBiaoData subqt in gc.ListQtxm.Where(o =>o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only items whose Xmlb appears in this one-element array get a printed
                        // row. Adding more codes to the array would print those categories too.
                        if (new string[] { "8" }.Contains(subqt.Xmlb))
                        {
                            pdfCommon.AddToCell(table, subqt.Xh, 1, 1, 1, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.Mc, 1, 1, 0, 0x5, contentFont);
                            // The calculation base Js is formatted as money and the rate Fl
                            // through ConvertToFl. The service content text comes from the Bz
                            // entry.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Js.ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, subqt.DicData["Bz"], 1, 1, 0, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(subqt.Fl.ToString()), 1, 1, 2, 0x5, contentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subqt.Hj.ToString()), 1, 1, 2, 0x5, contentFont);
                        }
                        // This check is independent of the printing check above. Printing depends
                        // on Xmlb "8", while the running total adds Hj only for Xmlb "7".
                        if (subqt.Xmlb == "7")
                        {
                            hj += subqt.Hj;
                        }
                    }                  
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                // The total row fills all six columns individually: "合计" in the name column,
                // blanks elsewhere, and hj rounded to two places in the amount column. For
                // example, Xmlb "7" items of 1500.255 and 300.1 give hj 1800.355, which is rounded
                // to two places before formatting.
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 0x5, sumFont);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 0x5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 0x5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 0x5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 0x5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 0x5, sumFont);
            }
            // As in the daywork table, the finished table is added to the section and the page is
            // broken, so the next report starts fresh.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }


    }
}
