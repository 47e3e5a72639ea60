/*
 * Fills two sections of a PDF report table with iTextSharp cells through the PdfReportWriter
 * helpers, formatting every number with WriteCommon.ConvertToJe. InsertDeData_HBQFY writes one row
 * for each child of the given record whose Mc starts with 单位工程. Each row shows raw amounts and the
 * same amounts scaled by that child's Sl divided by the parent's Sl. It then appends a totals row,
 * a month row, a per-unit approved amount and a funding-nature row. InsertClfMx_HBQFY writes a
 * header, one row per ListRcj entry, and two summary rows built from sums over those entries. Both
 * methods only append cells, so the order of the calls decides where each value lands in the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Data.OleDb;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Windows.Forms;
using Ionic.Zip;
using System.Xml.XPath;
using PdfWriting;
using Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio;
using Alvorio.CreatePdf;
using System.Runtime.CompilerServices;
namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        //核准确认书
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDeData_HBQFY(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont)
        {
            // These are assigned inside the loop from the parent record, so if no child qualifies
            // they stay 0 and the totals row shows zeros for them.
            decimal Rgzj = 0, Jxf = 0, Txfy = 0, Rgclje = 0, HzJrgzj = 0, HzQiTa = 0;
            decimal HSQd = 0;
            // Lookup records used to price each ListRcj entry; it may be null or empty, and both
            // uses below guard against that.
            var dic = gc.ListRcjhzMx;
            // Children whose Mc lacks this prefix produce no row, but they are still scanned by
            // the month check further down.
            foreach (var item in fbfxQd.Children.Where(x => x.Mc.StartsWith("单位工程")))
            {
                pdfCommon.AddTableCell(table, item.DicData[@"Row.dwgcHTDM"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddPdfPCls(table, item.DicData[@"Row.dwgcHTMC"], 1, 1, 0, 5, tableFont, "左");
                pdfCommon.AddPdfPCls(table, item.DicData[@"Row.DWMC"], 1, 1, 1, 5, tableFont, "左");
                HSQd = item.Sl;
                var gckjl = fbfxQd.Sl;
                // An empty string is mapped to 0 before conversion; any other non-numeric text
                // makes Convert.ToDecimal throw a FormatException.
                Rgzj = Convert.ToDecimal(fbfxQd.DicData["Row.ShiRenGong"] == "" ? "0" : fbfxQd.DicData["Row.ShiRenGong"]);
                Jxf = Convert.ToDecimal(fbfxQd.DicData["Row.JiXie"] == "" ? "0" : fbfxQd.DicData["Row.JiXie"]);
                Txfy = Convert.ToDecimal(fbfxQd.DicData["Row.QiTaDuSan"] == "" ? "0" : fbfxQd.DicData["Row.QiTaDuSan"]);
                Rgclje = Convert.ToDecimal(fbfxQd.DicData["Row.RenCaiJi"] == "" ? "0" : fbfxQd.DicData["Row.RenCaiJi"]);
                // HSQd becomes the child's share of the parent quantity: a child Sl of 30 under a
                // parent Sl of 120 gives 0.25, and a zero parent Sl gives 0 instead of a
                // DivideByZeroException.
                if (gckjl != 0)
                {
                    HSQd /= gckjl;
                }
                else
                {
                    HSQd = 0;
                }
                // Rounding to six places happens before display and before the scaled columns
                // below, so those columns all use the rounded ratio.
                HSQd = Math.Round(HSQd, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(HSQd.ToString()), 1, 1, 2, 5, tableFont);
                decimal Jrgzj = 0, Jjxf = 0; decimal Jddf = 0;
                decimal TjRenGong = 0, TjJiXie = 0, TjQiTa = 0, TjDuSan = 0;
                // Jrgzj is only computed when lookup records exist; otherwise it stays 0 in both
                // of its columns.
                if (dic != null && dic.Count > 0)
                {
                    foreach (var item1 in item.ListRcj)
                    {
                        // A new matcher is built for each entry with KeyRecord set to that entry,
                        // and the first lookup record it accepts prices the entry; entries with no
                        // match add nothing.
                        var matcher = new CurrentItemMatcher();
                        matcher.KeyRecord = item1;
                        DataBaseInterFace.Model.QingBiaoData fbfx1 = dic.Where(matcher.MatchesRecordTypes).FirstOrDefault();
                        if (fbfx1 != null)
                        {
                            // Bh codes 40201 to 40206 accumulate into Jjxf and all other codes
                            // into Jddf, each product rounded to six places first; Dj 12.5 with Sl
                            // 3 adds 37.5.
                            if (fbfx1.Bh == "40201" || fbfx1.Bh == "40202" || fbfx1.Bh == "40203" || fbfx1.Bh == "40204" || fbfx1.Bh == "40205" || fbfx1.Bh == "40206")
                            {
                                decimal temRgzj = fbfx1.Dj; decimal jsRcSum = item1.Sl;
                                Jjxf += Math.Round(temRgzj * jsRcSum, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                decimal temRgzj = fbfx1.Dj; decimal jsRcSum = item1.Sl;
                                Jddf += Math.Round(temRgzj * jsRcSum, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                    // Jjxf is rounded to two places but Jddf to six before they are added: Jjxf
                    // 10.005 becomes 10.01 (away from zero), Jddf 3.1234567 becomes 3.123457, so
                    // Jrgzj is 13.133457.
                    Jrgzj = Math.Round(Jjxf, 2, MidpointRounding.AwayFromZero) + Math.Round(Jddf, 6, MidpointRounding.AwayFromZero);
                }
                // Child-level amounts, read with the same empty-to-zero rule as the parent amounts
                // above.
                TjRenGong = Convert.ToDecimal(item.DicData["Row.ShiRenGong"] == "" ? "0" : item.DicData["Row.ShiRenGong"]);
                TjJiXie = Convert.ToDecimal(item.DicData["Row.JiXie"] == "" ? "0" : item.DicData["Row.JiXie"]);
                TjQiTa = Convert.ToDecimal(item.DicData["Row.QiTaDuSan"] == "" ? "0" : item.DicData["Row.QiTaDuSan"]);
                TjDuSan = Convert.ToDecimal(item.DicData["Row.RenCaiJi"] == "" ? "0" : item.DicData["Row.RenCaiJi"]);
                // Five unscaled columns in the order TjRenGong, Jrgzj, TjJiXie, TjQiTa, TjDuSan,
                // each rounded to two places; the scaled block below repeats the same order.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjRenGong, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(Jrgzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjJiXie, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjQiTa, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjDuSan, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // Each value is multiplied by HSQd and then rounded: TjRenGong 200 with HSQd 0.25
                // shows 50.00.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjRenGong * HSQd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(Jrgzj * HSQd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjJiXie * HSQd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjQiTa * HSQd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(System.Math.Round(TjDuSan * HSQd, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // The same rounded product shown in the row is added, so the HzJrgzj total equals
                // the sum of the displayed cells.
                HzJrgzj += Math.Round(Jrgzj * HSQd, 2, MidpointRounding.AwayFromZero);
                HzQiTa += System.Convert.ToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)] == "" ? "0" : item.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
            }
            // The totals row places parent-level Rgzj, Jxf, Txfy and Rgclje around HzJrgzj, which
            // is the only column summed from the rows above.
            pdfCommon.AddTableCell(table, "合计", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "详细请见下列清单", 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rgzj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(HzJrgzj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Jxf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Txfy, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rgclje, 2).ToString()), 1, 1, 2, 5, tableFont);
            // hasMonth is set if any ListRcj entry of any child maps to a lookup record with Bh
            // 40203001, 40203002 or 40203003; the inner break and the outer check stop both loops
            // at the first hit.
            var hasMonth = false;
            if (dic != null)
            {
                foreach (var item in fbfxQd.Children)
                {
                    foreach (var item1 in item.ListRcj)
                    {
                        var childMatcher = new ChildItemMatcher();
                        childMatcher.IdRecordOnly = item1;
                        DataBaseInterFace.Model.QingBiaoData fbfx1 = dic.Where(childMatcher.Matches).FirstOrDefault();
                        if (fbfx1 != null)
                        {
                            if (fbfx1.Bh == "40203001" || fbfx1.Bh == "40203002" || fbfx1.Bh == "40203003")
                            {
                                hasMonth = true;
                                break;
                            }
                        }
                    }
                    if (hasMonth)
                        break;
                }
            }
            // Both branches emit a cell with the same span, so the row keeps its layout whether
            // the auditmonth value is shown or left blank.
            if (hasMonth)
                pdfCommon.AddTableCell(table, fbfxQd.DicData["Row.auditmonth"], 1, 4, 1, 5, tableFont);
            else
                pdfCommon.AddTableCell(table, "", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "核准金额", 1, 5, 1, 5, tableFont);
            decimal totalPrice = 0, price = 0;
            // The approved amount is per unit of the parent quantity: HeJi 1000 with Sl 4 shows
            // 250.00, and a zero Sl shows 0.
            totalPrice = Convert.ToDecimal(fbfxQd.DicData["Row.HeJi"] == "" ? "0" : fbfxQd.DicData["Row.HeJi"]);
            price = fbfxQd.Sl;
            if (price != 0)
            {
                totalPrice /= price;
            }
            else
            {
                totalPrice = 0;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "经费性质", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Row.JFXZ"]), 1, 5, 1, 5, tableFont);
        }

        //物资剩余核查清单及处理结论                    
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertClfMx_HBQFY(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont)
        {
            // rows counts the header row, one row per entry and the two summary rows, so the
            // description cell spans the whole block.
            List<QingBiaoData> lstSub = fbfxQd.ListRcj.ToList();
            int rows = lstSub.Count + 3;
            pdfCommon.AddTableCell(table, "核查情况描述", rows, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "物资材料量核查清单", 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "使用量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "剩余量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "金额(元)", 1, 1, 1, 5, tableFont);
            decimal totalJy = 0;
            decimal totalShengyuJe = 0;
            foreach (var childItem in lstSub)
            {
                pdfCommon.AddPdfPCls(table, childItem.Mc, 1, 7, 0, 5, tableFont, "左");
                pdfCommon.AddPdfPCls(table, childItem.Dw, 1, 1, 1, 5, tableFont, "左");
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(childItem.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // The sums parse syl and syye with the empty-to-zero rule, while the cells below
                // pass the raw strings straight to ConvertToJe.
                totalJy += Convert.ToDecimal(childItem.DicData["Row.syl"] == "" ? "0" : childItem.DicData["Row.syl"]);
                totalShengyuJe += Convert.ToDecimal(childItem.DicData["Row.syye"] == "" ? "0" : childItem.DicData["Row.syye"]);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(childItem.DicData["Row.shysl"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(childItem.DicData["Row.syl"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(childItem.DicData["Row.dj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(childItem.DicData["Row.syye"]), 1, 1, 2, 5, tableFont);
            }
            decimal price = fbfxQd.Sl;
            decimal planAmount = Convert.ToDecimal(fbfxQd.DicData["Row.fxsgfy"] == "" ? "0" : fbfxQd.DicData["Row.fxsgfy"]);
            decimal usedAmount = 0;

            // usedAmount is the syye sum divided by the parent Sl and rounded to two places: 500
            // over 4 gives 125.00, and a zero Sl gives 0.
            if (price == 0)
            {
                usedAmount = 0;
            }
            else
            {

                usedAmount = Math.Round(totalShengyuJe / price, 2, MidpointRounding.AwayFromZero);
            }
            pdfCommon.AddTableCell(table, "预算金额", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont);
            // With fxsgfy 2000, usedAmount 125 and a syl sum of 30, this cell shows 1845.00, and
            // the next value cell shows 125 minus 500, which is -375.00.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(planAmount - usedAmount - totalJy, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(usedAmount - totalShengyuJe, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "实际发生金额", 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont);
            // With the same inputs this row shows 1875.00 followed by usedAmount 125.00.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(planAmount - usedAmount, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(usedAmount, 2).ToString()), 1, 1, 2, 5, tableFont);

            // A single centred heading cell closes the section after the summary rows.
            pdfCommon.AddCenteredCell(table, "核查说明（佐证事实等）", tableFont, 1, 15);
        }
    }
}
