/*
 * Writes the detail and summary parts of a bill-of-quantities PDF report with iTextSharp, reading
 * every value from the string dictionaries (DicData) of QingBiaoData records. Two private helpers
 * add rows to a table they are handed. One adds a bill item's quota rows with unit and extended
 * costs, followed by summary rows. The other adds its main-material breakdown with remainder and
 * subtotal rows. Each public writer builds a whole section in the same order: page break, section
 * under chap, centred title, project-name line, a table with a repeating header, body rows from a
 * Dwgc list, an optional sum row, then AddInSection and sec.NewPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;


namespace Alvorio.CreatePdf
{
    internal partial class WriteReport_TD
    {
        /// <summary>
        /// Adds one row per De child of fbfxQd, then three summary rows. Per-row spans total 15
        /// (1+2+1+1+5+5), and so do the summary rows (3+7+5, 3+7+5, 10+5). The cells therefore line
        /// up only in a 15-column table. DQInfo must not be null, because it is lowercased before
        /// comparing.
        /// </summary>
        private static void InsertDeData(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont, string DQInfo)
        {
            // These running totals add up the per-row extended amounts. Each addend is already
            // rounded to 2 places, so every total is the sum of the printed row values, not a
            // rounded product of summed prices.
            decimal rgfhj = 0;
            decimal clfhj = 0;
            decimal fcfhj = 0;
            decimal jxfhj = 0;
            decimal glfhj = 0;
            decimal lrhj = 0;
            // Children of any other DataType get no row. With no De children the totals stay 0,
            // while the later rows still print values read from fbfxQd itself.
            foreach (QingBiaoData fs in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                //项目编码
                pdfCommon.AddToCell(table, fs.DicData["Bh"], 1, 1, 1, 5, tableFont, null);
                //项目名称
                pdfCommon.AddToCell(table, fs.DicData["Mc"], 1, 2, 0, 5, tableFont, null);
                //计量单位
                pdfCommon.AddToCell(table, fs.DicData["Dw"], 1, 1, 1, 5, tableFont, null);
                // The quantity source depends on DQInfo, and it multiplies every unit cost below.
                decimal gcl = 0;
                // Both sides are lowercased, so any casing of DQNanJing reads Sl and any other
                // DQInfo reads Sl_Qd.
                if (DQInfo.ToLower()== "DQNanJing".ToLower())
                {
                    gcl = WriteCommon.ConvertToDecimal(fs.DicData["Sl"]);
                }
                else
                {
                    gcl = WriteCommon.ConvertToDecimal(fs.DicData["Sl_Qd"]);
                }
                //工程量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(gcl.ToString()), 1, 1, 2, 5, tableFont, null);
                //人工费
                decimal rgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Rgf"]), 2);
                //材料费
                decimal clf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Clf"]), 2);
                //机械费
                decimal jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Jxf"]), 2);
                //管理费
                decimal glf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Glf"]), 2);
                //利润
                decimal lr = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Lr"]), 2);
                //暂估价
                decimal zgjf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Zcf"]), 2);
                //非材料费
                decimal fcf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fs.DicData["Fcf"]), 2);
                //人工费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, 2, 5, tableFont, null);
                //材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fcf.ToString()), 1, 1, 2, 5, tableFont, null);
                //机械费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, 2, 5, tableFont, null);
                //管理费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(glf.ToString()), 1, 1, 2, 5, tableFont, null);
                //利润
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(lr.ToString()), 1, 1, 2, 5, tableFont, null);
                //小计
                rgfhj += WriteCommon.MathRound(rgf * gcl, 2);
                // As with rgfhj just above, each unit cost times gcl is rounded to 2 places before
                // it is added. For example, rgf 12.35 with gcl 3 gives 37.05, which is added to
                // rgfhj and printed again in the extended-cost cell below.
                clfhj += WriteCommon.MathRound(clf * gcl, 2);
                jxfhj += WriteCommon.MathRound(jxf * gcl, 2);
                glfhj += WriteCommon.MathRound(glf * gcl, 2);
                lrhj += WriteCommon.MathRound(lr * gcl, 2);
                // The summary row prints fcfhj, not clfhj, in its material column, which matches
                // the per-row cells that show fcf rather than clf.
                fcfhj += WriteCommon.MathRound(fcf * gcl, 2);
                //人工费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgf * gcl, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                //材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fcf * gcl, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                //机械费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jxf * gcl, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                //管理费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(glf * gcl, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                //利润
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(lr * gcl, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            }
            // The summary labels span 3 and 7 columns. They are followed by the five totals in the
            // same order as the row cells: rgf, fcf, jxf, glf, lr.
            pdfCommon.AddToCell(table, "综合人工工日", 1, 3, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgfhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fcfhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jxfhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(glfhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(lrhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            // Zgr comes straight from the bill item, not from the De rows. It is rounded to 4
            // places and printed with 工日 appended.
            decimal zgr = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgr"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgr, 4).ToString()) + "工日", 1, 3, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, 5, tableFont, null);
            // Unpriced material is the item's Zcf plus its Sbf, printed unrounded. For example,
            // Zcf 120.5 and Sbf 30 give 150.5.
            decimal clf_wjjcl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((clf_wjjcl).ToString()), 1, 5, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, 5, tableFont, null);
            // The composite unit price is the item's stored Dj string, only formatted by
            // ConvertToJe and not recomputed from the rows above.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont, null);
        }
        /// <summary>
        /// Adds the material-detail block for one bill item: a header row, one row per flagged main
        /// material, a remainder row and a subtotal row. The vertical label occupies the first
        /// column of every row in the block, so the rows after the first carry 14 spans
        /// (7+1+1+1+2+1+1 or 9+1+2+1+1), giving 15 columns in all.
        /// </summary>
        private static void InsertClfMx(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // A material gets its own row only when Zyclbz is the exact string "true", so case
            // matters. Everything else ends up in the 其它材料费 remainder further down.
            List<QingBiaoData> listZyclf = fbfxQd.ListRcj.Where(o => o.DicData["Zyclbz"] == "true").ToList();
            // The rows covered by the label are one header, one per listed material and two
            // summary rows. For example, four materials give 7.
            int hb = listZyclf.Count + 3;
            // hb goes in the slot other calls fill with 1, so this label cell runs down the whole
            // block. If hb and the number of rows written below ever differ, the grid shifts.
            pdfCommon.AddToCell(table,
                "材\n"
                + "料\n"
                + "费\n"
                + "明\n"
                + "细\n"
                , hb, 1, 1, 5, tableFont, null);
            //主要材料名称
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont, null);
            //单位
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont, null);
            //数量
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont, null);
            //单价
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont, null);
            //合价
            pdfCommon.AddToCell(table, "合价(元)", 1, 2, 1, 5, tableFont, null);
            //暂估单价
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont, null);
            //暂估合价
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont, null);
            // These hold the current material's values. Each matched iteration overwrites all four
            // before printing them.
            string name = "";//主要材料名称
            string dw = "";//单位
            decimal dj = 0;//单价
            decimal hj = 0;//合价
            // zgj and clfhj collect the unrounded Hj of listed provisional and priced materials.
            // The remainder rows subtract them.
            decimal zgj = 0;//暂估合价
            decimal clfhj = 0;//材料费合计

            QingBiaoData rcjhzmx = null;
            foreach (QingBiaoData rcj in listZyclf)
            {
                // RcjId is compared as a string, and the first summary record with that id is
                // used. With no match the row is printed blank.
                rcjhzmx = gc.ListRcjhzMx.FirstOrDefault(o => o.RcjId.ToString() == rcj.DicData["RcjId"]);
                if (rcjhzmx != null)
                {
                    // Name and spec are joined with no separator. Description, unit and unit price
                    // come from the summary record, while quantity and Hj come from this item's
                    // own row.
                    name = rcjhzmx.DicData["Mc"] + rcjhzmx.DicData["Gg"];
                    dw = rcjhzmx.DicData["Dw"];
                    dj = WriteCommon.ConvertToDecimal(rcjhzmx.DicData["Dj"]);
                    hj = WriteCommon.ConvertToDecimal(rcj.DicData["Hj"]);
                    pdfCommon.AddToCell(table, name, 1, 7, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, dw, 1, 1, 1, 5, tableFont, null);
                    pdfCommon.AddToCell(table, rcj.DicData["Sl"], 1, 1, 2, 5, tableFont, null);
                    // Only the exact string "false" is treated as priced. Any other Zgjbz, "False"
                    // included, sends the amount to the provisional columns.
                    if (rcj.DicData["Zgjbz"] == "false")
                    {
                        clfhj += hj;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj, 2)).ToString()), 1, 2, 2, 5, tableFont, null);
                        // Empty provisional cells keep a priced row at 14 spans. The else branch
                        // mirrors this with empty priced cells.
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    }
                    else
                    {
                        zgj += hj;
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
                    }
                }
                else
                {
                    // Seven empty cells with the same spans keep the grid aligned when no summary
                    // record is found. Nothing is added to either total in this case.
                    pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 2, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableFont, null);
                }
            }

            decimal cgrhj = 0;
            decimal cgr = 0;
            decimal sbf = 0;
            decimal clf = 0;
            decimal qtclf = 0;//其它材料费
            decimal qtzgj = 0;//其它暂估合价
            // cgr takes the item's Clf, cgrhj its Zgj and sbf its Sl.
            cgr = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Clf"]);
            cgrhj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zgj"]);
            sbf = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sl"]);
            //综合合价=定额暂估合价/工程量
            if (sbf != 0)
            {
                // Dividing by Sl turns Zgj into a per-unit value comparable with Clf. Decimal
                // division by zero throws, so a zero Sl yields 0 instead.
                cgrhj = cgrhj / sbf;
            }
            else
            {
                cgrhj = 0;
            }
            // Worked example: Clf 100, Zgj 60 and Sl 2 give cgrhj 30 and clf 70. If the listed
            // priced Hj sum is 50 and the listed provisional sum is 25, qtclf is 20 and qtzgj is
            // 5.
            clf = cgr - cgrhj;
            // The remainders are printed exactly as computed, so they go negative when the listed
            // Hj values exceed the item's figures.
            qtclf = clf - clfhj;
            qtzgj = cgrhj - zgj;
            // Label spans 9 plus four cells (1+2+1+1) make 14, matching the material rows under
            // the vertical label.
            pdfCommon.AddToCell(table, "其它材料费", 1, 9, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(qtclf, 2)).ToString()), 1, 2, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(qtzgj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            // The subtotal shows clf and the per-unit cgrhj, so the listed rows plus the 其它 row
            // add up to these figures.
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(clf, 2)).ToString()), 1, 2, 2, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(cgrhj, 2)).ToString()), 1, 1, 2, 5, tableFont, null);
            // A borderless spacer, passed 15 like the block's width, separates this block from
            // whatever is added next.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }


        //措施项目
        public static void WriteCsxm1(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts a new page and creates a numbered section under chap. Everything the method
            // builds goes into that section, and sec.NewPage at the end makes the next content
            // start on a fresh page.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pragCsfy = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pragCsfy.Alignment = Element.ALIGN_CENTER;
            sec.Add(pragCsfy);

            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase bbName1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The project label is followed by the name and code as Mc(Bh), in a fixed 9-point 宋体
            // font.
            Chunk bbName2 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            bbName1.Add(bbName2);
            sec.Add(bbName1);

            // These are relative widths for nine columns. The header, every data and child row,
            // and the sum row each fill exactly 9 cells.
            float[] tableWidthCsxm_1 = { 1, 4, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable tableCsxm_1 = pdfCommon.CreatePDFTable(tableWidthCsxm_1);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table breaks onto.
            tableCsxm_1.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(tableCsxm_1, "序号", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "项目编码", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "项目名称", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "计算基础", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "费率\n（%）", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "金额\n（元）", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "调整费率（%）", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "调整后金额（元）", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(tableCsxm_1, "备注", 1, 1, 1, 5, tableFont, null);

            //表体
            decimal fl = 0;
            decimal hj = 0;
            decimal hj_hz = 0;
            // Only measure items with Cslb equal to 1 appear in this table.
            foreach (QingBiaoData xm in gc.ListCsxm.Where(o => o.Cslb == 1))
            {
                pdfCommon.AddToCell(tableCsxm_1, xm.DicData["Xh"], 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableCsxm_1, xm.DicData["Bh"], 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableCsxm_1, xm.DicData["Mc"], 1, 1, 0, 5, tableFont, null);
                pdfCommon.AddToCell(tableCsxm_1, xm.DicData["Jsjc"], 1, 1, 0, 5, tableFont, null);
                fl = WriteCommon.ConvertToDecimal(xm.DicData["Fl"]);
                pdfCommon.AddToCell(tableCsxm_1, WriteCommon.ConvertToFl((WriteCommon.MathRound(fl, 4)).ToString()), 1, 1, 2, 5, tableFont, null);
                hj = WriteCommon.ConvertToDecimal(xm.DicData["Hj"]);
                // Only top-level amounts go into hj_hz. Child rows are printed below but never
                // added to the total.
                hj_hz += hj;
                // Amounts and rates are rounded to 4 places before ConvertToJe or ConvertToFl
                // formats them.
                pdfCommon.AddToCell(tableCsxm_1, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj, 4)).ToString()), 1, 1, 2, 5, tableFont, null);
                // The adjusted-rate, adjusted-amount and remark columns are left empty for every
                // row.
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                if (xm.Children.Any())
                {
                    foreach (QingBiaoData xm2 in xm.Children)
                    {
                        // Child rows leave sequence number and code empty, so they read as
                        // sub-entries of the item above.
                        pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, xm2.DicData["Mc"], 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, xm2.DicData["Jsjc"], 1, 1, 0, 5, tableFont, null);
                        fl = WriteCommon.ConvertToDecimal(xm2.DicData["Fl"]);
                        pdfCommon.AddToCell(tableCsxm_1, WriteCommon.ConvertToFl((WriteCommon.MathRound(fl, 4)).ToString()), 1, 1, 2, 5, tableFont, null);
                        hj = WriteCommon.ConvertToDecimal(xm2.DicData["Hj"]);
                        pdfCommon.AddToCell(tableCsxm_1, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj, 4)).ToString()), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                        pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFont, null);
                    }
                }

            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font tableFontHj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 合计 spans the first five columns, so the total lands under 金额 and three empty
                // cells close the row.
                pdfCommon.AddToCell(tableCsxm_1, "合计", 1, 5, 1, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableCsxm_1, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj_hz, 4)).ToString()), 1, 1, 1, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableCsxm_1, "", 1, 1, 1, 5, tableFontHj, null);
            }

            pdfCommon.AddInSection(tableCsxm_1, sec);
            sec.NewPage();
        }
        //其他项目
        public static void WriteQtxm(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This writer has the same structure as WriteCsxm1, with a five-column table of other
            // items and header cells in tableHeaderFont.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pragCsfy = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pragCsfy.Alignment = Element.ALIGN_CENTER;
            sec.Add(pragCsfy);

            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase bbName1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk bbName2 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            bbName1.Add(bbName2);
            sec.Add(bbName1);

            float[] tableWidthQtxm = { 1, 4, 2,2,3};
            PdfPTable tableQtxm = pdfCommon.CreatePDFTable(tableWidthQtxm);
            tableQtxm.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(tableQtxm, "序号", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableQtxm, "项目名称", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableQtxm, "金额(元)", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableQtxm, "结算金额（元）", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableQtxm, "备注", 1, 1, 1, 5, tableHeaderFont, null);

            //表体            
            decimal hhj = 0;
            decimal hj = 0;
            string xh = "";//序号
            foreach(QingBiaoData qtxm in gc.ListQtxm)
            {
                // Each amount is rounded to 4 places before it is summed or printed.
                hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qtxm.DicData["Hj"]), 4);
                xh = qtxm.DicData["Xmlb"];
                // xh holds Xmlb, while the printed sequence comes from Xh. Entries whose Xmlb
                // contains a dot, such as "2.1", are shown but left out of hhj, while "2" is
                // counted.
                if (xh.IndexOf(".")<0)
                {
                    hhj += hj;
                }
                pdfCommon.AddToCell(tableQtxm, qtxm.DicData["Xh"], 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableQtxm, qtxm.DicData["Mc"], 1, 1, 0, 5, tableFont, null);
                pdfCommon.AddToCell(tableQtxm, WriteCommon.ConvertToJe((WriteCommon.MathRound(hj, 4)).ToString()), 1, 1, 2, 5, tableFont, null);
                // The settlement-amount column stays empty.
                pdfCommon.AddToCell(tableQtxm, "", 1, 1, 0, 2, tableFont, null);
                pdfCommon.AddToCell(tableQtxm, qtxm.DicData["Bz"], 1, 1, 0, 5, tableFont, null);
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font tableFontHj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(tableQtxm, "合计", 1, 2, 1, 5, tableFontHj, null);
                // The total is rounded to 2 places even though the rows print at 4.
                pdfCommon.AddToCell(tableQtxm, WriteCommon.ConvertToJe((WriteCommon.MathRound(hhj, 2)).ToString()), 1, 1, 2, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableQtxm, "", 1, 1, 2, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableQtxm, "", 1, 1, 1, 5, tableFontHj, null);
            }

            pdfCommon.AddInSection(tableQtxm, sec);
            sec.NewPage();
        }

        //增量进度
        public static void WriteZlje(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // This writer has the same structure again, listing provisional-amount entries in a
            // five-column table.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pragCsfy = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pragCsfy.Alignment = Element.ALIGN_CENTER;
            sec.Add(pragCsfy);

            iTextSharp.text.Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase bbName1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk bbName2 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            bbName1.Add(bbName2);
            sec.Add(bbName1);

            float[] tableWidthZzl = { 1, 4, 2,2,3 };
            PdfPTable tableZlje = pdfCommon.CreatePDFTable(tableWidthZzl);
            tableZlje.HeaderRows = 1;
            //表头
            pdfCommon.AddToCell(tableZlje, "序号", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableZlje, "项目名称", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableZlje, "计量单位", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableZlje, "暂定金额(元)", 1, 1, 1, 5, tableHeaderFont, null);
            pdfCommon.AddToCell(tableZlje, "备注", 1, 1, 1, 5, tableHeaderFont, null);

            decimal hj = 0;
            //表体            
            decimal hhj = 0;            
            // Only entries of DataType Zlje from ListQtxmEx are listed. Other types in that list
            // are skipped.
            foreach (QingBiaoData qtxm in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje))
            {
                // An empty Hj is read as 0. Any other text goes straight to Convert.ToDecimal,
                // which parses it with the current culture.
                hj = Convert.ToDecimal(qtxm.DicData["Hj"] == "" ? "0" : qtxm.DicData["Hj"]);
                hhj += hj;
                pdfCommon.AddToCell(tableZlje, qtxm.DicData["Xh"], 1, 1, 1, 5, tableFont, null);
                pdfCommon.AddToCell(tableZlje, qtxm.DicData["Mc"], 1, 1, 0, 5, tableFont, null);
                pdfCommon.AddToCell(tableZlje, qtxm.DicData["Dw"], 1, 1, 1, 5, tableFont, null);
                // Row amounts are printed unrounded, unlike the other tables in this class.
                pdfCommon.AddToCell(tableZlje, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddToCell(tableZlje, qtxm.DicData["Bz"], 1, 1, 0, 5, tableFont, null);
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font tableFontHj = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // 合计 spans three columns, so the total sits under 暂定金额 and one empty remark cell
                // completes the row.
                pdfCommon.AddToCell(tableZlje, "合计", 1, 3, 1, 5, tableFontHj, null);
                // Midpoints round away from zero, so 10.125 prints as 10.13 where the default
                // banker's rounding would give 10.12.
                pdfCommon.AddToCell(tableZlje, WriteCommon.ConvertToJe(Math.Round(hhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFontHj, null);
                pdfCommon.AddToCell(tableZlje, "", 1, 1, 1, 5, tableFontHj, null);
            }
            pdfCommon.AddInSection(tableZlje, sec);
            sec.NewPage();
        }
    }
}
