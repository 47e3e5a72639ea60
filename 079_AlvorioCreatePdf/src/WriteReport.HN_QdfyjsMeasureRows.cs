/*
 * Builds one bill item's breakdown section in a PDF table, using its child rows, its project's
 * cost programs and the project's list of summary categories. The method first writes a header
 * block and six column headings. It then walks the item's children once, taking rates from each
 * child's matching entry in gc.ListJjcx and adding up amounts from each child's own values times
 * its quantity. Finally it walks gc.ListDwhz in order and writes one six-cell row per recognised
 * Fylb code, ending with a total row for code "9". All rates and totals are local to one call, so
 * nothing carries over between items; the total row's basis text depends on the rows for codes
 * "3", "4" and "5" coming earlier in ListDwhz.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace.SQLServer;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Appends the rows for one bill item to a table the caller has already set up; qd supplies
        /// the header values, the remark and the Children to add up, while gc supplies the project
        /// name and the two lists that are searched and walked. Nothing is returned; the only
        /// effect is the cells added to table through AddCellNoBoard_left and pdfCommon.AddToCell.
        /// </summary>
        private static void InsertQdfyjsCs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // An item whose Dj is exactly zero gets no section at all: no header, no headings and
            // no category rows are added for it.
            if (qd.Dj != 0)
            {
                // The header is nine borderless cells in three groups of three (name, segment,
                // blank; number, unit, blank; name, quantity, price), each added with the same 1,
                // 2 arguments, so their layout follows from the table's column setup.
                AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 2);
                // Blank text keeps the slot filled so the three-cell grouping stays aligned.
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 2);
                // Sl and Dj are turned into text with ToString and then passed through
                // ConvertToJe, the same formatter used for the amount column below.
                AddCellNoBoard_left(table, "数量：" + WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "综合单价：" + WriteCommon.ConvertToJe(qd.Dj.ToString()), tableContentFont, 1, 2);
                // These six headings set the column order that every category row below follows:
                // number, name, calculation basis, rate, amount, remark.
                pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "工作内容", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "计算基础说明", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);

                // The locals fall into two groups: rates (names ending in fl or l, plus
                // decimXxsef) filled from cost-program entries, and amounts (names ending in je,
                // or with no suffix) summed over the children. Each rate is paired with one amount
                // in exactly one row below.
                decimal decimZjfl = 0;
                decimal decimRgfl = 0;
                decimal decimQfrgfl = 0;
                decimal decimClfl = 0;
                decimal decimJxfl = 0;
                decimal decimQfjxfl = 0;
                decimal decimZjfje = 0;
                decimal decimRgfje = 0;
                decimal decimQrgfje = 0;
                decimal decimClfje = 0;
                decimal decimJxfje = 0;
                decimal decimQfjxfje = 0;
                decimal decimGlf = 0;
                decimal decimLr = 0;
                decimal decimGf = 0;
                decimal decimGcpwf = 0;
                decimal decimZgjyjf = 0;
                decimal decimGhjf = 0;
                decimal decimZfgjj = 0;
                decimal decimAqsczrx = 0;
                decimal decimShbxf = 0;
                decimal decimJafy = 0;
                decimal decimXxse = 0;
                decimal decimFjs = 0;
                // decimHj and decimHJ differ only in letter case: decimHj sums the children's Hj
                // values for the total row "9", while decimHJ sums Glf, Lr and Gf for row "2".
                decimal decimHj = 0;
                decimal decimGlfl = 0;
                decimal decimLrl = 0;
                decimal decimGfl = 0;
                decimal decimGcpwfl = 0;
                decimal decimZgjyjfl = 0;
                decimal decimGhjfl = 0;
                decimal decimZfgjjl = 0;
                decimal decimAqsczrxl = 0;
                decimal decimShbxfl = 0;
                decimal decimJafyl = 0;
                decimal decimXxsef = 0;
                decimal decimFjsl = 0;
                decimal decimHJ = 0;

                // One pass over the children does two jobs per child: it looks up that child's
                // cost program to refresh the rates, and it adds the child's per-unit values times
                // its quantity into the amount totals. An item with no children leaves every rate
                // and amount at zero, and every row below then shows zeros.
                foreach (var item in qd.Children)
                {
                    // FirstOrDefault takes the first program whose JjcxId matches the child's
                    // "JjcxId" entry and gives null when none matches. The list is searched again
                    // for each child.
                    QingBiaoData jj = gc.ListJjcx.Where(p => p.JjcxId == item.DicData["JjcxId"]).FirstOrDefault();

                    // When no program matches, the rates keep whatever an earlier child set, and
                    // the child's amounts are still added below.
                    if (jj != null)
                    {
                        // Each matching entry overwrites its rate, so when several children point
                        // to programs with different rates, the rate from the last child processed
                        // is the one printed. Fydm codes not named in this chain are ignored.
                        foreach (var q in jj.Children)
                        {
                            // ToLower makes the code match case-insensitive, so "ZJF" and "zjf"
                            // land in the same rate.
                            if (q.DicData["Fydm"].ToLower() == "zjf")
                            {
                                // Fl is stored as given; it is rounded only when the row is
                                // printed.
                                decimZjfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "rgf")
                            {
                                decimRgfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "qfrgf")
                            {
                                decimQfrgfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "clf")
                            {
                                decimClfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "jxf")
                            {
                                decimJxfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "qfjxf")
                            {
                                decimQfjxfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "glf")
                            {
                                decimGlfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "lr")
                            {
                                decimLrl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "gf")
                            {
                                decimGfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "gcpwf")
                            {
                                decimGcpwfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "zgjyjf")
                            {
                                decimZgjyjfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "ghjf")
                            {
                                decimGhjfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "zfgjj")
                            {
                                decimZfgjjl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "aqsczrx")
                            {
                                decimAqsczrxl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "shbxf")
                            {
                                decimShbxfl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "jafy")
                            {
                                decimJafyl = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "xxse")
                            {
                                // The rate for code "xxse" goes into decimXxsef, which row "4"
                                // prints.
                                decimXxsef = q.Fl;
                            }
                            else if (q.DicData["Fydm"].ToLower() == "fjs")
                            {
                                decimFjsl = q.Fl;
                            }
                        }

                    }

                    // Each amount line reads a per-unit value, turns an empty string into "0",
                    // multiplies by the child's Sl and rounds to two places before adding. So
                    // rounding happens per child, not on the final total. For example, Zjf
                    // "12.345" with Sl 2 gives 24.69 for that child. An empty value counts as
                    // zero, but text that is not a number makes Convert.ToDecimal throw a
                    // FormatException. Parsing uses the current culture's number format.
                    decimZjfje += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zjf"] == "" ? "0" : item.DicData["Zjf"]) * item.Sl, 2);
                    decimRgfje += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Rgf"] == "" ? "0" : item.DicData["Rgf"]) * item.Sl, 2);
                    decimQrgfje += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfrgf"] == "" ? "0" : item.DicData["Qfrgf"]) * item.Sl, 2);
                    // The material amount adds four per-unit fields before multiplying and
                    // rounding once, so Fcf 1.5, Qtclf 0.25, Zcf 3 and an empty Sbf with Sl 4 give
                    // (1.5 + 0.25 + 3 + 0) × 4 = 19.00 for that child.
                    decimClfje += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Fcf"] == "" ? "0" : item.DicData["Fcf"]) + Convert.ToDecimal(item.DicData["Qtclf"] == "" ? "0" : item.DicData["Qtclf"]) + Convert.ToDecimal(item.DicData["Zcf"] == "" ? "0" : item.DicData["Zcf"]) + Convert.ToDecimal(item.DicData["Sbf"] == "" ? "0" : item.DicData["Sbf"])) * item.Sl, 2);
                    decimJxfje += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jxf"] == "" ? "0" : item.DicData["Jxf"]) * item.Sl, 2);
                    decimQfjxfje += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfjxf"] == "" ? "0" : item.DicData["Qfjxf"]) * item.Sl, 2);
                    // Glf, Lr and Gf are added together before the single MathRound call, while
                    // decimGlf, decimLr and decimGf just below are each rounded on their own. The
                    // amount in row "2" therefore need not equal the sum of the amounts in rows
                    // "2.1", "2.2" and "2.4".
                    decimHJ += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) + Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) + Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"])) * item.Sl, 2);
                    decimGlf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) * item.Sl, 2);
                    decimLr += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) * item.Sl, 2);
                    decimGf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"]) * item.Sl, 2);
                    decimGcpwf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gcpwf"] == "" ? "0" : item.DicData["Gcpwf"]) * item.Sl, 2);
                    decimZgjyjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zgjyjf"] == "" ? "0" : item.DicData["Zgjyjf"]) * item.Sl, 2);
                    decimGhjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Ghjf"] == "" ? "0" : item.DicData["Ghjf"]) * item.Sl, 2);
                    decimZfgjj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zfgjj"] == "" ? "0" : item.DicData["Zfgjj"]) * item.Sl, 2);
                    decimAqsczrx += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Aqsczrx"] == "" ? "0" : item.DicData["Aqsczrx"]) * item.Sl, 2);
                    decimShbxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Shbxf"] == "" ? "0" : item.DicData["Shbxf"]) * item.Sl, 2);
                    // Row "3"'s amount is read from the "Jafy_Sqzj" field, not a field named
                    // "Jafy".
                    decimJafy += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jafy_Sqzj"] == "" ? "0" : item.DicData["Jafy_Sqzj"]) * item.Sl, 2);
                    // Row "4"'s amount is read from the "Sj" field.
                    decimXxse += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Sj"] == "" ? "0" : item.DicData["Sj"]) * item.Sl, 2);
                    decimFjs += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Fjs"] == "" ? "0" : item.DicData["Fjs"]) * item.Sl, 2);
                    // Hj is rounded and added as stored, with no multiplication by Sl, unlike
                    // every other amount in this loop.
                    decimHj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]), 2);
                }

                // These hold the names of the rows for codes "3", "4" and "5" so the total row can
                // join them into its basis text. If row "9" comes before any of them in ListDwhz,
                // the missing names stay empty and the text reads with bare plus signs.
                string strJbf = "";
                string strGlf = "";
                string strOwf = "";
                // The summary list sets both which rows appear and their order; the earlier loop
                // only supplies the numbers. A category code with no matching branch adds nothing,
                // and neither does code "6".
                foreach (var item in gc.ListDwhz)
                {
                    if (item.Fylb != "6")
                    {
                        // Every category row adds six cells in heading order. The number cell
                        // repeats the Fylb code, the name and basis come from the summary entry,
                        // and the rate and amount come from the locals and are rounded to two
                        // places before ConvertToFl or ConvertToJe formats them. The third numeric
                        // argument is 1 for the number, 0 for text and 2 for figures.
                        if (item.Fylb == "1")
                        {
                            pdfCommon.AddToCell(table, "1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimZjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimZjfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            // The remark is the bill item's own "Bz" value, so every row in this
                            // section shows the same remark.
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "1.1")
                        {
                            // Row "1.1" prints the rate set by code "rgf" with the amount summed
                            // from the "Rgf" fields.
                            pdfCommon.AddToCell(table, "1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimRgfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimRgfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "1.1.1")
                        {
                            // Row "1.1.1" pairs the "qfrgf" rate with the amount summed from
                            // "Qfrgf".
                            pdfCommon.AddToCell(table, "1.1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimQfrgfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimQrgfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "1.2")
                        {
                            // Row "1.2" shows the four-part material amount from the child loop
                            // next to the "clf" rate.
                            pdfCommon.AddToCell(table, "1.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimClfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimClfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "1.3")
                        {
                            pdfCommon.AddToCell(table, "1.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimJxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimJxfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "1.3.1")
                        {
                            // Row "1.3.1" pairs the "qfjxf" rate with the amount summed from
                            // "Qfjxf".
                            pdfCommon.AddToCell(table, "1.3.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimQfjxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimQfjxfje, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2")
                        {
                            // Row "2" does not use the summary entry's "Jsjc"; it prints a fixed
                            // basis text and a fixed rate of "100", with the combined Glf + Lr +
                            // Gf amount from decimHJ.
                            pdfCommon.AddToCell(table, "2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, "管理费+利润+规费", 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimHJ, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.1")
                        {
                            // Rows "2.1" and "2.2" pair the "glf" and "lr" rates with their
                            // separately rounded amounts.
                            pdfCommon.AddToCell(table, "2.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimGlfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimGlf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.2")
                        {
                            pdfCommon.AddToCell(table, "2.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimLrl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimLr, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4")
                        {
                            // There is no branch for "2.3", so a summary entry with that code adds
                            // no row; the "2.4" rows pair the "gf" rate with the Gf amount.
                            pdfCommon.AddToCell(table, "2.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimGfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimGf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.1")
                        {
                            // Rows "2.4.1" to "2.4.6" each pair one rate code with the amount
                            // field of the same name, in the same way as the rows above.
                            pdfCommon.AddToCell(table, "2.4.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimGcpwfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimGcpwf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.2")
                        {
                            pdfCommon.AddToCell(table, "2.4.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimZgjyjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimZgjyjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.3")
                        {
                            pdfCommon.AddToCell(table, "2.4.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimGhjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimGhjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.4")
                        {
                            pdfCommon.AddToCell(table, "2.4.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimZfgjjl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimZfgjj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.5")
                        {
                            pdfCommon.AddToCell(table, "2.4.5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimAqsczrxl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimAqsczrx, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "2.4.6")
                        {
                            pdfCommon.AddToCell(table, "2.4.6", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimShbxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimShbxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "3")
                        {
                            // The name is recorded before the row is written so that a later code
                            // "9" row can use it in its basis text.
                            strJbf = item.Mc;
                            pdfCommon.AddToCell(table, "3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // The rate comes from code "jafy" and the amount from the children's
                            // "Jafy_Sqzj" values.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimJafyl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimJafy, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "4")
                        {
                            // Row "4"'s name goes into strGlf, even though rows "2.1" and "4" have
                            // different codes; the total row only uses it as the middle term.
                            strGlf = item.Mc;
                            pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // The rate set by code "xxse" is shown here with the amount summed
                            // from the "Sj" fields.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimXxsef, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimXxse, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "5")
                        {
                            // Row "5"'s name is the third term of the total row's basis text.
                            strOwf = item.Mc;
                            pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont, "");
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(decimFjsl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimFjs, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                        }
                        else if (item.Fylb == "9")
                        {
                            // The total row passes 2 where the other rows pass 1 and adds five
                            // cells instead of six, so the "合计" cell takes the place of both the
                            // number and name cells.
                            pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, tableContentFont);
                            // The basis text is built from the names of rows "3", "4" and "5"
                            // captured earlier in this same loop, for example "A+B+C" when those
                            // rows are named A, B and C.
                            pdfCommon.AddToCell(table, strJbf + "+" + strGlf + "+" + strOwf, 1, 1, 0, 5, tableContentFont);
                            // The rate column always reads "100", whatever the rates above are.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            // The amount is the sum of the children's Hj values, not a sum of the
                            // row amounts printed above, so it need not match them.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decimHj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            // Unlike the other rows' remark cells, this call passes no trailing
                            // empty-string argument, so this cell uses AddToCell's default for
                            // that parameter.
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                    }
                }
            }

        }
    }
}
