/*
 * Lays out the tender-stage pages of a cost report as PDF through iTextSharp. The cover is drawn
 * at fixed coordinates on the writer's direct content. Four table pages cover other items,
 * itemised bill works, fees and taxes, and contractor service charges. Each table method opens a
 * page, adds a section under the given chapter with a centred title and a project-name line, and
 * builds a PdfPTable whose first row is the header. It then fills rows from one list on the Dwgc,
 * adds a total row when ReportTableSum.IsPrint is set, and hands the table to the section before
 * asking for a new page. All methods draw through the same PdfCommon, so they write into one
 * shared document.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;


namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_BD_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The chapter is added to the document before any direct-content text is drawn, so the
            // cover sits on its own page as the chapter's start.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // ShowTextAligned calls below must stay between BeginText and EndText, and a font must
            // be set before the first one, or iTextSharp rejects the text.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18);

            // The project name is split into rows of 25 characters, and the row count is rounded
            // up: a 60-character name gives 60 % 25 = 10, so 60 / 25 + 1 = 3 rows of 25, 25 and 10
            // characters. A 25-character name gives exactly one row. An empty name gives zero
            // rows, so nothing is printed and no offset is added.
            string text = xm.Xmxx.Mc;
            int signLength = 25;
            // hsignLength grows by 30 for each row before the last and pushes every later line
            // down by that amount; the 3-row example shifts them down by 60.
            int hsignLength = 0;
            int rowNumber = text.Length % signLength == 0 ? text.Length / signLength : (text.Length / signLength + 1);
            // The underline is 50 underscores and is drawn 2 points below each name row.
            string dt = "".PadLeft(signLength*2,'_');
            for (int i = 0; i < rowNumber; i++)
            {
                string printText = "";
                // Only the final row takes the remainder length, or a full 25 when the name
                // divides evenly, so Substring never reads past the end. The underline is changed
                // just once, here, because this is the last pass.
                if (i == rowNumber - 1)
                {
                    printText = text.Substring(i * signLength, text.Length % signLength != 0 ? text.Length % signLength : signLength);
                    dt = "    " + dt + "工程";
                }
                else
                {
                    printText = text.Substring(i * signLength, signLength);
                    hsignLength += 30;
                }
                // Each name row drops 50 points, from y 762 for the first row to 712 for the
                // second, and is centred 18 points right of the page middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, printText, pdfCommon.document.PageSize.Width / 2+18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dt, pdfCommon.document.PageSize.Width / 2+18, 760 - i * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title sits at y 580 and moves down with hsignLength, so a long name never
            // overlaps it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 +18, 580 - hsignLength, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The tender party and consultant values are drawn 2 points above their fixed
            // underscore lines, starting at x 180 so they land on the line after the label.
            text = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - hsignLength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, pdfCommon.document.PageSize.Height - 448 - hsignLength, 0);
            text = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - hsignLength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180, pdfCommon.document.PageSize.Height - 568 - hsignLength, 0);
            text = xm.Ztbxx.DicData["FhTime"];
            // An empty FhTime is printed as an empty string. Any other value is parsed by
            // Convert.ToDateTime and reformatted, and text that cannot be parsed throws a
            // FormatException here.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - hsignLength, 0);

            // The two seal notes are offset by the same hsignLength and sit 40 points below their
            // matching labels (490 against 450, and 610 against 570).
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 -20, pdfCommon.document.PageSize.Height - 490 - hsignLength, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 -20, pdfCommon.document.PageSize.Height - 610 - hsignLength, 0);
            cb.EndText();
        }

        /// <summary>
        /// 清单-其他项目
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteQtxm_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Table of other items with five columns. Each amount is rounded to 4 places for
            // display, and the total is rounded to 2.
            pdfCommon.NewPage(1); 
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraphTitle);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font centerFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //工程名称行 
            Phrase phraseName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseName.Add(chunkName);
            section.Add(phraseName); 
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfTableContent = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table runs onto.
            pdfTableContent.HeaderRows = 1;

            pdfCommon.AddToCell(pdfTableContent, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目名称", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "金额(元)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "结算金额（元）", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "备注", 1, 1, 1, 5, headFont);   
            //数据
            decimal cellSubDecimal = 0;//分部小计   
            cellSubDecimal = 0;
            foreach (QingBiaoData qbdc in gc.ListQtxm)
            {
                decimal hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbdc.DicData["Hj"]), 4);
                // Rows whose Xmlb contains a dot are printed but left out of the total. For
                // example, Xmlb "1" = 100, "2" = 50 and "2.1" = 30 give a total of 150.
                if (qbdc.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    cellSubDecimal += hj;
                }
                pdfCommon.AddToCell(pdfTableContent, qbdc.DicData["Xh"], 1, 1, 1, 5, centerFont); 
                pdfCommon.AddToCell(pdfTableContent, qbdc.DicData["Mc"], 1, 1, 0, 5, centerFont, "");
                // Xmlb "2.1" is the only value whose amount cell is left blank; every other row
                // shows its rounded Hj.
                if (qbdc.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 0, 2, centerFont); 
                }
                else
                {
                    pdfCommon.AddToCell(pdfTableContent, hj.ToString(), 1, 1, 2, 5, centerFont); 
                }
                // The settlement amount column is always left blank in this table.
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 0, 2, centerFont); 
                pdfCommon.AddToCell(pdfTableContent, qbdc.DicData["Bz"], 1, 1, 0, 5, centerFont, "");
                
            }
                    //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The "合计" cell spans two columns, and with the three cells after it the total row
                // fills all five widths.
                pdfCommon.AddToCell(pdfTableContent, "合计", 1, 2, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, WriteCommon.MathRound(cellSubDecimal, 2).ToString(), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
            }  
            pdfCommon.AddInSection(pdfTableContent, section);
            section.NewPage();
        }

        /// <summary>
        /// 分部分项-招标
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbfx_LN_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Tender version of the itemised bill table. Codes, names, features, units and
            // quantities are filled in, while every money column is left blank.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraphTitle); 
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //工程名称行
            Phrase phraseName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseName.Add(chunkName);
            section.Add(phraseName);

            // Nine widths: six single header cells plus the three-column nested money header added
            // below.
            float[] widths = new float[] { 1f, 3f, 3f, 4f,1f,2f,2f,2f,2f};
            PdfPTable pdfTableContent = pdfCommon.CreatePDFTable(widths);
            pdfTableContent.HeaderRows = 1;
            pdfCommon.AddToCell(pdfTableContent, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目编码", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目名称", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目特征描述", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "计量\n单位", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "工程量", 1, 1, 1, 5, headFont);

            // Nested header table with three columns. "金  额(元)" spans its first row, unit price
            // and total price span two rows, and "其中" sits over "人工费＋机械费" in the last column.
            widths = new float[] { 2f,2f,2f };
            PdfPTable pdfTableDJ = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(pdfTableDJ, "金  额(元)", 1, 3, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableDJ, "综合单价", 2, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableDJ, "合价", 2, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableDJ, "其中", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableDJ, "人工费＋机械费", 1, 1, 1, 5, headFont);
            // The nested table is placed as one cell spanning the last three columns, so the whole
            // header is still the single repeated header row.
            pdfCommon.AddToCell(pdfTableContent, pdfTableDJ, 1, 3);
            //数据
            Font centerFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // fbLevel is the Level of the first FenBu entry, or -1 when the list has none. It
            // decides which bill entries at the top of the list are printed directly.
            int fbLevel = -1;
            if (gc.ListFbfx.Any(o=>o.DataType==EnumDataType.FenBu))
            {
                fbLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            foreach (QingBiaoData qbdFb in gc.ListFbfx)
            {
                // A FenBu entry prints a name row, then one bill row for each child, without
                // checking the child's DataType.
                if (qbdFb.DataType == EnumDataType.FenBu)
                { 
                    //子节点 
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Mc"],1, 2, 1, 5, centerFont, "");
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont); 
                    // With no children, lastLevel stays 0, so the subtotal below appears only if
                    // the FenBu's own Level is -1.
                    int lastLevel = 0;
                    foreach (QingBiaoData qbdFbChild in qbdFb.Children)
                    {
                        lastLevel = qbdFbChild.Level;
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Xh"], 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Bh"], 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Mc"], 1, 1, 0, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Xmtz"], 1, 1, 0, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Dw"], 1, 1, 1, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFbChild.DicData["Sl"], 1, 1, 2, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    }
                    // The subtotal row is added only when the last child is exactly one level
                    // below the FenBu. Level 1 with a last child at level 2 gets one; a last child
                    // at level 3 does not. Its money cells are blank.
                    if (lastLevel - qbdFb.Level == 1)
                    { 
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "分部小计", 1, 2, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    }

                }
                else if(qbdFb.DataType==EnumDataType.QingDan)
                {
                    // A bill entry in the list is printed only when no FenBu exists or it shares
                    // the first FenBu's level. Entries of any other DataType are skipped.
                    if (fbLevel == -1 || qbdFb.Level == fbLevel)
                    {
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Xh"], 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Bh"], 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Mc"], 1, 1, 0, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Xmtz"], 1, 1, 0, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Dw"], 1, 1, 1, 5, centerFont, "");
                        pdfCommon.AddToCell(pdfTableContent, qbdFb.DicData["Sl"], 1, 1, 2, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                        pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                    }
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor); 
                // The "合计" cell spans seven columns, and the two blank cells complete the nine, so
                // no total amount is printed here.
                pdfCommon.AddToCell(pdfTableContent, "合计", 1, 7, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont); 
            } 
            pdfCommon.AddInSection(pdfTableContent, section);
            section.NewPage();
        }

        /// <summary>
        /// Table of fees and taxes with six columns. The row whose Fylb is "3" is not drawn as a
        /// row; its Hj becomes the printed total.
        /// </summary>
        public static void WriteGfsj_LN_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraphTitle);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font centerFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //工程名称行 
            Phrase phraseName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseName.Add(chunkName);
            section.Add(phraseName);
            float[] widths = new float[] { 1f, 5f, 5f, 2f,2f,2f };
            PdfPTable pdfTableContent = pdfCommon.CreatePDFTable(widths);
            pdfTableContent.HeaderRows = 1;

            pdfCommon.AddToCell(pdfTableContent, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目名称", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "计算基础", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "计算基数", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "计算费率(％)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "金额（元）", 1, 1, 1, 5, headFont);   
            //数据
            Decimal cellSubDecimal = 0;
            foreach (QingBiaoData qbd in gc.ListGfsj)
            {
                // The total is assigned rather than added, so with several Fylb "3" rows the last
                // one wins, and with none it stays 0.
                if (qbd.DicData["Fylb"] == "3")
                {
                    cellSubDecimal = WriteCommon.ConvertToDecimal(qbd.DicData["Hj"]);
                }
                else
                {
                    pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Xh"], 1, 1, 1, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Mc"], 1, 1, 0, 5, centerFont, "");
                    pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Jsjc"], 1, 1, 0, 5, centerFont, "");
                    // The base amount "Js" is printed as stored, while the rate "Fl" is converted
                    // and rounded to 4 places; the money column is left blank.
                    pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Js"], 1, 1, 2, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbd.DicData["Fl"]), 4).ToString(), 1, 1, 2, 5, centerFont);
                    pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, centerFont);
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Five spanned columns plus the rounded total fill the six widths.
                pdfCommon.AddToCell(pdfTableContent, "合计", 1, 5, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, WriteCommon.MathRound(cellSubDecimal, 2).ToString(), 1, 1, 2, 5, sumFont); 
            }
            pdfCommon.AddInSection(pdfTableContent, section);
            section.NewPage();
        }


        /// <summary>
        /// Table of contractor service charges with seven columns, built only from the ListQtxmEx
        /// entries whose DataType is Zcbfwf.
        /// </summary>
        public static void WriteZcbfwf_LN_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraphTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraphTitle);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font centerFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //工程名称行 
            Phrase phraseName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunkName = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phraseName.Add(chunkName);
            section.Add(phraseName);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable pdfTableContent = pdfCommon.CreatePDFTable(widths);
            pdfTableContent.HeaderRows = 1;

            pdfCommon.AddToCell(pdfTableContent, "序号", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目名称", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "项目价值(元)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "服务内容", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "计算基础", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "费率(%)", 1, 1, 1, 5, headFont);
            pdfCommon.AddToCell(pdfTableContent, "金额(元)", 1, 1, 1, 5, headFont); 
            //数据
            Decimal cellSubDecimal = 0;
            foreach (QingBiaoData qbd in gc.ListQtxmEx.Where(o=>o.DataType==EnumDataType.Zcbfwf))
            {
                // Hj values are summed unrounded and rounded to 2 places only when the total row
                // is printed, so 10.005 + 10.005 totals 20.01 rather than a sum of two rounded
                // values.
                cellSubDecimal += WriteCommon.ConvertToDecimal(qbd.DicData["Hj"]);
                pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Xh"], 1, 1, 1, 5, centerFont);
                pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Mc"], 1, 1, 0, 5, centerFont, "");
                // The project value column shows "Dj" as stored, and the rate and amount cells
                // below are always blank.
                pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Dj"], 1, 1, 2, 5, centerFont);
                pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Fwnr"], 1, 1, 0, 5, centerFont, "");
                pdfCommon.AddToCell(pdfTableContent, qbd.DicData["Jsjc"], 1, 1, 0, 5, centerFont, "");
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 2, 5, centerFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 2, 5, centerFont);
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The total row is seven single cells; only the last one carries the rounded sum,
                // under the amount column.
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "合计", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(pdfTableContent, WriteCommon.MathRound(cellSubDecimal, 2).ToString(), 1, 1, 2, 5, sumFont);
            }
            pdfCommon.AddInSection(pdfTableContent, section);
            section.NewPage();
        }
    }
}
