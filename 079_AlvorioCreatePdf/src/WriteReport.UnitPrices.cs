/*
 * Builds the tender unit-price analysis part of a PDF report with iTextSharp. WriteZhdj opens a
 * section, writes the title and project line, then adds one fifteen-column table per QingDan item:
 * first those from gc.ListFbfx, then those from gc.ListCsxm. Each table is filled by four helpers
 * called in a fixed order. InsertXM writes the item heading, InsertDeBt the price header,
 * InsertDeData one row per De child plus subtotal and unit-price rows, and InsertClfMx the
 * material detail block. A PdfPTable fills cells left to right and wraps at its column count, so
 * in every row the helpers write, the column numbers add up to 15; the call order and those
 * numbers must stay in step. Amounts are read as strings from DicData, converted with WriteCommon
 * helpers and formatted with ConvertToJe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region-------招标图纸预算书--------
        /// <summary>
        /// 招标图纸预算书
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZhdj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon,string DQInfo)
        {
            // A new page is requested before the section is created, so the title and the item
            // tables follow it.
            pdfCommon.NewPage(1);
            Section s = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            s.Add(pTitle);
            // The project line shows the name, then the code in parentheses: Mc "A" and Bh "001"
            // give "工程名称：A(001)", followed by two line breaks before the first table.
            Paragraph pGcmc = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            pGcmc.Alignment = Element.ALIGN_LEFT;
            s.Add(pGcmc);
            // Fifteen equal widths form the grid that every helper fills; each row written below
            // adds up to exactly 15 columns, so changing this count means changing the column
            // numbers in every helper.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable tableFbfxQD = null;
            // Fonts are built once and shared by all tables: the header font only for the InsertXM
            // heading row, the content font for everything else.
            Font tableFontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            //分部分项清单
            foreach (var fbfxQd in gc.ListFbfx.Where(o => { return o.DataType == EnumDataType.QingDan; }))
            {
                // A fresh table per item makes each QingDan item its own block in the section; the
                // helpers must run in this order because cells land in rows in the order they are
                // added.
                tableFbfxQD = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, tableFbfxQD, fbfxQd, tableFontHeader);
                // A caption row across all 15 columns sits between the item heading and the price
                // header.
                pdfCommon.AddToCell(tableFbfxQD, "清单综合单价组成明细", Element.ALIGN_CENTER, 15, 1, 5, tableFontContent);
                InsertDeBt(pdfCommon, tableFbfxQD, tableFontContent);
                InsertDeData(pdfCommon, tableFbfxQD, fbfxQd, tableFontContent, DQInfo);
                InsertClfMx(gc, pdfCommon, tableFbfxQD, fbfxQd, tableFontContent);
                pdfCommon.AddInSection(tableFbfxQD, s);
            }
            //措施项目
            foreach (var fbfxQd in gc.ListCsxm.Where(o => { return o.DataType == EnumDataType.QingDan; }))
            {
                // Measure items get the same layout and are written after all ListFbfx items; in
                // both lists only entries with DataType QingDan produce a table.
                tableFbfxQD = pdfCommon.CreatePDFTable(widths);
                InsertXM(pdfCommon, tableFbfxQD, fbfxQd, tableFontHeader);
                pdfCommon.AddToCell(tableFbfxQD, "清单综合单价组成明细", Element.ALIGN_CENTER, 15, 1, 5, tableFontContent);
                InsertDeBt(pdfCommon, tableFbfxQD, tableFontContent);
                InsertDeData(pdfCommon, tableFbfxQD, fbfxQd, tableFontContent, DQInfo);
                InsertClfMx(gc, pdfCommon, tableFbfxQD, fbfxQd, tableFontContent);
                pdfCommon.AddInSection(tableFbfxQD, s);
            }
            // The section ends with a page break, so whatever follows starts on a new page.
            s.NewPage();
        }
        #region----招标--插入项目----
        /// <summary>
        /// 插入项目编码、名称、单位、工程量
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        private static void InsertXM(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Heading row: four label and value pairs of 2+2+2+3+2+1+1+2 columns fill the 15
            // columns, with values taken from the item's Bh, Mc, Dw and Sl.
            pdfCommon.AddToCell(table, "项目编码", Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "计量单位", Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "工程量", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont);
        }
        #endregion
        #region----招标--插入单价合价表头----
        /// <summary>
        /// 插入单价、合价表头
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        private static void InsertDeBt(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            // The left part of the header covers 1+2+1+1 = 5 columns for quota code, name, unit
            // and quantity, matching the five leading cells of each De row in InsertDeData.
            pdfCommon.AddToCell(table, "定额编号", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            // Each nested table has five equal columns: a caption row across all five, then the
            // five cost headings. Each nested table is placed in one cell five columns wide,
            // giving 5+5+5 = 15 with the left part.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f };
            var tableDj = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableDj, "单价", Element.ALIGN_CENTER, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, "人工费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, "材料费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, "机械费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, "管理费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableDj, "利润", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, tableDj, 1, 5);
            // The total-price header reuses the same widths and headings, so its columns line up
            // with the five line-total cells written for each De row.
            var tableTotalPrice = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTotalPrice, "合价", Element.ALIGN_CENTER, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(tableTotalPrice, "人工费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableTotalPrice, "材料费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableTotalPrice, "机械费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableTotalPrice, "管理费", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(tableTotalPrice, "利润", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, tableTotalPrice, 1, 5);
        }
        #endregion
        #region----招标--定额单价及合价----
        /// <summary>
        /// 定额及合价数据
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        private static void InsertDeData(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            // Quantity and the dj_ unit prices are overwritten on each De row; only the hj_ sums
            // carry across rows. They start at zero, so an item with no De children still gets a
            // subtotal row computed from zero.
            decimal sl = 0;
            decimal dj_Rgf = 0;
            decimal dj_Clf = 0;
            decimal dj_Jxf = 0;
            decimal dj_Glf = 0;
            decimal dj_Lr = 0;
            decimal dj_Zcf = 0;
            decimal dj_Fcf = 0;
            decimal hj_Rgf = 0;
            decimal hj_Clf = 0;
            decimal hj_Jxf = 0;
            decimal hj_Glf = 0;
            decimal hj_Lr = 0;
            decimal hj_Fcf = 0;
            // Only direct children with DataType De produce rows, each 1+2+1+1+5+5 = 15 columns
            // wide.
            foreach (var de in fbfxQd.Children.Where(o => { return o.DataType == EnumDataType.De; }))
            {
                pdfCommon.AddToCell(table, de.DicData["Bh"], Element.ALIGN_CENTER, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, de.DicData["Mc"], 1, 2, 0, 5, tableFont, "");
                pdfCommon.AddToCell(table, de.DicData["Dw"], Element.ALIGN_CENTER, 1, 1, 5, tableFont, "");
                // The region check ignores case. For DQNanJing the quota's own Sl is used,
                // otherwise Sl_Qd. DQInfo must not be null, or ToLower throws.
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    sl = WriteCommon.ConvertToDecimal(de.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(de.DicData["Sl_Qd"]);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, 2, 5, tableFont);
                //定额单价
                dj_Rgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Rgf"]), 2);
                dj_Clf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Clf"]), 2);
                dj_Jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Jxf"]), 2);
                dj_Glf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Glf"]), 2);
                dj_Lr = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Lr"]), 2);
                dj_Zcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Zcf"]), 2);
                dj_Fcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(de.DicData["Fcf"]), 2);
                // The second unit-price cell, under the 材料费 heading, is filled from Fcf; the line
                // totals and the subtotal row use the same Fcf order, so all three stay in
                // matching columns.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj_Rgf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj_Fcf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj_Jxf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj_Glf.ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dj_Lr.ToString()), 1, 1, 2, 5, tableFont);
                //求和
                hj_Rgf += WriteCommon.MathRound(dj_Rgf * sl, 2);
                hj_Clf += WriteCommon.MathRound(dj_Clf * sl, 2);
                hj_Jxf += WriteCommon.MathRound(dj_Jxf * sl, 2);
                hj_Glf += WriteCommon.MathRound(dj_Glf * sl, 2);
                hj_Lr += WriteCommon.MathRound(dj_Lr * sl, 2);
                hj_Fcf += WriteCommon.MathRound(dj_Fcf * sl, 2);
                //定额合价数据
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_Rgf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_Fcf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_Jxf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_Glf * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_Lr * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
            }
            //综合人工工日、小计
            pdfCommon.AddToCell(table, "综合人工工日", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_Rgf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_Fcf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_Jxf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_Glf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_Lr, 2).ToString()), 1, 1, 2, 5, tableFont);
            //综合人工工日、未计价材料费和综合单价
            decimal dj_zgr = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgr"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj_zgr, 4).ToString()) + "工日", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, 5, tableFont);
            // Unpriced material is the item's Zcf plus Sbf, shown unrounded across the five total
            // columns (3+7+5). A second row follows with a 10-column label and the item's Dj
            // across 5 columns.
            decimal hj_Wjjclf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj_Wjjclf.ToString()), 1, 5, 2, 5, tableFont); pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont);
        }
        #endregion
        #region----招标--插入材料明细表-----
        /// <summary>
        /// 插入材料明细
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        private static void InsertClfMx(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Only resources whose Zyclbz is exactly the string "true" are listed; the comparison
            // is case-sensitive, so "True" is left out.
            List<QingBiaoData> listRcj = fbfxQd.ListRcj.Where(o => { return o.DicData["Zyclbz"] == "true"; }).ToList();
            // The vertical label cell spans the header row, one row per listed resource and the
            // two summary rows; with 3 resources it spans 6 rows.
            int count = listRcj.Count + 3;
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", count, 1, 1, 5, tableFont);
            // Header columns 7+1+1+1+2+1+1 = 14 plus the label column make 15; every data and
            // summary row below keeps this 14-column shape.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", Element.ALIGN_CENTER, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", Element.ALIGN_CENTER, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            string mc = "";
            string dw = "";
            decimal dj;
            decimal hj;
            decimal hjZgj = 0;
            decimal hjZgg = 0;
            QingBiaoData fbfxQdRcj = null;
            Dictionary<string, QingBiaoData> dicRcjZy = new Dictionary<string, QingBiaoData>();
            // The project-wide resource summary is indexed by RcjId and rebuilt on every call;
            // when an RcjId appears more than once, the first entry is kept.
            foreach (var item in gc.ListRcjhzMx)
            {
                if (!dicRcjZy.ContainsKey(item.RcjId))
                {
                    dicRcjZy.Add(item.RcjId, item);
                }
            }
            foreach (var rcj in listRcj)
            {
                // TryGetValue sets fbfxQdRcj to null when the id is absent, so a value from an
                // earlier pass never carries into this row.
                dicRcjZy.TryGetValue(rcj.RcjId, out fbfxQdRcj);
                if (fbfxQdRcj != null)
                {
                    // Name (Mc and Gg joined with no separator), unit and unit price come from the
                    // summary entry, while quantity and total come from the item's own resource
                    // record.
                    mc = fbfxQdRcj.DicData["Mc"] + fbfxQdRcj.DicData["Gg"];
                    dw = fbfxQdRcj.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(fbfxQdRcj.DicData["Dj"]);
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                    pdfCommon.AddToCell(table, mc, 1, 7, 0, 5, tableFont, "");
                    pdfCommon.AddToCell(table, dw, Element.ALIGN_CENTER, 1, 1, 5, tableFont, "");
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont);
                    // Only the exact string "false" counts as not provisional: such rows fill the
                    // normal price columns and add to hjZgj. Any other value fills the two
                    // provisional columns and adds to hjZgg.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        hjZgj += hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 2, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    }
                    else
                    {
                        hjZgg += hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, tableFont);
                    }
                }
                else
                {
                    // A resource with no summary entry still writes a blank 14-column row, which
                    // keeps the number of rows equal to the span set for the label cell.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                }
            }
            decimal zj = 0;
            decimal zjCl = 0;
            decimal qtclf = 0;
            decimal zgclf = 0;
            decimal zjclf = 0;
            //1.求出子项材料，主要材料的值。
            decimal qdHjf_Clf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            zgclf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            zj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            if (zj != 0)
            {
                zgclf = zgclf / zj;
            }
            else
            {
                zgclf = 0;
            }
            zjCl = qdHjf_Clf - zgclf;
            // 把子目主材的小计的主要材料费减去
            qtclf = zjCl - hjZgj;
            // 把子目主材的小计的主要暂估材料费减去
            zjclf = zgclf - hjZgg;

            // Both summary rows use a 9-column label, then "--" under unit price, the amount under
            // the 2-column total, "--" under the provisional unit price, and the provisional
            // amount, matching the 14-column shape.
            pdfCommon.AddToCell(table, "其他材料费", Element.ALIGN_CENTER, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtclf, 2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjclf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", Element.ALIGN_CENTER, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjCl, 2).ToString()), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", Element.ALIGN_CENTER, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgclf, 2).ToString()), 1, 1, 2, 5, tableFont);
            // A row of blank lines across all 15 columns ends the table and separates this item
            // from the next one.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }
        #endregion
        #endregion
    }
}
