/*
 * Builds one detailed breakdown section of a PDF table for a single parent QingBiaoData item by
 * appending cells one after another to a shared PdfPTable through the writer. It first writes a
 * fixed header block, then one 16-cell row per child, where every money value is the child's own
 * figure scaled by child.Sl / item.Sl, and then a subtotal row built from running sums. After that
 * it makes four similar passes over every child's ListRcj. Each pass merges resources by their 编号
 * into string-keyed rows, fills in details from the first rcjItems entry its matcher accepts, and
 * renders those rows. Because cells fill the table strictly in call order, the sequence of
 * AddTableCell calls and their spans define the whole layout.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using PdfWriting;
using Resources;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its caller, so it keeps its own
        /// stack frame. Nothing is returned: every result is a cell appended to table, so callers
        /// must pass a table that already sits at the start of a row. In every row block below the
        /// fourth argument adds up to 16, which is the width the single-span child rows use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteReportTable3(QingBiaoData item, List<QingBiaoData> rcjItems, List<QingBiaoData> feeItems, PdfPTable table, PdfReportWriter writer, Font font)
        {
            // Header block. Row one pairs labels with the parent's Bh, Mc, Dw and DicData["Jldw"],
            // with fourth arguments 1+1+2+5+2+2+2+1 = 16. Jldw is read as is, with no empty-string
            // check.
            writer.AddTableCell(table, "序号", 1, 1, 1, 5, font);
            writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, font);
            writer.AddTableCell(table, "施工专业/工程名称", 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.Mc, 1, 5, 1, 5, font);
            writer.AddTableCell(table, "专业", 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.Dw, 1, 2, 1, 5, font);
            writer.AddTableCell(table, "计量单位/工程量", 1, 2, 1, 5, font);
            writer.AddTableCell(table, item.DicData["Jldw"], 1, 1, 1, 5, font);
            // These four cells pass 4 as the third argument, while the label rows that follow use
            // 1 or 2. The later calls therefore depend on how the table places cells around them,
            // so reordering any call in this block shifts everything after it.
            writer.AddTableCell(table, "综合单价（元）", 4, 1, 1, 5, font);
            writer.AddTableCell(table, "合价（元）", 4, 1, 1, 5, font);
            // Header texts here come from DecryptPayloadText by numeric id. The same ids, 20982
            // and 20694, are used again in the block that follows the subtotal row.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 4, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 4, 1, 1, 5, font);
            writer.AddTableCell(table, "项目特征", 1, 9, 1, 5, font);
            // Within a single cell, "\r" separates the lines of these long descriptive texts.
            writer.AddTableCell(table, "1\r表示主材+辅材供应的材料数量及价格（包括损耗）\r2.表示相关专业的安装费用中有含主材供应的材料数量及价格\r3.表示主材在招标人确认单.工程师签证........", 2, 1, 1, 5, font);
            writer.AddTableCell(table, "基价，不包括其他货必费用\r2.管理费、规酸费，税金等\r3.包工包料", 2, 1, 1, 5, font);
            writer.AddTableCell(table, "1.按清单计价规各综合单价确定\r2按定额计价规各基地填定\r3按造价十管部门文件确定", 2, 1, 1, 5, font);
            writer.AddTableCell(table, "综合单价（元）  合计", 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52564), 1, 1, 1, 5, font);
            // Nine running totals for the subtotal row, all starting at zero. They collect
            // unrounded scaled values, so the subtotal is rounded only once at the end.
            decimal materialTotal;
            materialTotal = default(decimal);
            decimal labourTotal;
            labourTotal = default(decimal);
            decimal machineTotal;
            machineTotal = default(decimal);
            decimal otherTotal;
            otherTotal = default(decimal);
            decimal enterpriseTotal;
            enterpriseTotal = default(decimal);
            decimal profitTotal;
            profitTotal = default(decimal);
            decimal inspectionTotal;
            inspectionTotal = default(decimal);
            decimal governmentTotal;
            governmentTotal = default(decimal);
            decimal priceTotal;
            priceTotal = default(decimal);
            // One output row per child, written in Children order, while the totals are updated
            // for the subtotal row.
            foreach (QingBiaoData child in item.Children)
            {
                // The fee matcher gets this child as its Target before being used as the Where
                // predicate over feeItems, so the fee lookup depends on the current child.
                DicDataKeyMatcher3 feeMatcher = new DicDataKeyMatcher3();
                feeMatcher.Target = child;
                decimal ratio;
                ratio = default(decimal);
                // ratio is the child's quantity relative to the parent's. When item.Sl is zero,
                // ratio stays 0 and every scaled amount in the row is 0, which avoids the
                // DivideByZeroException that decimal division would throw. Example: child.Sl 3 and
                // item.Sl 2 give ratio 1.5.
                if (item.Sl != 0)
                {
                    ratio = child.Sl / item.Sl;
                }
                decimal materialFee;
                // An empty string counts as zero. Any other text goes to Convert.ToDecimal, which
                // parses with the current culture and throws FormatException on text that is not
                // numeric. The same rule applies to each of the fee fields below.
                materialFee = (child.DicData["clf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["clf"]);
                decimal comboMaterialFee;
                comboMaterialFee = (child.DicData["zhclsbf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["zhclsbf"]);
                decimal labourFee;
                labourFee = (child.DicData["rgf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["rgf"]);
                decimal auxMaterialFee;
                auxMaterialFee = (child.DicData["ffzcf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["ffzcf"]);
                decimal machineFee;
                machineFee = (child.DicData["jxf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["jxf"]);
                decimal otherFee;
                otherFee = (child.DicData["qtf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["qtf"]);
                decimal enterpriseFee;
                enterpriseFee = (child.DicData["qyglf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["qyglf"]);
                decimal inspectionFee;
                inspectionFee = (child.DicData["jdjyglz"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["jdjyglz"]);
                decimal governmentFee;
                governmentFee = (child.DicData["zfglf"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["zfglf"]);
                decimal profit;
                profit = (child.DicData["lr"] == "") ? (decimal)0 : Convert.ToDecimal(child.DicData["lr"]);
                // The three rates are kept as text and start empty. They stay empty when no fee
                // entry matches, and ConvertToFl then receives "".
                string regulatoryRate;
                regulatoryRate = "";
                string safetyRate;
                safetyRate = "";
                string otherRate;
                otherRate = "";
                // Only the first feeItems entry accepted by the matcher is used, and its Children
                // are scanned. When nothing matches, FirstOrDefault gives null, ?. carries it
                // through and ?? substitutes an empty sequence, so the loop simply does not run.
                foreach (QingBiaoData fee in feeItems.Where(feeMatcher.MatchesDicDataKey3).FirstOrDefault()?.Children ?? Enumerable.Empty<QingBiaoData>())
                {
                    // Each category is overwritten by every matching child fee, so when several
                    // entries share a category the last one wins.
                    if (fee.Fylb == "规费")
                    {
                        regulatoryRate = fee.Fl.ToString();
                    }
                    else if (fee.Fylb == "安全文明措施费")
                    {
                        safetyRate = fee.Fl.ToString();
                    }
                    else if (fee.Mc == "以上未计价的措施费-" && fee.Fylb == NativeCryptoHelper.DecryptPayloadText(52782))
                    {
                        otherRate = fee.Fl.ToString();
                    }
                }

                // A child row has 16 single-span cells in this order: Bh, Mc, Dw, ratio, then
                // twelve value columns. The order must match the subtotal row below column for
                // column.
                writer.AddTableCell(table, child.Bh, 1, 1, 1, 5, font);
                // Mc is the only cell in this row whose fifth argument is 0. The computed cells
                // from ratio onward use 2, and Bh and Dw use 1.
                writer.AddTableCell(table, child.Mc, 1, 1, 0, 5, font);
                writer.AddTableCell(table, child.Dw, 1, 1, 1, 5, font);
                // The ratio is shown rounded to 5 decimals, unlike the money columns, which are
                // rounded to 2.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(ratio, 5).ToString()), 1, 1, 2, 5, font);
                // This column combines clf and zhclsbf before scaling. Example: 10 + 4 with ratio
                // 1.5 gives 21.00.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((materialFee + comboMaterialFee) * ratio, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(labourFee * ratio, 2).ToString()), 1, 1, 2, 5, font);
                // ffzcf and jxf are likewise added together before scaling, so they share one
                // column.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((auxMaterialFee + machineFee) * ratio, 2).ToString()), 1, 1, 2, 5, font);
                // Rate columns go through ConvertToFl and are not scaled by ratio. They sit
                // between the money columns: regulatory before qtf, safety before qyglf, and
                // otherRate before jdjyglz.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(regulatoryRate), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(otherFee * ratio, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(safetyRate), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(enterpriseFee * ratio, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(otherRate), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(inspectionFee * ratio, 2).ToString()), 1, 1, 2, 5, font);
                // Profit comes before zfglf in this row. The subtotal row keeps the same order,
                // profitTotal before governmentTotal.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(profit * ratio, 2).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(governmentFee * ratio, 2).ToString()), 1, 1, 2, 5, font);
                // The last column is the child's Dj scaled by ratio.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(child.Dj * ratio, 2).ToString()), 1, 1, 2, 5, font);
                // The totals add the unrounded products. Each row cell is rounded on its own while
                // the subtotal is rounded from the sum, so the printed row values need not add up
                // exactly to the printed subtotal.
                materialTotal += (materialFee + comboMaterialFee) * ratio;
                labourTotal += labourFee * ratio;
                machineTotal += (auxMaterialFee + machineFee) * ratio;
                otherTotal += otherFee * ratio;
                enterpriseTotal += enterpriseFee * ratio;
                profitTotal += profit * ratio;
                inspectionTotal += inspectionFee * ratio;
                governmentTotal += governmentFee * ratio;
                priceTotal += child.Dj * ratio;
            }
            // Subtotal row. The label spans 4, covering the Bh, Mc, Dw and ratio columns, and the
            // rate columns are left blank because rates are not summed. That gives 4 + 12 = 16.
            writer.AddTableCell(table, "小计", 1, 4, 1, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(materialTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(labourTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(machineTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "", 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(otherTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "", 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(enterpriseTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, "", 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(inspectionTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(profitTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(governmentTotal, 2).ToString()), 1, 1, 2, 5, font);
            writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(priceTotal, 2).ToString()), 1, 1, 2, 5, font);
            // Heading block for the resource sections. Both this row and the empty row after it
            // use spans 5+1+1+2+2+2+2+1 = 16, and every resource row below uses the same pattern.
            writer.AddTableCell(table, "其中：安全文明施工费（ ）", 1, 5, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font);
            // An empty row with the same spans, so the resource rows that follow start on a fresh
            // line.
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // Rows for the first resource section, keyed by 编号. Each row is a dictionary of
            // strings with seven fixed keys: 编号, 工程量, 备注 and four keys given by ids 12252, 12328,
            // 52878 and 52888.
            List<Dictionary<string, string>> rows;
            rows = new List<Dictionary<string, string>>();
            // Every resource of every child is visited, so the same 编号 under different children
            // merges into one row.
            foreach (var child in item.Children)
            {
                foreach (var rcj in child.ListRcj)
                {
                    // A new matcher is made for each resource, with the resource as its Target.
                    // Its predicate decides which rcjItems entries describe this resource and so
                    // whether it belongs in this section.
                    ItemContext matcher = new ItemContext();
                    matcher.Target = rcj;
                    // share is this resource's quantity per unit of the parent, and it is 0 when
                    // item.Sl is zero. Example: rcj.Sl 1 and item.Sl 4 give 0.25.
                    decimal share = 0;
                    if (item.Sl != 0)
                    {
                        share = rcj.Sl / item.Sl;
                    }
                    bool found = false;
                    // If a row with the same 编号 already exists, the new share is added to its
                    // stored quantity. The string is parsed and written back, and decimal.ToString
                    // and Convert.ToDecimal both use the current culture, so the value survives
                    // the round trip. Example: "0.5" plus 0.25 becomes "0.75".
                    foreach (var row in rows)
                    {
                        if (row["编号"] == rcj.Bh)
                        {
                            decimal quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                            row["工程量"] = (quantity + share).ToString();
                            found = true;
                        }
                    }
                    // A new row is made only when no existing row matched and at least one
                    // rcjItems entry passes the matcher. Otherwise the resource is skipped, and a
                    // later resource with the same 编号 will try the lookup again with its own
                    // Target.
                    if (!found)
                    {
                        var matches = rcjItems.Where(matcher.MatchesRcjlb14194Three).ToList();
                        if (matches.Count > 0)
                        {
                            var newRow = new Dictionary<string, string>();
                            newRow.Add("编号", rcj.Bh);
                            // The display name joins the matched entry's field for key 12252 with
                            // its Zyclmc, with no separator between them.
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData["Zyclmc"]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            // The quantity starts as this resource's share. Later resources with
                            // the same 编号 add to it in the loop above.
                            newRow.Add("工程量", share.ToString());
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            // The price stored under key 52888 comes from the matched entry's Dj.
                            // The price under 52878 is copied from its DicData as text.
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
                            // The remark depends on the matched entry's Clklx: one fixed text when
                            // it equals the text for id 11482, and "-" otherwise.
                            if (matches[0].DicData["Clklx"].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                newRow.Add("备注", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("备注", "-");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Rows are rendered in the order each 编号 first appeared. Blank numeric strings are
            // read as zero before rounding.
            foreach (var row in rows)
            {
                var quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                var basePrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52878)]);
                var marketPrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52888)]);
                // The name cell spans 5 and gets a fixed prefix from id 52910. The following spans
                // are 1, 1, 2, 2, 2, 2, 1, which completes 16.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + row[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);
                writer.AddTableCell(table, row[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                // The merged quantity is shown to 5 decimals, and the prices to 2.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice, 2).ToString()), 1, 2, 2, 5, font);
                // Difference column. Example: basePrice 10, marketPrice 12.5 and quantity 0.3 give
                // (12.5 − 10) × 0.3 = 0.75, and the next cell shows 12.5 × 0.3 = 3.75.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((marketPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice * quantity, 2).ToString()), 1, 2, 2, 5, font);
                // The remark cell comes last and has span 1.
                writer.AddTableCell(table, row["备注"], 1, 1, 2, 5, font);
            }
            // A "合计" row with every other cell empty. No amounts are summed into it; it only keeps
            // the 16-column layout.
            writer.AddTableCell(table, "合计", 1, 5, 0, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // Heading row for the second resource section. Its label uses the same span-5 pattern
            // as the resource rows, followed by empty cells.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // Second pass. It starts a new list and repeats the same merge-by-编号 logic, but admits
            // resources through ExcludedMcMatcher4. Each pass is independent, so whether a
            // resource shows up in more than one section depends only on the four matchers.
            rows = new List<Dictionary<string, string>>();
            foreach (var child in item.Children)
            {
                foreach (var rcj in child.ListRcj)
                {
                    // As in the first pass, the matcher is created per resource and its Target is
                    // set before it filters rcjItems.
                    ExcludedMcMatcher4 matcher = new ExcludedMcMatcher4();
                    matcher.Target = rcj;
                    decimal share = 0;
                    if (item.Sl != 0)
                    {
                        share = rcj.Sl / item.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["编号"] == rcj.Bh)
                        {
                            decimal quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                            row["工程量"] = (quantity + share).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        // Only the predicate differs from the first pass. If nothing matches, the
                        // resource is left out of this section.
                        var matches = rcjItems.Where(matcher.MatchesExcludedMc4).ToList();
                        if (matches.Count > 0)
                        {
                            var newRow = new Dictionary<string, string>();
                            newRow.Add("编号", rcj.Bh);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData["Zyclmc"]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            newRow.Add("工程量", share.ToString());
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
                            if (matches[0].DicData["Clklx"].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                newRow.Add("备注", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("备注", "-");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Same layout and arithmetic as the first section's rendering: quantity to 5 decimals,
            // prices, difference and total to 2.
            foreach (var row in rows)
            {
                var quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                var basePrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52878)]);
                var marketPrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + row[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);
                writer.AddTableCell(table, row[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((marketPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, row["备注"], 1, 1, 2, 5, font);
            }
            // Heading for the third section. Several of its cells show fixed text from id 11672,
            // and the rest are empty, which again gives 5+1+1+2+2+2+2+1 = 16.
            writer.AddTableCell(table, "施工机械", 1, 5, 0, 5, font);
            writer.AddTableCell(table, "名目", 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // Third pass, filtered by IncludedMcMatcher4, with the same merging and row building.
            rows = new List<Dictionary<string, string>>();
            foreach (var child in item.Children)
            {
                foreach (var rcj in child.ListRcj)
                {
                    IncludedMcMatcher4 matcher = new IncludedMcMatcher4();
                    matcher.Target = rcj;
                    decimal share = 0;
                    if (item.Sl != 0)
                    {
                        share = rcj.Sl / item.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["编号"] == rcj.Bh)
                        {
                            decimal quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                            row["工程量"] = (quantity + share).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        var matches = rcjItems.Where(matcher.MatchesIncludedMc4).ToList();
                        if (matches.Count > 0)
                        {
                            var newRow = new Dictionary<string, string>();
                            newRow.Add("编号", rcj.Bh);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData["Zyclmc"]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            newRow.Add("工程量", share.ToString());
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
                            if (matches[0].DicData["Clklx"].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                newRow.Add("备注", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("备注", "-");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // This section prints fewer numbers. The base price is not read, the quantity is used
            // only for the total, and the base-price, quantity and difference cells show the fixed
            // text from id 11672.
            foreach (var row in rows)
            {
                var quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                var marketPrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + row[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);
                writer.AddTableCell(table, row[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font);
                // Total is marketPrice × quantity. Example: 80 × 0.25 = 20.00.
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, row["备注"], 1, 1, 2, 5, font);
            }
            // Heading row "设备" followed by empty cells, with the same span pattern.
            writer.AddTableCell(table, "设备", 1, 5, 0, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 2, 1, 5, font);
            writer.AddTableCell(table, "", 1, 1, 1, 5, font);
            // Fourth pass, filtered by FourthItemContext. It is the last block this method writes,
            // and it leaves the table at the end of a 16-column row.
            rows = new List<Dictionary<string, string>>();
            foreach (var child in item.Children)
            {
                foreach (var rcj in child.ListRcj)
                {
                    FourthItemContext matcher = new FourthItemContext();
                    matcher.Target = rcj;
                    decimal share = 0;
                    if (item.Sl != 0)
                    {
                        share = rcj.Sl / item.Sl;
                    }
                    bool found = false;
                    foreach (var row in rows)
                    {
                        if (row["编号"] == rcj.Bh)
                        {
                            decimal quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                            row["工程量"] = (quantity + share).ToString();
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        var matches = rcjItems.Where(matcher.MatchesRcjlb18910Four).ToList();
                        if (matches.Count > 0)
                        {
                            var newRow = new Dictionary<string, string>();
                            newRow.Add("编号", rcj.Bh);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12252), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + matches[0].DicData["Zyclmc"]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(12328), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
                            newRow.Add("工程量", share.ToString());
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52878), matches[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
                            newRow.Add(NativeCryptoHelper.DecryptPayloadText(52888), matches[0].Dj.ToString());
                            if (matches[0].DicData["Clklx"].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
                            {
                                newRow.Add("备注", NativeCryptoHelper.DecryptPayloadText(21534));
                            }
                            else
                            {
                                newRow.Add("备注", "-");
                            }
                            rows.Add(newRow);
                        }
                    }
                }
            }
            // Rendered exactly like the first two sections: quantity, base price, market price,
            // difference and total, then the remark.
            foreach (var row in rows)
            {
                var quantity = Convert.ToDecimal(row["工程量"] == "" ? "0" : row["工程量"]);
                var basePrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52878)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52878)]);
                var marketPrice = Convert.ToDecimal(row[NativeCryptoHelper.DecryptPayloadText(52888)] == "" ? "0" : row[NativeCryptoHelper.DecryptPayloadText(52888)]);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + row[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font);
                writer.AddTableCell(table, row[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(quantity, 5).ToString()), 1, 1, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(basePrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound((marketPrice - basePrice) * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(marketPrice * quantity, 2).ToString()), 1, 2, 2, 5, font);
                writer.AddTableCell(table, row["备注"], 1, 1, 2, 5, font);
            }
        }
    }
}
