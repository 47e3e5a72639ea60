/*
 * Builds one unit-price table for a single project inside a PDF chapter, using iTextSharp. It adds
 * a centered title, then a project-name line, then a 12-column table whose header repeats on each
 * page. Rows come first from gc.ListFbfx: FenBu headings with their QingDan items and those items'
 * children, plus QingDan entries at the first FenBu level. They come next from gc.ListCsxm entries
 * with Cslb 2, grouped under each child of each gc.ListJjcx entry by matching QfID to Fydm. One
 * counter numbers rows across both parts, and the material column is the one value computed here
 * rather than copied from DicData.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// 桩号单价
        /// </summary>
        public static void WriteZhdj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // Everything below is added to this section in call order: the title, then the
            // project-name phrase, then the finished table at the end. The order of these Add
            // calls is therefore the order of content on the page.
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // The title text and its font, size, style and color all come from report.ReportTitle,
            // so restyling the title needs no change here.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section1.Add(title);

            // This header font is built once and shared by every header cell. That includes the
            // six outer header cells and all cells of the nested cost-analysis table.
            Font tableheaderfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            // The label uses a fixed 9-point font, not the report's configured fonts. The project
            // name gc.Mc is appended as a chunk in the same font, so label and name form one
            // phrase above the table.
            var p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL));
            var chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL));
            p1.Add(chunk1);
            section1.Add(p1);

            // Twelve relative widths give the table twelve columns: six item columns followed by
            // six cost columns. Example: the widths sum to 29, so the name column gets 5/29, about
            // 17%, and each 2-unit column gets 2/29, about 6.9% of the table width.
            float[] widths = new float[] { 2.0f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tableone = pdfCommon.CreatePDFTable(widths);
            tableone.HeaderRows = 1;
            pdfCommon.AddToCell(tableone, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tableone, "项目编码", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tableone, "项目名称及项目特征描述", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tableone, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tableone, "工程量", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tableone, "综合单价(元)", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);


            // Six equal widths let the cost sub-columns line up with the six equal 2-unit outer
            // columns they are placed into.
            float[] widthsdj = new float[] { 2.0f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable tabledj = pdfCommon.CreatePDFTable(widthsdj);


            // This heading spans all six columns of the nested table, so it is that table's first
            // row. The six cost names below form its second row.
            pdfCommon.AddToCell(tabledj, "综合单价分析", 1, 6, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            // The order of these six names must match the order of cost cells in every data row:
            // labor, the computed material sum, machinery, management, profit, and the provisional
            // amount. Reordering one side without the other mislabels the figures.
            pdfCommon.AddToCell(tabledj, "人工费", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tabledj, "材料费", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tabledj, "机械费", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tabledj, "管理费", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tabledj, "利润", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);
            pdfCommon.AddToCell(tabledj, "其中：\r暂估价", 1, 1, 1, Element.ALIGN_MIDDLE, tableheaderfont);

            // The nested table spans the six remaining columns and completes the 12-column first
            // row. Without it, the first data cells would be placed into the rest of the header
            // row instead of starting a new row.
            pdfCommon.AddToCell(tableone, tabledj, 1, 6);

            // This content font is shared by every data row from both ListFbfx and ListCsxm.
            Font tablecontentfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // start1 is the running row number and starts at 1. It is not reset between the two
            // parts, so measure items continue numbering after the ListFbfx rows. It advances only
            // on rows that print a number; FenBu heading rows and indented child rows show a blank
            // number cell and leave it unchanged.
            int start1 = 1;
            int lx1 = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                lx1 = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            // These three hold the values summed into the material column. rgf is loaded from
            // DicData "Clf", clf from "Zcf" and sbf from "Sbf". The labor column is printed
            // directly from DicData "Rgf" and does not use rgf.
            decimal rgf;
            decimal clf;
            decimal sbf;
            // Entries are processed in list order, so the table follows ListFbfx order. An entry
            // whose DataType is neither FenBu nor QingDan adds no rows.
            foreach (var item in gc.ListFbfx)
            {
                // Each of the three values is reassigned right before it is summed below.
                // Resetting them here means an item that adds no rows carries nothing forward from
                // the previous item.
                rgf = 0;
                clf = 0;
                sbf = 0;
                if (item.DataType == EnumDataType.FenBu)
                {

                    // This is a plain string comparison with "false". A FenBu whose isSqxm is
                    // anything else, such as "true" or "False", is skipped together with all its
                    // children, and start1 does not advance for them.
                    if (item.DicData["isSqxm"] == "false")
                    {
                        // The FenBu heading row holds a blank number, the code, the name and nine
                        // blank cells, twelve in total. Every row must add up to twelve columns,
                        // or all following cells shift into the wrong columns.
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        // Only QingDan children of the FenBu are listed; children of other types
                        // are ignored here. Each listed child takes the next row number.
                        foreach (var clf1 in item.Children.Where(o => o.DataType == EnumDataType.QingDan))
                        {
                            // Material column example: if Clf is "120", Zcf is "30" and Sbf is
                            // "0", the sum is 150. That sum is turned back into a string and
                            // formatted by ConvertToJe like the other amount cells.
                            rgf = WriteCommon.ConvertToDecimal(clf1.DicData["Clf"]);
                            clf = WriteCommon.ConvertToDecimal(clf1.DicData["Zcf"]);
                            sbf = WriteCommon.ConvertToDecimal(clf1.DicData["Sbf"]);
                            pdfCommon.AddToCell(tableone, (start1++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, clf1.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, clf1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, clf1.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, clf1.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf + clf + sbf).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);

                            // Every child of the QingDan is printed as an unnumbered row directly
                            // under it, whatever its DataType. The loop goes one level deep only,
                            // so grandchildren do not appear.
                            foreach (var clf2 in clf1.Children)
                            {
                                rgf = WriteCommon.ConvertToDecimal(clf2.DicData["Clf"]);
                                clf = WriteCommon.ConvertToDecimal(clf2.DicData["Zcf"]);
                                sbf = WriteCommon.ConvertToDecimal(clf2.DicData["Sbf"]);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, clf2.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, clf2.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, clf2.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, clf2.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf+sbf+clf).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            }
                        }
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)   //子目
                {
                    // A top-level QingDan is printed only when ListFbfx has no FenBu (lx1 is -1)
                    // or when its Level equals that of the first FenBu. Example: if the first
                    // FenBu has Level 1, a QingDan with Level 1 gets a row here and one with Level
                    // 2 is skipped by this branch.
                    if (lx1 == -1 || item.Level == lx1)
                    {
                        // This numbered row uses the same 12-cell layout and material sum as the
                        // QingDan rows under a FenBu heading.
                        rgf = WriteCommon.ConvertToDecimal(item.DicData["Clf"]);
                        clf = WriteCommon.ConvertToDecimal(item.DicData["Zcf"]);
                        sbf = WriteCommon.ConvertToDecimal(item.DicData["Sbf"]);
                        pdfCommon.AddToCell(tableone, (start1++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, item.Sl.ToString(), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);

                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf + sbf + clf).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);

                        // Children of a top-level QingDan follow it as unnumbered rows, one level
                        // deep, with the material sum recomputed from each child's own values.
                        foreach (var child in item.Children)
                        {
                            rgf = WriteCommon.ConvertToDecimal(child.DicData["Clf"]);
                            clf = WriteCommon.ConvertToDecimal(child.DicData["Zcf"]);
                            sbf = WriteCommon.ConvertToDecimal(child.DicData["Sbf"]);
                            pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, child.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, child.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, child.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf + sbf + clf).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                            pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                        }
                    }
                }
            }


            int lx2 = -1;
            // The level is read from the first bill item with Cslb 2.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                lx2 = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }

            // Each child qfbz of each ListJjcx entry opens a group headed by its Fydm and Fymc.
            // After the heading come all ListCsxm entries with Cslb 2 whose QfID equals that Fydm,
            // in ListCsxm order.
            foreach (var cxXm in gc.ListJjcx)
            {
                foreach (var qfbz in cxXm.Children)
                {
                    // The group heading row is one blank number cell plus one cell spanning the
                    // other eleven columns, keeping the twelve-column count. It is written even
                    // when no ListCsxm entry matches the group.
                    pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                    pdfCommon.AddToCell(tableone, "单价措施取费标准ID："+qfbz.DicData["Fydm"]+ "(" + qfbz.DicData["Fymc"] + ")", 1, 11, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                    // ListCsxm is scanned in full for every qfbz. An entry whose QfID matches no
                    // Fydm is never printed, and one whose QfID equals the Fydm of several qfbz
                    // children is printed once in each of those groups.
                    foreach (var item in gc.ListCsxm.Where(o=>o.Cslb==2))
                    {
                        // These are declared per entry, so each entry starts from zero. They hold
                        // DicData "Clf", "Zcf" and "Sbf" in the same roles as rgf, clf and sbf
                        // above.
                        decimal rgf2=0;
                        decimal clf2=0;
                        decimal sbf2=0;
                        // The match is an exact string equality between Fydm and QfID, so case or
                        // whitespace differences keep an entry out of the group.
                        if (qfbz.DicData["Fydm"] == item.DicData["QfID"])
                        {

                        // Measure FenBu entries are handled differently from ListFbfx: there is no
                        // isSqxm check and no level filter. Any FenBu with Cslb 2 and a matching
                        // QfID produces a heading row.
                        if (item.DataType == EnumDataType.FenBu)
                        {
                                // This heading row again has a blank number, the code, the name
                                // and nine blank cells, totaling twelve.
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, item.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, item.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                // Every child of the measure FenBu is numbered here, whatever its
                                // DataType. The ListFbfx part, by contrast, keeps only QingDan
                                // children.
                                foreach (var clf1FB1 in item.Children)
                                {
                                    rgf2 = WriteCommon.ConvertToDecimal(clf1FB1.DicData["Clf"]);
                                    clf2 = WriteCommon.ConvertToDecimal(clf1FB1.DicData["Zcf"]);
                                    sbf2 = WriteCommon.ConvertToDecimal(clf1FB1.DicData["Sbf"]);
                                    pdfCommon.AddToCell(tableone, (start1++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, clf1FB1.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, clf1FB1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, clf1FB1.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf2 + sbf2 + clf2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf1FB1.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);

                                    // Grandchildren of the measure FenBu follow their parent as
                                    // unnumbered rows, with their own material sum.
                                    foreach (var clf2FB1 in clf1FB1.Children)
                                    {
                                        rgf2 = WriteCommon.ConvertToDecimal(clf2FB1.DicData["Clf"]);
                                        clf2 = WriteCommon.ConvertToDecimal(clf2FB1.DicData["Zcf"]);
                                        sbf2 = WriteCommon.ConvertToDecimal(clf2FB1.DicData["Sbf"]);
                                        pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, clf2FB1.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, clf2FB1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, clf2FB1.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf2 + sbf2 + clf2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                        pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(clf2FB1.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    }
                                }
                        }
                        else if (item.DataType == EnumDataType.QingDan)   //子目
                        {
                            if (lx2 == -1 || item.Level == lx2)
                            {
                                rgf2 = WriteCommon.ConvertToDecimal(item.DicData["Clf"]);
                                clf2 = WriteCommon.ConvertToDecimal(item.DicData["Zcf"]);
                                sbf2 = WriteCommon.ConvertToDecimal(item.DicData["Sbf"]);
                                pdfCommon.AddToCell(tableone, (start1++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, item.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, item.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, item.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf2 + sbf2 + clf2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(item.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);

                                // Children of the measure QingDan are listed unnumbered beneath
                                // it, one level deep.
                                foreach (var child in item.Children)
                                {
                                    rgf2 = WriteCommon.ConvertToDecimal(child.DicData["Clf"]);
                                    clf2 = WriteCommon.ConvertToDecimal(child.DicData["Zcf"]);
                                    sbf2 = WriteCommon.ConvertToDecimal(child.DicData["Sbf"]);
                                    pdfCommon.AddToCell(tableone, "", 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, child.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, child.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, child.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Rgf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe((rgf2 + sbf2 + clf2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Jxf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Glf"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Lr"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                    pdfCommon.AddToCell(tableone, WriteCommon.ConvertToJe(child.DicData["Zgcldj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tablecontentfont);
                                }
                            }
                        }
                        }
                    }
                }
            }



            // The table is attached only after every row is written, so it lands in the section
            // after the title and the project-name phrase.
            pdfCommon.AddInSection(tableone, section1);
            // This adds a page break at the end of the section, so whatever the chapter holds
            // after it starts on a new page.
            section1.NewPage();

        }
    }
}
