/*
 * These two methods append cells, through PdfReportWriter helpers, to an iTextSharp PdfPTable
 * supplied by the caller, for one parent item fbfxQd. InsertDeData_YCQFY writes one row per detail
 * child. Each child's amounts come from scaling its rates by its share of the parent quantity and
 * from pricing its ListRcj against the project summary list gc.ListRcjhzMx. A closing block of
 * totals follows. InsertClfMx_YCQFY writes a material table for the parent's ListRcj and derives
 * its closing amounts from sums over those materials. Both read numbers from DicData strings,
 * treating an empty string as 0, and neither keeps state outside the table it fills.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.CreatePdf;
using DataBaseInterFace.Model;
using PdfWriting;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 各单项报表生成程序A2
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDeData_YCQFY(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Totals for the closing row. The four values read from the parent are reassigned on
            // each pass rather than summed. If the filter leaves no child, they stay 0 and the
            // closing row shows zeros.
            decimal rgqdje = 0;
            decimal rgfxzjje = 0;
            decimal jxfxzjje = 0;
            decimal zjfxzjje = 0;
            decimal qdqxfj = 0;
            decimal qxfxzjje = 0;
            // Summary list used to price each child's ListRcj items by Bh. When it is null or
            // empty, every child's amount stays 0.
            var rcjhzMxList = gc.ListRcjhzMx;
            // The four summary labels are skipped, so only detail rows get cells here. The search
            // for the three special codes further down walks all children, these ones included.
            foreach (var rcj in fbfxQd.Children.Where(x =>
                     x.DicData["Rcxm"] != "总计" &&
                     x.DicData["Rcxm"] != "人工费（一）" &&
                     x.DicData["Rcxm"] != "材料费（二）" &&
                     x.DicData["Rcxm"] != "机械费（三）"))
            {
                //第一行
                pdfCommon.AddTableCell(table, rcj.DicData["Rcxm"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddAlignedTableCell(table, rcj.DicData["Rcj"], 1, 1, 0, 5, tableFont, "Right");
                pdfCommon.AddAlignedTableCell(table, rcj.DicData["WxcYrryggg"], 1, 1, 1, 5, tableFont, "Right");
                var rcCjgcl = rcj.Sl;
                var fbfxQdCjgcl = fbfxQd.Sl;
                //第二行
                rgqdje = Convert.ToDecimal(fbfxQd.DicData["qdqjsl"] == "" ? "0" : fbfxQd.DicData["qdqjsl"]);
                rgfxzjje = Convert.ToDecimal(fbfxQd.DicData["rcflsl"] == "" ? "0" : fbfxQd.DicData["rcflsl"]);
                jxfxzjje = Convert.ToDecimal(fbfxQd.DicData["jxfjsl"] == "" ? "0" : fbfxQd.DicData["jxfjsl"]);
                zjfxzjje = Convert.ToDecimal(fbfxQd.DicData["zfjsl"] == "" ? "0" : fbfxQd.DicData["zfjsl"]);
                // Share of the child quantity in the parent quantity: child Sl 3 over parent Sl 4
                // gives 0.75. A parent Sl of 0 gives 0 instead of a DivideByZeroException, which
                // also zeroes every scaled amount in this row.
                if (fbfxQdCjgcl != 0)
                {
                    rcCjgcl = rcCjgcl / fbfxQdCjgcl;
                }
                else
                {
                    rcCjgcl = 0;
                }
                // Six places keep small shares from collapsing before they multiply the amounts
                // below.
                rcCjgcl = Math.Round(rcCjgcl, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(rcCjgcl.ToString()), 1, 1, 2, 5, tableFont);
                //第三行
                decimal rgqdjes = 0;
                decimal jxcbje = 0;
                decimal rcjje = 0;
                // With no summary list, rcjje stays 0, so both its unit cell and its scaled cell
                // show 0.
                if (rcjhzMxList != null && rcjhzMxList.Count > 0)
                {
                    foreach (QingBiaoData ModCjgcl in rcj.ListRcj)
                    {
                        // If the summary list holds duplicate Bh values, the first match wins.
                        // Items with no match add nothing.
                        QingBiaoData findData = rcjhzMxList.Where(x => x.Bh == ModCjgcl.Bh).FirstOrDefault();
                        if (findData != null)
                        {
                            //根据工程类型是否是安装工程 优化计算方法
                            if (findData.Bh == "030100" || findData.Bh == "030200" || findData.Bh == "030300" || findData.Bh == "030400" || findData.Bh == "030500" || findData.Bh == "030600")
                            {
                                var rcjhzMxListDj = findData.Dj;
                                var CjgclSl = ModCjgcl.Sl;
                                rgqdjes += Math.Round(rcjhzMxListDj * CjgclSl, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                var rcjhzMxListDj = findData.Dj;
                                var CjgclSl = ModCjgcl.Sl;
                                jxcbje += Math.Round(rcjhzMxListDj * CjgclSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                    // The two groups are rounded differently before being added. For example,
                    // 18.5175 in the first group becomes 18.52, while 1.0000011 in the second
                    // becomes 1.000001; the sum 19.520001 later shows as 19.52.
                    rcjje = System.Math.Round(rgqdjes, 2, MidpointRounding.AwayFromZero) +
                            System.Math.Round(jxcbje, 6, MidpointRounding.AwayFromZero);
                }

                decimal qdqjsl;
                decimal rcflsl;
                decimal jxfjsl;
                decimal zfjsl;
                // Per-child rates, again reading empty text as 0.
                qdqjsl = Convert.ToDecimal(rcj.DicData["qdqjsl"] == "" ? "0" : rcj.DicData["qdqjsl"]);
                rcflsl = Convert.ToDecimal(rcj.DicData["rcflsl"] == "" ? "0" : rcj.DicData["rcflsl"]);
                jxfjsl = Convert.ToDecimal(rcj.DicData["jxfjsl"] == "" ? "0" : rcj.DicData["jxfjsl"]);
                zfjsl = Convert.ToDecimal(rcj.DicData["zfjsl"] == "" ? "0" : rcj.DicData["zfjsl"]);

                // Five unit values rounded to 2 places, then the same five multiplied by rcCjgcl.
                // The scaling uses the unrounded values, so 10.004 times 0.75 gives 7.503 and
                // shows 7.50.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(qdqjsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(rcjje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(rcflsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(jxfjsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(zfjsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(qdqjsl * rcCjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(rcjje * rcCjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(rcflsl * rcCjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(jxfjsl * rcCjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(zfjsl * rcCjgcl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // Built from the same rounded product as the cell written for rcjje, so the
                // closing total equals the sum of the scaled amounts shown in the rows.
                qdqxfj += Math.Round(rcjje * rcCjgcl, 2, MidpointRounding.AwayFromZero);
                qxfxzjje += Convert.ToDecimal(rcj.DicData["Rcjsye"] == "" ? "0" : rcj.DicData["Rcjsye"]);//取系费
            }

            // Closing row: labels, then the parent-level values left by the last loop pass, with
            // qdqxfj as the summed amount.
            pdfCommon.AddTableCell(table, Constant.REPORT_TITLE_HJ, 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_TITLE_QTJE, 1, 5, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgqdje, 2).ToString()), 1, 1, 2, 5, tableFont);//人工费单价
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdqxfj, 2).ToString()), 1, 1, 2, 5, tableFont);//人工费合价
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfxzjje, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfxzjje, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjfxzjje, 2).ToString()), 1, 1, 2, 5, tableFont);
            // Looks for any ListRcj item, across all children, whose summary match has one of
            // three codes. The inner break ends the scan of one child and the outer check ends the
            // whole search.
            bool hasTableCaijie = false;
            foreach (QingBiaoData rcj in fbfxQd.Children)
            {
                foreach (var ModCjgcl in rcj.ListRcj)
                {
                    // A null summary list gives findData null here instead of throwing.
                    QingBiaoData findData = rcjhzMxList == null ? null : rcjhzMxList.Where(x => x.Bh == ModCjgcl.Bh).FirstOrDefault();
                    if (findData != null)
                    {
                        if (findData.Bh == "12-13-15-4" || findData.Bh == "12-13-15-5" || findData.Bh == "12-13-15-6")
                        {
                            hasTableCaijie = true;
                            break;
                        }
                    }
                }

                if (hasTableCaijie)
                {
                    break;
                }
            }
            // An empty cell is still written when no code matches, so the row keeps the same cell
            // count.
            if (hasTableCaijie)
            {
                pdfCommon.AddTableCell(table, fbfxQd.DicData["CailiaoCailiao"], 1, 4, 1, 5, tableFont);//表列采价的材料
            }
            else
            {
                pdfCommon.AddTableCell(table, "", 1, 4, 1, 5, tableFont);//表列采价的材料
            }
            pdfCommon.AddTableCell(table, Constant.REPORT_TITLE_HJ, 1, 5, 1, 5, tableFont);
            decimal jxdj = 0;
            decimal jxsl = 0;
            // Per-unit value is Jxtyrj over the parent Sl: 250 over 4 gives 62.50. A parent Sl of
            // 0 shows 0.
            jxdj = Convert.ToDecimal(fbfxQd.DicData["Jxtyrj"] == "" ? "0" : fbfxQd.DicData["Jxtyrj"]);//机械通用机械台时单价
            jxsl = fbfxQd.Sl;//机械通用机械台时数量
            if (jxsl != 0)
            {
                jxdj = jxdj / jxsl;
            }
            else
            {
                jxdj = 0;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(jxdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);//机械通用机械台时
            pdfCommon.AddTableCell(table, Constant.REPORT_TITLE_JBHSXMJE, 1, 9, 1, 5, tableFont);
            // Repjbhsxmje goes straight to ConvertToJe, without the empty-to-zero handling used
            // above.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Repjbhsxmje"]), 1, 5, 2, 5, tableFont);
        }

        /// <summary>
        /// 各单项报表生成程序A3
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertClfMx_YCQFY(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // ToList takes one snapshot, so the row count and the loop see the same materials.
            var materialList = fbfxQd.ListRcj.ToList();
            // Count plus 3 matches the header row, one row per material and the two amount rows
            // written after the loop. It is passed as the first span argument of the type cell,
            // which runs beside all of them.
            var Length = materialList.Count + 3;
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_TYPE, Length, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_MC, 1, 7, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_DW, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_TH, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_XH, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_SL, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_DJ, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_HJ, 1, 1, 1, 5, tableFont);
            decimal totalZjNum = 0;
            decimal totalZcNum = 0;
            //数量合计
            decimal ModNumber = fbfxQd.Sl;

            // Empty text reads as 0, so a missing value makes the first two closing amounts
            // negative whenever the material sums are positive.
            decimal codeB =
                Convert.ToDecimal(fbfxQd.DicData["tyzz"] == "" ? "0" : fbfxQd.DicData["tyzz"]); //通用自造机械台时单价
            foreach (var Mod in materialList)
            {
                pdfCommon.AddAlignedTableCell(table, Mod.Mc, 1, 7, 0, 5, tableFont, "Right");
                pdfCommon.AddAlignedTableCell(table, Mod.Dw, 1, 1, 1, 5, tableFont, "Right");
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Mod.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // jbhsxmje and sbsl are summed across materials to drive the closing amounts. The
                // cells below show the raw strings through ConvertToJe, so an empty value counts
                // as 0 in the sums but is displayed as whatever ConvertToJe gives for empty text.
                totalZjNum += Convert.ToDecimal(Mod.DicData["jbhsxmje"] == "" ? "0" : Mod.DicData["jbhsxmje"]); //合计
                totalZcNum += Convert.ToDecimal(Mod.DicData["sbsl"] == "" ? "0" : Mod.DicData["sbsl"]);
                pdfCommon.AddTableCell(table,
                    WriteCommon.ConvertToJe(Mod.DicData["dj"]), 1, 1, 2, 5, tableFont);

                pdfCommon.AddTableCell(table,
                    WriteCommon.ConvertToJe(Mod.DicData["jbhsxmje"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table,
                    WriteCommon.ConvertToJe(Mod.DicData["sbsl"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table,
                    WriteCommon.ConvertToJe(Mod.DicData["sbsl"]), 1, 1, 2, 5, tableFont);
            }

            //台班价格、基本含税项目金额
            decimal taibanMoney;

            // A parent Sl of 0 gives 0 instead of dividing. Otherwise sbsl total 30 over Sl 4
            // gives 7.50.
            if (ModNumber == 0)
            {
                taibanMoney = 0;
            }
            else
            {
                taibanMoney = System.Math.Round(totalZcNum / ModNumber, 2, MidpointRounding.AwayFromZero);
            }

            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_JBHSXMJE, 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_MATERIAL_KEY_SB, 1, 1, 1, 5, tableFont);
            // With codeB 100, taibanMoney 7.50 and totalZjNum 20, this row shows 72.50, then 7.50
            // minus a sbsl total of 30 gives -22.50.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(codeB - taibanMoney - totalZjNum, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_MATERIAL_KEY_SB, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(taibanMoney - totalZcNum, 2).ToString()), 1, 1, 2, 5, tableFont);

            // Same codeB and taibanMoney as the row above, without subtracting the sums: 92.50 and
            // 7.50 in that example.
            pdfCommon.AddTableCell(table, Constant.REPORT_PROJECT_SELVALUE_BHSJBHSXMJE, 1, 9, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, Constant.REPORT_MATERIAL_KEY_SB, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table,
                WriteCommon.ConvertToJe(WriteCommon.MathRound(codeB - taibanMoney, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddTableCell(table, Constant.REPORT_MATERIAL_KEY_SB, 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(taibanMoney, 2).ToString()), 1, 1,
                2, 5, tableFont);

            // Single centered cell that closes the block, written after both amount rows.
            pdfCommon.AddCenteredCell(table, Constant.REPORT_PROJECT_SELVALUE_HBJGF, tableFont, 1, 15);
        }
    }
}
