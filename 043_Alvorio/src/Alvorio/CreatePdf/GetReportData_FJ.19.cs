/*
 * Builds cost-report content from a DataBaseInterFace.Model.ReportData object. WriteFbfx_Tb_SH and
 * WriteDjcs_Tb_SH walk gc.ListFbfx and gc.ListCsxm. Each turns the items into string-keyed row
 * dictionaries inside a TableContext, keeps header values and totals in its single row map, and
 * lists the names of FirstDw group items in its name list. WriteZhdj_SH writes directly into a PDF
 * section instead. For every FirstDw item of either list it builds a twelve-column table and fills
 * it through helper methods such as InsertXM_SH, in a fixed call sequence.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using PdfWriting;
using Resources;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 这里应该放置打印分局的数据 和表头的数据
    /// </summary>
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 工程费改造
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        /// <history>
        /// 2013年3月11日 修改 增加国标列
        /// </history>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TableContext WriteFbfx_Tb_SH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // The row list and the header map are handed to TableContext before anything is added,
            // because every later step reaches them only through GetRowMaps and GetRowMap.
            var insertData = new TableContext();
            List<Dictionary<String, String>> dataList = new List<Dictionary<string, string>>();
            insertData.SetRowMaps(dataList);
            Dictionary<String, String> dataItem = new Dictionary<string, string>();
            insertData.SetRowMap(dataItem);
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc); // 单位工程名称
            // The project name comes from gc.xmParent.Xmxx.DicData through the dictionary indexer,
            // so a missing key throws KeyNotFoundException and no TableContext is returned.
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]); // 建设项目名称            
            Dictionary<String, String> rowData = new Dictionary<string, string>();

            // The name list receives the Mc of each FirstDw item, in the order the items appear in
            // ListFbfx.
            insertData.SetNameList(new List<string>());

            //核算合计
            decimal hshj = 0;
            // hshj adds up the unrounded Hj of every item row written, and gbhj adds up the df
            // value computed for each of those rows; both are rounded only once, at the end.
            decimal gbhj = 0;
            #region 输出1级数据表
            // level stays -1 unless some Normal item sits at Level 1. In that case it becomes 1,
            // and only level-1 Normal items are printed. Otherwise every Normal item is printed
            // whatever its level.
            int level = -1;
            if (gc.ListFbfx.Any(p => p.Level == 1 && p.DataType == DataBaseInterFace.Model.EnumDataType.Normal))
            {
                // FirstOrDefault cannot return null here because Any has just found a match, and
                // the match has Level 1 by its own predicate, so level is always 1 after this
                // line.
                level = gc.ListFbfx.FirstOrDefault(p => p.Level == 1 && p.DataType == DataBaseInterFace.Model.EnumDataType.Normal).Level;
            }
            foreach (var context in gc.ListFbfx)
            {
                // A FirstDw item yields a heading row followed by one row per child. Its children
                // are printed without the level filter that applies to Normal items.
                if (context.DataType == DataBaseInterFace.Model.EnumDataType.FirstDw)
                {
                    rowData = new Dictionary<string, string>();
                    // The heading row gets all twelve keys, left blank except for Mc in three of
                    // them, so it carries the same keys as the item rows that follow.
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(20778), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    insertData.GetRowMaps().Add(rowData);
                    // Only FirstDw items reach the name list; Normal items add rows but no names.
                    insertData.GetNameList().Add(context.Mc);
                    foreach (var context1 in context.Children)
                    {
                        rowData = new Dictionary<string, string>();
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), context1.Xh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), context1.Bh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context1.Mc);
                        // This column takes its value from the DicData entry under id 24396, not
                        // under its own key id 21728; a missing entry throws KeyNotFoundException.
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context1.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), context1.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), context1.Dw);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(context1.Sl.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(context1.Dj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(context1.Hj.ToString()));
                        // de is the per-unit sum over the child details, and df scales it by this
                        // row's own quantity.
                        decimal de = 0;
                        decimal df = 0;
                        foreach (var detail in context1.Children)
                        {
                            // Each detail product is rounded to two places before it is added. For
                            // example, Rgf 12.5 with Sl 2 gives 25, and Rgf 4 with Sl 1.25 gives
                            // 5, so de is 30.
                            de += WriteCommon.MathRound(detail.Rgf * detail.Sl, 2);
                        }
                        // Continuing the example, a row quantity Sl of 1.5 gives df = 30 × 1.5 =
                        // 45. A row with no children gets df 0.
                        df = WriteCommon.MathRound(de * context1.Sl, 2);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(df.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        insertData.GetRowMaps().Add(rowData);
                        // Child rows count toward both totals; the FirstDw heading row adds
                        // nothing.
                        hshj += context1.Hj;
                        gbhj += df;
                    }
                }
                else if (context.DataType == DataBaseInterFace.Model.EnumDataType.Normal)
                {
                    // With level fixed at 1, deeper Normal items are skipped here; their amounts
                    // are assumed to be inside their level-1 parent, which avoids counting them
                    // twice.
                    if (level == -1 || context.Level == level)
                    {
                        rowData = new Dictionary<string, string>();
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), context.Xh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), context.Bh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context.Mc);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), context.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), context.Dw);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(context.Sl.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(context.Dj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(context.Hj.ToString()));
                        // The same two-step calculation as for FirstDw children: round each
                        // detail's Rgf × Sl, sum the results, then multiply by this item's Sl and
                        // round again.
                        decimal de = 0;
                        decimal df = 0;
                        foreach (var detail in context.Children)
                        {
                            de += WriteCommon.MathRound(detail.Rgf * detail.Sl, 2);
                        }
                        df = WriteCommon.MathRound(de * context.Sl, 2);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20778), WriteCommon.ConvertToJe(df.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(15814), "");
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        insertData.GetRowMaps().Add(rowData);
                        hshj += context.Hj;
                        gbhj += df;
                    }
                }
            }
            #endregion
            // Both totals go into the header map under new keys. Dictionary.Add throws
            // ArgumentException if a key is already present, so each method call must start from
            // the fresh map set up above.
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(hshj, 2).ToString()));
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24808), WriteCommon.ConvertToJe(WriteCommon.MathRound(gbhj, 2).ToString()));
            return insertData;
        }

        /// <summary>
        /// 单项各专业统计
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteDjcs_Tb_SH(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // Follows the same layout as WriteFbfx_Tb_SH, but for ListCsxm. It has no df
            // calculation, no columns 20778 and 15814, and a single total. Unlike the other two
            // public methods it is an instance method.
            var insertData = new TableContext();
            List<Dictionary<String, String>> dataList = new List<Dictionary<string, string>>();
            insertData.SetRowMaps(dataList);
            Dictionary<String, String> dataItem = new Dictionary<string, string>();
            insertData.SetRowMap(dataItem);
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc); // 单位工程名称
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]); // 建设项目名称    
            Dictionary<String, String> rowData = new Dictionary<string, string>();

            insertData.SetNameList(new List<string>());

            //核算合计
            decimal hshj = 0;
            #region 输出1级数据表
            int level = -1;
            // level is worked out over the whole of ListCsxm, before the Hj filter below. A
            // level-1 Normal item with Hj 0 therefore still sets level to 1, even though that item
            // is never printed.
            if (gc.ListCsxm.Any(p => p.Level == 1 && p.DataType == DataBaseInterFace.Model.EnumDataType.Normal))
            {
                level = gc.ListCsxm.FirstOrDefault(p => p.Level == 1 && p.DataType == DataBaseInterFace.Model.EnumDataType.Normal).Level;
            }
            // The Hj != 0 filter applies only to top-level items. Children of a FirstDw item are
            // printed even when their own Hj is zero.
            foreach (var context in gc.ListCsxm.Where(p => p.Hj != 0))
            {
                if (context.DataType == DataBaseInterFace.Model.EnumDataType.FirstDw)
                {
                    rowData = new Dictionary<string, string>();
                    // This heading row differs from the one in WriteFbfx_Tb_SH: Xh and Bh are
                    // blank, and Mc fills columns 12252, 21728 and 21964. It has ten keys,
                    // matching the item rows below.
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), context.Mc);
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), "");
                    rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                    insertData.GetRowMaps().Add(rowData);
                    insertData.GetNameList().Add(context.Mc);
                    foreach (var context1 in context.Children)
                    {
                        rowData = new Dictionary<string, string>();
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), context1.Xh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), context1.Bh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context1.Mc);
                        // As in WriteFbfx_Tb_SH, column 21728 reads the DicData entry under id
                        // 24396, and a missing entry throws KeyNotFoundException.
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context1.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), context1.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), context1.Dw);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(context1.Sl.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(context1.Dj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(context1.Hj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        insertData.GetRowMaps().Add(rowData);
                        // Only child rows and printed Normal rows add to hshj; the FirstDw heading
                        // row adds nothing.
                        hshj += context1.Hj;
                    }
                }
                else if (context.DataType == DataBaseInterFace.Model.EnumDataType.Normal)
                {
                    if (level == -1 || context.Level == level)
                    {
                        rowData = new Dictionary<string, string>();
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(11678), context.Xh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12214), context.Bh);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12252), context.Mc);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21728), context.DicData[NativeCryptoHelper.DecryptPayloadText(24396)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(21964), context.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12328), context.Dw);
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(context.Sl.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToJe(context.Dj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(context.Hj.ToString()));
                        rowData.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
                        insertData.GetRowMaps().Add(rowData);
                        hshj += context.Hj;
                    }
                }
            }
            #endregion
            // The total is rounded once, here, from the sum of unrounded Hj values. For example,
            // 10.004 + 10.004 sums to 20.008 before the rounding step.
            insertData.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(hshj, 2).ToString()));
            return insertData;
        }

        /// <summary>
        /// 输出总估算的结果
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="DQInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZhdj_SH(DataBaseInterFace.Model.ReportData gc, iTextSharp.text.Chapter chap, ReportEntry report, PdfReportWriter pdfCommon, string DQInfo)
        {
            // Page mode is set before the section is created, so everything added below is laid
            // out under mode 1.
            pdfCommon.SetPageMode(1);
            Section section1 = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            //创建标题部分
            iTextSharp.text.Paragraph pg1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.GetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pg1.Alignment = Element.ALIGN_CENTER;
            section1.Add(pg1);
            // The subtitle joins two fixed texts with the unit name gc.Mc and the project name
            // from gc.xmParent.Xmxx.DicData. It uses the font named by id 20568 at size 9, not the
            // report's own fonts.
            iTextSharp.text.Paragraph pg = new iTextSharp.text.Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc
                + NativeCryptoHelper.DecryptPayloadText(24822) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)], pdfCommon.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
            pg.Alignment = Element.ALIGN_LEFT;
            section1.Add(pg);
            #region 绘制子目录表格

            #region 表格列宽度
            // Twelve equal relative widths give every column the same share of the table width.
            float[] HeaderWidths = {
                1f,1f, 1f, 1f,
                1f, 1f, 1f, 1f,
                1f, 1f, 1f, 1f
            };
            #endregion
            PdfPTable table = null;
            //获取表格头字体
            Font tableFontHeader = pdfCommon.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // Every FirstDw item of ListFbfx gets a table, with no zero-total check. The ListCsxm
            // loop below does skip items whose Hj is 0.
            List<DataBaseInterFace.Model.QingBiaoData> fbfxQdMx = gc.ListFbfx.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.FirstDw).ToList();
            foreach (var fbfxQd in fbfxQdMx)
            {
                // A new table is created for each item, so each group is added to the section as
                // its own table.
                table = pdfCommon.CreateTable(HeaderWidths);
                // The header block comes first, then the caption cell, the column headings, the
                // data rows and finally the material detail rows. Changing this call order changes
                // where each part sits in the table.
                InsertXM_SH(pdfCommon, table, fbfxQd, tableFontHeader);
                //初始化表头
                pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20576), 1, 15, 1, 5, tableFont, null);
                //初始化删表头
                InsertDeBt(pdfCommon, table, tableFont);
                InsertDeData(pdfCommon, table, fbfxQd, tableFont, DQInfo);
                // Only ListFbfx groups get the material detail rows from InsertClfMx, and this
                // call also needs the whole ReportData gc.
                InsertClfMx(gc, pdfCommon, table, fbfxQd, tableFont);
                pdfCommon.AddElementToSection(table, section1);
            }
            var csxxmQdMx = gc.ListCsxm.Where(p => p.DataType == DataBaseInterFace.Model.EnumDataType.FirstDw).ToList();
            foreach (var csxmQd in csxxmQdMx)
            {
                // Groups with a zero total are left out of the PDF, matching the Hj != 0 filter in
                // WriteDjcs_Tb_SH.
                if (csxmQd.Hj == 0) continue;
                table = pdfCommon.CreateTable(HeaderWidths);
                // ListCsxm groups use InsertXM and the _SH variants of the heading and data
                // helpers, while ListFbfx groups above use InsertXM_SH with the other variants.
                InsertXM(pdfCommon, table, csxmQd, tableFontHeader);
                //初始化表头
                pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20576), 1, 12, 1, 5, tableFont, null);
                //初始化删表头
                InsertDeBt_SH(pdfCommon, table, tableFont);
                InsertDeData_SH(pdfCommon, table, csxmQd, tableFont, DQInfo);
                pdfCommon.AddElementToSection(table, section1);
            }
            // NewPage is called once, after all tables, so whatever is added to the document next
            // begins on a new page.
            section1.NewPage();
            #endregion
        }


        #region 私有方法


        /// <summary>
        /// Writes the group header block as four label/value pairs. The labels are fixed texts, and
        /// the values are read from fbfxQd.DicData, so any missing key throws KeyNotFoundException
        /// before the table is complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertXM_SH(PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd
            , Font tableFont)
        {
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 2, 1, 5, tableFont, null); //表名称
            // The first two pairs are written with 2 in the argument where the last two pairs use
            // 1.
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 2, 1, 5, tableFont, null);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 2, 1, 5, tableFont, null);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, tableFont, null);
            // Only this value is parsed with ConvertToDecimal and reformatted with ConvertToJe;
            // the other three values are printed exactly as stored in DicData.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]).ToString()), 1, 1, 1, 5, tableFont, null);

            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, tableFont, null);
        }
        #endregion
    }
}
