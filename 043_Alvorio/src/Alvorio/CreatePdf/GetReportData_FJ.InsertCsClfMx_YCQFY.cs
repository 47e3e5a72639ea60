/*
 * Builds the material-detail block of a measure item in a PDF report table. It walks each sub-item
 * of the given bill entry and maps every resource the sub-item uses to the summary list held by
 * gc. A material may be redirected to a substitute resource, and the resources are merged into one
 * row per resource id. The merged rows become table cells. They are followed by a 小计 line and a 合计
 * line, which are derived from the item's Clf, the per-unit sum of the sub-items' dh values and
 * the rows' extended amounts.
 */
using PdfWriting;
using DataBaseInterFace.Inface;
using DataBaseInterFace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

              

        /// <summary>
        /// Writes a header, one line per merged row and two summary lines for CsxmQd into table.
        /// RcjList supplies names, units and unit prices, while CsxmQd.Children and their ListRcj
        /// supply the quantities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertCsClfMx_YCQFY(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            decimal AllSl = CsxmQd.Sl;  //工程量

            decimal AllPrice = CsxmQd.Clf;
            List<ReportRow> childlist = new List<ReportRow>();
            // Counts the table lines from the header down to the 合计 line. It starts at 3 for the
            // header, 小计 and 合计, and grows by one for each new row, so four distinct resources
            // leave it at 7.
            int rows = 3;
            List<QingBiaoData> RcjList = gc.ListRcjhzMx;
            // Only entries with Rcjlb "1" are searched for substitutions: their matchid names the
            // replaced resource and their RcjId names the substitute.
            List<QingBiaoData> QtxmList = gc.ListQtxmEx.Where(p => p.Rcjlb == "1").ToList();
            decimal AllDhFee = 0;
            foreach (var child in CsxmQd.Children)
            {
                // An empty dh counts as zero, and any other text that is not a number makes
                // Convert.ToDecimal throw. The sum is later divided by AllSl to give All3.
                AllDhFee += Convert.ToDecimal(child.DicData["dh"] == "" ? "0" : child.DicData["dh"]);
                decimal ChildBl = child.Sl;//子项工程量占比（是一个系数，乘以系数代表是自他的工程量）
                // ChildBl scales the sub-item's resource quantities to one unit of the parent: a
                // parent Sl of 4 and a child Sl of 2 give 0.5, so a resource Sl of 3 adds 1.5. A
                // parent Sl of zero makes every share zero instead of dividing by zero.
                if (AllSl != 0)
                {
                    ChildBl = ChildBl / AllSl;
                }
                else
                {
                    ChildBl = 0;
                }
                foreach (var aa in child.ListRcj)
                {
                    var mycz = RcjList.Where(p => p.RcjId == aa.RcjId).FirstOrDefault();

                    // Resources with no match in the summary list are skipped and add no row.
                    if (mycz != null)
                    {
                        // Only resources whose Rcjlb property is "4" may be replaced by a
                        // substitute; all others go straight to a row of their own.
                        if (mycz.Rcjlb == "4")
                        {
                            //材料rate
                            //材料代替的
                            var mydt = QtxmList.Where(p => p.DicData["matchid"] == mycz.RcjId).FirstOrDefault();
                            // When a substitution entry exists but its substitute is absent from
                            // the summary list, this resource adds nothing, neither to a
                            // substitute row nor to its own.
                            if (mydt != null)
                            {
                                var mydtrcj = RcjList.Where(p => p.RcjId == mydt.RcjId).FirstOrDefault();
                                if (mydtrcj != null)
                                {
                                    // The substitute's quantity is the replaced resource's Sl times
                                    // the sub-item's share times this rate.
                                    decimal rate = mydt.Sl;
                                    //有代替关系
                                    var child1 = childlist.Find(p => p.RecordId == mydt.RcjId);
                                    // Rows are keyed by RecordId, so a substitute reached from
                                    // several resources or sub-items accumulates into one row;
                                    // with a share of 0.5, an Sl of 3 and a rate of 2, this adds
                                    // 3.
                                    if (child1 != null)
                                    {
                                        child1.Price = child1.Price + aa.Sl * ChildBl * rate;
                                    }
                                    else
                                    {
                                        // Price holds the accumulated quantity, while Dj is stored
                                        // below in Total or Quantity as the unit price.
                                        rows += 1;
                                        child1 = new ReportRow();
                                        child1.RecordId = mydt.RcjId.ToString();
                                        child1.Price = aa.Sl * ChildBl * rate;
                                        child1.Label = mydtrcj.Mc;
                                        child1.Title = mydtrcj.DicData["Dw"];
                                        child1.Unit = mydtrcj.Dw;
                                        // A row whose DicData Rcjlb is "4" keeps Dj in Total and
                                        // fills the last two value columns; any other row keeps it
                                        // in Quantity and fills the first two.
                                        if (mydtrcj.DicData["Rcjlb"].ToString().ToLower() == "4")//材料               
                                        {
                                            child1.Total = mydtrcj.Dj;
                                        }
                                        else
                                        {
                                            child1.Quantity = mydtrcj.Dj;
                                        }

                                        childlist.Add(child1);

                                    }
                                }
                            }
                            else
                            {
                                //自身材料
                                var child1 = childlist.Find(p => p.RecordId == mycz.RcjId);
                                if (child1 != null)
                                {
                                    child1.Price = child1.Price + aa.Sl * ChildBl;
                                }
                                else
                                {
                                    rows += 1;
                                    child1 = new ReportRow();
                                    // aa.RcjId equals mycz.RcjId here because mycz was found by
                                    // it, so this key matches the Find above.
                                    child1.RecordId = aa.RcjId;
                                    child1.Price = aa.Sl * ChildBl;
                                    child1.Label = mycz.Mc;
                                    child1.Title = mycz.DicData["Dw"];
                                    child1.Unit = mycz.Dw;
                                    if (mycz.DicData["Rcjlb"].ToString().ToLower() == "4")//材料               
                                    {
                                        child1.Total = mycz.Dj;
                                    }
                                    else
                                    {
                                        child1.Quantity = mycz.Dj;
                                    }

                                    childlist.Add(child1);
                                }
                            }
                        }
                        else
                        {
                            // Resources other than "4" merge by their own id and fill the same
                            // fields as the branches above.
                            var child1 = childlist.Find(p => p.RecordId == aa.RcjId);
                            if (child1 != null)
                            {
                                child1.Price = child1.Price + aa.Sl * ChildBl;
                            }
                            else
                            {
                                rows += 1;
                                child1 = new ReportRow();
                                child1.RecordId = aa.RcjId;
                                child1.Price = aa.Sl * ChildBl;
                                child1.Label = mycz.Mc;
                                child1.Title = mycz.DicData["Dw"];
                                child1.Unit = mycz.Dw;
                                if (mycz.DicData["Rcjlb"].ToString().ToLower() == "4")//材料               
                                {
                                    child1.Total = mycz.Dj;
                                }
                                else
                                {
                                    child1.Quantity = mycz.Dj;
                                }

                                childlist.Add(child1);

                            }
                        }
                    }

                }

            }


            // The header is written only after the loop because the 序号 cell needs the final rows
            // count.
            pdfCommon.AddTableCell(table, "序号", rows, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "名称", 1, 7, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "工程量", 1, 1, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "枱班人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "枱班材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "枱班机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "合价人工费", 1, 1, 1, 5, tableFont);

            decimal All1 = 0;
            decimal All2 = 0;
            foreach (var child in childlist)
            {
                // sl rounds the accumulated quantity to three places away from zero, and the
                // extended amounts use it so they agree with the shown quantity: a Price of
                // 1.23456 gives an sl of 1.235, and a Quantity of 10 then gives 12.35.
                decimal sl = Math.Round(child.Price, 3, MidpointRounding.AwayFromZero);
                // Each line shows Label and Title joined by a dash, then the unit and the
                // quantity, followed by Quantity, Quantity times sl, Total and Total times sl.
                pdfCommon.AddTableCell(table, child.Label + "-" + child.Title, 1, 7, 0, 5, tableFont);
                pdfCommon.AddTableCell(table, child.Unit, 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(child.Price, 3).ToString()), 1, 1, 2, 5, tableFont);

                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(child.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(child.Quantity * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(child.Total, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(child.Total * sl, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The sums add the unrounded products rather than the two-place values shown in
                // the cells.
                All1 += child.Quantity * sl;
                All2 += child.Total * sl;
            }

            decimal All3 = 0;
            // All3 is the dh sum per unit of the parent quantity, rounded to two places; a zero
            // AllSl yields 0. For example, dh values of 30 and 50 over an Sl of 4 give 20.
            if (AllSl == 0)
            {
                All3 = 0;
            }
            else
            {
                All3 = Math.Round(AllDhFee / AllSl, 2, MidpointRounding.AwayFromZero);
            }
            pdfCommon.AddTableCell(table, "小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, tableFont);
            // Subtotal example: AllPrice 500, All3 20 and All1 100 give 380 here; with All2 15
            // the last column shows 5.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(AllPrice - All3 - All1, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(All3 - All2, 2).ToString()), 1, 1, 2, 5, tableFont);


            // The 合计 line shows AllPrice less All3, and All3 itself, which are the subtotal
            // figures before All1 and All2 are subtracted.
            pdfCommon.AddTableCell(table, "合计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(AllPrice - All3, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(All3, 2).ToString()), 1, 1, 2, 5, tableFont);
            // The note is appended after the 合计 line as a single centered cell, closing the block.
            pdfCommon.AddCenteredCell(table, "注：材料明细必须与措施项目费的清单报价中的明细一致", tableFont, 1, 15);

        }
    }
}
