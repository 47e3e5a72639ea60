/*
 * Builds three PDF report pages with iTextSharp from a project's other-item list: a day-work sheet
 * and two layouts of a general-contractor service fee sheet. Each method starts a new page and
 * section, writes a centered title and the project name with its code, and fills a table whose
 * first row is the header. It appends a sum row only when report.ReportTableSum.IsPrint is set,
 * then places the table in the section and ends the page. Rows come from gc.ListQtxmEx filtered by
 * data type, and fonts come from the Report's header, content and sum settings through pdfCommon.
 */
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 计日工
        /// <summary>
        /// Writes the day-work table: one category row per Jrg item of type 1 to 3 followed by its
        /// child rows and a subtotal, a single row for type 4, and an optional grand total of all
        /// subtotals and type 4 amounts.
        /// </summary>
        public static void WriteJrg_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            // Unlike the two service fee sheets, this title uses a fixed 18-point bold font rather
            // than the font settings in report.ReportTitle.
            p.Alignment = Element.ALIGN_CENTER;
            section.Add(p);

            //构造phrase
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The project name is followed by its code in parentheses, so a name A with code 01
            // prints as A(01).
            Chunk ch = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ch);
            section.Add(ph);

            //表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f }; //设置每列宽度比例
            Font ft_01 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ft_02 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths); //创建PDF表格
            // Only the first row repeats as a header on each page the table spans, so the whole
            // header, including the split total column, has to fit in one row; this is why the two
            // total sub-headings sit in a nested table instead of a second row.
            table.HeaderRows = 1;

            // In these calls the argument after the spans is 0, 1 or 2, the values of iTextSharp's
            // left, center and right alignment constants: names are left, headings and blanks
            // centered, numbers right.
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "实际数量", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "综合单价", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            // Reassigning the variable points it at a new array for the two-column inner table and
            // leaves the outer table's array unchanged.
            widths = new float[] { 2f, 2f }; //设置每列宽度比例
            PdfPTable inner_table = pdfCommon.CreatePDFTable(widths); //创建PDF内部表格
            // The top cell spans both inner columns, leaving 暂定 and 实际 side by side beneath it.
            pdfCommon.AddToCell(inner_table, "合价（元）", 1, 2, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(inner_table, "暂定", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(inner_table, "实际", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            // The nested table fills the last two of the eight outer columns, so the header row
            // covers 6 + 2 columns.
            pdfCommon.AddToCell(table, inner_table, 1, 2);

            // Grand total: each type 1 to 3 category adds the summed Hj of its children and each
            // type 4 item adds its own Hj; the sum stays unrounded and is rounded only when
            // printed.
            decimal by = 0;
            // Items are taken in list order; an item whose Lb is not 1, 2, 3 or 4 prints no row
            // and adds nothing to by.
            foreach (QingBiaoData qbd_01 in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))   //类别遍历
            {
                // The three subtotals restart at zero for every item, and only the one matching
                // the item's Lb is used.
                decimal rgxj = 0; //人工小计
                decimal clxj = 0; //材料小计
                decimal jxxj = 0; //机械小计
                // Lb is compared as text, so the value in DicData must render as exactly "1"
                // through "4" to be picked up.
                if (qbd_01.DicData["Lb"].ToString() == "1") //取得人工费类别
                {
                    //类别行
                    pdfCommon.AddToCell(table, qbd_01.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, qbd_01.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    // The category's own Hj is shown in the provisional total column but is never
                    // added to by; the subtotal row below uses the sum of the children instead, so
                    // the two figures can differ.
                    pdfCommon.AddToCell(table, qbd_01.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);

                    // With no children only the category row and a subtotal of 0 are printed.
                    foreach (QingBiaoData qbd_02 in qbd_01.Children)      //子行遍历
                    {
                        pdfCommon.AddToCell(table, qbd_02.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                        pdfCommon.AddToCell(table, qbd_02.Dw, 1, 1, 1, Element.ALIGN_MIDDLE, ft_02, "");
                        // The quantity fills the provisional column, and the actual quantity
                        // column stays blank.
                        pdfCommon.AddToCell(table, qbd_02.Sl.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        // Children with Hj 120.5 and 80.25 give rgxj 200.75.
                        rgxj += qbd_02.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        // Unit price and amount are printed with plain ToString, without the
                        // rounding used for subtotals.
                        pdfCommon.AddToCell(table, qbd_02.Dj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    }

                    // The label spans six columns, so with the subtotal and the blank actual cell
                    // the row fills all eight.
                    pdfCommon.AddToCell(table, "人工小计", 1, 6, 1, Element.ALIGN_MIDDLE, ft_02);
                    by += rgxj;
                    // Rounded to two places for display only; by above received the unrounded
                    // value.
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(rgxj, 2).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                }
                else if (qbd_01.DicData["Lb"].ToString() == "2") //取得材料费类别
                {
                    //类别行
                    pdfCommon.AddToCell(table, qbd_01.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    // Same layout as the labor branch; only the subtotal variable and its label
                    // differ.
                    pdfCommon.AddToCell(table, qbd_01.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, qbd_01.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);

                    foreach (QingBiaoData qbd_02 in qbd_01.Children)      //子行遍历
                    {
                        pdfCommon.AddToCell(table, qbd_02.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                        pdfCommon.AddToCell(table, qbd_02.Dw, 1, 1, 1, Element.ALIGN_MIDDLE, ft_02, "");
                        pdfCommon.AddToCell(table, qbd_02.Sl.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        // Material subtotal built the same way as rgxj, from each child's Hj.
                        clxj += qbd_02.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Dj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    }

                    pdfCommon.AddToCell(table, "材料小计", 1, 6, 1, Element.ALIGN_MIDDLE, ft_02);
                    by += clxj;
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(clxj, 2).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                }
                else if (qbd_01.DicData["Lb"].ToString() == "3") //取得机械费类别
                {
                    //类别行
                    pdfCommon.AddToCell(table, qbd_01.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    // Same layout again, accumulating into the machinery subtotal.
                    pdfCommon.AddToCell(table, qbd_01.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, qbd_01.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);

                    foreach (QingBiaoData qbd_02 in qbd_01.Children)      //子行遍历
                    {
                        pdfCommon.AddToCell(table, qbd_02.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Mc, 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                        pdfCommon.AddToCell(table, qbd_02.Dw, 1, 1, 1, Element.ALIGN_MIDDLE, ft_02, "");
                        pdfCommon.AddToCell(table, qbd_02.Sl.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        // Machinery subtotal built from each child's Hj.
                        jxxj += qbd_02.Hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Dj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, qbd_02.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                    }

                    pdfCommon.AddToCell(table, "机械小计", 1, 6, 1, Element.ALIGN_MIDDLE, ft_02);
                    by += jxxj;
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(jxxj, 2).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                }
                else if (qbd_01.DicData["Lb"].ToString() == "4")
                {
                    // Type 4 is one row with no children: number and name joined by 、 across six
                    // columns, with the name read from DicData["Mc"] rather than the Mc property.
                    pdfCommon.AddToCell(table, qbd_01.DicData["Xh"] + "、" + qbd_01.DicData["Mc"], 1, 6, 0, Element.ALIGN_MIDDLE, ft_02, "");
                    by += qbd_01.Hj;
                    // Here the item's own Hj is both shown and, unlike a category row, added to
                    // by.
                    pdfCommon.AddToCell(table, qbd_01.Hj.ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                }
            }

            // The total row is optional; by is computed either way.
            if (report.ReportTableSum.IsPrint)
            {
                //总计
                Font ft_sum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "总计", 1, 6, 1, Element.ALIGN_MIDDLE, ft_sum);
                // Subtotals 200.75 and 50 plus a type 4 amount of 30 print as 280.75.
                pdfCommon.AddToCell(table, WriteCommon.MathRound(by, 2).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
            }
            // The table is placed in the section only after every row has been added.
            pdfCommon.AddInSection(table, section); //在节中添加表格
            section.NewPage(); //另起一页
        }
        #endregion

        #region 总承包服务费
        /// <summary>
        /// Writes the service fee table with one row per Zcbfwf item, money columns formatted
        /// through ConvertToJe, the rate through ConvertToFl, and an optional total of the Hj
        /// values.
        /// </summary>
        public static void WriteZcbfwf(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // This title takes its font, size, style and color from report.ReportTitle.
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            section.Add(p);

            Font ft_01 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ft_02 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //构造phrase
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ch);
            section.Add(ph);

            //表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f }; //设置每列宽度比例
            PdfPTable table = pdfCommon.CreatePDFTable(widths); //创建PDF表格
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "项目价值(元)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);

            decimal hj = 0;
            // Each Zcbfwf item gives exactly one row; children are not read.
            foreach (QingBiaoData d in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf))
            {
                // The total is built from each row's Hj converted to decimal, independently of how
                // the same value is formatted for display below.
                hj += WriteCommon.ConvertToDecimal(d.DicData["Hj"]);
                pdfCommon.AddToCell(table, d.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                pdfCommon.AddToCell(table, d.DicData["Mc"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                // Dj fills the project value column.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.DicData["Dj"]), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                pdfCommon.AddToCell(table, d.DicData["Fwnr"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                pdfCommon.AddToCell(table, d.DicData["Jsjc"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(d.DicData["Fl"]), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.DicData["Hj"]), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
            }

            if (report.ReportTableSum.IsPrint)
            {
                //合计
                Font ft_sum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The sum row keeps the seven-cell shape, with the label in the name column and
                // the amount in the last column.
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                // The total is rounded to two places and then passed through ConvertToJe, so it
                // uses the same money format as the row amounts.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, Element.ALIGN_MIDDLE, ft_sum);
            }

            pdfCommon.AddInSection(table, section); //在节中添加表格
            section.NewPage(); //另起一页
        }

        /// <summary>
        /// Same table as WriteZcbfwf, except that Dj and Hj are printed as stored, the rate is
        /// rounded to four places, and the total is printed without ConvertToJe formatting.
        /// </summary>
        public static void WriteZcbfwf_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            section.Add(p);

            Font ft_01 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ft_02 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //构造phrase
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ch);
            section.Add(ph);

            //表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f }; //设置每列宽度比例
            PdfPTable table = pdfCommon.CreatePDFTable(widths); //创建PDF表格
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "项目价值(元)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "服务内容", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, Element.ALIGN_MIDDLE, ft_01);

            decimal hj = 0;
            foreach (QingBiaoData d in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf))
            {
                hj += WriteCommon.ConvertToDecimal(d.DicData["Hj"]);
                pdfCommon.AddToCell(table, d.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, ft_02);
                pdfCommon.AddToCell(table, d.DicData["Mc"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                // The stored value is printed without conversion.
                pdfCommon.AddToCell(table, d.DicData["Dj"], 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                pdfCommon.AddToCell(table, d.DicData["Fwnr"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                pdfCommon.AddToCell(table, d.DicData["Jsjc"], 1, 1, 0, Element.ALIGN_MIDDLE, ft_02, "");
                // The rate is converted to decimal and rounded to four places, so a stored
                // 0.123456 prints as 0.1235.
                pdfCommon.AddToCell(table, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(d.DicData["Fl"]), 4).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
                // The amount is shown as stored, while hj above sums its converted value.
                pdfCommon.AddToCell(table, d.DicData["Hj"], 1, 1, 2, Element.ALIGN_MIDDLE, ft_02);
            }

            if (report.ReportTableSum.IsPrint)
            {
                //合计
                Font ft_sum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                    report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 1, Element.ALIGN_MIDDLE, ft_sum);
                // The total is rounded to two places and printed with plain ToString.
                pdfCommon.AddToCell(table, WriteCommon.MathRound(hj, 2).ToString(), 1, 1, 2, Element.ALIGN_MIDDLE, ft_sum);
            }

            pdfCommon.AddInSection(table, section); //在节中添加表格
            // Ends the page so the next report starts on a fresh one.
            section.NewPage(); //另起一页
        }
        #endregion
    }
}
