/*
 * Renders a PDF section with a titled table that, for each qualifying item of a project, lists the
 * resources used by that item's children, with quantities summed across children and priced by
 * market price. WriteQdfyjs_HN prepares the section, fonts and title, builds one table, and calls
 * WriteAggregatedRows once per item of gc.ListFbfx that has entries in its own ListRcjhzMx. Every
 * item appends its own header, detail rows and total row to that same table. Resource details come
 * from gc.ListRcjhzMx, matched by Pid against each resource's RcjId. The table is added to the
 * section only after all items are written, and then a new page is started.
 */
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes the report as one section whose single table holds a block per item; chapter,
        /// title and font settings come from report, and every section, font and cell operation
        /// goes through pdfCommon.
        /// </summary>
        public static void WriteQdfyjs_HN(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.lxofETHI4S(1);
            Section sec = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            pdfCommon.hinf9qYtcN(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.hinf9qYtcN(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Only the table content font is kept, and WriteAggregatedRows uses it for every cell,
            // captions included.
            Font TDfont = pdfCommon.hinf9qYtcN(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The title font is built inline and applies only to this centered paragraph.
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.hinf9qYtcN(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            sec.Add(p);
            //开始创建表

            float[] widths = { 1f, 3f, 4f, 2f, 2f, 2f };
            // Relative column widths: the second and third columns are three and four times the
            // first, and the last three are twice the first.
            PdfPTable table = pdfCommon.CreateTable(widths);//列宽;

            // When the project has no resource summary entries, no resource could match in
            // WriteAggregatedRows, so the loop is skipped and the table is added with no rows.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Only items with their own summary entries get a block, but the lookups inside
                // still search the project-wide gc.ListRcjhzMx.
                foreach (var data in gc.ListFbfx.Where(x => x.ListRcjhzMx.Count > 0))
                {
                    WriteAggregatedRows(data, gc, table, pdfCommon, TDfont);
                }
            }

            // The table is added once, after all blocks, so the blocks appear in the order of
            // gc.ListFbfx.
            pdfCommon.AddElementToSection(table, sec);

            sec.NewPage();
        }

        #region 人材机分析详表

        /// <summary>
        /// 人材机分析详表
        /// </summary>
        private static void WriteAggregatedRows(DataBaseInterFace.Model.QingBiaoData model, DataBaseInterFace.Model.Dwgc gc, PdfPTable table, PdfReportWriter pdfCommon, Font font)
        {
            #region header
            // Block header: gc.Mc, model.Bh, model.Dw, model.Mc and the formatted model.Sl are
            // each appended to a fixed prefix string and written through WGF2jNUC4g.
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc, font, 1, 6);
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(24386), font, 1, 4);
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(53794) + model.Bh, font, 1, 6);
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(53808) + model.Dw, font, 1, 4);
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(53818) + model.Mc, font, 1, 6);
            string sl = WriteCommon.ConvertToJe(model.Sl.ToString());
            WGF2jNUC4g(table, Resources.NativeCryptoHelper.DecryptPayloadText(53832) + sl, font, 1, 4);
            // Column captions for the detail rows; the price caption is passed 1, 2 where most
            // others pass 2, 1.
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 2, 1, 1, 5, font);//序号
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53842), 2, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53850), 2, 1, 1, 5, font);//编号
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20982), 2, 1, 1, 5, font);//名称
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(20694), 2, 1, 1, 5, font);//单位
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53880), 2, 1, 1, 5, font);//数量
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53898), 1, 2, 1, 5, font);//价格(元)_div_合价(元)
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(26748), 2, 1, 1, 5, font);//单价
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(36362), 2, 1, 1, 5, font);//合价
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53914), 1, 1, 1, 5, font);//主材费（元）
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(53922), 1, 1, 1, 5, font);//市场价(元)
            #endregion

            #region 数据
            // Keyed by RcjId; each inner dictionary holds one resource's display fields and its
            // running quantity, all stored as strings.
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
            foreach (DataBaseInterFace.Model.QingBiaoData data2 in model.Children)
            {
                //对明细数据里边的单条数据hzmx明细 进行处理
                foreach (DataBaseInterFace.Model.QingBiaoData data in data2.ListRcj)
                {
                    // Only the first summary entry with a matching Pid is used; a resource with no
                    // match is skipped and adds nothing to the quantities or the total.
                    var has = gc.ListRcjhzMx.Where(x => x.Pid == data.RcjId).FirstOrDefault();
                    if (has != null)
                    {
                        // The first occurrence of an RcjId fixes the name, unit, prices and code;
                        // later occurrences only add to the quantity.
                        if (!dic.ContainsKey(data.RcjId))
                        {
                            //根据人材机id不一样，进来给字典赋值,
                            //一个人材机有多个数量，先拿出这个人材机的数量*多个人材机的数量cj
                            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
                            // Quantity is the resource's amount times the child's quantity, e.g. 2
                            // × 3 = 6.
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53930), (data.Sl * data2.Sl).ToString());
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12252), has.Mc);
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12328), has.Dw);
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12366), has.Dj.ToString());
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25822), has.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25822)]);//主材费
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(25836), has.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(25836)]);//市场价
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(12214), has.Bh);
                            dicTemp.Add(Resources.NativeCryptoHelper.DecryptPayloadText(53944), has.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(53944)]);//暂估价
                            dic.Add(data.RcjId, dicTemp);
                        }
                        else
                        {
                            // The stored quantity string is parsed back, with a fixed fallback
                            // string used when it is empty, and the new product is added; e.g. a
                            // second occurrence with 1 × 4 turns 6 into 10.
                            decimal val = Convert.ToDecimal((dic[data.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dic[data.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]));
                            dic[data.RcjId][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] = (val + (data.Sl * data2.Sl)).ToString();
                        }
                    }
                }
            }

            #region 数据显示
            // index numbers the rows from 1 within this item's block, and zonghejia collects the
            // block total.
            int index = 1;
            decimal zonghejia = 0;
            foreach (string id in dic.Keys)
            {
                decimal val = Convert.ToDecimal((dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(53930)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(53930)]));/*数量*/

                // Each resource writes ten cells: index, code, name, unit, quantity, price, market
                // price, an empty cell, amount and an empty cell.
                pdfCommon.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, font);//序号
                pdfCommon.AddTableCell(table, dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, font);//编号
                // Name and unit go through ugAfANVI80 with an extra fixed string argument instead
                // of AddTableCell.
                pdfCommon.ugAfANVI80(table, dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));/*名称*/
                pdfCommon.ugAfANVI80(table, dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                // The displayed quantity is rounded to 3 places, but the amount below uses the
                // unrounded val.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(val, 3).ToString()), 1, 1, 2, 5, font);//数量
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 1, 2, 5, font);//价格(元)
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(25836)]), 1, 1, 2, 5, font);//市场价

                
                // The amount is priced from the market price value, with the same fallback when
                // that value is empty.
                decimal ljf = Convert.ToDecimal((dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(25836)] == "" ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : dic[id][Resources.NativeCryptoHelper.DecryptPayloadText(25836)]));

                /*甲供材定价没有，置为空*/
                pdfCommon.AddTableCell(table, "", 1, 1, 2, 5, font);//甲供材定价
                // Amount is market price times total quantity, rounded to 2 places, e.g. 12.5 × 10
                // = 125.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ljf * val, 2).ToString()), 1, 1, 2, 5, font);//主材费（元）
                pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, font);

                // The total adds the same rounded amounts that are displayed, so it matches the
                // sum of the shown amounts.
                zonghejia += WriteCommon.MathRound(ljf * val, 2);
            }
            #endregion

            // Total row: an empty cell, a caption, five empty cells, the total and a final empty
            // cell.
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(54002), 1, 2, 1, 5, font);//合价(元)
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            // The accumulated total is rounded again to 2 places before formatting.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zonghejia, 2).ToString()), 1, 1, 2, 5, font);//主材费（元）
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, font);
            #endregion
        }

        #endregion
    }
}
