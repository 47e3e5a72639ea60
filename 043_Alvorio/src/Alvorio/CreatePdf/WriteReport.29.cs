/*
 * Builds one bill item's unit-price analysis block inside an iTextSharp PdfPTable. The block has a
 * fixed two-level header, one row per child quota scaled to a single unit of the item, a totals
 * row, and a resource listing split into 1.人工, （1）计价材料, （2）其他材料 and 3.机械. Every cell goes through
 * PdfCommon.AddToCell and every number through WriteCommon.MathRound plus ConvertToJe or
 * ConvertToFl, so display formatting is decided there. Fee rates come from the jijiaList template
 * whose ID equals each child's Qfid. Resource names and prices come from the first rcj catalog
 * entry with the same Bh and the required Rcjlb. Cells are only appended in sequence, so the order
 * of the calls is the table layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Drawing;
using iTextSharp.text.pdf;


namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 插入分部分项费用汇总2

         /// <summary>
         /// Reads qd, its Children and each child's ListRcj and appends cells to table. It returns
         /// nothing and changes no input apart from the table. The rcj list is only searched, by Bh
         /// and Rcjlb, to look up resource details, and jijiaList is only searched by ID to find
         /// fee rates. When qd.Sl is zero, every scaled quota amount and resource quantity prints
         /// as zero, but the child rows and any resource rows found in rcj are still emitted.
         /// </summary>
         private static void InsertFbfx1_CQ322(QingBiaoData qd, List<QingBiaoData> rcj, List<QingBiaoData> jijiaList, PdfPTable table, PdfCommon pdfCommon, iTextSharp.text.Font tableContentFont)
         {
             // First header band: the item's code, name, unit and composite unit price sit beside
             // their Chinese labels. In this call, the third numeric argument of all eight cells
             // adds up to 16 (1+1+2+5+2+2+2+1). That is the same total as the sixteen single cells
             // of each quota row further down, so a change here has to keep that sum.
             pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, qd.Mc, 1, 5, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "综合单价", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, qd.Dj.ToString(), 1, 1, 1, 5, tableContentFont);
             // The four quota-identity headings pass 4 where the later headings pass 1 or 2, and
             // they are followed by the grouped and numbered heading cells. The order of these
             // calls must match the column order of the data rows below.
             pdfCommon.AddToCell(table, "定额编号", 4, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "定额项目名称", 4, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "单位", 4, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "数量", 4, 1, 1, 5, tableContentFont);
             // The group heading 定额综合单价 is passed 9 in the column it shares with the fee
             // sub-headings that follow. Those nine sub-columns are quota labour, materials,
             // machinery, and a rate-and-amount pair for each of the three fee types.
             pdfCommon.AddToCell(table, "定额综合单价", 1, 9, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "人材机价差", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "其他风险费", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "定额人工费", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "定额材料费", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "定额施工机具使用费", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "企业管理费", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "利润", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "一般风险费用", 1, 2, 1, 5, tableContentFont);
             // The column numbers 1 to 12 are referenced by the formula labels on the next row.
             // For example, "1+2+3+5+7+9+10+11" describes the 合价 column. These are header texts
             // only; the values in that column are computed in the loop below.
             pdfCommon.AddToCell(table, "1", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "2", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "3", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "6", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "7", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "8", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "9", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "10", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "11", 2, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "12", 1, 1, 1, 5, tableContentFont);
             // The formula labels such as "（1+3）×（4）" are plain text. The amounts printed under
             // them come straight from the child's gldj, lrdj and ybfxfdj values times bl, not
             // from multiplying columns 1 and 3 by the printed rate.
             pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "（1+3）×（4）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "（1+3）×（6）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "费率（%）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "（1+3）×（8）", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "1+2+3+5+7+9+10+11", 1, 1, 1, 5, tableContentFont);

           
             // These running sums collect the unrounded scaled amounts of every child quota. Each
             // total is rounded only once, for the 合计 row, so it can differ in the last digit from
             // adding up the rounded cells shown above it.
             decimal rgTotal = 0, cljTotal = 0, jxjTotal = 0, ggglfTotal = 0, lrTotal = 0, ybfxfTotal = 0, rcjjcTotal = 0, qtfxfTotal = 0, ffdjTotal = 0;
             // Each child quota of the item produces exactly one row of sixteen cells, in the
             // order of qd.Children.
             foreach (QingBiaoData ch in qd.Children)
             {
                 decimal bl = 0;
                 // bl is the child's quantity per one unit of the item. For example, a child Sl of
                 // 50 under an item Sl of 100 gives bl 0.5. The guard leaves bl at 0 when the item
                 // quantity is zero, which avoids the DivideByZeroException that decimal division
                 // would throw.
                 if(qd.Sl!=0)
                 {
                     bl = ch.Sl / qd.Sl;
                 }

                 // DicData values are strings, and an empty string is read as 0 before
                 // Convert.ToDecimal, which parses using the current culture. Labour adds the
                 // price-adjustment value rgfdjtz to rgjj. With rgjj 40, rgfdjtz 4 and bl 0.5, the
                 // labour cell shows (40+4)×0.5 = 22.00.
                 decimal rgjj = Convert.ToDecimal(ch.DicData["rgjj"] == "" ? "0" : ch.DicData["rgjj"]);
                 decimal rgfdjtz = Convert.ToDecimal(ch.DicData["rgfdjtz"] == "" ? "0" : ch.DicData["rgfdjtz"]);
                 decimal cljj = Convert.ToDecimal(ch.DicData["cljj"] == "" ? "0" : ch.DicData["cljj"]);
                 decimal jxjj = Convert.ToDecimal(ch.DicData["jxjj"] == "" ? "0" : ch.DicData["jxjj"]);
                 decimal jxfdjtz = Convert.ToDecimal(ch.DicData["jxfdjtz"] == "" ? "0" : ch.DicData["jxfdjtz"]);
                 decimal gldj = Convert.ToDecimal(ch.DicData["gldj"] == "" ? "0" : ch.DicData["gldj"]);
                 decimal lrdj = Convert.ToDecimal(ch.DicData["lrdj"] == "" ? "0" : ch.DicData["lrdj"]);
                 decimal ybfxfdj = Convert.ToDecimal(ch.DicData["ybfxfdj"] == "" ? "0" : ch.DicData["ybfxfdj"]);
                 // The other-risk value is read from the key "qtfxfdj", and the price-difference
                 // value from "rcjjc". Both are scaled by bl like the other per-unit amounts.
                 decimal qtfxfj = Convert.ToDecimal(ch.DicData["qtfxfdj"] == "" ? "0" : ch.DicData["qtfxfdj"]);
                 decimal cljjc = Convert.ToDecimal(ch.DicData["rcjjc"] == "" ? "0" : ch.DicData["rcjjc"]);
                 // The three rate strings stay empty unless the fee template is found. An empty
                 // string is then passed to ConvertToFl for the three 费率 cells.
                 string glfzb = "";
                 string lrzb = "";
                 string ybfxfzb = "";

                 // Finds the fee template whose ID equals the child's Qfid. If no template
                 // matches, FirstOrDefault returns null and the rates stay empty.
                 QingBiaoData jj = jijiaList.Where(p => p.DicData["ID"] == ch.DicData["Qfid"]).FirstOrDefault();
                 // The if has no braces and controls only the foreach below. A child with no
                 // matching template skips the rate lookup entirely.
                 if (jj != null)
                 foreach (QingBiaoData fei in jj.Children)
                 {
                     // Every entry of the template is scanned, and a later entry with the same
                     // Fylb overwrites the rate taken from an earlier one. The Fylb "600" rate
                     // fills the first 费率 column.
                     if (fei.Fylb == "600")
                     {
                         // Appending "" turns the rate into its string form, whatever type Fl has,
                         // because ConvertToFl takes a string.
                         glfzb = fei.Fl + "";
                     }
                     else if (fei.Fylb == "700")
                     {
                         // The Fylb "700" rate fills the second 费率 column.
                         lrzb = fei.Fl + "";
                     }
                     else if (fei.Mc=="一般风险费"&& fei.Fylb == "1800")
                     {
                         // The third rate is taken only when both conditions hold, Fylb "1800" and
                         // the name 一般风险费. Another entry with Fylb "1800" but a different name
                         // leaves it empty.
                         ybfxfzb = fei.Fl + "";
                     }
                 }
                 // The quota name is the only cell in this row passed 0 in the fifth numeric
                 // argument; every other cell in the row passes 1 or 2.
                 pdfCommon.AddToCell(table, ch.Bh, 1, 1, 1, 5, tableContentFont);
                 pdfCommon.AddToCell(table, ch.Mc, 1, 1, 0, 5, tableContentFont);
                 pdfCommon.AddToCell(table, ch.Dw, 1, 1, 1, 5, tableContentFont);
                 // The scaled quantity is rounded to 5 decimal places. All money cells in the row
                 // are rounded to 2.
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(bl,5).ToString()), 1, 1, 2, 5, tableContentFont);;
                 // Labour and machinery each combine a base value with its adjustment value before
                 // scaling. Materials use cljj alone.
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgjj+rgfdjtz) * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);;
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((jxjj+jxfdjtz) * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 // The rates are printed as their raw strings through ConvertToFl, with no scaling
                 // by bl. Only the amount cells depend on the child's share of the item.
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(glfzb), 1, 1, 2, 5, tableContentFont);
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gldj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);;
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(lrzb), 1, 1, 2, 5, tableContentFont);
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrdj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);;
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(ybfxfzb), 1, 1, 2, 5, tableContentFont);
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ybfxfdj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 // The price-difference value read from the "rcjjc" key goes into the 人材机价差
                 // column, column 10.
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljjc * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtfxfj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 // 合价 is the child's own unit price Dj times bl, not a sum of the cells printed
                 // before it in this row.
                 pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ch.Dj * bl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                 

                 // Each total adds the same unrounded expression that was printed for the row.
                 // That keeps the 合计 row consistent with the row values up to rounding.
                 rgTotal = rgTotal + (rgjj + rgfdjtz) * bl;
                 cljTotal = cljTotal + cljj * bl;
                 jxjTotal = jxjTotal + (jxjj + jxfdjtz) * bl;
                 ggglfTotal = ggglfTotal + gldj * bl;
                 lrTotal = lrTotal + lrdj * bl;
                 ybfxfTotal = ybfxfTotal + ybfxfdj * bl;
                 rcjjcTotal = rcjjcTotal + cljjc * bl;
                 qtfxfTotal = qtfxfTotal + qtfxfj * bl;
                 ffdjTotal = ffdjTotal + ch.Dj * bl;
             }

             // The 合计 label passes 4 where the quota rows spread over four single cells (编号, 名称,
             // 单位, 数量). This keeps the thirteen cells of this row, label plus twelve values, under
             // the same columns as above.
             pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cljTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxjTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             // The three rate columns have no total, so empty cells hold their places. This keeps
             // each total under its own amount column.
             pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ggglfTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ybfxfTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcjjcTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtfxfTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);
             pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ffdjTotal, 2).ToString()), 1, 1, 2, 5, tableContentFont);

             // The resource listing header, with the same spans as each resource row below: name
             // 5, unit 1, quantity 1, four money columns of 2, and remark 1.
             pdfCommon.AddToCell(table, "人工、材料及机械名称", 1, 5, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "定额单价", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "市场单价", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "价差合计", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "市场合价", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);
             // Each category heading is a name-column label followed by seven empty cells, so the
             // next resource row starts at the name column.
             pdfCommon.AddToCell(table, "1.人工", 1, 5, 0, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
             pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
             
            
           

                // hzList collects one dictionary per distinct resource code Bh, holding the keys
                // Bh, Mc, Dw, Sl, Dej, Scj and Bz. Sl is stored as text and re-parsed each time
                // another occurrence is added. The list is rebuilt from scratch for each category
                // section.
                List<System.Collections.Generic.Dictionary<string, string>> hzList = new List<System.Collections.Generic.Dictionary<string, string>>();
                {
                    // The resources of all child quotas are merged, so a resource used by several
                    // quotas appears once with its quantities added together.
                    foreach (QingBiaoData ch in qd.Children)
                    {
                        foreach (QingBiaoData rj in ch.ListRcj)
                        {

                            // rgbl is this resource's quantity per one unit of the item. A
                            // resource Sl of 3 under an item Sl of 100 gives 0.03. A zero item
                            // quantity leaves it 0.
                            decimal rgbl = 0;
                            if (qd.Sl != 0)
                            {
                                rgbl = rj.Sl / qd.Sl;
                            }
                            bool hasExist = false;
                            // Entries are added only when no entry with the same Bh exists, so at
                            // most one dictionary matches. Its Sl grows by rgbl, and because the
                            // value is written back as current-culture text, Convert.ToDecimal can
                            // read it again.
                            foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                            {
                                if (dic["Bh"] == rj.Bh)
                                {
                                    decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);

                                    dic["Sl"] = (sl + rgbl) + "";
                                    hasExist = true;
                                }
                            }
                            // A code seen for the first time is looked up in the catalog. If no
                            // catalog entry has this Bh with Rcjlb "1", nothing is stored, and the
                            // next occurrence of the same code checks again.
                            if (hasExist == false)
                            {
                                // Only catalog entries with Rcjlb "1" are listed under the 1.人工
                                // heading. When several entries match, only the first one in rcj
                                // order supplies the details.
                                List<QingBiaoData> lstRcj = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "1").ToList(); ;
                                if (lstRcj.Count() > 0)
                                {
                                    System.Collections.Generic.Dictionary<string, string> d1 = new System.Collections.Generic.Dictionary<string, string>();

                                    d1.Add("Bh", rj.Bh);
                                    // The display name joins the catalog's Mc and Gg with no
                                    // separator. The resource's own Mc in ListRcj is not used.
                                    d1.Add("Mc", lstRcj[0].DicData["Mc"] + lstRcj[0].DicData["Gg"]);
                                    d1.Add("Dw", lstRcj[0].DicData["Dw"]);
                                    // The first occurrence's rgbl seeds the running quantity.
                                    // Later occurrences are added by the loop above.
                                    d1.Add("Sl", rgbl + "");
                                    d1.Add("Dej", lstRcj[0].DicData["Dej"]);
                                    // The catalog entry's Dj becomes the market price Scj, while
                                    // the base price Dej is copied as the raw DicData text.
                                    d1.Add("Scj", lstRcj[0].Dj + "");
                                    // The comparison is an exact, case-sensitive string match, so
                                    // only the text "true" sets the remark to 暂估价. Any other value
                                    // leaves the remark empty.
                                    if (lstRcj[0].DicData["Zgbz"].ToString() == "true")
                                    {
                                        d1.Add("Bz", "暂估价");
                                    }
                                    else
                                    {
                                        d1.Add("Bz", "");
                                    }
                                    hzList.Add(d1); ;
                                }

                            }
                        }
                    }

                    // Rows are emitted in order of first appearance across the children and their
                    // ListRcj, not sorted by code.
                    foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                    {
                        // Empty strings are read as 0 here too, so a catalog entry with an empty
                        // Dej prints a base price of 0.00 and a difference equal to the full
                        // market amount.
                        decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                        decimal dej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                        decimal scj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);

                        // The name is indented with five spaces so it sits under its category
                        // heading in the same column.
                        pdfCommon.AddToCell(table, "     "+dic["Mc"], 1, 5, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                        // 价差合计 is (market − base) × total quantity. With sl 0.5, dej 100 and scj
                        // 120 this gives 10.00, and it is negative when the market price is below
                        // the base price.
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                        // 市场合价 is market price × total quantity. In the example above that is 120
                        // × 0.5 = 60.00.
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, dic["Bz"], 1, 1, 2, 5, tableContentFont);
                    }


                    // The 2.材料 heading row has no rows of its own; its resources are listed under
                    // the two sub-headings that follow.
                    pdfCommon.AddToCell(table, "2.材料", 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

                    // The priced-materials sub-heading, again padded with seven empty cells.
                    pdfCommon.AddToCell(table, "（1）计价材料", 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

                    // A fresh list for the materials pass, so labour entries cannot absorb
                    // material quantities.
                    hzList = new List<System.Collections.Generic.Dictionary<string, string>>();
                    {
                        foreach (QingBiaoData ch in qd.Children)
                        {
                            foreach (QingBiaoData rj in ch.ListRcj)
                            {


                                decimal rgbl = 0;
                                if (qd.Sl != 0)
                                {
                                    rgbl = rj.Sl / qd.Sl;
                                }
                                bool hasExist = false;
                                foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                                {
                                    if (dic["Bh"] == rj.Bh)
                                    {
                                        decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);

                                        dic["Sl"] = (sl + rgbl) + "";
                                        hasExist = true;
                                    }
                                }
                                if (hasExist == false)
                                {
                                    // Rcjlb "2" entries are kept here unless their name is one of
                                    // the four fixed names (其他机械费, 其他材料费, 其它材料费, 其它机械费). Each of
                                    // those is listed twice, with 其他 and with 其它, so both
                                    // spellings are excluded.
                                    List<QingBiaoData> lstRcj = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "2" && p.Mc != "其他机械费" && p.Mc != "其他材料费" && p.Mc != "其它材料费" && p.Mc != "其它机械费").ToList(); ;
                                    if (lstRcj.Count() > 0)
                                    {
                                        System.Collections.Generic.Dictionary<string, string> d1 = new System.Collections.Generic.Dictionary<string, string>();

                                        d1.Add("Bh", rj.Bh);
                                        d1.Add("Mc", lstRcj[0].DicData["Mc"] + lstRcj[0].DicData["Gg"]);
                                        d1.Add("Dw", lstRcj[0].DicData["Dw"]);
                                        d1.Add("Sl", rgbl + "");
                                        d1.Add("Dej", lstRcj[0].DicData["Dej"]);
                                        d1.Add("Scj", lstRcj[0].Dj + "");
                                        if (lstRcj[0].DicData["Zgbz"].ToString() == "true")
                                        {
                                            d1.Add("Bz", "暂估价");
                                        }
                                        else
                                        {
                                            d1.Add("Bz", "");
                                        }
                                        hzList.Add(d1); ;
                                    }

                                }
                            }
                        }

                        // Same row layout and arithmetic as the labour rows, applied to the
                        // priced-material entries.
                        foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                        {
                            decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            decimal dej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                            decimal scj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);

                            pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Bz"], 1, 1, 2, 5, tableContentFont);
                        }
                    }
           

                    // Unlike the other headings, the 其他材料 heading puts the text 元 in the unit
                    // column.
                    pdfCommon.AddToCell(table, "（2）其他材料", 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "元", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);

                    // A fresh list again, so the priced and other-material sections are added up
                    // independently.
                    hzList = new List<System.Collections.Generic.Dictionary<string, string>>();
                    {
                        foreach (QingBiaoData ch in qd.Children)
                        {
                            foreach (QingBiaoData rj in ch.ListRcj)
                            {


                                decimal rgbl = 0;
                                if (qd.Sl != 0)
                                {
                                    rgbl = rj.Sl / qd.Sl;
                                }
                                bool hasExist = false;
                                foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                                {
                                    if (dic["Bh"] == rj.Bh)
                                    {
                                        decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);

                                        dic["Sl"] = (sl + rgbl) + "";
                                        hasExist = true;
                                    }
                                }
                                if (hasExist == false)
                                {
                                    // This filter is the exact complement of the priced-materials
                                    // name test. A catalog entry with Rcjlb "2" therefore
                                    // satisfies exactly one of the two, and only the four listed
                                    // names appear in this section.
                                    List<QingBiaoData> lstRcj = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "2" && (p.Mc == "其他机械费" || p.Mc == "其他材料费" || p.Mc == "其它材料费" || p.Mc == "其它机械费")).ToList(); ;
                                    if (lstRcj.Count() > 0)
                                    {
                                        System.Collections.Generic.Dictionary<string, string> d1 = new System.Collections.Generic.Dictionary<string, string>();

                                        d1.Add("Bh", rj.Bh);
                                        d1.Add("Mc", lstRcj[0].DicData["Mc"] + lstRcj[0].DicData["Gg"]);
                                        d1.Add("Dw", lstRcj[0].DicData["Dw"]);
                                        d1.Add("Sl", rgbl + "");
                                        d1.Add("Dej", lstRcj[0].DicData["Dej"]);
                                        d1.Add("Scj", lstRcj[0].Dj + "");
                                        if (lstRcj[0].DicData["Zgbz"].ToString() == "true")
                                        {
                                            d1.Add("Bz", "暂估价");
                                        }
                                        else
                                        {
                                            d1.Add("Bz", "");
                                        }
                                        hzList.Add(d1); ;
                                    }

                                }
                            }
                        }

                        // Other-material rows use the same quantity, price difference and
                        // market-amount formulas as the priced materials.
                        foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                        {
                            decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            decimal dej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                            decimal scj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);

                            pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Bz"], 1, 1, 2, 5, tableContentFont);
                        }
                    }
           

                    // The machinery heading is followed directly by a new hzList, with no
                    // sub-headings.
                    pdfCommon.AddToCell(table, "3.机械", 1, 5, 0, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                    // A fresh list for the last pass over the same children and resources.
                    hzList = new List<System.Collections.Generic.Dictionary<string, string>>();
                    {
                        foreach (QingBiaoData ch in qd.Children)
                        {
                            foreach (QingBiaoData rj in ch.ListRcj)
                            {

                                decimal rgbl = 0;
                                if (qd.Sl != 0)
                                {
                                    rgbl = rj.Sl / qd.Sl;
                                }
                                bool hasExist = false;
                                foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                                {
                                    if (dic["Bh"] == rj.Bh)
                                    {
                                        decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);

                                        dic["Sl"] = (sl + rgbl) + "";
                                        hasExist = true;
                                    }
                                }
                                if (hasExist == false)
                                {
                                    // Only catalog entries with Rcjlb "3" are listed under 3.机械.
                                    // Catalog entries with other Rcjlb values, apart from "1" and
                                    // "2", appear in none of the four sections.
                                    List<QingBiaoData> lstRcj = rcj.Where(p => p.Bh == rj.Bh && p.Rcjlb == "3").ToList(); ;
                                    if (lstRcj.Count() > 0)
                                    {
                                        System.Collections.Generic.Dictionary<string, string> d1 = new System.Collections.Generic.Dictionary<string, string>();

                                        d1.Add("Bh", rj.Bh);
                                        d1.Add("Mc", lstRcj[0].DicData["Mc"] + lstRcj[0].DicData["Gg"]);
                                        d1.Add("Dw", lstRcj[0].DicData["Dw"]);
                                        d1.Add("Sl", rgbl + "");
                                        d1.Add("Dej", lstRcj[0].DicData["Dej"]);
                                        d1.Add("Scj", lstRcj[0].Dj + "");
                                        if (lstRcj[0].DicData["Zgbz"].ToString() == "true")
                                        {
                                            d1.Add("Bz", "暂估价");
                                        }
                                        else
                                        {
                                            d1.Add("Bz", "");
                                        }
                                        hzList.Add(d1); ;
                                    }

                                }
                            }
                        }

                        // Machinery rows are the last cells the block appends; the method ends
                        // after this loop without adding a closing total.
                        foreach (System.Collections.Generic.Dictionary<string, string> dic in hzList)
                        {
                            decimal sl = Convert.ToDecimal(dic["Sl"] == "" ? "0" : dic["Sl"]);
                            decimal dej = Convert.ToDecimal(dic["Dej"] == "" ? "0" : dic["Dej"]);
                            decimal scj = Convert.ToDecimal(dic["Scj"] == "" ? "0" : dic["Scj"]);

                            pdfCommon.AddToCell(table, "     " + dic["Mc"], 1, 5, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Dw"], 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 5).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dej, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((scj - dej) * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(scj * sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, dic["Bz"], 1, 1, 2, 5, tableContentFont);
                        }
                    }
                }

         }
       
        #endregion

    }
}
