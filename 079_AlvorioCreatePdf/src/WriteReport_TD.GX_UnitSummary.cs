/*
 * Builds one chapter section of a PDF cost report: a centred title, a project-name line, and a
 * four-column table with the headings sequence number, summary content, amount in yuan and
 * remarks. Table rows come from gc.ListDwhz. First come the rows whose QfID is "0". Then, for
 * every child of every gc.ListJjcx entry, a caption row is followed by the ListDwhz rows whose
 * QfID equals that child's Fydm. The scheme string in gc.DicData["Qdgf"] decides which fee
 * categories (Fylb) appear and what sequence numbers they get. All styling comes from the report's
 * title, header and content settings through PdfCommon.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using System;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Expects gc.DicData to hold "Qdgf" and every ListDwhz row to hold "QfID", "Fylb", "Mc",
        /// "Hj" and "Bz". Every child of each ListJjcx entry needs "Fymc" and "Fydm". All cells go
        /// into the section through the shared pdfCommon instance.
        /// </summary>
        public static void WriteDwhz_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Alignment 1 is iTextSharp's centre alignment. The title text and its font, size,
            // style and colour all come from report.ReportTitle.
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor)) { Alignment = 1 };
            section.Add(paragraph);
            // The project-name label and the value from gc.Mc use a fixed 9pt SimSun black font
            // rather than the report's configurable styles.
            Phrase message = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            message.Add(chunk);
            section.Add(message);
            // These are relative column widths, so the summary-content column gets 4/9 of the
            // table width and the number column 1/9.
            float[] widths = new float[] { 1f, 4f, 2f, 2f };

            iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            iTextSharp.text.pdf.PdfPTable pDFTable = pdfCommon.CreatePDFTable(widths);
            // The header row adds one cell per column in column order; the "备注" cell passes 4
            // where the others pass 1.
            pdfCommon.AddToCell(pDFTable, "序号", 1, 1, 1, 5, headerFont, null);
            pdfCommon.AddToCell(pDFTable, "汇总内容", 1, 1, 1, 5, headerFont, null);
            pdfCommon.AddToCell(pDFTable, "金额（元）", 1, 1, 1, 5, headerFont, null);
            pdfCommon.AddToCell(pDFTable, "备注", 1, 4, 1, 5, headerFont, null);

            // The scheme string is read once and reused for both loops. It is compared exactly, so
            // any value other than "2016一般" or "2016简易" produces no data rows, only captions.
            string tzflbz = gc.DicData["Qdgf"];
            // This is a fixed caption row, "unit project summary table", with the number, amount
            // and remark cells left blank.
            pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
            pdfCommon.AddToCell(pDFTable, "单位工程汇总表", 1, 1, 1, 5, contentFont, null);
            pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
            pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
            foreach (QingBiaoData qBdata in gc.ListDwhz)
            {
                // Only the unit's own rows, those with QfID "0", go in this first block. Rows tied
                // to a ListJjcx child are written later under that child's caption.
                if (qBdata.DicData["QfID"] == "0")
                {
                    if (tzflbz == "2016一般")
                    {
                        // Under the general scheme, category 8 is listed and category 7 is not.
                        // Rows of any other category are skipped without a cell, which keeps the
                        // four-column rows intact.
                        string[] fylbs = new string[] { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                        string xh = "";
                        if (Array.IndexOf(fylbs, qBdata.DicData["Fylb"]) >= 0)
                        {

                            if (qBdata.DicData["Fylb"] == "0" && (qBdata.DicData["Mc"].Contains("总造价") || qBdata.DicData["Mc"].Contains("报价")))
                            { continue; }
                            // The category is turned into a printed sequence number. For example,
                            // Fylb "2" becomes "1.1", a sub-item of "1", and Fylb "21" becomes
                            // "7". Rows are written in ListDwhz order, not sorted by this number.
                            switch (qBdata.DicData["Fylb"])
                            {
                                case "1":
                                    xh = "1";
                                    break;
                                case "2":
                                    xh = "1.1";
                                    break;
                                case "3":
                                    xh = "2";
                                    break;
                                case "4":
                                    xh = "2.1";
                                    break;
                                case "5":
                                    xh = "3";
                                    break;
                                case "6":
                                    xh = "4";
                                    break;
                                case "8":
                                    xh = "5";
                                    break;
                                case "15":
                                    xh = "6";
                                    break;
                                case "21":
                                    xh = "7";
                                    break;
                            }

                            // Each accepted row adds exactly four cells, matching the four widths,
                            // so the table fills one full row per record.
                            pdfCommon.AddToCell(pDFTable, xh, 1, 1, 1, 5, contentFont, null);

                            pdfCommon.AddToCell(pDFTable, qBdata.DicData["Mc"], 1, 1, 0, 5, contentFont, null);
                            // The raw total in "Hj" goes through WriteCommon.ConvertToJe before
                            // display, and the amount column passes 2 where the text columns pass
                            // 0.
                            pdfCommon.AddToCell(pDFTable, WriteCommon.ConvertToJe(qBdata.DicData["Hj"]), 1, 1, 2, 5, contentFont, null);
                            pdfCommon.AddToCell(pDFTable, qBdata.DicData["Bz"], 1, 1, 0, 5, contentFont, null);
                        }
                    }
                    else if (tzflbz == "2016简易")
                    {
                        // The simplified scheme lists category 7 in place of 8. It also numbers 15
                        // as "5.1" and 21 as "6", one step lower than in the general scheme.
                        string[] fylbs = new string[] { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                        string xh = "";
                        if (Array.IndexOf(fylbs, qBdata.DicData["Fylb"]) >= 0)
                        {

                            if (qBdata.DicData["Fylb"] == "0" && (qBdata.DicData["Mc"].Contains("总造价") || qBdata.DicData["Mc"].Contains("报价")))
                            { continue; }
                            switch (qBdata.DicData["Fylb"])
                            {
                                case "1":
                                    xh = "1";
                                    break;
                                case "2":
                                    xh = "1.1";
                                    break;
                                case "3":
                                    xh = "2";
                                    break;
                                case "4":
                                    xh = "2.1";
                                    break;
                                case "5":
                                    xh = "3";
                                    break;
                                case "6":
                                    xh = "4";
                                    break;
                                case "7":
                                    xh = "5";
                                    break;
                                // Category 15 becomes sub-item "5.1" under category 7's "5". This
                                // matches the fixed "其中：增值税" (of which: VAT) label used below.
                                case "15":
                                    xh = "5.1";
                                    break;
                                case "21":
                                    xh = "6";
                                    break;
                            }

                            pdfCommon.AddToCell(pDFTable, xh, 1, 1, 1, 5, contentFont, null);
                            // For the "5.1" row, the fixed label replaces the row's own Mc text;
                            // every other row shows Mc.
                            if (xh == "5.1")
                            {
                                pdfCommon.AddToCell(pDFTable, "其中：增值税", 1, 1, 0, 5, contentFont, null);
                            }
                            else
                            {
                                pdfCommon.AddToCell(pDFTable, qBdata.DicData["Mc"], 1, 1, 0, 5, contentFont, null);
                            }
                            pdfCommon.AddToCell(pDFTable, WriteCommon.ConvertToJe(qBdata.DicData["Hj"]), 1, 1, 2, 5, contentFont, null);
                            pdfCommon.AddToCell(pDFTable, qBdata.DicData["Bz"], 1, 1, 0, 5, contentFont, null);
                        }
                    }
                }
            }
            // For each child of each ListJjcx entry, this block writes a caption row and then that
            // child's matching summary rows.
            foreach (QingBiaoData fqBdata in gc.ListJjcx)
            {
                foreach (QingBiaoData qBdata in fqBdata.Children)
                {
                    // The caption row shows the child's Fymc in the content column and leaves the
                    // other three cells blank.
                    pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
                    pdfCommon.AddToCell(pDFTable, qBdata.DicData["Fymc"], 1, 1, 0, 5, contentFont, null);
                    pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
                    pdfCommon.AddToCell(pDFTable, "", 1, 1, 1, 5, contentFont, null);
                    // The full ListDwhz list is rescanned for every child. A row whose QfID
                    // matches the Fydm of several children is written under each of them.
                    foreach (QingBiaoData qBdata2 in gc.ListDwhz)
                    {
                        // QfID is compared to Fydm as strings, so the values must match exactly,
                        // including case and spacing.
                        if (qBdata2.DicData["QfID"] == qBdata.DicData["Fydm"])
                        {
                            // From here on, the scheme choice, category filter, numbering and
                            // "5.1" label work the same as in the first block, applied to the
                            // matched row.
                            if (tzflbz == "2016一般")
                            {
                                string[] fylbs = new string[] { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                                string xh = "";
                                if (Array.IndexOf(fylbs, qBdata2.DicData["Fylb"]) >= 0)
                                {

                                    if (qBdata2.DicData["Fylb"] == "0" && (qBdata2.DicData["Mc"].Contains("总造价") || qBdata2.DicData["Mc"].Contains("报价")))
                                    { continue; }
                                    switch (qBdata2.DicData["Fylb"])
                                    {
                                        case "1":
                                            xh = "1";
                                            break;
                                        case "2":
                                            xh = "1.1";
                                            break;
                                        case "3":
                                            xh = "2";
                                            break;
                                        case "4":
                                            xh = "2.1";
                                            break;
                                        case "5":
                                            xh = "3";
                                            break;
                                        case "6":
                                            xh = "4";
                                            break;
                                        case "8":
                                            xh = "5";
                                            break;
                                        case "15":
                                            xh = "6";
                                            break;
                                        case "21":
                                            xh = "7";
                                            break;
                                    }

                                    pdfCommon.AddToCell(pDFTable, xh, 1, 1, 1, 5, contentFont, null);

                                    pdfCommon.AddToCell(pDFTable, qBdata2.DicData["Mc"], 1, 1, 0, 5, contentFont, null);
                                    pdfCommon.AddToCell(pDFTable, WriteCommon.ConvertToJe(qBdata2.DicData["Hj"]), 1, 1, 2, 5, contentFont, null);
                                    pdfCommon.AddToCell(pDFTable, qBdata2.DicData["Bz"], 1, 1, 0, 5, contentFont, null);
                                }
                            }
                            else if (tzflbz == "2016简易")
                            {
                                string[] fylbs = new string[] { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                                string xh = "";
                                if (Array.IndexOf(fylbs, qBdata2.DicData["Fylb"]) >= 0)
                                {
                                    if (qBdata2.DicData["Fylb"] == "0" && (qBdata2.DicData["Mc"].Contains("总造价") || qBdata2.DicData["Mc"].Contains("报价")))
                                    { continue; }
                                    switch (qBdata2.DicData["Fylb"])
                                    {
                                        case "1":
                                            xh = "1";
                                            break;
                                        case "2":
                                            xh = "1.1";
                                            break;
                                        case "3":
                                            xh = "2";
                                            break;
                                        case "4":
                                            xh = "2.1";
                                            break;
                                        case "5":
                                            xh = "3";
                                            break;
                                        case "6":
                                            xh = "4";
                                            break;
                                        case "7":
                                            xh = "5";
                                            break;
                                        case "15":
                                            xh = "5.1";
                                            break;
                                        case "21":
                                            xh = "6";
                                            break;
                                    }

                                    pdfCommon.AddToCell(pDFTable, xh, 1, 1, 1, 5, contentFont, null);
                                    if (xh == "5.1")
                                    {
                                        pdfCommon.AddToCell(pDFTable, "其中：增值税", 1, 1, 0, 5, contentFont, null);
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(pDFTable, qBdata2.DicData["Mc"], 1, 1, 0, 5, contentFont, null);
                                    }
                                    pdfCommon.AddToCell(pDFTable, WriteCommon.ConvertToJe(qBdata2.DicData["Hj"]), 1, 1, 2, 5, contentFont, null);
                                    pdfCommon.AddToCell(pDFTable, qBdata2.DicData["Bz"], 1, 1, 0, 5, contentFont, null);
                                }
                            }
                        }
                    }
                }
            }
            // The table reaches the section only after every row is built. An exception partway
            // through leaves the section without the table.
            pdfCommon.AddInSection(pDFTable, section);
            // iTextSharp's Section.NewPage adds a page break to the section after the table, so
            // whatever follows starts on a fresh page.
            section.NewPage();
        }
    }
}
