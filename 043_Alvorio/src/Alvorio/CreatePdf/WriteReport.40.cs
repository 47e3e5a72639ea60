/*
 * Writes one priced bill item's unit-price analysis into a PDF table, using the item qd and the
 * project gc. It first writes a header block and a column-title row. It then walks the item's
 * child entries, reading rates from the matching programs in gc.ListJjcx and summing each cost
 * type as the stored value times the child's quantity. A second pass over gc.ListDwhz writes one
 * row per recognised Fylb code, pairing each code with one rate and one total. It ends with a 合计
 * row whose base text is built from the names met in rows 3, 4 and 5.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System.Data;
namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 合田第1号局3

        /// <summary>
        /// Appends cells to the table the caller owns and returns nothing. qd supplies the header
        /// fields, the child entries in qd.Children and the remark text. gc supplies the project
        /// name, the program list ListJjcx, and ListDwhz, which decides which rows appear and in
        /// what order.
        /// </summary>
        private static void InsertQdfyjsCs_HN(DataBaseInterFace.Model.QingBiaoData qd, DataBaseInterFace.Model.Dwgc gc,
                                  PdfPTable table, PdfCommon pdfCommon, iTextSharp.text.Font tableContentFont)
        {
            // A zero composite unit price skips the whole method, so such an item adds no header,
            // no column titles and no rows.
            if (qd.Dj != 0)
            {
                // Nine header cells are written with the same 1, 2 arguments, in three groups of
                // three: project name, section and a blank; list code, unit and a blank; list
                // name, quantity and unit price.
                AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "综合单价：" + qd.Dj, tableContentFont, 1, 2);


                //工程量清单综合单价分析表
                pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableContentFont);
                // These six titles fix the column order every later row follows: number, work
                // content, base description, rate, amount and remark.
                pdfCommon.AddToCell(table, "工作内容", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "计算基础说明", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);

                // Amount accumulators, each filled by the first loop and read by exactly one
                // branch of the second loop.
                Decimal zjf = 0;
                Decimal rgf = 0;
                Decimal rgfqf = 0;
                Decimal clf = 0;
                Decimal jxf = 0;
                Decimal jxfqf = 0;
                Decimal glf = 0;
                Decimal glflrgf = 0;
                Decimal lr = 0;
                Decimal gf = 0;
                Decimal gcpwf = 0;
                Decimal zgjyjf = 0;
                Decimal ghjf = 0;
                Decimal zfgjj = 0;
                Decimal aqsczrx = 0;
                Decimal shbxf = 0;
                Decimal xh = 0;
                Decimal ye = 0;
                Decimal pb = 0;
                Decimal rj = 0;

                // One rate per printed row, except rows 2 and 合计, which print a fixed 100. Each
                // starts at zero, so a row whose fee code is never met in a matched program prints
                // a zero rate.
                Decimal zjffl = 0;
                Decimal rgffl = 0;
                Decimal rgfqffl = 0;
                Decimal clffl = 0;
                Decimal jxffl = 0;
                Decimal jxfqffl = 0;
                Decimal glffl = 0;
                Decimal lrfl = 0;
                Decimal gffl = 0;
                Decimal gcpwffl = 0;
                Decimal zgjyjffl = 0;
                Decimal ghjffl = 0;
                Decimal zfgjjfl = 0;
                Decimal aqsczrxfl = 0;
                Decimal shbxffl = 0;
                Decimal xhfl = 0;
                Decimal yefl = 0;
                Decimal pbfl = 0;

                // Sets every amount accumulator to zero again before the loop. The rate variables
                // keep the zero they were declared with.
                zjf = 0;
                rgf = 0;
                rgfqf = 0;
                zfgjj = 0;
                aqsczrx = 0;
                shbxf = 0;
                pb = 0;
                clf = 0;
                jxf = 0;
                jxfqf = 0;
                gcpwf = 0;
                zgjyjf = 0;
                ghjf = 0;
                lr = 0;
                glf = 0;
                glflrgf = 0;
                gf = 0;
                xh = 0;
                ye = 0;
                rj = 0;
                // Holds the program matched for the current child. It is reassigned on every pass
                // and may be null.
                DataBaseInterFace.Model.QingBiaoData jjcx;

                // First pass: for each child, look up its program to capture rates, then add the
                // child's cost fields into the accumulators. If qd has no children, every amount
                // and rate stays zero, yet the second pass still writes all its rows.
                foreach (DataBaseInterFace.Model.QingBiaoData item in qd.Children)
                {
                    // Compares the child's JjcxId text with each program's JjcxId and takes the
                    // first match. FirstOrDefault gives null when nothing matches; the rates then
                    // keep their earlier values, and only the amounts are added for this child.
                    jjcx = gc.ListJjcx.Where(p => p.JjcxId == item.DicData["JjcxId"]).FirstOrDefault();
                    if (jjcx != null)
                    {
                        // Each rate variable is overwritten whenever its fee code is met. When
                        // several children or fee lines carry the same code, the one seen last in
                        // the whole pass decides the printed rate. For example, two children whose
                        // programs give zjf rates 10 and then 12 print 12.
                        foreach (DataBaseInterFace.Model.QingBiaoData item2 in jjcx.Children)
                        {
                            // Fee codes are compared after ToLower, so "ZJF" and "zjf" pick the
                            // same rate. A code that matches no branch is ignored.
                            if (item2.DicData["Fydm"].ToLower() == "zjf")
                            {
                                zjffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "rgf")
                            {
                                rgffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "qfrgf")
                            {
                                rgfqffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "clf")
                            {
                                clffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "jxf")
                            {
                                jxffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "qfjxf")
                            {
                                jxfqffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "glf")
                            {
                                glffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "lr")
                            {
                                lrfl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "gf")
                            {
                                gffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "gcpwf")
                            {
                                gcpwffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "zgjyjf")
                            {
                                zgjyjffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "ghjf")
                            {
                                ghjffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "zfgjj")
                            {
                                zfgjjfl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "aqsczrx")
                            {
                                aqsczrxfl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "shbxf")
                            {
                                shbxffl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "jafy")
                            {
                                // The fee code jafy fills xhfl, which row 3 prints beside the xh
                                // amount.
                                xhfl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "xxse")
                            {
                                // The fee code xxse fills yefl, which row 4 prints beside the ye
                                // amount.
                                yefl = item2.Fl;
                            }
                            else if (item2.DicData["Fydm"].ToLower() == "fjs")
                            {
                                // The fee code fjs fills pbfl, which row 5 prints beside the pb
                                // amount.
                                pbfl = item2.Fl;
                            }
                        }
                    }

                    // Each amount is the child's stored value times its quantity Sl. It is passed
                    // to WriteCommon.MathRound with 2 and then added, so rounding happens per
                    // child before summing. An empty string becomes "0" first because
                    // Convert.ToDecimal throws FormatException on "". Example: Zjf "12.5" with Sl
                    // 2 adds 25.0 to zjf.
                    zjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zjf"] == "" ? "0" : item.DicData["Zjf"]) * item.Sl, 2);
                    rgf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Rgf"] == "" ? "0" : item.DicData["Rgf"]) * item.Sl, 2);
                    rgfqf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfrgf"] == "" ? "0" : item.DicData["Qfrgf"]) * item.Sl, 2);
                    // The row 1.2 amount adds four fields, Fcf, Qtclf, Zcf and Sbf, before
                    // multiplying by Sl. For example, the values 1, 2, 3 and 4 with Sl 0.5 add 5.
                    clf += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Fcf"] == "" ? "0" : item.DicData["Fcf"]) + Convert.ToDecimal(item.DicData["Qtclf"] == "" ? "0" : item.DicData["Qtclf"]) + Convert.ToDecimal(item.DicData["Zcf"] == "" ? "0" : item.DicData["Zcf"]) + Convert.ToDecimal(item.DicData["Sbf"] == "" ? "0" : item.DicData["Sbf"])) * item.Sl, 2);
                    jxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jxf"] == "" ? "0" : item.DicData["Jxf"]) * item.Sl, 2);
                    jxfqf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfjxf"] == "" ? "0" : item.DicData["Qfjxf"]) * item.Sl, 2);
                    // glflrgf adds the per-unit Glf, Lr and Gf values before multiplying, and
                    // feeds the row 2 amount. The next three lines keep the same three fields
                    // apart.
                    glflrgf += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) + Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) + Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"])) * item.Sl, 2);

                    // Here lr takes Glf, gf takes Lr and glf takes Gf. Rows 2.1, 2.2 and 2.4 print
                    // lr, gf and glf, so those rows show the Glf, Lr and Gf sums in that order.
                    lr += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) * item.Sl, 2);
                    gf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) * item.Sl, 2);
                    glf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"]) * item.Sl, 2);

                    
                    // The five fields from Gcpwf to Shbxf feed rows 2.4.1 to 2.4.6, one field per
                    // row, each scaled by Sl.
                    gcpwf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gcpwf"] == "" ? "0" : item.DicData["Gcpwf"]) * item.Sl, 2);
                    zgjyjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zgjyjf"] == "" ? "0" : item.DicData["Zgjyjf"]) * item.Sl, 2);
                    ghjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Ghjf"] == "" ? "0" : item.DicData["Ghjf"]) * item.Sl, 2);
                    zfgjj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zfgjj"] == "" ? "0" : item.DicData["Zfgjj"]) * item.Sl, 2);
                    aqsczrx += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Aqsczrx"] == "" ? "0" : item.DicData["Aqsczrx"]) * item.Sl, 2);
                    shbxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Shbxf"] == "" ? "0" : item.DicData["Shbxf"]) * item.Sl, 2);
                    // xh is built from the Jafy_Sqzj field and is shown on row 3.
                    xh += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jafy_Sqzj"] == "" ? "0" : item.DicData["Jafy_Sqzj"]) * item.Sl, 2);
                    // ye is built from the Sj field and is shown on row 4.
                    ye += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Sj"] == "" ? "0" : item.DicData["Sj"]) * item.Sl, 2);

                    // pb is built from the Fjs field and is shown on row 5.
                    pb += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Fjs"] == "" ? "0" : item.DicData["Fjs"]) * item.Sl, 2);
                    // Unlike every other accumulator, Hj is added as stored and not multiplied by
                    // Sl. For example, Hj 30 with Sl 2 adds 30. This sum is the 合计 amount.
                    rj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]), 2);
                }

                // These hold the names of rows 3, 4 and 5 for the 合计 base text. They stay empty
                // when those rows are absent.
                string gljflAll = "";
                string lrAll = "";
                string gfAll = "";

                // Second pass: rows follow ListDwhz order, not numeric order. Each recognised Fylb
                // adds six cells, except 合计, which adds five. Any Fylb value not listed below adds
                // nothing.
                foreach (DataBaseInterFace.Model.QingBiaoData item in gc.ListDwhz)
                {
                    if (item.Fylb != "6")
                    {
                        // Each branch writes a fixed sequence label, the entry's Mc, its Jsjc base
                        // text, the rate through ConvertToFl, the amount through ConvertToJe, and
                        // qd's Bz remark. The fourth numeric argument is 1 for the label, 0 for
                        // the text cells, and 2 for the rate and amount cells.
                        if (item.Fylb == "1")
                        {
                            pdfCommon.AddToCell(table, "1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // Rate and amount are both passed through MathRound with 2 and turned
                            // into strings, so ConvertToFl and ConvertToJe always receive text.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            // Every row repeats the same remark from qd, not a remark from the
                            // ListDwhz entry.
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "1.1")
                        {
                            pdfCommon.AddToCell(table, "1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(rgffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "1.1.1")
                        {
                            pdfCommon.AddToCell(table, "1.1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // Row 1.1.1 pairs the qfrgf fee code's rate with the sum of the Qfrgf
                            // field.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(rgfqffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfqf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "1.2")
                        {
                            pdfCommon.AddToCell(table, "1.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(clffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "1.3")
                        {
                            pdfCommon.AddToCell(table, "1.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(jxffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "1.3.1")
                        {
                            pdfCommon.AddToCell(table, "1.3.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // Row 1.3.1 pairs the qfjxf fee code's rate with the sum of the Qfjxf
                            // field.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(jxfqffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfqf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2")
                        {
                            // Row 2 ignores the entry's Jsjc. It prints the fixed base text
                            // 管理费+利润+规费, a fixed rate of 100, and glflrgf as its amount.
                            pdfCommon.AddToCell(table, "2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "管理费+利润+规费", 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glflrgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.1")
                        {
                            // Row 2.1 shows the rate of fee code glf beside lr, the sum of the
                            // children's Glf field.
                            pdfCommon.AddToCell(table, "2.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(glffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.2")
                        {
                            // Row 2.2 shows the rate of fee code lr beside gf, the sum of the
                            // children's Lr field.
                            pdfCommon.AddToCell(table, "2.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(lrfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4")
                        {
                            // Row 2.4 shows the rate of fee code gf beside glf, the sum of the
                            // children's Gf field.
                            pdfCommon.AddToCell(table, "2.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(gffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.1")
                        {
                            pdfCommon.AddToCell(table, "2.4.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(gcpwffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gcpwf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.2")
                        {
                            pdfCommon.AddToCell(table, "2.4.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zgjyjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjyjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.3")
                        {
                            pdfCommon.AddToCell(table, "2.4.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(ghjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ghjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.4")
                        {
                            pdfCommon.AddToCell(table, "2.4.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zfgjjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zfgjj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.5")
                        {
                            pdfCommon.AddToCell(table, "2.4.5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(aqsczrxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(aqsczrx, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "2.4.6")
                        {
                            pdfCommon.AddToCell(table, "2.4.6", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(shbxffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(shbxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "3")
                        {
                            // Records this row's name for the 合计 base text. If ListDwhz holds more
                            // than one Fylb "3" entry, the last one wins.
                            gljflAll = item.Mc;
                            pdfCommon.AddToCell(table, "3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(xhfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xh, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "4")
                        {
                            // Records the row 4 name for the 合计 base text; the last Fylb "4" entry
                            // wins.
                            lrAll = item.Mc;
                            pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(yefl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ye, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "5")
                        {
                            // Records the row 5 name for the 合计 base text; the last Fylb "5" entry
                            // wins.
                            gfAll = item.Mc;
                            pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(pbfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pb, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        else if (item.Fylb == "9")
                        {
                            // The 合计 label passes 2 where the other labels pass 1 as the second
                            // numeric argument. This row has no separate Mc cell, so it writes
                            // five cells instead of six.
                            pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, tableContentFont);
                            // Joins the names of rows 3, 4 and 5 with "+". This row must come
                            // after those rows in ListDwhz. If it comes first, or a name was never
                            // set, the text shows empty parts, such as "++" when none were seen.
                            pdfCommon.AddToCell(table, gljflAll + "+" + lrAll + "+" + gfAll, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            // The amount is rj, the plain sum of the children's Hj values, not the
                            // sum of the rows printed above it.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                    }
                }
            }
        }

        #endregion 


    }
}
