/*
 * Lays out parts of a construction cost report as iTextSharp tables. Four private helpers fill a
 * 15-column unit-price analysis for one bill item held in a QingBiaoData node. They write, in
 * turn, a code/name/unit/quantity row, a two-level quota header, one row per quota child followed
 * by subtotal, labour-rate, unpriced-material and composite-price rows, and a material-detail
 * block. Each helper emits whole rows whose column spans add up to 15, so they can be appended one
 * after another to the same table. WriteCsxm1_LN separately writes a titled section with a
 * 9-column measures table built from Dwgc.ListCsxm. Values are read from each node's DicData by
 * string key, parsed with WriteCommon.ConvertToDecimal and rounded with WriteCommon.MathRound.
 */
using System;

namespace Alvorio.CreatePdf
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alvorio.CreatePdf;
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using iTextSharp.text.pdf;//表格功能
    using static System.Net.Mime.MediaTypeNames;
    using Image = iTextSharp.text.Image;
    using Rectangle = iTextSharp.text.Rectangle;

    partial class WriteReport
    {
        #region 表
        /// <summary>
        /// Writes one 15-column row of four label/value pairs spanning 2+2, 2+3, 2+1 and 1+2
        /// columns. In AddToCell the first number is the row span and the second the column span.
        /// Values are printed as stored strings, without parsing.
        /// </summary>
        private static void InsertXM_LN(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd,
            Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont);
        }
        //初始化八次表头
        private static void InsertDeBt_LN(PdfCommon pdfCommon, PdfPTable table,
            Font tableFont)
        {
            // The header fills 15 columns over two levels. First come five plain cells (1+2+1+1).
            // Then come two nested five-column tables, each with a caption spanning all five above
            // labour, material and machinery cells and a two-column management-and-profit heading.
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            float[] columnWidth1 = { 1f, 1f, 1f, 1f, 1f };
            // Both nested tables use columnWidth1 and sit in a 5-column span of the outer table,
            // so their sub-columns line up with the five unit-price cells and the five total cells
            // that InsertDeData_LN writes per row.
            PdfPTable ckgcl = pdfCommon.CreatePDFTable(columnWidth1);
            pdfCommon.AddToCell(ckgcl, "单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(ckgcl, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(ckgcl, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(ckgcl, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(ckgcl, "管理费和利润", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, ckgcl, 1, 5);
            PdfPTable cjgcl = pdfCommon.CreatePDFTable(columnWidth1);
            pdfCommon.AddToCell(cjgcl, "合价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(cjgcl, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(cjgcl, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(cjgcl, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(cjgcl, "管理费和利润", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, cjgcl, 1, 5);
        }
        //初始化八次表数据
        private static void InsertDeData_LN(PdfCommon pdfCommon, PdfPTable table,
            QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            // All sums start at zero and grow only inside the loop, so with no De children the
            // subtotal row shows zeros.
            decimal sl = 0;
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            decimal glf = 0;
            decimal lr = 0;
            decimal zcf = 0;
            decimal gdf = 0;
            decimal zjf = 0;
            decimal cjgclRxf = 0;
            decimal cjgclClf = 0;
            decimal cjgclJxf = 0;
            decimal cjgclGlflr = 0;
            decimal cjgclZcf = 0;
            decimal cjgclGdf = 0;
            decimal cjgclLr = 0;
            // Only De-type children become rows. Each row writes 5 descriptive cells, 5 unit-price
            // cells and 5 total cells, matching the header from InsertDeBt_LN.
            foreach (QingBiaoData item in fbfxQd.Children.Where(o =>
                 o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 2, 0, 5, tableFont, "");
                pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
                // The quantity key depends on DQInfo. A case-insensitive match with "DQNanJing"
                // reads "Sl"; any other value reads "Sl_Qd". DQInfo must be non-null because
                // ToLower is called on it.
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    sl = WriteCommon.ConvertToDecimal(item.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(item.DicData["Sl_Qd"]);
                }
                pdfCommon.AddToCell(table, sl.ToString(), 1, 1, 2, 5, tableFont);
                rgf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Rgf"]));
                clf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Clf"]));
                jxf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Jxf"]));
                glf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Glf"]));
                lr = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Lr"]));
                zcf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Zcf"]));
                gdf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Fcf"]));
                zjf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(item.DicData["Rldlfjc"]));
                // Unit prices are printed unrounded. The material column shows the "Fcf" value
                // plus the "Rldlfjc" value, and the two-column cell shows "Glf" plus "Lr".
                pdfCommon.AddToCell(table, rgf.ToString(), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, (gdf + zjf).ToString(), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, jxf.ToString(), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, (glf + lr).ToString(), 1, 2, 2, 5, tableFont);
                //合价计算
                cjgclRxf += Convert.ToDecimal(rgf * sl);
                cjgclClf += Convert.ToDecimal(clf * sl);
                cjgclJxf += Convert.ToDecimal(jxf * sl);
                cjgclGlflr += Convert.ToDecimal(glf * sl);
                cjgclLr += Convert.ToDecimal(lr * sl);
                cjgclZcf += Convert.ToDecimal(gdf * sl);
                cjgclGdf += Convert.ToDecimal(zjf * sl);
                pdfCommon.AddToCell(table, WriteCommon.MathRound(rgf * sl, 2).ToString(), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, (WriteCommon.MathRound(gdf * sl + zjf * sl, 2).ToString()), 1, 1,
                    2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.MathRound(jxf * sl, 2).ToString(), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, (WriteCommon.MathRound(glf * sl + lr * sl, 2).ToString()), 1, 2
                    , 2, 5, tableFont);
            }
            // Two closing rows follow the quota rows. The first holds 人工单价 (3 columns), 小计 (7) and
            // the five rounded subtotals. The second holds the labour rate under 人工单价, then 未计价材料费
            // and its amount.
            pdfCommon.AddToCell(table, "人工单价", 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(cjgclRxf, 2).ToString(), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, (WriteCommon.MathRound(cjgclZcf + cjgclGdf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(cjgclJxf, 2).ToString(), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, (WriteCommon.MathRound(cjgclGlflr + cjgclLr, 2).ToString()), 1, 2, 2, 5, tableFont);
            decimal rgdj = 0;
            rgdj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Rgdj"]);
            // "Rgdj" comes from the bill item, not from the quota rows. It is rounded to 4 places
            // and suffixed with a per-workday unit.
            pdfCommon.AddToCell(table, WriteCommon.MathRound(rgdj, 4).ToString() + "元/工日", 1, 3, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, 5, tableFont);
            decimal zcf_Zjf = 0;
            // The unpriced material amount is the item's "Zcf" plus "Sbf", printed without
            // rounding.
            zcf_Zjf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, zcf_Zjf.ToString(), 1, 5, 2, 5, tableFont);
            // The composite unit price row gives 10 columns to the label and 5 to the item's
            // stored "Dj" string.
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dj"], 1, 5, 2, 5, tableFont);
        }
        /// <summary>
        /// A vertical caption in the first column spans the header row, one row per main material,
        /// and the other-materials and subtotal rows, hence Count + 3. Every row beside it must
        /// fill exactly the remaining 14 columns, or the layout no longer matches the span.
        /// </summary>
        private static void InsertClfMx_LN(Dwgc gc, PdfCommon pdfCommon, PdfPTable table,
            QingBiaoData fbfxQd, Font tableFont)
        {
            // Only entries whose "Zyclbz" is exactly the string "true" count as main materials.
            List<QingBiaoData> listMainRcj = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            int rows = listMainRcj.Count() + 3;
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", rows, 1, 1, 5, tableFont);
            //第一行
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            string rcjName = "";
            string rcjDw = "";
            decimal dj = default;
            decimal hj = default;
            decimal hjzg = default;
            decimal hjckgcl = default;
            QingBiaoData zyclRcjhz = null;
            foreach (QingBiaoData rcj in listMainRcj)
            {
                // Name, unit and unit price come from the project's ListRcjhzMx entry, matched by
                // RcjId compared as text. Quantity and "Hj" come from the item's own entry.
                zyclRcjhz = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (zyclRcjhz != null)
                {
                    // "Mc" and "Gg" are joined with no separator.
                    rcjName = zyclRcjhz.DicData["Mc"] + zyclRcjhz.DicData["Gg"];
                    rcjDw = zyclRcjhz.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(zyclRcjhz.DicData["Dj"]);
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                    pdfCommon.AddToCell(table, rcjName, 1, 7, 0, 5, tableFont, "");
                    pdfCommon.AddToCell(table, rcjDw, 1, 1, 1, 5, tableFont, "");
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont);
                    // Exactly "false" fills the 单价 and 合价 cells and adds hj to hjckgcl. Any other
                    // value moves the price into the two 暂估 columns and adds hj to hjzg.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        hjckgcl += hj;
                        pdfCommon.AddToCell(table, WriteCommon.MathRound(dj, 2).ToString(), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.MathRound(hj, 2).ToString(), 1, 2, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    }
                    else
                    {
                        hjzg += hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.MathRound(dj, 2).ToString(), 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.MathRound(hj, 2).ToString(), 1, 1, 2, 5, tableFont);
                    }
                }
                else
                {
                    // Without a match the row is still written as seven blank cells, because the
                    // caption's row span already counts it.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont);
                }
            }
            // The closing figures come from the bill item. zgdj = "Zgj" / "Sl", or 0 when Sl is 0.
            // The subtotal is "Clf" - zgdj, other materials is subtotal - hjckgcl, and other
            // provisional is zgdj - hjzg. Example: Clf 100, Zgj 60 and Sl 3 give zgdj 20 and
            // subtotal 80; with hjckgcl 50 and hjzg 15, the rows show 30 and 5.
            decimal cgt = 0;
            cgt = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            decimal zgj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            decimal sl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            decimal zgdj = 0;
            if (sl != 0)
            {
                zgdj = zgj / sl;
            }
            decimal clfxj = 0;
            clfxj = cgt - zgdj;
            decimal qtclfhjgj = 0;
            qtclfhjgj = clfxj - hjckgcl;
            decimal qtclfzg = zgdj - hjzg;
            // The label spans the name, unit and quantity columns (9 = 7+1+1). "--" fills each
            // unit-price column, and the amounts go under the two total columns.
            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(qtclfhjgj, 2).ToString(), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(qtclfzg, 2).ToString(), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(clfxj, 2).ToString(), 1, 2, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.MathRound(zgdj, 2).ToString(), 1, 1, 2, 5, tableFont);
            // A borderless spacer across all 15 columns ends the block.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);//增加空行
        }
        #endregion

        #region 部件
        //措施项目
        public static void WriteCsxm1_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //标题
            Paragraph pReportTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pReportTitle.Alignment = Element.ALIGN_CENTER;
            section1.Add(pReportTitle);
            // 字体
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //工程名称
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk gcmc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(gcmc);
            section1.Add(phrase);

            // 添加表格(项目名称)
            float[] columnWidths = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            // Relative widths make the code, name and calculation-base columns four times as wide
            // as the number column.
            PdfPTable table = pdfCommon.CreatePDFTable(columnWidths);
            table.HeaderRows = 1; // 设置第一行为表头
                                  //初始化表头数据
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableFont);

            decimal heji;
            decimal heji2 = 0;
            int num = 1;
            // level holds the Level of the first FenBu item, or -1 when there is none. It decides
            // which QingDan items are printed.
            int level = -1;
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu))
            {
                level = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            // num is shared by all groups, so numbering runs through the whole table rather than
            // restarting per FenBu.
            foreach (QingBiaoData item in gc.ListCsxm)
            {
                // A FenBu row shows only its name and its own "Hj". That amount is not added to
                // heji2, so the total covers the numbered rows only.
                if (item.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    heji = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    pdfCommon.AddToCell(table, item.DicData["Hj"], 1, 1, 2, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    // Every child of a FenBu is printed as a numbered row whatever its DataType,
                    // and its "Hj" is added to the total.
                    foreach (QingBiaoData xmfl in item.Children)
                    {
                        pdfCommon.AddToCell(table, (num++).ToString(), 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, xmfl.DicData["Bh"], 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, xmfl.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
                        pdfCommon.AddToCell(table, xmfl.DicData["Jsjc"], 1, 1, 0, 5, tableFont, "");
                        decimal fl = WriteCommon.ConvertToDecimal(xmfl.DicData["Fl"]);
                        pdfCommon.AddToCell(table, xmfl.DicData["Fl"], 1, 1, 2, 5, tableFont);
                        heji = WriteCommon.ConvertToDecimal(xmfl.DicData["Hj"]);
                        heji2 += heji;
                        pdfCommon.AddToCell(table, xmfl.DicData["Hj"], 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // When a FenBu exists, only QingDan items on the same Level as the first FenBu
                    // are printed; when none exists, every QingDan is. Items of any other type are
                    // not printed.
                    if (level == -1 || item.Level == level)
                    {
                        pdfCommon.AddToCell(table, (num++).ToString(), 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
                        pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableFont, "");
                        decimal fl = WriteCommon.ConvertToDecimal(item.DicData["Fl"]);
                        pdfCommon.AddToCell(table, item.DicData["Fl"], 1, 1, 2, 5, tableFont);
                        heji = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                        heji2 += heji;
                        // "Fl" and "Hj" are printed as stored strings, while heji2 adds the parsed
                        // value.
                        pdfCommon.AddToCell(table, item.DicData["Hj"], 1, 1, 2, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableFont);
                    }
                }
            }
            // The total row is optional. Its label spans the first five columns so the sum,
            // rounded to 4 places, lands in the amount column, followed by three blanks.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumTableFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, sumTableFont);
                pdfCommon.AddToCell(table, WriteCommon.MathRound(heji2, 4).ToString(), 1, 1, 2, 5, sumTableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumTableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumTableFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumTableFont);
            }
            // The table goes into the section only after all rows are written, and the section
            // then ends with a page break.
            pdfCommon.AddInSection(table, section1);
            section1.NewPage();
        }
        #endregion
    }
}
