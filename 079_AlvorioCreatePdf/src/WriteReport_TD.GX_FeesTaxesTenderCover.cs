/*
 * Builds PDF pages for fee-and-tax pricing tables and for a tender cover page with iTextSharp. The
 * two table writers read gc.DicData["Qdgf"] to pick a title and a whitelist of Fylb codes. They
 * then walk the rows of gc.ListDwhz, grouped under the fee standards listed in the children of
 * gc.ListJjcx, and write five cells per row into one PdfPTable that is added to a new Section of
 * the given Chapter. WriteGfsj_GX fills the basis, rate and amount cells and can append a total
 * row, while WriteGfsj_GX_ZB writes only numbering and names. The cover writer draws text at fixed
 * coordinates on the writer's DirectContent.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;using System.Linq;namespace Alvorio.CreatePdf{
partial class WriteReport_TD
{
#region 取费文件

/// <summary>
/// Writes the priced table in a fixed order: section title, project-name line, header row, an
/// optional group for rows whose QfID is "0", one group per fee standard, an optional total row,
/// then the table is added to the section. Rows are chosen by the Fylb whitelist for the current
/// Qdgf mode, and the numbering column is derived from each row's Fylb.
/// </summary>
public static void WriteGfsj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
{
    // Asks pdfCommon for a new page before the section is built, so the table does not continue
    // the previous page's content.
    pdfCommon.NewPage(1);

    // The mode string decides both the title and which Fylb codes are printed; the code handles
    // only "2016一般" and "2016简易".
    string msqdgf = gc.DicData["Qdgf"];

    Section chaptersection = null;
    Paragraph pag = null;

    // Section and title paragraph are assigned only in these two branches and are used right after
    // them.
    if (msqdgf == "2016一般")
    {
        chaptersection = pdfCommon.CreateSection("规费、增值税计价表", 1, chap);

        pag = new Paragraph("规费、增值税计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
    }
    else if (msqdgf == "2016简易")
    {
        chaptersection = pdfCommon.CreateSection("规费、税金项目清单与计价表", 1, chap);

        pag = new Paragraph("规费、税金项目清单与计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
    }

    pag.Alignment = Element.ALIGN_CENTER;
    chaptersection.Add(pag);

    // The label and the project name share one Phrase, so both appear on the same line under the
    // title.
    Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
    Chunk ck = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
    phrase.Add(ck);

    chaptersection.Add(phrase);

    // Five relative widths, one per column: number, name, basis, rate, amount. Every row below
    // must add cells that fill these five columns in the same order.
    float[] RelativeWidths = { 1f, 4f, 3f, 2f, 2f };

    // Header and content fonts come from the report settings, so the table's look is set by the
    // caller's Report object.
    Font fonTableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
    Font fonTablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

    PdfPTable tableContent = pdfCommon.CreatePDFTable(RelativeWidths);

    // Header row; these five cells set the column order that every later row follows.
    pdfCommon.AddToCell(tableContent, "序号", 1, 1, 1, 5, fonTableheader);
    pdfCommon.AddToCell(tableContent, "项目名称", 1, 1, 1, 5, fonTableheader);
    pdfCommon.AddToCell(tableContent, "计算基础", 1, 1, 1, 5, fonTableheader);
    pdfCommon.AddToCell(tableContent, "计算费率(%)", 1, 1, 1, 5, fonTableheader);
    pdfCommon.AddToCell(tableContent, "金额（元）", 1, 1, 1, 5, fonTableheader);

    // Counters for the three numbering levels: i1 gives "1.n", i2 gives "1.1.n" and i3 gives
    // "2.n". Each is post-incremented after it is printed.
    int i1 = 1, i2 = 1, i3 = 1;
    // Running total for the optional sum row. It grows only in the per-standard loop, from rows
    // printed with a top-level number.
    decimal zj = 0;
    // Rows whose QfID is "0" get their own group, headed by an empty cell and a label cell, before
    // any per-standard group.
    if (gc.ListDwhz.Where(o => o.DicData["QfID"] == "0").Count() > 0)
    {
        pdfCommon.AddToCell(tableContent, "", 1, 1, 1, 5, fonTablecontent);
        pdfCommon.AddToCell(tableContent, "取费标准ID: 0 (汇总)", 1, 4, 0, 5, fonTablecontent);

        foreach (QingBiaoData qb in gc.ListDwhz.Where(o => o.DicData["QfID"] == "0"))
        {
            if (msqdgf == "2016一般")
            {
                // Whitelist for "2016一般". Rows whose DicData Fylb is not in this list are skipped
                // with no cells added, so the row stays complete.
                string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "15" };
                string strXuhao = "";
                string strFl = "00";

                // A row is printed only if its Fylb is in the whitelist. The second test also
                // checks the name for the two given substrings when Fylb is "0".
                if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0 && (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价"))))
                {
                    // Codes "8" and "15" get the fixed top-level numbers "1" and "2". Every other
                    // whitelisted code keeps an empty strXuhao and is numbered by the counters
                    // below.
                    switch (qb.DicData["Fylb"])
                    {
                        case "8":
                            strXuhao = "1";
                            strFl = "";
                            break;

                        case "15":
                            strXuhao = "2";
                            break;
                    }

                    if (strFl != "")
                    {
                        strFl = qb.Fl.ToString();
                    }

                    // The numbering branch reads the Fylb property, while the filter above reads
                    // DicData["Fylb"]. Example: codes 8, 24, 25 and 15 in turn print "1", "1.1",
                    // "1.1.1" and "2".
                    if (qb.Fylb == "8" || qb.Fylb == "15")
                    {
                        pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                    }
                    else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                    {
                        // Codes 24, 12 and 13 form the second level. The counter advances only
                        // when a row of this level is printed.
                        pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                    }
                    else
                    {
                        // Any other whitelisted code (25, 26, 27, 10, 11) falls to the third level
                        // "1.1.n".
                        pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                    }
                    // Name is left-aligned and the three numeric cells use another alignment
                    // value. Rate and amount go through WriteCommon formatters, while the basis is
                    // printed with plain ToString.
                    pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                    pdfCommon.AddToCell(tableContent, qb.Js.ToString(), 1, 1, 2, 5, fonTablecontent);
                    pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToFl(qb.Fl.ToString()), 1, 1, 2, 5, fonTablecontent);
                    pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 2, 5, fonTablecontent);
                }
            }
            else if (msqdgf == "2016简易")
            {
                // The "2016简易" whitelist adds 14 and 16 to 19. Here 14 takes the top-level number
                // "2" and 15 moves down to the "2.n" level.
                string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };
                string strXuhao = "";
                string strFl = "00";

                // Same filter as the general mode, split into two nested tests.
                if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0)
                {
                    if (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价")))
                    {
                        switch (qb.DicData["Fylb"])
                        {
                            case "8":
                                strXuhao = "1";
                                strFl = "";
                                break;

                            case "14":
                                strXuhao = "2";
                                break;
                        }

                        if (strFl != "")
                        {
                            strFl = qb.Fl.ToString();
                        }

                        // Example in this mode: codes 8, 24, 14, 15 and 16 in turn print "1",
                        // "1.1", "2", "2.1" and "2.2".
                        if (qb.Fylb == "8" || qb.Fylb == "14")
                        {
                            pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                        }
                        else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                        {
                            pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                        }
                        else if (qb.Fylb == "15" || qb.Fylb == "16" || qb.Fylb == "17" || qb.Fylb == "18" || qb.Fylb == "19")
                        {
                            // Codes 15 to 19 are numbered under the "2" row through i3.
                            pdfCommon.AddToCell(tableContent, "2." + i3++, 1, 1, 1, 5, fonTablecontent);
                        }
                        else
                        {
                            pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                        }
                        pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                        pdfCommon.AddToCell(tableContent, qb.Js.ToString(), 1, 1, 2, 5, fonTablecontent);
                        pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToFl(qb.Fl.ToString()), 1, 1, 2, 5, fonTablecontent);
                        pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 2, 5, fonTablecontent);
                    }
                }
            }
        }
    }

    // One group per child of each ListJjcx entry. The child's Fydm is matched against each row's
    // QfID to collect that group's rows.
    foreach (QingBiaoData qbj in gc.ListJjcx)
    {
        foreach (QingBiaoData qbx in qbj.Children)
        {
            pdfCommon.AddToCell(tableContent, "", 1, 1, 1, 5, fonTablecontent);
            // Group label built from the child's Fydm and Fymc. It is written even when no
            // ListDwhz row matches, so a standard with no rows still shows its label.
            pdfCommon.AddToCell(tableContent, "取费标准ID:" + qbx.DicData["Fydm"] + "(" + qbx.DicData["Fymc"] + ")", 1, 4, 0, 5, fonTablecontent);

            // Scans the whole ListDwhz once per standard, so the rows of a group keep their order
            // in ListDwhz.
            foreach (QingBiaoData qb in gc.ListDwhz)
            {
                if (qb.DicData["QfID"] == qbx.DicData["Fydm"])
                {
                    // The counters are reset for every matching row, not once per group. Every
                    // numbered row in this loop therefore prints with counter value 1.
                    i1 = 1; i2 = 1; i3 = 1;

                    if (msqdgf == "2016一般")
                    {
                        string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "15" };
                        string strXuhao = "";
                        string strFl = "00";

                        if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0 && (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价"))))
                        {
                            switch (qb.DicData["Fylb"])
                            {
                                case "8":
                                    strXuhao = "1";
                                    strFl = "";
                                    break;

                                case "15":
                                    strXuhao = "2";
                                    break;
                            }

                            if (strFl != "")
                            {
                                strFl = qb.Fl.ToString();
                            }

                            if (qb.Fylb == "8" || qb.Fylb == "15")
                            {
                                pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                                // Only rows with a top-level number add to the total. Second- and
                                // third-level rows are not summed, because their amounts appear in
                                // the table but are not added to zj.
                                zj += qb.Hj;
                            }
                            else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                            {
                                pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                            }
                            else
                            {
                                pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                            }
                            pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                            pdfCommon.AddToCell(tableContent, qb.Js.ToString(), 1, 1, 2, 5, fonTablecontent);
                            pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToFl(qb.Fl.ToString()), 1, 1, 2, 5, fonTablecontent);
                            pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 2, 5, fonTablecontent);
                        }
                    }
                    else if (msqdgf == "2016简易")
                    {
                        string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };
                        string strXuhao = "";
                        string strFl = "00";

                        // Same "2016简易" handling as above, except that top-level rows (8 and 14)
                        // also feed zj.
                        if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0)
                        {
                            if (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价")))
                            {
                                switch (qb.DicData["Fylb"])
                                {
                                    case "8":
                                        strXuhao = "1";
                                        strFl = "";
                                        break;

                                    case "14":
                                        strXuhao = "2";
                                        break;
                                }

                                if (strFl != "")
                                {
                                    strFl = qb.Fl.ToString();
                                }

                                if (qb.Fylb == "8" || qb.Fylb == "14")
                                {
                                    pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                                    // In this mode the total is the sum of the Fylb 8 and Fylb 14
                                    // amounts across all standards.
                                    zj += qb.Hj;
                                }
                                else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                                {
                                    pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                                }
                                else if (qb.Fylb == "15" || qb.Fylb == "16" || qb.Fylb == "17" || qb.Fylb == "18" || qb.Fylb == "19")
                                {
                                    pdfCommon.AddToCell(tableContent, "2." + i3++, 1, 1, 1, 5, fonTablecontent);
                                }
                                else
                                {
                                    pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                                }
                                pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                                pdfCommon.AddToCell(tableContent, qb.Js.ToString(), 1, 1, 2, 5, fonTablecontent);
                                pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToFl(qb.Fl.ToString()), 1, 1, 2, 5, fonTablecontent);
                                pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToJe(qb.Hj.ToString()), 1, 1, 2, 5, fonTablecontent);
                            }
                        }
                    }
                }
            }
        }
    }

    // The total row is written only when the report settings enable it. It puts "合计" in the second
    // column and the rounded total in the fifth.
    if (report.ReportTableSum.IsPrint)
    {
        Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
        pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fontSum);
        pdfCommon.AddToCell(tableContent, "合计", 1, 1, 1, 5, fontSum);
        pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fontSum);
        pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fontSum);
        // zj is rounded to two places by WriteCommon.MathRound before amount formatting. If no
        // top-level row matched, zj stays 0 and that value is still printed.
        pdfCommon.AddToCell(tableContent, WriteCommon.ConvertToJe(WriteCommon.MathRound(zj, 2).ToString()), 1, 1, 2, 5, fontSum);
    }

    // The table is added to the section only after all rows exist, so no rows can be added after
    // this call.
    pdfCommon.AddInSection(tableContent, chaptersection);
    // Marks a page break after the section so whatever follows starts on a new page.
    chaptersection.NewPage();
}

/// <summary>
/// Writes the same table layout as WriteGfsj_GX with the same title choice, filters and numbering.
/// It writes numbering and names only: there is no QfID "0" group and no total row, and the basis,
/// rate and amount cells are left blank.
/// </summary>
public static void WriteGfsj_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
    {
        pdfCommon.NewPage(1);

        string msqdgf = gc.DicData["Qdgf"];

        Section chaptersection = null;
        Paragraph pag = null;
        if (msqdgf == "2016一般")
        {
            chaptersection = pdfCommon.CreateSection("规费、增值税计价表", 1, chap);

            pag = new Paragraph("规费、增值税计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
        }
        else if (msqdgf == "2016简易")
        {
            chaptersection = pdfCommon.CreateSection("规费、税金项目清单与计价表", 1, chap);

            pag = new Paragraph("规费、税金项目清单与计价表", pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
        }
        pag.Alignment = Element.ALIGN_CENTER;
        chaptersection.Add(pag);

        Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
        Chunk ck = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
        phrase.Add(ck);

        chaptersection.Add(phrase);

        float[] RelativeWidths = { 1f, 4f, 3f, 2f, 2f };

        Font fonTableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
        Font fonTablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

        PdfPTable tableContent = pdfCommon.CreatePDFTable(RelativeWidths);

        pdfCommon.AddToCell(tableContent, "序号", 1, 1, 1, 5, fonTableheader);
        pdfCommon.AddToCell(tableContent, "项目名称", 1, 1, 1, 5, fonTableheader);
        pdfCommon.AddToCell(tableContent, "计算基础", 1, 1, 1, 5, fonTableheader);
        pdfCommon.AddToCell(tableContent, "计算费率(%)", 1, 1, 1, 5, fonTableheader);
        pdfCommon.AddToCell(tableContent, "金额（元）", 1, 1, 1, 5, fonTableheader);

        // Unlike WriteGfsj_GX, these counters are never reset, so numbering keeps going across all
        // fee-standard groups. For example, a second group's first "1.n" row continues from where
        // the previous group stopped.
        int i1 = 1, i2 = 1, i3 = 1;
        decimal zj = 0;
        // Groups come only from the children of ListJjcx, so rows with QfID "0" are not printed
        // here.
        foreach (QingBiaoData qbj in gc.ListJjcx)
        {
            foreach (QingBiaoData qbx in qbj.Children)
            {
                pdfCommon.AddToCell(tableContent, "", 1, 1, 1, 5, fonTablecontent);
                pdfCommon.AddToCell(tableContent, "取费标准ID:" + qbx.DicData["Fydm"] + "(" + qbx.DicData["Fymc"] + ")", 1, 4, 0, 5, fonTablecontent);

                foreach (QingBiaoData qb in gc.ListDwhz)
                {
                    if (qb.DicData["QfID"] == qbx.DicData["Fydm"])
                    {
                        if (msqdgf == "2016一般")
                        {
                            string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "15" };
                            string strXuhao = "";
                            string strFl = "00";

                            if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0 && (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价"))))
                            {
                                switch (qb.DicData["Fylb"])
                                {
                                    case "8":
                                        strXuhao = "1";
                                        strFl = "";
                                        break;

                                    case "15":
                                        strXuhao = "2";
                                        break;
                                }

                                if (strFl != "")
                                {
                                    strFl = qb.Fl.ToString();
                                }

                                if (qb.Fylb == "8" || qb.Fylb == "15")
                                {
                                    pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                                    // zj is summed here as in the priced table, but this method
                                    // writes no row that uses it.
                                    zj += qb.Hj;
                                }
                                else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                                {
                                    pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                                }
                                else
                                {
                                    pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                                }
                                pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                                // Three empty cells keep the row at five columns, so the next
                                // row's number cell starts in the first column.
                                pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                                pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                                pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                            }
                        }
                        else if (msqdgf == "2016简易")
                        {
                            string[] FylbStr = new string[] { "8", "24", "25", "26", "27", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19" };
                            string strXuhao = "";
                            string strFl = "00";

                            // Same "2016简易" filter as in the priced table. Code 14 is the second
                            // top-level row and codes 15 to 19 are numbered "2.n".
                            if (Array.IndexOf(FylbStr, qb.DicData["Fylb"]) >= 0)
                            {
                                if (qb.DicData["Fylb"] != "0" || (!qb.DicData["Mc"].Contains("总造价") && !qb.DicData["Mc"].Contains("报价")))
                                {
                                    switch (qb.DicData["Fylb"])
                                    {
                                        case "8":
                                            strXuhao = "1";
                                            strFl = "";
                                            break;

                                        case "14":
                                            strXuhao = "2";
                                            break;
                                    }

                                    if (strFl != "")
                                    {
                                        strFl = qb.Fl.ToString();
                                    }

                                    // Top-level rows print "1" for code 8 or "2" for code 14,
                                    // taken from the switch above.
                                    if (qb.Fylb == "8" || qb.Fylb == "14")
                                    {
                                        pdfCommon.AddToCell(tableContent, strXuhao, 1, 1, 1, 5, fonTablecontent);
                                        zj += qb.Hj;
                                    }
                                    else if (qb.Fylb == "24" || qb.Fylb == "12" || qb.Fylb == "13")
                                    {
                                        pdfCommon.AddToCell(tableContent, "1." + i1++, 1, 1, 1, 5, fonTablecontent);
                                    }
                                    else if (qb.Fylb == "15" || qb.Fylb == "16" || qb.Fylb == "17" || qb.Fylb == "18" || qb.Fylb == "19")
                                    {
                                        pdfCommon.AddToCell(tableContent, "2." + i3++, 1, 1, 1, 5, fonTablecontent);
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(tableContent, "1.1." + i2++, 1, 1, 1, 5, fonTablecontent);
                                    }
                                    pdfCommon.AddToCell(tableContent, qb.Mc, 1, 1, 0, 5, fonTablecontent);
                                    pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                                    pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                                    pdfCommon.AddToCell(tableContent, "", 1, 1, 2, 5, fonTablecontent);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Adds the finished table to the section and marks a page break after it, as in the priced
        // table.
        pdfCommon.AddInSection(tableContent, chaptersection);
        chaptersection.NewPage();
    }
    #endregion

    #region 封面
    /// <summary>
    /// Draws the tender cover page as absolute-positioned text. It shows the project name wrapped
    /// and underlined, the report title, two named parties with fill-in lines and "(单位盖章)" stamps,
    /// and an optional formatted date. Each element below the name moves down by dis points, which
    /// is set by the number of wrapped name lines.
    /// </summary>
    public static void WriteFm_ZB_GX(XmData xm, Report report, PdfCommon pdfCommon)
    {
        pdfCommon.NewPage(1);

        // Creates the report's chapter and adds it to the document so the cover page is part of
        // it. All later drawing goes to raw content, not to the chapter's elements.
        Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
        pdfCommon.document.Add(chapter);

        // BeginText opens a text block that EndText closes at the end. Every SetFontAndSize and
        // ShowTextAligned call must sit between the two.
        PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
        cb.BeginText();

        // The name is drawn at 23 points; the font is set again later for each text size.
        cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23.0f);

        string strTitle = xm.Xmxx.Mc;
        // per is the number of characters per wrapped name line. dis collects the downward shift,
        // 30 points for each line except the last.
        int per = 18, dis = 0;
        // Ceiling of length over 18. Example: a 40-character name gives times = 3 with lines of
        // 18, 18 and 4 characters, and dis ends at 60. An empty name gives times = 0, so nothing
        // is drawn and dis stays 0.
        int times = strTitle.Length % per == 0 ? strTitle.Length / per : strTitle.Length / per + 1;
        // Underline of per * 2 = 36 underscores, drawn 2 points below each name line.
        string strGc = "".PadLeft(per * 2, '_');
        for (int i = 0; i < times; i++)
        {
            string strprint = "";
            // Last line: takes the remainder, or a full 18 when the length divides evenly. Its
            // underline gets four leading spaces and "工程" appended, which stays on strGc because
            // it is drawn last.
            if (i == times - 1)
            {
                strprint = strTitle.Substring(i * per, strTitle.Length % per == 0 ? per : strTitle.Length % per);
                strGc = "    " + strGc + "工程";
            }
            else
            {
                strprint = strTitle.Substring(i * per, per);
                // Only non-last lines add to dis, so a name that fits on one line leaves the rest
                // of the page where it is.
                dis += 30;
            }

            // Lines are 50 points apart from y = 762 down, centred 18 points right of the page
            // middle.
            cb.ShowTextAligned(Element.ALIGN_CENTER, strprint, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_CENTER, strGc, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
        }

        cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);

        // Report title is centred at y = 580, pushed down by dis. Example: a 40-character name
        // places it at y = 520.
        cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - dis, 0);

        cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16.0f);

        strTitle = xm.Ztbxx.DicData["ZbZbr"];
        // Label and underline are drawn at x = 50. The party name is drawn separately at x = 180,
        // 2 points higher, so it sits on the line.
        cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: " + "__________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - dis, 0);
        cb.ShowTextAligned(Element.ALIGN_LEFT, strTitle, 180, pdfCommon.document.PageSize.Height - 448 - dis, 0);

        strTitle = xm.Ztbxx.DicData["ZbZxr"];
        cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: " + "__________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - dis, 0);
        cb.ShowTextAligned(Element.ALIGN_LEFT, strTitle, 180, pdfCommon.document.PageSize.Height - 568 - dis, 0);

        // Empty date text is printed as empty. Any other value goes through Convert.ToDateTime
        // with the current culture and throws FormatException if it cannot be parsed.
        strTitle = xm.Ztbxx.DicData["ZbBzTime"];

        if (strTitle != "")
        {
            strTitle = Convert.ToDateTime(strTitle).ToString("yyyy年MM月dd日");
        }

        cb.ShowTextAligned(Element.ALIGN_CENTER, strTitle, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - dis, 0);

        // Both "(单位盖章)" notes are 40 points below their parties' lines (450 to 490 and 570 to 610)
        // and start 20 points left of the page centre.
        cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
        cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - dis, 0);
        cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - dis, 0);

        // Closes the text block opened by BeginText. Leaving it open would make later
        // content-stream operations invalid.
        cb.EndText();
    }
    #endregion
}
}
