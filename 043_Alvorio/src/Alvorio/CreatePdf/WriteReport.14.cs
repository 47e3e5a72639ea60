/*
 * Renders the Guangxi unit-price analysis table for one project into a PDF section. The section
 * holds a centred title, a "工程名称" line with the project name, and a twelve-column table whose last
 * six columns sit under a nested two-row header. Rows come from two sources in a fixed order:
 * first the itemised works in gc.ListFbfx, then the measures in gc.ListCsxm with Cslb equal to 2,
 * matched through the Fydm codes of the children of gc.ListJjcx. One counter numbers the top-level
 * item rows across both parts, while group rows and child rows get a blank number cell. The table
 * is added to the section only after every row is written, and a page break then closes the
 * section.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 广西报表
        /// <summary>
        /// 广西综合单价分析表
        /// </summary>
        public static void WriteZhdj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts a fresh page first, so the title below cannot land at the bottom of a page
            // already used by earlier output; every element created afterwards is added to section
            // s, not straight to the document.
            pdfCommon.NewPage(1);
            Section s = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // The title text, font, size, style and colour all come from report.ReportTitle, so
            // the report definition restyles the heading without code changes.
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = Element.ALIGN_CENTER;
            s.Add(p1);

            // fc is the one header font for every header cell, including the seven in the nested
            // table; the loop variable fc1 further down is a separate identifier and does not
            // shadow it.
            Font fc = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);//表头字体格式
            // The project line ignores the report's configured fonts and always uses 9-point 宋体 in
            // black; the label and gc.Mc go into one phrase so the name follows the label on the
            // same line.
            Phrase legend = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk c = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            legend.Add(c);
            s.Add(legend);

            //创建pdf表格
            float[] widths = { 2f, 4f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The twelve relative widths total 29 units: 4 for the code column, 5 for the name
            // column and 2 for each other column. Every data row below must add exactly twelve
            // cells in this order, or later cells shift into the wrong columns and wrap onto the
            // next row. Setting HeaderRows to 1 repeats the first row, header plus nested
            // sub-header, on each new page.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            //添加表头用于分页时显示表头
            table.HeaderRows = 1;
            //序号
            pdfCommon.AddToCell(table, @"序号", 1, 1, 1, 5, fc);
            //项目编码
            pdfCommon.AddToCell(table, @"项目编码", 1, 1, 1, 5, fc);
            //项目名称
            pdfCommon.AddToCell(table, @"项目名称及项目特征描述", 1, 1, 1, 5, fc);
            //单位
            pdfCommon.AddToCell(table, @"单位", 1, 1, 1, 5, fc);
            //工程量
            pdfCommon.AddToCell(table, @"工程量", 1, 1, 1, 5, fc);
            //综合单价
            pdfCommon.AddToCell(table, @"综合单价(元)", 1, 1, 1, 5, fc);

            //综合单价 - START

            widths = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };
            // The six widths are equal so that the nested columns can track the last six outer
            // columns, which are also all 2 units wide; changing either set moves the sub-headers
            // away from the data beneath them.
            PdfPTable zhdjtable = pdfCommon.CreatePDFTable(widths);
            // The first nested row is a single cell spanning all six columns, so the caption sits
            // above the six cost sub-headers that follow.
            pdfCommon.AddToCell(zhdjtable, @"综合单价分析", 1, 6, 1, 5, fc);
            //人工费
            pdfCommon.AddToCell(zhdjtable, @"人工费", 1, 1, 1, 5, fc);
            //材料费
            pdfCommon.AddToCell(zhdjtable, @"材料费", 1, 1, 1, 5, fc);
            //机械费
            pdfCommon.AddToCell(zhdjtable, @"机械费", 1, 1, 1, 5, fc);
            //管理费
            pdfCommon.AddToCell(zhdjtable, @"管理费", 1, 1, 1, 5, fc);
            //利润
            pdfCommon.AddToCell(zhdjtable, @"利润", 1, 1, 1, 5, fc);
            //其中
            pdfCommon.AddToCell(zhdjtable, "其中：\r暂估价", 1, 1, 1, 5, fc);
            // The nested table fills one outer cell spanning six columns, completing the
            // twelve-column first row. Its six sub-headers stand, in order, above the Rgf value,
            // the material total, Jxf, Glf, Lr and the twelfth value, Zgcldj; the Dj value falls
            // under the outer "综合单价(元)" header.
            pdfCommon.AddToCell(table, zhdjtable, 1, 6);
            //综合单价 - END

            Font cc = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);//表格的字体格式

            // The counter is shared by the itemised part and the measures part, so numbering runs
            // on from one into the other. It advances only on top-level item rows, never on
            // divider rows, group headings or child rows.
            int rownumber = 1;//表格行数计数器
            //添加一行进入留空
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            // Divider row for the itemised works: twelve cells, with only the name column filled
            // and no number taken from rownumber.
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"分部分项工程", 1, 1, 0, 5, cc, "");
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);

            // A value of -1 means no group rows exist, in which case every ZM in ListFbfx is
            // printed on its own. Otherwise only ZM rows at the first group's Level are printed
            // standalone. Example: first group at Level 1 gives fbfxLevel 1, so a ZM at Level 1 is
            // printed and one at Level 2 is skipped by the ZM branch.
            int fbfxLevel = -1; //有分部时只显示与第一个分部同级的子目
            if (gc.ListFbfx.Any(o=>o.DataType==EnumDataType.TYPE_FB))
            {
                // The Any check above guarantees a match, so FirstOrDefault cannot return null
                // before .Level is read.
                fbfxLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.TYPE_FB).Level;
            }
            // - 分部分项
            decimal clf; //材料费
            decimal zcf; //暂估价
            decimal sbf;
            // Items are visited in list order. Only FB and ZM types produce rows; any other
            // DataType is passed over silently.
            foreach (QingBiaoData qd in gc.ListFbfx)
            {
                clf = 0; //在递归估价前讲此值设置为0
                zcf = 0; //在递归估价前讲此值设置为0
                sbf = 0;
                if (qd.DataType == EnumDataType.TYPE_FB)
                {
                    // A group is written only when its isSqxm entry is exactly the string "false";
                    // any other value, such as "true" or "False", skips the heading, all its items
                    // and their children.
                    if (qd.DicData["isSqxm"] == "false")
                    {
                        // Group heading row: blank number, code and name, then nine empty cells so
                        // the row still fills all twelve columns.
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        //项目编码
                        pdfCommon.AddToCell(table, qd.DicData["Bh"], 1, 1, 1, 5, cc);
                        //项目名称
                        pdfCommon.AddToCell(table, qd.DicData["Mc"], 1, 1, 0, 5, cc, "");
                        //单位
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        //工程量
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                        //处理分部的子项为定额
                        foreach (QingBiaoData de in qd.Children.Where(o => o.DataType == EnumDataType.TYPE_ZM))
                        {
                            // Only ZM children of the group are listed. The material column is the
                            // sum of Clf, Sbf and Zcf, each parsed by
                            // WriteCommon.ConvertToDecimal. For example, Clf 12.50, Sbf 0 and Zcf
                            // 3.00 give 15.50, which is turned back into a string and passed
                            // through ConvertToJe like the other amounts.
                            clf = WriteCommon.ConvertToDecimal(de.DicData["Clf"]);
                            zcf = WriteCommon.ConvertToDecimal(de.DicData["Zcf"]);//暂估价
                            sbf = WriteCommon.ConvertToDecimal(de.DicData["Sbf"]);
                            // Each ZM under a group takes the next number; its own children follow
                            // with the number cell left blank.
                            pdfCommon.AddToCell(table, (rownumber++).ToString(), 1, 1, 1, 5, cc);
                            pdfCommon.AddToCell(table, de.DicData["Bh"], 1, 1, 1, 5, cc);
                            pdfCommon.AddToCell(table, de.DicData["Mc"], 1, 1, 0, 5, cc, "");
                            pdfCommon.AddToCell(table, de.DicData["Dw"], 1, 1, 1, 5, cc, "");
                            // In this row and the standalone item row, the quantity is written
                            // with plain ToString. Child rows and every row in the measures part
                            // pass Sl through ConvertToJe instead.
                            pdfCommon.AddToCell(table, de.Sl.ToString(), 1, 1, 2, 5, cc);
                            //单价
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Dj"]), 1, 1, 2, 5, cc);
                            //人工费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Rgf"]), 1, 1, 2, 5, cc);
                            //材料费[材料费算法材料费+设备费+暂估价]
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                            //机械费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Jxf"]), 1, 1, 2, 5, cc);
                            //管理费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Glf"]), 1, 1, 2, 5, cc);
                            //利润
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Lr"]), 1, 1, 2, 5, cc);
                            //综合单价
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Zgcldj"]), 1, 1, 2, 5, cc);

                            //循环定额子项
                            foreach (QingBiaoData de2 in de.Children)
                            {
                                // Child rows repeat the twelve-column layout with an empty number
                                // cell. The three amounts are overwritten from the child's own
                                // data, so the material total always reflects the row being
                                // written, never its parent.
                                clf = WriteCommon.ConvertToDecimal(de2.DicData["Clf"]);
                                zcf = WriteCommon.ConvertToDecimal(de2.DicData["Zcf"]);//暂估价
                                sbf = WriteCommon.ConvertToDecimal(de2.DicData["Sbf"]);

                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, de2.DicData["Bh"], 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, de2.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                pdfCommon.AddToCell(table, de2.DicData["Dw"], 1, 1, 1, 5, cc, "");
                                pdfCommon.AddToCell(table, de2.Sl.ToString(), 1, 1, 2, 5, cc);
                                //单价
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Dj"]), 1, 1, 2, 5, cc);
                                //人工费
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Rgf"]), 1, 1, 2, 5, cc);
                                //材料费[材料费算法材料费+设备费+暂估价]
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                                //机械费
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Jxf"]), 1, 1, 2, 5, cc);
                                //管理费
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Glf"]), 1, 1, 2, 5, cc);
                                //利润
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Lr"]), 1, 1, 2, 5, cc);
                                //综合单价
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Zgcldj"]), 1, 1, 2, 5, cc);
                            }
                        }

                    }
                }
                else if (qd.DataType == EnumDataType.TYPE_ZM)
                {
                    // A standalone item is printed when there are no groups at all, or when it
                    // sits at the same Level as the first group.
                    if (fbfxLevel == -1 || qd.Level == fbfxLevel)
                    {
                        // Same material formula as for group items: Clf plus Sbf plus Zcf, summed
                        // as decimals before formatting.
                        clf = WriteCommon.ConvertToDecimal(qd.DicData["Clf"]);
                        zcf = WriteCommon.ConvertToDecimal(qd.DicData["Zcf"]);//暂估价
                        sbf = WriteCommon.ConvertToDecimal(qd.DicData["Sbf"]);
                        // Numbered row for a standalone item, followed below by its children.
                        pdfCommon.AddToCell(table, (rownumber++).ToString(), 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, qd.DicData["Bh"], 1, 1, 1, 5, cc);
                        pdfCommon.AddToCell(table, qd.DicData["Mc"], 1, 1, 0, 5, cc, "");
                        pdfCommon.AddToCell(table, qd.DicData["Dw"], 1, 1, 1, 5, cc, "");
                        pdfCommon.AddToCell(table, qd.Sl.ToString(), 1, 1, 2, 5, cc);
                        //单价
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Dj"]), 1, 1, 2, 5, cc);
                        //人工费
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Rgf"]), 1, 1, 2, 5, cc);
                        //材料费[材料费算法材料费+设备费+暂估价]
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                        //机械费
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Jxf"]), 1, 1, 2, 5, cc);
                        //管理费
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Glf"]), 1, 1, 2, 5, cc);
                        //利润
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Lr"]), 1, 1, 2, 5, cc);
                        //综合单价
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.DicData["Zgcldj"]), 1, 1, 2, 5, cc);

                        //循环子目子项
                        foreach (QingBiaoData de in qd.Children)
                        {
                            // Only the item's direct children are listed here; their own children
                            // are not visited, unlike the group branch, which goes one level
                            // deeper.
                            clf = WriteCommon.ConvertToDecimal(de.DicData["Clf"]);
                            zcf = WriteCommon.ConvertToDecimal(de.DicData["Zcf"]);//暂估价
                            sbf = WriteCommon.ConvertToDecimal(de.DicData["Sbf"]);
                            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                            pdfCommon.AddToCell(table, de.DicData["Bh"], 1, 1, 1, 5, cc);
                            pdfCommon.AddToCell(table, de.DicData["Mc"], 1, 1, 0, 5, cc, "");
                            pdfCommon.AddToCell(table, de.DicData["Dw"], 1, 1, 1, 5, cc, "");
                            // Here the child quantity is formatted with ConvertToJe rather than
                            // written with plain ToString.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.Sl.ToString()), 1, 1, 2, 5, cc);
                            //单价
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Dj"]), 1, 1, 2, 5, cc);
                            //人工费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Rgf"]), 1, 1, 2, 5, cc);
                            //材料费[材料费算法材料费+设备费+暂估价]
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                            //机械费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Jxf"]), 1, 1, 2, 5, cc);
                            //管理费
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Glf"]), 1, 1, 2, 5, cc);
                            //利润
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Lr"]), 1, 1, 2, 5, cc);
                            //综合单价
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de.DicData["Zgcldj"]), 1, 1, 2, 5, cc);
                        }
                    }
                }
            }

            // Divider row for the unit-price measures. Unlike the itemised divider, it puts "项" in
            // the unit column; the remaining eight cells stay empty to make up twelve.
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"单价措施项目", 1, 1, 0, 5, cc, "");
            pdfCommon.AddToCell(table, @"项", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
            pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);

            // Same level rule as the itemised part, but computed only over measures with Cslb
            // equal to 2, so measures of other categories affect neither the level nor the rows
            // printed.
            fbfxLevel = -1; //有分部时只显示与第一个分部同级的子目
            if (gc.ListCsxm.Any(o => o.Cslb==2 && o.DataType == EnumDataType.TYPE_FB))
            {
                // Any guarantees a match, so .Level is never read from null.
                fbfxLevel = gc.ListCsxm.FirstOrDefault(o => o.Cslb == 2 && o.DataType == EnumDataType.TYPE_FB).Level;
            }

            // - 单价措施项目

            //-----START--------如果措施项里有分部分项
            foreach (QingBiaoData fc1 in gc.ListJjcx)
            {
                // Output order follows the children of the ListJjcx entries rather than ListCsxm
                // itself. Every such child is compared with every Cslb-2 measure, so the work
                // grows with the product of the two counts.
                foreach (QingBiaoData qd in fc1.Children)
                {
                    foreach (QingBiaoData qd1 in gc.ListCsxm.Where(o=>o.Cslb==2))
                    {
                        clf = 0; //在递归估价前讲此值设置为0
                        zcf = 0; //在递归估价前讲此值设置为0
                        sbf = 0;
                        // The match is an exact string comparison between the child's Fydm and the
                        // measure's QfID. A measure matching no child is never printed; a measure
                        // matching several children is printed once per match, taking new numbers
                        // each time.
                        if (qd.DicData["Fydm"] == qd1.DicData["QfID"])
                        {
                            // Measure groups are written without the isSqxm check that filters
                            // itemised groups.
                            if (qd1.DataType == EnumDataType.TYPE_FB)
                            {
                                // Group heading row with blank number, code and name, padded with
                                // nine empty cells to twelve columns.
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                //项目编码
                                pdfCommon.AddToCell(table, qd1.DicData["Bh"], 1, 1, 1, 5, cc);
                                //项目名称
                                pdfCommon.AddToCell(table, qd1.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                //单位
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                //工程量
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                //处理分部的子项为定额
                                foreach (QingBiaoData fb in qd1.Children)
                                {
                                    // Every child of a measure group is listed and numbered,
                                    // whatever its DataType, unlike itemised groups, which keep
                                    // only ZM children.
                                    clf = WriteCommon.ConvertToDecimal(fb.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(fb.DicData["Zcf"]);//暂估价
                                    sbf = WriteCommon.ConvertToDecimal(fb.DicData["Sbf"]);
                                    pdfCommon.AddToCell(table, (rownumber++).ToString(), 1, 1, 1, 5, cc);
                                    pdfCommon.AddToCell(table, fb.DicData["Bh"], 1, 1, 1, 5, cc);
                                    pdfCommon.AddToCell(table, fb.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                    pdfCommon.AddToCell(table, fb.DicData["Dw"], 1, 1, 1, 5, cc, "");
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.Sl.ToString()), 1, 1, 2, 5, cc);
                                    //单价
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Dj"]), 1, 1, 2, 5, cc);
                                    //人工费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Rgf"]), 1, 1, 2, 5, cc);
                                    //材料费[材料费算法材料费+设备费+暂估价]
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                                    //机械费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Jxf"]), 1, 1, 2, 5, cc);
                                    //管理费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Glf"]), 1, 1, 2, 5, cc);
                                    //利润
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Lr"]), 1, 1, 2, 5, cc);
                                    //综合单价
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Zgcldj"]), 1, 1, 2, 5, cc);

                                    //循环定额子项
                                    foreach (QingBiaoData de2 in fb.Children)
                                    {
                                        // Grandchildren rows are unnumbered and recompute the
                                        // material total from their own Clf, Sbf and Zcf.
                                        clf = WriteCommon.ConvertToDecimal(de2.DicData["Clf"]);
                                        zcf = WriteCommon.ConvertToDecimal(de2.DicData["Zcf"]);//暂估价
                                        sbf = WriteCommon.ConvertToDecimal(de2.DicData["Sbf"]);

                                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                        pdfCommon.AddToCell(table, de2.DicData["Bh"], 1, 1, 1, 5, cc);
                                        pdfCommon.AddToCell(table, de2.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                        pdfCommon.AddToCell(table, de2.DicData["Dw"], 1, 1, 1, 5, cc, "");
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.Sl.ToString()), 1, 1, 2, 5, cc);
                                        //单价
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Dj"]), 1, 1, 2, 5, cc);
                                        //人工费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Rgf"]), 1, 1, 2, 5, cc);
                                        //材料费[材料费算法材料费+设备费+暂估价]
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                                        //机械费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Jxf"]), 1, 1, 2, 5, cc);
                                        //管理费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Glf"]), 1, 1, 2, 5, cc);
                                        //利润
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Lr"]), 1, 1, 2, 5, cc);
                                        //综合单价
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Zgcldj"]), 1, 1, 2, 5, cc);
                                    }
                                }
                            }
                            else if (qd1.DataType == EnumDataType.TYPE_ZM)
                            {
                                // Standalone measures obey the level filter computed for Cslb-2
                                // measures above.
                                if (fbfxLevel == -1 || qd1.Level == fbfxLevel)
                                {
                                    clf = WriteCommon.ConvertToDecimal(qd1.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(qd1.DicData["Zcf"]);//暂估价
                                    sbf = WriteCommon.ConvertToDecimal(qd1.DicData["Sbf"]);
                                    // Numbered row for a standalone measure, followed by its
                                    // direct children only.
                                    pdfCommon.AddToCell(table, (rownumber++).ToString(), 1, 1, 1, 5, cc);
                                    pdfCommon.AddToCell(table, qd1.DicData["Bh"], 1, 1, 1, 5, cc);
                                    pdfCommon.AddToCell(table, qd1.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                    pdfCommon.AddToCell(table, qd1.DicData["Dw"], 1, 1, 1, 5, cc, "");
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.Sl.ToString()), 1, 1, 2, 5, cc);
                                    //单价
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Dj"]), 1, 1, 2, 5, cc);
                                    //人工费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Rgf"]), 1, 1, 2, 5, cc);
                                    //材料费[材料费算法材料费+设备费+暂估价]
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                                    //机械费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Jxf"]), 1, 1, 2, 5, cc);
                                    //管理费
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Glf"]), 1, 1, 2, 5, cc);
                                    //利润
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Lr"]), 1, 1, 2, 5, cc);
                                    //综合单价
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd1.DicData["Zgcldj"]), 1, 1, 2, 5, cc);

                                    //循环子目子项
                                    foreach (QingBiaoData de2 in qd1.Children)
                                    {
                                        // Child rows of a standalone measure are unnumbered; the
                                        // material total again sums the child's own three amounts.
                                        clf = WriteCommon.ConvertToDecimal(de2.DicData["Clf"]);
                                        zcf = WriteCommon.ConvertToDecimal(de2.DicData["Zcf"]);//暂估价
                                        sbf = WriteCommon.ConvertToDecimal(de2.DicData["Sbf"]);

                                        pdfCommon.AddToCell(table, @"", 1, 1, 1, 5, cc);
                                        pdfCommon.AddToCell(table, de2.DicData["Bh"], 1, 1, 1, 5, cc);
                                        pdfCommon.AddToCell(table, de2.DicData["Mc"], 1, 1, 0, 5, cc, "");
                                        pdfCommon.AddToCell(table, de2.DicData["Dw"], 1, 1, 1, 5, cc, "");
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.Sl.ToString()), 1, 1, 2, 5, cc);
                                        //单价
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Dj"]), 1, 1, 2, 5, cc);
                                        //人工费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Rgf"]), 1, 1, 2, 5, cc);
                                        //材料费[材料费算法材料费+设备费+暂估价]
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf + sbf + zcf).ToString()), 1, 1, 2, 5, cc);
                                        //机械费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Jxf"]), 1, 1, 2, 5, cc);
                                        //管理费
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Glf"]), 1, 1, 2, 5, cc);
                                        //利润
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Lr"]), 1, 1, 2, 5, cc);
                                        //综合单价
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(de2.DicData["Zgcldj"]), 1, 1, 2, 5, cc);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //-------END-----------

            pdfCommon.AddInSection(table, s);
            // The table enters the section in one piece only after all rows exist; the page break
            // added to the section then makes the content that follows begin on a new page.
            s.NewPage();
        }
        #endregion
    }
}
