/*
 * Renders a quotation table into a PDF section for one project and keeps a running total for an
 * optional closing sum row. The `gc.ListFbfx` items are read in order, and only items of the
 * `TotalPrice` and `FormatData` types reach the table. Each `TotalPrice` item is written along
 * with its direct children. `FormatData` items are written only when they sit on the same level as
 * the first `TotalPrice` item.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Alvorio.CreatePdf
{
    class WriteReport_TD
    {
        /// <summary>
        /// 特定业务（重庆）--投标报价
        /// </summary>
        public static void WriteTbbj_CQ(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph main = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            //标题居中
            main.Alignment = 1;
            section.Add(main);

            //表头
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            // The project name is followed by its code in parentheses, for example "Name(001)", in
            // the same 9pt font as the label.
            Chunk chunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);

            // There is one entry per column, matching the six header cells below; the name
            // column's entry is twice each of the others.
            float[] width = { 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(width);
            //设置表头行数
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "编号", 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, headerFont);
            pdfCommon.AddToCell(table, "工程内容或费用名称", 1, 1, PdfCommon.CELL_ALIGN_LEFT, 5, headerFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, headerFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, headerFont);
            pdfCommon.AddToCell(table, "单价（元）", 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, headerFont);
            pdfCommon.AddToCell(table, "合价（元）", 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, headerFont);

            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            // This holds the sum shown in the closing row. It adds only the rows counted below, so
            // it can differ from a plain sum of every printed Hj.
            decimal hjZj = 0;
            //第一层级   
            int level = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.TotalPrice))
            {
                // Only the first `TotalPrice` item's level is used; later `TotalPrice` items on
                // other levels do not change the filter.
                level = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.TotalPrice).Level;
            }
            // Items of any other `DataType` add no row and no amount.
            foreach (var temp in gc.ListFbfx)
            {
                if (temp.DataType == EnumDataType.TotalPrice)
                {
                    pdfCommon.AddToCell(table, temp.DicData["Xh"], 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                    pdfCommon.AddToCell(table, temp.DicData["Mc"], 1, 1, PdfCommon.CELL_ALIGN_LEFT, 5, tableFont);
                    pdfCommon.AddToCell(table, temp.Dw, 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Sl.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Dj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Hj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);

                    // The children are printed right after their parent, and only their Hj goes
                    // into `hjZj`, not the parent's. For example, a parent with Hj 150 and
                    // children with 100 and 50 adds 150, not 300.
                    foreach (var temp1 in temp.Children)
                    {
                        pdfCommon.AddToCell(table, temp1.DicData["Xh"], 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                        pdfCommon.AddToCell(table, temp1.DicData["Mc"], 1, 1, PdfCommon.CELL_ALIGN_LEFT, 5, tableFont);
                        pdfCommon.AddToCell(table, temp1.Dw, 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp1.Sl.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp1.Dj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp1.Hj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                        hjZj += WriteCommon.ConvertToDecimal(temp1.Hj.ToString());
                    }
                }
                else
                {
                    if (temp.DataType == EnumDataType.FormatData)
                    {
                        // A `FormatData` row adds its own Hj. For example, after the parent above,
                        // a same-level row with Hj 20 brings `hjZj` to 170.
                        if (level == -1 || temp.Level == level)
                        {
                            pdfCommon.AddToCell(table, temp.DicData["Xh"], 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                            pdfCommon.AddToCell(table, temp.DicData["Mc"], 1, 1, PdfCommon.CELL_ALIGN_LEFT, 5, tableFont);
                            pdfCommon.AddToCell(table, temp.Dw, 1, 1, PdfCommon.CELL_ALIGN_CENTER, 5, tableFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Sl.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Dj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(temp.Hj.ToString()), 1, 1, PdfCommon.CELL_ALIGN_RIGHT, 5, tableFont);
                            hjZj += WriteCommon.ConvertToDecimal(temp.Hj.ToString());
                        }
                    }
                }
            }
            // The sum row is written only when the report settings ask for it, and it uses its own
            // font.
            if (report.ReportTableSum.IsPrint)
            {
                Font tableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);//设置字体颜色，编码，样式。
                //合计总价
                pdfCommon.AddToCell(table, "合计总价：(大写)  " + WriteCommon.MoneyChange(hjZj) + "  元 (￥:  " + hjZj + "  元)", 1, 7, PdfCommon.CELL_ALIGN_CENTER, 5, tableSumFont);
            }
            // The table joins the section only after all rows are added, including the optional
            // sum row.
            pdfCommon.AddInSection(table, section);
            //换页
            section.NewPage();
        }

    }

}
