/*
 * Renders two table sections of a report into a PDF with iTextSharp, each built from a Dwgc
 * project object and the formatting settings held in a Report. Both methods follow the same order.
 * They start a page through PdfCommon and create a Section under the given Chapter. They add the
 * centred title and a "工程名称：" line carrying gc.Mc, then build a PdfPTable cell by cell. Summary
 * rows are added only when ReportTableSum.IsPrint is set, then the table is attached to the
 * section, followed by a page break. A PdfPTable wraps cells into rows by its column count, so
 * each row here adds exactly as many cells as its widths array has entries.
 */
using System;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    //内容区域
    class WriteReport
    {

        /// <summary>
        /// Builds the twelve-column material price table. Rows come from gc.ListRcjhzMx when it has
        /// any items, otherwise from the Rc and then Zlc entries of gc.ListQtxmEx. Two running
        /// totals are kept and printed in two summary rows: zghj for listed amounts and gyj for the
        /// 甲供材 part.
        /// </summary>
        public static void WriteClzg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
                     
            pdfCommon.NewPage(1);
            Section s1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pp2 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pp2.Alignment = Element.ALIGN_CENTER;
            s1.Add(pp2);

            //正文字体
            Font wordFont11 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font wordFont12 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //段落数据
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The label and project name use a fixed 宋体 9-point black font rather than the
            // Report's fonts; gc.Mc is appended as a Chunk to the same phrase so both print on one
            // line.
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(chunk);
            s1.Add(ph);


            // Twelve columns: sequence, name, unit, then four pairs (quantity, estimated price,
            // confirmed price, difference), then remarks; the name column is 5 units wide against
            // 2 for most others.
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on each page; that row is three
            // captions, four nested tables taking two columns each and the remarks caption, 3 + 4
            // × 2 + 1 = 12.
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "序号", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, "材料（工程设备）名称、规格、型号", 1, 1, 1,5, wordFont11);
            pdfCommon.AddToCell(table1, "计量单位", 1, 1,1,5, wordFont11);

            // Each nested two-column table holds a group caption above two sub-captions; table2 is
            // reassigned only after the previous nested table has been added to table1, so reusing
            // the variable is harmless.
            widths = new float[] { 2f, 2f };
            PdfPTable table2 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table2, "数量", 1, 2,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "暂估", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "确认", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, table2, 1, 2);



            widths = new float[] { 2f, 2f };
            table2 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table2, "暂估（元）", 1, 2,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "单价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "合价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, table2, 1, 2);

            widths = new float[] { 2f, 2f };
            table2 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table2, "确认（元）", 1, 2,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "单价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "合价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, table2, 1, 2);

            widths = new float[] { 2f, 2f };
            table2 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table2, "差额±（元）", 1, 2,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "单价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table2, "合价", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, table2, 1, 2);
            pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, wordFont11);


            //材料
            int xh = 1;
            // zghj ends up under the estimated total column of the 合计 row, gyj in the 其中：甲供材 row;
            // gyjName is the remarks text of the row being written.
            decimal zghj = 0;
            decimal gyj = 0;
            string gyjName = "";

            // The branches are exclusive: ListQtxmEx is read only when ListRcjhzMx is empty, so
            // rows from the two sources never appear in the same table.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData data in gc.ListRcjhzMx)
                {
                    // Only rows flagged as estimated material (Zgclbz "true") or with Gyf "1" are
                    // listed; both are exact string comparisons, so "True" would not match.
                    if (data.DicData["Zgclbz"] == "true" || data.DicData["Gyf"] == "1")
                    {
                        // gyj adds the Hj property, whereas zghj below adds the Hj dictionary
                        // string, so the two totals take the amount from different places.
                        if (data.DicData["Gyf"] == "1")
                        {
                            gyj += data.Hj;
                            gyjName = "甲供材";
                        }
                        else
                        {
                            // The reset is needed because gyjName lives outside the loop; without
                            // it a 甲供材 label would carry over into every following row.
                            gyjName = "";
                        }

                        // An empty Hj counts as zero; any other non-numeric text makes
                        // Convert.ToDecimal throw a FormatException, which ends the whole method.
                        zghj += Convert.ToDecimal(data.DicData["Hj"] == "" ? "0" : data.DicData["Hj"]);
                        pdfCommon.AddToCell(table1, (xh++).ToString(), 1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, data.DicData["Mc"] + " " + data.DicData["Gg"], 1, 1, 0, 5, wordFont12, "");
                        pdfCommon.AddToCell(table1, data.DicData["Dw"], 1, 1,1,5, wordFont12, "");

                        // Estimated quantity, estimated unit price and estimated total are filled;
                        // confirmed quantity, both confirmed prices and both differences stay
                        // empty, and the remarks cell receives gyjName, giving twelve cells.
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.Sl.ToString()), 1, 1, 2, 5, wordFont12);
                        pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Dj"].ToString()), 1, 1, 2, 5, wordFont12);
                        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Hj"].ToString()), 1, 1, 2, 5, wordFont12);
                        pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, "",1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12);
                        pdfCommon.AddToCell(table1, gyjName, 1, 1, 0, 5, wordFont12);
                    }
                }
            }
            else
            {
                // Rc entries carry every column ready-made in DicData, including confirmed values
                // and differences; only Zghj feeds zghj, and these rows never add to gyj.
                foreach (QingBiaoData data in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Rc))
                {
                    zghj += Convert.ToDecimal(data.DicData["Zghj"] == "" ? "0" : data.DicData["Zghj"]);
                    pdfCommon.AddToCell(table1, (xh++).ToString(), 1, 1, 1, 5, wordFont12);
                    pdfCommon.AddToCell(table1, data.DicData["Mc"] + " " + data.DicData["Gg"], 1, 1, 0, 5, wordFont12,"");
                    pdfCommon.AddToCell(table1, data.DicData["Dw"], 1, 1, 1, 5, wordFont12,"");
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Zgsl"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Qrsl"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Dj"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Zghj"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Qrdj"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Qrhj"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Djce"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Hjce"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, data.DicData["Bz"], 1, 1, 0, 5, wordFont12);
                }


                // For Zlc entries the total is computed as Sl × Dj, with empty values read as
                // zero, and passed through MathRound with 2. The same rounded value goes into both
                // zghj and gyj. It is recomputed for the displayed total cell, so cell and sums
                // agree. For example Sl "4" and Dj "12.5" give 50, added to both totals.
                foreach (QingBiaoData data in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlc))
                {

                    decimal sl = Convert.ToDecimal(data.DicData["Sl"] == "" ? "0" : data.DicData["Sl"]);
                    decimal dj = Convert.ToDecimal(data.DicData["Dj"] == "" ? "0" : data.DicData["Dj"]);
                    zghj += WriteCommon.MathRound(sl * dj, 2);
                    gyj += WriteCommon.MathRound(sl * dj, 2);
                    pdfCommon.AddToCell(table1, (xh++).ToString(), 1, 1, 1, 5, wordFont12);
                    pdfCommon.AddToCell(table1, data.DicData["Mc"] + " " + data.DicData["Gg"], 1, 1, 0, 5, wordFont12,"");
                    pdfCommon.AddToCell(table1, data.DicData["Dw"], 1, 1, 1, 5, wordFont12,"");
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Sl"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Dj"]), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl * dj, 2).ToString()), 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                    pdfCommon.AddToCell(table1, data.DicData["Bz"], 1, 1, 0, 5, wordFont12);
                }
            }
            // Two summary rows of twelve cells: 合计 with zghj in column seven, under the estimated
            // total, then 其中：甲供材 with gyj in the same column. When IsPrint is false the totals are
            // still computed but not shown.
            if (report.ReportTableSum.IsPrint)
            {
                Font wordFont12sun = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "合计", 1, 1, 1, 5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "",1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(zghj, 2).ToString()), 1, 1, 2, 5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "其中：甲供材", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(gyj, 2).ToString()), 1, 1, 2, 5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12sun);
            }
            // The table is attached only after every row exists; s1.NewPage() then makes the next
            // content start on a fresh page.
            pdfCommon.AddInSection(table1, s1);
            s1.NewPage();
        }


        /// <summary>
        /// Builds a six-column table grouped by the children of each gc.ListJjcx item. Each child
        /// gives a group row with its Fymc, followed by the gc.ListQtxm items whose QfID equals
        /// that child's Fydm, and a 合计 row when printing of sums is enabled.
        /// </summary>
        public static void WriteZygczg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage(1);
            Section s1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pp2 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pp2.Alignment = Element.ALIGN_CENTER;
            s1.Add(pp2);

            //正文字体
            Font wordFont11 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font wordFont12 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //段落数据
            Phrase ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk data = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(data);
            s1.Add(ph);


            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            table1.HeaderRows = 1;
            pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, wordFont11);
            pdfCommon.AddToCell(table1, "工程名称", 1, 1, 1, 5, wordFont11);
            pdfCommon.AddToCell(table1, "工程内容", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, "暂列金额(元)", 1, 1, 1, 5, wordFont11);
            pdfCommon.AddToCell(table1, "结算金额(元)", 1, 1,1,5, wordFont11);
            pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, wordFont11);

            // zghj collects the Hj of matched items whose Xmlb is "5", across all groups, and is
            // shown in the summary row.
            decimal zghj = 0;
            foreach (QingBiaoData jjcxData in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in jjcxData.Children)
                {
                    // Group row: only the name column holds text; the sequence column stays empty
                    // and the six cells keep the row aligned with the widths.
                    pdfCommon.AddToCell(table1, "", 1, 1,1, 5, wordFont12);
                    pdfCommon.AddToCell(table1, subqfch.DicData["Fymc"], 1, 1,0,5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1,1,5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1,1, 5, wordFont12);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, wordFont12);

                    // Numbering restarts at 1 for each child group; a child with no matching items
                    // produces only its group row.
                    int xh = 1;
                    // Matching is ordinal string equality of QfID and Fydm, so it is
                    // case-sensitive, and all of ListQtxm is scanned once per child.
                    foreach (QingBiaoData subgc in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // Only items whose Xmlb is listed in noxm, here just "6", are printed; Bz
                        // fills both the content and the remarks columns, Hj goes under 暂列金额 and
                        // the settlement column stays empty.
                        string[] noxm = { "6" };
                        if (Array.IndexOf(noxm, subgc.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table1, (xh++).ToString(), 1, 1, 1, 5, wordFont12);
                            pdfCommon.AddToCell(table1, subgc.Mc, 1, 1, 0, 5, wordFont12,"");
                            pdfCommon.AddToCell(table1, subgc.DicData["Bz"], 1, 1, 0, 5, wordFont12,"");
                            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(subgc.Hj.ToString()), 1, 1, 2, 5,wordFont12);
                            pdfCommon.AddToCell(table1, "", 1, 1, 2, 5, wordFont12);
                            pdfCommon.AddToCell(table1, subgc.DicData["Bz"], 1, 1, 0, 5, wordFont12,"");
                        }

                        // This check is separate from the printing one: an item with Xmlb "5" adds
                        // its Hj to the total without getting a row, and printed "6" items do not
                        // add to it.
                        if (subgc.Xmlb == "5")
                        {
                            zghj += subgc.Hj;
                        }
                    }

                }
            }

            // Summary row: 合计 in column two and zghj, passed through MathRound with 2, in column
            // four under 暂列金额.
            if (report.ReportTableSum.IsPrint)
            {
                Font wordFont12sun = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table1, "", 1, 1,2, 5, wordFont12sun);
                pdfCommon.AddToCell(table1, "合计", 1, 1,1,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,2,5, wordFont12sun);
                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(zghj, 2).ToString()), 1, 1, 2, 5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,2,5, wordFont12sun);
                pdfCommon.AddToCell(table1, "", 1, 1,2,5, wordFont12sun);
            }
            pdfCommon.AddInSection(table1, s1);
            s1.NewPage();
        }

    }
}
