/*
 * Renders two cost summary pages into a PDF through iTextSharp. A Report supplies the heading
 * text, the fonts and the sum-row switch, and a PdfCommon helper owns the document and builds
 * chapters, sections, tables and cells. WriteDxhz_BD_GX lists the unit projects of a project with
 * their total, provisional price and safety and civilised construction fee, can add a totals row,
 * and adds its chapter to the document itself. WriteDwhz_GX lays out one unit project's fee
 * summary inside a section of a chapter the caller supplies, picking row numbers and labels from
 * the project's "Qdgf" value. Each method starts with pdfCommon.NewPage(1) and ends by putting a
 * page break into its chapter or section.
 */
using System;
using DataBaseInterFace.Model;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// Builds a complete chapter for the whole project and writes it to pdfCommon.document.
        /// Rows come from xm.gGcList, and the money columns are summed while the rows are written,
        /// so the totals row needs no second pass.
        /// </summary>
        public static void WriteDxhz_BD_GX(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter collects the title, the project name line and the table. Nothing reaches
            // the document until the chapter is added at the end of the method.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            //新建标题
            Paragraph ReportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ReportTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(ReportTitle);
            // The label and the project name share one phrase in the same 9 pt font, so they print
            // on one line. The font name and size are fixed here rather than taken from report.
            Phrase paragraph = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk div = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            paragraph.Add(div);
            chap.Add(paragraph);

            // These are relative widths for five columns: number, name, total amount and the two
            // "of which" amounts. A row lines up only when its cells fill exactly these five
            // columns.
            float[] colwidth = new float[] { 1, 5, 3, 3, 3 };
            iTextSharp.text.Font TableHeaderfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font TableContentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(colwidth);

            // The first three header cells cover the number, name and total columns. The fourth
            // header position is filled by the nested table2 built below.
            pdfCommon.AddToCell(table, "序号", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table, "单位工程名称", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table, "金额（元）", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            // colwidth is reused for a two-column inner table that stacks the "of which" caption
            // above its two sub-headings inside one header cell of the outer table.
            colwidth = new float[] { 2, 2 };
            PdfPTable table2 = pdfCommon.CreatePDFTable(colwidth);
            // This call uses the same argument shape as the totals label further down, which takes
            // the place of two columns. Here the caption sits across both columns of table2, and
            // the two sub-headings fill the next row under it.
            pdfCommon.AddToCell(table2, "其中：(元)", 1, 2, PdfPCell.ALIGN_CENTER, 5, TableHeaderfont);
            pdfCommon.AddToCell(table2, "暂估价", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table2, "安全文明施工费", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            // The inner table becomes the last header cell of the outer table. It has to take the
            // final two columns, so that the amounts of each data row fall under "暂估价" and
            // "安全文明施工费".
            pdfCommon.AddToCell(table, table2, 1, 2);

            // These running totals start at zero for each call and feed the totals row. With no
            // unit projects they stay zero, and the table has only its header (plus a zero totals
            // row if printing is on).
            decimal allZzj;
            decimal allZgj;
            decimal allAqwmf;
            allZzj = 0;
            allZgj = 0;
            allAqwmf = 0;
            // xh is post-incremented inside the loop, so the first listed project is numbered 1,
            // the second 2, and so on. Projects skipped by the filter use no number.
            int xh = 1;
            // Only entries whose Lb equals 3 are listed and summed, and they appear in list order.
            // Every other entry in gGcList is ignored on this page.
            foreach (var dwgc in xm.gGcList.Where(s => s.Lb == 3))
            {
                // Each pass writes exactly five cells (number, name, three amounts), which
                // completes one row of the five-column table.
                pdfCommon.AddToCell(table, (xh++).ToString(), 1, PdfPCell.ALIGN_CENTER, 1, 5, TableContentfont);
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                // The three amounts are stored as strings in DicData and are converted to decimal
                // first, so they can be both formatted and added to the totals without rounding
                // through floating point.
                decimal zzj = WriteCommon.ConvertToDecimal(dwgc.DicData["Zzj"]);
                decimal zgj = WriteCommon.ConvertToDecimal(dwgc.DicData["Zgj"]);
                decimal aqwmf = WriteCommon.ConvertToDecimal(dwgc.DicData["Aqwmf"]);
                // The decimal is turned back into a string only for ConvertToJe to format. The
                // unformatted decimal is what gets added to the totals.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zzj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(aqwmf.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                // For example, two projects with Zzj 1200.50 and 300 leave allZzj at 1500.50. That
                // is the figure printed under the total-amount column of the sum row.
                allZzj += zzj;
                allZgj += zgj;
                allAqwmf += aqwmf;
            }
            // The totals are built either way. This flag only decides whether the sum row is
            // drawn, in its own font from report.ReportTableSum.
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font TableSumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label is written with the two-column argument shape, taking the number and
                // name columns. That leaves exactly three cells for the totals, so they line up
                // under the three amount columns.
                pdfCommon.AddToCell(table, "预算价合计", 1, 2, PdfPCell.ALIGN_CENTER, 5, TableSumfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(allZzj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableSumfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(allZgj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableSumfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(allAqwmf.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableSumfont);
            }
            // The table is added to the chapter only after every row, including the optional
            // totals row, has been written.
            chap.Add(table);
            // The page break is placed at the end of the chapter, so whatever is written next
            // starts on a fresh page.
            chap.NewPage();
            // Adding the chapter is what actually writes the title, name line and table into the
            // document.
            pdfCommon.document.Add(chap);
        }

        /// <summary>
        /// Builds the fee summary of one unit project gc as a section of chap. Unlike
        /// WriteDxhz_BD_GX, it never calls pdfCommon.document.Add, so its output is tied to the
        /// chapter the caller passes in.
        /// </summary>
        public static void WriteDwhz_GX(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The section is created from report.ReportChapter with chap passed as its parent. The
            // title, name line and table below all go into it.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
                //新建标题
                Paragraph ReportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                ReportTitle.Alignment = Element.ALIGN_CENTER;
                sec.Add(ReportTitle);
                // The header line shows the unit project's own name gc.Mc, in the same fixed 9 pt
                // font as the project page.
                Phrase paragraph = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                Chunk div = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                paragraph.Add(div);
                sec.Add(paragraph);

                // Four relative column widths: number, summary item, amount and remarks. Every
                // data row below writes exactly four cells, to match.
                float[] colwidth = new float[] { 1, 4,2,2 };
                iTextSharp.text.Font TableHeaderfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                iTextSharp.text.Font TableContentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                PdfPTable table = pdfCommon.CreatePDFTable(colwidth);
            pdfCommon.AddToCell(table, "序号", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table, "汇总内容", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table, "金额（元）", 1, PdfPCell.ALIGN_CENTER, 1, 5, TableHeaderfont);
            pdfCommon.AddToCell(table, "备注", 1, 4, PdfPCell.ALIGN_CENTER, 5, TableHeaderfont);

            // Qdgf picks one of two numbering schemes further down. If it matches neither string,
            // the table still gets its group label rows, but no fee rows at all.
            string qdgf = gc.DicData["Qdgf"];
            // Rows are grouped by the children of each entry in gc.ListJjcx. Each child prints as
            // a label row, followed by the ListDwhz entries that belong to it.
            foreach (var jjhz in gc.ListJjcx)
            {
                foreach (var jjcx in jjhz.Children)
                {
                    // The group label row has empty number, amount and remark cells, with the
                    // child's Fymc in the content column. It is printed even when no entries match
                    // it.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                    pdfCommon.AddToCell(table, jjcx.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                    // ListDwhz is scanned in full for every child, so rows within a group keep the
                    // order of ListDwhz rather than the order of their Xh numbers.
                    foreach (var dwgchz in gc.ListDwhz)
                    {
                        // An entry belongs to a group when its QfID equals the child's Fydm. The
                        // comparison is an exact string match.
                        if (dwgchz.DicData["QfID"] == jjcx.DicData["Fydm"])
                        {
                            // In the "2016一般" scheme, Fylb 7 is not listed and 8 takes number 5,
                            // while 15 and 21 become top-level items 6 and 7.
                            if (qdgf == "2016一般")
                            {
                                // Only entries whose Fylb is one of these codes become rows.
                                // Array.IndexOf returns -1 for any other code, including null, so
                                // those entries are silently left out.
                                string[] strArry = new string[] { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                                string Xh = "";
                                if (Array.IndexOf(strArry, dwgchz.DicData["Fylb"]) >= 0)
                                {
                                    if (!(dwgchz.DicData["Fylb"] == "0" && (dwgchz.DicData["Mc"].Contains("总造价") || dwgchz.DicData["Mc"].Contains("报价"))))
                                    {
                                        // Every code let through by strArry has a case here, so Xh
                                        // is never left empty once this switch runs. For example,
                                        // Fylb "4" prints as "2.1", a sub-item of item 2.
                                        switch (dwgchz.DicData["Fylb"])
                                        {
                                            case "1":
                                                Xh = "1";
                                                break;
                                            case "2":
                                                Xh = "1.1";
                                                break;
                                            case "3":
                                                Xh = "2";
                                                break;
                                            case "4":
                                                Xh = "2.1";
                                                break;
                                            case "5":
                                                Xh = "3";
                                                break;
                                            case "6":
                                                Xh = "4";
                                                break;
                                            case "8":
                                                Xh = "5";
                                                break;
                                            case "15":
                                                Xh = "6";
                                                break;
                                            case "21":
                                                Xh = "7";
                                                break;
                                        }
                                        // Each matched entry writes four cells (number, name,
                                        // amount, remark), which completes one row of the table.
                                        pdfCommon.AddToCell(table, Xh, 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                                        // Item 7 is the grand total of this scheme, so its name
                                        // gets the formula of the items that make it up appended.
                                        if (Xh == "7")
                                        {
                                            pdfCommon.AddToCell(table, dwgchz.DicData["Mc"] + "=1+2+3+4+5+6", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(table, dwgchz.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                        }
                                        // Hj is passed to ConvertToJe as the stored string,
                                        // without converting it to decimal first. Nothing is
                                        // summed in this method.
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dwgchz.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                                        pdfCommon.AddToCell(table, dwgchz.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                    }
                                }
                            }
                            else if (qdgf == "2016简易")
                            {
                                // In the "2016简易" scheme, code 7 becomes item 5, and code 15 drops
                                // to the sub-item 5.1 under it.
                                string[] strArry = new string[] { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                                string Xh = "";
                                if (Array.IndexOf(strArry, dwgchz.DicData["Fylb"]) >= 0)
                                {
                                    if (!(dwgchz.DicData["Fylb"] == "0" && (dwgchz.DicData["Mc"].Contains("总造价") || dwgchz.DicData["Mc"].Contains("报价"))))
                                    {
                                        // As in the other scheme, each allowed code maps to a
                                        // number. For example, Fylb "15" gives "5.1", and "21"
                                        // gives the final item "6".
                                        switch (dwgchz.DicData["Fylb"])
                                        {
                                            case "1":
                                                Xh = "1";
                                                break;
                                            case "2":
                                                Xh = "1.1";
                                                break;
                                            case "3":
                                                Xh = "2";
                                                break;
                                            case "4":
                                                Xh = "2.1";
                                                break;
                                            case "5":
                                                Xh = "3";
                                                break;
                                            case "6":
                                                Xh = "4";
                                                break;
                                            case "7":
                                                Xh = "5";
                                                break;
                                            case "15":
                                                Xh = "5.1";
                                                break;
                                            case "21":
                                                Xh = "6";
                                                break;
                                        }
                                        pdfCommon.AddToCell(table, Xh, 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                                        // The 5.1 row always prints the fixed label "其中：增值税" and
                                        // ignores the entry's own Mc.
                                        if (Xh == "5.1")
                                        {
                                            pdfCommon.AddToCell(table, "其中：增值税", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont);
                                        }
                                        else if (Xh == "6")
                                        {
                                            // Item 6 is the total of this scheme, so its formula
                                            // lists items 1 to 5, one fewer than in the "2016一般"
                                            // scheme.
                                            pdfCommon.AddToCell(table, dwgchz.DicData["Mc"] + "=1+2+3+4+5", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(table, dwgchz.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                        }
                                        // The amount and remark cells are written the same way in
                                        // both schemes. Only the number and the name cell differ.
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dwgchz.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                                        pdfCommon.AddToCell(table, dwgchz.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A closing label row opens the part of the table for entries with no group, using the
            // same four-cell layout as the group labels.
            pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
            pdfCommon.AddToCell(table, "单位工程汇总表", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
            pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
            pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
            // This second scan picks up the entries whose QfID is the literal "0". Other entries
            // that matched no group Fydm appear nowhere in the table.
            foreach (var dwgchz in gc.ListDwhz)
            {
                // These entries pass through the same code filter, numbering and labels as the
                // grouped rows, so both parts of the table number their items the same way.
                if (dwgchz.DicData["QfID"] == "0")
                {
                    // This repeats the "2016一般" rules from the grouped loop, so any change to
                    // codes or numbers must be made in both places to keep the two parts
                    // consistent.
                    if (qdgf == "2016一般")
                    {
                        string[] strArry = new string[] { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                        string Xh = "";
                        if (Array.IndexOf(strArry, dwgchz.DicData["Fylb"]) >= 0)
                        {
                            if (!(dwgchz.DicData["Fylb"] == "0" && (dwgchz.DicData["Mc"].Contains("总造价") || dwgchz.DicData["Mc"].Contains("报价"))))
                            {
                                switch (dwgchz.DicData["Fylb"])
                                {
                                    case "1":
                                        Xh = "1";
                                        break;
                                    case "2":
                                        Xh = "1.1";
                                        break;
                                    case "3":
                                        Xh = "2";
                                        break;
                                    case "4":
                                        Xh = "2.1";
                                        break;
                                    case "5":
                                        Xh = "3";
                                        break;
                                    case "6":
                                        Xh = "4";
                                        break;
                                    case "8":
                                        Xh = "5";
                                        break;
                                    case "15":
                                        Xh = "6";
                                        break;
                                    case "21":
                                        Xh = "7";
                                        break;
                                }
                                pdfCommon.AddToCell(table, Xh, 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                                if (Xh == "7")
                                {
                                    pdfCommon.AddToCell(table, dwgchz.DicData["Mc"] + "=1+2+3+4+5+6", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                }
                                else
                                {
                                    pdfCommon.AddToCell(table, dwgchz.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                }
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dwgchz.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                                pdfCommon.AddToCell(table, dwgchz.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                            }
                        }
                    }
                    else if (qdgf == "2016简易")
                    {
                        // This is the "2016简易" list again, with code 7 allowed and code 8 left
                        // out, matching the grouped loop.
                        string[] strArry = new string[] { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                        string Xh = "";
                        if (Array.IndexOf(strArry, dwgchz.DicData["Fylb"]) >= 0)
                        {
                            if (!(dwgchz.DicData["Fylb"] == "0" && (dwgchz.DicData["Mc"].Contains("总造价") || dwgchz.DicData["Mc"].Contains("报价"))))
                            {
                                switch (dwgchz.DicData["Fylb"])
                                {
                                    case "1":
                                        Xh = "1";
                                        break;
                                    case "2":
                                        Xh = "1.1";
                                        break;
                                    case "3":
                                        Xh = "2";
                                        break;
                                    case "4":
                                        Xh = "2.1";
                                        break;
                                    case "5":
                                        Xh = "3";
                                        break;
                                    case "6":
                                        Xh = "4";
                                        break;
                                    case "7":
                                        Xh = "5";
                                        break;
                                    case "15":
                                        Xh = "5.1";
                                        break;
                                    case "21":
                                        Xh = "6";
                                        break;
                                }
                                pdfCommon.AddToCell(table, Xh, 1, 1, PdfPCell.ALIGN_CENTER, 5, TableContentfont);
                                // Here too, the 5.1 row replaces the entry's name with the fixed
                                // VAT label.
                                if (Xh == "5.1")
                                {
                                    pdfCommon.AddToCell(table, "其中：增值税", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont);
                                }
                                else if (Xh == "6")
                                {
                                    pdfCommon.AddToCell(table, dwgchz.DicData["Mc"] + "=1+2+3+4+5", 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                }
                                else
                                {
                                    pdfCommon.AddToCell(table, dwgchz.DicData["Mc"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                                }
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dwgchz.DicData["Hj"]), 1, 1, PdfPCell.ALIGN_RIGHT, 5, TableContentfont);
                                pdfCommon.AddToCell(table, dwgchz.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, 5, TableContentfont, "");
                            }
                        }
                    }
                }
            }
            // The table is handed to the section only after both the grouped rows and the closing
            // rows are written.
            pdfCommon.AddInSection(table, sec);
            // The page break ends the section, so the next section or chapter starts on a new
            // page.
            sec.NewPage();
        }
    }
}
