/*
 * Writes two kinds of tables into an iTextSharp PDF through PdfCommon: a bid-total summary for one
 * unit project (Dwgc) and, for each bill item, a composite unit price breakdown. WriteDwhz_LN
 * walks gc.ListDwhz and picks a row layout from each entry's Fylb code, taking extra figures from
 * ListCsxm and ListQtxm. WriteZhdj_LN builds one 15-column table per bill item, first from
 * ListFbfx and then from ListCsxm, and fills it by calling InsertXM_LN, InsertDeBt_LN,
 * InsertDeData_LN and InsertClfMx_LN in that order. PdfPTable places cells left to right and
 * starts a new row once the columns are used up, so each helper fills whole 15-column rows and the
 * call order fixes the row order. Amounts are read as strings from DicData, rounded with
 * WriteCommon.MathRound and formatted with WriteCommon.ConvertToJe.
 */
#pragma warning disable CS0168 // 声明了变量，但从未使用过
#pragma warning disable CS1574 // XML 注释中有 cref 属性无法解析的类型 "xxx"
#pragma warning disable CS1591 // 成员缺少 XML 注释
#pragma warning disable CS1998 //  此异步方法缺少 "await" 运算符，将以同步方式运行。请考虑使用 "await" 运算符等待非阻止的 API 调用，或者使用 "await Task.Run(...)" 在后台线程上执行占用大量 CPU 的工作

using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 泰达报表
    /// </summary>
    partial class WriteReport_TD
    {
        /// <summary>
        /// 单位工程投标总价合计
        /// </summary>
        public static void WriteDwhz_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // The section is created from report.ReportChapter under chap, and the title, project
            // line and finally the table are added to it in that order, which is also their order
            // on the page.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Title text, font, size, style and colour all come from report.ReportTitle; only the
            // centring is fixed here.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);

            // The project line uses a fixed 宋体 9pt black font, not the report's font settings, and
            // shows the name followed by the code in brackets, e.g. Mc "X" and Bh "01" give
            // "工程名称:X(01)".
            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(c1);
            sec.Add(phrase);


            //按列匹配宽度
            float[] width = new float[4] {
                1, 4, 2, 2
            };

            //表头字体
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表内容字体
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //构建表格
            
            PdfPTable table = pdfCommon.CreatePDFTable(width);
    
            #region 写表头
            //写表头
            //第0行
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "序号", //要填充的文本
                                 1, // 该单元格占几行 
                                 1, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableHeaderFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );

            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "汇总内容", //要填充的文本
                                 1, // 该单元格占几行 
                                 1, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableHeaderFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );
      
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "金额（元）", //要填充的文本
                                 1, // 该单元格占几行 
                                 1, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableHeaderFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );

            // Data rows put each entry's Zgj value under this heading, or a blank cell for the
            // child rows taken from ListQtxm.
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "其中：暂估价(元)", //要填充的文本
                                 1, // 该单元格占几行 
                                 4, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableHeaderFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );
             #endregion


            #region 写表数据
            // Total of Hj over the measure items whose Xmlb is "1". It is used only for the
            // ListDwhz row with Fylb "2.1", where it replaces that row's own Hj.
            decimal ZgjZgCs = 0;
            foreach (var csxm in gc.ListCsxm)
            {
                string csxmlx = "";
                // TryGetValue leaves csxmlx null when Xmlb is absent, and the next check turns
                // null or empty into "", so a missing key just fails the "1" test below.
                csxm.DicData.TryGetValue("Xmlb", out csxmlx);
                if (string.IsNullOrEmpty(csxmlx))
                {
                    csxmlx = "";
                }
                if (csxmlx == "1")// 暂估甲供材料
                {
                    // A blank Hj counts as 0; any other text that is not a number makes
                    // Convert.ToDecimal throw and stops the whole report.
                    ZgjZgCs += Convert.ToDecimal(csxm.DicData["Hj"] == "" ? "0" : csxm.DicData["Hj"]);
                }
            }


            // Running serial number for top-level rows. Only Fylb "3" rows and the final else
            // branch consume a number; the Fylb "8" total row does not.
            int xh = 1;
            foreach (var data in gc.ListDwhz)
            {
                // Entries with Fylb "4" or "10" write no cells and take no serial number, so they
                // vanish from the table.
                if (data.DicData["Fylb"] == "4") continue;
                if (data.DicData["Fylb"] == "10") continue;

                // A dot after the first character marks a sub row that keeps its own Xh, e.g.
                // "2.1" has the dot at index 1 and goes here. "1", or ".5" with the dot at index
                // 0, goes to the top-level branch.
                if (data.DicData["Xh"].IndexOf(".") > 0)//表示小序号
                {
                    pdfCommon.AddToCell(table, data.DicData["Xh"], 1, 1, 1, 5, tableContentFont);
      
                    // For Fylb "2.1" the name gets the "其中：" prefix and the amount column shows
                    // ZgjZgCs, rounded to 2 places, instead of this entry's Hj.
                    if (data.DicData["Fylb"] == "2.1")
                    {
                        pdfCommon.AddToCell(table, "其中：" + data.DicData["Mc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ZgjZgCs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                    }
                    else
                    {
                        // Other sub rows show their own Hj, with blank read as 0 and rounded to 2
                        // places.
                        decimal sdf = Convert.ToDecimal(data.DicData["Hj"] == "" ? "0" : data.DicData["Hj"]);//合价                        
                        pdfCommon.AddToCell(table, data.DicData["Mc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sdf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                    }

                    // Every sub row, including Fylb "2.1", ends with its own Zgj in the fourth
                    // column.
                    decimal fs = Convert.ToDecimal(data.DicData["Zgj"] == "" ? "0" : data.DicData["Zgj"]);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                }
                else
                {
                    // Fylb "3" writes its own row and then one child row for each qualifying
                    // ListQtxm entry directly below it.
                    if (data.DicData["Fylb"] == "3")
                    {
                        pdfCommon.AddToCell(table, xh.ToString(), 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, data.DicData["Mc"], 1, 1, 0, 5, tableContentFont);
                        decimal fs = Convert.ToDecimal(data.DicData["Hj"] == "" ? "0" : data.DicData["Hj"]);//合价
                        decimal sdf = Convert.ToDecimal(data.DicData["Zgj"] == "" ? "0" : data.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sdf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                        // xxh restarts at 1 for each Fylb "3" row, so with xh = 3 the children are
                        // numbered 3.1, 3.2 and so on, in ListQtxm order.
                        int xxh = 1;
                        foreach (var qtxm in gc.ListQtxm)
                        {
                            // Other items with Xmlb "2" or "2.1" are left out, and skipping one
                            // does not advance xxh, so the numbering stays gap-free.
                            if (qtxm.DicData["Xmlb"] != "2" && qtxm.DicData["Xmlb"] != "2.1")
                            {
                                pdfCommon.AddToCell(table, xh + "." + xxh, 1, 1, 1, 5, tableContentFont);
                                pdfCommon.AddToCell(table, qtxm.DicData["Mc"], 1, 1, 0, 5, tableContentFont);
                                decimal fss = Convert.ToDecimal(qtxm.DicData["Hj"] == "" ? "0" : qtxm.DicData["Hj"]);//合价
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fss, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                                // Child rows have no provisional value; the empty cell still keeps
                                // the row at four cells so later rows stay aligned.
                                pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
                                xxh++;
                            }
                        }
                        // xh advances only after the children are written, so they carry the
                        // parent's number as their prefix.
                        xh++;
                    }
                    else if (data.DicData["Fylb"] == "8")
                    {                        
                        // 投标报价合计
                        pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, tableContentFont);
                        // The label spans the serial and name columns, so the total row still
                        // fills four columns with just the two amounts.
                        decimal fs = Convert.ToDecimal(data.DicData["Hj"] == "" ? "0" : data.DicData["Hj"]);//合价
                        decimal sdf = Convert.ToDecimal(data.DicData["Zgj"] == "" ? "0" : data.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sdf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                    }
                    else // 其他项目
                    {
                        // Post-increment prints the current number, e.g. 2, and leaves xh at 3 for
                        // the next top-level row.
                        pdfCommon.AddToCell(table, xh++.ToString(), 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, data.DicData["Mc"], 1, 1, 0, 5, tableContentFont);
                        decimal fs = Convert.ToDecimal(data.DicData["Hj"] == "" ? "0" : data.DicData["Hj"]);//合价
                        decimal sdf = Convert.ToDecimal(data.DicData["Zgj"] == "" ? "0" : data.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sdf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                    }
                }
            }
            #endregion

            // The table goes into the section only after every row is written; cells added to it
            // after this point would not appear in this section.
            pdfCommon.AddInSection(table, sec);
            // Section.NewPage adds a page break at the end of the section, so the next report
            // starts on a new page.
            sec.NewPage();
        }

        /// <summary>
        /// 单项综合单价计算表
        /// </summary>
        public static void WriteZhdj_LN( Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon , string DQInfo)
        {
            pdfCommon.NewPage(1);

            //创建章节，关键，不创建，页眉页脚无效
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);

            // The trailing "\n\n" leaves blank lines between the project line and the first
            // breakdown table.
            Paragraph p = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")" + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p.Alignment = Element.ALIGN_LEFT;
            sec.Add(p);

            //按列匹配宽度
            float[] width = new float[15] {
               1,1,1,1,1,1,1,1,1,1,1,1,1,1,1
            };

            // A fresh table is created for every bill item, so each item's breakdown is a separate
            // table in the section.
            PdfPTable matbdsetbTable = null;
            //表头字体
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表内容字体
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Only QingDan-type entries get a breakdown; entries of other types in ListFbfx are
            // skipped here.
            foreach (var fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                //构建表格
                matbdsetbTable = pdfCommon.CreatePDFTable(width);

                #region 项目编码、名称、计量单位、工程量
                // Rows must be written in this order (item header, composition heading, quota
                // headings, quota rows, materials) because the cells simply flow into the next
                // free position.
                InsertXM_LN(pdfCommon, matbdsetbTable, fbfxQd, tableHeaderFont);
                #endregion

                #region 插入清单综合单价组成明细
                // This heading spans all 15 columns, so it fills one row by itself.
                pdfCommon.AddToCell(matbdsetbTable,
                   "清单综合单价组成明细", 1, 15, 1, 5, tableContentFont);

                // 插入定额标题栏
                InsertDeBt_LN(pdfCommon, matbdsetbTable, tableContentFont);

                //插入定额数据
                InsertDeData_LN(pdfCommon, matbdsetbTable, fbfxQd, tableContentFont ,DQInfo);
                #endregion

                #region 材料费明细
                // gc is passed so the material rows can look up names, units and unit prices in
                // gc.ListRcjhzMx.
                InsertClfMx_LN(gc, pdfCommon, matbdsetbTable, fbfxQd, tableContentFont);
                #endregion

                // Each finished table is added to the section immediately, before the next item's
                // table is started.
                pdfCommon.AddInSection(matbdsetbTable, sec);
            }

            // Measure items use exactly the same layout and are written after all division items,
            // in list order.
            foreach (var fbfxQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                //构建表格
                matbdsetbTable = pdfCommon.CreatePDFTable(width);

                #region 项目编码、名称、计量单位、工程量
                InsertXM_LN(pdfCommon, matbdsetbTable, fbfxQd, tableHeaderFont);
                #endregion

                #region 插入清单综合单价组成明细
                pdfCommon.AddToCell(matbdsetbTable,
                   "清单综合单价组成明细", 1, 15, 1, 5, tableContentFont);

                // 插入定额标题栏
                InsertDeBt_LN(pdfCommon, matbdsetbTable, tableContentFont);

                //插入定额数据
                InsertDeData_LN(pdfCommon, matbdsetbTable, fbfxQd, tableContentFont , DQInfo);
                #endregion

                #region 材料费明细
                InsertClfMx_LN(gc, pdfCommon, matbdsetbTable, fbfxQd, tableContentFont);
                #endregion

                pdfCommon.AddInSection(matbdsetbTable, sec);
            }

            // After the last table, a page break closes the section, as in WriteDwhz_LN.
            sec.NewPage();
        }

        #region 私有方法
        /// <summary>
        /// Writes the item header row: labels and values for code, name, unit and quantity with
        /// spans 2+2+2+3+2+1+1+2 = 15, so they fill exactly one row. Values are shown as the stored
        /// strings, without number formatting.
        /// </summary>
        private static void InsertXM_LN(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont, null);
        }

        /// <summary>
        /// Writes the quota column headings: four plain cells spanning 1+2+1+1 columns, then two
        /// nested 5-column tables, each placed in a 5-column cell, for a total of 15 columns.
        /// </summary>
        private static void InsertDeBt_LN(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            pdfCommon.AddToCell(table, // 添加到哪个表格
                    "定额编号", //要填充的文本
                    1, // 该单元格占几行 
                    1, // 该单元格占几列 
                    1, // 对齐方式0：左对齐，1：居中，2：右对齐
                    5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                    tableFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                    null  // 指定单元格背景色，null为无背景色
                    );
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                "定额项目名称", //要填充的文本
                                1, // 该单元格占几行 
                                2, // 该单元格占几列 
                                1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                tableFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                null  // 指定单元格背景色，null为无背景色
                                );
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "定额单位", //要填充的文本
                                 1, // 该单元格占几行 
                                 1, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );
            pdfCommon.AddToCell(table, // 添加到哪个表格
                                 "数量", //要填充的文本
                                 1, // 该单元格占几行 
                                 1, // 该单元格占几列 
                                 1, // 对齐方式0：左对齐，1：居中，2：右对齐
                                 5, // 指定要操作的单元格的内边框，各边框依次“左-0，下-1，右-2，上-3”，如果不操作边框样式，直接给一个一维数组，数组长度为4如：byte[] a={0,0,0,0}; 5 为通用值
                                 tableFont, // 字体 SetFont(fontSize, fontStyle, fontColor);
                                 null  // 指定单元格背景色，null为无背景色
                                 );

            //内嵌表格
            float[] width = new float[5] {
                1,1,1,1,1
            };
            // Nested table: "单价" spans its 5 columns on top, then 人工费, 材料费 and 机械费 take one column
            // each and 管理费和利润 takes two. This matches the 1,1,1,2 spans of the price cells
            // InsertDeData_LN writes below it.
            PdfPTable nestDjTable = pdfCommon.CreatePDFTable(width);

            pdfCommon.AddToCell(nestDjTable, "单价", 1, 5, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestDjTable, "人工费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestDjTable, "材料费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestDjTable, "机械费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestDjTable, "管理费和利润", 1, 2, 1, 5, tableFont, null);

            // The nested table takes up one cell spanning 5 columns of the outer table.
            pdfCommon.AddToCell(table, nestDjTable, 1, 5);


            //内嵌表格
            PdfPTable nestTableHj = pdfCommon.CreatePDFTable(width);

            pdfCommon.AddToCell(nestTableHj, "合价", 1, 5, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestTableHj, "人工费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestTableHj, "材料费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestTableHj, "机械费", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(nestTableHj, "管理费和利润", 1, 2, 1, 5, tableFont, null);

            pdfCommon.AddToCell(table, nestTableHj, 1, 5);
        }

        /// <summary>
        /// Writes one row per quota child of the bill item, then two summary rows and a final
        /// composite unit price row, each 15 columns wide. The subtotals are accumulated inside the
        /// quota loop, so the summary rows depend on that loop having run first.
        /// </summary>
        private static void InsertDeData_LN(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            #region 插入数据
            // The single-value variables are overwritten for each quota row, while the ...HjMin
            // variables keep running sums across all quota rows of this bill item.
            decimal sl = 0,
                    rgf = 0,
                    clf = 0,
                    jxf = 0,
                    glfandlr = 0,
                    zcf = 0,
                    fcf = 0,
                    rldlfjc = 0,
                    glf = 0,
                    lr = 0,
                    rgfHjMin = 0, // 人工费小计
                    glfAndlrHjMin = 0, // 管理费小计
                    lrHjMin = 0, // 利润小计
                    rldlfjcHjMin = 0, // 人力动力费及差小计
                    zcfHjMin = 0, // 主材费小计
                    clfHjMin = 0, // 材料费小计
                    jxfHjMin = 0; // 机械费小计
     
            // Only children of type De produce rows; with none, the summary rows still appear with
            // subtotals of 0.
            foreach (var fbfxQdDeData in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, fbfxQdDeData.DicData["Bh"], 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(table, fbfxQdDeData.DicData["Mc"], 1, 2, 0, 5, tableFont, null);
                pdfCommon.AddToCell(table, fbfxQdDeData.DicData["Dw"], 1, 1, 1, 5, tableFont, null);


                // Quantity comes from Sl when DQInfo equals "DQNanJing" in any letter case, and
                // from Sl_Qd otherwise. DQInfo must not be null, because ToLower is called on it.
                if(DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    sl = WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Sl_Qd"]);
                }

                // The quantity is shown without rounding, unlike the price columns.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableFont, null);


                rgf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Rgf"]));
                clf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Clf"]));
                jxf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Jxf"]));
                glfandlr = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Glf"]));
                lr = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Lr"]));
                zcf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Zcf"]));
                fcf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Fcf"]));
                rldlfjc = Convert.ToDecimal(WriteCommon.ConvertToDecimal(fbfxQdDeData.DicData["Rldlfjc"]));



                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, 2, 5, tableFont, null);
                // The material unit price column shows Fcf + Rldlfjc, not the Clf value read
                // above.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((fcf + rldlfjc).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, 2, 5, tableFont, null);
                // The management-and-profit column shows Glf + Lr across two columns, matching the
                // two-column heading.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((glfandlr + lr).ToString()), 1, 2, 2, 5, tableFont, null);


                // Subtotals add the unrounded products and round only when displayed. For example,
                // three rows that each come to 0.333 show 0.33 each, while their subtotal shows
                // 1.00.
                rgfHjMin = rgfHjMin + Convert.ToDecimal(rgf * sl);//人工费小计
                clfHjMin = clfHjMin + Convert.ToDecimal(clf * sl);//材料费小计
                jxfHjMin = jxfHjMin + Convert.ToDecimal(jxf * sl);//机械费合计
                glfAndlrHjMin = glfAndlrHjMin + Convert.ToDecimal(glfandlr * sl);//管理费小计
                lrHjMin = lrHjMin + Convert.ToDecimal(lr * sl);//利润小计
                zcfHjMin = zcfHjMin + Convert.ToDecimal((fcf * sl));//主材费小计
                rldlfjcHjMin = rldlfjcHjMin + Convert.ToDecimal((rldlfjc * sl));//人力动力费及差小计

                // Each total price is unit price × quantity rounded to 2 places, e.g. rgf 12.5
                // with sl 0.2 shows 2.50.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgf * sl), 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((fcf * sl) + (rldlfjc * sl), 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxf * sl), 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((glfandlr * sl) + (lr * sl), 2).ToString()), 1, 2, 2, 5, tableFont, null);

            }
            // "人工单价" (3 columns) and "小计" (7 columns) head the subtotal row, and the four
            // subtotals follow in the same 1,1,1,2 spans as the quota rows.
            pdfCommon.AddToCell(table, "人工单价", 1, 3, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfHjMin, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            // The material subtotal combines the Fcf and Rldlfjc sums, consistent with the
            // material column of each row.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcfHjMin + rldlfjcHjMin, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfHjMin, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfAndlrHjMin + lrHjMin, 2).ToString()), 1, 2, 2, 5, tableFont, null);

            // The labour rate comes from the bill item's Rgdj and is rounded to 4 places before
            // formatting. It sits under the 3-column "人工单价" label in the next row.
            decimal resultConvertDj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Rgdj"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(resultConvertDj, 4).ToString()) + "元/工日", 1, 3, 2, 5, tableFont, null);

            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, 5, tableFont, null);

            // The unpriced material cost is the bill item's Zcf plus Sbf, and is formatted without
            // rounding.
            var resultConvertCgf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);

            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(resultConvertCgf.ToString()), 1, 5, 2, 5, tableFont, null);

            // The label spans 10 columns and the value spans 5, so this final row also fills 15.
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, 5, tableFont, null);

            // The composite unit price is the stored Dj string, passed to ConvertToJe without
            // rounding.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont, null);
            #endregion
        }
         
        /// <summary>
        /// Writes the material detail block: a vertical "材料费明细" cell on the left spanning every row
        /// of the block, a heading row, one row per main material, then an "other materials" row
        /// and a "material subtotal" row. Apart from the left cell, each row spans 14 columns.
        /// </summary>
        private static void InsertClfMx_LN(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only materials whose Zyclbz is exactly the string "true" are listed.
            List<QingBiaoData> listRCJ = fbfxQd.ListRcj.Where(
                                                        o => o.DicData["Zyclbz"] == "true")
                                                    .ToList();

            // The left cell must cover the heading row, one row per material and the two summary
            // rows. For example, 2 materials give a rowspan of 5, and 0 materials give 3.
            int rowspan = listRCJ.Count() + 3;

            // 绘制
            pdfCommon.AddToCell(table, "材\n" +
                                       "料\n" +
                                       "费\n" +
                                       "明\n" +
                                       "细\n", rowspan, 1, 1, 5, tableFont, null);
            // The name heading spans 7 columns and the total price heading spans 2, matching the
            // spans of the data rows below.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont, null);

            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont, null);

            #region 绘制表体
            // These hold the current material's values only and are overwritten on each pass.
            string clfMc = "";
            string clfDw = "";
            decimal dj = 0;
            decimal hj = 0;
            decimal zgHj = 0; // 暂估合价合计
            decimal fzgHj = 0; // 非暂估合价合计

            QingBiaoData rcjhzmd = null;
            foreach (var rcj in listRCJ)
            {
                // Looks up the material in the unit's summary list by comparing RcjId as a string
                // and takes the first match.
                rcjhzmd = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjhzmd != null)
                {
                    // Name and specification are joined with no separator.
                    clfMc = rcjhzmd.DicData["Mc"] + rcjhzmd.DicData["Gg"];
                    clfDw = rcjhzmd.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(rcjhzmd.DicData["Dj"]);
                    // The unit price comes from the summary entry, while the total comes from this
                    // item's own material row.
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);

                    pdfCommon.AddToCell(table, clfMc, 1, 7, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, clfDw, 1, 1, 1, 5, tableFont, null);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont, null);
                    // Only the exact string "false" counts as non-provisional. Any other Zgjbz
                    // value puts the amounts in the provisional columns and adds to zgHj.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        // 非暂估
                        fzgHj = fzgHj + hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 2, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    }
                    else
                    {
                        // 暂估
                        zgHj = zgHj + hj;
                        // Provisional rows leave the ordinary price columns empty (1 and 2
                        // columns) so the values land under the two provisional headings.
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                    }
                }
                else
                {

                    // With no summary match, seven empty cells still fill the 14 columns, and this
                    // material adds nothing to either total.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                }
            }
            #endregion

            #region 其他材料费
            // 清单材料费合计
            decimal qdclf = 0;
            decimal zgjHj = 0; // 暂估价
            decimal sl = 0;
            decimal qtclf = 0;
            decimal qtZgj = 0; // 其它材料暂估合价
            decimal clfXj = 0; // 材料费小计


            // The bill item's Clf, Zgj and Sl drive both summary rows.
            qdclf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            zgjHj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            sl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            // A zero quantity sets the provisional unit price to 0 instead of dividing; decimal
            // division by zero would throw.
            if (sl != 0)
            {
                // Converts the item's provisional total into a per-unit value, e.g. Zgj 60 with Sl
                // 2 gives 30.
                zgjHj = zgjHj / sl; // 单价
            }
            else
            {
                zgjHj = 0;
            }

            // 其他材料费 = 清单材料费 - 暂估价 - 非暂估材料合价
            clfXj = qdclf - zgjHj;
            // For example, Clf 100 with a provisional unit value of 30 gives a subtotal of 70; if
            // the listed non-provisional totals sum to 50, other materials show 20.
            qtclf = clfXj - fzgHj; 
            // Continuing the example, listed provisional totals of 25 leave 30 − 25 = 5 of other
            // provisional material.
            qtZgj = zgjHj - zgHj;

            // The label spans name, unit and quantity (9 columns), and "--" marks the unit price
            // columns, which have no value for a lump amount.
            pdfCommon.AddToCell(table, "其它材料费", 1, 9, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null); 
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtclf, 2).ToString()), 1, 2, 2, 5, tableFont, null); 
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtZgj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            // The subtotal row repeats the same layout: the non-provisional figure under 合价 and
            // the provisional unit value under 暂估合价.
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfXj, 2).ToString()), 1, 2, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjHj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            #endregion

            // A borderless spacer spanning all 15 columns ends the item's table and leaves space
            // before the next item's table.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);

        }
        #endregion
    }
}
#pragma warning restore CS1998
#pragma warning restore CS1591
#pragma warning restore CS1574
#pragma warning restore CS0168
