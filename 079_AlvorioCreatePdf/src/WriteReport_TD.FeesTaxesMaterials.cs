/*
 * Builds five report tables into a PDF with iTextSharp, one static method per table, each drawn
 * from a Dwgc's data: general contractor service fees, fees and taxes, specialty-work provisional
 * sums with up to ten payments, employer-supplied materials and contractor materials. Every method
 * runs the same sequence: start a page through PdfCommon, open a section under the given Chapter,
 * add the centred title and the 工程名称 line built from gc.Mc and gc.Bh, then build a PdfPTable whose
 * first row holds the headers. It then appends one row per matching record, reading string values
 * from its DicData, adds a total row only when report.ReportTableSum.IsPrint is set, and finally
 * places the table in the section and ends the section with a page break. Four tables read
 * gc.ListQtxmEx filtered by EnumDataType, and the fee and tax table reads gc.ListGfsj. Numbers
 * pass through WriteCommon's conversion and rounding helpers, and the methods share no state
 * beyond the objects passed in.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 田东格式清标报告生成
    /// </summary>
    partial class WriteReport_TD
    {
        /// <summary>
        /// 总承包服务费
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZcbfwf(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Paired with section.NewPage() at the end of the method; every writer in this class
            // opens and closes its section this way, so a new table writer should keep both calls.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);
            // Header, content and total fonts come from the Report's per-part settings, while the
            // engineering-name line below uses a fixed 9-point 宋体 black font whatever those
            // settings are.
            Font fHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                     report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                      report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pEngineerName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            // The name is shown as Mc followed by Bh in parentheses, so Mc "XX楼" with Bh "001"
            // prints "XX楼(001)".
            Chunk pEngineerName1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pEngineerName.Add(pEngineerName1);
            section.Add(pEngineerName);
            //表格设置
            float[] fTableWidth = new float[7] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };//表一列宽
            // Cells fill the table row by row, so every header, data and total row below must
            // supply exactly as many column slots as fTableWidth has entries, here seven, or later
            // cells slide into the wrong columns.
            PdfPTable table = pdfCommon.CreatePDFTable(fTableWidth);
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table runs onto.
            table.HeaderRows = 1;//设置表头行
            // In these AddToCell calls the fifth argument is mostly 1 for headers and codes, 0 for
            // text and 2 for amounts, the same values as iText's left (0), centre (1) and right
            // (2) alignment constants.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "项目价值(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, fHeaderFont);
            // Running total of the Hj values of the printed rows, summed from the parsed strings
            // rather than from the formatted cell text.
            decimal hj = 0;
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf))
            {
                hj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, fContentFont);
                // The 项目价值(元) column is filled from the Dj entry.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Fwnr"], 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, fContentFont);
                // The rate string is parsed to decimal, passed through MathRound with 4 and turned
                // back into a string, because ConvertToFl is called with a string here.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, fContentFont);
            }
            //合计
            if (report.ReportTableSum.IsPrint) //是否打印
            {
                // When IsPrint is false no total row is added and hj goes unused, so the table
                // ends after its last data row.
                Font fSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                      report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label's fourth argument 6 plus the single amount cell fills the seven
                // columns, putting the total under 金额(元).
                pdfCommon.AddToCell(table, "合计", 1, 6, 1, 5, fSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fSumFont);
            }
            // The table joins the section only after all rows are in, so the total row is its last
            // row.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        ///  管理费、利润、规费、税金
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteGfsj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same page, section, title and engineering-name setup as WriteZcbfwf.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);
            Font fHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                     report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                      report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pEngineerName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk pEngineerName1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pEngineerName.Add(pEngineerName1);
            section.Add(pEngineerName);
            //表格设置
            float[] fTableWidth = new float[6] { 1f, 5f, 5f, 2f, 2f, 2f };//表一列宽
            PdfPTable table = pdfCommon.CreatePDFTable(fTableWidth);
            table.HeaderRows = 1;//设置表头行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "计算基数(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "计算费率(％)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fHeaderFont);
            decimal hj = 0;
            // Records are taken in list order with no data-type filter, unlike the ListQtxmEx
            // tables.
            foreach (var item in gc.ListGfsj)
            {
                // Records whose Fylb is "3" are not drawn as rows; their Hj supplies the table
                // total instead, so the total comes from the data rather than from summing the
                // visible rows.
                if (item.DicData["Fylb"] != "3")
                {
                    pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fContentFont);
                    pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, fContentFont);
                    pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, fContentFont);
                    // The 计算基数(元) cell formats Js with ConvertToJe directly, with no rounding
                    // step, while the rate in the next cell is rounded with 4 first.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Js"]), 1, 1, 2, 5, fContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Fl"]), 4).ToString()), 1, 1, 2, 5, fContentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, fContentFont);
                }
                else
                {
                    // Assignment, not +=: with several Fylb "3" records the last one in the list
                    // sets the total, and with none it stays 0. Rows with Hj 100 and 50 plus a
                    // Fylb "3" record with Hj 160 print two rows and a total of 160.
                    hj = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint) //是否打印
            {
                Font fSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                      report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 5 plus the amount cell covers the six columns.
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, fSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fSumFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// 施工过程结算必须填制的表格
        /// "专业工程暂估价及结算价表"
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZjxmjdk(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);
            Font fHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                     report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                      report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pEngineerName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk pEngineerName1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pEngineerName.Add(pEngineerName1);
            section.Add(pEngineerName);
            //表格设置
            float[] fTableWidth = new float[13] { 1f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//表一列宽
            PdfPTable table = pdfCommon.CreatePDFTable(fTableWidth);
            table.HeaderRows = 1;//设置表头行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "总价\n金额", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "首次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "二次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "三次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "四次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "五次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "六次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "七次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "八次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "九次\n支付", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "十次\n支付", 1, 1, 1, 5, fHeaderFont);
            decimal hj = 0;
            // Only Zygczg records are listed; each record's Children hold its payments in list
            // order.
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg))
            {
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, fContentFont);
                // hj accumulates the Zjje value before the display rounding on the next line.
                hj += WriteCommon.ConvertToDecimal(item.DicData["Zjje"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Zjje"]), 2).ToString()), 1, 1, 2, 5, fContentFont);
                // n is the child count; the padding loop below uses it to fill the payment columns
                // that Take(10) leaves empty.
                int n = item.Children.Count;
                // At most ten children are shown, and an eleventh or later payment does not appear
                // in the table; payments are parsed and formatted without a rounding step.
                foreach (var j in item.Children.Take(10))
                {
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(j.DicData["Zfje"]).ToString()), 1, 1, 2, 5, fContentFont);
                }
                // Pads the row to thirteen cells, so 3 children give 3 amount cells plus 7 blanks.
                // When n is 10 or more the body never runs, matching Take(10) printing exactly
                // ten.
                for (int j = n; j < 10; j++)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fContentFont);
                }
            }
            //合计
            if (report.ReportTableSum.IsPrint) //是否打印
            {
                Font fSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                      report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Two slots cover 序号 and 项目名称; the total under 总价金额 and ten blank cells under the
                // payment columns bring the row to 13.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fSumFont);
                // hj is already a decimal but goes through ToString and ConvertToDecimal before
                // rounding with 2; this cell uses the content font rather than fSumFont.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(hj.ToString()), 2).ToString()), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// 发包人材料
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);
            Font fHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                     report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                      report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pEngineerName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk pEngineerName1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pEngineerName.Add(pEngineerName1);
            section.Add(pEngineerName);
            //表格设置
            float[] fTableWidth = new float[10] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//表一列宽
            PdfPTable table = pdfCommon.CreatePDFTable(fTableWidth);
            table.HeaderRows = 1;//设置表头行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "材料编码", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "交货方式", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "送达地点", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fHeaderFont);
            decimal hj = 0;
            // Copied into a list so rows can be read and numbered by index.
            var fList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl).ToList();
            for (int i = 0; i < fList.Count(); i++)
            {
                var item = fList[i];
                // Row numbers come from position, 1 to fList.Count, instead of a stored Xh entry,
                // so they stay consecutive whatever the data holds.
                pdfCommon.AddToCell(table, (i + 1).ToString(), 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, fContentFont);
                // Name and Gg share one cell, separated by a space, under the combined name and
                // specification header.
                pdfCommon.AddToCell(table, item.DicData["Mc"] + " " + item.DicData["Gg"], 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, fContentFont);
                // hj sums Hj of every listed material and feeds the total under 合价(元).
                hj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                // Quantity and unit price are rounded with 6 and then formatted with ConvertToJe,
                // the same helper used for money cells.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Dj"]), 6).ToString()), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Jhfs"], 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Sddd"], 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, fContentFont);
            }
            //合计
            if (report.ReportTableSum.IsPrint) //是否打印
            {
                Font fSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                      report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans 序号 to 单位 with 4 slots, then blanks sit under 数量 and 单价, the
                // total under 合价, and three blanks under 交货方式, 送达地点 and 备注: 4+1+1+1+3 = 10.
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, fSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// 承包人材料
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteCbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);
            Font fHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                     report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                      report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pEngineerName = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk pEngineerName1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pEngineerName.Add(pEngineerName1);
            section.Add(pEngineerName);
            //表格设置
            float[] fTableWidth = new float[10] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//表一列宽
            PdfPTable table = pdfCommon.CreatePDFTable(fTableWidth);
            table.HeaderRows = 1;//设置表头行
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "材料编码", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "风险系数(%)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "基准单价\n(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "投标单价\n(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "发承包人确认单价(元)", 1, 1, 1, 5, fHeaderFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, fHeaderFont);
            // Reassigned for each record and only read inside the loop.
            QingBiaoData target = null;
            // Only records of data type 承包人材料 are listed, in list order.
            var fList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.承包人材料).ToList();
            for (int i = 0; i < fList.Count(); i++)
            {
                target = fList[i];
                // Unlike WriteFbrcl, the row number is read from the stored Xh entry.
                pdfCommon.AddToCell(table, target.DicData["Xh"], 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, target.DicData["Bh"], 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, target.DicData["Mc"] + " " + target.DicData["Gg"], 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, target.DicData["Dw"], 1, 1, 1, 5, fContentFont);
                // Only the quantity is parsed and rounded with 6; the three price-related cells
                // that follow pass their stored strings straight to ConvertToJe.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(target.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(target.DicData["Fxxs"]), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(target.DicData["JzDj"]), 1, 1, 2, 5, fContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(target.DicData["TbDj"]), 1, 1, 2, 5, fContentFont);
                // The 发承包人确认单价(元) column is left blank in each row.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fContentFont);
                pdfCommon.AddToCell(table, target.DicData["Bz"], 1, 1, 0, 5, fContentFont);
            }
            //合计
            if (report.ReportTableSum.IsPrint) //是否打印
            {
                // No amount is totalled in this table: the row carries only the label across four
                // slots plus six blank cells, 4+6 = 10.
                Font fSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                      report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, fSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fContentFont);
            }
            // Added after the optional total row, so the table is complete when it enters the
            // section.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
    }
}
