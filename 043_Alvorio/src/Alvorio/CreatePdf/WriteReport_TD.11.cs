/*
 * Builds a PDF table of a project's itemised works and unit-price measure items, with subtotal and
 * total rows. WriteFbfx_GX opens a section headed by the report title and the project name, then
 * adds a one-row table header. It then walks gc.ListFbfx and, after it, the Cslb == 2 entries of
 * gc.ListCsxm, printing one row per item. Each item's figures go into one of two separate sets of
 * running totals. A shared counter numbers the item rows across both parts. After each part the
 * method prints that part's subtotals, and at the end it prints the sums of both sets before
 * placing the table in the section and ending the section with a page break.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Reads gc.Mc, gc.ListFbfx, gc.ListCsxm and gc.ListJjcx, plus the report's title,
        /// table-header and table-content font settings. Rows are filled cell by cell through
        /// pdfCommon.AddToCell, so the number and order of calls decide which column each value
        /// lands in. The fourth argument works as a column span: in every row the cells add up to
        /// the eight widths declared below.
        /// </summary>
        public static void WriteFbfx_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sHead = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pHeader = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pHeader.Alignment = Element.ALIGN_CENTER;

            sHead.Add(pHeader);

            Font fContentTitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            // The project name line is a fixed label followed by gc.Mc, both in a fixed 9-point
            // black font that does not depend on the report's font settings.
            Phrase pgc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9.0f, 0, iTextSharp.text.Color.BLACK));

            Chunk cgc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9.0f, 0, iTextSharp.text.Color.BLACK));
            pgc.Add(cgc);

            sHead.Add(pgc);


            // Eight columns in the ratio 1:3:5:1:2:2:2:2, for number, code, name and description,
            // unit, quantity, unit price, total, and provisional part. Every row must fill exactly
            // eight columns; for example, a Qd heading row is 1+1+2+1+1+1+1.
            float[] widths = { 1f, 3f, 5f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable tbl = pdfCommon.CreatePDFTable(widths);
            // Marks the first row as a header row, which iTextSharp repeats at the top of each
            // page the table spans. That row is made of the five labels plus the nested amount
            // table.
            tbl.HeaderRows = 1;
            pdfCommon.AddToCell(tbl, "序号", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(tbl, "项目编码", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(tbl, "项目名称及项目特征描述", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(tbl, "计量单位", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(tbl, "工程量", 1, 1, 1, 5, fContentTitle);
            float[] widths2 = { 2f, 2f, 2f };
            // The amount heading is its own three-column table: one label across all three
            // columns, then the three sub-labels beneath it. It is placed into tbl as a single
            // cell spanning the last three columns, so the whole header stays one row of tbl.
            PdfPTable table = pdfCommon.CreatePDFTable(widths2);
            pdfCommon.AddToCell(table, "金  额(元)", 1, 3, 1, 5, fContentTitle);
            pdfCommon.AddToCell(table, "综合单价", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(table, "合价", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(table, "其中：\r暂估价", 1, 1, 1, 5, fContentTitle);
            pdfCommon.AddToCell(tbl, table, 1, 3);

            Font fBodyContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Running totals for the itemised part. hj sums the items' Hj values exactly as read,
            // while the other totals sum per-item products that are each rounded to two places.
            decimal hj = 0;
            decimal fFenBuFenXiang = 0;
            decimal RGFHJ = 0;
            decimal CLFHJ = 0;
            decimal JXFHJ = 0;
            decimal GLFHJ = 0;
            decimal LRHJ = 0;

            decimal qdDj = 0;
            decimal qdHj = 0;

            // A second, separate set of totals for the unit-price measure part. Only the final 合计
            // rows add the two sets together.
            decimal Dj_hj = 0;
            decimal FenBuFenXiang_hj = 0;
            decimal RGFHJ_hj = 0;
            decimal CLFHJ_hj = 0;
            decimal JXFHJ_hj = 0;
            decimal GLFHJ_hj = 0;
            decimal LRHJ_hj = 0;
            // Row number shared by both parts, so measure items continue the numbering of the
            // itemised items. Qd heading rows take no number.
            int index = 1;

            // Holds the Level of the first Qd entry, or -1 when there is none. Loose FbfxGclFbfx
            // entries are printed only when no Qd exists or when their Level equals this one. For
            // example, if the first Qd sits at Level 2, a FbfxGclFbfx entry at Level 3 is skipped.
            int? FbfxSf = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.Qd))
            {
                FbfxSf = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.Qd).Level;
            }
            // preOrderList refers to the same list object as gc.ListFbfx, so SetRelation works on
            // the project's own list. It runs before the loop reads any Children.
            List<QingBiaoData> preOrderList = gc.ListFbfx;
            DataCommon.SetRelation(preOrderList, 0);
            foreach (QingBiaoData qd in preOrderList)
            {
                qdDj = 0;
                qdHj = 0;
                // The per-item values are reset for every entry, so nothing carries over from a
                // previous row.
                decimal Sl = 0;
                decimal Dj = 0;
                decimal rgf1 = 0;
                decimal clf1 = 0;
                decimal zcf1 = 0;
                decimal sbf1 = 0;
                decimal jxf1 = 0;
                decimal glf1 = 0;
                decimal lr1 = 0;

                if (qd.DataType == EnumDataType.Qd)
                {
                    // A Qd entry is printed only when its isSqxm value is exactly the string
                    // "false". Any other value, including a different casing, leaves out both the
                    // heading and all of its children.
                    if (qd.DicData["isSqxm"] == "false")
                    {
                        // GetPartInfo supplies the two amounts shown in the heading row: item 0
                        // goes under the total column and item 1 under the provisional column.
                        // These amounts are only displayed and are not added to any running total.
                        List<decimal> partInfoList = GetPartInfo(qd);

                        pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, qd.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, qd.DicData["Mc"], 1, 2, 0, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(partInfoList[0], 2).ToString()), 1, 1, 2, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(partInfoList[1], 2).ToString()), 1, 1, 2, 5, fBodyContent);
                        // Only children of type FbfxGclFbfx become numbered rows; other children
                        // of the Qd are skipped.
                        foreach (QingBiaoData qdm in qd.Children.Where(o => o.DataType == EnumDataType.FbfxGclFbfx))
                        {
                            pdfCommon.AddToCell(tbl, (index++).ToString(), 1, 1, 1, 5, fBodyContent);
                            pdfCommon.AddToCell(tbl, qdm.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                            pdfCommon.AddToCell(tbl, qdm.DicData["Mc"], 1, 1, 0, 5, fBodyContent);
                            pdfCommon.AddToCell(tbl, qdm.DicData["Dw"], 1, 1, 1, 5, fBodyContent);
                            // The quantity is shown rounded to three places, while the unit price
                            // and total are passed to ConvertToJe as the raw strings.
                            pdfCommon.AddToCell(tbl, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qdm.DicData["Sl"]), 3).ToString(), 1, 1, 2, 5, fBodyContent);
                            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qdm.DicData["Dj"]), 1, 1, 2, 5, fBodyContent);
                            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qdm.DicData["Hj"]), 1, 1, 2, 5, fBodyContent);
                            Sl = WriteCommon.ConvertToDecimal(qdm.DicData["Sl"]);
                            // Dj is the provisional unit price (Zgcldj), not the displayed unit
                            // price, and its product with Sl fills the last column. Traced: Zgcldj
                            // 1.005 with Sl 1 shows 1.005 in the row (rounded to three places),
                            // while the total below adds 1.01 (rounded to two places, away from
                            // zero).
                            Dj = WriteCommon.ConvertToDecimal(qdm.DicData["Zgcldj"]);
                            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dj * Sl), 3).ToString()), 1, 1, 2, 5, fBodyContent);
                            rgf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Rgf"]);
                            clf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Clf"]);
                            zcf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Zcf"]);
                            sbf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Sbf"]);
                            jxf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Jxf"]);
                            glf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Glf"]);
                            lr1 = WriteCommon.ConvertToDecimal(qdm.DicData["Lr"]);
                            // hj adds the Hj string as converted, unrounded. It is rounded only
                            // when the subtotal is printed.
                            hj += WriteCommon.ConvertToDecimal(qdm.DicData["Hj"]);
                            fFenBuFenXiang += Math.Round(Dj * Sl, 2, MidpointRounding.AwayFromZero);
                            RGFHJ += WriteCommon.MathRound(rgf1 * Sl, 2);
                            // The material total folds the Clf, Zcf and Sbf rates together before
                            // multiplying by quantity. Each item's share is rounded to two places
                            // before being added, so the total is a sum of rounded shares; for
                            // example, rates 10.004, 0 and 0 with Sl 3 add 30.01, not 30.012.
                            CLFHJ += WriteCommon.MathRound((clf1 + zcf1 + sbf1) * Sl, 2);
                            JXFHJ += WriteCommon.MathRound(jxf1 * Sl, 2);
                            GLFHJ += WriteCommon.MathRound(glf1 * Sl, 2);
                            LRHJ += WriteCommon.MathRound(lr1 * Sl, 2);
                        }
                    }
                }
                else if (qd.DataType == EnumDataType.FbfxGclFbfx)
                {
                    // Loose item rows outside a Qd must pass the level check set up above. Their
                    // cells and totals then follow the same steps as a Qd child.
                    if (FbfxSf == -1 || qd.Level == FbfxSf)
                    {
                        pdfCommon.AddToCell(tbl, (index++).ToString(), 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, qd.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, qd.DicData["Mc"], 1, 1, 0, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, qd.DicData["Dw"], 1, 1, 1, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Sl"]), 3).ToString(), 1, 1, 2, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qd.DicData["Dj"]), 1, 1, 2, 5, fBodyContent);
                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qd.DicData["Hj"]), 1, 1, 2, 5, fBodyContent);
                        Sl = WriteCommon.ConvertToDecimal(qd.DicData["Sl"]);
                        Dj = WriteCommon.ConvertToDecimal(qd.DicData["Zgcldj"]);
                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dj * Sl), 3).ToString()), 1, 1, 2, 5, fBodyContent);
                        rgf1 = WriteCommon.ConvertToDecimal(qd.DicData["Rgf"]);
                        clf1 = WriteCommon.ConvertToDecimal(qd.DicData["Clf"]);
                        zcf1 = WriteCommon.ConvertToDecimal(qd.DicData["Zcf"]);
                        sbf1 = WriteCommon.ConvertToDecimal(qd.DicData["Sbf"]);
                        jxf1 = WriteCommon.ConvertToDecimal(qd.DicData["Jxf"]);
                        glf1 = WriteCommon.ConvertToDecimal(qd.DicData["Glf"]);
                        lr1 = WriteCommon.ConvertToDecimal(qd.DicData["Lr"]);
                        hj += WriteCommon.ConvertToDecimal(qd.DicData["Hj"]);
                        fFenBuFenXiang += Math.Round(Dj * Sl, 2, MidpointRounding.AwayFromZero);
                        RGFHJ += WriteCommon.MathRound(rgf1 * Sl, 2);
                        CLFHJ += WriteCommon.MathRound((clf1 + zcf1 + sbf1) * Sl, 2);
                        JXFHJ += WriteCommon.MathRound(jxf1 * Sl, 2);
                        GLFHJ += WriteCommon.MathRound(glf1 * Sl, 2);
                        LRHJ += WriteCommon.MathRound(lr1 * Sl, 2);
                    }
                }
            }

            // The itemised subtotal row has its label across six columns, then hj under the total
            // column and the provisional sum under the last column.
            pdfCommon.AddToCell(tbl, "分部分项小计", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(fFenBuFenXiang, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            // Each cost-component row puts its sum under the total column and leaves the
            // provisional column empty, so the row still fills eight columns.
            pdfCommon.AddToCell(tbl, "∑人工费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(RGFHJ, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑材料费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLFHJ, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑机械费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(JXFHJ, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑管理费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(GLFHJ, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑利润", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(LRHJ, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            // Heading row for the measure part: an empty number and code, the label in the name
            // column, and five empty cells.
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "单价措施项目", 1, 1, 0, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            //单价措施项目
            FbfxSf = -1;
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.Qd && o.Cslb == 2))
            {
                FbfxSf = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.Qd && o.Cslb == 2).Level;
            }
            // Only measure entries with Cslb equal to 2 are visited. Entries of any other category
            // are left out of the table and out of its totals.
            foreach (QingBiaoData qd in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                qdDj = 0;
                qdHj = 0;
                decimal Sl = 0;
                decimal Dj = 0;
                decimal rgf1 = 0;
                decimal clf1 = 0;
                decimal zcf1 = 0;
                decimal sbf1 = 0;
                decimal jxf1 = 0;
                decimal glf1 = 0;
                decimal lr1 = 0;

                if (qd.DataType == EnumDataType.Qd)
                {
                    // Unlike the itemised part, there is no isSqxm check here, so every Cslb == 2
                    // Qd gets a heading row.
                    List<decimal> partInfoList = GetPartInfo(qd);

                    pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                    pdfCommon.AddToCell(tbl, qd.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                    pdfCommon.AddToCell(tbl, qd.DicData["Mc"], 1, 2, 0, 5, fBodyContent);
                    pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                    pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
                    // As in the itemised section, the Qd heading amounts are the part totals from
                    // GetPartInfo: item 0, then item 1.
                    pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(partInfoList[0], 2).ToString()), 1, 1, 2, 5, fBodyContent);
                    pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(partInfoList[1], 2).ToString()), 1, 1, 2, 5, fBodyContent);
                    // Child rows are chosen by matching each gc.ListJjcx entry's Fydm against the
                    // child's QfID, so rows come out in ListJjcx order, not child order. A child
                    // whose QfID matches no entry is not printed, and a child matching two entries
                    // is printed and totalled twice. Children are not filtered by DataType here.
                    foreach (QingBiaoData pi in gc.ListJjcx)
                    {
                        foreach (QingBiaoData qdm in qd.Children)
                        {
                            if (pi.DicData["Fydm"] == qdm.DicData["QfID"])
                            {
                                pdfCommon.AddToCell(tbl, (index++).ToString(), 1, 1, 1, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, qdm.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, qdm.DicData["Mc"], 1, 1, 0, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, qdm.DicData["Dw"], 1, 1, 1, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qdm.DicData["Sl"]), 3).ToString(), 1, 1, 2, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qdm.DicData["Dj"]), 1, 1, 2, 5, fBodyContent);
                                pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qdm.DicData["Hj"]), 1, 1, 2, 5, fBodyContent);
                                Sl = WriteCommon.ConvertToDecimal(qdm.DicData["Sl"]);
                                Dj = WriteCommon.ConvertToDecimal(qdm.DicData["Zgcldj"]);
                                pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dj * Sl), 3).ToString()), 1, 1, 2, 5, fBodyContent);

                                rgf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Rgf"]);
                                clf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Clf"]);
                                zcf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Zcf"]);
                                sbf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Sbf"]);
                                jxf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Jxf"]);
                                glf1 = WriteCommon.ConvertToDecimal(qdm.DicData["Glf"]);
                                lr1 = WriteCommon.ConvertToDecimal(qdm.DicData["Lr"]);
                                // These amounts feed the measure totals (the *_hj set), not the
                                // itemised ones.
                                Dj_hj += WriteCommon.ConvertToDecimal(qdm.DicData["Hj"]);
                                FenBuFenXiang_hj += Math.Round(Dj * Sl, 2, MidpointRounding.AwayFromZero);
                                RGFHJ_hj += WriteCommon.MathRound(rgf1 * Sl, 2);
                                CLFHJ_hj += WriteCommon.MathRound((clf1 + zcf1 + sbf1) * Sl, 2);
                                JXFHJ_hj += WriteCommon.MathRound(jxf1 * Sl, 2);
                                GLFHJ_hj += WriteCommon.MathRound(glf1 * Sl, 2);
                                LRHJ_hj += WriteCommon.MathRound(lr1 * Sl, 2);
                            }
                        }
                    }
                }
                else
                {
                    // A non-Qd measure entry is printed only if it is a FbfxGclFbfx at the level
                    // found above and some child of a ListJjcx entry has a Fydm equal to its QfID.
                    // This compares against the children of ListJjcx entries, whereas the Qd
                    // branch compares the entries themselves.
                    foreach (QingBiaoData pi in gc.ListJjcx)
                    {
                        foreach (QingBiaoData qdm in pi.Children)
                        {
                            if (qd.DataType == EnumDataType.FbfxGclFbfx)
                            {
                                if (FbfxSf == -1 || qd.Level == FbfxSf)
                                {
                                    // The entry is printed once for each matching child across all
                                    // ListJjcx entries, and each match adds to the totals again.
                                    if (qdm.DicData["Fydm"] == qd.DicData["QfID"])
                                    {
                                        pdfCommon.AddToCell(tbl, (index++).ToString(), 1, 1, 1, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, qd.DicData["Bh"], 1, 1, 1, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, qd.DicData["Mc"], 1, 1, 0, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, qd.DicData["Dw"], 1, 1, 1, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qd.DicData["Sl"]), 3).ToString(), 1, 1, 2, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qd.DicData["Dj"]), 1, 1, 2, 5, fBodyContent);
                                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(qd.DicData["Hj"]), 1, 1, 2, 5, fBodyContent);
                                        Sl = WriteCommon.ConvertToDecimal(qd.DicData["Sl"]);
                                        Dj = WriteCommon.ConvertToDecimal(qd.DicData["Zgcldj"]);
                                        pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dj * Sl), 3).ToString()), 1, 1, 2, 5, fBodyContent);

                                        rgf1 = WriteCommon.ConvertToDecimal(qd.DicData["Rgf"]);
                                        clf1 = WriteCommon.ConvertToDecimal(qd.DicData["Clf"]);
                                        zcf1 = WriteCommon.ConvertToDecimal(qd.DicData["Zcf"]);
                                        sbf1 = WriteCommon.ConvertToDecimal(qd.DicData["Sbf"]);
                                        jxf1 = WriteCommon.ConvertToDecimal(qd.DicData["Jxf"]);
                                        glf1 = WriteCommon.ConvertToDecimal(qd.DicData["Glf"]);
                                        lr1 = WriteCommon.ConvertToDecimal(qd.DicData["Lr"]);
                                        Dj_hj += WriteCommon.ConvertToDecimal(qd.DicData["Hj"]);
                                        FenBuFenXiang_hj += Math.Round(Dj * Sl, 2, MidpointRounding.AwayFromZero);
                                        RGFHJ_hj += WriteCommon.MathRound(rgf1 * Sl, 2);
                                        CLFHJ_hj += WriteCommon.MathRound((clf1 + zcf1 + sbf1) * Sl, 2);
                                        JXFHJ_hj += WriteCommon.MathRound(jxf1 * Sl, 2);
                                        GLFHJ_hj += WriteCommon.MathRound(glf1 * Sl, 2);
                                        LRHJ_hj += WriteCommon.MathRound(lr1 * Sl, 2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The measure subtotal rows mirror the itemised ones but read the *_hj totals.
            pdfCommon.AddToCell(tbl, "单价措施小计", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(Dj_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(FenBuFenXiang_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑人工费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(RGFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑材料费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑机械费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(JXFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑管理费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(GLFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑利润", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(LRHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            // The grand total rows add the two sets and round the sum once. Since hj and Dj_hj
            // were summed unrounded, the first figure can differ from adding the two printed
            // subtotals: 10.004 and 10.004 print as 10.00 each but 20.01 together. The other sets
            // hold two-place values already, so they cannot differ this way.
            pdfCommon.AddToCell(tbl, "合计", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj + Dj_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(fFenBuFenXiang + FenBuFenXiang_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑人工费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(RGFHJ + RGFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑材料费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(CLFHJ + CLFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑机械费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(JXFHJ + JXFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑管理费", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(GLFHJ + GLFHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "∑利润", 1, 6, 1, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, WriteCommon.ConvertToJe(WriteCommon.MathRound(LRHJ + LRHJ_hj, 2).ToString()), 1, 1, 2, 5, fBodyContent);
            pdfCommon.AddToCell(tbl, "", 1, 1, 1, 5, fBodyContent);

            // The finished table is added to the section only after all rows exist. NewPage on the
            // section then puts a page break after it, so whatever is written next starts on a
            // fresh page.
            pdfCommon.AddInSection(tbl, sHead);
            sHead.NewPage();
        }

    }
}
