/*
 * Renders one cost table for a single parent item into an iTextSharp PdfPTable by appending cells
 * one at a time through the report writer, so the order of the calls alone fixes where every value
 * lands. It writes a fixed header carrying the parent's Bh, Mc, Dw and Dj values. It then writes
 * one row per child, with amounts scaled by the child's share of the parent quantity and rate
 * values found in the rates list through a four-character prefix of the child number. A subtotal
 * row follows, built from sums kept unrounded while the child rows are written. The method then
 * builds four lists of the resources the children use, merged by resource number and priced from
 * the resources list, and writes each under its own label row; the third list shows fixed text in
 * place of some figures. Nothing is returned, and all output goes into the table passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;
using System.Data.OleDb;
using Alvorio.CreatePdf;
using PdfWriting;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {

        /// <summary>
        /// Expects parent.Children to hold the child rows and each child's ListRcj to hold its
        /// resource lines. The code searches resources by Bh for resource details and rates by a
        /// derived block number for rate values, and only reads both lists. The caller must supply
        /// a table whose column layout fits the cells written here, because a PdfPTable starts a
        /// new row only once the current one is filled. Every cell is written with the font passed
        /// in.
        /// </summary>
        private static void WriteCostTable(QingBiaoData parent, List<QingBiaoData> resources, List<QingBiaoData> rates, PdfPTable table, PdfReportWriter writer, Font font)
        {

                        // Header block: fixed labels interleaved with four values taken from the
                        // parent. Adding, removing or reordering any of these calls shifts every
                        // later cell into a different column, so the body rows below depend on
                        // this exact sequence.
                        writer.AddTableCell(table, "单位工程概算表", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, parent.Bh, 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "建设单位", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, parent.Mc, 1, 5, 1, 5, font);
                        writer.AddTableCell(table, "合同号", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, parent.Dw, 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "附表一", 1, 2, 1, 5, font);
                        // Unlike the body figures, the parent's Dj is printed with plain decimal
                        // ToString. It therefore shows whatever scale the decimal carries and is
                        // neither rounded nor passed through ConvertToJe.
                        writer.AddTableCell(table, parent.Dj.ToString(), 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "编制单位", 4, 1, 1, 5, font);
                        writer.AddTableCell(table, "编制人", 4, 1, 1, 5, font);
                        writer.AddTableCell(table, "审核人", 4, 1, 1, 5, font);
                        writer.AddTableCell(table, "审定人", 4, 1, 1, 5, font);
                        writer.AddTableCell(table, "指导价:", 1, 9, 1, 5, font);
                        writer.AddTableCell(table, "子目名称", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "单位", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "数量", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "现行市场价", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "人工费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "材料费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "机械使用费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "指导价合计", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "其中", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "人工费", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "材料费", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "机械费", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "编辑", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "审核", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审定", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审核", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审定", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审核", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审定", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审核", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更金额", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更金额", 2, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更金额", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更人工费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更材料费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更人工费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "税金", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "变更人工费", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "税率", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "税金合计", 1, 1, 1, 5, font);
                        // Ten running totals for the subtotal row, one for each amount column of
                        // the child rows. They add up unrounded products and are rounded only when
                        // printed, so a subtotal can differ from the sum of the rounded row
                        // figures; three rows of 0.004 each print 0.00, yet their total of 0.012
                        // prints 0.01.
                        decimal dlhj = 0;
                        decimal cflhj = 0;
                        decimal jxhj = 0;
                        decimal glfxbhj = 0;
                        decimal bgglfheji = 0;
                        decimal bggljhj = 0;
                        decimal bgglcfhj = 0;
                        decimal bggljxhj = 0;
                        decimal bggljshj = 0;
                        decimal bgglguanlihj = 0;


                         

                             // One table row per child, in the order of parent.Children. Each row
                             // writes 17 cells: the child's number, name and unit, its share, and
                             // then thirteen amount and rate columns.
                             foreach (var item in parent.Children)
                             {
                                 var sl = 0m;//大类中小类含量
                                 // When the parent quantity is zero the share stays 0, which
                                 // avoids a DivideByZeroException. Every scaled amount in the row
                                 // then prints as zero, while the rate columns still show their
                                 // values.
                                 if (parent.Sl != 0)
                                 {
                                     // Example: a child with Sl 3 under a parent with Sl 2 gets a
                                     // share of 1.5, so a per-unit figure of 14 is written as
                                     // 21.00.
                                     sl = item.Sl / parent.Sl;
                                 }
                                 // Each per-unit charge is read from the child's DicData by key
                                 // and later multiplied by the share. An empty string counts as
                                 // zero, but any other non-numeric text makes Convert.ToDecimal
                                 // throw FormatException, and parsing follows the current
                                 // culture's decimal separator.
                                 var zhdl = Convert.ToDecimal(item.DicData["ConvertDl"] == "" ? "0.00" : item.DicData["ConvertDl"]);
                                 var zhrgf = Convert.ToDecimal(item.DicData["ConvertRGF"] == "" ? "0.00" : item.DicData["ConvertRGF"]);
                                 var shdlrgf = Convert.ToDecimal(item.DicData["ShedianRGF"] == "" ? "0.00" : item.DicData["ShedianRGF"]);
                                 var shrgf = Convert.ToDecimal(item.DicData["Shenhe"] == "" ? "0.00" : item.DicData["Shenhe"]);
                                 var shc = Convert.ToDecimal(item.DicData["ShechaiRGF"] == "" ? "0.00" : item.DicData["ShechaiRGF"]);
                                 var gl = Convert.ToDecimal(item.DicData["GuanLiRGF"] == "" ? "0.00" : item.DicData["GuanLiRGF"]);
                                 var jx = Convert.ToDecimal(item.DicData["JiXieFei"] == "" ? "0.00" : item.DicData["JiXieFei"]);
                                 var qt = Convert.ToDecimal(item.DicData["QiTaRGF"] == "" ? "0.00" : item.DicData["QiTaRGF"]);
                                 var zhdlcf = Convert.ToDecimal(item.DicData["ZhengCaiDi"] == "" ? "0.00" : item.DicData["ZhengCaiDi"]);
                                 var jxjiaofei = Convert.ToDecimal(item.DicData["JiJieFei"] == "" ? "0.00" : item.DicData["JiJieFei"]);
                                 var rgf = Convert.ToDecimal(item.DicData["RenGongFei"] == "" ? "0.00" : item.DicData["RenGongFei"]);

                                 // Rate values for three of the columns. They stay empty strings
                                 // when no rate block or no matching rate line is found, and they
                                 // are passed to ConvertToFl unchanged.
                                 var sub17 = "";
                                 var sub18 = "";
                                 var sub19 = "";
                                 // The rate block number is the first four characters of the child
                                 // number with "n" appended; for example, a child numbered
                                 // "0101-02" looks up "0101n". The child's Bh must be at least
                                 // four characters long, or Substring throws
                                 // ArgumentOutOfRangeException. Only the first matching rate entry
                                 // is used.
                                 var rateBlock = rates.Where(s => s.Bh == item.Bh.Substring(0, 4) + "n").FirstOrDefault();
                                 // The foreach is the whole body of this if, so a missing block
                                 // leaves all three rate strings empty.
                                 if (rateBlock != null)
                                 foreach (var item2 in rateBlock.Children)
                                 {
                                     // Rate lines are classified by Fylb, and by Mc as well in the
                                     // third case. If several lines fall into one class, the last
                                     // one read wins, because each assignment overwrites the
                                     // earlier value.
                                     if (item2.Fylb == "建筑安装工程费")
                                     {
                                         sub17 = item2.Fl.ToString();
                                     }
                                     else if(item2.Fylb == "一般性费用")
                                     {
                                         sub18 = item2.Fl.ToString();
                                     }
                                     else if(item2.Mc == "生产准备费" && item2.Fylb == "合同含税总价")
                                     {
                                         sub19 = item2.Fl.ToString();
                                     }
                                 }

                                 // Child row cells. The share is shown to five decimal places and
                                 // the amounts to two. The pairs (zhrgf + zhdl) and (shrgf + shc)
                                 // are added together before scaling, so each pair fills a single
                                 // column.
                                 writer.AddTableCell(table, item.Bh, 1, 1, 1, 5, font);
                                 writer.AddTableCell(table, item.Mc, 1, 1, 0, 5, font);
                                 writer.AddTableCell(table, item.Dw, 1, 1, 1, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(sl,5).ToString())), 1, 1,2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound((zhrgf + zhdl) * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(shdlrgf * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound((shrgf + shc) * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 // The three rate strings sit between the amount columns: sub17
                                 // follows the combined shrgf and shc amount, sub18 follows gl,
                                 // and sub19 follows jx.
                                 writer.AddTableCell(table, WriteCommon.ConvertToFl(sub17), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(gl * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToFl(sub18), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jx * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToFl(sub19), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(qt * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(rgf * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jxjiaofei * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(zhdlcf * sl, 2)).ToString()), 1, 1, 2, 5, font);
                                 // The last column scales the child's own Dj by the share rather
                                 // than a DicData value.
                                 writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(item.Dj * sl, 2)).ToString()), 1, 1, 2, 5, font);

                                 // Each total takes exactly the unrounded value printed in its
                                 // matching column above. Keep this list aligned with the cell
                                 // list when adding or removing a column.
                                 dlhj += (zhrgf + zhdl) * sl;
                                 cflhj += (shdlrgf) * sl;
                                 jxhj += (shrgf + shc) * sl;
                                 glfxbhj += (gl) * sl;
                                 bgglfheji += (jx) * sl;
                                 bggljhj += (rgf) * sl;
                                 bgglcfhj += (jxjiaofei) * sl;
                                 bggljxhj += (qt) * sl;
                                 bggljshj += (zhdlcf) * sl;
                                 bgglguanlihj += (item.Dj) * sl;
                             }

                         

                        // Subtotal row: the totals appear in the same column order as the child
                        // rows, with an empty cell at each of the three rate positions because
                        // rates are not summed. bggljxhj (from qt) comes before bggljhj (from
                        // rgf), which follows the row order rather than the order of the
                        // declarations.
                        writer.AddTableCell(table, "大类小计", 1, 4, 1, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dlhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(cflhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jxhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(glfxbhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bgglfheji, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bggljxhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bggljhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bgglcfhj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bggljshj, 2)).ToString()), 1, 1, 2, 5, font);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(bgglguanlihj, 2)).ToString()), 1, 1, 2, 5, font);
                        // This label and the fixed cells that follow carry no computed values.
                        writer.AddTableCell(table, "变更大类小计", 1, 5, 1, 5, font);

                        writer.AddTableCell(table, "审核人", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "审定人", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);


                        // Label row for the first resource list, made of fixed text and blank
                        // cells; no totals are computed for the resource entries printed below it.
                        writer.AddTableCell(table, "大类小计", 1, 5, 0, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                        // Each entry of jj is one distinct resource, held as a string dictionary
                        // with the keys Num, ConstructName, Unit, Zj, CostDL, Cl and IsMaterial.
                        // Zj is the running quantity, stored as text and re-parsed on every
                        // update.
                        var jj = new List<Dictionary<string, string>>();

                         





                              // Walks every resource line of every child. The order in which a
                              // resource number is first met decides its position in the printed
                              // list.
                              foreach (var item in parent.Children)
                              {
                                  foreach (var item3 in item.ListRcj)
                                  {
                                      var sl = 0m;
                                      if (parent.Sl != 0)
                                      {
                                          // Unlike in the child rows, this share divides the
                                          // resource line's own Sl directly by the parent
                                          // quantity, without multiplying by the child's share. A
                                          // zero parent quantity leaves it at 0.
                                          sl = item3.Sl / parent.Sl;
                                      }

                                      // A linear search for an existing entry with the same
                                      // resource number; if one is found, its quantity grows by
                                      // this line's share. Example: resource lines with Sl 2 and 4
                                      // under a parent with Sl 4 give 0.5 when the entry is
                                      // created and 1.5 after the second line. The cost of the
                                      // search grows with the number of lines times the number of
                                      // distinct resources.
                                      var bl = false;
                                      foreach (var item2 in jj)
                                      {
                                          if (item2["Num"] == item3.Bh)
                                          {
                                              var jg2 = Convert.ToDecimal(item2["Zj"] == "" ? "0.00" : item2["Zj"]);
                                              item2["Zj"] = (jg2 + sl).ToString();
                                              bl = true;
                                          }
                                      }
                                      // Entries are added only when no entry has this number, so
                                      // each number appears at most once in jj, and the search
                                      // above never updates more than one entry.
                                      if (!bl)
                                      {
                                          // Resource details come from the first resources item
                                          // with the same Bh. If none exists, the line is skipped,
                                          // and every later line with that number is looked up
                                          // again and skipped too, so its quantity never appears.
                                          var lstier = resources.Where(s => s.Bh == item3.Bh).ToList();
                                          if (lstier.Count() > 0)
                                          {
                                              Dictionary<string, string> d = new Dictionary<string, string>();
                                              d.Add("Num", item3.Bh);
                                              // The displayed name is ConstructName and ModelName
                                              // joined directly, with no separator.
                                              d.Add("ConstructName", lstier[0].DicData["ConstructName"] + lstier[0].DicData["ModelName"]);
                                              d.Add("Unit", lstier[0].DicData["Unit"]);
                                              // The initial quantity is this line's share. Decimal
                                              // ToString and Convert.ToDecimal both use the
                                              // current culture, so the stored text parses back to
                                              // the same value.
                                              d.Add("Zj", sl.ToString());
                                              d.Add("CostDL",lstier[0].DicData["CostDL"]);
                                              // Cl holds the resource's Dj, which is printed as
                                              // the price and multiplied by the merged quantity.
                                              d.Add("Cl", lstier[0].Dj.ToString());
                                              // Only the exact text "是" in IsMaterial marks the
                                              // entry as "主要"; any other value, including an empty
                                              // one, gives an empty cell.
                                              if (lstier[0].DicData["IsMaterial"].ToString() == "是")
                                              {
                                                  d.Add("IsMaterial", "主要");
                                              }
                                              else
                                              {
                                                  d.Add("IsMaterial", "");
                                              }
                                              jj.Add(d);
                                          }


                                      }
                                  }
                              }
                              // One row per merged resource: an indented name, the unit, the
                              // quantity to five places, CostDL and Cl to two places, the
                              // difference (Cl − CostDL) × quantity, the amount Cl × quantity, and
                              // the material flag. Example: quantity 1.5, CostDL 10 and Cl 12 give
                              // a difference of 3.00 and an amount of 18.00.
                              foreach (var item in jj)
                              {
                                  // Empty values count as zero. A non-empty CostDL copied from the
                                  // resource's DicData must be numeric text, or Convert.ToDecimal
                                  // throws.
                                  var jg =  Convert.ToDecimal(item["Zj"] == "" ? "0.00" : item["Zj"]);
                                  var ccl = Convert.ToDecimal(item["CostDL"] == "" ? "0.00" : item["CostDL"]);
                                  var dw = Convert.ToDecimal(item["Cl"] == "" ? "0.00" : item["Cl"]);
                                  // The two leading spaces indent the resource names under the
                                  // label row.
                                  writer.AddTableCell(table, "  " + item["ConstructName"], 1, 5, 0, 5, font);
                                  writer.AddTableCell(table, item["Unit"], 1, 1, 1, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jg, 5)).ToString()), 1, 1, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(ccl, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound((dw - ccl) * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, item["IsMaterial"], 1, 2, 2, 5, font);
                              }

                         // Two further label rows made of fixed text and blank cells; they hold no
                         // computed totals.
                         writer.AddTableCell(table, "直接费合计", 1, 5, 0, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);

                         writer.AddTableCell(table, "变更直接费合计", 1, 5, 0, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);

                         // jj2 is built by the same merge as jj from the same children and
                         // resources. It therefore holds the same entries in the same order with
                         // the same quantities; only the label rows above it differ.
                         var jj2 = new List<Dictionary<string, string>>();


                              foreach (var item in parent.Children)
                              {
                                  foreach (var item3 in item.ListRcj)
                                  {
                                      var sl = 0m;
                                      if (parent.Sl != 0)
                                      {
                                          sl = item3.Sl / parent.Sl;
                                      }

                                      var bl = false;
                                      foreach (var item2 in jj2)
                                      {
                                          if (item2["Num"] == item3.Bh)
                                          {
                                              var jg2 = Convert.ToDecimal(item2["Zj"] == "" ? "0.00" : item2["Zj"]);
                                              item2["Zj"] = (jg2 + sl).ToString();
                                              bl = true;
                                          }
                                      }
                                      if (!bl)
                                      {
                                          var lstier = resources.Where(s => s.Bh == item3.Bh).ToList();
                                          if (lstier.Count() > 0)
                                          {
                                              Dictionary<string, string> d = new Dictionary<string, string>();
                                              d.Add("Num", item3.Bh);
                                              d.Add("ConstructName", lstier[0].DicData["ConstructName"] + lstier[0].DicData["ModelName"]);
                                              d.Add("Unit", lstier[0].DicData["Unit"]);
                                              d.Add("Zj", sl.ToString());
                                              d.Add("CostDL", lstier[0].DicData["CostDL"]);
                                              d.Add("Cl", lstier[0].Dj.ToString());
                                              if (lstier[0].DicData["IsMaterial"].ToString() == "是")
                                              {
                                                  d.Add("IsMaterial", "主要");
                                              }
                                              else
                                              {
                                                  d.Add("IsMaterial", "");
                                              }
                                              jj2.Add(d);
                                          }


                                      }
                                  }
                              }
                              // Printed with the same columns and formulas as the first list.
                              foreach (var item in jj2)
                              {
                                  var jg = Convert.ToDecimal(item["Zj"] == "" ? "0.00" : item["Zj"]);
                                  var zccl = Convert.ToDecimal(item["CostDL"] == "" ? "0.00" : item["CostDL"]);
                                  var dw = Convert.ToDecimal(item["Cl"] == "" ? "0.00" : item["Cl"]);
                                  writer.AddTableCell(table, "  " + item["ConstructName"], 1, 5, 0, 5, font);
                                  writer.AddTableCell(table, item["Unit"], 1, 1, 1, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jg, 5)).ToString()), 1, 1, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(zccl, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound((dw - zccl) * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, item["IsMaterial"], 1, 2, 2, 5, font);

                              }

                         // Label row for the third list; three of its cells hold the fixed text
                         // "合格" instead of blanks.
                         writer.AddTableCell(table, "大类小计", 1, 5, 0, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "合格", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "合格", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "合格", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);

                         // jj3 is merged the same way again, so it matches jj entry for entry.
                         var jj3 = new List<Dictionary<string, string>>();


                              foreach (var item in parent.Children)
                              {
                                  foreach (var item3 in item.ListRcj)
                                  {
                                      var sl = 0m;
                                      if (parent.Sl != 0)
                                      {
                                          sl = item3.Sl / parent.Sl;
                                      }

                                      var bl = false;
                                      foreach (var item2 in jj3)
                                      {
                                          if (item2["Num"] == item3.Bh)
                                          {
                                              var jg2 = Convert.ToDecimal(item2["Zj"] == "" ? "0.00" : item2["Zj"]);
                                              item2["Zj"] = (jg2 + sl).ToString();
                                              bl = true;
                                          }
                                      }
                                      if (!bl)
                                      {
                                          var lstier = resources.Where(s => s.Bh == item3.Bh).ToList();
                                          if (lstier.Count() > 0)
                                          {
                                              Dictionary<string, string> d = new Dictionary<string, string>();
                                              d.Add("Num", item3.Bh);
                                              d.Add("ConstructName", lstier[0].DicData["ConstructName"] + lstier[0].DicData["ModelName"]);
                                              d.Add("Unit", lstier[0].DicData["Unit"]);
                                              d.Add("Zj", sl.ToString());
                                              d.Add("CostDL", lstier[0].DicData["CostDL"]);
                                              d.Add("Cl", lstier[0].Dj.ToString());
                                              if (lstier[0].DicData["IsMaterial"].ToString() == "是")
                                              {
                                                  d.Add("IsMaterial", "主要");
                                              }
                                              else
                                              {
                                                  d.Add("IsMaterial", "");
                                              }
                                              jj3.Add(d);
                                          }


                                      }
                                  }
                              }
                              // In this list the quantity, CostDL and difference cells are
                              // replaced by the fixed text "合格". Only the Cl price and the amount
                              // Cl × quantity are computed, so the merged quantity still feeds the
                              // amount even though it is not shown.
                              foreach (var item in jj3)
                              {
                                  var jg = Convert.ToDecimal(item["Zj"] == "" ? "0.00" : item["Zj"]);
                                  var zccl = Convert.ToDecimal(item["CostDL"] == "" ? "0.00" : item["CostDL"]);
                                  var dw = Convert.ToDecimal(item["Cl"] == "" ? "0.00" : item["Cl"]);
                                  writer.AddTableCell(table, "  " + item["ConstructName"], 1, 5, 0, 5, font);
                                  writer.AddTableCell(table, item["Unit"], 1, 1, 1, 5, font);
                                  writer.AddTableCell(table, "合格", 1, 1, 2, 5, font);
                                  writer.AddTableCell(table, "合格", 1, 2, 2, 5, font);
                                  // Price and amount use the same rounding as in the other lists,
                                  // so for the same resource these two cells match the
                                  // corresponding cells of the first list.
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, "合格", 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, item["IsMaterial"], 1, 2, 2, 5, font);

                              }

                         // Label row for the fourth list, with blank cells only.
                         writer.AddTableCell(table, "大类小计", 1, 5, 0, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 1, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);
                         writer.AddTableCell(table, "", 1, 2, 1, 5, font);

                         // jj4 repeats the same merge a fourth time and matches jj; the list below
                         // is printed exactly like the first and second lists.
                         var jj4 = new List<Dictionary<string, string>>();


                              foreach (var item in parent.Children)
                              {
                                  foreach (var item3 in item.ListRcj)
                                  {
                                      var sl = 0m;
                                      if (parent.Sl != 0)
                                      {
                                          sl = item3.Sl / parent.Sl;
                                      }

                                      var bl = false;
                                      foreach (var item2 in jj4)
                                      {
                                          if (item2["Num"] == item3.Bh)
                                          {
                                              var jg2 = Convert.ToDecimal(item2["Zj"] == "" ? "0.00" : item2["Zj"]);
                                              item2["Zj"] = (jg2 + sl).ToString();
                                              bl = true;
                                          }
                                      }
                                      if (!bl)
                                      {
                                          var lstier = resources.Where(s => s.Bh == item3.Bh).ToList();
                                          if (lstier.Count() > 0)
                                          {
                                              Dictionary<string, string> d = new Dictionary<string, string>();
                                              d.Add("Num", item3.Bh);
                                              d.Add("ConstructName", lstier[0].DicData["ConstructName"] + lstier[0].DicData["ModelName"]);
                                              d.Add("Unit", lstier[0].DicData["Unit"]);
                                              d.Add("Zj", sl.ToString());
                                              d.Add("CostDL", lstier[0].DicData["CostDL"]);
                                              d.Add("Cl", lstier[0].Dj.ToString());
                                              if (lstier[0].DicData["IsMaterial"].ToString() == "是")
                                              {
                                                  d.Add("IsMaterial", "主要");
                                              }
                                              else
                                              {
                                                  d.Add("IsMaterial", "");
                                              }
                                              jj4.Add(d);
                                          }


                                      }
                                  }
                              }
                              foreach (var item in jj4)
                              {
                                  var jg = Convert.ToDecimal(item["Zj"] == "" ? "0.00" : item["Zj"]);
                                  var zccl = Convert.ToDecimal(item["CostDL"] == "" ? "0.00" : item["CostDL"]);
                                  var dw = Convert.ToDecimal(item["Cl"] == "" ? "0.00" : item["Cl"]);
                                  writer.AddTableCell(table, "  " + item["ConstructName"], 1, 5, 0, 5, font);
                                  writer.AddTableCell(table, item["Unit"], 1, 1, 1, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(jg, 5)).ToString()), 1, 1, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(zccl, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw, 2)).ToString()), 1, 2, 2, 5, font);
                                  // The difference is negative when CostDL exceeds the price: with
                                  // Cl 8, CostDL 10 and quantity 2 the cell shows −4.00, while the
                                  // amount cell shows 16.00.
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound((dw - zccl) * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(dw * jg, 2)).ToString()), 1, 2, 2, 5, font);
                                  writer.AddTableCell(table, item["IsMaterial"], 1, 2, 2, 5, font);
                              }
        }
    }
}
