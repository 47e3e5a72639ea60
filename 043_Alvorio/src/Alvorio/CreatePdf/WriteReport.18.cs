/*
 * Renders two six-column cost tables for one project into the PDF: a day-work table whose entries
 * are grouped into labour, material and machinery, and a general contracting service fee table.
 * Both methods follow the same order: start a new page, create a section under chap, add the title
 * and the project name, fill a PdfPTable whose header repeats on every page, optionally append a
 * total row, then add the table to the section and end it with a page break. Rows come from
 * walking each gc.ListJjcx node's Children and matching other items to a child by comparing their
 * QfID with the child's Fydm. Cells are appended in row order, six per row, so every row must make
 * exactly six AddToCell calls to keep the columns aligned.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 具体其他报表类实现。
    /// 首先，pdf必须新起一页
    /// 对于每份报表，必须创建一个Section somesection = pdfCommon.CreateSection(report.ReportChapter, 1, chap) ;
    /// 在输出每个章节时，只需要一个chunk对象— moreinfo，剩余的表格或者文本并用系统控制对象。
    /// </summary>
    internal partial class WriteReport
    {
        /// <summary>
        /// 将桂林地区计日工表 转pdf
        /// </summary>
        public static void WriteJrg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break and the section come first because every later element is added to
            // section2.
            pdfCommon.NewPage(1);
            Section section2 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //写标题
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体",
                18f, Font.BOLD, Color.BLACK));
            // This title uses a fixed 宋体 18pt bold font rather than the report.ReportTitle font
            // settings that WriteZcbfw_GX uses.
            p.Alignment = Element.ALIGN_CENTER;
            section2.Add(p);


            //写工程名称
            Phrase gcmc1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体",
               9, Font.NORMAL, Color.BLACK));
            Chunk gcmc2 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体",
               9, Font.NORMAL, Color.BLACK));
            // Appending the chunk to the phrase makes the label and the project name flow as one
            // line.
            gcmc1.Add(gcmc2);
            section2.Add(gcmc1);


            //写表格
            float[] widths = { 1f, 6f, 2f, 2f, 2f, 2f };
            // The header and body fonts come from the report's configured styles, so changing the
            // report settings restyles the table without any code change.
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
           report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
           report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Widths are relative. Of the 15 parts, the item name column gets 6, which is 40% of
            // the table width, and the number column gets 1.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            /*API
             * 设置表格标题行数。1为每页均显示表头（标题行数为1）；0为只在第一页显示表头（标题行数为0）
             */
            table.HeaderRows = 1;
            
            //写表头
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, fontHeader);
            // Each call appends one cell to the current row, and the six calls here fill the
            // single header row.
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "合价（元)", 1, 1, 1, 5, fontHeader);

            // Grand total over every child and all three categories, built from the unrounded
            // subtotals.
            decimal hjCount = new decimal(0);//合计


            //写内容
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                // Each child yields a heading row with its Fymc, followed by the labour, material
                // and machinery blocks. Each block is a subtotal row and then its detail rows.
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    // Heading row: the name goes in the second column and the other five cells
                    // stay blank to complete the row.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, subqfch.DicData["Fymc"], 1, 1, 0, 5, fontContent);


                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);

                    //一、人工费
                    decimal hjLaborFee = new decimal(0);
                    // The subtotals are declared inside the child loop, so they restart at zero
                    // for each child.
                    decimal hjMaterialFee = new decimal(0);
                    decimal hjMachineFee = new decimal(0);
                    // The first pass only sums Hj for items with Fylb "1" under matching 取费项目EX
                    // entries, so the subtotal row can be printed above the detail rows it covers.
                    // The filter in the detail loop below must stay identical, or the subtotal
                    // will not match the listed rows.
                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "1"))
                        {
                            hjLaborFee += guige.Hj;
                        }
                    pdfCommon.AddToCell(table, "一", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "人工", 1, 1, 0, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    // The subtotal is rounded to 2 places only for display; hjCount receives the
                    // unrounded value.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjLaborFee, 2).ToString()), 1, 1, 2, 5, fontContent);
                    hjCount += hjLaborFee;
                    // The second pass over the same filter emits one detail row per labour item.
                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "1"))
                        {
                            // Sl is read as text from DicData and shown rounded to 3 places, while
                            // Dj and Hj are printed as stored.
                            decimal sl1 = WriteCommon.ConvertToDecimal(guige.DicData["Sl"]);
                            pdfCommon.AddToCell(table, guige.Xh, 1, 1, 1, 5, fontContent);
                            pdfCommon.AddToCell(table, guige.Mc, 1, 1, 0, 5, fontContent, "");
                            pdfCommon.AddToCell(table, guige.Dw, 1, 1, 1, 5, fontContent, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl1, 3).ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Dj.ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Hj.ToString()), 1, 1, 2, 5, fontContent);
                            hjLaborFee += guige.Hj;
                        }
                    }


                    //二、材料费
                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "2"))
                        {
                            // Material uses the same two-pass layout with Fylb "2".
                            hjMaterialFee += guige.Hj;
                        }
                    pdfCommon.AddToCell(table, "二", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "材料", 1, 1, 0, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjMaterialFee, 2).ToString()), 1, 1, 2, 5, fontContent);
                    // The material subtotal is added to the grand total at the same point as the
                    // labour one, before its detail rows are written.
                    hjCount += hjMaterialFee;

                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "2"))
                        {
                            decimal sl1 = WriteCommon.ConvertToDecimal(guige.DicData["Sl"]);
                            pdfCommon.AddToCell(table, guige.Xh, 1, 1, 1, 5, fontContent);
                            pdfCommon.AddToCell(table, guige.Mc, 1, 1, 0, 5, fontContent, "");
                            pdfCommon.AddToCell(table, guige.Dw, 1, 1, 1, 5, fontContent, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl1, 3).ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Dj.ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Hj.ToString()), 1, 1, 2, 5, fontContent);
                            hjMaterialFee += guige.Hj;
                        }
                    }



                    //三、机械费

                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "3"))
                        {
                            // Machinery uses the same two-pass layout with Fylb "3". A child with
                            // no matching items still prints all three category rows, each with a
                            // zero subtotal.
                            hjMachineFee += guige.Hj;
                        }
                    pdfCommon.AddToCell(table, "三", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "施工机械", 1, 1, 0, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjMachineFee, 2).ToString()), 1, 1, 2, 5, fontContent);
                    // After this line hjCount holds the labour, material and machinery subtotals
                    // of every child processed so far.
                    hjCount += hjMachineFee;

                    foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.取费项目EX && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData guige in qtxm.Children.Where(o => o.Fylb == "3"))
                        {
                            decimal sl1 = WriteCommon.ConvertToDecimal(guige.DicData["Sl"]);
                            pdfCommon.AddToCell(table, guige.Xh, 1, 1, 1, 5, fontContent);
                            pdfCommon.AddToCell(table, guige.Mc, 1, 1, 0, 5, fontContent, "");
                            pdfCommon.AddToCell(table, guige.Dw, 1, 1, 1, 5, fontContent, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl1, 3).ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Dj.ToString()), 1, 1, 2, 5, fontContent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guige.Hj.ToString()), 1, 1, 2, 5, fontContent);
                            hjMachineFee += guige.Hj;
                        }
                    }


                }
            }


            //写合计行
            if (report.ReportTableSum.IsPrint)
            {
                // The total row is written only when the report enables it; otherwise hjCount is
                // computed but not shown.
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font,
                    report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "总计", 1, 1, 1, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                // The total is rounded once from the unrounded subtotals, so it can differ in the
                // last cent from the sum of the printed subtotals.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjCount, 2).ToString()), 1, 1, 2, 5, fontSum);
            }

            // The table joins the section only after all rows exist, and the page break then makes
            // the next report begin on a fresh page.
            pdfCommon.AddInSection(table, section2);
            section2.NewPage();
        }


        /// <summary>
        /// 将桂林地区总承包服务费 转pdf
        /// </summary>
        public static void WriteZcbfw_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section2 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //写标题
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Unlike WriteJrg_GX, the title font here comes from report.ReportTitle.
            p.Alignment = Element.ALIGN_CENTER;
            section2.Add(p);

            //写表格
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // These fonts are created before the project name line but are used only in the table.
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //写工程名称
            Phrase gcmc1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体",
                9, Font.NORMAL, Color.BLACK));
            Chunk gcmc2 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体",
                9, Font.NORMAL, Color.BLACK));
            gcmc1.Add(gcmc2);
            section2.Add(gcmc1);


            // The name column gets 4 of 13 relative parts, about 31% of the width, which is
            // narrower than in the day-work table.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // The header row is repeated on each page, as in WriteJrg_GX.
            table.HeaderRows = 1;
            //写表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fontHeader);

            // Sum for the total row, filled only from items that pass the Xmlb test further down.
            decimal hjCount = new decimal(0);//合计
            //写内容
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                // Each child first gets a heading row carrying its Fymc, padded with five blank
                // cells.
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    //各项费用分类行(每个子节点的第一行)
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, subqfch.DicData["Fymc"], 1, 1, 0, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontContent);

                    // The sequence number restarts at 1 for each child and advances only for
                    // printed rows. For example, matching items with Xmlb 8, 7, 8 are numbered 1
                    // and 2.
                    int i = 1;
                    // Every ListQtxm item whose QfID equals the child's Fydm is visited; unlike
                    // the day-work table, no DataType filter is applied.
                    foreach (QingBiaoData bfw in gc.ListQtxm.Where(o =>  o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    //只列出8类型条数
                    {
                        // Codes listed in types are the Xmlb values that get a row of their own.
                        // Array.IndexOf returns -1 for a code that is absent, so adding codes here
                        // shows more kinds of items.
                        string[] types = { "8" };
                        if (Array.IndexOf(types, bfw.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, fontContent);//序号
                            pdfCommon.AddToCell(table, bfw.Mc, 1, 1, 0, 5, fontContent, "");//项目名称
                            // The calculation base and the amount are formatted by ConvertToJe and
                            // the rate by ConvertToFl, while the service content comes from
                            // DicData["Bz"].
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(bfw.Js.ToString()), 1, 1, 2, 5, fontContent);//计算基础
                            pdfCommon.AddToCell(table, bfw.DicData["Bz"], 1, 1, 0, 5, fontContent, "");//服务内容
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(bfw.Fl.ToString()), 1, 1, 2, 5, fontContent);//费率
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(bfw.Hj.ToString()), 1, 1, 2, 5, fontContent);//金额

                        }
                        // The total sums Hj only for items with Xmlb "7". This test is separate
                        // from the printing filter above, so those items add to the sum without a
                        // row of their own in this table.
                        if (bfw.Xmlb == "7")
                            hjCount += bfw.Hj;//累计合计

                    }

                }

            }

            //写合计行
            if (report.ReportTableSum.IsPrint)
            {
                // The total row, labelled 合计, is written only when the report enables it, using
                // its own font.
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font,
                    report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjCount, 2).ToString()), 1, 1, 2, 5, fontSum);

            }

            // As in WriteJrg_GX, the finished table is added to the section and the section is
            // closed with a page break.
            pdfCommon.AddInSection(table, section2);
            section2.NewPage();
        }
    }
}
