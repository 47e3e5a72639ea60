/*
 * Lays out three PDF pages of a tender document with iTextSharp: a daywork price list, a table of
 * price-adjustment weights, and a cover page. The two list methods follow the same steps: open a
 * page and section through PdfCommon, add a centred title and a "工程名称：" line built from the Dwgc
 * name and code, then fill a PdfPTable row by row from the Dwgc items that carry the matching
 * DataType, and end the section with a page break. Price and amount cells are left empty, so the
 * pages are fill-in forms. The cover method instead draws text at fixed coordinates on the
 * writer's direct content. It shifts the lower blocks down when the project name wraps.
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
        #region 老挝导出清单报表信息

        /// <summary>
        /// Builds the daywork list. Items are filtered by EnumDataType.Jrg and keep their order in
        /// gc.ListQtxmEx. Rows are added cell by cell, so every row must supply cells whose spans
        /// add up to the eight widths declared below.
        /// </summary>
        public static void WriteJrg_LN_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            var section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);

            Phrase prs = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            prs.Add(chk);
            section.Add(prs);

            // Eight relative widths. The "编号" column gets the narrowest share and the name column
            // the widest.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cellFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // One header row is repeated by iTextSharp on every page the table spills onto.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "实际数量", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "综合单价", 1, 1, 1, 5, headFont);
            // The "合价（元）" heading spans two sub-columns, "暂定" and "实际". They are built as a
            // separate two-column table.
            widths = new float[] { 2f, 2f };
            PdfPTable table3 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table3, "合价（元）", 1, 2, 1, 5, headFont);
            pdfCommon.AddToCell(table3, "暂定", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table3, "实际", 1, 1, 1, 5, headFont);
            // The nested table is added as one cell. Together with the six headings above it, it
            // covers the eight columns.
            pdfCommon.AddToCell(table, (IElement)table3, 1, 2);

            // Lazy query. It is enumerated once by the foreach below.
            var lists = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg);
            foreach (var item in lists)
            {
                // Lb "1", "2" and "3" follow the same layout and differ only in the subtotal
                // label. Each writes a group row, one row per child, then a subtotal row. Lb "4"
                // writes a single line. Any other Lb value writes nothing for that item.
                if (item.DicData["Lb"].ToString() == "1")
                {
                    // Group row: only the code and the name are filled, and the remaining six
                    // cells are blanks.
                    pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, cellFont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    foreach (var it in item.Children)
                    {
                        // Child row: code, name, unit and quantity. The quantity is printed with
                        // Sl.ToString(), so it uses the current culture's number format. The four
                        // price and amount cells stay empty.
                        pdfCommon.AddToCell(table, it.DicData["Xh"], 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, it.Mc, 1, 1, 0, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Dw, 1, 1, 1, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Sl.ToString(), 1, 1, 2, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    }
                    // The label takes the span of the first six columns, and the two blanks after
                    // it fill the provisional and actual amount columns. 6 + 1 + 1 gives the eight
                    // columns.
                    pdfCommon.AddToCell(table, "人工小计", 1, 6, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                }
                else if (item.DicData["Lb"].ToString() == "2")
                {
                    pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, cellFont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    foreach (var it in item.Children)
                    {
                        pdfCommon.AddToCell(table, it.DicData["Xh"], 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, it.Mc, 1, 1, 0, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Dw, 1, 1, 1, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Sl.ToString(), 1, 1, 2, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    }
                    pdfCommon.AddToCell(table, "材料小计", 1, 6, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                }
                else if (item.DicData["Lb"].ToString() == "3")
                {
                    pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, cellFont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    foreach (var it in item.Children)
                    {
                        pdfCommon.AddToCell(table, it.DicData["Xh"], 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, it.Mc, 1, 1, 0, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Dw, 1, 1, 1, 5, cellFont, "");
                        pdfCommon.AddToCell(table, it.Sl.ToString(), 1, 1, 2, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    }
                    pdfCommon.AddToCell(table, "机械小计", 1, 6, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                }
                else if (item.DicData["Lb"].ToString() == "4")
                {
                    // Lb "4" joins the code and the name from DicData with "、" into one six-column
                    // cell. For example, Xh "三" and Mc "计日工合计" give "三、计日工合计". Two blank amount
                    // cells follow.
                    pdfCommon.AddToCell(table, item.DicData["Xh"] + "、" + item.DicData["Mc"], 1, 6, 0, 5, cellFont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                }
            }
            // The total row appears only when the report's sum settings ask for it. Its label uses
            // the sum font. The actual-amount blank also uses the sum font, while the provisional
            // blank keeps the content font.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "总计", 1, 6, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
            }

            pdfCommon.AddInSection(table, section);
            // Closing the section with a page break makes the next report start on its own page.
            section.NewPage();
        }
        #endregion

        #region 老挝要素权重

        /// <summary>
        /// Builds the weights table. It has one row per item of type ChengBaoRenZsCl, then a
        /// fixed-weight row and an optional total. The weights are printed exactly as the strings
        /// stored in DicData, and nothing is summed here.
        /// </summary>
        public static void WriteCbrclZs_LN_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            var section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Unlike the daywork list, the title font comes from the report settings rather than a
            // fixed face and size.
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cellFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase prs = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            prs.Add(chk);
            section.Add(prs);
            // Six relative widths. They match the six header cells and the six cells written per
            // row below.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "变值权重B", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "基本价格指数F0", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "现行价格指数Ft", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headFont);

            QingBiaoData item = null;
            // ToList materialises the filter, so items.Count() reads the list's count instead of
            // re-running the query on each loop test.
            var items = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).ToList();
            for (int i = 0; i < items.Count(); i++)
            {
                item = items[i];
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, cellFont);
                // Name and specification are joined with a space. An empty Gg leaves a trailing
                // space.
                pdfCommon.AddToCell(table, item.DicData["Mc"] + " " + item.DicData["Gg"], 1, 1, 0, 5, cellFont, "");
                pdfCommon.AddToCell(table, item.DicData["QzB"], 1, 1, 2, 5, cellFont);
                pdfCommon.AddToCell(table, item.DicData["F0"], 1, 1, 2, 5, cellFont);
                pdfCommon.AddToCell(table, item.DicData["Ft"], 1, 1, 2, 5, cellFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, cellFont, "");
            }
            // TryGetValue overwrites the out value even on a miss, so the initial "0" is lost when
            // the key is absent. The IsNullOrEmpty check below puts "0" back. It also covers a
            // stored empty string.
            string qza = "0";
            gc.DicData.TryGetValue("QzA", out qza);
            if (string.IsNullOrEmpty(qza))
                qza = "0";
            // Fixed-weight row: the label sits in the name column and the value in the
            // variable-weight column, so A lines up under the B values.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
            pdfCommon.AddToCell(table, "定值权重A", 1, 1, 1, 5, cellFont);
            pdfCommon.AddToCell(table, qza, 1, 1, 2, 5, cellFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, cellFont);

            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The "合计" label covers the first two columns. The weight column then shows the
                // literal "1" rather than a sum of the rows, and the last three cells are blank.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, cellFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cellFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, cellFont);
            }

            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
        #endregion

        #region 封面

        /// <summary>
        /// Draws the cover page. After the chapter is added, everything is placed by absolute
        /// coordinates in PDF points measured from the bottom-left corner. flagLen collects the
        /// extra height used by a wrapped project name. Every block below the name subtracts it.
        /// </summary>
        public static void Fm_TB_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added before drawing so the cover page gets its chapter entry. The
            // cover text itself is not part of the chapter.
            pdfCommon.document.Add(chapter);

            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call must fall between BeginText and EndText, and a font must
            // be set before the first call.
            pdfContentByte.BeginText();

            string tbr = xm.Ztbxx.DicData.ContainsKey("Tbr") ? xm.Ztbxx.DicData["Tbr"] : "";
            string bzTime = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            if (bzTime != "")
            {
                // Convert.ToDateTime throws a FormatException on a string it cannot parse. An
                // empty value skips the conversion and prints an empty date.
                bzTime = Convert.ToDateTime(bzTime).ToString("yyyy年MM月dd日");
            }
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            // The check is made on the dictionary key, but the value comes from the Mc property.
            string gcname = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";
            int count = 25;
            int flagLen = 0;
            // Counts 25-character lines, rounding up. For example, a 60-character name gives 60 /
            // 25 = 2 with a remainder of 10, so 3 lines. An empty name gives 0 lines, so neither
            // the name nor its underline is drawn.
            int gclinenum = gcname.Length % count == 0 ? gcname.Length / count : gcname.Length / count + 1;
            // A rule of 50 underscores is drawn under each name line.
            string xqname = "".PadLeft(count * 2, '_');
            for (int i = 0; i < gclinenum; i++)
            {
                string gcnameTemp = "";
                if (i == gclinenum - 1)
                {
                    // The last line takes the remainder, or a full 25 characters when the length
                    // divides evenly. In the 60-character example, it takes Substring(50, 10).
                    gcnameTemp = gcname.Substring(i * count, gcname.Length % count != 0 ? gcname.Length % count : count);
                    // Only the last line's rule gets a four-space indent and the "工程" suffix. This
                    // branch runs once, so the prefix is not added again.
                    xqname = "    " + xqname + "工程";
                }
                else
                {
                    gcnameTemp = gcname.Substring(i * count, count);
                    // Each line other than the last adds 30 to flagLen. In the 3-line example,
                    // flagLen becomes 60 and the title drops from y 580 to 520.
                    flagLen = flagLen + 30;
                }
                // The name is drawn at y 762 and the rule at 760, so the underscores sit just
                // under the text. Each further line moves both down by 50. Both are centred 18
                // points right of the page middle.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gcnameTemp, (pdfCommon.document.PageSize.Width / 2) + 18, 762 - i * 50, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xqname, (pdfCommon.document.PageSize.Width / 2) + 18, 760 - i * 50, 0);
            }

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, (pdfCommon.document.PageSize.Width / 2) + 18, 580 - flagLen, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string name = tbr;
            // The bidder label and its long rule sit 500 points below the page top, less the wrap
            // offset.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 500 - flagLen, 0);
            count = 24;
            // The bidder name wraps at 24 characters, using the same ceiling count and remainder
            // handling as the project name.
            gclinenum = name.Length % count == 0 ? name.Length / count : name.Length / count + 1;
            xqname = "".PadLeft(count * 2, '_');
            for (int i = 0; i < gclinenum; i++)
            {
                string gcnameTemp = "";
                if (i == gclinenum - 1)
                {
                    gcnameTemp = name.Substring(i * count, name.Length % count != 0 ? name.Length % count : count);
                }
                else
                {
                    gcnameTemp = name.Substring(i * count, count);
                }
                // Lines are stacked upward from the label so the last one sits 2 points above the
                // rule. For example, a 30-character name gives 2 lines: the first at Height − 478
                // − flagLen and the second at Height − 498 − flagLen.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, gcnameTemp, 160, pdfCommon.document.PageSize.Height - 498 + (gclinenum - 1) * 20 - i * 20 - flagLen, 0);
            }

            string time = bzTime;
            // The formatted date is centred on the true page middle, without the 18-point shift
            // used for the name and title.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, time, (pdfCommon.document.PageSize.Width / 2), pdfCommon.document.PageSize.Height - 620 - flagLen, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // This note is drawn in 10-point type, 20 points below the bidder rule and just left
            // of centre.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 520 - flagLen, 0);
            pdfContentByte.EndText();
        }
        #endregion
    }
}
