/*
 * Builds report sections of a PDF with iTextSharp: each method adds a centered title, a line with
 * the project name and code, then a table of rows drawn from the report data, with an optional
 * total row. All three methods follow the same steps. They get a section from the passed chapter
 * through the pdf writer and create fonts from the format entry ele. They then build a PdfPTable
 * with fixed relative widths and one repeating header row, and append cells strictly left to
 * right, so every row must supply exactly as many cells as there are columns. Finally they add the
 * table to the section and end it with a page break, and they differ only in the source list,
 * column layout, which amounts are summed and how the total is rounded.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        #region 章节生成
        /// <summary>
        /// 生成表格并装载数据
        /// </summary>
        /// <param name="m">工程数据</param>
        /// <param name="chapter">所属章节</param>
        /// <param name="ele">报表格式</param>
        /// <param name="pdf">PDF写入对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailedReport(ReportData m, iTextSharp.text.Chapter chapter, ReportEntry ele, PdfWriting.PdfReportWriter pdf)
        {
            // This runs before AddSection2 here and in both other methods; everything below goes
            // into section1 in the order it is added: the title, then the project line, then the
            // table.
            pdf.SetChapterNumber(1);
            Section section1 = pdf.AddSection2(ele.ReportChapter, 1, chapter);

            Paragraph PTitle = new Paragraph(ele.ReportTitle.Title, pdf.CreateFont(ele.ReportTitle.Font, ele.ReportTitle.FontSize, ele.ReportTitle.FontStyle, ele.ReportTitle.FontColor));
            PTitle.Alignment = Element.ALIGN_CENTER;
            section1.Add(PTitle);
            //表头格式
            Font fonttblTitle = pdf.CreateFont(ele.ReportTableHeader.Font, ele.ReportTableHeader.FontSize, ele.ReportTableHeader.FontStyle, ele.ReportTableHeader.FontColor);
            //表格内容格式
            Font fonttblData = pdf.CreateFont(ele.ReportTableContent.Font, ele.ReportTableContent.FontSize, ele.ReportTableContent.FontStyle, ele.ReportTableContent.FontColor);
            Phrase paragraph = new iTextSharp.text.Phrase("", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            // The project line is the name followed by the code in parentheses, so Mc "A" and Bh
            // "01" give "A(01)"; its font is fixed here and does not come from ele.
            iTextSharp.text.Chunk text = new iTextSharp.text.Chunk($"{m.Mc}({m.Bh})", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            paragraph.Add(text);
            section1.Add(paragraph);
            //以这么多列数创建表格

            //表格的列宽

            float[] widths = new float[] { 1.0f, 4.0f, 4.0f, 4.0f, 2.0f, 2.0f, 2.0f,2.0f,2.0f };
            //定义表格
            PdfPTable tableDATA = pdf.CreateTable(widths);

            //此处设置被循环的表头,如果表格太长，表头会在下一页只剩下表头

            tableDATA.HeaderRows = 1;

            //添加表头

            //创建单元格

            pdf.AddTableCell(tableDATA, "序号", 1, 1, 1, 5, fonttblData);

            // The nine header cells fill exactly the nine widths, so they form row one, which
            // HeaderRows = 1 repeats on each page; PdfPTable starts a new row after every ninth
            // cell, so adding or dropping a cell in the header or in any data row shifts every
            // later cell into the wrong column.
            pdf.AddTableCell(tableDATA, "单项工程", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "单位工程", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "分部工程", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "安全生产文明施工费", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "暂列金额", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "专业工程暂估价", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "计日工", 1, 1, 1, 5, fonttblData);

            pdf.AddTableCell(tableDATA, "金额(元)", 1, 1, 1, 5, fonttblData);
            // sum collects only the zlje amounts of top-level items; child rows are printed but
            // never added, so the total covers the first level only.
            decimal sum = 0;

            // Only items whose ParentId is "-1" start a group, and the rest come in through
            // Children, so this table shows two levels: a child's own children are not printed.
            foreach (var item in m.ListCsxm.Where(t => t.ParentId == "-1"))
            {
                // A top-level row adds nine cells: four text cells, the two amounts, and three
                // blank cells for the last three columns.
                pdf.AddTableCell(tableDATA, item.DicData["rowindex"], 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["mc"], 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["shortmc"], 1, 1, 0, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["fbgc"], 1, 1, 0, 5, fonttblData);

                // ConvertToDecimal parses the raw text, and the parsed value is passed to
                // MathRound with 4 before being formatted for the cell.
                decimal aqwmc = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["aqwmc"]);
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(aqwmc, 4).ToString()), 1, 1, 2, 5, fonttblData);

                decimal zlje = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["zlje"]);
                // The unrounded parsed value is added to sum, so the total is built from these
                // values and not from the rounded text shown in the cells.
                sum += zlje;
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(zlje, 4).ToString()), 1, 1, 2, 5, fonttblData);

                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);

                if (item.Children.Any())
                {
                        foreach (var child in item.Children)
                        {
                            // A child row leaves the index and first-name cells blank and fills
                            // the same seven remaining columns a parent row does (shortmc, fbgc,
                            // two amounts, three blanks), keeping the nine-cell count.
                            pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                            pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                            pdf.AddTableCell(tableDATA, child.DicData["shortmc"], 1, 1, 0, 5, fonttblData);
                            pdf.AddTableCell(tableDATA, child.DicData["fbgc"], 1, 1, 0, 5, fonttblData);

                            decimal aqwmc1 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData["aqwmc"]);
                            pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(aqwmc1, 4).ToString()), 1, 1, 2, 5, fonttblData);

                            decimal zlje1 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData["zlje"]);
                            pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(zlje1, 4).ToString()), 1, 1, 2, 5, fonttblData);

                            pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                            pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                            
                            pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblData);
                        }
                    
                }
            }

            // The total row is written only when the format enables it; otherwise the table ends
            // with the last data row and sum goes unused.
            if (ele.ReportTableSum.IsPrint)
            {
                //合计格式
                Font fonttblTotal = pdf.CreateFont(ele.ReportTableSum.Font, ele.ReportTableSum.FontSize, ele.ReportTableSum.FontStyle,ele.ReportTableSum.FontColor);
                // The 5 passed here plus four more cells makes nine, the table's width; read as a
                // span, it puts the total in the sixth column, 暂列金额, which is the column sum
                // collects.
                pdf.AddTableCell(tableDATA, "合计", 1, 5, 1, 5, fonttblTotal);
                decimal heji = sum;
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(heji, 4).ToString()), 1, 1, 1, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblTotal);
                
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblTotal);
            }
            // The table is added only after all of its rows are in place, and NewPage then adds a
            // page break after it, so whatever is added next starts on a fresh page.
            pdf.AddElementToSection(tableDATA, section1);
            section1.NewPage();
        }

        /// <summary>
        /// 生成表格并装载数据
        /// </summary>
        /// <param name="m">工程数据</param>
        /// <param name="chapter">所属章节</param>
        /// <param name="ele">报表格式</param>
        /// <param name="pdf">PDF写入对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSimpleReport(ReportData m, iTextSharp.text.Chapter chapter, ReportEntry ele, PdfWriting.PdfReportWriter pdf)
        {
            pdf.SetChapterNumber(1);
            Section section1 = pdf.AddSection2(ele.ReportChapter, 1, chapter);

            Paragraph PTitle = new Paragraph(ele.ReportTitle.Title, pdf.CreateFont(ele.ReportTitle.Font, ele.ReportTitle.FontSize, ele.ReportTitle.FontStyle, ele.ReportTitle.FontColor));
            PTitle.Alignment = Element.ALIGN_CENTER;
            section1.Add(PTitle);
            //表头格式
            Font fonttblTitle = pdf.CreateFont(ele.ReportTableHeader.Font, ele.ReportTableHeader.FontSize, ele.ReportTableHeader.FontStyle, ele.ReportTableHeader.FontColor);
            //表格内容格式
            Font fonttblData = pdf.CreateFont(ele.ReportTableContent.Font, ele.ReportTableContent.FontSize, ele.ReportTableContent.FontStyle, ele.ReportTableContent.FontColor);
            //写工程名称
            Phrase paragraph = new iTextSharp.text.Phrase("", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk text = new iTextSharp.text.Chunk($"{m.Mc}({m.Bh})", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            paragraph.Add(text);
            section1.Add(paragraph);

            float[] widths = new float[] { 1.0f, 4.0f, 2.0f,2.0f,3.0f };
            //定义表格
            PdfPTable tableDATA = pdf.CreateTable(widths);

            //此处设置被循环的表头,如果表格太长，表头会在下一页只剩下表头

            tableDATA.HeaderRows = 1;

            //添加表头

            //创建单元格

            pdf.AddTableCell(tableDATA, "序号", 1, 1, 1, 5, fonttblTitle);

            // Five header cells in the header font from ele match the five widths; as in the
            // detailed table, they form the repeated first row, and every data row must add
            // exactly five cells.
            pdf.AddTableCell(tableDATA, "项目名称", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "计算基础", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "计算基础费率(%)", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "金额(元)", 1, 1, 1, 5, fonttblTitle);
            decimal sum = 0;

            // Every item of ListQtxm is printed; there is no ParentId filter here, unlike the
            // other two methods.
            foreach (var item in m.ListQtxm)
            {
                // The amount goes through MathRound with 4 before it is shown or summed, so the
                // cell and the total start from the same value.
                decimal zlje = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["je"]), 4);
                // IndexOf returns -1 when the marker is absent, so only those items are summed; a
                // remark that begins with "(不计费)" returns 0 and is still left out. For example,
                // amounts 100 and 50, where the second remark contains the marker, print both rows
                // and give a sum of 100.
                if (item.DicData["remark"].IndexOf("(不计费)") < 0)
                {
                    sum += zlje;
                }
                pdf.AddTableCell(tableDATA, item.DicData["rowindex"], 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["mc"], 1, 1, 0, 5, fonttblData);
                // The data row is the index, name, formatted amount, a blank cell, then the jsjs
                // text: five cells for five columns.
                pdf.AddTableCell(tableDATA,  Alvorio.CreatePdf.WriteCommon.ConvertToJe(zlje.ToString()), 1, 1, 2, 5, fonttblData);
                pdf.AddTableCell(tableDATA, "", 1, 1, 0, 2, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["jsjs"], 1, 1, 0, 5, fonttblData);
            }

            if (ele.ReportTableSum.IsPrint)
            {
                //合计格式
                // 创建单元格
                Font fonttblTotal = pdf.CreateFont(ele.ReportTableSum.Font, ele.ReportTableSum.FontSize, ele.ReportTableSum.FontStyle,ele.ReportTableSum.FontColor);
                // The 2 passed here plus three more cells makes five. The total goes through
                // MathRound with 2, while the rows were passed 4.
                pdf.AddTableCell(tableDATA, "合计", 1, 2, 1, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(sum, 2).ToString()), 1, 1, 2, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, "", 1, 1, 2, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblTotal);
            }

            pdf.AddElementToSection(tableDATA, section1);
            section1.NewPage();
        }

        /// <summary>
        /// 生成表格并装载数据
        /// </summary>
        /// <param name="m">工程数据</param>
        /// <param name="chapter">所属章节</param>
        /// <param name="ele">报表格式</param>
        /// <param name="pdf">PDF写入对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteExtendedReport(ReportData m, iTextSharp.text.Chapter chapter, ReportEntry ele, PdfWriting.PdfReportWriter pdf)
        {
            pdf.SetChapterNumber(1);
            Section section1 = pdf.AddSection2(ele.ReportChapter, 1, chapter);

            Paragraph PTitle = new Paragraph(ele.ReportTitle.Title, pdf.CreateFont(ele.ReportTitle.Font, ele.ReportTitle.FontSize, ele.ReportTitle.FontStyle, ele.ReportTitle.FontColor));
            PTitle.Alignment = Element.ALIGN_CENTER;
            section1.Add(PTitle);
            //表头格式
            Font fonttblTitle = pdf.CreateFont(ele.ReportTableHeader.Font, ele.ReportTableHeader.FontSize, ele.ReportTableHeader.FontStyle, ele.ReportTableHeader.FontColor);
            //表格内容格式
            Font fonttblData = pdf.CreateFont(ele.ReportTableContent.Font, ele.ReportTableContent.FontSize, ele.ReportTableContent.FontStyle, ele.ReportTableContent.FontColor);
            //写工程名称
            Phrase paragraph = new iTextSharp.text.Phrase("", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            iTextSharp.text.Chunk text = new iTextSharp.text.Chunk($"{m.Mc}({m.Bh})", pdf.CreateFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            paragraph.Add(text);
            section1.Add(paragraph);
            //以这么多列数创建表格

            //表格的列宽

            float[] widths = new float[] { 1.0f, 4.0f, 2.0f,2.0f,3.0f };
            //定义表格
            PdfPTable tableDATA = pdf.CreateTable(widths);

            //此处设置被循环的表头,如果表格太长，表头会在下一页只剩下表头

            tableDATA.HeaderRows = 1;

            //添加表头

            //创建单元格

            pdf.AddTableCell(tableDATA, "序号", 1, 1, 1, 5, fonttblTitle);

            // The header has five cells for the five widths, and each data row below also adds
            // exactly five cells.
            pdf.AddTableCell(tableDATA, "项目名称", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "项目特征", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "暂估单价", 1, 1, 1, 5, fonttblTitle);

            pdf.AddTableCell(tableDATA, "备注", 1, 1, 1, 5, fonttblTitle);
            decimal sum = 0;

            // Only top-level items are printed, and their Children are not walked, so nested
            // entries of ListQtxmEx never reach this table.
            foreach (var item in m.ListQtxmEx.Where(t => t.ParentId == "-1"))
            {
                // An empty price is turned into "0". Any other text goes to Convert.ToDecimal,
                // which parses it with the current culture. Text that is not numeric throws
                // FormatException, which ends this method before the table is added to the
                // section.
                decimal zlje = Convert.ToDecimal(item.DicData["price"] == "" ? "0" : item.DicData["price"]);
                // Every top-level price is summed; no remark marker is checked here, unlike the
                // simple report.
                sum += zlje;
                pdf.AddTableCell(tableDATA, item.DicData["rowindex"], 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["mc"], 1, 1, 0, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["expression"], 1, 1, 1, 5, fonttblData);
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(zlje.ToString()), 1, 1, 2, 5, fonttblData);
                pdf.AddTableCell(tableDATA, item.DicData["remark"], 1, 1, 0, 5, fonttblData);
            }
            decimal heji = sum;
            if (ele.ReportTableSum.IsPrint)
            {
                //合计格式
                // 创建单元格
                Font fonttblTotal =pdf.CreateFont(ele.ReportTableSum.Font, ele.ReportTableSum.FontSize, ele.ReportTableSum.FontStyle,ele.ReportTableSum.FontColor);
                // The 3 passed here plus two more cells makes five, so the total sits in the
                // fourth column and the last cell is blank.
                pdf.AddTableCell(tableDATA, "合计", 1, 3, 1, 5, fonttblTotal);
                // AwayFromZero rounds midpoints up in magnitude: a sum of 1.005 shows 1.01, where
                // the default banker's rounding of Math.Round would give 1.00. The rows above
                // print the price without rounding.
                pdf.AddTableCell(tableDATA, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Math.Round(heji, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, fonttblTotal);
                pdf.AddTableCell(tableDATA, "", 1, 1, 1, 5, fonttblTotal);
            }
            pdf.AddElementToSection(tableDATA, section1);
            section1.NewPage();
        }
        #endregion
    }
}
