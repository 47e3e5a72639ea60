/*
 * Builds one PDF section holding a priced bill-of-quantities table for project gc, grouped by fee
 * category. It starts a new page, writes a centred title and the project name, then builds an
 * eight-column table with a two-level header. For every child of every entry in gc.ListJjcx, it
 * adds a group heading row. It then adds the sub-item rows from gc.ListFbfx and the measure rows
 * from gc.ListCsxm whose QfID equals that child's Fydm. Amount accumulators shared across all
 * groups feed a grand-total row and five cost-summary rows, and the finished table is added to the
 * section.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 写报表
    /// </summary>
    partial class WriteReport
    {
        /// <summary>
        /// 写费用分析表格
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbfx_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        { 
            // Starts a fresh page so the section begins at the top; the method ends with
            // TitleSection.NewPage(), so the next report also starts on its own page.
            pdfCommon.NewPage();
            //副标题
            Section TitleSection = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //章节标题
            Paragraph TitlePara = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            TitlePara.Alignment = Element.ALIGN_CENTER;
            TitleSection.Add(TitlePara);

            // Header font and body font both come from the report's settings, while the
            // project-name line below uses a fixed 9-point normal black font.
            Font fonttableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase ExherNamePhrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            // The project name from gc.Mc is appended as a chunk to the "工程名称：" label, so both
            // print on one line in the same font.
            Chunk chunkgc = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ExherNamePhrase.Add(chunkgc);
            TitleSection.Add(ExherNamePhrase);

            float[] widths;
          
                // Eight relative widths sum to 18, so the name column gets 5/18 of the table width
                // and the sequence and unit columns 1/18 each. Every row block below adds eight
                // cells in this column order, so changing the columns means changing every block.
                widths = new float[] { 1.0f, 3.0f, 5.0f, 1f, 2f, 2f, 2f, 2f};
         
            PdfPTable tableh = pdfCommon.CreatePDFTable(widths);
            // Marks the first row (the five headings plus the nested amount table) as the header
            // row, which iText repeats at the top of each page the table spans.
            tableh.HeaderRows = 1;
            // Heading cells for sequence, code, name and features, unit, and quantity.
            pdfCommon.AddToCell(tableh, "序号", 1, 1, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh, "项目编码", 1, 1, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh, "项目名称及项目特征描述", 1, 1, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh, "计量单位", 1, 1, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh, "工程量", 1, 1, 1, 5, fonttableheader);

            float[] widths1;
           
                // The three equal widths are for the unit-price, total and estimated-price
                // sub-columns under the money heading.
                widths1 = new float[] { 2.0f, 2f, 2f };
           
            PdfPTable tableh1 = pdfCommon.CreatePDFTable(widths1);


            // The money heading is added with 3 as its fourth argument, above the three
            // sub-headings that follow in this three-column table.
            pdfCommon.AddToCell(tableh1, "金  额(元)", 1, 3, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh1, "综合单价", 1, 1, 1, 5, fonttableheader);
            pdfCommon.AddToCell(tableh1, "合价", 1, 1, 1, 5, fonttableheader);
            // The estimated-price heading holds a carriage return between "其中：" and "暂估价".
            pdfCommon.AddToCell(tableh1, "其中：\r暂估价", 1, 1, 1, 5, fonttableheader);

            // The nested amount header is placed into the outer table with 3 as an argument, after
            // the five single headings.
            pdfCommon.AddToCell(tableh, tableh1, 1, 3);



            //标签内容
            Font fonttablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Accumulators fall into two families. Names ending in "mc" collect measure rows from
            // gc.ListCsxm, and names ending in "hj" collect sub-item rows from gc.ListFbfx. They
            // are not reset inside the group loops, so the totals at the end cover every fee group
            // together.
            decimal clfmc = 0;
            decimal jmhj = 0;
            decimal rgfmc = 0;
            decimal jxfmc = 0;
            decimal glfmc = 0;
            decimal lrmc = 0;
            decimal zcjmc = 0;
            decimal zzjmc = 0;
            decimal clfhj = 0;
            decimal gchj = 0;
            decimal rgfhj = 0;
            decimal jxfhj = 0;
            decimal glfhj = 0;
            decimal lrhj = 0;

            // rownum numbers sub-item rows and rowNum numbers measure rows, so each list keeps its
            // own sequence.
            int rownum = 1;
            // Both counters are reset to 1 at the start of each fee group.
            int rowNum = 1;

            // fbfxspace holds the Level of the first FenBu row in gc.ListFbfx, or -1 when there is
            // none. Further down, a QingDan row in the flat list is printed directly only when it
            // sits at that same level, or at any level when the list has no FenBu rows.
            int fbfxspace = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
                fbfxspace = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            int cscspace = -1;
            // cscspace plays the same role for measure rows, but only FenBu rows with Cslb 2
            // count, matching the Cslb 2 filter used in the measure loop.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
                cscspace = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;

            List<QingBiaoData> listFBFX = gc.ListFbfx;
            // listFBFX refers to the same list as gc.ListFbfx. SetRelation runs before the loops
            // below, which read Children of its FenBu rows.
            DataCommon.SetRelation(listFBFX, 0);

            // Each entry in gc.ListJjcx is not printed itself. Only its Children become fee
            // groups, and each child's Fymc is the heading and its Fydm is the key matched against
            // row QfID values.
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                foreach(QingBiaoData subqfch in qfch.Children)
                {
                    //写报表标题
                    rownum = 1;
                    rowNum = 1;
                    // Group heading row: only the name column is filled with Fymc, and the other
                    // seven cells stay empty to keep the eight-column layout.
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, subqfch.DicData["Fymc"], 1, 1, 0, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);

                    //写标签内容
                    decimal zcjxj = 0;
                    // The working values are declared once per group and reset at the top of each
                    // row iteration, so values from an earlier row never leak into the next.
                    decimal zzjxj = 0;

                    decimal sl = 0;
                    decimal zgcldj = 0;
                    decimal rgf = 0;
                    decimal clf = 0;
                    decimal zcf = 0;
                    decimal sbf = 0;
                    decimal jxf = 0;
                    decimal glf = 0;
                    decimal lr = 0;
                    // The flat sub-item list is walked in order. FenBu rows print as section rows
                    // followed by their matching children, and QingDan rows print on their own
                    // when they pass the level filter.
                    foreach (QingBiaoData qb in listFBFX)
                    {
                        zcjxj = 0;
                        zzjxj = 0;

                        rgf = 0;
                        clf = 0;
                        zcf = 0;
                        sbf = 0;
                        jxf = 0;
                        glf = 0;
                        lr = 0;
                        sl = 0;
                        zgcldj = 0;
                        if (qb.DataType == EnumDataType.FenBu)
                        {
                            // Only sections whose isSqxm value is exactly the string "false" are
                            // printed; any other value skips the section and its children here.
                            if (qb.DicData["isSqxm"] == "false")
                            {
                                // A section row appears under a fee group only if at least one of
                                // its QingDan children has QfID equal to the group's Fydm. This
                                // keeps empty sections out of groups they have no items in.
                                if (qb.Children.Count(o=>o.DataType == EnumDataType.QingDan && o.DicData["QfID"] == subqfch.DicData["Fydm"]) != 0)
                                {
                                    // GetPartInfo is given the section and the fee code. Its first
                                    // two values fill the total and estimated-price columns of the
                                    // section row, each rounded to two places.
                                    List<decimal> partList = GetPartInfo(qb, subqfch.DicData["Fydm"]);
                                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, qb.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, qb.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                    // The unit-price cell of a section row is left empty.
                                    pdfCommon.AddToCell(tableh, "", 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(partList[0], 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(partList[1], 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                    // Only QingDan children are considered, and each must match
                                    // the group's fee code again, since a section may hold items
                                    // from several groups.
                                    foreach (QingBiaoData childqd in qb.Children.Where(o => o.DataType == EnumDataType.QingDan))
                                    {
                                        if (childqd.DicData["QfID"] == subqfch.DicData["Fydm"])
                                        {
                                            // rownum is post-incremented, so the first item in a
                                            // group shows 1 and the counter then points at the
                                            // next number.
                                            pdfCommon.AddToCell(tableh, (rownum++).ToString(), 1, 1, 1, 5, fonttablecontent);
                                            pdfCommon.AddToCell(tableh, childqd.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                            if (childqd.DicData.ContainsKey("Xmtz"))
                                            {
                                                // When an item has an Xmtz entry, it is appended
                                                // directly after the name in the same cell, with no
                                                // separator added here.
                                                pdfCommon.AddToCell(tableh, childqd.DicData["Mc"] + childqd.DicData["Xmtz"], 1, 1, 0, 5, fonttablecontent, "");
                                            }
                                            else
                                            {
                                                pdfCommon.AddToCell(tableh, childqd.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                            }
                                            pdfCommon.AddToCell(tableh, childqd.DicData["Dw"], 1, 1, 1, 5, fonttablecontent, "");
                                            // Quantity, unit price and total are printed from
                                            // their stored strings through ConvertToJe, not
                                            // recomputed.
                                            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Sl"]), 1, 1, 2, 5, fonttablecontent);
                                            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Dj"]), 1, 1, 2, 5, fonttablecontent);
                                            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Hj"]), 1, 1, 2, 5, fonttablecontent);

                                            sl = WriteCommon.ConvertToDecimal(childqd.DicData["Sl"]);
                                            zgcldj = WriteCommon.ConvertToDecimal(childqd.DicData["Zgcldj"]);
                                            // The estimated-price cell is Zgcldj × Sl rounded to
                                            // two places. For example, Zgcldj 3.333 and Sl 10.5
                                            // give 34.9965, shown as 35.00.
                                            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgcldj * sl, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                            rgf = WriteCommon.ConvertToDecimal(childqd.DicData["Rgf"]);
                                            clf = WriteCommon.ConvertToDecimal(childqd.DicData["Clf"]);
                                            zcf = WriteCommon.ConvertToDecimal(childqd.DicData["Zcf"]);
                                            sbf = WriteCommon.ConvertToDecimal(childqd.DicData["Sbf"]);
                                            jxf = WriteCommon.ConvertToDecimal(childqd.DicData["Jxf"]);
                                            glf = WriteCommon.ConvertToDecimal(childqd.DicData["Glf"]);
                                            // These per-unit costs are read only to feed the
                                            // summary accumulators, not printed in the row.
                                            lr = WriteCommon.ConvertToDecimal(childqd.DicData["Lr"]);

                                            // Every cost is multiplied by the quantity and rounded
                                            // per row before it is summed. For example, Rgf 12.345
                                            // with Sl 10.5 gives 129.6225, so 129.62 is added to
                                            // rgfhj. The grand totals are therefore sums of
                                            // rounded row amounts.
                                            jmhj = jmhj + WriteCommon.ConvertToDecimal(childqd.DicData["Hj"]);
                                            // The estimate total is rounded here with Math.Round
                                            // using MidpointRounding.AwayFromZero, so 0.125
                                            // becomes 0.13 before it is added.
                                            gchj = gchj + Math.Round(zgcldj * sl, 2, MidpointRounding.AwayFromZero);
                                            rgfhj = rgfhj + WriteCommon.MathRound((rgf * sl), 2);
                                            // The material summary includes Clf, Zcf and Sbf
                                            // together. For example, 2 + 1.5 + 0.5 with Sl 10 adds
                                            // 40.00 to clfhj.
                                            clfhj = clfhj + WriteCommon.MathRound((clf + zcf + sbf) * sl, 2);
                                            jxfhj = jxfhj + WriteCommon.MathRound((jxf * sl), 2);
                                            glfhj = glfhj + WriteCommon.MathRound((glf * sl), 2);
                                            lrhj = lrhj + WriteCommon.MathRound((lr * sl), 2);
                                        }
                                    }
                                }
                            }
                        }
                        else if (qb.DataType == EnumDataType.QingDan)
                        {
                            // QingDan rows nested deeper than the first section's level are
                            // skipped here, because they were already printed as children of their
                            // FenBu row.
                            if (fbfxspace == -1 || qb.Level == fbfxspace)
                            {
                                // A directly listed item is printed only under the group whose
                                // Fydm equals its QfID.
                                if (qb.DicData["QfID"] == subqfch.DicData["Fydm"])
                                {
                                    pdfCommon.AddToCell(tableh, (rownum++).ToString(), 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, qb.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                    if (qb.DicData.ContainsKey("Xmtz"))
                                    {
                                        pdfCommon.AddToCell(tableh, qb.DicData["Mc"] + qb.DicData["Xmtz"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(tableh, qb.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    pdfCommon.AddToCell(tableh, qb.DicData["Dw"], 1, 1, 1, 5, fonttablecontent, "");
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Sl"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Dj"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, fonttablecontent);

                                    // The per-unit values are read the same way as for section
                                    // children, so a directly listed item adds to the same
                                    // sub-item totals.
                                    sl = WriteCommon.ConvertToDecimal(qb.DicData["Sl"]);
                                    zgcldj = WriteCommon.ConvertToDecimal(qb.DicData["Zgcldj"]);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgcldj * sl, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                    rgf = WriteCommon.ConvertToDecimal(qb.DicData["Rgf"]);
                                    clf = WriteCommon.ConvertToDecimal(qb.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(qb.DicData["Zcf"]);
                                    sbf = WriteCommon.ConvertToDecimal(qb.DicData["Sbf"]);
                                    jxf = WriteCommon.ConvertToDecimal(qb.DicData["Jxf"]);
                                    glf = WriteCommon.ConvertToDecimal(qb.DicData["Glf"]);
                                    lr = WriteCommon.ConvertToDecimal(qb.DicData["Lr"]);

                                    // Same accumulation as for section children: the stored Hj is
                                    // added as-is, while the other amounts are quantity × unit
                                    // cost, rounded per row.
                                    jmhj = jmhj + WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                                    gchj = gchj + Math.Round(zgcldj * sl, 2, MidpointRounding.AwayFromZero);
                                    rgfhj = rgfhj + WriteCommon.MathRound((rgf * sl), 2);
                                    clfhj = clfhj + WriteCommon.MathRound((clf + zcf + sbf) * sl, 2);
                                    jxfhj = jxfhj + WriteCommon.MathRound((jxf * sl), 2);
                                    glfhj = glfhj + WriteCommon.MathRound((glf * sl), 2);
                                    lrhj = lrhj + WriteCommon.MathRound((lr * sl), 2);
                                }
                            }
                        }
                    }
                    //统计措施项目
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    // The measure heading row, with unit "项" and quantity "1", is added for every
                    // fee group, even when no measure row matches that group.
                    pdfCommon.AddToCell(tableh, "单价措施项目", 1, 1, 0, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "项", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "1", 1, 1, 2, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                    pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);

                    // Only measure rows with Cslb 2 are listed. The filter is evaluated again for
                    // each fee group, so the measure list is scanned once per group.
                    foreach (QingBiaoData qb in gc.ListCsxm.Where(o => o.Cslb == 2))
                    {
                        zcjxj = 0;
                        zzjxj = 0;

                        rgf = 0;
                        clf = 0;
                        zcf = 0;
                        sbf = 0;
                        jxf = 0;
                        glf = 0;
                        lr = 0;
                        sl = 0;
                        zgcldj = 0;
                        if (qb.DataType == EnumDataType.FenBu)
                        {
                            // Unlike sub-item sections, a measure section row is printed when the
                            // section's own QfID matches the fee code, without checking its
                            // children.
                            if (subqfch.DicData["Fydm"] == qb.DicData["QfID"])
                            {
                                List<decimal> partList = GetPartInfo(qb, subqfch.DicData["Fydm"]);
                                pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                pdfCommon.AddToCell(tableh, qb.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                pdfCommon.AddToCell(tableh, qb.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
                                // As with sub-item sections, GetPartInfo's first two values fill
                                // the total and estimated-price columns, rounded to two places.
                                pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(partList[0], 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(partList[1], 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                            }
                            // Every child is checked for a matching QfID, whether or not the
                            // section row above was printed. Children are not filtered by DataType
                            // here.
                            foreach (QingBiaoData childqd in qb.Children)
                            {
                                if (subqfch.DicData["Fydm"] == childqd.DicData["QfID"])
                                {
                                    // Measure items are numbered with rowNum, so their numbering
                                    // is independent of the sub-item rows in the same group.
                                    pdfCommon.AddToCell(tableh, (rowNum++).ToString(), 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, childqd.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                    if (childqd.DicData.ContainsKey("Xmtz"))
                                    {
                                        pdfCommon.AddToCell(tableh, childqd.DicData["Mc"] + childqd.DicData["Xmtz"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(tableh, childqd.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    pdfCommon.AddToCell(tableh, childqd.DicData["Dw"], 1, 1, 1, 5, fonttablecontent, "");
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Sl"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Dj"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(childqd.DicData["Hj"]), 1, 1, 2, 5, fonttablecontent);

                                    sl = WriteCommon.ConvertToDecimal(childqd.DicData["Sl"]);
                                    zgcldj = WriteCommon.ConvertToDecimal(childqd.DicData["Zgcldj"]);
                                    // The estimated-price cell is computed as Zgcldj × Sl, rounded
                                    // to two places, as for sub-items.
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgcldj * sl, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                    rgf = WriteCommon.ConvertToDecimal(childqd.DicData["Rgf"]);
                                    clf = WriteCommon.ConvertToDecimal(childqd.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(childqd.DicData["Zcf"]);
                                    sbf = WriteCommon.ConvertToDecimal(childqd.DicData["Sbf"]);
                                    jxf = WriteCommon.ConvertToDecimal(childqd.DicData["Jxf"]);
                                    glf = WriteCommon.ConvertToDecimal(childqd.DicData["Glf"]);
                                    lr = WriteCommon.ConvertToDecimal(childqd.DicData["Lr"]);

                                    // Measure amounts go into the "mc" accumulators. zcjmc takes
                                    // the stored Hj and zzjmc the estimate rounded away from zero;
                                    // both are combined with the sub-item totals only in the
                                    // closing rows.
                                    zcjmc = zcjmc + WriteCommon.ConvertToDecimal(childqd.DicData["Hj"]);
                                    zzjmc = zzjmc + Math.Round(zgcldj * sl, 2, MidpointRounding.AwayFromZero);
                                    rgfmc = rgfmc + WriteCommon.MathRound(rgf * sl, 2);
                                    // The material summary again combines Clf, Zcf and Sbf before
                                    // multiplying by the quantity.
                                    clfmc = clfmc + WriteCommon.MathRound((clf + zcf + sbf) * sl, 2);
                                    jxfmc = jxfmc + WriteCommon.MathRound(jxf * sl, 2);
                                    glfmc = glfmc + WriteCommon.MathRound(glf * sl, 2);
                                    lrmc = lrmc + WriteCommon.MathRound(lr * sl, 2);
                                }
                            }
                        }
                        else if (qb.DataType == EnumDataType.QingDan)
                        {
                            // Measure items outside a section are printed only at the level of the
                            // first Cslb 2 section, or at any level when there is none.
                            if (cscspace == -1 || qb.Level == cscspace)
                            {
                                if (subqfch.DicData["Fydm"] == qb.DicData["QfID"])
                                {
                                    pdfCommon.AddToCell(tableh, (rowNum++).ToString(), 1, 1, 1, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, qb.DicData["Bh"], 1, 1, 1, 5, fonttablecontent);
                                    if (qb.DicData.ContainsKey("Xmtz"))
                                    {
                                        pdfCommon.AddToCell(tableh, qb.DicData["Mc"] + qb.DicData["Xmtz"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(tableh, qb.DicData["Mc"], 1, 1, 0, 5, fonttablecontent, "");
                                    }
                                    pdfCommon.AddToCell(tableh, qb.DicData["Dw"], 1, 1, 1, 5, fonttablecontent, "");
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Sl"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Dj"]), 1, 1, 2, 5, fonttablecontent);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, 2, 5, fonttablecontent);

                                    // The quantity and per-unit costs of a standalone measure item
                                    // are read here to feed the measure totals below.
                                    sl = WriteCommon.ConvertToDecimal(qb.DicData["Sl"]);
                                    zgcldj = WriteCommon.ConvertToDecimal(qb.DicData["Zgcldj"]);
                                    pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgcldj * sl, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
                                    rgf = WriteCommon.ConvertToDecimal(qb.DicData["Rgf"]);
                                    clf = WriteCommon.ConvertToDecimal(qb.DicData["Clf"]);
                                    zcf = WriteCommon.ConvertToDecimal(qb.DicData["Zcf"]);
                                    sbf = WriteCommon.ConvertToDecimal(qb.DicData["Sbf"]);
                                    jxf = WriteCommon.ConvertToDecimal(qb.DicData["Jxf"]);
                                    glf = WriteCommon.ConvertToDecimal(qb.DicData["Glf"]);
                                    lr = WriteCommon.ConvertToDecimal(qb.DicData["Lr"]);

                                    // Standalone measure items feed the same measure accumulators
                                    // as section children.
                                    zcjmc = zcjmc + WriteCommon.ConvertToDecimal(qb.DicData["Hj"]);
                                    zzjmc = zzjmc + Math.Round(zgcldj * sl, 2, MidpointRounding.AwayFromZero);
                                    rgfmc = rgfmc + WriteCommon.MathRound(rgf * sl, 2);
                                    clfmc = clfmc + WriteCommon.MathRound((clf + zcf + sbf) * sl, 2);
                                    jxfmc = jxfmc + WriteCommon.MathRound(jxf * sl, 2);
                                    glfmc = glfmc + WriteCommon.MathRound(glf * sl, 2);
                                    lrmc = lrmc + WriteCommon.MathRound(lr * sl, 2);
                                }
                            }
                        }
                    }
                }
            }
            //合计
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // The grand-total row comes after all fee groups. Its figures add the sub-item and
            // measure totals in the total and estimated-price columns.
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "合计", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // The grand total is jmhj + zcjmc, rounded to two places. For example, 1000.00 of
            // sub-items plus 250.50 of measures shows 1250.50.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(jmhj + zcjmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            // The estimate total combines gchj and zzjmc, both already sums of two-place values.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(gchj + zzjmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);

            //分项人工费
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Each of the five summary rows below puts its sum in the total column and leaves the
            // estimated-price cell empty.
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "∑人工费", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Labour total over all fee groups: sub-item labour plus measure labour, each already
            // rounded per row.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfhj + rgfmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            //分项材料费
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "∑材料费", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Material total includes main-material and equipment costs, because each row added
            // Clf + Zcf + Sbf.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfhj + clfmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            //分项机械费
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "∑机械费", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Machinery total adds the sub-item and measure machinery sums.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfhj + jxfmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            //分项管理费
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "∑管理费", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Management-fee total adds the sub-item and measure management sums.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfhj + glfmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            //分项利润
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "∑利润", 1, 1, 0, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);
            // Profit total is the last summary row and uses the same per-row rounded sums.
            pdfCommon.AddToCell(tableh, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrhj + lrmc, 2).ToString()), 1, 1, 2, 5, fonttablecontent);
            pdfCommon.AddToCell(tableh, "", 1, 1, 1, 5, fonttablecontent);

            // The table is added to the section only after every row is written, so the whole
            // table goes in at once.
            pdfCommon.AddInSection(tableh, TitleSection);
            // Starts a new page in the section after the table, so the next content does not share
            // this page.
            TitleSection.NewPage();
        }
    }
}
