/*
 * Builds two parts of a PDF report through the passed PdfReportWriter: a five-column table of
 * safety-expense items appended to a chapter, and a cover page drawn at fixed positions.
 * BuildTableSection chooses its title from the "QbLb" entry and writes a header row. It then walks
 * each group in ListJjcx and each of that group's Children, and for every child scans ListDwhz for
 * matching rows, adding five cells per accepted row. DrawCoverPage adds a chapter, then writes
 * straight onto the page content stream. Every element below the project name is pushed down
 * according to how many lines that name wraps onto.
 */
#pragma warning disable 1591

namespace PdfReports
{
    using System;
    using System.Runtime.CompilerServices;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal partial class PdfReportWriter
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildTableSection(DataBaseInterFace.Model.Dwgc m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.PrepareNewPage(1);
            string type = m.DicData["QbLb"];
            Section section = null;
            Paragraph paragraph = null;
            if (type == "AQBD")
            {
                // Both known QbLb values use the same text for the section heading and for the
                // visible centered title paragraph; only the wording differs.
                section = s.AddSection2("單位安全投入費用提取統計表", 1, o);
                paragraph = new Paragraph("單位安全投入費用提取統計表", s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            }
            else if (type == "AQBDNEW")
            {
                section = s.AddSection2("單位安全投入費用使用統計表", 1, o);
                paragraph = new Paragraph("單位安全投入費用使用統計表", s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            }
            // In iTextSharp an alignment of 1 is centered.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            Phrase element = new Phrase("建設單位：", s.CreateFont("黑体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk2 = new Chunk(m.Mc, s.CreateFont("黑体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            element.Add(chunk2);
            section.Add(element);
            // Relative widths 1:4:3:2:2 sum to 12, so the item-name column takes a third of the
            // table width.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f };

            Font tableHeaderFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font tableContentFont = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);


            PdfPTable table = s.CreateTable(widths);
            // The header adds five cells to match the five widths, and each data row below also
            // adds exactly five cells, so rows stay aligned.
            s.AddTableCell(table, "序号", 1, 1, 1, 5, tableHeaderFont, null);
            s.AddTableCell(table, "安全费用项目", 1, 1, 1, 5, tableHeaderFont, null);
            s.AddTableCell(table, "金额（元）", 1, 1, 1, 5, tableHeaderFont, null);
            s.AddTableCell(table, "备注", 1, 1, 1, 5, tableHeaderFont, null);
            s.AddTableCell(table, "财务复核", 1, 1, 1, 5, tableHeaderFont, null);
            // num, num2 and num3 number the "4.", "5." and "3." rows. They are never reset per
            // group or child, so numbering runs on across the whole table. num4 sums Hj for the
            // labelled category rows.
            int num = 1;
            int num2 = 1;
            int num3 = 1;
            decimal num4 = new decimal();
            foreach (DataBaseInterFace.Model.QingBiaoData data3 in m.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData data4 in data3.Children)
                {
                    // Each child opens with a blank first cell plus a label such as
                    // "DwFxm（JjcxFxmc）：" built from its two dictionary entries.
                    s.AddTableCell(table, "", 1, 1, 1, 5, tableContentFont, null);
                    s.AddTableCell(table, data4.DicData["DwFxm"] + "（" + data4.DicData["JjcxFxmc"] + "）：", 1, 4, 0, 5, tableContentFont, null);
                    // Every child scans all of ListDwhz, and a row is used only when its DwfxmId
                    // string equals the child's DwFxm, so one row can appear under several
                    // children with the same DwFxm.
                    foreach (DataBaseInterFace.Model.QingBiaoData data5 in m.ListDwhz)
                    {
                        if (data5.DicData["DwfxmId"] == data4.DicData["DwFxm"])
                        {
                            string str3;
                            string str4;
                            if (type == "AQBD")
                            {
                                // Rows whose FyxmBz is not in this list are skipped entirely.
                                string[] strArray4 = new string[] { "人员工资", "保险费", "工伤保险费", "建筑意外伤害保险费", "综合险保险费", "机械设备安全施工", "临时设施费", "防护及体检费", "防高处坠落", "文明施工" };
                                str3 = "";
                                str4 = "末级费用";
                                // A 综合险保险费 row is also skipped when its FxmMc contains either
                                // insurance phrase. For example, FyxmBz 综合险保险费 with FxmMc
                                // mentioning 建筑意外伤害保险 adds no cells.
                                if ((Array.IndexOf<string>(strArray4, data5.DicData["FyxmBz"]) >= 0) && ((data5.DicData["FyxmBz"] != "综合险保险费") || (!data5.DicData["FxmMc"].Contains("建筑工人参加保险") && !data5.DicData["FxmMc"].Contains("建筑意外伤害保险"))))
                                {
                                    string str = data5.DicData["FyxmBz"];
                                    // The label is 分类费用 for 人员工资, 末级费用 for 文明施工, and stays empty
                                    // otherwise.
                                    if (str == "人员工资")
                                    {
                                        str3 = "分类费用";
                                        str4 = "";
                                    }
                                    else if (str == "文明施工")
                                    {
                                        str3 = "末级费用";
                                    }
                                    if (str4 != "")
                                    {
                                        str4 = data5.Fl.ToString();
                                    }
                                    // The first cell is chosen by Fylb, not FyxmBz. 人员工资 and 文明施工
                                    // get the label and add Hj to num4. Insurance-type rows get
                                    // "4.n" and all others "5.n". For example, two 保险费 rows then
                                    // one other give 4.1, 4.2, 5.1, because the post-increment
                                    // starts at 1.
                                    if ((data5.Fylb == "人员工资") || (data5.Fylb == "文明施工"))
                                    {
                                        s.AddTableCell(table, str3, 1, 1, 1, 5, tableContentFont, null);
                                        num4 += data5.Hj;
                                    }
                                    else if ((data5.Fylb == "保险费") || (data5.Fylb == "防护及体检费") || (data5.Fylb == "防高处坠落"))
                                    {
                                        s.AddTableCell(table, "4." + num++.ToString(), 1, 1, 1, 5, tableContentFont, null);
                                    }
                                    else
                                    {
                                        s.AddTableCell(table, "5." + num2++.ToString(), 1, 1, 1, 5, tableContentFont, null);
                                    }
                                    // The row is completed with the item name and three empty
                                    // cells, bringing it to five.
                                    s.AddTableCell(table, data5.Mc, 1, 1, 0, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                }
                            }
                            else if (type == "AQBDNEW")
                            {
                                // The newer layout accepts a longer list, including 防护 and several
                                // itemised measures.
                                string[] strArray5 = new string[] { "人员工资", "保险费", "工伤保险费", "建筑意外伤害保险费", "综合险保险费", "机械设备安全施工", "临时设施费", "防护及体检费", "防高处坠落", "防护", "文明施工", "建筑工人参加保险", "防高处坠落措施", "文明施工措施", "体检费" };
                                str3 = "";
                                str4 = "末级费用";
                                if ((Array.IndexOf<string>(strArray5, data5.DicData["FyxmBz"]) >= 0) && ((data5.DicData["FyxmBz"] != "综合险保险费") || (!data5.DicData["FxmMc"].Contains("建筑工人参加保险") && !data5.DicData["FxmMc"].Contains("建筑意外伤害保险"))))
                                {
                                    string str2 = data5.DicData["FyxmBz"];
                                    if (str2 == "人员工资")
                                    {
                                        str3 = "分类费用";
                                        str4 = "";
                                    }
                                    else if (str2 == "防护")
                                    {
                                        str3 = "末级费用";
                                    }
                                    if (str4 != "")
                                    {
                                        str4 = data5.Fl.ToString();
                                    }
                                    // The numbering here has a third branch: 文明施工 and the listed
                                    // measures get "3.n" from num3, while 防护 joins 人员工资 as a
                                    // labelled row that adds to num4.
                                    if ((data5.Fylb == "人员工资") || (data5.Fylb == "防护"))
                                    {
                                        s.AddTableCell(table, str3, 1, 1, 1, 5, tableContentFont, null);
                                        num4 += data5.Hj;
                                    }
                                    else if ((data5.Fylb == "保险费") || (data5.Fylb == "防护及体检费") || (data5.Fylb == "防高处坠落"))
                                    {
                                        s.AddTableCell(table, "4." + num++.ToString(), 1, 1, 1, 5, tableContentFont, null);
                                    }
                                    else if ((data5.Fylb == "文明施工") || (data5.Fylb == "建筑工人参加保险") || (data5.Fylb == "防高处坠落措施") || (data5.Fylb == "文明施工措施") || (data5.Fylb == "体检费"))
                                    {
                                        s.AddTableCell(table, "3." + num3++.ToString(), 1, 1, 1, 5, tableContentFont, null);
                                    }
                                    else
                                    {
                                        s.AddTableCell(table, "5." + num2++.ToString(), 1, 1, 1, 5, tableContentFont, null);
                                    }
                                    s.AddTableCell(table, data5.Mc, 1, 1, 0, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                    s.AddTableCell(table, "", 1, 1, 2, 5, tableContentFont, null);
                                }
                            }
                        }
                    }
                }
            }
            // The table is attached only after every row is added. The page break that follows
            // makes later content begin on a fresh page.
            s.AddElementToSection(table, section);
            section.NewPage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCoverPage(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.PrepareNewPage(1);
            // The chapter is added to the document before drawing, so the cover text lands on the
            // page that the chapter occupies.
            Chapter element = p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(element);

            // DirectContent draws at absolute page coordinates outside the document flow, and
            // every text call must sit between BeginText and EndText.
            PdfContentByte byte2 = p.Writer.DirectContent;
            byte2.BeginText();
            byte2.SetFontAndSize(p.LoadBaseFont(), 23f);

            string xmmc = m.Xmxx.Mc;

            // The project name is wrapped into lines of 18 characters each.
            int oneRowCount = 18;
            int resultDes = 0;

            // This is a ceiling division. A 40-character name gives 40/18 = 2 with remainder 4, so
            // 3 lines, while 36 characters give exactly 2. An empty name gives 0 lines and draws
            // nothing.
            int cShortRowCount = (xmmc.Length % oneRowCount) == 0 ? xmmc.Length / oneRowCount : (xmmc.Length / oneRowCount) + 1;

            // The underline is 36 underscores, twice the line length.
            string s = "".PadLeft(oneRowCount * 2, '_');
            for (int i = 0; i < cShortRowCount; i++)
            {
                string line = "";
                // The last line takes the remainder (4 characters for a 40-character name), or a
                // full 18 when the length divides evenly. Only the last line's underline is
                // wrapped in full-width parentheses.
                if (i == (cShortRowCount - 1))
                {
                    line = xmmc.Substring(i * oneRowCount, (xmmc.Length % oneRowCount) != 0 ? (xmmc.Length % oneRowCount) : oneRowCount);
                    s = "（" + s + "）";
                }
                else
                {
                    line = xmmc.Substring(i * oneRowCount, oneRowCount);
                    // Each line except the last adds 30 to resultDes, so a 3-line name adds 60 and
                    // shifts everything drawn after the loop down by 60 points.
                    resultDes += 30;
                }
                // Lines step down 50 points from y 762, and each underline sits 2 points below its
                // text. Both are centered 18 points right of the page middle.
                byte2.ShowTextAligned(1, line, (p.PdfDocument.PageSize.Width / 2) + (float)18, (float)(762 - (i * 50)), 0f);
                byte2.ShowTextAligned(1, s, (p.PdfDocument.PageSize.Width / 2) + (float)18, (float)(760 - (i * 50)), 0f);
            }



            byte2.SetFontAndSize(p.LoadBaseFont(), (float)o.ReportTitle.FontSize);
            // The report title is drawn at y 580 minus the wrap offset.
            byte2.ShowTextAligned(1, o.ReportTitle.Title, (p.PdfDocument.PageSize.Width / 2) + (float)18, (float)(580 - resultDes), 0f);

            byte2.SetFontAndSize(p.LoadBaseFont(), 16f);
            xmmc = m.Ztbxx.DicData["TbrMC"];
            // Labels sit at x 50 and values at x 180. Each value is placed 2 points higher than
            // its label, and both are measured down from the page top.
            byte2.ShowTextAligned(0, "投标人：", 50f, p.PdfDocument.PageSize.Height - 450f - resultDes, 0f);
            byte2.ShowTextAligned(0, xmmc, 180f, p.PdfDocument.PageSize.Height - 448f - resultDes, 0f);

            xmmc = m.Ztbxx.DicData["TbrFrmc"];
            byte2.ShowTextAligned(0, "法定代表人：", 50f, p.PdfDocument.PageSize.Height - 570f - resultDes, 0f);
            byte2.ShowTextAligned(0, xmmc, 180f, p.PdfDocument.PageSize.Height - 568f - resultDes, 0f);

            xmmc = m.Ztbxx.DicData["TbRq"];
            // The date is reformatted only when non-empty. A non-empty value that
            // Convert.ToDateTime cannot parse throws a FormatException.
            if (xmmc != "")
            {
                xmmc = Convert.ToDateTime(xmmc).ToString("yyyy年MM月dd日");
            }
            // Unlike the other centered text, the date has no 18-point offset.
            byte2.ShowTextAligned(1, xmmc, (p.PdfDocument.PageSize.Width / 2), p.PdfDocument.PageSize.Height - 690f - resultDes, 0f);

            byte2.SetFontAndSize(p.LoadBaseFont(), 10f);
            // Each "（签字或盖章）" note sits 40 points below its line: 490 below 450 for the bidder, and
            // 610 below 570 for the legal representative.
            byte2.ShowTextAligned(0, "（签字或盖章）", (p.PdfDocument.PageSize.Width / 2) - 20f, p.PdfDocument.PageSize.Height - 490f - resultDes, 0f);
            byte2.ShowTextAligned(0, "（签字或盖章）", (p.PdfDocument.PageSize.Width / 2) - 20f, p.PdfDocument.PageSize.Height - 610f - resultDes, 0f);
            // This closes the text block opened by BeginText.
            byte2.EndText();
        }
    }
}
