/*
 * Lays out two parts of a PDF report through a PdfReportWriter: a cover page drawn at absolute
 * coordinates from project data, and a bill-of-quantities section added under a given chapter.
 * BuildTableSection picks a title from the list type in QDLX, writes a project-name line, then
 * builds a five-column table with a header row, one group row for each child of each ListJjcx
 * entry, and under each group the ListDwhz rows whose WbsId matches it and whose Fylb code is
 * accepted for that list type. RenderCoverPage creates a chapter, adds it to the document, and
 * then draws the cover text inside one BeginText/EndText block on the writer's direct content.
 */
using System;
using System.Linq;

using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using PdfReports;

namespace DataBaseMatching
{
    internal partial class PdfReportBuilder
    {


        /// <summary>
        /// 清单
        /// </summary>
        /// <param name="qd">工程清单</param>
        public static void BuildTableSection(ReportData qd, Chapter oChapter, ReportTemplate oReportInfo, PdfReportWriter oPrintPDF)
        {
            // The list section starts after a blank page inserted through the writer.
            oPrintPDF.AddBlankPages(1);

            // The list type decides both the title key and which Fylb codes are accepted further
            // down.
            string qdlx = qd.DicData["QDLX"];
            Section oSection = null;
            Paragraph oTitleParagraph = null;
            // Only the two list-type values tested here produce a section; any other value leaves
            // both objects null.
            if (qdlx == "工程量清单（招标版）")
            {
                oSection = oPrintPDF.AddSection2("QD_TITLE_1", 1, oChapter);
                oTitleParagraph = new Paragraph("QD_TITLE_1", 
                    oPrintPDF.CreateFont(oReportInfo.ReportTitle.Font,
                    oReportInfo.ReportTitle.FontSize, oReportInfo.ReportTitle.FontStyle, 
                    oReportInfo.ReportTitle.FontColor));
            }
            else if (qdlx == "工程量清单（投标版）")
            {
                oSection = oPrintPDF.AddSection2("QD_TITLE_2", 1, oChapter);
                oTitleParagraph = new Paragraph("QD_TITLE_2", 
                    oPrintPDF.CreateFont(oReportInfo.ReportTitle.Font, 
                    oReportInfo.ReportTitle.FontSize, oReportInfo.ReportTitle.FontStyle, 
                    oReportInfo.ReportTitle.FontColor));
            }
            // On an unrecognised list type the method returns here, so no table is written, but
            // the blank page added above remains.
            if (oSection == null || oTitleParagraph == null)
            {
                return;
            }
            oTitleParagraph.Alignment = Element.ALIGN_CENTER;
            oSection.Add(oTitleParagraph);

            // The project-name line uses a fixed 9-point font instead of the template fonts: a
            // label phrase with the name appended as a chunk.
            Phrase xmmc = new Phrase("项目名称：", oPrintPDF.CreateFont("微软雅黑",9f, 0, Color.BLACK));
            Chunk xmmc1 = new Chunk(qd.Mc, oPrintPDF.CreateFont("微软雅黑", 9f, 0, Color.BLACK));
            xmmc.Add(xmmc1);
            oSection.Add(xmmc);


            //工程量清单
            float[] widths = {  1f, 4, 3, 2, 2 };
            Font TableHaderFont = oPrintPDF.CreateFont(oReportInfo.ReportTableHeader.Font, oReportInfo.ReportTableHeader.FontSize, oReportInfo.ReportTableHeader.FontStyle, oReportInfo.ReportTableHeader.FontColor);
            Font TableContentFont = oPrintPDF.CreateFont(oReportInfo.ReportTableContent.Font, oReportInfo.ReportTableContent.FontSize, oReportInfo.ReportTableContent.FontStyle, oReportInfo.ReportTableContent.FontColor);

            PdfPTable oPdfPTableEach = oPrintPDF.CreateTable(widths);
            // Header row of five cells, one for each entry in the widths array.
            oPrintPDF.AddCell(oPdfPTableEach, "序号", 1, 1, 1, 5, TableHaderFont, null);
            oPrintPDF.AddCell(oPdfPTableEach, "项目编码", 1, 1, 1, 5, TableHaderFont, null);
            oPrintPDF.AddCell(oPdfPTableEach, "项目名称", 1, 1, 1, 5, TableHaderFont, null);
            oPrintPDF.AddCell(oPdfPTableEach, "项目特征", 1, 1, 1, 5, TableHaderFont, null);
            oPrintPDF.AddCell(oPdfPTableEach, "计量单位", 1, 1, 1, 5, TableHaderFont, null);

            // The three counters are never reset, so numbering for each category runs on across
            // all groups; n2 values get a leading "0", giving "01", "02" … "09", "010".
            int n2 = 1;//工日计数
            int n3 = 1;//材料机械
            int n4 = 1;//措施费
            // Accumulates Hj of the subtotal rows only ("01" and "11" in the first list type, "01"
            // and "14" in the second).
            decimal hj;
            hj = 0;
            // For every group child, the whole ListDwhz list is scanned again, so a row whose
            // WbsId equals several group WBS values is printed under each of them.
            foreach (QingBiaoData ms in qd.ListJjcx)
            {
                foreach (QingBiaoData mo in ms.Children)
                {
                    oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 1, 5, TableContentFont, null);
                    // Group row: an empty first cell, then a bracketed WBS code and the GCZMC text
                    // in a cell given 4 in its arguments so the row fills the remaining four
                    // columns.
                    oPrintPDF.AddCell(oPdfPTableEach, "【" + mo.DicData["WBS"] + "】" + mo.DicData["GCZMC"] + ")", 1, 4, 0, 5, TableContentFont, null);

                    #region 
                    foreach (QingBiaoData m in qd.ListDwhz)
                    {
                        // Matching is plain string equality between the row's WbsId and the
                        // group's WBS.
                        if (m.DicData["WbsId"] == mo.DicData["WBS"])
                        {
                            if (qdlx == "工程量清单（招标版）")
                            {
                                // Accepted Fylb codes for the first list type; a row with any
                                // other code adds no cells at all.
                                string[] arry = {"01","002","A","B","23","24","25","20","21","11"};
                                string WBS = "";
                                string XH = ""; ;
                                if (Array.IndexOf(arry, m.DicData["Fylb"]) >= 0)
                                {
                                    if (m.DicData["Fylb"] == "14" && (m.DicData["BCode"].Contains("C") || m.DicData["BCode"].Contains("B02105")))
                                    { }
                                    else
                                    {
                                        // Only "01" and "11" set a marker: "#" and "##"
                                        // respectively; all other codes leave WBS empty.
                                        switch (m.DicData["Fylb"])
                                        {
                                            case "01":
                                                WBS = "#";
                                                XH = "";
                                                break;

                                            case "11":
                                                WBS = "##";
                                                break;

                                        }
                                        if (XH != "")
                                        {
                                            XH = m.Fl.ToString();
                                        }

                                        // The first cell depends on the code: subtotal codes show
                                        // the marker and add to hj, "002"/"20"/"21" take the next
                                        // n2 number, "A"/"B"/"23"/"24"/"25" take n3, and anything
                                        // else takes n4.
                                        if (m.Fylb == "01" || m.Fylb == "11")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, WBS, 1, 1, 1, 5, TableContentFont, null);
                                            //小计项，累加算出单体工程造价（社会抽样除外）  date:2014年1月21日
                                            hj += m.Hj;
                                        }
                                        else if (m.Fylb == "002" || m.Fylb == "20" || m.Fylb == "21")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, "0" + (n2++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        else if (m.Fylb == "A" || m.Fylb == "B" || m.Fylb == "23" || m.Fylb == "24" || m.Fylb == "25")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, "" + (n3++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        else
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, "" + (n4++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        // After the first cell, the name cell and three empty
                                        // cells complete the five columns, so every accepted row
                                        // stays aligned with the header.
                                        oPrintPDF.AddCell(oPdfPTableEach, m.Mc, 1, 1, 0, 5, TableContentFont, null);
                                        //工程量清单,其他以后是全显示为空的。date:2014年1月16日 
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                    }


                                }
                            }
                            else if (qdlx == "工程量清单（投标版）")
                            {
                                // The second list type accepts "14" and the four FYLB_ codes as
                                // well; here "14" takes the subtotal role that "11" has in the
                                // first list type.
                                string[] arry = {"01","002","A","B","23","24","25","20","21","14","11","FYLB_1","FYLB_2","FYLB_3","FYLB_4"};
                                string WBS = "";
                                string XH = ""; ;
                                if (Array.IndexOf(arry, m.DicData["Fylb"]) >= 0)
                                {
                                    // A "14" row is dropped when its BCode contains "C" or
                                    // "B02105"; for example BCode "C01" produces no cells.
                                    if (m.DicData["Fylb"] == "14" && (m.DicData["BCode"].Contains("C") || m.DicData["BCode"].Contains("B02105")))
                                    { }
                                    else
                                    {
                                        // Here "14" gets the "##" marker, and "01" keeps "#".
                                        switch (m.DicData["Fylb"])
                                        {
                                            case "01":
                                                WBS = "#";
                                                XH = "";
                                                break;
                                            case "14":
                                                WBS = "##";
                                                break;
                                        }
                                        if (XH != "")
                                        {
                                            XH = m.Fl.ToString();
                                        }

                                        // Subtotal rows for this list type: the marker goes in the
                                        // first cell and Hj is added to hj.
                                        if (m.Fylb == "01" || m.Fylb == "14")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, WBS, 1, 1, 1, 5, TableContentFont, null);
                                            //小计项，累加算出单体工程造价（社会抽样除外）  date:2014年1月21日
                                            hj += m.Hj;
                                        }
                                        else if (m.Fylb == "002" || m.Fylb == "20" || m.Fylb == "21")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, "0" + (n2++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        else if (m.Fylb == "A" || m.Fylb == "B" || m.Fylb == "23" || m.Fylb == "24" || m.Fylb == "25")
                                        {
                                            oPrintPDF.AddCell(oPdfPTableEach, "" + (n3++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        else
                                        {
                                            // Codes not caught by the earlier branches, such as
                                            // the FYLB_ codes, are numbered from n4.
                                            oPrintPDF.AddCell(oPdfPTableEach, "" + (n4++).ToString(), 1, 1, 1, 5, TableContentFont, null);
                                        }
                                        oPrintPDF.AddCell(oPdfPTableEach, m.Mc, 1, 1, 0, 5, TableContentFont, null);
                                        //工程量清单,其他以后是全显示为空的。date:2014年1月16日 
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                        oPrintPDF.AddCell(oPdfPTableEach, "", 1, 1, 2, 5, TableContentFont, null);
                                    }


                                }
                            }
                        }
                    }
                    #endregion

                }
            }

            // The table is attached to the section only after all rows are added; NewPage then
            // makes later content start on a fresh page.
            oPrintPDF.AddToSection(oPdfPTableEach, oSection);
            oSection.NewPage();
        }

        /// <summary>
        /// 输出项目信息
        /// </summary>
        /// <param name="xm"></param>
        public static void RenderCoverPage(XmData xm, ReportTemplate oReportInfo, PdfReportWriter oPrintPDF)
        {
            // The cover starts after a blank page.
            oPrintPDF.AddBlankPages(1);

            // The chapter is added to the document before any cover text is drawn.
            Chapter oChapter = oPrintPDF.CreateChapter(oReportInfo.ReportChapter, true);
            //创建一个章节
            oPrintPDF.document.Add(oChapter);
            // Direct content draws at absolute page coordinates outside the document's flow
            // layout, so every position below is computed by hand.
            PdfContentByte cb = oPrintPDF.pdfWriter.DirectContent;
                
            cb.BeginText();
            cb.SetFontAndSize(oPrintPDF.LoadBaseFont(), 23);

            string aaa = xm.Xmxx.Mc;
            // The project name is wrapped into lines of 18 characters; lineCount is the ceiling,
            // e.g. length 40 gives 40/18 = 2 with remainder 4, so 3 lines, and length 36 gives 2.
            // An empty name gives 0 lines and skips the loop.
            int zl = 18;
            int offset = 0;
            int lineCount = aaa.Length % zl == 0 ? aaa.Length / zl : (aaa.Length / zl) + 1;

            // The underline is 36 underscores, drawn 2 points below each text line.
            string rong = "".PadLeft(zl * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string s1 = "";
                // The last line takes the remainder (4 characters for length 40), or a full 18
                // when the length is an exact multiple, and its underline is padded with one space
                // before and two after.
                if (i == lineCount - 1)
                {
                    s1 = aaa.Substring(i * zl, aaa.Length % zl != 0 ? aaa.Length % zl : zl);
                    rong = " " + rong + "  ";
                }
                else
                {
                    s1 = aaa.Substring(i * zl, zl);
                    // Each line except the last adds 30 to offset: a 3-line name gives offset 60,
                    // pushing the title and all later items down 60 points.
                    offset += 30;
                }
                // Lines step down 50 points from y 762 and are centred 18 points right of the
                // page's horizontal centre.
                cb.ShowTextAligned(Element.ALIGN_CENTER,
                    s1, oPrintPDF.document.PageSize.Width / 2 + 18, 762 - (i * 50), 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER,
                   rong, oPrintPDF.document.PageSize.Width / 2 + 18, 760 - (i * 50), 0);
            }

            cb.SetFontAndSize(oPrintPDF.LoadBaseFont(), oReportInfo.ReportTitle.FontSize);
            // The title is drawn at y 580 minus the offset from the name wrapping.
            cb.ShowTextAligned(Element.ALIGN_CENTER, oReportInfo.ReportTitle.Title, oPrintPDF.document.PageSize.Width / 2 + 18, 580 - offset, 0);


            cb.SetFontAndSize(oPrintPDF.LoadBaseFont(), 16);
            aaa = xm.Ztbxx.DicData["XianXiangDanWeiMingCheng"];
            // Labels sit at x 50 and values at x 180; each value is drawn 2 points higher than its
            // label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位：", 50, oPrintPDF.document.PageSize.Height - 450 - offset, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aaa, 180, oPrintPDF.document.PageSize.Height - 448 - offset, 0);

            aaa = xm.Ztbxx.DicData["DanWeiMingCheng"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制单位：", 50, oPrintPDF.document.PageSize.Height - 570 - offset, 0); 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aaa, 180, oPrintPDF.document.PageSize.Height - 568 - offset, 0);

            aaa = xm.Ztbxx.DicData["CreateTime"];
            // A non-empty CreateTime is converted to a year-month-day string; an empty one is
            // drawn as empty, and text that Convert.ToDateTime cannot parse throws a
            // FormatException.
            if (aaa != "")
            {
                aaa = Convert.ToDateTime(aaa).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, aaa, oPrintPDF.document.PageSize.Width / 2, oPrintPDF.document.PageSize.Height - 690 - offset, 0); 
          
            // The 10-point stamp notes sit 40 points below each unit line (490 against 450, and
            // 610 against 570).
            cb.SetFontAndSize(oPrintPDF.LoadBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位盖章）", oPrintPDF.document.PageSize.Width / 2 - 20, oPrintPDF.document.PageSize.Height - 490 - offset, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（单位盖章）", oPrintPDF.document.PageSize.Width / 2 - 20, oPrintPDF.document.PageSize.Height - 610 - offset, 0);

            // Closes the text block opened before the name lines; every ShowTextAligned call above
            // must come before it.
            cb.EndText();
        }
    }
}
