/*
 * Renders report pages and two cover pages into a PDF through a PdfCommon helper and iTextSharp.
 * The WritePDF_ShBh overloads take one ReportData from ReportDataCommon.GetReportData and write a
 * centred title, a table built by ReportDataCommon.CreatePDFTable and an optional right-aligned
 * closing text, either into a Section of a caller's Chapter or into a new Chapter that the method
 * adds to pdfCommon.document. The WritePDF_YC overloads do the same for every item of a
 * List<ReportData>. WriteFy_ZB_YC and WriteFy_TB_YC instead draw text at absolute coordinates on
 * pdfwriter.DirectContent, reading fields from xm.Ztbxx.DicData and wrapping long values into
 * lines of a fixed character count. The report writers call pdfCommon.NewPage first, then fill the
 * section or chapter, then request a page break.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 标段签认和配合费
        /// </summary>
        public static void WritePDF_ShBh(XmData xm,Dwgc gc,Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // GetReportData returns an object, and the "as" cast gives null when that object is
            // not a single ReportData. In that case the title is still written from
            // report.ReportTitle, but the table and the closing text are skipped. This overload
            // reads from gc; the next one reads from xm.
            ReportData rpt = ReportDataCommon.GetReportData(gc, report) as ReportData;
            pdfCommon.NewPage(1);
            // The section is created inside the caller's chap. This method never calls
            // pdfCommon.document.Add, so what goes into the section reaches the PDF only when the
            // caller adds chap to the document.
            iTextSharp.text.Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Font1 (the small-title style) is the font used below for the closing text.
            iTextSharp.text.Font Font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                                            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font Font2 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font Font3 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            string ReportTitle = report.ReportTitle.Title;
            // The prefix is optional. For example, TitleEx "Lot 2 " with Title "Fee Sheet" gives
            // "Lot 2 Fee Sheet", and without the key the plain Title is used.
            if (rpt != null)
            {
                if (rpt.DicData.ContainsKey("TitleEx"))
                {
                    ReportTitle = rpt.DicData["TitleEx"] + report.ReportTitle.Title;
                }
            }
            Paragraph ReportTitleElement = new Paragraph(ReportTitle,
                                                         pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                         report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ReportTitleElement.Alignment = Element.ALIGN_CENTER;
            section.Add(ReportTitleElement);

            // The table goes right under the centred title in the same section, so the order of
            // the Add calls decides the order on the page.
            if (rpt != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rpt, section);

            //段落后面的文字
            if (rpt != null && rpt.DicData != null && rpt.DicData.ContainsKey("EndText"))
            {
                // The leading "\n" adds an empty line between the table and the closing text,
                // which is right-aligned in the small-title font.
                Paragraph text = new Paragraph("\n" + rpt.DicData["EndText"], Font1);
                text.Alignment = Element.ALIGN_RIGHT;
                section.Add(text);
            }

            // Puts a page break at the end of the section so that anything added to chap after
            // this report starts on a new page.
            section.NewPage();
        }

        /// <summary>
        /// 标段签认和配合费
        /// </summary>
        public static void WritePDF_ShBh(XmData xm, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same flow as the overload above, but the data comes from xm instead of gc. A null or
            // non-ReportData result again leaves only the title in the section.
            ReportData rpt = ReportDataCommon.GetReportData(xm, report) as ReportData;
            pdfCommon.NewPage(1);
            // The section is created under the caller's chap at level 1. As above, this method
            // never adds it to the document itself.
            iTextSharp.text.Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font Font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                                            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font Font2 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font Font3 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            string ReportTitle = report.ReportTitle.Title;
            // The TitleEx prefix is handled the same way: it is put in front of
            // report.ReportTitle.Title only when the key is present.
            if (rpt != null)
            {
                if (rpt.DicData.ContainsKey("TitleEx"))
                {
                    ReportTitle = rpt.DicData["TitleEx"] + report.ReportTitle.Title;
                }
            }
            Paragraph ReportTitleElement = new Paragraph(ReportTitle,
                                                         pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                         report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ReportTitleElement.Alignment = Element.ALIGN_CENTER;
            section.Add(ReportTitleElement);

            // The table is built only when a ReportData was obtained.
            if (rpt != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rpt, section);

            //段落后面的文字
            if (rpt != null && rpt.DicData != null && rpt.DicData.ContainsKey("EndText"))
            {
                // A blank line is placed before the right-aligned closing text.
                Paragraph text = new Paragraph("\n" + rpt.DicData["EndText"], Font1);
                text.Alignment = Element.ALIGN_RIGHT;
                section.Add(text);
            }

            section.NewPage();
        }

        /// <summary>
        /// 标段签认和配合费
        /// </summary>
        public static void WritePDF_ShBh(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This overload needs no caller chapter. It makes its own chapter and adds it to the
            // document itself.
            ReportData rpt = ReportDataCommon.GetReportData(xm, report) as ReportData;
            pdfCommon.NewPage(1);
            // The chapter collects the title, table and closing text first. It is handed to the
            // document only at the end.
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            iTextSharp.text.Font Font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                                            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font Font2 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font Font3 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //标题
            string ReportTitle = report.ReportTitle.Title;
            // If TitleEx is present, it is put in front of the configured title.
            if (rpt != null)
            {
                if (rpt.DicData.ContainsKey("TitleEx"))
                {
                    ReportTitle = rpt.DicData["TitleEx"] + report.ReportTitle.Title;
                }
            }
            Paragraph ReportTitleElement = new Paragraph(ReportTitle,
                                                         pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                         report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ReportTitleElement.Alignment = Element.ALIGN_CENTER;
            chap.Add(ReportTitleElement);

            // CreatePDFTable writes into the chapter here instead of into a section.
            if (rpt != null)
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rpt, chap);

            //段落后面的文字
            if (rpt != null && rpt.DicData != null && rpt.DicData.ContainsKey("EndText"))
            {
                Paragraph text = new Paragraph("\n" + rpt.DicData["EndText"], Font1);
                text.Alignment = Element.ALIGN_RIGHT;
                chap.Add(text);
            }

            // The Add call comes after all content has been put into chap. In iTextSharp a
            // chapter's elements are laid out when it is added, so this order gets the title,
            // table and end text into the output.
            pdfCommon.document.Add(chap);
            chap.NewPage();
        }

        public static void WritePDF_YC(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // GetReportData must return a List<ReportData> for this writer. Any other result,
            // including a single ReportData, makes the cast give null, and the method returns
            // before any page or chapter is created.
            List<ReportData> rpt = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;
            if (rpt == null)
            {
                return;
            }
            // When the list is empty, this page request and the chapter below still happen, but
            // chap is never added to the document, because the only Add is inside the loop.
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            iTextSharp.text.Font Font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                                            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font Font2 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font Font3 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // Each item in the list adds its own centred title, table and optional closing text to
            // the same chapter.
            foreach (ReportData r in rpt)
            {
                //标题
                string ReportTitle = report.ReportTitle.Title;
                if (r != null)
                {
                    // The title prefix is taken per item, so items can carry different TitleEx
                    // values.
                    if (r.DicData.ContainsKey("TitleEx"))
                    {
                        ReportTitle = r.DicData["TitleEx"] + report.ReportTitle.Title;
                    }
                }
                Paragraph ReportTitleElement = new Paragraph(ReportTitle,
                                                             pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                             report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                ReportTitleElement.Alignment = Element.ALIGN_CENTER;
                chap.Add(ReportTitleElement);

                // The table for item r is appended to chap right after that item's title.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, r, chap);

                //段落后面的文字
                if (r.DicData != null && r.DicData.ContainsKey("EndText"))
                {
                    Paragraph text = new Paragraph("\n" + r.DicData["EndText"], Font1);
                    text.Alignment = Element.ALIGN_RIGHT;
                    chap.Add(text);
                }

                // chap is added to the document inside the loop, once per item, after that item's
                // content has been put into it.
                pdfCommon.document.Add(chap);
                chap.NewPage();
            }
        }

        /// <summary>
        /// 幼儿园
        /// </summary>
        public static void WritePDF_YC(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The data is read from gc and must be a List<ReportData>. Otherwise the method
            // returns without requesting a page or creating a section.
            List<ReportData> rpt = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            if (rpt == null)
            {
                return;
            }
            pdfCommon.NewPage(1);
            // A single section under the caller's chap holds every item. Nothing is added to the
            // document here.
            iTextSharp.text.Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font Font1 = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                                            report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font Font2 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                            report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font Font3 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                            report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // For each item the loop writes a title, a table and an optional closing text into the
            // shared section.
            foreach (ReportData r in rpt)
            {
                //标题
                string ReportTitle = report.ReportTitle.Title;
                if (r != null)
                {
                    if (r.DicData.ContainsKey("TitleEx"))
                    {
                        ReportTitle = r.DicData["TitleEx"] + report.ReportTitle.Title;
                    }
                }
                Paragraph ReportTitleElement = new Paragraph(ReportTitle,
                                                             pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                             report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                ReportTitleElement.Alignment = Element.ALIGN_CENTER;
                section.Add(ReportTitleElement);

                ReportDataCommon.CreatePDFTable(report, pdfCommon, r, section);

                //段落后面的文字
                if (r.DicData != null && r.DicData.ContainsKey("EndText"))
                {
                    Paragraph text = new Paragraph("\n" + r.DicData["EndText"], Font1);
                    text.Alignment = Element.ALIGN_RIGHT;
                    section.Add(text);
                }

                // A page break after every item, so each list entry starts on its own page within
                // the section.
                section.NewPage();
            }
        }

        /// <summary>
        /// 封页幼儿园
        /// </summary>
        public static void WriteFy_ZB_YC(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts the bid-invitation style cover. A chapter is created and added while still
            // empty. The page body is then drawn on the writer's direct content, outside iText's
            // layout flow.
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            // Direct-content coordinates are absolute PDF points with the origin at the
            // bottom-left of the page, so a larger y is higher up. Every ShowTextAligned call
            // below must sit between BeginText and the EndText at the end of the method.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18); //封面标题前两行设置

            string xmmc = xm.Xmxx.Mc;               //项目名称
            int length = 24;                        //一行对应字符
            int DotLineNum = 0;                     //虚线个数
            // Ceiling division gives the number of 24-character lines. For example, a 50-character
            // name gives 50/24+1 = 3 lines, a 48-character name gives 2, and an empty name gives
            // 0, which skips the loop and draws neither name nor underline.
            int Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            // PadLeft on an empty string makes a run of 48 underscores, twice the character count
            // per line.
            string AllDotLine = "".PadLeft(length * 2, '_');//一行虚线,2倍的虚线是因为一个字符两个虚线

            for (int j = 0; j < Count; j++)
            {
                string info = "";
                // The last line takes the remainder: with 50 characters, j = 2 and Substring(48,
                // 2). When the length is an exact multiple of 24, it takes a full 24. Only the
                // last underline gets the four-space indent and the trailing "工程".
                if (j == Count - 1)//最后一行显示标题
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                    AllDotLine = "    " + AllDotLine + "工程";
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                    // DotLineNum grows by 30 for each line before the last, matching the 30-point
                    // line spacing. A 3-line name gives 60 and pushes every later y on the page
                    // down by 60.
                    DotLineNum += 30;   //最后一行才显示
                }
                // Name line j is drawn at y = 762 - 30j, and its underline at 760 - 30j, two
                // points lower. Both are centred 18 points right of the page middle.
                cb.ShowTextAligned(Element.ALIGN_CENTER, info, pdfCommon.document.PageSize.Width / 2 + 18, 762 - j * 30, 0);  //（y）736-主题18-虚线2行
                cb.ShowTextAligned(Element.ALIGN_CENTER, AllDotLine, pdfCommon.document.PageSize.Width / 2 + 18, 760 - j * 30, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title sits below the name block. Its y of 690 - DotLineNum keeps the gap
            // the same whatever the number of name lines.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 690 - DotLineNum, 0);

            //招标人、招标单位
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // xmmc is reused for the bidder field. A missing key gives "", so Count becomes 0 and
            // only the printed blank label shows.
            xmmc = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // The label with its own underline is drawn first. The value is overlaid afterwards at
            // x + 128.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 490 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                // Lines stack upward from the label. With Count = 2 and DotLineNum = 0, j = 0
                // lands at 512 and j = 1 at 492, so the last line sits just above the label's
                // baseline at 490.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 128, 492 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }

            //造价咨询人、咨询人
            xmmc = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";
            // The right-hand column starts at x + 300, and its value is overlaid at x + 390.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 490 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                // The same upward stacking as the left column, based at 492 - DotLineNum.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 390, 492 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }
            //法定代表人
            xmmc = xm.Ztbxx.DicData.ContainsKey("ZbrDb") ? xm.Ztbxx.DicData["ZbrDb"] : "";
            // The two-line label "法定代表人 / 或其授权人" is drawn 20 points apart. The value is placed
            // against the second line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 390 - DotLineNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 370 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                // Values rise from y 372, just above the second label line at 370. Extra lines go
                // upward in 20-point steps.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 124, 372 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }


            xmmc = xm.Ztbxx.DicData.ContainsKey("ZxrDb") ? xm.Ztbxx.DicData["ZxrDb"] : "";
            // The right-column representative block uses the same y values as the left one, so the
            // two rows line up.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 390 - DotLineNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 370 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                // The same upward stacking as the block above, at x + 390.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 390, 372 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }

            //编制人
            xmmc = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            // The preparer row sits at 250 - DotLineNum, so it also moves down when the project
            // name wraps.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 250 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                // Preparer lines rise from 252 at x + 125, two points above the label baseline.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 125, 252 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }
            //复核人
            xmmc = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            // The reviewer label is drawn at x + 320, and its value at x + 395 in the loop below.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 250 - DotLineNum, 0);

            length = 10;        //招标人、造价咨询人、编制人长度10（虚线为宽，汉字为长）
            Count = xmmc.Length % length == 0 ? xmmc.Length / length : xmmc.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = xmmc.Substring(j * length, xmmc.Length % length != 0 ? xmmc.Length % length : length);
                }
                else
                {
                    info = xmmc.Substring(j * length, length);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, pdfCommon.document.PageSize.Left + 395, 252 + (Count - 1) * 20 - j * 20 - DotLineNum, 0);
            }

            //计价软件
            xmmc = xm.Ztbxx.DicData.ContainsKey("SoftNum") ? xm.Ztbxx.DicData["SoftNum"] : "";
            // The software value is drawn once on the underline without wrapping, so a long value
            // simply runs further right.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "计价软件: ______________________________________________________", pdfCommon.document.PageSize.Left + 50, 200 - DotLineNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, xmmc, pdfCommon.document.PageSize.Left + 142, 200 - DotLineNum, 0);
            //编制时间
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 150 - DotLineNum, 0);
            // Convert.ToDateTime parses with the current culture and throws FormatException for a
            // non-date string. An empty or missing value skips the parse and prints nothing.
            string date1 = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            if (date1 != "")
            {
                DateTime dt1 = Convert.ToDateTime(date1);
                // The parsed date is reformatted with Chinese year, month and day markers.
                date1 = dt1.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, date1, pdfCommon.document.PageSize.Left + 142, 150 - DotLineNum, 0);
            //复核时间
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 150 - DotLineNum, 0);
            string date2 = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (date2 != "")
            {
                // The review time follows the same rule: parse only when non-empty, then reformat.
                DateTime dt2 = Convert.ToDateTime(date2);
                date2 = dt2.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, date2, pdfCommon.document.PageSize.Left + 415, 150 - DotLineNum, 0);

            //单位章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Drawn at 480 - DotLineNum, ten points below the bidder and consultant label row.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 480 - DotLineNum, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 480 - DotLineNum, 0);

            //签字盖章
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 360 - DotLineNum, 0);
            // Drawn ten points below the representative label line, at 360 - DotLineNum.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 360 - DotLineNum, 0);

            // Closes the text block opened by BeginText. Drawing more text after this would need a
            // new BeginText.
            cb.EndText();
        }

        /// <summary>
        /// 封页幼儿园
        /// </summary>
        public static void WriteFy_TB_YC(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts the tender cover page. Unlike WriteFy_ZB_YC, most y values here are measured
            // down from PageSize.Height, so the layout follows the top edge of the page.
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            // Bidder names wrap every 25 characters. DotLineNum counts the extra height taken by
            // those wrapped lines.
            int length = 25;                        //一行对应字符
            int DotLineNum = 0;                     //虚线个数

            //大标题
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is drawn at a fixed y of 800. DotLineNum is still 0 at this point, so the
            // subtraction has no effect.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - DotLineNum, 0);

            //招标人、招标单位
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string str = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // The long underline is part of the label string. The value lines start at x 130 and
            // come from the loop below.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);

            // Ceiling division again: a 60-character bidder name gives 60/25+1 = 3 lines, and an
            // empty one gives 0.
            int Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            string AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = str.Substring(j * length, str.Length % length != 0 ? str.Length % length : length);
                }
                else
                {
                    info = str.Substring(j * length, length);
                    // Each line before the last adds 20. A 3-line name gives DotLineNum = 40,
                    // which moves the project-name row and everything after it down by 40.
                    DotLineNum += 20;   //最后一行才显示
                }
                // Bidder line j goes at Height - 128 - 20j, with its 50-underscore line two points
                // lower. Unlike the signature blocks, these lines stack downward.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, 130, pdfCommon.document.PageSize.Height - 128 - j * 20, 0);  //（y）736-主题18-虚线2行
                cb.ShowTextAligned(Element.ALIGN_LEFT, AllDotLine, 130, pdfCommon.document.PageSize.Height - 130 - j * 20, 0);
            }

            //工程名称
            str = xm.Xmxx.Mc;
            Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            int DotLineNum1 = 0;
            // The project-name label is offset by DotLineNum, so it stays below however many
            // bidder lines were drawn.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - DotLineNum, 0);

            // Project names wrap at 26 characters. Count is recomputed with this width.
            length = 26;
            Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = str.Substring(j * length, str.Length % length != 0 ? str.Length % length : length);
                }
                else
                {
                    info = str.Substring(j * length, length);
                    // DotLineNum1 counts the project name's extra lines separately. Later rows
                    // subtract both counters, for example 40 + 20 = 60 when the bidder takes 3
                    // lines and the name takes 2.
                    DotLineNum1 += 20;   //最后一行才显示
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, 130, pdfCommon.document.PageSize.Height - 158 - j * 20 - DotLineNum, 0);  //（y）736-主题18-虚线2行
                cb.ShowTextAligned(Element.ALIGN_LEFT, AllDotLine, 130, pdfCommon.document.PageSize.Height - 160 - j * 20 - DotLineNum, 0);
            }

            //总价
            str = xm.Ztbxx.DicData.ContainsKey("Zzj") ? xm.Ztbxx.DicData["Zzj"] : "0";
            // A missing Zzj key gives "0". The raw string is printed after "(小写)" without any
            // formatting.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - DotLineNum - DotLineNum1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 188 - DotLineNum - DotLineNum1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - DotLineNum - DotLineNum1, 0);
            // An empty total counts as zero, as a missing key does.
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(str));
            //总造价大写
            if (str.Length <= 20)
            {
                // An amount in words of up to 20 characters fits on the single underline.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 208 - DotLineNum - DotLineNum1, 0);
            }
            else
            {
                // Longer amounts are split in half: 30 characters give 15 and 15, and 31 give 15
                // and 16. The second half goes on an extra underline 20 points lower.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str.Substring(0, str.Length / 2), 180, pdfCommon.document.PageSize.Height - 208 - DotLineNum - DotLineNum1, 0);
                // This 20-point shift is added to DotLineNum, so every row drawn after it moves
                // down as well.
                DotLineNum += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "                ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - DotLineNum - DotLineNum1, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, str.Substring(str.Length / 2), 180, pdfCommon.document.PageSize.Height - 208 - DotLineNum - DotLineNum1, 0);
            }

            //投标人
            str = xm.Ztbxx.DicData.ContainsKey("Tbr") ? xm.Ztbxx.DicData["Tbr"] : "";
            // The bidder signature row. Its y subtracts both wrap counters, plus the 20 added if
            // the amount was split.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - DotLineNum - DotLineNum1, 0);
            length = 25;
            Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = str.Substring(j * length, str.Length % length != 0 ? str.Length % length : length);
                }
                else
                {
                    info = str.Substring(j * length, length);
                }
                // Values stack upward from Height - 328, two points above the label line. With
                // Count = 2, j = 0 goes 20 points higher than j = 1.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, 140, pdfCommon.document.PageSize.Height - 328 + (Count - 1) * 20 - j * 20 - DotLineNum - DotLineNum1, 0);  //（y）736-主题18-虚线2行
            }

            //法定代表人
            str = xm.Ztbxx.DicData.ContainsKey("TbrDb") ? xm.Ztbxx.DicData["TbrDb"] : "";
            // The two-line representative label is placed at Height - 420 and Height - 440. The
            // value sits against the second line.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 420 - DotLineNum - DotLineNum1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 440 - DotLineNum - DotLineNum1, 0);

            length = 25;
            Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = str.Substring(j * length, str.Length % length != 0 ? str.Length % length : length);
                }
                else
                {
                    info = str.Substring(j * length, length);
                }
                // The same upward stacking, anchored two points above the second label line.
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, 140, pdfCommon.document.PageSize.Height - 438 + (Count - 1) * 20 - j * 20 - DotLineNum - DotLineNum1, 0);  //（y）736-主题18-虚线2行
            }

            //编制人
            str = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            // The preparer row is 90 points below the representative label's second line, with
            // both wrap offsets applied.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 530 - DotLineNum - DotLineNum1, 0);
            length = 25;
            Count = str.Length % length == 0 ? str.Length / length : str.Length / length + 1;
            AllDotLine = "".PadLeft(length * 2, '_');
            for (int j = 0; j < Count; j++)
            {
                string info = "";
                if (j == Count - 1)
                {
                    info = str.Substring(j * length, str.Length % length != 0 ? str.Length % length : length);
                }
                else
                {
                    info = str.Substring(j * length, length);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, info, 140, pdfCommon.document.PageSize.Height - 528 + (Count - 1) * 20 - j * 20 - DotLineNum - DotLineNum1, 0);  //（y）736-主题18-虚线2行
            }

            //计价软件
            str = xm.Ztbxx.DicData.ContainsKey("SoftNum") ? xm.Ztbxx.DicData["SoftNum"] : "";
            // The software name is drawn once, unwrapped, at x + 142 on the label's underline.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "计价软件: ____________________________________________________", pdfCommon.document.PageSize.Left + 50, pdfCommon.document.PageSize.Height - 570 - DotLineNum - DotLineNum1, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 142, pdfCommon.document.PageSize.Height - 570 - DotLineNum - DotLineNum1, 0);
            //编制时间
            str = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            // The date text is parsed only when non-empty. A non-date string makes
            // Convert.ToDateTime throw.
            if (str != "")
            {
                DateTime dt1 = Convert.ToDateTime(str);
                str = dt1.ToString("yyyy年MM月dd日");
            }
            string date1 = "编 制 时 间: " + str;
            // Label and date are joined into one string, so no separate x position is needed for
            // the value.
            cb.ShowTextAligned(Element.ALIGN_LEFT, date1, 50, pdfCommon.document.PageSize.Height - 620 - DotLineNum - DotLineNum1, 0);

            //单位章
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp hint is drawn 15 points below the bidder label, 20 points left of page
            // centre.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 345 - DotLineNum - DotLineNum1, 0);

            //签字盖章
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - DotLineNum - DotLineNum1, 0);

            // Ends the text block begun after the chapter was added.
            cb.EndText();
        }
    }
}
