/*
 * Builds parts of a settlement and bid PDF report with iTextSharp. Four methods lay out table
 * pages through the flowing Section model, and four draw cover or title pages at fixed coordinates
 * on the writer's direct content. The table methods fetch ReportData records from
 * ReportDataCommon.GetReportData, start a page and open a section under the given chapter. For
 * each record they add heading text, then hand the table to ReportDataCommon.CreatePDFTable. The
 * cover methods start a page, add a new chapter to the document, and write text between BeginText
 * and EndText, wrapping long names into fixed-width lines and pushing the lower fields down by a
 * running offset. Every method takes the document, writer and fonts from the shared PdfCommon
 * argument.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static methods and no fields; each call writes into the document carried by the
    /// PdfCommon passed in.
    /// </summary>
    class WriteReport_SL
    {
        /// <summary>
        /// 加载单项工程结算
        /// </summary>
        /// <param name="chap"></param>
        public static void WriteJzgcDjJs_SL(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Records come from ReportDataCommon.GetReportData for this unit project and report
            // definition, and each record produces one titled table below. An empty list leaves
            // the section with only the report title and the closing page break.
            List<Alvorio.CreatePdf.ReportData> dataSources = ReportDataCommon.GetReportData(gc, report) as List<Alvorio.CreatePdf.ReportData>;
            ///新页
            pdfCommon.NewPage(1);

            // 建立区 ：章
            Section sect1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //添加标题
            Paragraph title1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title1.Alignment = Element.ALIGN_CENTER;
            // The report title is added once, at the top of the section, before all record tables.
            sect1.Add(title1);

            //字体
            Font tableSTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

           
            
            // Each record adds, in this order, its Mc heading, a code line, its table, then the
            // Debm and Fddbr lines, all in the small-title font. Records follow one another in the
            // same section with no page break between them.
            foreach (ReportData rd in dataSources)
            {
                //添加表的标题,
                Paragraph title2 = new Paragraph(rd.DicData["Mc"], tableSTitleFont);
                title2.Alignment = Element.ALIGN_CENTER;
                sect1.Add(title2);
                //添加编码
                Phrase ph = new Phrase("项目编码：", tableSTitleFont);
                Chunk c = new Chunk(rd.DicData["Bh"], tableSTitleFont);
                ph.Add(c);
                // The label and the Bh code are joined in one Phrase so they print as a single run
                // of text.
                sect1.Add(ph);

                // CreatePDFTable adds the record's table to sect1, so it lands between the code
                // line and the Debm line.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sect1);

                sect1.Add(new Paragraph("定额为：" + rd.DicData["Debm"], tableSTitleFont));
                sect1.Add(new Paragraph(rd.DicData["Fddbr"], tableSTitleFont));
            }
            // A single page break after the last record, so whatever is written next starts on a
            // fresh page.
            sect1.NewPage();
        }


        /// <summary>
        /// 建设项目竣工结算
        /// </summary>
        public static void WriteSbcghazgcDjJs_SL(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same flow as WriteJzgcDjJs_SL: one section, one title, then one block per record and
            // a closing page break.
            List<Alvorio.CreatePdf.ReportData> dataSources = ReportDataCommon.GetReportData(gc, report) as List<Alvorio.CreatePdf.ReportData>;
            ///新页
            pdfCommon.NewPage(1);

            // 建立区 ：章
            Section sect3 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //添加标题
            Paragraph title1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title1.Alignment = Element.ALIGN_CENTER;
            sect3.Add(title1);

            //表体
            //字体
            Font tableSTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            foreach (ReportData rd in dataSources)
            {
                //添加表的标题,
                Paragraph title2 = new Paragraph(rd.DicData["Mc"] + "工程", tableSTitleFont);
                title2.Alignment = Element.ALIGN_CENTER;
                sect3.Add(title2);
                //添加编码
                Phrase ph = new Phrase("项目编码：", tableSTitleFont);
                Chunk c = new Chunk(rd.DicData["Bh"], tableSTitleFont);
                ph.Add(c);
                sect3.Add(ph);

                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sect3);

                sect3.Add(new Paragraph("定额为：" + rd.DicData["Debm"], tableSTitleFont));
                sect3.Add(new Paragraph(rd.DicData["Fddbr"], tableSTitleFont));
            }
            // One page break after all records, as in the other section methods.
            sect3.NewPage();
        }

        /// <summary>
        /// 建设单位工程结算
        /// </summary>
        /// <param name="chap"></param>
        public static void WriteJzgcDjJs_SL3(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // gc supplies the table data; xm only supplies the header lines, so the same contract
            // number and project name repeat above every record's table.
            List<Alvorio.CreatePdf.ReportData> dataSources = ReportDataCommon.GetReportData(gc, report) as List<Alvorio.CreatePdf.ReportData>;
            ///新页
            pdfCommon.NewPage(1);
            // 建立区 ：章
            Section sect1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);


            //添加标题
            Paragraph title1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title1.Alignment = Element.ALIGN_CENTER;
            sect1.Add(title1);

            //字体
            Font tableSTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (ReportData rd in dataSources)
            {
                // A newline paragraph before and after the two header lines leaves blank space
                // around them.
                sect1.Add(new Paragraph("\n", tableSTitleFont));
                // Htbh is read from the project info passed in as xm, not from the record, so it
                // is identical for every record.
                sect1.Add(new Paragraph("合同编号：" + xm.Xmxx.DicData["Htbh"], tableSTitleFont));
                sect1.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc, tableSTitleFont));
                sect1.Add(new Paragraph("\n", tableSTitleFont));
                // The table is the last item added for each record; nothing follows it inside the
                // loop.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sect1);

            }
            // One page break after all records; the tables themselves are not separated by page
            // breaks.
            sect1.NewPage();
        }


        public static void WriteJzgcDjJs_SL2(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Unlike the other table methods, the title is added per record and a page break
            // follows each record, so every record gets a page of its own.
            List<Alvorio.CreatePdf.ReportData> dataSources = ReportDataCommon.GetReportData(gc, report) as List<Alvorio.CreatePdf.ReportData>;
            ///新页
            pdfCommon.NewPage(1);

            // 建立区 ：章
            Section sect1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);



            //字体
            Font tableSTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (ReportData rd in dataSources)
            {
                //添加标题
                string titleHead = report.ReportTitle.Title;
                // The null check lets a record without a dictionary still print the plain title.
                // With TitleEx "A" and a report title "B", the heading becomes "AB".
                if (rd.DicData != null && rd.DicData.ContainsKey("TitleEx"))
                {
                    titleHead = rd.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                // The title font is rebuilt through SetFont on every pass of the loop.
                Paragraph title1 = new Paragraph(titleHead, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                title1.Alignment = Element.ALIGN_CENTER;
                sect1.Add(title1);
                sect1.Add(new Paragraph("\n", tableSTitleFont));
                // Contract number and project name come from xm and repeat unchanged above each
                // record's table.
                sect1.Add(new Paragraph("合同编号：" + xm.Xmxx.DicData["Htbh"], tableSTitleFont));
                sect1.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc, tableSTitleFont));
                sect1.Add(new Paragraph("\n", tableSTitleFont));
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sect1);
                // Optional closing text for a record, preceded by a line break and right-aligned
                // under its table.
                if (rd.DicData != null && rd.DicData.ContainsKey("EndText"))
                {
                    Paragraph end = new Paragraph("\n" + rd.DicData["EndText"], tableSTitleFont);
                    end.Alignment = Element.ALIGN_RIGHT;
                    sect1.Add(end);
                }
                // The page break sits inside the loop and none follows it, so an empty list adds
                // no page break here at all.
                sect1.NewPage();
            }
            
        }


        /// <summary>
        /// Cover page drawn at absolute coordinates. PDF y grows upward from the bottom edge, so
        /// larger numbers sit higher on the page.
        /// </summary>
        public static void WriteFm(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter goes through the normal document flow. Everything after it is drawn
            // directly on the writer's content layer at fixed positions.
            Chapter chap1 = pdfCommon.CreateChapter(report.ReportChapter, true);

            pdfCommon.document.Add(chap1);
            
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call sits between BeginText and EndText, and a font and size
            // must be set before the first one.
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //项目名称
            string name = xm.Xmxx.Mc;
            // The project name is wrapped into lines of 18 characters at size 23.
            int nameLength = 18;
            int num = 0;
            // t is the line count rounded up: a 40-character name gives 40 / 18 = 2, plus 1 for
            // the remainder of 4, so t = 3. An empty name gives t = 0, and no name line or rule is
            // drawn.
            int t = name.Length % nameLength == 0 ? name.Length / nameLength : name.Length / nameLength + 1;
            // 36 underscores, twice the line width, drawn under each name line. Only the last
            // line's rule gets four leading spaces and 工程 appended, because units is reassigned on
            // the final pass.
            string units = "".PadLeft(nameLength * 2, '_');
            for (int i = 0; i < t; i++)
            {
                string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    // The last line takes the remainder, or a full 18 when the length divides
                    // evenly. For 40 characters this is Substring(36, 4).
                    n = name.Substring(i * nameLength, name.Length % nameLength != 0 ? name.Length % nameLength : nameLength);
                    units = "    " + units + "工程";
                }
                else
                {
                    n = name.Substring(i * nameLength, nameLength);
                    // num grows by 10 for every line except the last, so a 3-line name gives num =
                    // 20, and every field below moves down by 20.
                    num += 10;
                }
                // Lines step down 40 units each. The rule is drawn 2 units below its text, so the
                // name sits on the underscores.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, n, pdfCommon.document.PageSize.Width / 2 - 18, 762 - i * 40, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, units, pdfCommon.document.PageSize.Width / 2 - 18, 760 - i * 40, 0);
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is drawn at 610 - num; with num = 20 it lands at 590, right of centre by
            // 18.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 610 - num, 0);
            //固定字体
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            // Fixed labels use size 12. The contract number is drawn 2 units above the underscores
            // at 550 - num, so it sits on the blank.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "合同编号: _____________________________________________________", pdfCommon.document.PageSize.Width / 2 - 18, 550 - num, 0);
            name = xm.Xmxx.DicData["Htbh"];
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, name, pdfCommon.document.PageSize.Left + 180 + 145, 552 - num, 0);

            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招   标   人: _____________________________", pdfCommon.document.PageSize.Left + 35, 460 - num, 0);
            // Zbr fills the 招标人 blank. Up to 10 characters fit on the label line. A longer name
            // puts its first 10 characters 20 units higher, at 482 - num, and the rest on the line
            // at 462 - num; for example, 14 characters split into 10 and 4.
            name = xm.Ztbxx.DicData["Zbr"];
            //名字超过10个字
            if (name.Length <= 10)
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, pdfCommon.document.PageSize.Left + 35 + 115, 462 - num, 0);
            }
            else
            {
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 35 + 115, 482 - num, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name.Substring(10), pdfCommon.document.PageSize.Left + 35 + 115, 462 - num, 0);
            }

            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 35, 380 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（或委托代理人）: __________________________", pdfCommon.document.PageSize.Left + 29, 360 - num, 0);
            // The ZbrDb value goes 2 units above the rule of the agent label, at x = Left + 200.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["ZbrDb"], pdfCommon.document.PageSize.Left + 180 + 20, 362 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "中介机构法定代表人", pdfCommon.document.PageSize.Left + 35, 250 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, " （或委托代理人） : ________________________", pdfCommon.document.PageSize.Left + 29, 230 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfCommon.document.PageSize.Left + 180 + 20, 232 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价工程师及注册证号：____________________", pdfCommon.document.PageSize.Left + 35, 130 - num, 0);
            name = xm.Ztbxx.DicData["BzTime"];
            // BzTime is split on hyphens, and the first three parts fill year, month and day.
            string[] time = name.Split(new char[] { '-' });
            // An empty BzTime splits into one empty part. This branch therefore prints the blank
            // template and never reads time[1] or time[2].
            if (name.Length == 0)
            {
                string nt1 = string.Format("编制时间:  {0} 年 {1}月 {2}日", "", "", "");
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt1, pdfCommon.document.PageSize.Left + 35, 50 - num, 0);
            }
            else
            {
                string nt = string.Format("编制时间:  {0} 年 {1}月 {2}日", time[0], time[1], time[2]);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt, pdfCommon.document.PageSize.Left + 35, 50 - num, 0);
            }

            // Stamp notes use size 10. Each note is placed to the right of its blank, at the same
            // height as its label.
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 380, 460 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 380, 360 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 380, 230 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖执业专用章)", pdfCommon.document.PageSize.Left + 370, 130 - num, 0);
            content.EndText();
        }


        /// <summary>
        /// Bidder version of the cover. It uses the same 18-character name wrapping, but the name
        /// block sits 18 units right of centre, and num grows by 20 per extra line instead of 10.
        /// </summary>
        public static void WriteFm_TB(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage(1);
            Chapter chap1 = pdfCommon.CreateChapter(report.ReportChapter, true);

            pdfCommon.document.Add(chap1);
            
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //项目名称
            string name = xm.Xmxx.Mc;
            int nameLength = 18;
            int num = 0;
            int t = name.Length % nameLength == 0 ? name.Length / nameLength : name.Length / nameLength + 1;
            string units = "".PadLeft(nameLength * 2, '_');
            for (int i = 0; i < t; i++)
            {
                string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    n = name.Substring(i * nameLength, name.Length % nameLength != 0 ? name.Length % nameLength : nameLength);
                    units = "    " + units + "工程";
                }
                else
                {
                    n = name.Substring(i * nameLength, nameLength);
                    // 20 per extra name line; a 3-line name gives num = 40 before the title is
                    // drawn.
                    num += 20;
                }
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, n, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 40, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, units, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 40, 0);
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is drawn at 580 - num. After it, num gains 30 more, so the contract line
            // and everything below sit 30 units lower than the raw offsets suggest.
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - num, 0);
            //固定字体
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            // From here on, every field uses the enlarged num, including the stamp notes at the
            // end.
            num += 30;
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "合同编号: _________________________________________________", pdfCommon.document.PageSize.Width / 2 - 18, 550 - num, 0);
            name = xm.Xmxx.DicData["Htbh"];
            content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, name, pdfCommon.document.PageSize.Left + 160 + 155, 552 - num, 0);

            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投   标   人: ___________________________________", pdfCommon.document.PageSize.Left + 35, 460 - num, 0);
            // Tbr is wrapped at 15 characters, reusing nameLength and t from the project-name
            // loop.
            name = xm.Ztbxx.DicData["Tbr"];

            nameLength = 15;
            t = name.Length % nameLength == 0 ? name.Length / nameLength : name.Length / nameLength + 1;


            for (int i = 0; i < t; i++)
            {
                string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    n = name.Substring(i * nameLength, name.Length % nameLength != 0 ? name.Length % nameLength : nameLength);
                }
                else
                {
                    n = name.Substring(i * nameLength, nameLength);
                }
                // Lines stack upward from the bottom one: y = Height - 378 + (t - 1) * 20 - i * 20
                // - num. With t = 2, the first line is at Height - 358 - num and the last at
                // Height - 378 - num, so extra lines grow upward rather than into the fields
                // below. This offset is measured from the page height, unlike the label at 460 -
                // num.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, n, pdfCommon.document.PageSize.Width / 2 - 15, pdfCommon.document.PageSize.Height - 378 + (t - 1) * 20 - (i * 20) - num, 0);
            }

            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法 定 代 表 人", pdfCommon.document.PageSize.Left + 35, 380 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（或委托代理人）: ___________________________________", pdfCommon.document.PageSize.Left + 29, 360 - num, 0);

            // TbrDb sits 2 units above the agent rule, at x = Left + 180.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], pdfCommon.document.PageSize.Left + 180 + 0, 362 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造 价 工 程 师", pdfCommon.document.PageSize.Left + 35, 250 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "及 注 册 证 号： _________________________", pdfCommon.document.PageSize.Left + 35, 230 - num, 0);
            name = xm.Ztbxx.DicData["BzTime"];
            string[] time = name.Split(new char[] { '-' });
            // As in WriteFm, an empty BzTime prints a blank year, month and day, so the split
            // parts are not indexed. Here the date line is at 120 - num.
            if (name.Length == 0)
            {
                string nt1 = string.Format("编制时间:  {0} 年 {1}月 {2}日", "", "", "");
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt1, pdfCommon.document.PageSize.Left + 35, 120 - num, 0);
            }
            else
            {
                string nt = string.Format("编制时间:  {0} 年 {1}月 {2}日", time[0], time[1], time[2]);
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt, pdfCommon.document.PageSize.Left + 35, 120 - num, 0);
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Stamp notes at size 10. Their x positions differ per line to sit after each
            // differently sized blank.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 430, 460 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 440, 345 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖执业专用章)", pdfCommon.document.PageSize.Left + 380, 230 - num, 0);
            content.EndText();



        }

        /// <summary>
        /// Title page whose fields are positioned from the page top (Height minus an offset) rather
        /// than at fixed y values.
        /// </summary>
        public static void WriteFy_TB(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            
            pdfCommon.document.Add(chap1);
            
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title starts 50 units left of centre and 50 units below the top edge, at the
            // report's title size.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50, 0);
            //固定字体
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //项目名称
            string name = xm.Xmxx.Mc;
            // Here nameLength is a vertical offset, not a character count. It gains 20 for every
            // project-name line, including the first.
            int nameLength = 0;
            // start is the line width in characters for the project name: 25.
            int start = 25;
            int t = name.Length % start == 0 ? name.Length / start : name.Length / start + 1;
            for (int i = 0; i < t; i++)
            {
                string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    n = name.Substring(i * start, name.Length % start != 0 ? name.Length % start : start);
                    // Both branches add 20, so after the loop nameLength = 20 * t. A 60-character
                    // name gives t = 3 and nameLength = 60. During the loop, line i uses 20 * (i +
                    // 1), so the first rule is at Height - 180.
                    nameLength += 20;
                }
                else
                {
                    n = name.Substring(i * start, start);
                    nameLength += 20;
                }
                //第一页名称
                if (i == 0)
                {
                    content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - nameLength, 0);
                }
                else
                {
                    content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - nameLength, 0);
                }

                // The name text is drawn at x = 130, 2 units above its rule.
                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, n, 130, pdfCommon.document.PageSize.Height - 158 - nameLength, 0);
            }

            // Every later field subtracts the final nameLength, so each extra project-name line
            // pushes the whole lower block down by 20.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Xmxx.DicData["Htbh"], 180, pdfCommon.document.PageSize.Height - 208 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 310 - nameLength, 0);
            // Zzj is printed exactly as stored on the lowercase amount line, 2 units above its
            // rule.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Zzj"], 180, pdfCommon.document.PageSize.Height - 308 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 340 - nameLength, 0);
            // ConvertToDecimal reads an empty Zzj as zero. The result is the amount in words.
            name = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(xm.Ztbxx.DicData["Zzj"]));
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, 180, pdfCommon.document.PageSize.Height - 338 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: _________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - nameLength, 0);
            name = xm.Ztbxx.DicData["Tbr"];
            // start is reused as the line width for the bidder name. The later fields keep
            // shifting by the name-line total held in nameLength.
            start = 15;

            t = name.Length % start == 0 ? name.Length / start : name.Length / start + 1;
            // A rule of 30 underscores, twice the bidder line width, is built here.
            string test = "".PadLeft(start * 2, '_');
            for (int i = 0; i < t; i++)
            {
                string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    n = name.Substring(i * start, name.Length % start != 0 ? name.Length % start : start);
                }
                else
                {
                    n = name.Substring(i * start, start);
                }
                // Same upward stacking as in WriteFm_TB: the last bidder line stays at Height -
                // 418 - nameLength and earlier lines sit 20 units higher each.
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, n, pdfCommon.document.PageSize.Width / 2 - 15, pdfCommon.document.PageSize.Height - 418 + (t - 1) * 20 - (i * 20) - nameLength, 0);
            }
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 500 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(或委托代理人): _____________________________________", 50, pdfCommon.document.PageSize.Height - 520 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], 180, pdfCommon.document.PageSize.Height - 518 - nameLength, 0);
            name = xm.Ztbxx.DicData["BzTime"];
            // A non-empty BzTime is parsed with Convert.ToDateTime and reformatted as year, month
            // and day with Chinese unit characters. An empty value leaves the date blank after the
            // label.
            if(name!="")
            name = Convert.ToDateTime(name).ToString("yyyy年MM月dd日");
            string nt = "编 制 时 间: " + name;
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt, 50, pdfCommon.document.PageSize.Height - 600 - nameLength, 0);
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp notes sit 175 units right of centre and 2 units below the bidder and agent
            // rules.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 + 175, pdfCommon.document.PageSize.Height - 422 - nameLength, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 + 175, pdfCommon.document.PageSize.Height - 522 - nameLength, 0);
            content.EndText();

        }

        /// <summary>
        /// Cover variant with 20-character name lines centred exactly on the page middle. num grows
        /// by 20 per extra line.
        /// </summary>
        public static void WriteFm_BD(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap1 = pdfCommon.CreateChapter(report.ReportChapter, true);

            pdfCommon.document.Add(chap1);
            
            PdfContentByte content = pdfCommon.pdfwriter.DirectContent;
            content.BeginText();
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //项目名称
            string name = xm.Xmxx.Mc;
            int nameLength = 20;
            int num = 0;
            int t = name.Length % nameLength == 0 ? name.Length / nameLength : name.Length / nameLength + 1;
            string units = "".PadLeft(nameLength * 2, '_');
            for (int i = 0; i < t; i++)
            {
                 string n = "";
                //最后的名字
                if (i == t - 1)
                {
                    n = name.Substring(i * nameLength, name.Length % nameLength != 0 ? name.Length % nameLength : nameLength);
                    // As in the other covers, only the final rule gains the leading spaces and the
                    // 工程 suffix.
                    units = "    " + units + "工程";
                }
                else
                {
                    n = name.Substring(i * nameLength, nameLength);
                    // num is 20 per extra line; a 45-character name gives t = 3 and num = 40.
                    num += 20;
                }
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, n, pdfCommon.document.PageSize.Width / 2, 762 - i * 40, 0);
                content.ShowTextAligned(PdfContentByte.ALIGN_CENTER, units, pdfCommon.document.PageSize.Width / 2, 760 - i * 40, 0);
            }
            content.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // From here, positions count down from the page top minus num, while the name block
            // above uses the fixed 762 and 760 baselines.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 -50, pdfCommon.document.PageSize.Height - 175 - num, 0);
            //固定字体
            content.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号:", pdfCommon.document.PageSize.Width / 2 - 70, pdfCommon.document.PageSize.Height - 230 - num, 0);
            // Htbh is drawn at fixed x = 300 on the same baseline as its label, with no rule
            // beneath it.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Xmxx.DicData["Htbh"], 300, pdfCommon.document.PageSize.Height - 230 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 310 - num, 0);
            // As in WriteFy_TB, the figure is printed as stored, and the next line prints
            // MoneyChange of its decimal value.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Zzj"], 180, pdfCommon.document.PageSize.Height - 308 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 340 - num, 0);
            name = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(xm.Ztbxx.DicData["Zzj"]));
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, 180, pdfCommon.document.PageSize.Height - 338 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制人员: _________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - num, 0);
            // Tbr is printed unwrapped on the 编制人员 rule, 2 units above it.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Tbr"], 180, pdfCommon.document.PageSize.Height - 418 - num, 0); 
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审查人员: _________________________________________", 50, pdfCommon.document.PageSize.Height - 520 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 518 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监督、监察人员: ____________________________________", 50, pdfCommon.document.PageSize.Height - 620 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 618 - num, 0);
            name = xm.Ztbxx.DicData["BzTime"];
            // Same date handling as WriteFy_TB: a non-empty value is parsed and reformatted, and
            // an empty one stays blank.
            if(name!="")
            name = Convert.ToDateTime(name).ToString("yyyy年MM月dd日");
            string nt = "编制时间: " + name;
            // The date rule is drawn 2 units below the 编制时间 text so the label and the date sit on
            // it.
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          _________________________________________", 50, pdfCommon.document.PageSize.Height - 700 - num, 0);
            content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nt, 50, pdfCommon.document.PageSize.Height - 698 - num, 0);
            content.EndText();



        }
    }
}
