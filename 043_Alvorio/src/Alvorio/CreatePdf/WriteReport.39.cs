/*
 * Builds PDF cost-breakdown tables for bill-of-quantities items. WriteQdfyjsCs_HN opens a new page
 * and section, writes a centered title and creates a six-column table. When gc.ListRcjhzMx has
 * entries, it hands each gc.ListCsxm entry with DataType QD and Cslb 2 to InsertQdfyjsCs_HN, then
 * adds the finished table to the section. InsertQdfyjs_HN fills one item's block: header cells, a
 * column-heading row, then one row per gc.ListDwhz entry chosen by its Fylb code. Each row shows a
 * rate taken from the project's ListJjcx entries and an amount summed over the item's children.
 * The table, the PdfCommon instance and the content font are shared by every call, so blocks stack
 * in the order the calls are made.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// Appends one item's fee-breakdown block to the shared table. Amounts come from each
        /// child's DicData strings times the child's Sl. Rates come from the ListJjcx entry each
        /// child points at. Row order and labels follow gc.ListDwhz rather than the children.
        /// </summary>
        private static void InsertQdfyjs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // An item whose unit price Dj is exactly zero adds nothing to the table, not even its
            // header cells, so zero-price items leave no trace in the report.
            if (qd.Dj != 0)
            {
                // Header cells pair a Chinese label with the item's or project's value. The
                // empty-string cells serve only as blank fillers in the header layout.
                AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                
                AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "", tableContentFont, 1, 2);
                
                AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 2);

                AddCellNoBoard_left(table, "数量：" + qd.Sl, tableContentFont, 1, 2);
                AddCellNoBoard_left(table, "综合单价：" + qd.Dj, tableContentFont, 1, 2);
                // These six heading cells match the six column widths set up by WriteQdfyjsCs_HN:
                // index, work content, calculation basis, rate, amount and remark.
                pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "工作内容", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "计算基础说明", 1, 1, 1, 5, tableContentFont);

                pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, tableContentFont);

                // One running total per fee line, each filled by the children loop below and read
                // by exactly one Fylb branch when the rows are emitted.
                decimal hj_zjf = 0;//直接费合计
                decimal hj_rgf = 0;//人工费合计
                decimal hj_qfrgf = 0;//其中：安全文明施工费之人工费合计
                decimal hj_qtclf = 0;//材料费合计
                decimal hj_jxf = 0;//机械费合计
                decimal hj_qfjxf = 0;//其中：安全文明施工费之机械费合计
                decimal hj_glflrgf = 0;//管理费+利润+规费合计
                decimal hj_glf = 0;//管理费合计
                decimal hj_lr = 0;//利润合计
                decimal hj_gf = 0;//规费合计
                decimal hj_gcpwf = 0;//工程排污费合计
                decimal hj_zgjyjf = 0;//职工教育经费合计
                decimal hj_ghjf = 0;//工会经费合计
                decimal hj_zfgjj = 0;//住房公积金合计
                decimal hj_aqsczrx = 0;//安全生产责任险合计
                decimal hj_shbxf = 0;//社会保险费合计
                decimal hj_jafy = 0;//经安费用合计
                decimal hj_sj = 0;//税金
                decimal hj_fjs = 0;//调整计算
                decimal hj_rj = 0;//规费工程合计

                hj_zjf = 0;//直接费合计
                hj_rgf = 0;//人工费合计
                hj_qfrgf = 0;//其中：安全文明施工费之人工费合计
                hj_qtclf = 0;//材料费合计
                hj_jxf = 0;//机械费合计
                hj_qfjxf = 0;//其中：安全文明施工费之机械费合计
                hj_glflrgf = 0;//管理费+利润+规费合计
                hj_gcpwf = 0;//工程排污费合计
                hj_zgjyjf = 0;//职工教育经费合计
                hj_ghjf = 0;//工会经费合计
                hj_zfgjj = 0;//住房公积金合计
                hj_aqsczrx = 0;//安全生产责任险合计
                hj_shbxf = 0;//社会保险费合计
                hj_jafy = 0;//经安费用合计
                hj_sj = 0;//税金
                hj_fjs = 0;//调整计算
                hj_rj = 0;//规费工程合计
                hj_glf = 0;//管理费合计
                hj_lr = 0;//利润合计
                hj_gf = 0;//规费合计

                #region 费用项
                // Rates for each fee code start at zero, and a code that no ListJjcx entry
                // supplies is shown as a 0 rate.
                decimal zjffl = 0, rgffl = 0, qfrgffl = 0, glffl = 0,
                    lrfl = 0, gffl = 0, gcpwffl = 0, zgjyjffl = 0,
                    ghjffl = 0, zfgjjfl = 0, aqsczrxfl = 0, shbxffl = 0,
                    jafyfl = 0, xxsefl = 0, fjsfl = 0;
                decimal jxffl = 0, qfjxffl = 0, clffl = 0;
                #endregion

                // Walks every child of the item. In the same pass it picks up rates from the
                // child's ListJjcx entry and adds the child's amounts into the totals.
                foreach (var item in qd.Children)//工作内容
                {
                    // The child's JjcxId string is matched against gc.ListJjcx; when several
                    // entries share the id, FirstOrDefault takes the first one.
                    var jjcxwz =
                        gc.ListJjcx.Where(p => p.JjcxId == item.DicData["JjcxId"])
                            .FirstOrDefault();
                    // When no entry matches, the rates are left unchanged, so they keep whatever
                    // an earlier child set. Rates are never reset between children, so the last
                    // child that supplies a code wins.
                    if (jjcxwz != null)
                    {
                        foreach (var child in jjcxwz.Children)
                        {
                            // Fydm is lower-cased before matching, so "ZJF" and "zjf" set the same
                            // rate. Codes not listed in the switch are ignored.
                            switch (child.DicData["Fydm"].ToLower())
                            {
                                case "zjf":
                                    zjffl = child.Fl;
                                    break;
                                case "rgf":
                                    rgffl = child.Fl;
                                    break;
                                case "qfrgf":
                                    qfrgffl = child.Fl;
                                    break;
                                case "clf":
                                    clffl = child.Fl;
                                    break;
                                case "jxf":
                                    jxffl = child.Fl;
                                    break;
                                case "qfjxf":
                                    qfjxffl = child.Fl;
                                    break;
                                case "glf":
                                    glffl = child.Fl;
                                    break;
                                case "lr":
                                    lrfl = child.Fl;
                                    break;
                                case "gf":
                                    gffl = child.Fl;
                                    break;
                                case "gcpwf":
                                    gcpwffl = child.Fl;
                                    break;
                                case "zgjyjf":
                                    zgjyjffl = child.Fl;
                                    break;
                                case "ghjf":
                                    ghjffl = child.Fl;
                                    break;
                                case "zfgjj":
                                    zfgjjfl = child.Fl;
                                    break;
                                case "aqsczrx":
                                    aqsczrxfl = child.Fl;
                                    break;
                                case "shbxf":
                                    shbxffl = child.Fl;
                                    break;
                                case "jafy":
                                    jafyfl = child.Fl;
                                    break;
                                case "xxse":
                                    xxsefl = child.Fl;
                                    break;
                                case "fjs":
                                    fjsfl = child.Fl;
                                    break;
                            }
                        }
                    }

                    // Empty strings count as 0. Each child's value is multiplied by its Sl and
                    // rounded to 2 places before it is added. Example: Zjf "10.50" with Sl 3 gives
                    // 31.50, plus Zjf "2.333" with Sl 1 gives 2.33, so hj_zjf is 33.83. Because
                    // rounding happens per child, this can differ from rounding the combined sum.
                    // A non-numeric string makes Convert.ToDecimal throw.
                    hj_zjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zjf"] == "" ? "0" : item.DicData["Zjf"]) * item.Sl, 2);
                    hj_rgf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Rgf"] == "" ? "0" : item.DicData["Rgf"]) * item.Sl, 2);
                    hj_qfrgf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfrgf"] == "" ? "0" : item.DicData["Qfrgf"]) * item.Sl, 2);
                    // The material line combines four fields (Fcf, Qtclf, Zcf and Sbf) before the
                    // Sl multiplication, so the row shows them as one amount.
                    hj_qtclf += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Fcf"] == "" ? "0" : item.DicData["Fcf"]) +
                        Convert.ToDecimal(item.DicData["Qtclf"] == "" ? "0" : item.DicData["Qtclf"]) +
                        Convert.ToDecimal(item.DicData["Zcf"] == "" ? "0" : item.DicData["Zcf"]) +
                        Convert.ToDecimal(item.DicData["Sbf"] == "" ? "0" : item.DicData["Sbf"])) * item.Sl
                        , 2);
                    hj_jxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jxf"] == "" ? "0" : item.DicData["Jxf"]) * item.Sl, 2);
                    hj_qfjxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Qfjxf"] == "" ? "0" : item.DicData["Qfjxf"]) * item.Sl, 2);
                    // Glf, Lr and Gf are added together here for the combined "2" row. They are
                    // also summed separately below for rows 2.1, 2.2 and 2.4.
                    hj_glflrgf += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) +
                        Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) +
                        Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"])) * item.Sl
                        , 2);
                    hj_glf += WriteCommon.MathRound((Convert.ToDecimal(item.DicData["Glf"] == "" ? "0" : item.DicData["Glf"]) ) * item.Sl
                        , 2);
                    hj_lr += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Lr"] == "" ? "0" : item.DicData["Lr"]) * item.Sl, 2);
                    hj_gf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gf"] == "" ? "0" : item.DicData["Gf"]) * item.Sl, 2);
                    hj_gcpwf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Gcpwf"] == "" ? "0" : item.DicData["Gcpwf"]) * item.Sl, 2);
                    hj_zgjyjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zgjyjf"] == "" ? "0" : item.DicData["Zgjyjf"]) * item.Sl, 2);
                    hj_ghjf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Ghjf"] == "" ? "0" : item.DicData["Ghjf"]) * item.Sl, 2);
                    hj_zfgjj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Zfgjj"] == "" ? "0" : item.DicData["Zfgjj"]) * item.Sl, 2);
                    hj_aqsczrx += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Aqsczrx"] == "" ? "0" : item.DicData["Aqsczrx"]) * item.Sl, 2);
                    hj_shbxf += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Shbxf"] == "" ? "0" : item.DicData["Shbxf"]) * item.Sl, 2);
                    // The "3" row's amount is read from the Jafy_Sqzj field, not from a field
                    // named Jafy.
                    hj_jafy += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Jafy_Sqzj"] == "" ? "0" : item.DicData["Jafy_Sqzj"]) * item.Sl, 2);
                    hj_sj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Sj"] == "" ? "0" : item.DicData["Sj"]) * item.Sl, 2);
                    hj_fjs += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Fjs"] == "" ? "0" : item.DicData["Fjs"]) * item.Sl, 2);
                    // Unlike every other total, Hj is added without multiplying by Sl, so the
                    // value stored in Hj is taken as the child's full amount.
                    hj_rj += WriteCommon.MathRound(Convert.ToDecimal(item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]), 2);
                }

                // These texts are filled by the "3", "4" and "5" rows and joined in the "9" total
                // row. They stay empty unless those rows come earlier in ListDwhz than the "9"
                // row.
                string glfTxt = "";
                string lrTxt = "";
                string gfeTxt = "";
                // gc.ListDwhz sets which fee rows appear and in what order. Each Fylb code with a
                // branch below produces one six-cell row.
                foreach (var item in gc.ListDwhz)
                {
                    // Entries with Fylb "6" are skipped explicitly. Any code without a matching
                    // branch, such as "2.3", also adds no row.
                    if (item.Fylb != "6")
                    {
                        // The index column prints the Fylb code itself. The name and the
                        // calculation-basis text come from the ListDwhz entry.
                        if (item.Fylb == "1")
                        {
                            pdfCommon.AddToCell(table, "1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            // Rate and amount are rounded to 2 places and converted to strings
                            // before the WriteCommon formatters receive them.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            // Every row repeats the item's own Bz remark, not a remark from the
                            // ListDwhz entry.
                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "1.1")
                        {
                            pdfCommon.AddToCell(table, "1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(rgffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_rgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "1.1.1")
                        {
                            pdfCommon.AddToCell(table, "1.1.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(qfrgffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_qfrgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "1.2")
                        {
                            pdfCommon.AddToCell(table, "1.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(clffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_qtclf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "1.3")
                        {
                            pdfCommon.AddToCell(table, "1.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(jxffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "1.3.1")
                        {
                            pdfCommon.AddToCell(table, "1.3.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(qfjxffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_qfjxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        // This row writes a fixed basis text and a fixed rate of "100" in place of
                        // Jsjc and a looked-up rate. Its amount is the Glf+Lr+Gf total.
                        if (item.Fylb == "2")
                        {
                            pdfCommon.AddToCell(table, "2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "管理费+利润+规费", 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_glflrgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        // Shows only the Glf part of the combined total built above.
                        if (item.Fylb == "2.1")
                        {
                            pdfCommon.AddToCell(table, "2.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(glffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_glf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "2.2")
                        {
                            pdfCommon.AddToCell(table, "2.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(lrfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_lr, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        // Row 2.4 and its sub-rows 2.4.1 to 2.4.6 each show their own separately
                        // summed field. Nothing in this method checks that the sub-rows add up to
                        // the 2.4 amount.
                        if (item.Fylb == "2.4")
                        {
                            pdfCommon.AddToCell(table, "2.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(gffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_gf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        if (item.Fylb == "2.4.1")
                        {
                            pdfCommon.AddToCell(table, "2.4.1", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(gcpwffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_gcpwf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        // Shows the Zgjyjf total with the rate read for the "zgjyjf" code.
                        if (item.Fylb == "2.4.2")
                        {
                            pdfCommon.AddToCell(table, "2.4.2", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zgjyjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zgjyjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        if (item.Fylb == "2.4.3")
                        {
                            pdfCommon.AddToCell(table, "2.4.3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(ghjffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_ghjf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }

                        // Shows the Zfgjj total with the rate read for the "zfgjj" code.
                        if (item.Fylb == "2.4.4")
                        {
                            pdfCommon.AddToCell(table, "2.4.4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(zfgjjfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zfgjj, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        if (item.Fylb == "2.4.5")
                        {
                            pdfCommon.AddToCell(table, "2.4.5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(aqsczrxfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_aqsczrx, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }

                        // Shows the Shbxf total with the rate read for the "shbxf" code.
                        if (item.Fylb == "2.4.6")
                        {
                            pdfCommon.AddToCell(table, "2.4.6", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(shbxffl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_shbxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        // Besides writing its row, this branch keeps its name in glfTxt for the
                        // "9" row's basis text.
                        if (item.Fylb == "3")
                        {
                            glfTxt = item.Mc;
                            pdfCommon.AddToCell(table, "3", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(jafyfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jafy, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        // The "4" row pairs the "xxse" rate with the Sj total, and its name goes
                        // into gfeTxt.
                        if (item.Fylb == "4")
                        {
                            gfeTxt = item.Mc;
                            pdfCommon.AddToCell(table, "4", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(xxsefl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_sj, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        // The "5" row pairs the "fjs" rate with the Fjs total, and its name goes
                        // into lrTxt.
                        if (item.Fylb == "5")
                        {
                            lrTxt = item.Mc;
                            pdfCommon.AddToCell(table, "5", 1, 1, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.Mc, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(fjsfl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_fjs, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);

                        }
                        
                        // The total row shows the un-multiplied Hj sum with a fixed "100" rate.
                        // Its basis joins the three saved names as "3+4+5".
                        if (item.Fylb == "9")
                        {
                            // Only five cells are added for this row against six column widths.
                            // The first cell is the one given 2 where other rows pass 1.
                            pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, tableContentFont);
                            pdfCommon.AddToCell(table, glfTxt + "+" + gfeTxt + "+" + lrTxt, 1, 1, 0, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl("100"), 1, 1, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_rj, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                            pdfCommon.AddToCell(table, qd.DicData["Bz"], 1, 1, 0, 5, tableContentFont);
                        }
                        
                    }
                }
            }
        }
        /// <summary>
        /// Renders one report section of measure-project items for unit project gc onto a fresh
        /// page. It uses the fonts and title from report and places the section under chap.
        /// </summary>
        public static void WriteQdfyjsCs_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break and section creation come first, so the title and table start on a
            // new page inside the chapter.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Only the table-content font and the title font returned by SetFont are used later in
            // this method.
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // The title paragraph uses the report's title text and font and is centered before it
            // is added to the section.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            section.Add(title);

            // Relative widths for the six columns, so the calculation-basis column is four times
            // as wide as the index column.
            float[] widths = new float[] { 1, 3, 4, 2, 2, 2 };

            // One table is shared by all items, so each item's header and fee rows follow the
            // previous item's block.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);


            //插入措施项目
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Items are written only when ListRcjhzMx has at least one entry. Then only
                // ListCsxm entries with DataType QD and Cslb 2 are passed on, in list order.
                foreach (var item in from p in gc.ListCsxm where p.DataType == EnumDataType.QD && p.Cslb==2 select p)
                {
                    // Each call appends that item's rows to the shared table using the same
                    // PdfCommon and content font.
                    InsertQdfyjsCs_HN(item, gc, table, pdfCommon, tableContentFont);
                }
            }
            // The table is added to the section only after all items are written, so with no
            // qualifying items an empty table is added.
            pdfCommon.AddInSection(table, section);
            // Ends the section with a page break, so whatever follows starts on a new page.
            section.NewPage();
        }


    }
}
