/*
 * Builds four PDF report sections for one unit project (Dwgc) with iTextSharp: a 非标材料 table, a
 * 除税价材料 table, a 龙南 variant of the 非标材料 table, and a 龙南 分部分项 table. Each method runs the same
 * steps in the same order. It calls PdfCommon.NewPage, creates a Section under the given Chapter,
 * adds a centred title and the 工程名称 line, and builds a PdfPTable whose first row repeats as the
 * header. It then adds the body rows and, when ReportTableSum.IsPrint is set, a 合计 row. Last it
 * adds the table to the section and puts a page break after it. The material tables take rows from
 * gc.ListQtxmEx filtered by DataType, and the 分部分项 table walks gc.ListFbfx and each 分部汇总 item's
 * Children. PdfPTable fills cells row by row, so every row must supply as many column slots as its
 * widths array has entries, spans included, or the rows that follow shift.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// pdf报表输出辅助类
    /// </summary>
    internal class WriteReport_TD
    {
        #region 非标材料
        /// <summary>
        ///  输出非标材料
        /// </summary>
        /// <param name="gc">单位工程实体</param>
        /// <param name="chap">输出章节</param>
        /// <param name="report">报表实体</param>
        /// <param name="pdfCommon">pdf通用操作实体</param>
        public static void WriteFbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建段落
            Section cbchapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The title text and its font both come from report.ReportTitle, so the caller's
            // Report decides the heading; it is centred above the table.
            title.Alignment = Element.ALIGN_CENTER;
            cbchapter.Add(title);

            //标题
            Font HeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The header and content fonts are built once here and reused for every cell, so all
            // header cells share one style and all body cells share another.
            Font ContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            
            // The project line is a fixed label in 宋体 9pt black followed by a chunk "Mc(Bh)". For
            // example, Mc "综合楼" and Bh "A01" give "工程名称：综合楼(A01)". This style is fixed in code and
            // does not come from Report.
            Phrase phgc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            Chunk chgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            phgc.Add(chgc);
            cbchapter.Add(phgc);

            // Ten relative widths, one for each of the ten header cells below and in the same
            // order; 材料编码 gets 3 and the name column 4. The number of entries sets the column
            // count, so each body row and the total row must fill ten slots.
            float[] widths = { 1, 3, 4, 2, 2, 2, 2, 2, 2, 2};
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes the PdfPTable repeat its first row, the ten header cells, at
            // the top of every page the table runs onto.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "材料编码", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "单位", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "数量", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "单价(元)", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "合价(元)", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "交货方式", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "送达地点", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "备注", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);

            // dTotalFbrclHj sums each row's Hj and is printed only in the total row. dxh is a
            // running row number that starts at 1; any stored Xh value is not used.
            decimal dTotalFbrclHj = 0;//合计
            decimal dxh = 1;//序号
            // Only items of ListQtxmEx whose DataType is 非标材料 are printed, in list order. With no
            // such items the table has only its header, plus a total row of zero when the total
            // row is enabled.
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.非标材料))
            {
                // The post-increment prints the current number and then advances it, so the rows
                // read 1, 2, 3 and so on.
                pdfCommon.AddToCell(table, (dxh++).ToString(), Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                pdfCommon.AddToCell(table, item.DicData["Bh"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //编码
                // Name and specification share one cell, joined by a single space; an empty Gg
                // leaves a trailing space.
                pdfCommon.AddToCell(table, item.DicData["Mc"] + " " + item.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格

                pdfCommon.AddToCell(table, item.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单位
                // The total adds the Hj value through ConvertToDecimal without rounding, while the
                // 合价 cell below passes the raw Hj string straight to ConvertToJe.
                dTotalFbrclHj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                // Quantity and unit price go through MathRound with 6 places before ConvertToJe
                // formats them; 合价 is not rounded first.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Sl"]), 6).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //数量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Dj"]), 6).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //合价

                // 交货方式 and 送达地点 are printed as the stored strings, left aligned.
                pdfCommon.AddToCell(table, item.DicData["Jhfs"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //交货方式
                pdfCommon.AddToCell(table, item.DicData["Sddd"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //送达地点
                //备注
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //备注
            }


            // The total row is added only when ReportTableSum.IsPrint is set; otherwise the table
            // ends with the last item row.
            if (report.ReportTableSum.IsPrint)
            {
                Font TotalFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 合计 takes a span of 4 over 序号, 材料编码, 名称 and 单位. The six cells after it (数量 blank,
                // 单价 blank, 合价 total, then three blanks) complete the ten columns.
                pdfCommon.AddToCell(table, "合计", Element.ALIGN_CENTER, 4, 1, 5, TotalFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                // The sum is rounded to 2 places only here. For example, rows with Hj 120.5 and
                // 30.25 give 150.75 in the 合价 column.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dTotalFbrclHj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, TotalFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
            }

            // The table is added to the section only after all its rows are built, so the rows
            // above must be complete before this call.
            pdfCommon.AddInSection(table, cbchapter);
            // Section.NewPage puts a page break after the table, so whatever the caller writes
            // next starts on a new page.
            cbchapter.NewPage();
        }
        #endregion

        #region 除税价材料
        /// <summary>
        ///  输出除税价材料
        /// </summary>
        /// <param name="gc">单位工程实体</param>
        /// <param name="chap">输出章节</param>
        /// <param name="report">报表实体</param>
        /// <param name="pdfCommon">pdf通用操作实体</param>
        public static void WriteCbrcl(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建段落
            Section cbchapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The title is taken from report.ReportTitle and centred, in the same way as the other
            // three methods.
            title.Alignment = Element.ALIGN_CENTER;
            cbchapter.Add(title);

            //标题
            Font fontheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            
            Phrase phgc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            Chunk chgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            phgc.Add(chgc);
            cbchapter.Add(phgc);

            // Ten columns again, but 材料编码 is narrower here (2) than in WriteFbrcl (3), and the
            // name column keeps 4.
            float[] widths = { 1, 2, 4, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "材料编码", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "名称、规格、型号", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "单位", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "数量", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "风险系数(%)", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            // The "\n" inside the header text splits the heading over two lines in its cell; 投标单价
            // below does the same.
            pdfCommon.AddToCell(table, "基准单价\n(元)", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "投标单价\n(元)", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            // This column has a header, but the body rows always leave it empty.
            pdfCommon.AddToCell(table, "发承包人确认单价(元)", Element.ALIGN_CENTER, 1, 1, 5, fontheader);
            pdfCommon.AddToCell(table, "备注", Element.ALIGN_CENTER, 1, 1, 5, fontheader);

            QingBiaoData qbcbrcl = null;
            //取得列表集合
            List<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.除税价材料).ToList<QingBiaoData>();
            // The filtered items are copied to a List so the loop can index them; ListQtxmEx order
            // is kept. An empty list gives a header-only table.
            for (int i = 0; i < list.Count; i++)
            {
                // Unlike the 非标材料 tables, 序号 here is the stored Xh value, not a running counter,
                // so the numbering follows the data.
                qbcbrcl = list[i];
                //打印行
                pdfCommon.AddToCell(table, qbcbrcl.DicData["Xh"], Element.ALIGN_CENTER, 1, 1, 5, fontContent);    //序号
                pdfCommon.AddToCell(table, qbcbrcl.DicData["Bh"], Element.ALIGN_CENTER, 1, 1, 5, fontContent);    //编码
                pdfCommon.AddToCell(table, qbcbrcl.DicData["Mc"] + " " + qbcbrcl.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, 5, fontContent);    //名称规格
                pdfCommon.AddToCell(table, qbcbrcl.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, fontContent);    //单位
                // Only quantity goes through MathRound (6 places). Fxxs, JzDj and TbDj go to
                // ConvertToJe as stored, with no rounding.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qbcbrcl.DicData["Sl"]), 6).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fontContent);    //数量

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbcbrcl.DicData["Fxxs"]), 1, 1, Element.ALIGN_RIGHT, 5, fontContent);    //风险系数
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbcbrcl.DicData["JzDj"]), 1, 1, Element.ALIGN_RIGHT, 5, fontContent);    //基准单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qbcbrcl.DicData["TbDj"]), 1, 1, Element.ALIGN_RIGHT, 5, fontContent);    //投标单价
                // The 发承包人确认单价 cell is always written blank.
                pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, fontContent);   //发承包人确认单价 
                //备注
                pdfCommon.AddToCell(table, qbcbrcl.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, fontContent);    //备注
            }


            // This table sums nothing. When the total row is enabled, 合计 takes a span of 4 and six
            // blank cells fill the remaining columns to make ten.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontTotal = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", Element.ALIGN_CENTER, 4, 1, 5, fontTotal);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, fontContent);
            }
            // As in WriteFbrcl, the finished table goes into the section and a page break follows
            // it.
            pdfCommon.AddInSection(table, cbchapter);
            cbchapter.NewPage();
        }
        #endregion

        #region 非标材料（龙南）
        /// <summary>
        ///  输出非标材料
        /// </summary>
        /// <param name="gc">单位工程实体</param>
        /// <param name="chap">输出章节</param>
        /// <param name="report">报表实体</param>
        /// <param name="pdfCommon">pdf通用操作实体</param>
        public static void WriteFbrcl_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建段落
            Section cbchapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // The same title handling as the other methods, taken from report.ReportTitle.
            title.Alignment = Element.ALIGN_CENTER;
            cbchapter.Add(title);

            //标题
            Font HeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            
            Phrase phgc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            Chunk chgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            phgc.Add(chgc);
            cbchapter.Add(phgc);

            // Eight columns. Compared with WriteFbrcl, the 材料编码 and 合价 columns are absent, so each
            // body row adds eight cells.
            float[] widths = { 1, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "单位", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "数量", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "单价(元)", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "交货方式", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "送达地点", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "备注", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);

            decimal dTotalFbrclHj = 0;//合计
            decimal dxh = 1;//序号
            foreach (QingBiaoData item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.非标材料))
            {
                // The running row number starts at 1 and takes the place of any stored Xh, as in
                // WriteFbrcl.
                pdfCommon.AddToCell(table, (dxh++).ToString(), Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                // No 编码 cell is written, because this layout has no code column.
                pdfCommon.AddToCell(table, item.DicData["Mc"] + " " + item.DicData["Gg"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格

                pdfCommon.AddToCell(table, item.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单位
                dTotalFbrclHj += WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Sl"]), 6).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //数量
                // Quantity and unit price are rounded to 6 places through MathRound, the same as
                // in WriteFbrcl.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Dj"]), 6).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //单价

                // The 交货方式 and 送达地点 headers are kept, but these cells are always blank here,
                // whereas WriteFbrcl prints Jhfs and Sddd.
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //交货方式
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //送达地点
                //备注
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //备注
            }


            if (report.ReportTableSum.IsPrint)
            {
                Font TotalFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 合计 takes a span of 4 over 序号, 名称, 单位 and 数量, and four blank cells complete the
                // eight columns; no amount is printed.
                pdfCommon.AddToCell(table, "合计", Element.ALIGN_CENTER, 4, 1, 5, TotalFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);
            }

            // The table is attached to the section, then a page break ends it.
            pdfCommon.AddInSection(table, cbchapter);
            cbchapter.NewPage();
        }

        /// <summary>
        /// Prints gc.ListFbfx as a nine-column table with a nested money header. Each 分部汇总 becomes
        /// a heading row, then its Children, then a 分部小计 row. Top-level 分部分项 items are printed only
        /// at the chosen level. The 合价 and 人工费＋机械费 totals run across all printed rows and appear in
        /// an optional 合计 row.
        /// </summary>
        public static void WriteFbfx_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //新增一页
            pdfCommon.NewPage(1);
            //创建段落
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            //标题
            Font HeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
           

            Phrase phgc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            Chunk chgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, FontStyle.Normal, Color.BLACK));
            phgc.Add(chgc);
            section.Add(phgc);

            // Nine widths: six plain columns, then three money columns that sit under the nested
            // header built below.
            float[] allWidths = {1,3,3,4,1,2,2,2,2};
            PdfPTable table = pdfCommon.CreatePDFTable(allWidths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "项目编码", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "项目名称", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "项目特征描述", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "计量\n单位", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(table, "工程量", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
           
            // The nested header has three columns. "金  额(元)" spans all three. 综合单价 and 合价 pass 2
            // as their first span argument so they fill two rows, while 其中 and then 人工费＋机械费 stack
            // in the third column.
            float[] withSubTitles = {2,2, 2 };
            PdfPTable tblSubTitle = pdfCommon.CreatePDFTable(withSubTitles);
            pdfCommon.AddToCell(tblSubTitle, "金  额(元)", Element.ALIGN_CENTER, 3, 1, 5, HeaderFont);
            pdfCommon.AddToCell(tblSubTitle, "综合单价", 2, 1, Element.ALIGN_CENTER, 5, HeaderFont);
            pdfCommon.AddToCell(tblSubTitle, "合价", 2, 1, Element.ALIGN_CENTER, 5, HeaderFont);
            pdfCommon.AddToCell(tblSubTitle, "其中", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);
            pdfCommon.AddToCell(tblSubTitle, "人工费＋机械费", Element.ALIGN_CENTER, 1, 1, 5, HeaderFont);

            // The nested table goes in as one cell with a span of 3, so 6 + 3 = 9 slots. The whole
            // header stays one row, which HeaderRows = 1 repeats on each page.
            pdfCommon.AddToCell(table, tblSubTitle, 1, 3);
            
            
            // The content font is used only for body cells; the total row builds its own font from
            // ReportTableSum.
            Font ContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
           
            // dCurFbfxHj is the subtotal of the current group and is reset at each 分部汇总.
            // dTotalFbfxHj and dTotalFbfxRg run over the whole table. The db* values are per-row
            // scratch values that each row overwrites.
            decimal dCurFbfxHj = 0;//当前分部分项合价
            decimal dTotalFbfxHj = 0;//总的分部分项合计
            decimal dTotalFbfxRg = 0;//总的分部分项的人工费
            decimal dbHj = 0;//单行合价
            decimal dbSl = 0;//单行数量
            decimal dbDj = 0;//单行单价
            decimal dbRgf = 0;//单行人工费
            decimal dbJxf = 0;//单行机械费
            decimal dbRgAndJx = 0;//合并人工费和机械费 
            // -1 means no 分部汇总 exists, in which case every top-level 分部分项 item is printed.
            int iFbfxLv = -1;//选择的分部分项级次
            //同一分部分项可能交叉
            //1.先找到分部级次,如果找不到，则默认全部输出
            if (gc.ListFbfx.Any(o=>o.DataType == EnumDataType.分部汇总))
            {
                // The Any check above makes FirstOrDefault non-null here. Only the first 分部汇总 sets
                // the level, so groups at other levels do not change the filter.
                iFbfxLv = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.分部汇总).Level;
            }


            // Walks the top-level items in order. Items whose DataType is neither 分部汇总 nor 分部分项
            // are skipped and add nothing to the totals.
            foreach (QingBiaoData item in gc.ListFbfx)
           { 
               // The group heading row has blank 序号 and 编码, the name spanning 项目名称 and 项目特征描述, and
               // five blank cells, nine slots in all.
               if (item.DataType== EnumDataType.分部汇总)
               {
                   //1.分部名称
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //编码
                   pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 2, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单位
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);      //数量
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);       //单价
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //合价
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //人工
                   // Reset here so the 分部小计 below covers only this group's children.
                   dCurFbfxHj = 0;
                   //循环其下面的所有节点
                   foreach (QingBiaoData FbfxChild in item.Children)
                   { 
                       //序号
                       pdfCommon.AddToCell(table, FbfxChild.DicData["Xh"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                       //编码
                       pdfCommon.AddToCell(table, FbfxChild.DicData["Bh"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //编码
                       //分项名称
                       pdfCommon.AddToCell(table, FbfxChild.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格
                       // Child rows fill all nine columns one cell each, starting with the stored
                       // Xh and Bh. 项目特征 is printed as stored and left aligned.
                       pdfCommon.AddToCell(table, FbfxChild.DicData["Xmtz"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //项目特征
                       //单位
                       pdfCommon.AddToCell(table, FbfxChild.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);
                       // Quantity is rounded to 6 places and kept in dbSl, because it is used
                       // again below for the 人工费＋机械费 amount.
                       dbSl = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(FbfxChild.DicData["Sl"]), 6);
                       pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbSl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);//数量
                       
                       // Unit price is rounded to 4 places for display only; 合价 is read from Hj
                       // and is not computed as dbSl times dbDj.
                       dbDj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(FbfxChild.DicData["Dj"]), 4);//单价
		               pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbDj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //单价
                        // Hj is rounded to 4 places before it is added to both the group subtotal
                        // and the grand total, so both totals are sums of rounded values.
                        dbHj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(FbfxChild.DicData["Hj"]), 4);
                       dCurFbfxHj += dbHj;
                       dTotalFbfxHj += dbHj;
		               pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbHj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);  //合价
		          
                        //分部分项的人工费机械费和
                       dbRgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(FbfxChild.DicData["Rgf"]), 4);
                       dbJxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(FbfxChild.DicData["Jxf"]), 4);
                       // Per-unit labour plus machine cost times the rounded quantity. For
                       // example, Rgf 12.5, Jxf 3.25 and Sl 2 give (12.5 + 3.25) × 2 = 31.5. The
                       // product goes into the total unrounded, and the cell shows it rounded to 2
                       // places.
                       dbRgAndJx = (dbRgf + dbJxf) * dbSl;
                       dTotalFbfxRg += dbRgAndJx;
		               pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbRgAndJx,2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);//分布分项人工费+机械费
                   }
                   //分部小计
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //编码
                   // In the subtotal row only the 合价 column carries a value; the other eight cells
                   // are blank.
                   pdfCommon.AddToCell(table, "分部小计", 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //项目特征
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单位
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //数量
                   pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单价
		           // The group subtotal is formatted without MathRound, unlike the grand total,
		           // which is rounded to 2 places.
		           pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dCurFbfxHj.ToString()) , 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //合价
		           pdfCommon.AddToCell(table, "", Element.ALIGN_CENTER, 1, 1, 5, ContentFont);     //人工费＋机械费
               }
               else if (item.DataType == EnumDataType.分部分项)
               {

                   //2. 合并分部分项
                   if ((iFbfxLv == -1) || (item.Level == iFbfxLv))
                   {
                       pdfCommon.AddToCell(table, item.DicData["Xh"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //序号
                       pdfCommon.AddToCell(table, item.DicData["Bh"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //编码
                       pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //名称规格
                       pdfCommon.AddToCell(table, item.DicData["Xmtz"], 1, 1, Element.ALIGN_LEFT, 5, ContentFont);    //项目特征
                       pdfCommon.AddToCell(table, item.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, ContentFont);    //单位
                       dbSl = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Sl"]), 6);
                       pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbSl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //数量
                       
                       dbDj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Dj"]), 4);
                       pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbDj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //单价
                        dbHj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                       // Standalone items add to the grand total only; they are not counted in any
                       // 分部小计.
                       dTotalFbfxHj += dbHj;
                       pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dbHj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //合价

                       dbRgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Rgf"]), 4);
                       dbJxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Jxf"]), 4);
                       // The same labour plus machine formula as for child rows: unit costs
                       // rounded to 4 places, multiplied by the quantity rounded to 6 places.
                       dbRgAndJx = (dbRgf + dbJxf) * dbSl;
                       dTotalFbfxRg += dbRgAndJx;
                       pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dbRgAndJx,2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, ContentFont);    //人工费和机械费和
                       
                   }
               }
           }

           // When enabled, 合计 spans seven columns (序号 to 综合单价), followed by the 合价 total and the
           // 人工费＋机械费 total, nine slots in all.
           if (report.ReportTableSum.IsPrint)
           {
               Font TotalFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
               pdfCommon.AddToCell(table, "合计", Element.ALIGN_CENTER, 7, 1, 5, TotalFont);
               // Both grand totals are rounded to 2 places only here, after the per-row values
               // have been summed.
               pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dTotalFbfxHj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, TotalFont);
               pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dTotalFbfxRg, 2).ToString()), Element.ALIGN_CENTER, 1, 1, 5, TotalFont);
               
               
           }
           // The table is added to the section and a page break follows it, the same ending as the
           // other methods.
           pdfCommon.AddInSection(table, section);
           section.NewPage();
          
        }
        #endregion
    }
}
