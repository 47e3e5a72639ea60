/*
 * Builds two iTextSharp report sections from the ListQtxmEx items of a ReportData: a 13-column
 * detailed table for items whose Lx is "9" and a 7-column table for items whose Lx is "71". Both
 * methods follow the same order. They ask the PdfReportWriter for a sub-title and a section under
 * the chapter, then add the centered title from config and a heading line built from m.Mc and
 * m.Bh. They then fill the table one cell at a time in row order and, when config asks, add a sum
 * row of the Gmhd values. Finally they put the table into the section and start a new page. Cells
 * are placed only by position, so every row must add exactly as many columns as its width array
 * declares.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using DataBaseInterFace;
using System.Runtime.CompilerServices;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        //防腐
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailedReport(ReportData m,
               iTextSharp.text.Chapter chapter,
                     ReportEntry config,
                     PdfReportWriter writeCommon, ClassLog logger)
        {
            // The sub-title is requested before the section is made; the section t returned next
            // receives the title, the heading line and the table.
            writeCommon.AddSubTitle(1);

            //创建一个分组大标题，且加入到PDF章节中
            var t = writeCommon.AddSection2(config.ReportChapter, 1, chapter);
            Paragraph p = new Paragraph(config.ReportTitle.Title, writeCommon.GetFont(
                  config.ReportTitle.Font, config.ReportTitle.FontSize, config.ReportTitle.FontStyle, config.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            t.Add(p);

            //主体字体、表头字体
            iTextSharp.text.Font headerFont = writeCommon.GetFont(config.ReportTableHeader.Font,
                config.ReportTableHeader.FontSize, config.ReportTableHeader.FontStyle, config.ReportTableHeader.FontColor);
            iTextSharp.text.Font standFont = writeCommon.GetFont(config.ReportTableContent.Font,
                config.ReportTableContent.FontSize, config.ReportTableContent.FontStyle, config.ReportTableContent.FontColor);


            // The heading joins a fixed label with a chunk holding m.Mc and m.Bh, so Mc "A" and Bh
            // "7" give "A(   7)"; both parts use a fixed 9-point font instead of the configured
            // fonts.
            Phrase hd1 = new Phrase("帐号：" + "(表甲10-1表)",
               writeCommon.GetFont("宋体", 9, 0, Color.BLACK));
            var chkd1 = new Chunk(m.Mc + "(" + "   " + m.Bh + ")"
             , writeCommon.GetFont("宋体", 9, 0, Color.BLACK)); ;
            hd1.Add(chkd1);
            t.Add(hd1);



            //一、表头
            float[] widths2 = new float[] { 1f, 3f, 5f, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };//设置表格的列宽
            // The 13 weights are relative widths, so the header row, each data row and the sum row
            // must each fill exactly 13 cells or later cells fall into the wrong columns.
            PdfPTable table = writeCommon.CreateTable(widths2);

            table.HeaderRows = 1;//设置表格横跨多页显示时，表头部分需要重新显示的行数
            // Header row: four single cells, four nested two-column tables and the remark cell
            // give 4 + 4×2 + 1 = 13 columns.
            writeCommon.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            writeCommon.AddTableCell(table, "部件名称", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "实测值", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            float[] widths1 = new float[] { 2, 2 };//设置表格的列宽
            // Each nested table has a first cell spanning both its columns as the group caption,
            // with the two measure captions under it, and is placed in the outer table across two
            // columns.
            PdfPTable tableInner1 = writeCommon.CreateTable(widths1);
            writeCommon.AddTableCell(tableInner1, "外表面", 1, 2, 1, 5, headerFont);   //横跨2列，跨度1行
            writeCommon.AddTableCell(tableInner1, "干膜厚度 υm", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(tableInner1, "针孔 个/ c ㎡", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddElementCell(table, tableInner1, 1, 2);
            widths1 = new float[] { 2, 2 };//设置表格的列宽
            tableInner1 = writeCommon.CreateTable(widths1);
            writeCommon.AddTableCell(tableInner1, "内表面", 1, 2, 1, 5, headerFont);   //横跨2列，跨度1行
            writeCommon.AddTableCell(tableInner1, "干膜厚度 υm", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(tableInner1, "针孔 个/ c ㎡", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddElementCell(table, tableInner1, 1, 2);
            widths1 = new float[] { 2, 2 };//设置表格的列宽
            tableInner1 = writeCommon.CreateTable(widths1);
            writeCommon.AddTableCell(tableInner1, "连接管", 1, 2, 1, 5, headerFont);   //横跨2列，跨度1行
            writeCommon.AddTableCell(tableInner1, "干膜厚度 υm", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(tableInner1, "针孔 个/ c ㎡", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddElementCell(table, tableInner1, 1, 2);
            widths1 = new float[] { 2, 2 };//设置表格的列宽
            tableInner1 = writeCommon.CreateTable(widths1);
            writeCommon.AddTableCell(tableInner1, "搭接处", 1, 2, 1, 5, headerFont);   //横跨2列，跨度1行
            writeCommon.AddTableCell(tableInner1, "干膜厚度 υm", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(tableInner1, "针孔 个/ c ㎡", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddElementCell(table, tableInner1, 1, 2);

            writeCommon.AddTableCell(table, "备注", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            // d collects the Gmhd values of the listed rows for the sum row.
            decimal d = 0;
            // Only items whose Lx entry is exactly the string "9" are listed; rows keep ListQtxmEx
            // order and Rownumber is printed as stored, not renumbered.
            foreach (var qd in m.ListQtxmEx.Where(q => q.DicData["Lx"] == "9"))
            {
                decimal zbmj = 0;
                // Zbmj is the only field checked with ContainsKey: when absent, the keys present
                // are logged joined by "|" and zbmj stays 0. An empty string also reads as 0,
                // while a non-numeric value makes Convert.ToDecimal throw FormatException.
                if (qd.DicData.ContainsKey("Zbmj"))
                {
                    zbmj = Convert.ToDecimal(qd.DicData["Zbmj"] == "" ? "0" : qd.DicData["Zbmj"]);

                }
                else
                {
                    logger.WriteLog("检验检测报告文件字段数据项Zbmj不存在" + string.Join("|", qd.DicData.Keys));
                }

                // An empty Gmhd adds 0, so values "12.5", "" and "7.25" sum to 19.75.
                d += Convert.ToDecimal(qd.DicData["Gmhd"] == "" ? "0" : qd.DicData["Gmhd"]);


                writeCommon.AddTableCell(table, qd.DicData["Rownumber"], 1, 1, 1, 5, standFont);//横跨1列，跨度1行
                writeCommon.AddTableCell(table, qd.DicData["Bjmc"], 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                // Text cells pass 0 and an extra empty string, where the other cells pass 1 and
                // the numeric ones pass 2.
                writeCommon.AddTableCell(table, qd.DicData["Jsgd"] + "(" + qd.DicData["Dw"], 1, 1, 0, 5, standFont, "");  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, qd.DicData["Sjz"], 1, 1, 1, 5, standFont, "");  //横跨1列，跨度1行

                // Columns 5 to 12 follow by position: zbmj, a blank, Sjnjzb, Gmhd, then four
                // blanks. Sjnjzb and Gmhd go to ConvertToJe as raw strings, so unlike zbmj an
                // empty entry is passed as is rather than as zero.
                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(zbmj.ToString()), 1, 1, 2, 5, standFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qd.DicData["Sjnjzb"].ToString()), 1, 1, 2, 5, standFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qd.DicData["Gmhd"].ToString()), 1, 1, 2, 5, standFont);   //横跨1列，跨度1行

                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);   //横跨1列，跨度1行



                // Bz fills column 13 and completes the row.
                writeCommon.AddTableCell(table, qd.DicData["Bz"], 1, 1, 0, 5, standFont, "");   //横跨1列，跨度1行
            }


            //合计在一行
            if (config.ReportTableSum.IsPrint == true)
            {
                iTextSharp.text.Font sumFont = writeCommon.GetFont(config.ReportTableSum.Font,
                    config.ReportTableSum.FontSize, config.ReportTableSum.FontStyle, config.ReportTableSum.FontColor);   //合计单独设置一个字体


                // The label spans 4 columns and three blanks follow, so the total lands in column
                // 8, the column of the Gmhd cells; five blanks close the row at 13. With the sums
                // above, 19.75 is rounded to two places by MathRound before ConvertToJe formats
                // it.
                writeCommon.AddTableCell(table, "合计", 1, 4, 1, 5, sumFont);   //横跨4列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(
                                    Alvorio.CreatePdf.WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
            }


            //处理多个表格的合并处理
            writeCommon.AddElementToSection(table, t);

            t.NewPage();//表格过长，另开一页，避免打印在前面步骤上去了
        }


        /// <summary>
        /// Same flow as WriteDetailedReport but with no logger: a 7-column table of the items whose
        /// Lx is "71", with a sum of their Gmhd values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryReport(ReportData m,
               iTextSharp.text.Chapter chapter,
                     ReportEntry config,
                     PdfReportWriter writeCommon)
        {
            writeCommon.AddSubTitle(1);

            //创建一个分组大标题，且加入到PDF章节中
            var t = writeCommon.AddSection2(config.ReportChapter, 1, chapter);
            Paragraph p = new Paragraph(config.ReportTitle.Title, writeCommon.GetFont(
                  config.ReportTitle.Font, config.ReportTitle.FontSize, config.ReportTitle.FontStyle, config.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            t.Add(p);

            //主体字体、表头字体
            iTextSharp.text.Font headerFont = writeCommon.GetFont(config.ReportTableHeader.Font,
                config.ReportTableHeader.FontSize, config.ReportTableHeader.FontStyle, config.ReportTableHeader.FontColor);
            iTextSharp.text.Font standFont = writeCommon.GetFont(config.ReportTableContent.Font,
                config.ReportTableContent.FontSize, config.ReportTableContent.FontStyle, config.ReportTableContent.FontColor);


            Phrase hd1 = new Phrase("帐号：" + "(表甲10-1表)",
               writeCommon.GetFont("宋体", 9, 0, Color.BLACK));
            var chkd1 = new Chunk(m.Mc + "(" + "   " + m.Bh + ")"
             , writeCommon.GetFont("宋体", 9, 0, Color.BLACK)); ;
            hd1.Add(chkd1);
            t.Add(hd1);



            //一、表头
            float[] widths2 = new float[] { 1f, 3f, 3f, 2, 2, 2, 2 };//设置表格的列宽
            // Seven weights: seven header captions, seven cells per item and 3 + 1 + 3 in the sum
            // row each fill a row exactly.
            PdfPTable table = writeCommon.CreateTable(widths2);

            table.HeaderRows = 1;//设置表格横跨多页显示时，表头部分需要重新显示的行数
            writeCommon.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            writeCommon.AddTableCell(table, "部件名称", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "项目名称", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "实测值", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "单位", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行
            writeCommon.AddTableCell(table, "搭接处", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            writeCommon.AddTableCell(table, "备注", 1, 1, 1, 5, headerFont);   //横跨1列，跨度1行

            decimal d = 0;
            // Gmhd is parsed once, with empty meaning 0, and the parsed value is both summed and
            // shown, so an empty entry prints as a formatted zero; a non-numeric one throws.
            foreach (var qd in m.ListQtxmEx.Where(q => q.DicData["Lx"] == "71"))
            {
                decimal gmhd = Convert.ToDecimal(qd.DicData["Gmhd"] == "" ? "0" : qd.DicData["Gmhd"]);
                d += gmhd;


                writeCommon.AddTableCell(table, qd.DicData["Rownumber"], 1, 1, 1, 5, standFont);//横跨1列，跨度1行
                // Bjmc and Jcmc are text cells, and columns 5 and 6 stay blank in every row.
                writeCommon.AddTableCell(table, qd.DicData["Bjmc"], 1, 1, 0, 5, standFont, "");  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, qd.DicData["Jcmc"], 1, 1, 0, 5, standFont, "");  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(gmhd.ToString()), 1, 1, 2, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, standFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, qd.DicData["Bz"], 1, 1, 0, 5, standFont, "");   //横跨1列，跨度1行
            }


            //合计在一行
            if (config.ReportTableSum.IsPrint == true)
            {
                iTextSharp.text.Font sumFont = writeCommon.GetFont(config.ReportTableSum.Font,
                    config.ReportTableSum.FontSize, config.ReportTableSum.FontStyle, config.ReportTableSum.FontColor);   //合计单独设置一个字体


                // The label spans 3 columns, which puts the rounded total in column 4 under the
                // Gmhd values; "3.456" and "1" total 4.456, which is rounded to two places before
                // formatting.
                writeCommon.AddTableCell(table, "合计", 1, 3, 1, 5, sumFont);   //横跨3列，跨度1行

                writeCommon.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(
                                    Alvorio.CreatePdf.WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);  //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);   //横跨1列，跨度1行
                writeCommon.AddTableCell(table, "", 1, 1, 1, 5, sumFont);   //横跨1列，跨度1行
            }

            //处理多个表格的合并处理
            writeCommon.AddElementToSection(table, t);

            t.NewPage();//表格过长，另开一页，避免打印在前面步骤上去了
        }
    }
}
