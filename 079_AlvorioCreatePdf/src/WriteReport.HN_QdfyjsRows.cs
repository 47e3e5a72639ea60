/*
 * Writes one bill item's cost-breakdown section into an iTextSharp PdfPTable. It starts with a
 * borderless header giving the project name, item number, unit, item name, quantity and composite
 * unit price. A six-column grid follows, with columns for sequence, work content, calculation
 * basis, rate (%), amount and remark. Amounts are summed field by field over the item's children,
 * each scaled by that child's quantity, and rates are read from the gc.ListJjcx entry each child
 * points to. The order of gc.ListDwhz then decides the rows, with each entry's Fylb code choosing
 * which rate and amount fill its row.
 */
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        #region 河南清单页

        /// <summary>
        /// Appends cells to table in reading order, so it relies on the caller having set up the
        /// column count and on PdfPTable wrapping cells into rows. The item's header, the grid
        /// header and every data row are all written here. pdfCommon and tableContentFont are only
        /// passed through to the cell helpers.
        /// </summary>
        private static void InsertQdfyjs_HN(DataBaseInterFace.Model.QingBiaoData qd, DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.pdf.PdfPTable table, Alvorio.CreatePdf.PdfCommon pdfCommon, iTextSharp.text.Font tableContentFont)
        {
            // A zero composite unit price skips the whole section, so an item priced at 0 adds no
            // cells at all, not even the header.
            if (qd.Dj != 0M)
            {
                // The header cells come in three groups of three. The empty cells pad the first
                // two groups to the same width as the third, so removing one shifts every later
                // header cell.
                AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 2);
                // The section label is written with no value after it.
                AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                // The second header group shows the item number and unit taken directly from qd.
                AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);

                // The third group holds the item name plus the quantity and unit price, the last
                // two formatted as money.
                AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 2);
                // The quantity is formatted with ConvertToJe, the same formatter used for amounts,
                // not a quantity-specific one.
                AddCellNoBoard_left(table, "数量：" + Alvorio.CreatePdf.WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "综合单价：" + Alvorio.CreatePdf.WriteCommon.ConvertToJe(qd.Dj.ToString()), tableContentFont, 1, 2);

                // These six cells form the grid's column header. Every data row below must also
                // supply six cells, except the total row, which supplies five.
                pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "工作内容", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "计算基础说明", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);
                // These running sums hold money amounts, one per fee category. Each grows by one
                // rounded child amount per loop pass, so rounding happens per child before
                // summing, not once on the total.
                decimal totalZjf = 0;
                decimal totalRgf = 0;
                decimal totalQfrgf = 0;
                decimal totalCyf = 0;
                decimal totalJxf = 0;
                decimal totalQfjxf = 0;
                decimal totalMljgf = 0;
                decimal totalGlf = 0;
                decimal totalLr = 0;
                decimal totalGf = 0;
                decimal totalGcpwf = 0;
                decimal totalZgjyjf = 0;
                decimal totalGhjf = 0;
                decimal totalZfgjj = 0;
                decimal totalAqsczrx = 0;
                decimal totalShbxf = 0;
                decimal totalJafy = 0;
                decimal totalXxse = 0;
                decimal totalJgf = 0;
                decimal totalHj = 0;
                // The variables ending in "l" hold rates, not sums. They are plain assignments, so
                // when several children resolve to rates for the same code, the child processed
                // last decides the value shown. A code never found stays at 0.
                decimal totalZjfl = 0;
                decimal totalRgfl = 0;
                decimal totalQfrgfl = 0;
                decimal totalCyfl = 0;
                decimal totalJxfl = 0;
                decimal totalQfjxfl = 0;
                decimal totalGlfl = 0;
                decimal totalLrl = 0;
                decimal totalGfl = 0;
                decimal totalGcpwfl = 0;
                decimal totalZgjyjfl = 0;
                decimal totalGhjfl = 0;
                decimal totalZfgjjl = 0;
                decimal totalAqsczrxl = 0;
                decimal totalShbxfl = 0;
                decimal totalJafyl = 0;
                decimal totalXxsel = 0;
                decimal totalJgfl = 0;
                // One pass per child of the bill item does two things. It looks up the child's
                // rate set and it adds the child's amounts. A child without a matching rate set
                // still contributes its amounts.
                foreach (var qdIn2 in qd.Children)
                {
                    // The child's JjcxId string selects an entry in gc.ListJjcx. If nothing
                    // matches, or the match is not a QingBiaoData, the `as` cast gives null and
                    // the rate step is skipped.
                    DataBaseInterFace.Model.QingBiaoData qdIn3 = gc.ListJjcx.Where(p => p.JjcxId == qdIn2.DicData["JjcxId"]).FirstOrDefault() as DataBaseInterFace.Model.QingBiaoData;
                    if (qdIn3 != null)
                    {
                        // Each child of the matched entry carries one fee code in Fydm and its
                        // rate in Fl.
                        foreach (var qdIn4 in qdIn3.Children)
                        {
                            // Fydm is lowercased before every comparison, so "ZJF" and "zjf" both
                            // match. Any code not in this chain is ignored. Some codes feed
                            // variables with different stems: "clf" sets totalCyfl and "fjs" sets
                            // totalJgfl.
                            if (qdIn4.DicData["Fydm"].ToLower() == "zjf")
                                totalZjfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "rgf")
                                totalRgfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "qfrgf")
                                totalQfrgfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "clf")
                                totalCyfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "jxf")
                                totalJxfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "qfjxf")
                                totalQfjxfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "glf")
                                totalGlfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "lr")
                                totalLrl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "gf")
                                totalGfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "gcpwf")
                                totalGcpwfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "zgjyjf")
                                totalZgjyjfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "ghjf")
                                totalGhjfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "zfgjj")
                                totalZfgjjl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "aqsczrx")
                                totalAqsczrxl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "shbxf")
                                totalShbxfl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "jafy")
                                totalJafyl = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "xxse")
                                totalXxsel = qdIn4.Fl;
                            else if (qdIn4.DicData["Fydm"].ToLower() == "fjs")
                                totalJgfl = qdIn4.Fl;
                        }
                    }
                    // Each amount follows the same pattern. An empty field becomes "0", the text
                    // goes through Convert.ToDecimal and is multiplied by the child's quantity Sl,
                    // then it is rounded to two places before being added. For example, Zjf
                    // "10.25" with Sl 2 adds 20.50, and a second child with Zjf "" adds 0.
                    // Non-numeric text would make Convert.ToDecimal throw a FormatException.
                    totalZjf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Zjf"] == "" ? "0" : qdIn2.DicData["Zjf"]) * qdIn2.Sl, 2);
                    totalRgf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Rgf"] == "" ? "0" : qdIn2.DicData["Rgf"]) * qdIn2.Sl, 2);
                    totalQfrgf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Qfrgf"] == "" ? "0" : qdIn2.DicData["Qfrgf"]) * qdIn2.Sl, 2);
                    // This category is the sum of four fields, Fcf, Qtclf, Zcf and Sbf, taken
                    // before multiplying and rounding. For example, Fcf "1", Qtclf "", Zcf "2" and
                    // Sbf "0.5" with Sl 4 give 3.5 × 4 = 14.00.
                    totalCyf += WriteCommon.MathRound((Convert.ToDecimal(qdIn2.DicData["Fcf"] == "" ? "0" : qdIn2.DicData["Fcf"]) + Convert.ToDecimal(qdIn2.DicData["Qtclf"] == "" ? "0" : qdIn2.DicData["Qtclf"]) + Convert.ToDecimal(qdIn2.DicData["Zcf"] == "" ? "0" : qdIn2.DicData["Zcf"]) + Convert.ToDecimal(qdIn2.DicData["Sbf"] == "" ? "0" : qdIn2.DicData["Sbf"])) * qdIn2.Sl, 2);
                    totalJxf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Jxf"] == "" ? "0" : qdIn2.DicData["Jxf"]) * qdIn2.Sl, 2);
                    totalQfjxf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Qfjxf"] == "" ? "0" : qdIn2.DicData["Qfjxf"]) * qdIn2.Sl, 2);
                    // This total combines Glf, Lr and Gf in one product per child. The same three
                    // fields are also summed separately just below, so this total is rounded once
                    // per child rather than three times.
                    totalMljgf += WriteCommon.MathRound((Convert.ToDecimal(qdIn2.DicData["Glf"] == "" ? "0" : qdIn2.DicData["Glf"]) + Convert.ToDecimal(qdIn2.DicData["Lr"] == "" ? "0" : qdIn2.DicData["Lr"]) + Convert.ToDecimal(qdIn2.DicData["Gf"] == "" ? "0" : qdIn2.DicData["Gf"])) * qdIn2.Sl, 2);
                    totalGlf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Glf"] == "" ? "0" : qdIn2.DicData["Glf"]) * qdIn2.Sl, 2);
                    totalLr += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Lr"] == "" ? "0" : qdIn2.DicData["Lr"]) * qdIn2.Sl, 2);
                    totalGf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Gf"] == "" ? "0" : qdIn2.DicData["Gf"]) * qdIn2.Sl, 2);
                    totalGcpwf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Gcpwf"] == "" ? "0" : qdIn2.DicData["Gcpwf"]) * qdIn2.Sl, 2);
                    totalZgjyjf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Zgjyjf"] == "" ? "0" : qdIn2.DicData["Zgjyjf"]) * qdIn2.Sl, 2);
                    totalGhjf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Ghjf"] == "" ? "0" : qdIn2.DicData["Ghjf"]) * qdIn2.Sl, 2);
                    totalZfgjj += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Zfgjj"] == "" ? "0" : qdIn2.DicData["Zfgjj"]) * qdIn2.Sl, 2);
                    totalAqsczrx += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Aqsczrx"] == "" ? "0" : qdIn2.DicData["Aqsczrx"]) * qdIn2.Sl, 2);
                    totalShbxf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Shbxf"] == "" ? "0" : qdIn2.DicData["Shbxf"]) * qdIn2.Sl, 2);
                    // The amount for this category is read from the Jafy_Sqzj field, not a field
                    // named Jafy.
                    totalJafy += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Jafy_Sqzj"] == "" ? "0" : qdIn2.DicData["Jafy_Sqzj"]) * qdIn2.Sl, 2);
                    // This amount comes from the Sj field.
                    totalXxse += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Sj"] == "" ? "0" : qdIn2.DicData["Sj"]) * qdIn2.Sl, 2);
                    // This amount comes from the Fjs field.
                    totalJgf += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Fjs"] == "" ? "0" : qdIn2.DicData["Fjs"]) * qdIn2.Sl, 2);
                    // Hj is taken as it stands, with no multiplication by Sl, unlike every other
                    // field here. It is rounded and summed across children, and only the total row
                    // uses it.
                    totalHj += WriteCommon.MathRound(Convert.ToDecimal(qdIn2.DicData["Hj"] == "" ? "0" : qdIn2.DicData["Hj"]), 2);
                }
                // These strings collect the names of the rows coded 3, 4 and 5 so the total row
                // can show them joined with "+". If the total row comes before any of them in
                // gc.ListDwhz, the missing names show as empty text.
                string totalGcfTemp = "";
                string totalGlfTemp = "";
                string totalBhsbcjfTemp = "";
                // The summary entries are read in list order, and each recognised Fylb code adds
                // one grid row in that position. A code not matched below adds nothing. This
                // includes duplicates of a matched code, which would repeat the row with the same
                // totals.
                foreach (var gcIn2 in gc.ListDwhz)
                {
                    // Entries coded "6" are skipped outright. The effect is the same as for any
                    // unlisted code.
                    if (gcIn2.Fylb == "6")
                        continue;
                    else if (gcIn2.Fylb == "1")
                    {
                        // Each data row follows one layout. It shows the sequence text written as
                        // a literal, then the entry's name, its Jsjc basis text, the rate rounded
                        // to two places and formatted by ConvertToFl, the amount formatted by
                        // ConvertToJe, and the item's Bz remark.
                        pdfCommon.AddToCell(table, "1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        // Row "1" pairs the rate set for code "zjf" with the amount summed from
                        // each child's Zjf field.
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalZjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalZjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        // Every row repeats the same item-level remark. It comes from qd, not from
                        // the summary entry.
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "1.1")
                    {
                        pdfCommon.AddToCell(table, "1.1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalRgfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalRgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "1.1.1")
                    {
                        // Row "1.1.1" uses the qfrgf rate and the Qfrgf amount.
                        pdfCommon.AddToCell(table, "1.1.1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalQfrgfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalQfrgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "1.2")
                    {
                        // Row "1.2" uses the rate from code "clf" and the four-field amount summed
                        // from Fcf, Qtclf, Zcf and Sbf.
                        pdfCommon.AddToCell(table, "1.2", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalCyfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalCyf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "1.3")
                    {
                        pdfCommon.AddToCell(table, "1.3", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalJxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalJxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "1.3.1")
                    {
                        // Row "1.3.1" uses the qfjxf rate and the Qfjxf amount.
                        pdfCommon.AddToCell(table, "1.3.1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalQfjxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalQfjxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2")
                    {
                        // Row "2" is the one data row that ignores its entry's Jsjc and its own
                        // rate variable.
                        pdfCommon.AddToCell(table, "2", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        // The basis text is fixed here, and the amount beside it is totalMljgf,
                        // the combined Glf, Lr and Gf sums.
                        pdfCommon.AddToCell(table, "管理费+利润+规费", 1, 1, 0, 5, tableContentFont);
                        // The rate is the constant "100" passed straight to ConvertToFl, without
                        // rounding.
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalMljgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.1")
                    {
                        pdfCommon.AddToCell(table, "2.1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalGlfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalGlf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.2")
                    {
                        // Row "2.2" uses the lr rate and the Lr amount.
                        pdfCommon.AddToCell(table, "2.2", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalLrl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalLr, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4")
                    {
                        // Row "2.4" uses the gf rate and the Gf amount.
                        pdfCommon.AddToCell(table, "2.4", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalGfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalGf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.1")
                    {
                        // Rows "2.4.1" to "2.4.6" follow the same layout. In order they use gcpwf,
                        // zgjyjf, ghjf, zfgjj, aqsczrx and shbxf.
                        pdfCommon.AddToCell(table, "2.4.1", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalGcpwfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalGcpwf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.2")
                    {
                        pdfCommon.AddToCell(table, "2.4.2", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalZgjyjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalZgjyjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.3")
                    {
                        pdfCommon.AddToCell(table, "2.4.3", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalGhjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalGhjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.4")
                    {
                        pdfCommon.AddToCell(table, "2.4.4", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalZfgjjl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalZfgjj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.5")
                    {
                        pdfCommon.AddToCell(table, "2.4.5", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalAqsczrxl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalAqsczrx, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "2.4.6")
                    {
                        pdfCommon.AddToCell(table, "2.4.6", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalShbxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalShbxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "3")
                    {
                        // The name of row "3" is saved into totalGlfTemp for the total row's basis
                        // text. Its amount comes from the Jafy_Sqzj field.
                        totalGlfTemp = gcIn2.Mc;
                        pdfCommon.AddToCell(table, "3", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalJafyl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalJafy, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "4")
                    {
                        // The name of row "4" is saved into totalGcfTemp. The row shows the xxse
                        // rate against the amount summed from Sj.
                        totalGcfTemp = gcIn2.Mc;
                        pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalXxsel, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalXxse, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "5")
                    {
                        // The name of row "5" is saved into totalBhsbcjfTemp. The row shows the
                        // fjs rate against the amount summed from Fjs.
                        totalBhsbcjfTemp = gcIn2.Mc;
                        pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, gcIn2.Mc, 1, 1, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, gcIn2.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(totalJgfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalJgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                    else if (gcIn2.Fylb == "9")
                    {
                        // The total row writes five cells instead of six, and its first cell
                        // passes 2 where the data rows pass 1. Keep that argument and the cell
                        // count in step when editing, or later cells shift into the wrong columns.
                        pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, tableContentFont);
                        // The basis text joins the names saved from rows 3, 4 and 5 in that order.
                        // For example, names A, B and C give "A+B+C", and an unsaved name leaves
                        // an empty slot such as "A++C".
                        pdfCommon.AddToCell(table, totalGlfTemp + "+" + totalGcfTemp + "+" + totalBhsbcjfTemp, 1, 1, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                        // The total shown is the sum of each child's rounded Hj. It is not
                        // computed from the rows above, so it can differ from adding the row
                        // amounts.
                        pdfCommon.AddToCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(totalHj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont, "");
                    }
                }
            }
        }
        #endregion
    }
}
