/*
 * Builds three PDF report sections for a unit project with iTextSharp: a general-contract service
 * fee table, the same table with numbered sub-item rows, and a fees-and-tax table. Each method
 * runs the same steps in order: start a page through pdfCommon, create a section under the given
 * chapter, add a centred title and the project name, fill a PdfPTable, optionally add a total row,
 * then put the table in the section and start a new page. Rows are grouped under the children of
 * each gc.ListJjcx entry. Each group's rows come from gc.ListQtxm or gc.ListDwhz, matched by their
 * QfID equalling the child's Fydm. The Report settings supply the fonts and whether the total row
 * is printed.
 */
using DataBaseInterFace.Model;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 创建单位工程-总承包服务费计价表
        /// </summary>
        public static void WriteZcbfw_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //设置纸张大小
            pdfCommon.NewPage(1);

            //创建章
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //创建表格标题
            Paragraph reptitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The title is centred before it is added, so the paragraph is fully set up when the
            // section takes it.
            reptitle.Alignment = Element.ALIGN_CENTER;
            sect.Add(reptitle);

            //定义表格字体
            Font headfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The project name is a separate chunk appended to the label phrase, so label and name
            // stay on one line in the same 9-point font.
            Chunk cnk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(cnk);
            sect.Add(gcmc);

            //创建表格
            float[] colWidth = new float[] { 1, 4, 2, 2, 2, 2 };
            // Six relative widths give six columns, so every row below must add exactly six cells
            // or the following cells shift into the wrong columns.
            PdfPTable tab = pdfCommon.CreatePDFTable(colWidth);
            // In iTextSharp the first row is marked as the header, so it is repeated on each page
            // the table runs onto.
            tab.HeaderRows = 1;
            pdfCommon.AddToCell(tab, "序号", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "项目名称", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "计算基础", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "服务内容", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "费率(%)", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "金额(元)", 1, 1, 1, 5, headfont);

            // The running total only takes Hj from rows whose Xmlb is "7", and those rows are
            // never printed. So the total row need not equal the sum of the amounts shown.
            decimal je = 0;

            // Two-level walk: every child of every ListJjcx entry opens one group, and its
            // matching ListQtxm rows follow it.
            foreach (QingBiaoData jjqf in gc.ListJjcx)
            {
                //几种清费
                foreach (QingBiaoData subqfch in jjqf.Children)
                {
                    // The group heading row fills all six cells but only carries the child's Fymc,
                    // in the second column.
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, subqfch.DicData["Fymc"], 1, 1, 0, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    // Declared inside the group loop, so numbering restarts at 1 for each group;
                    // the post-increment prints 1, 2, 3 and so on.
                    int count = 1;

                    //清费项目下的清单
                    foreach (QingBiaoData subqfcx in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // The single-element array makes this an equality test: only Xmlb "8" rows
                        // are printed as numbered lines.
                        if ((new string[] { "8" }).Contains(subqfcx.Xmlb))
                        {
                            pdfCommon.AddToCell(tab, (count++).ToString(), 1, 1, 1, 5, contentfont);

                            pdfCommon.AddToCell(tab, subqfcx.Mc, 1, 1, 0, 5, contentfont, "");
                            // The calculation base is printed with plain ToString here, while the
                            // detailed version passes it through ConvertToJe.
                            pdfCommon.AddToCell(tab, subqfcx.Js.ToString(), 1, 1, 0, 5, contentfont);
                            pdfCommon.AddToCell(tab, "", 1, 1, 0, 5, contentfont, "");
                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToFl(subqfcx.Fl.ToString()), 1, 1, 2, 5, contentfont);

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Hj.ToString()), 1, 1, 2, 5, contentfont);

                        }
                        // This is a separate test, not an else branch, so a row's amount is
                        // counted only by its Xmlb being "7", whether or not it was printed.
                        if (subqfcx.Xmlb == "7")
                        {
                            je = je + subqfcx.Hj;
                        }
                    }
                }
            }
            // The total row is optional; when it is skipped, je is still computed but not used.
            if (report.ReportTableSum.IsPrint)
            {
                //合计
                Font sumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "合计", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                // Only the last of the six cells holds a value: je rounded to 2 places via
                // MathRound, then formatted as an amount.
                pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()), 1, 1, 2, 5, sumfont);
            }

            //添加表格到章节
            pdfCommon.AddInSection(tab, sect);
            // Ends the section's page, so the next report starts on a fresh page.
            sect.NewPage();
        }

        /// <summary>
        /// 创建单位工程-总承包服务费计价表（含细项）
        /// </summary>
        public static void WriteZcbfw_GX11(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //设置纸张大小
            pdfCommon.NewPage(1);

            //创建章
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //创建表格标题
            Paragraph reptitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            reptitle.Alignment = Element.ALIGN_CENTER;
            sect.Add(reptitle);

            //定义表格字体
            Font headfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase gcmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cnk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(cnk);
            sect.Add(gcmc);

            //创建表格
            float[] colWidth = new float[] { 1, 4, 2, 2, 2, 2 };
            PdfPTable tab = pdfCommon.CreatePDFTable(colWidth);
            tab.HeaderRows = 1;
            pdfCommon.AddToCell(tab, "序号", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "项目名称", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "计算基础", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "服务内容", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "费率(%)", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "金额(元)", 1, 1, 1, 5, headfont);

            decimal je = 0;
            foreach (QingBiaoData jjqf in gc.ListJjcx)
            {
                //几种清费
                foreach (QingBiaoData subqfch in jjqf.Children)
                {
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, subqfch.DicData["Fymc"], 1, 1, 0, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);

                    // count is the number of the current "8" row and index numbers the "10" rows
                    // under it; both are reset for each group.
                    int count = 0;
                    int index = 1;
                    //清费项目下的清单
                    foreach (QingBiaoData subqfcx in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        if ((new string[] { "8" }).Contains(subqfcx.Xmlb))
                        {
                            // The pre-increment from 0 gives the same 1, 2, 3 sequence as the
                            // simpler table.
                            pdfCommon.AddToCell(tab, (++count).ToString(), 1, 1, 1, 5, contentfont);

                            pdfCommon.AddToCell(tab, subqfcx.Mc, 1, 1, 0, 5, contentfont, "");

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Js.ToString()), 1, 1, 0, 5, contentfont);

                            pdfCommon.AddToCell(tab, "", 1, 1, 0, 5, contentfont, "");

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToFl(subqfcx.Fl.ToString()), 1, 1, 2, 5, contentfont);
                           
                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Hj.ToString()), 1, 1, 2, 5, contentfont);
                            // Each new "8" row restarts its sub-item numbering at 1.
                            index = 1;
                        }
                        // "10" rows are sub-items of the nearest preceding "8" row in the same
                        // group.
                        if ((new string[] { "10" }).Contains(subqfcx.Xmlb))
                        {
                            // Builds "count.index". For example, Xmlb rows 8, 10, 10, 8, 10 print
                            // as "1", "1.1", "1.2", "2", "2.1". A "10" row before any "8" in its
                            // group prints as "0.1", because count is still 0.
                            pdfCommon.AddToCell(tab, count + "" + ".".ToString() + "" + index++, 1, 1, 1, 5, contentfont);

                            pdfCommon.AddToCell(tab, subqfcx.Mc, 1, 1, 0, 5, contentfont, "");

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Js.ToString()), 1, 1, 0, 5, contentfont);

                            pdfCommon.AddToCell(tab, "", 1, 1, 0, 5, contentfont, "");

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToFl(subqfcx.Fl.ToString()), 1, 1, 2, 5, contentfont);

                            pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Hj.ToString()), 1, 1, 2, 5, contentfont);
                        }


                        // As in the simpler table, the total only sums the unprinted Xmlb "7"
                        // rows.
                        if (subqfcx.Xmlb == "7")
                        {
                            je = je + subqfcx.Hj;
                        }
                    }
                }
            }
            if (report.ReportTableSum.IsPrint)
            {
                //合计
                Font sumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "合计", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()), 1, 1, 2, 5, sumfont);
            }

            //添加表格到章节
            pdfCommon.AddInSection(tab, sect);
            sect.NewPage();
        }

        /// <summary>
        /// 创建单位工程-规费、增值税（税金）项目计价表
        /// </summary>
        public static void WriteGfsj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //设置纸张大小
            pdfCommon.NewPage(1);

            //创建章
            string llbs = gc.DicData["Qdgf"];
            // The heading and title depend on the Qdgf value: "2016一般" selects the value-added-tax
            // wording, and any other value selects the generic tax wording.
            Section sect = null;
            Paragraph reptitle = null;
            if (llbs == "2016一般")
            {
                sect = pdfCommon.CreateSection("规费、增值税项目计价表", 1, chap);
                reptitle = new Paragraph("规费、增值税项目计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            }
            else
            {
                sect = pdfCommon.CreateSection("规费、税金项目计价表", 1, chap);
                reptitle = new Paragraph("规费、税金项目计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            }
            //创建表格标题
            reptitle.Alignment = Element.ALIGN_CENTER;
            sect.Add(reptitle);

            //定义表格字体
            Font headfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase gcmc = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cnk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            gcmc.Add(cnk);
            sect.Add(gcmc);

            //创建表格
            float[] colWidth = new float[] { 1, 4, 3, 2, 2 };
            // Five columns, so each row below adds five cells; unlike the other two tables, no
            // header row is marked for repetition.
            PdfPTable tab = pdfCommon.CreatePDFTable(colWidth);
            pdfCommon.AddToCell(tab, "序号", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "项目名称", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "计算基础", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "计算费率(%)", 1, 1, 1, 5, headfont);
            pdfCommon.AddToCell(tab, "金额（元）", 1, 1, 1, 5, headfont);

            // Three sub-number counters: w1 gives "1.n" rows, w2 gives "1.1.n" rows, and w3 gives
            // "2.n" rows, the last used only in the simplified mode.
            int w1 = 1;
            int w2 = 1;
            int w3 = 1;
            decimal je = 0;

            // Each child of each ListJjcx entry opens a group with its own numbering.
            foreach (QingBiaoData jjqf in gc.ListJjcx)// 表：QingBiaoData
            {
                foreach (QingBiaoData subqfch in jjqf.Children)
                {
                    // The group heading row has five cells, with the name in the second.
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, subqfch.DicData["Fymc"], 1, 1, 0, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    pdfCommon.AddToCell(tab, "", 1, 1, 1, 5, contentfont);
                    // The counters restart for each group, so numbering such as "1.1" is local to
                    // a group.
                    w2 = 1;
                    w1 = 1;
                    w3 = 1;

                    // All of ListDwhz is scanned once per group, and rows are kept only when their
                    // QfID matches the group's Fydm.
                    foreach (var subqfcx in gc.ListDwhz)
                    {
                        if (subqfcx.DicData["QfID"] == subqfch.DicData["Fydm"])
                        {
                            // Only "2016一般" and "2016简易" print detail rows. For any other Qdgf
                            // value, the table only has group headings and the total stays 0.
                            if (llbs == "2016一般")
                            {
                                //筛选掉空行
                                string[] allowlb = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "15" };
                                // A row is printed only if its DicData Fylb is in the allowed
                                // list; rows with other categories are left out entirely.
                                if (Array.IndexOf(allowlb, subqfcx.DicData["Fylb"]) >= 0
                                    && (subqfcx.DicData["Fylb"] != "0" || (!subqfcx.DicData["Mc"].Contains("总造价") && !subqfcx.DicData["Mc"].Contains("报价"))))
                                {
                                    string xhstr = "";

                                    // The switch reads DicData["Fylb"] while the branches below
                                    // test the Fylb property. Here "8" is top-level item 1 and
                                    // "15" is top-level item 2.
                                    switch (subqfcx.DicData["Fylb"])
                                    {
                                        case "8":
                                            xhstr = "1";
                                            break;
                                        case "15":
                                            xhstr = "2";
                                            break;
                                    }

                                    // Only the two top-level rows add to the total. For example,
                                    // with Hj 100 on the "8" row and 9 on the "15" row, the total
                                    // is 109.
                                    if (subqfcx.Fylb == "8" || subqfcx.Fylb == "15")
                                    {
                                        pdfCommon.AddToCell(tab, xhstr, 1, 1, 1, 5, contentfont);
                                        je = je + subqfcx.Hj;
                                    }
                                    else if (subqfcx.Fylb == "24" || subqfcx.Fylb == "12" || subqfcx.Fylb == "13")
                                    {
                                        // Categories 24, 12 and 13 are second-level items under
                                        // item 1. For example, the order 8, 24, 25, 26, 12, 15
                                        // numbers as "1", "1.1", "1.1.1", "1.1.2", "1.2", "2".
                                        pdfCommon.AddToCell(tab, "1." + w1++, 1, 1, 1, 5, contentfont);
                                    }
                                    else
                                    {
                                        // The remaining allowed categories (25, 26, 27, 10, 11)
                                        // become third-level "1.1.n" items.
                                        pdfCommon.AddToCell(tab, "1.1." + w2++, 1, 1, 1, 5, contentfont);
                                    }

                                    pdfCommon.AddToCell(tab, subqfcx.Mc, 1, 1, 0, 5, contentfont, "");
                                    pdfCommon.AddToCell(tab, subqfcx.DicData["Jsjc"], 1, 1, 0, 5, contentfont, "");
                                    pdfCommon.AddToCell(tab, WriteCommon.ConvertToFl(subqfcx.Fl.ToString()), 1, 1, 2, 5, contentfont);
                                    pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Hj.ToString()), 1, 1, 2, 5, contentfont);

                                }
                            }
                            //针对2016简易取数
                            else if (llbs == "2016简易")
                            {
                                //筛选掉空行
                                string[] allowlb = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };
                                // The simplified mode allows categories 14 to 19 as well.
                                if (Array.IndexOf(allowlb, subqfcx.DicData["Fylb"]) >= 0
                                    && (subqfcx.DicData["Fylb"] != "0" || (!subqfcx.DicData["Mc"].Contains("总造价") && !subqfcx.DicData["Mc"].Contains("报价"))))
                                {
                                    string xhstr = "";
                                    switch (subqfcx.DicData["Fylb"])
                                    {
                                        case "8":
                                            xhstr = "1";
                                            break;
                                        case "14":
                                            xhstr = "2";
                                            break;
                                    }

                                    // In this mode "14" is top-level item 2, and the total is the
                                    // Hj of the "8" and "14" rows.
                                    if (subqfcx.Fylb == "8" || subqfcx.Fylb == "14")
                                    {
                                        pdfCommon.AddToCell(tab, xhstr, 1, 1, 1, 5, contentfont);
                                        je = je + subqfcx.Hj;
                                    }
                                    else if (subqfcx.Fylb == "24" || subqfcx.Fylb == "12" || subqfcx.Fylb == "13")
                                    {
                                        pdfCommon.AddToCell(tab, "1." + w1++, 1, 1, 1, 5, contentfont);
                                    }
                                    else if (subqfcx.Fylb == "15" || subqfcx.Fylb == "16" || subqfcx.Fylb == "17" || subqfcx.Fylb == "18" || subqfcx.Fylb == "19")
                                    {
                                        // Categories 15 to 19 are numbered "2.n" under the "14"
                                        // row, using the third counter.
                                        pdfCommon.AddToCell(tab, "2." + w3++, 1, 1, 1, 5, contentfont);
                                    }
                                    else
                                    {
                                        // Categories 25, 26, 27, 10 and 11 fall through to "1.1.n"
                                        // numbering, the same as in the general mode.
                                        pdfCommon.AddToCell(tab, "1.1." + w2++, 1, 1, 1, 5, contentfont);
                                    }

                                    pdfCommon.AddToCell(tab, subqfcx.Mc, 1, 1, 0, 5, contentfont, "");
                                    pdfCommon.AddToCell(tab, subqfcx.DicData["Jsjc"], 1, 1, 0, 5, contentfont, "");
                                    pdfCommon.AddToCell(tab, WriteCommon.ConvertToFl(subqfcx.Fl.ToString()), 1, 1, 2, 5, contentfont);
                                    pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(subqfcx.Hj.ToString()), 1, 1, 2, 5, contentfont);
                                }
                            }
                        }
                    }
                }
            }
            // Five cells, matching this table's five columns, with "合计" in the name column.
            if (report.ReportTableSum.IsPrint)
            {
                //合计
                Font sumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "合计", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                pdfCommon.AddToCell(tab, "", 1, 1, 2, 5, sumfont);
                // The amount is je, the sum of the top-level rows only, rounded through MathRound
                // with 2 and then formatted.
                pdfCommon.AddToCell(tab, WriteCommon.ConvertToJe(WriteCommon.MathRound(je, 2).ToString()), 1, 1, 2, 5, sumfont);
            }

            //添加表格到章节
            pdfCommon.AddInSection(tab, sect);
            // Starts a new page after the table, so the next section does not share this page.
            sect.NewPage();
        }
    }
}
