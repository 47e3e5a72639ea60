/*
 * Builds two chapters of a PDF report with iTextSharp, using an XmData model for values, a
 * ReportDefinition for the chapter, title and fonts, and a PdfDocumentContext that holds the
 * document and writer shared by both methods. WriteSummaryPage draws a cover-style page straight
 * onto the writer's direct content at fixed coordinates. It wraps long values into fixed-width
 * lines and carries running offsets so that later rows move down when earlier ones wrap.
 * WriteCostSummaryTable builds a seven-column table with a nested header, one row per selected
 * project and per QtxxList entry, and an optional totals row. Each method sets the section count
 * and creates its chapter through the context before writing.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Adds an empty chapter, then places every field with ShowTextAligned inside one
        /// BeginText/EndText block, with y measured down from the page top. The offsets al, l3 and
        /// l33 grow by 20 points for each extra wrapped line, and every later row subtracts them so
        /// it moves down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void WriteSummaryPage(XmData m, ReportDefinition o,PdfDocumentContext p)
        {
            p.SetSectionCount(1);  //段数
            Chapter chapter1 = p.CreateChapter(o.ReportChapter, true);
            p.Document.Add(chapter1);
            PdfContentByte a1 = p.Writer.DirectContent;
            a1.BeginText();
            a1.SetFontAndSize(p.GetBaseFont(), 18);
            var s = m.Xmxx.Mc;
            // Characters per wrapped line for the unit name.
            var l1 = 25;
            var al = 0;
            var l2 = 0;
            // Ceiling division gives the line count: 60 characters give 60 / 25 = 2 plus 1 for the
            // remainder 10, so 3 lines. An empty name gives 0 lines and the loop draws nothing.
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            // Fifty underscores, drawn at the same position as each name line so they underline
            // it.
            var s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    // The last line takes the remainder, or a full 25 when the length is an exact
                    // multiple. For 60 characters, i = 2 gives Substring(50, 10).
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                    // Only the last line's underline gets brackets around it.
                    s2 = "[" + s2 + "]";
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                    // Every line except the last adds 20 to al. For 3 name lines al is 40, which
                    // lowers the title and every row below it by 40 points.
                    al += 20;
                }
                // Name lines step down 30 points each and are centred 18 points right of the page
                // centre. The underline on the next line uses the same baseline.
                a1.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s1, p.Document.PageSize.Width / 2 + 18, p.Document.PageSize.Height - 50 - i * 30, 0);
                a1.ShowTextAligned(PdfContentByte.ALIGN_CENTER, s2, p.Document.PageSize.Width / 2 + 18, p.Document.PageSize.Height - 50 - i * 30, 0);
            }
            l1 = 25;
            a1.SetFontAndSize(p.GetBaseFont(), 23);
            // The ReportTitle size replaces the 23 set just above before any title text is drawn.
            a1.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
            a1.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.Document.PageSize.Width / 2, p.Document.PageSize.Height - 120 - al, 0);
            a1.SetFontAndSize(p.GetBaseFont(), 16);
            s = m.Ztbxx.DicData["RETURNINFO"];
            var l3 = 0;
            // Labels sit at x = 50 and values at x = 130. Each value line is drawn 2 points above
            // its underline.
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "返回信息：", 50, p.Document.PageSize.Height - 160 - al, 0);    //返回信息
            // Return info and unit name wrap at 26 characters instead of 25.
            l1 = 26;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                    // l3 collects 20 points per extra return-info line. The unit name row and
                    // every row after it subtract l3.
                    l3 += 20;
                }


                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s1, 130, p.Document.PageSize.Height - 158 - i * 20 - al, 0);
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s2, 130, p.Document.PageSize.Height - 160 - i * 20 - al, 0);
            }
            s = m.Xmxx.Mc;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            var l33 = 0;
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "单位名称：", 50, p.Document.PageSize.Height - 190 - al - l3, 0);   //单位名称
            l1 = 26;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                    // l33 does the same for extra unit-name lines and shifts every row after the
                    // unit name.
                    l33 += 20;
                }

                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s1, 130, p.Document.PageSize.Height - 188 - i * 20 - al - l3, 0);
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s2, 130, p.Document.PageSize.Height - 190 - i * 20 - al - l3, 0);
            }

            s = m.Ztbxx.DicData["GCZJ"];
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "文档密码：", 50, p.Document.PageSize.Height - 220 - al - l3 - l33, 0);
            // The raw GCZJ text is drawn here at x = 180. The same string is then converted as an
            // amount for the next row.
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 180, p.Document.PageSize.Height - 218 - al - l3 - l33, 0);

            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标金额：", 50, p.Document.PageSize.Height - 240 - al - l3 - l33, 0);  //招标金额
            // The GCZJ value is read as an amount through the same helper used for the table
            // rows.
            s = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(s));
            if (s.Length <= 20)
            {
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 180, p.Document.PageSize.Height - 238 - al - l3 - l33, 0); //招标金额
            }
            else
            {
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s.Substring(0, s.Length / 2), 180, p.Document.PageSize.Height - 238 - al - l3 - l33, 0); //招标金额
                // Raising al here also lowers every field drawn after the amount.
                al += 20;
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, " ", 50, p.Document.PageSize.Height - 240 - al - l3 - l33, 0);  //招标金额
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s.Substring(s.Length / 2), 180, p.Document.PageSize.Height - 238 - al - l3 - l33, 0); //招标金额
            }

            s = m.Ztbxx.DicData["JZMJ"];
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建筑面积：", 50, p.Document.PageSize.Height - 330 - al - l3 - l33, 0);  //建筑面积
            l1 = 25;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                }

                // Lines grow upward from the base: line i sits at base + (l2 - 1 - i) * 20, so the
                // last line is always at base. With 2 lines, the first is 20 points above it. No
                // offset changes here, so later rows keep their place.
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s1, 140, p.Document.PageSize.Height - 328 + (l2 - 1) * 20 - i * 20 - al - l3 - l33, 0);
            }

            s = m.Ztbxx.DicData["YJDJ"];
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "预算单价：", 50, p.Document.PageSize.Height - 420 - al - l3 - l33, 0); //预算单价
            // Two label lines, 20 points apart, for the unit price.
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（元／㎡）：", 50, p.Document.PageSize.Height - 440 - al - l3 - l33, 0); //预算单价（元／㎡）
            l1 = 25;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                }

                // Same upward layout as the floor-area value, with its base at 438.
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s1, 140, p.Document.PageSize.Height - 438 + (l2 - 1) * 20 - i * 20 - al - l3 - l33, 0);
            }

            s = m.Ztbxx.DicData["GCDJ"];
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程类别：", 50, p.Document.PageSize.Height - 530 - al - l3 - l33, 0);  //工程类别
            l1 = 25;
            l2 = s.Length % l1 == 0 ? s.Length / l1 : s.Length / l1 + 1;
            s2 = "".PadLeft(l1 * 2, '_');
            for (int i = 0; i < l2; i++)
            {
                string s1 = "";
                if (i == l2 - 1)
                {
                    s1 = s.Substring(i * l1, s.Length % l1 != 0 ? s.Length % l1 : l1);
                }
                else
                {
                    s1 = s.Substring(i * l1, l1);
                }

                // Same upward layout, with its base at 528.
                a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s1, 140, p.Document.PageSize.Height - 528 + (l2 - 1) * 20 - i * 20 - al - l3 - l33, 0);
            }


            // The three fixed right-column lines use a 10-point font. Their heights 350, 450 and
            // 550 follow the same offsets as the field rows beside them.
            a1.SetFontAndSize(p.GetBaseFont(), 10);


            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开户行：示例银行示例支行", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 350 - al - l3 - l33, 0);
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "账号：0000000000000000000", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 450 - al - l3 - l33, 0);
            a1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代理机构：示例招标代理有限公司（公章）", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 550 - al - l3 - l33, 0);
            // Closes the text block opened by BeginText. The two calls must stay paired on the
            // content byte.
            a1.EndText();
        }
        /// <summary>
        /// Builds a chapter holding the title, a unit-name phrase and the cost table. Nothing
        /// reaches the document until the chapter is added at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void WriteCostSummaryTable(XmData m, ReportDefinition o,PdfDocumentContext p)
        {
            p.SetSectionCount(1);  //段数
            Chapter chapter1 = p.CreateChapter(o.ReportChapter, true);
            Paragraph title1 = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            title1.Alignment = Element.ALIGN_CENTER;
            chapter1.Add(title1);
            Phrase ph1 = new Phrase("单位名称：", p.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk glue = new Chunk(m.Xmxx.Mc, p.CreateFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph1.Add(glue);
            chapter1.Add(ph1);
            // Seven relative widths for sequence, name, control price and four cost columns. Every
            // header and data row must fill exactly seven cells.
            float[] channelWidths = { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            Font ftHeader = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font ftContent = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            //添加所有表格
            PdfPTable table = p.CreateTable(channelWidths);
            p.AddCell(table, "序号", 1, 1, 1, 5, ftHeader);
            p.AddCell(table, "单项工程名称", 1, 1, 1, 5, ftHeader);
            p.AddCell(table, "工程控制价", 1, 1, 1, 5, ftHeader);
            // The nested header table has four equal columns. Its first cell is given 4 in the
            // position where the totals row gives 2, and the header row below it covers the four
            // cost columns.
            channelWidths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable tablechild = p.CreateTable(channelWidths);
            p.AddCell(tablechild, "工程控制价（元）", 1, 4, 1, 5, ftHeader);
            p.AddCell(tablechild, "人工费", 1, 1, 1, 5, ftHeader);
            p.AddCell(tablechild, "材料费", 1, 1, 1, 5, ftHeader);
            p.AddCell(tablechild, "设备费", 1, 1, 1, 5, ftHeader);
            p.AddCell(tablechild, "其它费", 1, 1, 1, 5, ftHeader);
            //添加子表格
            p.AddNestedTable(table, tablechild, 1, 4);
            //下面是数据行
            var sn = 1;
            // Running totals, filled during both loops and printed in the totals row.
            decimal f8hz = 0; //单项工程金额合计
            decimal f9hz = 0; //人工费合计
            decimal f10hz = 0; //材料费合计
            decimal f11hz = 0; //设备费合计
            decimal f13hz = 0; //税金合计
            // Only projects whose IsGCXJ is not "0" get a row; a null value is not "0", so it is
            // included. sn keeps counting into the QtxxList rows.
            foreach (ProjectData item in m.gGcList.Where((project) => project.IsGCXJ != "0"))//单项工程
            {
                p.AddCell(table, (sn++).ToString(), 1, 1, 1, 5, ftContent);
                p.AddTextCell(table, item.DicData["GCMC"], 1, 1, Element.ALIGN_LEFT, 5, ftContent, TextResources.StringLookup.GetString(17646));
                // GCZJ is parsed with ConvertToDecimal, added to the total, and then formatted
                // with ConvertToJe for the cell.
                var zhf = WriteCommon.ConvertToDecimal(item.DicData["GCZJ"]); //单项工程总计
                f8hz += zhf;
                p.AddCell(table, WriteCommon.ConvertToJe(zhf.ToString()), 1, 1, 2, 5, ftContent);
                var F9 = WriteCommon.ConvertToDecimal(item.DicData["F9_6"]); //人工费
                f9hz += F9;
                p.AddCell(table, WriteCommon.ConvertToJe(F9.ToString()), 1, 1, 2, 5, ftContent);
                var F10 = WriteCommon.ConvertToDecimal(item.DicData["F10_6"]); //材料费
                f10hz += F10;
                p.AddCell(table, WriteCommon.ConvertToJe(F10.ToString()), 1, 1, 2, 5, ftContent);
                var F11 = WriteCommon.ConvertToDecimal(item.DicData["F11_6"]); //设备费
                f11hz += F11;
                p.AddCell(table, WriteCommon.ConvertToJe(F11.ToString()), 1, 1, 2, 5, ftContent);

                // F13 sums Hj over every ListDwhz row of every child unit and skips null values.
                // Rows of 100 and 50 across two units give 150.
                decimal F13 = 0;
                foreach (var l in item.Children) //单位工程
                {
                    foreach (var cld in l.ListDwhz.Where((row) => row.Hj != null))
                    {
                        F13 += cld.Hj;
                    }
                }
                f13hz += F13;
                p.AddCell(table, WriteCommon.ConvertToJe(F13.ToString()), 1, 1, 2, 5, ftContent);

            }

            // These rows add only CSJE to f8hz. Their four cost cells stay empty, so the other
            // totals cover project rows only.
            foreach (var item in m.QtxxList) //措施费
            {
                p.AddCell(table, (sn++).ToString(), 1, 1, 1, 5, ftContent);
                p.AddCell(table, item.DicData["MC"], 1, 1, Element.ALIGN_LEFT, 5, ftContent);
                var CSJE = WriteCommon.ConvertToDecimal(item.DicData["CSJE"]); //措施费金额
                f8hz += CSJE;

                p.AddCell(table, WriteCommon.ConvertToJe(CSJE.ToString()), 1, 1, 2, 5, ftContent);
                p.AddCell(table, "", 1, 1, 2, 5, ftHeader);
                p.AddCell(table, "", 1, 1, 2, 5, ftHeader);
                p.AddCell(table, "", 1, 1, 2, 5, ftHeader);
                p.AddCell(table, "", 1, 1, 2, 5, ftHeader);
            }
            // The totals are computed in every case, but this row is written only when IsPrint is
            // set. Its empty first cell spans the sequence and name columns.
            if (o.ReportTableSum.IsPrint)
            {
                Font ftSum = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddCell(table, "", 1, 2, 1, 5, ftSum);
                p.AddCell(table, WriteCommon.ConvertToJe(f8hz.ToString()), 1, 1, 2, 5, ftSum);
                p.AddCell(table, WriteCommon.ConvertToJe(f9hz.ToString()), 1, 1, 2, 5, ftSum);
                p.AddCell(table, WriteCommon.ConvertToJe(f10hz.ToString()), 1, 1, 2, 5, ftSum);
                p.AddCell(table, WriteCommon.ConvertToJe(f11hz.ToString()), 1, 1, 2, 5, ftSum);
                p.AddCell(table, WriteCommon.ConvertToJe(f13hz.ToString()), 1, 1, 2, 5, ftSum);
            }

            // The table is added to the chapter and a page break follows it. The chapter then goes
            // into the document as one unit.
            chapter1.Add(table);
            chapter1.NewPage();
            p.Document.Add(chapter1);
        }
    }
}
