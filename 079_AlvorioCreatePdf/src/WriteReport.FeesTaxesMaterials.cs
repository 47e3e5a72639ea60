/*
 * Renders report tables into PDF chapters with iTextSharp, one static method per table, and each
 * method follows the same sequence. It asks pdfCommon for a new page, creates a section under the
 * given chapter, and adds the centered report title and a line with the project name and code. It
 * then builds a table with one header row and writes one row per matching item from the Dwgc data.
 * Each value is read by key from the item's DicData dictionary and formatted through WriteCommon
 * before it goes into a cell. When report.ReportTableSum.IsPrint is set, a total row closes the
 * table; the table is then added to the section and a page break is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds the six-column table from gc.ListGfsj. Rows whose Fylb is "3" are not drawn;
            // they supply the grand total instead of it being summed from the visible rows.
            pdfCommon.NewPage(1);

            // The title, the project line and the table are all added to this section rather than
            // to the document directly, so they stay together under chap.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sec.Add(para);

            //title  p标题
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            //content p标题
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            // The label uses a fixed 9-point 宋体 font that ignores the report settings. The Chunk
            // below appends the project's Mc and Bh, so Mc "X" and Bh "01" print as 工程名称：X(01).
            Phrase gcname = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            Chunk gczd = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            gcname.Add(gczd);

            sec.Add(gcname);

            //创建表格 以及表格每行信息的宽度
            float[] widths = new float[] { 1f, 5f, 5f, 2f, 2f, 2f };
            // Six relative widths give six columns. PdfPTable fills cells left to right, so every
            // row added later must supply exactly six cells, counting spans, or every following
            // cell shifts.
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            // Marks the first row as a header so that iTextSharp repeats it at the top of each
            // page when the table breaks across pages.
            pdfTable.HeaderRows = 1;

            //定义标题内容
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "计算基础", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "计算基数(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "计算费率(％)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "金额（元）", 1, 1, 1, 5, fontHeader);

            //定义合计初值
            decimal decSum = 0;

            //数据确认 最后一条为总计
            foreach (QingBiaoData row in gc.ListGfsj)
            {
                // The Fylb "3" row carries the total: its Hj becomes decSum and the row is
                // skipped, so it never shows as a data row. If several such rows exist, the last
                // one wins; if none exists, the total stays 0.
                if (row.DicData["Fylb"] == "3")
                {
                    decSum = WriteCommon.ConvertToDecimal(row.DicData["Hj"]);
                    continue;
                }
                //定义需要显示的每一列的单元格 同标题输出
                pdfCommon.AddToCell(pdfTable, row.DicData["Xh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Mc"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, row.DicData["Jsjc"], 1, 1, 0, 5, fontContent);
                // Base and amount go through ConvertToJe and the rate through ConvertToFl, so the
                // numeric columns use WriteCommon's formatting instead of the raw dictionary
                // strings.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Js"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToFl(row.DicData["Fl"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Hj"]), 1, 1, 2, 5, fontContent);
            }



            // The total row is optional. When IsPrint is false, the table ends after the last data
            // row and decSum goes unused.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);

                // The label is passed 5 where other cells pass 1, matching the five columns before
                // the amount, so label plus amount fill the six columns.
                pdfCommon.AddToCell(pdfTable, "合计", 1, 5, 1, 5, fontSum);
                // The total is rounded to two places with MathRound, turned into a string and
                // formatted like the other amounts.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decSum, 2).ToString()), 1, 1, 2, 5, fontSum);
            }
            // The table is added to the section only after all its rows, including the optional
            // total, are in place.
            pdfCommon.AddInSection(pdfTable, sec);

            // Appends a page break to the section so that whatever follows starts on a new page.
            sec.NewPage();
        }

        /// <summary>
        /// 暂估价项目进度款
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZjxmjdk(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a 13-column table with index, name, total amount and ten payment columns. It
            // writes one row per ListQtxmEx item of type Zygczg and draws the payments from each
            // item's children.
            pdfCommon.NewPage(1);

            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sec.Add(para);

            //title  p标题
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            //content p标题
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase gcname = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            Chunk gczd = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            gcname.Add(gczd);

            sec.Add(gcname);

            //创建表格 以及表格每行信息的宽度
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // Thirteen widths, so every row must add thirteen cells: two text cells, the total
            // amount, and exactly ten payment cells.
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;

            //定义标题内容
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "项目名称", 1, 1, 1, 5, fontHeader);
            // The embedded newlines make each header wrap onto two lines inside its narrow column.
            pdfCommon.AddToCell(pdfTable, "总价\n金额", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "首次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "二次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "三次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "四次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "五次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "六次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "七次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "八次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "九次\n支付", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "十次\n支付", 1, 1, 1, 5, fontHeader);
            //定义合计初值
            decimal decSum;
            // decSum accumulates the rows' Zjje values here rather than reading a precomputed
            // total as the first method does.
            decSum = 0;

            // Only items whose DataType is Zygczg are printed; other ListQtxmEx entries are
            // skipped by this method.
            foreach (QingBiaoData row in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))
            {
                //定义需要显示的每一列的单元格 同标题输出
                pdfCommon.AddToCell(pdfTable, row.DicData["Xh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Mc"], 1, 1, 0, 5, fontContent, "");

                // The total is the sum of the parsed Zjje of every printed row, added before the
                // cell is written.
                decSum = decSum + WriteCommon.ConvertToDecimal(row.DicData["Zjje"]);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Zjje"].ToString()), 1, 1, 2, 5, fontContent);


                int count = row.Children.Count;
                // At most ten child payments are shown, each Zfje parsed to decimal and then
                // formatted as an amount. Children beyond the tenth are dropped.
                foreach (QingBiaoData child in row.Children.Take(10))
                {
                    pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(child.DicData["Zfje"]).ToString()), 1, 1, 2, 5, fontContent);
                }
                // Pads the row to ten payment cells. With 3 children the loop adds 7 blanks
                // (3+7=10); with 12 children count already exceeds 10, so no blanks are added,
                // which still matches the ten taken above.
                for (int i = count; i < 10; i++)
                {
                    pdfCommon.AddToCell(pdfTable, "", 1, 1, 2, 5, fontContent);
                }
            }


            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                    report.ReportTableSum.FontColor);

                // The label is passed 2, matching the index and name columns. The total then sits
                // under the total-amount column, followed by ten blanks for the payment columns:
                // 2+1+10=13.
                pdfCommon.AddToCell(pdfTable, "合计", 1, 2, 1, 5, fontSum);
                // decSum is passed through a string and ConvertToDecimal before being rounded to
                // two places. This cell uses the content font rather than fontSum.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(decSum.ToString()), 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
            }

            pdfCommon.AddInSection(pdfTable, sec);

            sec.NewPage();
        }

        /// <summary>
        /// 发包材料计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a ten-column table of ListQtxmEx items of type FaBaoRenCl. It numbers the
            // rows itself and sums Hj for the total.
            pdfCommon.NewPage(1);

            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sec.Add(para);

            //title  p标题
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            //content p标题
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase gcname = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            Chunk gczd = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            gcname.Add(gczd);

            sec.Add(gcname);

            //创建表格 以及表格每行信息的宽度
            float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // Ten widths, so each data row adds ten cells and the total row adds ten counting its
            // span.
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;

            //定义标题内容
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "材料编码", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "单价(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "合价(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "交货方式", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "送达地点", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, 1, 5, fontHeader);

            //定义合计初值
            decimal decSumHj;
            decSumHj = 0;

            // Row numbers are generated here rather than read from the data's Xh. They start at 1
            // and rise by one for each printed row, so three items print 1, 2, 3.
            decimal i = 1;

            foreach (QingBiaoData row in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl))
            {
                //定义需要显示的每一列的单元格 同标题输出
                pdfCommon.AddToCell(pdfTable, (i++).ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Bh"], 1, 1, 1, 5, fontContent);
                // Name and specification share one cell joined by a space, so Mc "A" and Gg "B"
                // print as "A B".
                pdfCommon.AddToCell(pdfTable, row.DicData["Mc"] + " " + row.DicData["Gg"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, row.DicData["Dw"], 1, 1, 1, 5, fontContent, "");

                // Hj is added to the total before the row's cells are written, so the total is the
                // sum of the parsed Hj over all printed rows.
                decSumHj = decSumHj + WriteCommon.ConvertToDecimal(row.DicData["Hj"]);
                // Quantity, unit price and amount all pass through ConvertToJe.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Sl"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Dj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Hj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Jhfs"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, row.DicData["Sddd"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, row.DicData["Bz"], 1, 1, 0, 5, fontContent, "");
            }



            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);

                // The label is passed 4, matching index, code, name and unit. Two blanks sit under
                // quantity and unit price, the total falls under the amount column, and three
                // blanks cover delivery method, place and remarks: 4+2+1+3=10.
                pdfCommon.AddToCell(pdfTable, "合计", 1, 4, 1, 5, fontSum);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(WriteCommon.MathRound(decSumHj, 2).ToString()), 1, 1, 2, 5, fontSum);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
            }
            // The table joins the section only once the total row, if any, has been appended as
            // its last row.
            pdfCommon.AddInSection(pdfTable, sec);

            sec.NewPage();
        }

        /// <summary>
        /// 承包材料计算表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteCbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds a ten-column table for ListQtxmEx items of type FaChengBaoJiaTable. Unlike
            // the other methods, it computes no total.
            pdfCommon.NewPage(1);

            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sec.Add(para);

            //title  p标题
            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle,
                report.ReportTableHeader.FontColor);

            //content p标题
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle,
                report.ReportTableContent.FontColor);

            Phrase gcname = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            Chunk gczd = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9.0f, Font.NORMAL, Color.BLACK));

            gcname.Add(gczd);

            sec.Add(gcname);

            //创建表格 以及表格每行信息的宽度
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = pdfCommon.CreatePDFTable(widths);
            pdfTable.HeaderRows = 1;

            //定义标题内容
            pdfCommon.AddToCell(pdfTable, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "材料编码", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "名称、规格、型号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "单位", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "数量", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "风险系数(%)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "基准单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "投标单价\n(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "发承包人确认单价(元)", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(pdfTable, "备注", 1, 1, 1, 5, fontHeader);

            QingBiaoData row = null;
            // The filtered items are collected into a list and walked by index; row numbers come
            // from each item's own Xh.
            List<QingBiaoData> CbcllList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaChengBaoJiaTable).ToList();
            for (int i = 0; i < CbcllList.Count(); i++)
            {
                row = CbcllList[i];
                //定义需要显示的每一列的单元格 同标题输出
                pdfCommon.AddToCell(pdfTable, row.DicData["Xh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Bh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Mc"] + " " + row.DicData["Gg"], 1, 1, 0, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, row.DicData["Dw"], 1, 1, 1, 5, fontContent, "");
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Sl"]), 1, 1, 2, 5, fontContent);
                // Fxxs, JzDj and TbDj are all formatted with ConvertToJe, the same converter the
                // other tables use for amounts.
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["Fxxs"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["JzDj"]), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, WriteCommon.ConvertToJe(row.DicData["TbDj"]), 1, 1, 2, 5, fontContent);
                // The confirmed-price column is always written blank, whatever the item holds.
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, row.DicData["Bz"], 1, 1, 0, 5, fontContent, "");
            }



            // With IsPrint set, the total row has only the label over four columns plus six blanks
            // (4+6=10); no sum is computed or shown.
            if (report.ReportTableSum.IsPrint)
            {

                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle,
                report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(pdfTable, "合计", 1, 4, 1, 5, fontSum);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
                pdfCommon.AddToCell(pdfTable, "", 1, 1, 0, 5, fontContent);
            }
            pdfCommon.AddInSection(pdfTable, sec);

            // The page break is appended after the table, so whatever follows starts on a new
            // page.
            sec.NewPage();
        }
    }
}
