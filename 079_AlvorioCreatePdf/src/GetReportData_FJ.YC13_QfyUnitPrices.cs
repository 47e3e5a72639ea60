/*
 * Builds PDF tables that break a bill item's full-cost composite unit price into quota lines and
 * material details, using iTextSharp through the project's PdfCommon helpers. WriteZhdj_YC13QFY
 * opens a new section with the report title and project name. When the resource summary list
 * gc.ListRcjhzMx has entries, it emits one 14-column table per QingDan entry of gc.ListFbfx and
 * per qualifying QingDan entry of gc.ListCsxm. Each table is filled in a fixed order: item header,
 * title row, quota header, quota rows with closing rows, then material detail. InsertCsClfMx_YC13
 * gathers the main materials under a measure item by resource id, scales them to one unit of the
 * item's quantity, and writes them with other-material and subtotal rows. Numeric strings read
 * from DicData are converted with an empty string treated as zero.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.ModelDB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Rectangle = iTextSharp.text.Rectangle;
using Font = iTextSharp.text.Font;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报表数据组装类
    /// </summary>
    partial class GetReportData_FJ
    {
        #region 【2003-2013清单全费用增加】
        /// <summary>
        /// 材料费明细
        /// </summary>
        /// <param name="table">PDF插入对象</param>
        /// <param name="CsxmQd">措施项目清单</param>
        /// <param name="tableFont">字体</param>
        private static void InsertCsClfMx_YC13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            //工程量 
            decimal CsxmSl = CsxmQd.Sl;
            //材料费
            decimal Dwxmf = CsxmQd.Clf;

            // Distinct main materials for this item, one entry per resource id (or per
            // mix-component id for mix materials); the detail rows are written from this list only
            // after the aggregation loop finishes.
            List<Entity_Zycl> listEntity_Zycl = new List<Entity_Zycl>();
            // Row count for the vertical label cell. It starts at 3 for the column-header row, the
            // other-material row and the subtotal row, and grows by one for each new entry added
            // to listEntity_Zycl, so two materials give 5.
            int iReportTableHeaderHigh = 3;

            //人材机汇总明细
            List<QingBiaoData> ListRcjhzMx = gc.ListRcjhzMx;
            //人材机编辑中其他费总预埋表
            IEnumerable<QingBiaoData> ListQtxmEx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.TypeSum1QtxmEx);

            // Sum of the children's Zgj amounts, later divided by the item quantity to form zdsl,
            // which is taken out of the material fee in the closing rows.
            decimal totalGlj = 0;
            foreach (QingBiaoData fbfxQdXmQd in CsxmQd.Children)
            {
                
                // An empty Zgj string counts as zero; any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException, and parsing follows the current
                // culture.
                totalGlj += Convert.ToDecimal(fbfxQdXmQd.DicData["Zgj"] == "" ? "0" : fbfxQdXmQd.DicData["Zgj"]);

                // Child quantity per one unit of the item, e.g. a child of 25 under an item
                // quantity of 100 gives 0.25; every resource amount below is multiplied by this
                // factor.
                decimal fbfxHl = fbfxQdXmQd.Sl;
                //工程量处理,定额量/工程量
                if (CsxmSl != 0)
                {
                   
                    fbfxHl = fbfxHl / CsxmSl;
                    
                }
                else
                {
                    // A zero item quantity yields a zero factor instead of a
                    // DivideByZeroException, so every material amount for this item becomes zero.
                    fbfxHl = 0;
                }
               
                // Each resource of the child is matched against the summary list. Only the first
                // summary entry with the same RcjId, Zyclbz equal to the exact string "true" and
                // category 2, 4, 5 or 6 is used; resources without such a match are left out of
                // the detail.
                foreach (QingBiaoData rcj in fbfxQdXmQd.ListRcj)
                {
                    //人材料工料机明细
                    QingBiaoData PbrcjMx = ListRcjhzMx.FirstOrDefault(p => p.RcjId == rcj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4" || p.Rcjlb == "5" || p.Rcjlb == "6"));

                    //是否为主要材料
                    if (PbrcjMx != null)
                    {
                        //如果是配比料,取用料
                        if (PbrcjMx.Rcjlb == "6")
                        {
                            //*******************主要材料*******************
                            QingBiaoData ylrcj = ListQtxmEx.FirstOrDefault(p => p.RcjId == PbrcjMx.RcjId);
                            // For a category-6 resource that has an entry in the filtered
                            // other-cost list, the amount is booked under that entry's PbMxId
                            // component rather than under the resource itself. Only the first
                            // matching entry is taken, and if PbMxId has no summary entry nothing
                            // is recorded.
                            if (ylrcj != null)
                            {
                                QingBiaoData ylrcjMxzy = ListRcjhzMx.FirstOrDefault(p => p.RcjId == ylrcj.DicData["PbMxId"]);
                                if (ylrcjMxzy != null)
                                {
                                    Entity_Zycl model = listEntity_Zycl.Find((Entity_Zycl x) => x.RcjId == ylrcj.DicData["PbMxId"]);
                                    // The amount here is resource quantity × per-unit factor × the
                                    // component's quantity in the mix, e.g. 2 × 0.25 × 0.5 = 0.25.
                                    decimal fbfxhlzy = ylrcj.Sl;
                                    if (model != null)
                                    {
                                        // Merging into an existing entry only adds to the amount;
                                        // name, unit and prices stay those captured when the entry
                                        // was first created.
                                        model.dRcjhl = model.dRcjhl + (rcj.Sl * fbfxHl * fbfxhlzy);
                                    }
                                    else
                                    {
                                        // A new entry adds one row beside the label cell, hence
                                        // the increment.
                                        iReportTableHeaderHigh++;
                                        model = new Entity_Zycl();
                                        model.RcjId = ylrcj.DicData["PbMxId"].ToString();
                                        model.dRcjhl = rcj.Sl * fbfxHl * fbfxhlzy;
                                        model.mc = ylrcjMxzy.Mc;
                                        model.ggxh = ylrcjMxzy.DicData["Gg"];
                                        model.dw = ylrcjMxzy.Dw;
                                        // Zgjbz, compared case-insensitively against "true",
                                        // decides whether the summary price fills the provisional
                                        // price zgdj or the ordinary price dj; the other of the
                                        // two is not set here.
                                        if (ylrcjMxzy.DicData["Zgjbz"].ToString().ToLower() == "true")
                                        {
                                            model.zgdj = ylrcjMxzy.Dj;
                                        }
                                        else
                                        {
                                            model.dj = ylrcjMxzy.Dj;
                                        }
                                        listEntity_Zycl.Add(model);
                                    }
                                }
                            }
                            else
                            {
                                // A category-6 resource without an entry in the other-cost list is
                                // treated like an ordinary material and accumulated under its own
                                // RcjId.
                                Entity_Zycl model = listEntity_Zycl.Find((Entity_Zycl x) => x.RcjId == rcj.RcjId);
                                //主要材料明细是否存在相同
                                if (model != null)
                                {
                                    //存在则累加，应又工程量*定额量
                                    model.dRcjhl = model.dRcjhl + rcj.Sl * fbfxHl;
                                }
                                else
                                {
                                    iReportTableHeaderHigh++;
                                    model = new Entity_Zycl();
                                    model.RcjId = rcj.RcjId;
                                    model.dRcjhl = rcj.Sl * fbfxHl;
                                    model.mc = PbrcjMx.Mc;
                                    model.ggxh = PbrcjMx.DicData["Gg"];
                                    model.dw = PbrcjMx.Dw;
                                    if (PbrcjMx.DicData["Zgjbz"].ToString().ToLower() == "true")
                                    {
                                        model.zgdj = PbrcjMx.Dj;
                                    }
                                    else
                                    {
                                        model.dj = PbrcjMx.Dj;
                                    }
                                    listEntity_Zycl.Add(model);
                                }
                            }
                            //*******************主要材料*******************
                        }
                        else
                        {
                            //*******************主要材料*******************
                            Entity_Zycl model = listEntity_Zycl.Find((Entity_Zycl x) => x.RcjId == rcj.RcjId);
                            //主要材料明细是否存在相同
                            if (model != null)
                            {
                                //存在则累加，应又工程量*定额量
                                model.dRcjhl = model.dRcjhl + rcj.Sl * fbfxHl;
                            }
                            else
                            {
                                iReportTableHeaderHigh++;
                                model = new Entity_Zycl();
                                model.RcjId = rcj.RcjId;
                                model.dRcjhl = rcj.Sl * fbfxHl;
                                model.mc = PbrcjMx.Mc;
                                model.ggxh = PbrcjMx.DicData["Gg"];
                                model.dw = PbrcjMx.Dw;
                                if (PbrcjMx.DicData["Zgjbz"].ToString().ToLower() =="true")
                                {
                                    model.zgdj = PbrcjMx.Dj;
                                }
                                else
                                {
                                    model.dj = PbrcjMx.Dj;
                                }
                                listEntity_Zycl.Add(model);
                            }
                            //*******************主要材料*******************
                        }
                    }
                }
            }

            // The label cell gets iReportTableHeaderHigh as its row count, so it runs down beside
            // the header, every material row and the two closing rows. It has to come after the
            // aggregation loop because the count is only final then.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", iReportTableHeaderHigh, 1, 1, 5,tableFont);  //material
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);

            decimal sumrcjdj = 0;
            decimal zgsumrcjdj = 0;
            // The line amount and the running sum both use the quantity rounded to three places
            // away from zero, e.g. 1.23456 becomes 1.235 and at a price of 10 gives 12.35.
            foreach (Entity_Zycl rcj in listEntity_Zycl)
            {
                //三位小数与定额的作用相同
                decimal fbfxHlRound = Math.Round(rcj.dRcjhl, 3, MidpointRounding.AwayFromZero);

                pdfCommon.AddToCell(table, rcj.mc + " " + rcj.ggxh, 1, 5, 0, 5, tableFont);
                pdfCommon.AddToCell(table, rcj.dw,1, 1, 1, 5,tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.dRcjhl), 3).ToString()),1, 1, 2, 5,tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.dj), 2).ToString()),1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.dj * fbfxHlRound), 2).ToString()),1, 1, 2, 5,tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.zgdj), 2).ToString()),1, 1, 2, 5,tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.zgdj * fbfxHlRound), 2).ToString()),1, 1, 2, 5, tableFont);
                // sumrcjdj collects the ordinary line amounts so the other-material row can show
                // what remains of the material fee.
                sumrcjdj = sumrcjdj + (rcj.dj * fbfxHlRound);
                zgsumrcjdj = zgsumrcjdj + (rcj.zgdj * fbfxHlRound);
            }



            // zdsl is the per-unit provisional amount: totalGlj over the item quantity, rounded to
            // two places away from zero, and zero when the quantity is zero.
            decimal zdsl;
            if (CsxmSl != 0)
            {
                zdsl = Math.Round((totalGlj / CsxmSl), 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                zdsl = 0;
            }

            pdfCommon.AddToCell(table, "其他材料费", 1, 7, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5,tableFont);
            // Other material fee is the remainder Clf − zdsl − the listed line amounts. For
            // example, Clf 100 and totalGlj 30 over quantity 10 give zdsl 3, and with listed lines
            // of 80 the remainder is 17.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dwxmf - zdsl - sumrcjdj), 2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 7, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5,tableFont);
            // The subtotal shows the material fee without the provisional part (97 in the example
            // above), while the provisional column of the same row shows zdsl (3).
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Dwxmf - zdsl),2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((zdsl),2).ToString()),1, 1, 2, 5,tableFont);
            // A blank borderless cell closes the detail after the subtotal row.
            pdfCommon.AddCellNoBoard(table, "\n",tableFont, 1, 15);
        }
        #endregion

        #region 【2003-2013措施项目清单微缩】
            /// <summary>
            /// 综合单价组成明细--2013清单全费用增加-------------------
            /// </summary>
            /// <param name="chap">节点</param>
            /// <param name="report">报表</param>
            /// <param name="pdfCommon"></param>
            public static void WriteZhdj_YC13QFY(Dwgc gc,iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
            {
                // When Jjms is "1" the report is skipped entirely: no page break, section or table
                // is produced.
                if (gc.DicData["Jjms"] == "1")
                {
                    return;
                }

                // Starts the report on a fresh page and creates its section under the given
                // chapter; the centred title and the project name and code line go into that
                // section before any table.
                pdfCommon.NewPage(1);
                Section subCatPart = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
                Paragraph header = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                header.Alignment = Element.ALIGN_CENTER;
                subCatPart.Add(header);

                Paragraph ph = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n"+"\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
                ph.Alignment = Element.ALIGN_LEFT;
                subCatPart.Add(ph);

                // Fourteen equal column weights; the row builders below fill each row with cells
                // whose column spans add up to 14.
                float[] tableTitle = new float[] { 1, 1, 1, 1, 1, 1,1, 1, 1, 1, 1, 1, 1, 1 };
                PdfPTable table = null;
          
                Font tableFontTitle = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

                //人材机汇总明细
                List<QingBiaoData> ListRcjhzMx = gc.ListRcjhzMx;
                // Without summary entries no table is written, though the section with its heading
                // still exists and still ends with a page break.
                if (gc.ListRcjhzMx != null && ListRcjhzMx.Count != 0)
                {
                    //【1】分部分项工程量清单费
                    foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        // Each bill item gets its own table, filled in a fixed order so rows line
                        // up with the 14 columns: item header, full-width title, two-row quota
                        // header, quota rows with their closing rows, then the material detail.
                        // Only then is the table added to the section.
                        table = pdfCommon.CreatePDFTable(tableTitle);
                        InsertXM_YC13QFY(pdfCommon, table, fbfxQd, tableFontTitle);

                        //清单全费用综合单价组成
                        pdfCommon.AddToCell(table, "清单全费用综合单价组成明细", 1, 14, 1, 5, tableFont);
                        InsertDeBt_YC13QFY(pdfCommon,table, tableFont);
                        InsertDeData_YC13QFY(gc, pdfCommon, table, fbfxQd, tableFont);
                        InsertClfMx_YC13QFY(gc, pdfCommon, table, fbfxQd, tableFont);
                        pdfCommon.AddInSection(table,subCatPart);
                    
                    }

                    //【2】措施项目清单费
                    foreach (QingBiaoData CsxmQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        table = pdfCommon.CreatePDFTable(tableTitle);

                        // A measure item is only written when its Dj is non-zero and the project's
                        // other-cost list has at least one TypeSum1QtxmEx entry; otherwise the
                        // table created above is never added to the section.
                        if (CsxmQd.Dj != 0)
                        {
                            IEnumerable<QingBiaoData> listData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.TypeSum1QtxmEx);
                            if (listData != null)
                            {
                                if (listData.Count() > 0)
                                {
                                    InsertXM_YC13QFY(pdfCommon, table, CsxmQd, tableFontTitle);

                                    //清单全费用综合单价组成明细
                                    pdfCommon.AddToCell(table, "清单全费用综合单价组成明细", 1, 14, 1, 5, tableFont);

                                    InsertDeBt_YC13QFY(pdfCommon,table, tableFont);
                                    InsertDeData_YC13QFY(gc,pdfCommon,table, CsxmQd, tableFont);
                                    InsertCsClfMx_YC13QFY(gc,pdfCommon,table, CsxmQd, tableFont);
                                    pdfCommon.AddInSection(table, subCatPart);

            
                                }
                            }
                        }
                    }
                }
                // Ends the section with a page break so the next report starts on a new page.
                subCatPart.NewPage();
               
                
                
            }
        
        #endregion


    #region 【报表方法】
    

        /// <summary>
        /// 清单项目文本--2013清单全费用
        /// </summary>
        /// <param name="table">PDF插入对象</param>
        /// <param name="fbfxQd">分部分项清单</param>
        /// <param name="tableFont">字体</param>
        private static void InsertXM_YC13QFY(PdfCommon pdfCommon,PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Writes one row of label/value pairs whose column spans are 2, 2, 2, 4, 1, 1, 1 and
            // 1, filling the 14 columns; code, name, unit and quantity are the raw DicData
            // strings, not reformatted.
            pdfCommon.AddToCell(table, "项目编码",1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"],1, 2, 1, 5,tableFont);
            pdfCommon.AddToCell(table,  "项目名称",1, 2, 1, 5,tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"],1, 4, 1, 5,tableFont, "");
            pdfCommon.AddToCell(table, "计量单位",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"],1, 1, 1, 5,tableFont, "");
            pdfCommon.AddToCell(table, "工程量",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"],1, 1, 1, 5,tableFont);
        }

        /// <summary>
        /// 定额表标头--2013清单全费用
        /// </summary>
        /// <param name="table">PDF插入对象</param>
        /// <param name="tableFont">字体</param>
        private static void InsertDeBt_YC13QFY(PdfCommon pdfCommon,PdfPTable table, Font tableFont)
        {
            // The four descriptive headers span two rows, while the unit-price and total groups
            // each span five columns on the first row. The ten single-column captions that follow
            // fill the second row beneath those two groups, unit-price captions first.
            pdfCommon.AddToCell(table, "定额编号",2, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "定额项目名称",2, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "定额单位",2, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "数量",2, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "单价", 1, 5, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "合价", 1, 5, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "人工费",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "材料费",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "施工机具使用费",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "费用",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "增值税",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "人工费",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "材料费",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "施工机具使用费",1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费用",1, 1, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "增值税",1, 1, 1, 5,tableFont);
        }

        /// <summary>
        /// 定额表--2013清单全费用
        /// </summary>
        /// <param name="table">PDF插入对象</param>
        /// <param name="fbfxQd">分部分项清单</param>
        /// <param name="tableFont">字体</param>
        private static void InsertDeData_YC13QFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {

            // The item-level labour, machine, fee and VAT amounts are read inside the loop below
            // but shown only in the subtotal row, so if the item has no De children they stay
            // zero. HJ totals the quota material amounts for that same row.
            decimal Rgf;
            Rgf = 0;
            decimal Jxf;
            Jxf = 0;
            decimal Fy;
            Fy = 0;
            decimal Sj;
            Sj = 0;
            decimal HJ;
            HJ = 0;
            decimal HJsj;
            HJsj = 0;

            List<QingBiaoData> ListRcjhzMx = gc.ListRcjhzMx;
            // Each De child yields one 14-cell row: code, name, unit, per-unit quantity, five unit
            // amounts and five totals.
            foreach (QingBiaoData dede in fbfxQd.Children.Where(o=>o.DataType== EnumDataType.De))
            {
                //定额编号
                pdfCommon.AddToCell(table, dede.DicData["Bh"],1, 1, 1, 5, tableFont);
                //定额项目
                pdfCommon.AddToCell(table, dede.DicData["Mc"],1, 1, 0, 5, tableFont, "");
                //单位
                pdfCommon.AddToCell(table, dede.DicData["Dw"],1, 1, 1, 5, tableFont, "");
                //工程量
                decimal dedeHl = dede.Sl;
                //清单工程量
                decimal fbfxHl = fbfxQd.Sl;
                
                //人工费
                Rgf = Convert.ToDecimal(fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]);
                //机械费
                Jxf = Convert.ToDecimal(fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]);
                //费用
                Fy = Convert.ToDecimal(fbfxQd.DicData["Fy"] == "" ? "0" : fbfxQd.DicData["Fy"]);
                //增值税
                Sj = Convert.ToDecimal(fbfxQd.DicData["Sj"] == "" ? "0" : fbfxQd.DicData["Sj"]);
                // The quota quantity is expressed per unit of the item quantity and rounded to six
                // places, e.g. 25 under 100 gives 0.25. A zero item quantity gives zero, which
                // zeroes every total on the row.
                if (fbfxHl != 0)
                {
                    dedeHl = (dedeHl / fbfxHl);
                }
                else
                {
                    dedeHl = 0;
                }

                dedeHl = Math.Round( dedeHl, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dedeHl.ToString()), 1, 1, 2, 5,tableFont);

                // The material unit amount is rebuilt from the quota's resources rather than read
                // from DicData, and it stays zero when the summary list is empty.
                decimal Jclf;
                Jclf = 0;
                decimal Jclfdj;
                Jclfdj = 0;
                decimal Jeclfdj;
                Jeclfdj = 0;
                //选租定额下的人材机汇总
                if (ListRcjhzMx != null && ListRcjhzMx.Count != 0)
                {
                    // For each quota resource, the first summary entry with the same RcjId in
                    // category 2 or 6 supplies the price. Price × quota quantity is rounded to six
                    // places and added to one of two sums; the material amount then combines the
                    // first sum rounded to two places with the second rounded to six.
                    foreach (QingBiaoData dercj in dede.ListRcj)
                    {
                        QingBiaoData rcj = ListRcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId && (p.Rcjlb == "2" || p.Rcjlb == "6"));

                        if (rcj != null)
                        {
                            // Resources whose summary code is one of the six listed codes go to
                            // Jeclfdj, and all others go to Jclfdj.
                            if ( rcj.Bh == "CLJXNJX005" || rcj.Bh == "CLJXNJX006" || rcj.Bh== "CLJXNJX007" || rcj.Bh == "CLJXNJX008" || rcj.Bh == "CLJXNJX009" || rcj.Bh =="CLJXNJX0010")  //机械台班
                            {
                                decimal rcjdj = rcj.Dj;
                                decimal dederclHjz = dercj.Sl;
                                Jeclfdj += (Math.Round(rcjdj * dederclHjz, 6, MidpointRounding.AwayFromZero));

                            }
                            else
                            {
                                decimal rcjdj = rcj.Dj;
                                decimal dederclHjz = dercj.Sl;
                                Jclfdj += (Math.Round(rcjdj * dederclHjz, 6, MidpointRounding.AwayFromZero));
                            }
                        }
                    }
                    //======================================
                    Jclf = Math.Round(Jeclfdj, 2, MidpointRounding.AwayFromZero) + Math.Round(Jclfdj, 6, MidpointRounding.AwayFromZero);
                }
                //人工费
                decimal rgf = Convert.ToDecimal(dede.DicData["Rgf"] == "" ? "0" : dede.DicData["Rgf"]);
                //机械费
                decimal jxf = Convert.ToDecimal(dede.DicData["Jxf"] == "" ? "0" : dede.DicData["Jxf"]);
                //费用
                decimal fy = Convert.ToDecimal(dede.DicData["Fy"] == "" ? "0" : dede.DicData["Fy"]);
                //增值税
                decimal sj = Convert.ToDecimal(dede.DicData["Sj"] == "" ? "0" : dede.DicData["Sj"]);
                //人工费
                pdfCommon.AddToCell(table,WriteCommon.ConvertToJe(Math.Round(rgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(Jclf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //机械费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //费用
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(fy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //增值税
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(sj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //人工费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgf*dedeHl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //材料费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(Jclf * dedeHl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //机械费
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxf * dedeHl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //费用
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(fy * dedeHl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);
                //增值税
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(sj * dedeHl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,tableFont);

                // Only the material total of each row is summed into HJ, using the same two-place
                // rounding as the displayed total so the subtotal agrees with the rows.
                HJ = HJ + Math.Round(Jclf * dedeHl, 2, MidpointRounding.AwayFromZero);
                HJsj = HJsj + Convert.ToDecimal(dede.DicData["Zgj"] == "" ? "0" : dede.DicData["Zgj"]);
            }

            // The first closing row puts 人工单价 over four columns and 小计 over five. It then shows
            // the item-level labour, the summed quota material totals, and the item-level machine,
            // fee and VAT amounts.
            pdfCommon.AddToCell(table, "人工单价",1, 4, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "小计",1, 5, 1, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Rgf),2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((HJ), 2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Jxf), 2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Fy), 2).ToString()),1, 1, 2, 5,tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Sj), 2).ToString()),1, 1, 2, 5,tableFont);

            // The second closing row starts with the item's Zgr string as stored, across the same
            // four columns as the label above it.
            pdfCommon.AddToCell(table, fbfxQd.DicData["Zgr"],1, 4, 1, 5,tableFont);
            pdfCommon.AddToCell(table, "未计价材料费",1, 5, 1, 5,tableFont);

            decimal wjjclf;
            wjjclf = 0;
            decimal sl;
            sl = 0;

            // The unpriced material fee Wjjclf is divided by the item quantity and rounded to two
            // places, e.g. 50 over 20 gives 2.5; a zero quantity gives zero.
            wjjclf = Convert.ToDecimal(fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]);
            sl = fbfxQd.Sl;
            if (sl != 0)
            {
                wjjclf = (wjjclf / sl);
            }
            else
            {
                wjjclf = 0;
            }
            pdfCommon.AddToCell(table,  WriteCommon.ConvertToJe(Math.Round(wjjclf, 2, MidpointRounding.AwayFromZero).ToString()),1, 5, 2, 5,tableFont);
            pdfCommon.AddToCell(table, "清单全费用综合单价",1, 9, 1, 5,tableFont);
            // The full-cost composite unit price is the item's Dj string passed through
            // ConvertToJe, not recalculated from the rows above.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]),1, 5, 2, 5,tableFont);
        }
        #endregion
    }
}
