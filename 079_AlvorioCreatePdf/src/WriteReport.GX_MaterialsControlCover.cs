/*
 * Renders four project report pages into a PDF with iTextSharp, reading row values from each
 * item's DicData string dictionary. Three methods share one sequence: start a page with
 * pdfCommon.NewPage(1), create a level-1 Section under the given Chapter, add a centered title and
 * a "工程名称：" line, fill a PdfPTable whose first row is the header, optionally append a totals row
 * when report.ReportTableSum.IsPrint is set, attach the table with AddInSection and end with
 * section1.NewPage(). WriteFm_BD_GX instead adds a Chapter and draws a cover at fixed coordinates
 * on the writer's DirectContent. On that cover, long names are cut into fixed-length chunks, and a
 * running offset pushes the later lines down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 工程量清单表组价-造价BIM模式
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        public static void WriteCbrclZs_GX_ZB(Dwgc gc, Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            // Holds the current row inside the loop below; it is reassigned on each pass.
            QingBiaoData qbdata = null;
            // Only ChengBaoRenZsCl items from ListQtxmEx feed this table. ToList materializes them
            // so that Count and the indexer below work on a fixed list.
            List<QingBiaoData> listqzb = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).ToList();
            pdfCommon.NewPage(1); //插入新的页面
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER; //居中
            section1.Add(p);
            //设置标题字体
            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //设置内容字体
            Font fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // 定义表格表头
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase1.Add(chunk1);
            section1.Add(phrase1);
            // The table has six relative column widths, so each data row must add exactly six
            // single-column cells, or later cells shift into the wrong columns.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable datatable = pdfCommon.CreatePDFTable(widths);
            // One header row makes iText repeat the six column titles at the top of every page the
            // table spans.
            datatable.HeaderRows = 1;
            //设置表头
            #region 表头设置
            pdfCommon.AddToCell(datatable, "序号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "名称、规格、型号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "变值权重B", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "基本价格指数F0", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "现行价格指数Ft", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "备注", 1, 1, 1, 5, fonthead);
            #endregion

            //如果是空时插入空行
            if (listqzb.Count == 0)
            {
                // With no source items, the table still gets the fixed 定值权重A row and a 合计 row with
                // weight "1". This total row is written whether or not ReportTableSum.IsPrint is
                // set.
                pdfCommon.AddToCell(datatable, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "定值权重A", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);

                // This is the second fixed row, the total, which is also six cells.
                pdfCommon.AddToCell(datatable, "", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "合计", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "1", 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                // The table must be added before section1.NewPage, and the early return skips the
                // normal path.
                pdfCommon.AddInSection(datatable, section1);

                section1.NewPage();//section最后的内容添加完成后，一定要添加此方法
                return;
            }
            // Accumulates the sum of the QzB column over every listed item.
            decimal bzqzB;
            bzqzB = 0;

            // Rows are written in list order. Xh is printed as stored, so the numbering comes from
            // the data and not from a counter.
            for (int i = 0; i < listqzb.Count(); i++)
            {
                // Each row reads the keys Xh, Mc, Gg, QzB, F0, Ft and Bz from DicData.
                qbdata = listqzb[i];
                //序号
                pdfCommon.AddToCell(datatable, qbdata.DicData["Xh"], 1, 1, 1, 5, fontcontent);
                //名称
                pdfCommon.AddToCell(datatable, qbdata.DicData["Mc"]
                    + " " + qbdata.DicData["Gg"], 1, 1, 0, 5, fontcontent, "");
                //变值权重B
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(qbdata.DicData["QzB"]), 1, 1, 2, 5, fontcontent);
                //基本价格指数F0
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(qbdata.DicData["F0"]), 1, 1, 2, 5, fontcontent);
                //现行价格指数Ft
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(qbdata.DicData["Ft"]), 1, 1, 2, 5, fontcontent);
                //备注
                pdfCommon.AddToCell(datatable, qbdata.DicData["Bz"], 1, 1, 0, 5, fontcontent, "");

                // A blank QzB counts as 0 so that Convert.ToDecimal gets a parseable string. For
                // example, the values "0.35", "" and "0.15" add up to 0.50.
                bzqzB += Convert.ToDecimal(qbdata.DicData["QzB"] == "" ? "0" : qbdata.DicData["QzB"]);
            }
            //暂时为0定值权重A
            pdfCommon.AddToCell(datatable, "", 1, 1, 1, 5, fontcontent);
            // The fixed-weight row is always appended after the data rows, with its weight cell
            // left blank.
            pdfCommon.AddToCell(datatable, "定值权重A", 1, 1, 1, 5, fontcontent);
            pdfCommon.AddToCell(datatable, "", 1, 1, 2, 5, fontcontent);
            pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
            pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
            pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
            // In this path the total row appears only when the report enables sums. Its weight
            // cell is the literal "1", not a figure derived from bzqzB.
            if (report.ReportTableSum.IsPrint)
            {
                // The sum font is applied only to the 合计 label; the other total cells keep the
                // content font.
                Font fontnextsum1 = pdfCommon.SetFont(report.ReportTableSum.Font,
                report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "合计", 1, 1, 1, 5, fontnextsum1);
                pdfCommon.AddToCell(datatable, "1", 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "-", 1, 1, 1, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
            }
            pdfCommon.AddInSection(datatable, section1);
            
            section1.NewPage();
        }
        /// <summary>
        /// 发包人提供材料和工程设备表-GX
        /// </summary>
        /// <param name="gc">gc数据</param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbrcl_GX(Dwgc gc, Chapter chap,
           Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);//插入新的页面
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER; //居中
            section1.Add(p);
            //设置标题字体
            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //设置内容字体
            Font fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // 定义表格表头
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase1.Add(chunk1);
            section1.Add(phrase1);
            // Eight relative widths give eight columns, matching the eight header cells and the
            // eight cells each material row adds.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable datatable = pdfCommon.CreatePDFTable(widths);
            datatable.HeaderRows = 1;
            //设置表头
            #region 表头设置
            pdfCommon.AddToCell(datatable, "序号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "单位", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "数量", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "单价(元)", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "交货方式", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "送达地点", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "备注", 1, 1, 1, 5, fonthead);
            #endregion
            // The sequence number is a local counter starting at 1, so it is independent of any
            // number stored on the item.
            int bh = 1;
            // Rows come from ListQtxmEx items of type FaBaoRenCl, in source order. With none, only
            // the header and the optional total row appear.
            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl))
            {
                pdfCommon.AddToCell(datatable, (bh++).ToString(), 1, 1, 1, 5, fontcontent);
                // Name and specification are joined with no separator, unlike the weight table,
                // which inserts a space.
                pdfCommon.AddToCell(datatable, item.DicData["Mc"] + item.DicData["Gg"], 1, 1, 0, 5, fontcontent, "");
                pdfCommon.AddToCell(datatable, item.DicData["Dw"], 1, 1, 1, 5, fontcontent, "");
                // Quantity and unit price both pass through WriteCommon.ConvertToJe before
                // display.
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item.DicData["Sl"]), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, 2, 5, fontcontent);
                pdfCommon.AddToCell(datatable, item.DicData["Jhfs"], 1, 1, 0, 5, fontcontent, "");
                pdfCommon.AddToCell(datatable, item.DicData["Sddd"], 1, 1, 0, 5, fontcontent, "");
                pdfCommon.AddToCell(datatable, item.DicData["Bz"], 1, 1, 0, 5, fontcontent, "");
            }

            if (report.ReportTableSum.IsPrint)
            {
                Font fontnextsum1 = pdfCommon.SetFont(report.ReportTableSum.Font,
                report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The 合计 label spans four columns, and the four blank cells below fill out the
                // eight-column row. No amounts are summed for this table.
                pdfCommon.AddToCell(datatable, "合计", 1, 4, 1, 5, fontnextsum1);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
            }
            pdfCommon.AddInSection(datatable, section1);

            section1.NewPage();
        }

        /// <summary>
        /// 申请清单报审表-GX
        /// </summary>
        /// <param name="gc">gc数据</param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteSqqd_GX(Dwgc gc, Chapter chap,
            Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);//插入新的页面
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER; //居中
            section1.Add(p);
            //设置标题字体
            Font fonthead = pdfCommon.SetFont(report.ReportTableHeader.Font,
                report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //设置内容字体
            Font fontcontent = pdfCommon.SetFont(report.ReportTableContent.Font,
                report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // 定义表格表头
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase1.Add(chunk1);
            section1.Add(phrase1);
            // There are seven relative widths, but only five header cells go in directly. The last
            // two columns, 单价 and 合价, are covered by the nested amount table added below.
            float[] widths = new float[] { 1f, 3f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable datatable = pdfCommon.CreatePDFTable(widths);
            datatable.HeaderRows = 1;
            //设置表头
            #region 表头设置
            pdfCommon.AddToCell(datatable, "序号", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "项目编码", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "项目名称及项目特征描述", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "计量单位", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(datatable, "工程量", 1, 1, 1, 5, fonthead);
            // The widths variable is reused for a two-column nested table that forms the split
            // amount header.
            widths = new float[] { 2f, 2f };
            PdfPTable jetable= pdfCommon.CreatePDFTable(widths);
            // This caption spans both nested columns, with the 单价 and 合价 labels placed beneath it.
            pdfCommon.AddToCell(jetable, "金  额(元)", 1, 2, 1, 5, fonthead);
            pdfCommon.AddToCell(jetable, "单  价", 1, 1, 1, 5, fonthead);
            pdfCommon.AddToCell(jetable, "合  价", 1, 1, 1, 5, fonthead);
            //合并列
            pdfCommon.AddToCell(datatable, jetable, 1, 2);
            #endregion
            // bh runs across all groups, so numbering continues from one 分部 heading to the next
            // instead of restarting.
            int bh = 1;
            // hzhj is the grand total of every printed item's Hj value, shown in the totals row.
            decimal hzhj;
            hzhj = 0;

            //如果存在分部明细数据，则取分部明细数据的分部项目
            int m_Level = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))//分部分项
            {
                m_Level = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            // The loop walks only ListFbfx itself. QingDan items nested under a FenBu are reached
            // through that FenBu's Children.
            foreach (var item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    // A FenBu is printed only when its isSqxm value is exactly the string "true"
                    // and it has children. It then produces a heading row carrying only its name,
                    // followed by its direct QingDan children.
                    if (item.DicData["isSqxm"] == "true" && item.Children.Count != 0)
                    {
                        //分部
                        pdfCommon.SetFont("宋体", 9, Font.BOLD, Color.BLACK);
                        //序号
                        pdfCommon.AddToCell(datatable, "", 1, 1, 1, 5, fontcontent);
                        //项目编号
                        pdfCommon.AddToCell(datatable, "", 1, 1, 1, 5, fontcontent);
                        //项目名称
                        pdfCommon.AddToCell(datatable, item.DicData["Mc"], 1, 1, 0, 5, fontcontent, "");
                        //单位
                        pdfCommon.AddToCell(datatable, "", 1, 1, 2, 5, fontcontent);
                        //工程量
                        pdfCommon.AddToCell(datatable, "", 1, 1, 2, 5, fontcontent);
                        //单价
                        pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                        //合计
                        pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                        // Only the immediate children of type QingDan are listed. Children of any
                        // other type, and anything nested deeper, are not visited.
                        var templist = item.Children.Where(o => o.DataType == EnumDataType.QingDan).ToList();
                        foreach (var item1 in templist)
                        {
                            pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                            //序号
                            pdfCommon.AddToCell(datatable, (bh++).ToString(), 1, 1, 1, 5, fontcontent);
                            //项目编号
                            pdfCommon.AddToCell(datatable, item1.DicData["Bh"], 1, 1, 1, 5, fontcontent);
                            //项目名称
                            pdfCommon.AddToCell(datatable, item1.DicData["Mc"] + "\n" + item1.DicData["Xmtz"], 1, 1, 0, 5, fontcontent, "");
                            //单位
                            pdfCommon.AddToCell(datatable, item1.DicData["Dw"], 1, 1, 1, 5, fontcontent, "");
                            //工程量
                            pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item1.DicData["Sl"]), 1, 1, 2, 5, fontcontent);
                            //单价
                            pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item1.DicData["Dj"]), 1, 1, 2, 5, fontcontent);
                            //合计
                            pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item1.DicData["Hj"]), 1, 1, 2, 5, fontcontent);
                            // Hj is parsed with Convert.ToDecimal, which uses the current culture,
                            // and added to the grand total.
                            hzhj += Convert.ToDecimal(item1.DicData["Hj"]);
                        }
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // When a FenBu exists, a top-level QingDan prints only if its Level equals
                    // m_Level. For example, with m_Level 1, a QingDan at level 2 is skipped. With
                    // no FenBu, every top-level QingDan prints, and items of other types are
                    // ignored.
                    if (m_Level != -1 && item.Level != m_Level)
                        continue;

                    // This row layout matches the child rows above: counter, code (Bh), name plus
                    // a newline and Xmtz, unit, quantity, unit price and total price.
                    pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                    //序号
                    pdfCommon.AddToCell(datatable, (bh++).ToString(), 1, 1, 1, 5, fontcontent);
                    //项目编号
                    pdfCommon.AddToCell(datatable, item.DicData["Bh"], 1, 1, 1, 5, fontcontent);
                    //项目名称
                    pdfCommon.AddToCell(datatable, item.DicData["Mc"] + "\n" + item.DicData["Xmtz"], 1, 1, 0, 5, fontcontent, "");
                    //单位
                    pdfCommon.AddToCell(datatable, item.DicData["Dw"], 1, 1, 1, 5, fontcontent, "");
                    //工程量
                    pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item.DicData["Sl"]), 1, 1, 2, 5, fontcontent);
                    //单价
                    pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item.DicData["Dj"]), 1, 1, 2, 5, fontcontent);
                    //合计
                    pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, fontcontent);
                    hzhj += Convert.ToDecimal(item.DicData["Hj"]);
                }
            }
            // The total row places 合计 in the name column and the accumulated hzhj, formatted by
            // ConvertToJe, in the last column. The other five cells are blank.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontnextsum1 = pdfCommon.SetFont(report.ReportTableSum.Font,
                report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                //序号
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                //项目编号
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                //项目名称
                pdfCommon.AddToCell(datatable, "合计", 1, 1, 1, 5, fontcontent);
                //单位
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                //工程量
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                //单价
                pdfCommon.AddToCell(datatable, "", 1, 1, 0, 5, fontcontent);
                //合计
                pdfCommon.AddToCell(datatable, WriteCommon.ConvertToJe(hzhj.ToString()), 1, 1, 2, 5, fontcontent);
            }
            pdfCommon.AddInSection(datatable, section1);

            section1.NewPage();
        }

        /// <summary>
        /// 封面-标底-GX
        /// </summary>
        /// <param name="xm">Xm数据</param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);//插入新的页面
            // The chapter is added to the document before drawing, so the cover page belongs to a
            // chapter while its text is placed by absolute coordinates.
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            // DirectContent draws outside the document's flow layout. Every ShowTextAligned call
            // must fall between BeginText and EndText.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 18f);
            //工程名称
            string text = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";
            // The name is cut into 25-character lines. lineCount is the length divided by 25,
            // rounded up. For example, 60 characters give three lines of 25, 25 and 10, and an
            // empty name gives zero lines.
            int lineLength = 25;
            int offset = 0;
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            // The underline is 50 underscores, twice lineLength.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                // Only the final chunk changes the underline, prefixing four spaces and appending
                // 工程. Earlier chunks are drawn over the plain underline.
                if (i == lineCount - 1)
                {
                    // For the last chunk, the length is the remainder, or a full 25 when the
                    // length divides evenly. For example, 50 characters give a last chunk of 25.
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = "    " + underline + "工程";
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    // Each chunk except the last adds 30 to offset, and every later element is
                    // lowered by that amount. For example, a 60-character name gives an offset of
                    // 60.
                    offset += 30;
                }
                // Chunk i sits at y = 762 - 30*i, and its underline is drawn 2 points lower. Both
                // are centered 18 points right of the page's midline.
                cb.ShowTextAligned(Element.ALIGN_CENTER, line, pdfCommon.document.PageSize.Width / 2 + 18f, 762 - i * 30, 0f);
                cb.ShowTextAligned(Element.ALIGN_CENTER, underline, pdfCommon.document.PageSize.Width / 2 + 18f, 760 - i * 30, 0f);
            }
            //标题
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title's y of 600 is measured from the page bottom. It moves down by the name's
            // offset.
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18f, 600 - offset, 0f);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            //招标人
            text = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // The 招标人 label and its blank line sit 450 points below the page top, shifted down by
            // offset.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50f, pdfCommon.document.PageSize.Height - 450f - offset, 0f);
            lineLength = 24;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, line, 160f, pdfCommon.document.PageSize.Height - 448f + (lineCount - 1) * 20 - i * 20 - offset, 0f);
            }
            //造价咨询人
            text = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";
            // The 造价咨询人 block repeats the 招标人 layout 120 points lower, using the Zxr value.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50f, pdfCommon.document.PageSize.Height - 570f - offset, 0f);
            lineLength = 24;
            // The chunking is the same as for 招标人. A name of exactly 48 characters gives two full
            // 24-character lines.
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, line, 160f, pdfCommon.document.PageSize.Height - 568f + (lineCount - 1) * 20 - i * 20 - offset, 0f);
            }
            //日期
            string date = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (date != "")
            {
                date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, date, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 680f - offset, 0f);
            // The smaller 10-point font applies to the two "(单位盖章)" notes. Each note is placed 20
            // points below its label's line: 470 under 450, and 590 under 570.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20f, pdfCommon.document.PageSize.Height - 470f - offset, 0f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20f, pdfCommon.document.PageSize.Height - 590f - offset, 0f);
            // EndText closes the text block opened by BeginText. Unlike the table writers, this
            // method does not start a new page at the end.
            cb.EndText();
        }
    }
}
