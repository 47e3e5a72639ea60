/*
 * Builds two PDF report sections with iTextSharp from one project's bill data. The first is a bill
 * of quantities with a subtotal per division, a total for unit-price measures and an optional
 * grand total. The second is a cost breakdown for each bill item and each measure item. Each
 * method starts a new page, creates a section under the given chapter, adds a centred title and
 * the project line, fills PdfPTables cell by cell through PdfCommon.AddToCell, attaches them with
 * AddInSection and ends with section.NewPage. Cells are appended in sequence, so every row must
 * fill the full width of its table: nine columns for the bill and fifteen for the breakdown.
 * Amounts are read as strings from each item's DicData, then converted, rounded and formatted
 * through WriteCommon.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 分部分项清单
        /// </summary>
        public static void WriteFbfx(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //创建章节
            pdfCommon.NewPage(1);
            // The section is created at level 1 under chap from report.ReportChapter. The title,
            // the project line and the table are all added to it, so it must exist before anything
            // else is written.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            // The header font comes from ReportTableHeader and is used only for the header row;
            // data rows use contentFont, built further down from ReportTableContent.
            Font tableFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            // The project is shown as name followed by code in brackets, Mc(Bh); for example a
            // project named X with code 001 prints X(001).
            Phrase project = new Phrase("工程名称：", pdfCommon.SetFont(@"宋体", 9, 0, Color.BLACK));
            Chunk gcmc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont(@"宋体", 9, 0, Color.BLACK));
            project.Add(gcmc);
            section.Add(project);

            //创建表
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };//表格列宽
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // iText repeats the first row at the top of each page the table runs onto, so the
            // whole header, nested amount block included, repeats.
            table.HeaderRows = 1; //显示的标题行数

            //填加标题
            pdfCommon.AddToCell(table, @"序号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"项目特征描述", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计量\n单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"工程量", 1, 1, 1, 5, tableFont);
            // The last three columns share a two-level heading, so they are built as a separate
            // three-column table and placed in the main table as one cell.
            widths = new float[] { 2f, 2f, 2f };//表格列宽
            PdfPTable table2 = pdfCommon.CreatePDFTable(widths);
            // In the nested header, the amount label spans all three columns on top. Unit price
            // and total price each span two rows, and "of which" sits above "provisional price" in
            // the third column.
            pdfCommon.AddToCell(table2, @"金  额(元)", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, @"综合单价", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, @"合价", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, @"其中", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table2, @"暂估价", 1, 1, 1, 5, tableFont);
            // The nested table is added with a span of three, which completes the nine-column
            // header row.
            pdfCommon.AddToCell(table, table2, 1, 3);

            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //填加表数据
            decimal hjSum = 0, zgjSum = 0;
            // These hold the current row's values and are overwritten on every row. hjTemp
            // collects the total price of the current division only.
            decimal hj = 0, zgj = 0, sl = 0, dj = 0, hjTemp = 0;

            //分部小计起始级别
            int subFbLevel = -1;
            // Holds the Level of the first Fb item in list order, or -1 when the list has no Fb
            // item. It decides which Dy items are written at the top level.
            if (gc.ListFbfx.Any(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Fb))
            {
                // FirstOrDefault cannot return null here, because Any has just confirmed that a
                // match exists.
                subFbLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Fb).Level;
            }
            // Items are written in list order. Items whose DataType is neither Fb nor Dy add no
            // rows and no amounts.
            foreach (var item in gc.ListFbfx)
            {
                // A division adds a heading row with its name spanning columns three and four,
                // then one row for every child, then a subtotal row.
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Fb)
                {
                    //分部
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @item.DicData["Mc"], 1, 2, 0, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    // Reset for each division, so every subtotal covers only that division's own
                    // children.
                    hjTemp = 0;
                    // Children are written without checking their DataType, each as a full
                    // nine-column row.
                    foreach (var item2 in item.Children)
                    {
                        //定额，可能明细
                        pdfCommon.AddToCell(table, item2.DicData["Xh"], 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, item2.DicData["Bh"], 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, item2.DicData["Mc"], 1, 1, 0, 5, contentFont, "");
                        pdfCommon.AddToCell(table, item2.DicData["Xmtz"], 1, 1, 0, 5, contentFont);
                        pdfCommon.AddToCell(table, item2.DicData["Dw"], 1, 1, 1, 5, contentFont);
                        // The quantity is rounded to 6 places, and unit price, total price and
                        // provisional price to 4, before display and summation. The sums therefore
                        // add the rounded figures.
                        sl = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item2.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, contentFont);
                        dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item2.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);
                        hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item2.DicData["Hj"]), 4);
                        // The total price goes into both the division subtotal and the overall
                        // bill sum. The provisional price goes only into the overall sum, which is
                        // why the subtotal row leaves its provisional cell empty.
                        hjTemp = hjTemp + hj;
                        hjSum = hjSum + hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);
                        zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item2.DicData["Zgj"]), 4);
                        zgjSum = zgjSum + zgj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, contentFont);
                    }
                    // The subtotal row puts its label in column three and hjTemp in the
                    // total-price column; for example, children with total prices 100.5 and 20.25
                    // give 120.75.
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"分部小计", 1, 1, 0, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hjTemp.ToString()), 1, 1, 2, 5, contentFont);
                    pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);

                }
                else if (item.DataType == DataBaseInterFace.Model.EnumDataType.Dy)
                {
                    // A Dy item is written only when no Fb exists or its Level equals subFbLevel.
                    // For example, if the first Fb is at Level 1, a Dy at Level 1 is written and
                    // summed, while a Dy at Level 2 gets no row and adds nothing to the sums.
                    if (subFbLevel == -1 || item.Level == subFbLevel)
                    {
                        //定额，无明细
                        pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, contentFont);
                        pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, contentFont);
                        pdfCommon.AddToCell(table, item.DicData["Xmtz"], 1, 1, 0, 5, contentFont);
                        pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, contentFont);
                        sl = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, contentFont);
                        dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);
                        hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                        hjSum = hjSum + hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);
                        zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Zgj"]), 4);
                        zgjSum = zgjSum + zgj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, contentFont);
                    }
                }
            }
            // The bill total row is added unconditionally, so with an empty ListFbfx both amounts
            // show zero. The sums are rounded to 2 places only here.
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"分部分项合计", 1, 1, 0, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjSum, 2).ToString()), 1, 1, 2, 5, contentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjSum, 2).ToString()), 1, 1, 1, 5, contentFont);


            //单价措施部分
            decimal hjSumDjcs = 0;
            decimal zgjSumDjcs = 0;
            // Only measure items with Cslb equal to 2 are listed, each as a nine-column row,
            // regardless of their DataType or level.
            foreach (var item1 in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                //定额，可能明细
                pdfCommon.AddToCell(table, item1.DicData["Xh"], 1, 1, 1, 5, contentFont);//序号
                pdfCommon.AddToCell(table, item1.DicData["Bh"], 1, 1, 1, 5, contentFont);//编号
                pdfCommon.AddToCell(table, item1.DicData["Mc"], 1, 1, 0, 5, contentFont);//名称
                pdfCommon.AddToCell(table, item1.DicData["Xmtz"], 1, 1, 0, 5, contentFont);//项目特征
                pdfCommon.AddToCell(table, item1.DicData["Dw"], 1, 1, 1, 5, contentFont);//单位
                sl = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item1.DicData["Sl"]), 6);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, contentFont);//工程量
                dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item1.DicData["Dj"]), 4);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);//单价
                hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item1.DicData["Hj"]), 4);
                hjSumDjcs = hjSumDjcs + hj;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);//合价
                zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item1.DicData["Zgj"]), 4);
                zgjSumDjcs = zgjSumDjcs + zgj;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, contentFont);//暂估价
            }
            //小计
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"单价措施合计", 1, 1, 0, 5, contentFont);//名称
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjSumDjcs, 2).ToString()), 1, 1, 2, 5, contentFont);//合价
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjSumDjcs, 2).ToString()), 1, 1, 1, 5, contentFont);//暂估价

            // The grand total row is added only when ReportTableSum.IsPrint is set. Its label
            // spans the first seven columns, followed by the combined total and provisional
            // amounts, all in the ReportTableSum font.
            if (report.ReportTableSum.IsPrint)
            {
                // For example, a bill total of 1200.5 plus a measures total of 300.25 gives
                // 1500.75 before rounding to 2 places.
                decimal hjsum = hjSum + hjSumDjcs;
                decimal zgjsum = zgjSum + zgjSumDjcs;
                Font subFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, @"合计", 1, 7, 1, 5, subFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjsum, 2).ToString()), 1, 1, 2, 5, subFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjsum, 2).ToString()), 1, 1, 1, 5, subFont);
            }
            // The table is attached only once all its rows are complete. The page break afterwards
            // makes whatever is written next start on a fresh page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Builds one fifteen-column table for every Dy item of ListFbfx and then for every Dy item
        /// of ListCsxm, and adds each to the section. No level filter and no Cslb filter apply
        /// here. DQInfo is passed through to InsertDeData, where it selects the quantity field.
        /// </summary>
        public static void WriteZhdj(DataBaseInterFace.Model.Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            //创建章节
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);
            // The project line is a Paragraph ending in two line breaks, which leaves space before
            // the first table.
            Paragraph project = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")" + "\n\n", pdfCommon.SetFont(@"宋体", 9, 0, Color.BLACK));
            project.Alignment = Element.ALIGN_LEFT;
            section.Add(project);
            // Fifteen equal columns. Every helper below fills whole rows of this width; for
            // example, InsertXM's spans of 2+2+2+3+2+1+1+2 make fifteen.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };//表格列宽
            PdfPTable table = null;
            Font tableFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //先写分部分项
            foreach (var item in gc.ListFbfx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Dy))
            {
                // A new table is made for each item. The calls must keep this order, because each
                // appends rows right after the previous one: item header, a banner spanning all
                // fifteen columns, column headings, quota rows with summaries, then InsertClfMx.
                table = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, table, item, tableFont);
                pdfCommon.AddToCell(table, @"清单综合单价组成明细", 1, 15, 1, 5, contentFont);
                InsertDeBt(pdfCommon, table, contentFont);
                InsertDeData(pdfCommon, table, item, contentFont, DQInfo);
                InsertClfMx(gc, pdfCommon, table, item, contentFont);
                pdfCommon.AddInSection(table, section);
            }
            // Measure items follow all bill items in the same section, with an identical table
            // layout.
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.Dy))
            {
                //再写措施
                table = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, table, item, tableFont);
                pdfCommon.AddToCell(table, @"清单综合单价组成明细", 1, 15, 1, 5, contentFont);
                InsertDeBt(pdfCommon, table, contentFont);
                InsertDeData(pdfCommon, table, item, contentFont, DQInfo);
                InsertClfMx(gc, pdfCommon, table, item, contentFont);
                pdfCommon.AddInSection(table, section);
            }
            section.NewPage();
        }

        /// <summary>
        /// Builds the item's header row, where code, name, unit and quantity each follow their
        /// label. The quantity is the raw Sl string, neither rounded nor formatted, and the values
        /// use the header font.
        /// </summary>
        private static void InsertXM(PdfCommon pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddToCell(table, @"项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"计量单位", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"工程量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont);
        }
        /// <summary>
        /// Four simple cells take five columns. Two nested five-column tables, one for unit costs
        /// and one for extended costs, then span five columns each, making fifteen.
        /// </summary>
        private static void InsertDeBt(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            //定额编号 定额项目名称 定额单位  数量  单价 合价 人工费 材料费 机械费  管理费  利润	
            pdfCommon.AddToCell(table, @"定额编号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"定额项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"定额单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"数量", 1, 1, 1, 5, tableFont);
            // Each nested table has a title row spanning its five columns, then a row of five cost
            // headings. The same widths array serves both tables.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f };//表格列宽
            PdfPTable tableDj = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableDj, @"单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, @"人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, @"材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, @"机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, @"管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, @"利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, tableDj, 1, 5);
            PdfPTable tableHj = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableHj, @"合价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(tableHj, @"人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableHj, @"材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableHj, @"机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableHj, @"管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableHj, @"利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, tableHj, 1, 5);
        }

        /// <summary>
        /// Writes one row per child whose DataType is De, then three summary rows; other child
        /// types are skipped. DQInfo must not be null, because ToLower is called on it for every
        /// quota row.
        /// </summary>
        private static void InsertDeData(PdfCommon pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            decimal sl = 0, rgf = 0, clf = 0, jxf = 0, fcf = 0, glf = 0, lr = 0, zcf = 0;
            decimal rgfsum = 0, clfsum = 0, jxfsum = 0, fcfsum = 0, glfsum = 0, lrsum = 0;
            foreach (var item in fbfxQd.Children.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.De))
            {
                //定额明细
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 2, 0, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, tableFont);
                // The comparison ignores case: when DQInfo matches "DQNanJing" the quota's Sl
                // field is the quantity, otherwise Sl_Qd is used. The quantity is shown unrounded.
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    sl = WriteCommon.ConvertToDecimal(item.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(item.DicData["Sl_Qd"]);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableFont);

                // Unit costs are rounded to 2 places before they are multiplied by the quantity.
                rgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Rgf"]), 2);
                clf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Clf"]), 2);
                jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Jxf"]), 2);
                glf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Glf"]), 2);
                lr = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Lr"]), 2);
                zcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Zcf"]), 2);
                fcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Fcf"]), 2);
                // These five unit-cost cells fill columns six to ten.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fcf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(glf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(lr.ToString()), 1, 1, 2, 5, tableFont);
                // Each extended cost is rounded to 2 places before it is summed, so each subtotal
                // equals the sum of its printed column. For example, rgf 10.00 at quantity 2.5
                // adds 25.00 and rgf 4.00 at 0.25 adds 1.00, giving 26.00.
                rgfsum = rgfsum + WriteCommon.MathRound(rgf * sl, 2);
                clfsum = clfsum + WriteCommon.MathRound(clf * sl, 2);
                jxfsum = jxfsum + WriteCommon.MathRound(jxf * sl, 2);
                glfsum = glfsum + WriteCommon.MathRound(glf * sl, 2);
                lrsum = lrsum + WriteCommon.MathRound(lr * sl, 2);
                fcfsum = fcfsum + WriteCommon.MathRound(fcf * sl, 2);
                // The same rounded products are computed again for the five extended-cost cells in
                // columns eleven to fifteen.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fcf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
            }
            //小计
            pdfCommon.AddToCell(table, @"综合人工工日", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, @"小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfsum, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fcfsum, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfsum, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfsum, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrsum, 2).ToString()), 1, 1, 2, 5, tableFont);
            //综合人工工日...
            decimal zgr = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgr"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgr, 4).ToString()) + "工日", 1, 3, 2, 5, tableFont);
            pdfCommon.AddToCell(table, @"未计价材料费", 1, 7, 1, 5, tableFont);
            // The unpriced material cost is the item's Zcf plus Sbf, not rounded; for example,
            // 50.5 and 20 give 70.5.
            decimal zgclf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgclf.ToString()), 1, 5, 2, 5, tableFont);
            // The final row puts the label over ten columns and the item's stored Dj over five. Dj
            // is shown as stored, not rebuilt from the rows above.
            pdfCommon.AddToCell(table, @"清单项目综合单价", 1, 10, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont);
        }
    }
}
