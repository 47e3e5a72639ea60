/*
 * Writes one priced item and its breakdown into a PDF table. It produces a header block for the
 * parent item m, one cost row per child in m.Children with a totals row, and then four resource
 * sections built from the children's ListRcj entries. Every cell goes through
 * writeHelper.AddTableCell in reading order, so the call order alone fixes where each value lands
 * in pdfTable1. Child costs and resource quantities are scaled by their Sl divided by m.Sl, and
 * the scaled values are zero when m.Sl is zero. Rates come from the first matching group in p, and
 * resource descriptions from the first matching record in o; each resource section collects
 * entries keyed by Bh with summed quantities, then prints one row per entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;//第四步，引入必要的命名空间
using DataBaseInterFace.Model;
using System.Data;
using System.Data.SqlClient;
using Alvorio.CreatePdf;
using PdfWriting;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        #region 项目-合计
        /// <summary>
        /// m supplies the header fields and the Children whose rows and resources are listed. o is
        /// searched for the record describing each resource, p for the group holding a child's fee
        /// rates, and titleFont is used for every cell. Nothing is returned; the only output is the
        /// cells appended to pdfTable1. m.Children is walked five times: once for the cost rows and
        /// once per resource section.
        /// </summary>
        private static void FillReportTable(QingBiaoData m, List<QingBiaoData> o, List<QingBiaoData> p, PdfPTable pdfTable1, PdfReportWriter writeHelper, iTextSharp.text.Font titleFont)
        {
            #region 第一行-绘画表格
            // Header row with label/value pairs for code, name, unit and unit price of m. The
            // fourth numeric arguments of these eight cells sum to 17 (1+1+2+5+2+2+2+2), the same
            // sum as every later full row and as the seventeen single cells of a child row. Keep
            // that sum when editing a row, since PdfPTable places cells one after another and any
            // change shifts every later cell.
            writeHelper.AddTableCell(pdfTable1, @"项目编码", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, m.Bh, 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"项目名称", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, m.Mc, 1, 5, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"单位", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, m.Dw, 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"单价", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, m.Dj.ToString(), 1, 2, 1, 5, titleFont);
            #endregion

            #region 第二行
            // Cost-breakdown labels: work-type cost (yuan), labour, materials, machinery and total
            // (yuan). The first four pass 4 as the third argument where the row above passes 1,
            // and the total label passes 9 as the fourth argument.
            writeHelper.AddTableCell(pdfTable1, @"工种费（元）", 4, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"人工", 4, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"材料", 4, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"机械(工)", 4, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"合计(元)", 1, 9, 1, 5, titleFont);
            #endregion

            // The remaining header captions come from NativeCryptoHelper.DecryptPayloadText by
            // numeric id, and some ids occur more than once. Only their position in this sequence
            // decides which column each caption heads.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(20894), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52376), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52390), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52404), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(22910), 2, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52984), 1, 1, 1, 5, titleFont);

            // Column totals across all children, one per summed amount column. tortal7 holds the
            // cl5 column and tortal5 the sl3 column, so the numbering does not follow the printed
            // order. They add unrounded products, and rounding happens only when the totals row is
            // written.
            decimal tortal = 0;
            decimal tortal1 = 0;
            decimal tortal2 = 0;
            decimal tortal3 = 0;
            decimal tortal4 = 0;
            decimal tortal5 = 0;
            decimal tortal6 = 0;
            decimal tortal7 = 0;
            decimal tortal8 = 0;
            decimal tortal9 = 0;

            // One row of seventeen cells per child of m, in the order of m.Children. An empty
            // Children list writes no rows here, and the totals row is then built from zero sums.
            foreach (var item in m.Children)
            {
                // The context holds the current child as Target so its predicate
                // MatchesDicDataKey4 can be passed to Where below as a method group.
                ChildRowContext3 rowContext = new ChildRowContext3();
                rowContext.Target = item;

                // Share of the parent quantity carried by this child, item.Sl / m.Sl: 12.5 / 100
                // gives 0.125. When m.Sl is 0 the share stays 0, which avoids
                // DivideByZeroException and turns every scaled cost in the row and in the totals
                // into zero.
                decimal total_sl = 0;
                if (m.Sl != 0)
                {
                    total_sl = item.Sl / m.Sl;
                }

                // Components are read from the child's DicData by key. An empty string is swapped
                // for "0.00000000" so it parses as zero, while other non-numeric text makes
                // Convert.ToDecimal throw FormatException. Parsing follows the current culture's
                // number format.
                decimal cl = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52602)]));
                decimal sl = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52614)]));
                decimal cl2 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52632)]));
                decimal cl3 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52644)]));
                decimal cl4 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52656)]));
                decimal cl6 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52674)]));
                decimal cl7 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52686)]));
                decimal cl5 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52698)]));
                decimal sl1 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52716)]));
                decimal sl2 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(52734)]));
                decimal sl3 = global::System.Convert.ToDecimal((item.DicData[NativeCryptoHelper.DecryptPayloadText(53028)] == "" ? "0.00000000" : item.DicData[NativeCryptoHelper.DecryptPayloadText(53028)]));
                // Fee rates for this child. They stay empty when no rate group or no matching fee
                // line is found, and the empty strings then go to ConvertToFl unchanged.
                string jobrate = "";
                string col = "";
                string jxbb = "";

                // First group in p accepted by MatchesDicDataKey4 for this child. With no match
                // rateGroup is null, and the foreach below, which is the whole body of the if, is
                // skipped.
                QingBiaoData rateGroup = p.Where(rowContext.MatchesDicDataKey4).FirstOrDefault();
                if (rateGroup != null)
                foreach (var item1 in rateGroup.Children)
                {
                    // Each fee line is matched on Fylb: management fee and profit by category
                    // alone, and the safety construction fee only when the line's Mc is also the
                    // statutory-fee name. If several lines fit the same case, the last one in
                    // Children wins, because each match overwrites the string.
                    if (item1.Fylb == "企业管理费")
                    {
                        // Fl is kept as text so it can go straight to ConvertToFl in the row
                        // below.
                        jobrate = item1.Fl.ToString();
                    }
                    else if (item1.Fylb == "利润")
                    {
                        col = item1.Fl.ToString();
                    }
                    else if (item1.Mc == "规费" && item1.Fylb == "安全文明施工费")
                    {
                        jxbb = item1.Fl.ToString();
                    }
                }

                // Child row: code, name, unit and share, then the scaled amounts with the three
                // rates interleaved after the columns they follow. The name passes 0 as the fifth
                // argument where other texts pass 1 and amounts pass 2.
                writeHelper.AddTableCell(pdfTable1, item.Bh, 1, 1, 1, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, item.Mc, 1, 1, 0, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, item.Dw, 1, 1, 1, 5, titleFont);
                // The share is rounded to five places, while every money column uses two.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total_sl, 5).ToString()), 1, 1, 2, 5, titleFont);
                // This column adds two components before scaling: cl 40 and sl 10 with share 0.125
                // give (40 + 10) × 0.125 = 6.25. The same expression feeds tortal, so the cell and
                // its total use identical inputs.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((cl + sl) * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((cl2) * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                // cl3 and cl4 are combined the same way; the other amount columns each scale a
                // single component.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((cl3 + cl4) * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                // Rate cells show the strings found in the rate group, not a computed value. This
                // is why the totals row leaves these three columns blank.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToFl(jobrate), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(cl6 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToFl(col), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(cl7 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToFl(jxbb), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(cl5 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                // The last four amounts come from sl3, sl2, sl1 and the child's own Dj, each times
                // the share. The dictionary reads above use a different order, so match columns by
                // variable name, not position.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl3 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl2 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl1 * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);
                // Dj 80 with share 0.125 gives 10 in this column.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(item.Dj * total_sl, 2).ToString()), 1, 1, 2, 5, titleFont);


                // Sums use the same products as the cells, but before rounding. Two products of
                // 1.004 add to 2.008 before the single rounding, so a total can differ by a cent
                // from adding the displayed cells.
                tortal = tortal + (cl + sl) * total_sl;
                tortal1 = tortal1 + (cl2) * total_sl;
                tortal2 = tortal2 + (cl3 + cl4) * total_sl;
                tortal3 = tortal3 + cl6 * total_sl;
                tortal4 = tortal4 + cl7 * total_sl;
                tortal5 = tortal5 + sl3 * total_sl;
                tortal6 = tortal6 + sl2 * total_sl;
                tortal7 = tortal7 + cl5 * total_sl;
                tortal8 = tortal8 + sl1 * total_sl;
                tortal9 = tortal9 + item.Dj * total_sl;
            }
            // Totals row: the label passes 4 as the fourth argument, covering the code, name, unit
            // and share columns. It is followed by thirteen cells in child-row order, 4 + 13 = 17.
            writeHelper.AddTableCell(pdfTable1, @"合计", 1, 4, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal1, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal2, 2).ToString()), 1, 1, 2, 5, titleFont);
            // Blank cells sit in the three rate columns, which are not summed.
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal3, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal4, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 2, 5, titleFont);
            // tortal7 (the cl5 column) comes before tortal5 (sl3) to line up with the child row.
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal7, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal5, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal6, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal8, 2).ToString()), 1, 1, 2, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(tortal9, 2).ToString()), 1, 1, 2, 5, titleFont);
            // Column captions for the resource sections. Their fourth arguments 5,1,1,2,2,2,2,2
            // match the eight cells of each resource row written below.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(36362), 1, 2, 1, 5, titleFont);

            // Heading row of the first resource section: a caption passed 0 as the fifth argument,
            // then seven blank cells to complete the row.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);

            // One dictionary per distinct resource Bh. "Fyxm" holds the Bh used for merging and
            // "fhj" the running quantity as text. The others hold the display name, values copied
            // under the keys from ids 12328 and 52878, the record's Dj as "dj", and the flag cell
            // text as "zgh".
            List<Dictionary<string, string>> lstData = new List<Dictionary<string, string>>();

            #region 按明细分
            // Every resource of every child is visited, so a resource appearing under several
            // children ends up in one merged entry.
            foreach (QingBiaoData child in m.Children)
            {
                foreach (var item in child.ListRcj)
                {
                    ItemRowContext rowContext = new ItemRowContext();
                    rowContext.Target = item;

                    // The resource quantity is divided by the parent's m.Sl, not the child's: a
                    // resource Sl of 30 with m.Sl 120 gives 0.25, and with m.Sl 0 the share stays
                    // 0.
                    decimal total_sl = 0;
                    if (m.Sl != 0)
                    {
                        total_sl = item.Sl / m.Sl;
                    }

                    // Merging is by Bh alone, and o is searched only when a new entry is created.
                    // Later resources with the same Bh therefore add their quantity without
                    // another lookup.
                    bool bHedBing = false;
                    foreach (var itd in lstData)
                    {
                        // The scan does not stop at a hit, but entries are created only when no
                        // hit exists, so each Bh has at most one entry.
                        if (itd["Fyxm"] == item.Bh)
                        {
                            decimal js = global::System.Convert.ToDecimal((itd["fhj"] == "" ? "0.00000000" : itd["fhj"]));
                            // The sum is stored as text and parsed again on each merge: 0.125
                            // merged with 0.25 is stored as "0.375".
                            itd["fhj"] = (js + total_sl).ToString();
                            bHedBing = true;
                        }

                    }
                    // A resource with no record in o accepted by this section's predicate gets no
                    // entry and is left out of the section.
                    if (!bHedBing)
                    {
                        // ItemRowContext carries the resource as Target so MatchesRcjlb14194Four
                        // can test each record of o. The first match supplies all display data.
                        List<QingBiaoData> lstR = o.Where(rowContext.MatchesRcjlb14194Four).ToList();
                        if (lstR.Count() > 0)
                        {
                            Dictionary<string, string> dicItem = new Dictionary<string, string>();
                            dicItem.Add("Fyxm", item.Bh);
                            // The display name joins the record's "Fylb" value with the value
                            // under the key from id 12290, with no separator between them.
                            dicItem.Add("Fylb", lstR[0].DicData["Fylb"] + lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12328), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            // The quantity starts as this resource's share and grows through later
                            // merges.
                            dicItem.Add("fhj", total_sl.ToString());
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(52878), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            // dj is the matched record's Dj, not the resource's own, and is fixed
                            // by the first resource seen with this Bh.
                            dicItem.Add("dj", lstR[0].Dj.ToString());
                            // The flag cell gets a check mark only when the record's field under
                            // the key from id 52898 equals "是" (yes). Any other text, empty
                            // included, leaves it blank.
                            if (lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == "是")
                            {
                                dicItem.Add("zgh", "√");
                            }
                            else
                            {
                                dicItem.Add("zgh", "");
                            }
                            lstData.Add(dicItem);
                        }
                    }
                }
            }

            // One eight-cell row per entry, in the order each Bh was first seen.
            foreach (var itc in lstData)
            {
                // Values are parsed back from the dictionary strings, with empty text read as
                // zero.
                decimal total_je = global::System.Convert.ToDecimal((itc["fhj"] == "" ? "0.00000000" : itc["fhj"]));
                decimal fl = global::System.Convert.ToDecimal((itc[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0.00000000" : itc[NativeCryptoHelper.DecryptPayloadText(52878)]));
                decimal dj = global::System.Convert.ToDecimal((itc["dj"] == "" ? "0.00000000" : itc["dj"]));
                // The name cell is indented by three spaces and passed 0 as the fifth argument,
                // like the section heading.
                writeHelper.AddTableCell(pdfTable1, @"   " + itc["Fylb"], 1, 5, 0, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, titleFont);
                // The quantity is shown to five places, and fl and dj to two.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(total_je, 5).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fl, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 2, 2, 5, titleFont);
                // The difference column is (dj − fl) × quantity and the next column is dj ×
                // quantity. dj 80, fl 60 and quantity 0.375 give 7.5 and 30 before formatting.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((dj - fl) * total_je, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj * total_je, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc["zgh"], 1, 2, 2, 5, titleFont);
            }
            #endregion

            // A heading row with no entries printed under it; the next heading follows at once.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1,@"",1,2,1,5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);

            // Heading for the section filled from DetailRowContext matches.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            // lstData is replaced rather than reused, so this section's Bh merge cannot add
            // quantities into entries that were already printed.
            lstData = new List<Dictionary<string, string>>();
            foreach (QingBiaoData child in m.Children)
            {
                foreach (var item in child.ListRcj)
                {
                    // Same collection pattern as the first section; only the context type and the
                    // predicate applied to o differ.
                    DetailRowContext rowContext = new DetailRowContext();
                    rowContext.Target = item;

                    decimal total_sl = 0;
                    if (m.Sl != 0)
                    {
                        total_sl = item.Sl / m.Sl;
                    }

                    bool bHedBing = false;
                    foreach (var itd in lstData)
                    {
                        if (itd["Fyxm"] == item.Bh)
                        {
                            decimal js = global::System.Convert.ToDecimal((itd["fhj"] == "" ? "0.00000000" : itd["fhj"]));
                            itd["fhj"] = (js + total_sl).ToString();
                            bHedBing = true;
                        }

                    }
                    if (!bHedBing)
                    {
                        // MatchesExcludedMc5 decides which records of o can describe a resource in
                        // this section.
                        List<QingBiaoData> lstR = o.Where(rowContext.MatchesExcludedMc5).ToList();
                        if (lstR.Count() > 0)
                        {
                            Dictionary<string, string> dicItem = new Dictionary<string, string>();
                            dicItem.Add("Fyxm", item.Bh);
                            dicItem.Add("Fylb", lstR[0].DicData["Fylb"] + lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12328), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            dicItem.Add("fhj", total_sl.ToString());
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(52878), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            dicItem.Add("dj", lstR[0].Dj.ToString());
                            if (lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == "是")
                            {
                                dicItem.Add("zgh", "√");
                            }
                            else
                            {
                                dicItem.Add("zgh", "");
                            }
                            lstData.Add(dicItem);
                        }
                    }
                }
            }

            // Printed with the same eight cells and formulas as the first section.
            foreach (var itc in lstData)
            {
                decimal js = global::System.Convert.ToDecimal((itc["fhj"] == "" ? "0.00000000" : itc["fhj"]));
                decimal fl = global::System.Convert.ToDecimal((itc[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0.00000000" : itc[NativeCryptoHelper.DecryptPayloadText(52878)]));
                decimal dj = global::System.Convert.ToDecimal((itc["dj"] == "" ? "0.00000000" : itc["dj"]));
                writeHelper.AddTableCell(pdfTable1, @"   " + itc["Fylb"], 1, 5, 0, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(js, 5).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fl, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((dj - fl) * js, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj * js, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc["zgh"], 1, 2, 2, 5, titleFont);
            }


            // Heading for the third section. Some of its seven following cells carry the caption
            // from id 11672 instead of a blank, in the same columns where this section's rows use
            // that text.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);

            // A fresh list again, for the section matched with MatchesIncludedMc5.
            lstData = new List<Dictionary<string, string>>();
            foreach (QingBiaoData child in m.Children)
            {
                foreach (var item in child.ListRcj)
                {
                    // IncludedMcMatcher5 carries the resource as Target so MatchesIncludedMc5 can
                    // test the records of o.
                    IncludedMcMatcher5 rowContext = new IncludedMcMatcher5();
                    rowContext.Target = item;

                    decimal total_sl = 0;
                    if (m.Sl != 0)
                    {
                        total_sl = item.Sl / m.Sl;
                    }

                    bool bHedBing = false;
                    foreach (var itd in lstData)
                    {
                        if (itd["Fyxm"] == item.Bh)
                        {
                            decimal js = global::System.Convert.ToDecimal((itd["fhj"] == "" ? "0.00000000" : itd["fhj"]));
                            itd["fhj"] = (js + total_sl).ToString();
                            bHedBing = true;
                        }

                    }
                    if (!bHedBing)
                    {
                        List<QingBiaoData> lstR = o.Where(rowContext.MatchesIncludedMc5).ToList();
                        if (lstR.Count() > 0)
                        {
                            Dictionary<string, string> dicItem = new Dictionary<string, string>();
                            dicItem.Add("Fyxm", item.Bh);
                            dicItem.Add("Fylb", lstR[0].DicData["Fylb"] + lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12328), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            dicItem.Add("fhj", total_sl.ToString());
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(52878), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            dicItem.Add("dj", lstR[0].Dj.ToString());
                            if (lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == "是")
                            {
                                dicItem.Add("zgh", "√");
                            }
                            else
                            {
                                dicItem.Add("zgh", "");
                            }
                            lstData.Add(dicItem);
                        }
                    }
                }
            }

            foreach (var itc in lstData)
            {
                decimal js = global::System.Convert.ToDecimal((itc["fhj"] == "" ? "0.00000000" : itc["fhj"]));
                decimal fl = global::System.Convert.ToDecimal((itc[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0.00000000" : itc[NativeCryptoHelper.DecryptPayloadText(52878)]));
                decimal dj = global::System.Convert.ToDecimal((itc["dj"] == "" ? "0.00000000" : itc["dj"]));
                writeHelper.AddTableCell(pdfTable1, @"   " + itc["Fylb"], 1, 5, 0, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, titleFont);
                // In these rows the quantity, fl and difference columns show the text from id
                // 11672 instead of numbers. Only dj and dj × quantity are computed: dj 80 with
                // quantity 0.25 gives 20.
                writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj * js, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc["zgh"], 1, 2, 2, 5, titleFont);
            }


            // Heading for the last section, whose entries come from MatchesRcjlb18910Five.
            writeHelper.AddTableCell(pdfTable1, NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 1, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);
            writeHelper.AddTableCell(pdfTable1, @"", 1, 2, 1, 5, titleFont);

            // A new list so entries collected for the third section cannot absorb these
            // quantities.
            lstData = new List<Dictionary<string, string>>();
            foreach (QingBiaoData child in m.Children)
            {
                foreach (var item in child.ListRcj)
                {
                    // LastRowContext carries the resource as Target for the predicate used below.
                    LastRowContext rowContext = new LastRowContext();
                    rowContext.Target = item;

                    decimal total_sl = 0;
                    if (m.Sl != 0)
                    {
                        total_sl = item.Sl / m.Sl;
                    }

                    bool bHedBing = false;
                    foreach (var itd in lstData)
                    {
                        if (itd["Fyxm"] == item.Bh)
                        {
                            decimal js = global::System.Convert.ToDecimal((itd["fhj"] == "" ? "0.00000000" : itd["fhj"]));
                            itd["fhj"] = (js + total_sl).ToString();
                            bHedBing = true;
                        }

                    }
                    if (!bHedBing)
                    {
                        List<QingBiaoData> lstR = o.Where(rowContext.MatchesRcjlb18910Five).ToList();
                        if (lstR.Count() > 0)
                        {
                            Dictionary<string, string> dicItem = new Dictionary<string, string>();
                            dicItem.Add("Fyxm", item.Bh);
                            dicItem.Add("Fylb", lstR[0].DicData["Fylb"] + lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(12328), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            dicItem.Add("fhj", total_sl.ToString());
                            dicItem.Add(NativeCryptoHelper.DecryptPayloadText(52878), lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            dicItem.Add("dj", lstR[0].Dj.ToString());
                            if (lstR[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == "是")
                            {
                                dicItem.Add("zgh", "√");
                            }
                            else
                            {
                                dicItem.Add("zgh", "");
                            }
                            lstData.Add(dicItem);
                        }
                    }
                }
            }

            // Rows are printed exactly as in the first two filled sections, including the (dj −
            // fl) column.
            foreach (var itc in lstData)
            {
                decimal js = global::System.Convert.ToDecimal((itc["fhj"] == "" ? "0.00000000" : itc["fhj"]));
                decimal fl = global::System.Convert.ToDecimal((itc[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0.00000000" : itc[NativeCryptoHelper.DecryptPayloadText(52878)]));
                decimal dj = global::System.Convert.ToDecimal((itc["dj"] == "" ? "0.00000000" : itc["dj"]));
                writeHelper.AddTableCell(pdfTable1, @"   " + itc["Fylb"], 1, 5, 0, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, titleFont);
                // The quantity is again rounded to five places and the money columns to two.
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(js, 5).ToString()), 1, 1, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(fl, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound((dj - fl) * js, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, WriteCommon.ConvertToJe(WriteCommon.MathRound(dj * js, 2).ToString()), 1, 2, 2, 5, titleFont);
                writeHelper.AddTableCell(pdfTable1, itc["zgh"], 1, 2, 2, 5, titleFont);
            }
        }
        #endregion
    }
}
