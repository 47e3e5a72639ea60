/*
 * Turns a unit project's (`Dwgc`) summary resource list and bill items into report rows and
 * iTextSharp PDF tables. `WriteDwsb_HB` and `WriteDwZc_HB` filter `ListRcjhzMx` by `Rcjlb` and
 * return one `ReportData` whose rows are string dictionaries keyed Xh, Mc, Dw, Sl, Dj and Hj.
 * `WriteZhdj_HB13` writes a titled section and builds one 12-column table per QingDan item of
 * `ListFbfx` and `ListCsxm`. It fills each table by calling `InsertXM_HB13`, a title cell,
 * `InsertDeBt_HB13`, `InsertDeData_HB13` and then `InsertClfMx_HB13` or `InsertCsClfMx_HB13`, in
 * that order, because each call appends cells after those already in the table. The helpers share
 * only the table, the fonts and the data passed in.
 */
using DataBaseInterFace.Manager;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class GetReportData_FJ
    {
        #region HB
        /// <summary>
        /// Collects every summary entry whose Rcjlb is "5" into one ReportData and numbers the rows
        /// from 1 in list order; args1 and args2 are not read. Mc joins the name and the "Gg" entry
        /// of DicData with a space, so an entry without a "Gg" key throws KeyNotFoundException.
        /// Quantity and total are formatted with ConvertToJe and unit price with ConvertToFl. With
        /// no matching entries it still returns a one-element list whose ListDicData is empty.
        /// </summary>
        public static List<ReportData> WriteDwsb_HB(Dwgc gc, string args1, string args2)
        {
            #region 单位工程申报价
            List<ReportData> listReport = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            int index = 1;
            decimal ysfy = 0;
            foreach (QingBiaoData rcjhz in gc.ListRcjhzMx.Where(o => o.Rcjlb == "5"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (index++).ToString());
                dicData.Add("Mc", rcjhz.Mc+" "+rcjhz.DicData["Gg"]);
                dicData.Add("Dw", rcjhz.Dw);
                dicData.Add("Sl", WriteCommon.ConvertToJe(rcjhz.Sl.ToString()));
                dicData.Add("Dj", WriteCommon.ConvertToFl(rcjhz.Dj.ToString()));
                dicData.Add("Hj", WriteCommon.ConvertToJe(rcjhz.Hj.ToString()));
                reportData.ListDicData.Add(dicData);
                ysfy += rcjhz.Hj;
            }
            listReport.Add(reportData);
            return listReport;
            #endregion
        }
        /// <summary>
        /// Uses the same row layout for category "4", except that Mc joins the name and "Gg" with
        /// no separator between them.
        /// </summary>
        public static List<ReportData> WriteDwZc_HB(Dwgc gc, string args1, string args2)
        {
            #region 单位人材机汇总表
            List<ReportData> listReport = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dicData = new Dictionary<string, string>();
            int index = 1;
            decimal ysfy = 0;
            foreach (QingBiaoData rcjhz in gc.ListRcjhzMx.Where(o => o.Rcjlb == "4"))
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("Xh", (index++).ToString());
                dicData.Add("Mc", rcjhz.Mc + rcjhz.DicData["Gg"]);
                dicData.Add("Dw", rcjhz.Dw);
                dicData.Add("Sl", WriteCommon.ConvertToJe(rcjhz.Sl.ToString()));
                dicData.Add("Dj", WriteCommon.ConvertToFl(rcjhz.Dj.ToString()));
                dicData.Add("Hj", WriteCommon.ConvertToJe(rcjhz.Hj.ToString()));
                reportData.ListDicData.Add(dicData);
                ysfy += rcjhz.Hj;
            }
            listReport.Add(reportData);
            return listReport;
            #endregion
        }
        /// <summary>
        /// Returns without writing anything when DicData "Jjms" is "2", the simple mode per the
        /// inline comment. Otherwise it starts a new page and section, adds the title and project
        /// name, and builds tables only when ListRcjhzMx is non-null and non-empty; in any other
        /// case the section holds just the heading. section.NewPage() runs last in either case.
        /// </summary>
        public static void WriteZhdj_HB13(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            #region 工程量清单综合单价分析
            if (gc.DicData["Jjms"] == "2") return;//简易模式不生成工程量清单综合单价分析
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //标题
            Paragraph format1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            format1.Alignment = Element.ALIGN_CENTER;
            section.Add(format1);
            Paragraph format6 = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            format6.Alignment = Element.ALIGN_LEFT;
            section.Add(format6);

            // Twelve equal columns. Each row written by the helpers must add up to 12 spanned
            // columns to stay aligned, as in InsertXM_HB13: 2+2+2+2+1+1+1+1 = 12.
            float[] widths = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable table = null;
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font,
                        report.ReportTableHeader.FontSize,
                        report.ReportTableHeader.FontStyle,
                        report.ReportTableHeader.FontColor);
             Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font,
                        report.ReportTableContent.FontSize,
                        report.ReportTableContent.FontStyle,
                        report.ReportTableContent.FontColor);

            List<QingBiaoData> fbfxQds = gc.ListRcjhzMx;
            // The null test runs before Count, so a null list skips both loops instead of
            // throwing.
            if (gc.ListRcjhzMx != null && fbfxQds.Count != 0)
            {
                foreach (QingBiaoData Fbfx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    // Each item gets a fresh table. The call order below sets the row order: item
                    // header, detail title spanning all 12 columns, quota headings, quota rows
                    // with summary, then material detail.
                    table = pdfCommon.CreatePDFTable(widths);
                    //生成项目信息表
                    InsertXM_HB13(pdfCommon, table, Fbfx, tableHeaderFont);
                    pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, 1, 5, tableFont);
                    InsertDeBt_HB13(pdfCommon, table, tableFont);
                    InsertDeData_HB13(gc, pdfCommon, table, Fbfx, tableFont);
                    InsertClfMx_HB13(gc, pdfCommon, table, Fbfx, tableFont);
                    pdfCommon.AddInSection(table, section);
                }
                // Measure items use the same layout but end with InsertCsClfMx_HB13.
                foreach (QingBiaoData Fbfx in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    table = pdfCommon.CreatePDFTable(widths);
                    // A measure item with unit price 0, or any measure item when ListQtxmEx holds
                    // no CSCLF entry, produces no table at all.
                    if (Fbfx.Dj == 0) continue;
                    if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.CSCLF).FirstOrDefault() == null) continue;//是否有措施材料费
                    if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.CSCLF).Count() == 0) continue;//是否有措施材料费

                    //生成项目信息表
                    InsertXM_HB13(pdfCommon, table, Fbfx, tableHeaderFont);
                    pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, 1, 5, tableFont);
                    InsertDeBt_HB13(pdfCommon, table, tableFont);
                    InsertDeData_HB13(gc, pdfCommon, table, Fbfx, tableFont);
                    InsertCsClfMx_HB13(gc, pdfCommon, table, Fbfx, tableFont);
                    pdfCommon.AddInSection(table, section);
                }
            }
            section.NewPage();
            #endregion
        }
        /// <summary>
        /// 插入项目名称表格
        /// </summary>
        private static void InsertXM_HB13(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Writes label/value pairs for code, name, unit and quantity, read from the item's
            // DicData keys Bh, Mc, Dw and Sl; a missing key throws.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);//项目编码
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);//项目名称
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableFont);//计量单位
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);//工程量
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 1, 1, 5, tableFont);
        }
        private static void InsertDeBt_HB13(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            // The first four labels span two rows each. "单价" and "合价" span four columns, and the
            // eight single cells below them repeat labor, material, machinery and
            // management-plus-profit under each group, so both header rows total 12 columns.
            pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价", 1, 4, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价", 1, 4, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "管理费和利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "管理费和利润", 1, 1, 1, 5, tableFont);
        }
        /// <summary>
        /// Writes one row per De child of the item, then a summary block. gycjje and rgfhj
        /// accumulate labor days and labor cost across all quotas to give an average labor rate,
        /// and zyclfhj sums the displayed material totals.
        /// </summary>
        private static void InsertDeData_HB13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            decimal rgfdj = 0;//人工费单价
            decimal jxfdj = 0;//机械费单价
            decimal glfdj = 0;//管理费单价
            decimal lrdj = 0;//利润单价
            decimal rgfhj = 0;//人工费合价
            decimal rgdj = 0;//定额工日数
            decimal rgf2hj = 0;//人工费合价2
            decimal clhj2 = 0;//材料费合价2
            decimal zyclfhj = 0;//材料费小计
            decimal gycjje = 0;//工日合计
            decimal glfhj = 0;//管理费和利润
            decimal jxfhj = 0;
            decimal zgj = 0;//暂估价合计

            foreach (QingBiaoData dwgcdm in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, dwgcdm.DicData["Bh"], 1, 1, 1, 5, tableFont);//定额编号
                //定额名称
                pdfCommon.AddToCell(table, dwgcdm.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
                //对应定额的单位
                pdfCommon.AddToCell(table, dwgcdm.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
                //对应定额的工程量
                decimal index1 = (decimal)dwgcdm.Sl;//分摊量
                decimal index2 = (decimal)fbfxQd.Sl;//工程量
                // Item-level unit prices come from the item's DicData. An empty string counts as
                // 0, and any other non-numeric text makes Convert.ToDecimal throw. These values
                // are used only in the summary row; with no De children they stay 0.
                rgfdj = Convert.ToDecimal(fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]);//人工费单价
                jxfdj = Convert.ToDecimal(fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]);//机械费单价
                glfdj = Convert.ToDecimal(fbfxQd.DicData["Glf"] == "" ? "0" : fbfxQd.DicData["Glf"]);//管理费单价
                lrdj = Convert.ToDecimal(fbfxQd.DicData["Lr"] == "" ? "0" : fbfxQd.DicData["Lr"]);//利润单价           
                //分摊量
                if (index2 != 0)
                    index1 /= index2;//是否定额数量
                else
                    index1 = 0;
                // index1 is the quota quantity per unit of the item, e.g. quota Sl 25 over item Sl
                // 10 gives 2.5, and it is forced to 0 when the item Sl is 0. It is rounded to six
                // places away from zero (1/3 becomes 0.333333), and this rounded ratio multiplies
                // every total column below.
                index1 = Math.Round(index1, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(index1.ToString()), 1, 1, 2, 5, tableFont);//是否定额数量

                List<QingBiaoData> rcjhzs = gc.ListRcjhzMx;
                decimal cldj = 0;//定额材料费单价
                decimal clf2dj = 0;//其他材料合价
                
                // The labor-day, labor-cost and six-code material accumulators restart for each
                // quota. cldj and clf2dj are declared inside the loop, so they restart anyway.
                rgdj = 0;
                rgf2hj = 0;
                clhj2 = 0;
                

                // With a null or empty summary list the resource scan is skipped: cldj stays 0 and
                // this quota adds nothing to the labor-day and labor-cost totals.
                if (rcjhzs != null && rcjhzs.Count != 0)
                {
                    //定额里面有多个人工机材
                    foreach (QingBiaoData dercj in dwgcdm.ListRcj)
                    {
                        //在总人材机和其他项目里面找到对应定额项的人材机并算出单位合价
                        QingBiaoData temp = rcjhzs.Where(p => p.RcjId == dercj.RcjId && (p.Rcjlb == "2" || p.Rcjlb == "6")).FirstOrDefault();
                        if (temp != null)
                        {
                            if(temp.Bh== "CLJXNJX005"|| temp.Bh == "CLJXNJX006"|| temp.Bh == "CLJXNJX007"|| temp.Bh== "CLJXNJX008"|| temp.Bh == "CLJXNJX009"|| temp.Bh == "CLJXNJX0010")
                            {
                                var jj = temp.Dj;
                                var ss = dercj.Sl;
                                clhj2 += Math.Round(jj * ss, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                var jj2 = temp.Dj;
                                var ss2 = dercj.Sl;
                                clf2dj += Math.Round(jj2 * ss2, 6, MidpointRounding.AwayFromZero);
                            }                            
                        }
                        // A separate lookup in category "1" ignores units "%" and "元". It adds the
                        // resource quantity to rgdj and the unrounded Dj × Sl to rgf2hj, so one
                        // RcjId can feed both the material and the labor sums when the summary has
                        // entries in both categories.
                        temp = rcjhzs.Where(p => p.RcjId == dercj.RcjId && p.Rcjlb == "1" && p.Dw != "%" && p.Dw != "元").FirstOrDefault();
                        if (temp != null)
                        {
                            var jj3 = temp.Dj;
                            var ss3 = dercj.Sl;
                            rgdj += ss3;
                            rgf2hj += jj3  * ss3;
                        }

                    }
                    //定额材料费单价
                    cldj = Math.Round(clhj2, 2, MidpointRounding.AwayFromZero) + Math.Round(clf2dj, 6, MidpointRounding.AwayFromZero);

                    // Labor days and labor cost per quota unit are scaled by the quota's own
                    // quantity before being added to the totals whose ratio gives the labor rate.
                    gycjje +=  rgdj  * dwgcdm.Sl;
                    rgfhj +=  rgf2hj * dwgcdm.Sl;
                    
                }

                // rgf2hj is overwritten with the quota's stored "Rgf", so the resource-based labor
                // cost reaches only rgfhj; the displayed labor, machinery and combined "Glf"+"Lr"
                // values all come from the quota's DicData.
                rgf2hj = Convert.ToDecimal(dwgcdm.DicData["Rgf"] == "" ? "0" : dwgcdm.DicData["Rgf"]);//重新获得定额的人工费
                jxfhj = Convert.ToDecimal(dwgcdm.DicData["Jxf"] == "" ? "0" : dwgcdm.DicData["Jxf"]);
                //定额里面总的管理费和利润
                decimal temp1 = Convert.ToDecimal(dwgcdm.DicData["Glf"] == "" ? "0" : dwgcdm.DicData["Glf"]);
                decimal temp2 = Convert.ToDecimal(dwgcdm.DicData["Lr"] == "" ? "0" : dwgcdm.DicData["Lr"]);
                glfhj = temp1 + temp2;
                //每个定额里面的人工费，材料费、机械费、管理费、利润的单价，
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgf2hj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(cldj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxfhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);       
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(glfhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                //每个定额里面的人工费，材料费、机械费、管理费、利润的合价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgf2hj * index1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(cldj * index1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxfhj * index1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);                
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(glfhj * index1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);

                //材料费小计
                zyclfhj += Math.Round(cldj * index1, 2, MidpointRounding.AwayFromZero);
                //暂估价合计
                zgj += Convert.ToDecimal(dwgcdm.DicData["Zgj"] == "" ? "0" : dwgcdm.DicData["Zgj"]);
            }


            // The first summary row pairs the label cells with the item's labor, material
            // subtotal, machinery and management-plus-profit values, each rounded to two places by
            // WriteCommon.MathRound.
            pdfCommon.AddToCell(table, "人工单价", 1, 4, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 4, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfdj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zyclfhj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfdj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfdj + lrdj, 2).ToString()), 1, 1, 2, 5, tableFont);

            Decimal gzr = 0;

            // The average labor rate is total labor cost over total labor days, e.g. 600 over 5
            // days shows "120.00元/工日". With zero days it shows 0 instead of dividing.
            if (gycjje == 0)
                gzr = 0;
            else
                gzr = rgfhj / gycjje;

            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gzr, 2).ToString()) + "元/工日", 1, 4, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 4, 1, 5, tableFont);//未计价材料费
            decimal wjlff = 0;
            decimal Wjlfdj = 0;//清单工程量
            // Unpriced material per item unit is "Wjjclf" divided by the item quantity, e.g. 250
            // over 10 shows 25.00; an item quantity of 0 shows 0.
            wjlff = Convert.ToDecimal(fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]);
            Wjlfdj = fbfxQd.Sl;
            if (Wjlfdj != 0)
                wjlff /= Wjlfdj;
            else
                wjlff = 0;
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(wjlff, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);
            //清单项目综合单价
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 8, 1, 5, tableFont);
            // The comprehensive unit price is the item's stored "Dj" string, formatted as it is
            // and not recomputed from the rows above.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 4, 1, 5, tableFont);
        }
        private static void InsertClfMx_HB13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            List<QingBiaoData> cllist = fbfxQd.ListRcj.ToList();
            // The vertical label spans one header row, one row per material and the two closing
            // rows, e.g. 4 materials give 7 rows.
            int num = cllist.Count + 3;
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", num, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, 1, 5, tableFont);//材料名称
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);//单位
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);//数量
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);//单价
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);//合价
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);//暂估单价
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);//暂估合价
            decimal clhj = 0;
            decimal clzghj = 0;
            // Each material fills 5+1+1+1+1+1+1 columns, and the label column beside it makes 12.
            // The ClHj and ClzgHj totals are summed as decimals with empty treated as 0, while the
            // cells show the raw strings through ConvertToJe.
            foreach (QingBiaoData dercl in cllist)
            {
                pdfCommon.AddToCell(table, dercl.Mc, 1, 5, 0, 5, tableFont, "");//材料名称
                pdfCommon.AddToCell(table, dercl.Dw, 1, 1, 1, 5, tableFont, "");//单位
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercl.Sl.ToString()), 1, 1, 2, 5, tableFont);//数量
                clhj += Convert.ToDecimal(dercl.DicData["ClHj"] == "" ? "0" : dercl.DicData["ClHj"]);
                clzghj += Convert.ToDecimal(dercl.DicData["ClzgHj"] == "" ? "0" : dercl.DicData["ClzgHj"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercl.DicData["ClDj"]), 1, 1, 2, 5, tableFont);//单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercl.DicData["ClHj"]), 1, 1, 2, 5, tableFont);//合价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercl.DicData["ClzgDj"]), 1, 1, 2, 5, tableFont);//暂估单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercl.DicData["ClzgHj"]), 1, 1, 2, 5, tableFont);//暂估合价
            }
            decimal gclsl = fbfxQd.Sl;
            decimal clf = Convert.ToDecimal(fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]);
            decimal clqtf = 0;
            // With a quantity of 0, clqtf is 0 and clzghj keeps the unscaled sum. Otherwise clqtf
            // is the estimated total per item unit rounded to two places and clzghj the same value
            // unrounded, e.g. 10 over 3 gives 3.33 and 3.3333….
            if (gclsl == 0)
                clqtf = 0;
            else
            {
                clqtf = Math.Round(clzghj / gclsl, 2, MidpointRounding.AwayFromZero);
                clzghj /= gclsl;
            }
            pdfCommon.AddToCell(table, "其他材料费", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // Other material is item Clf minus clqtf minus the summed ClHj; e.g. Clf 50, clqtf 5
            // and ClHj sum 40 show 5.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - clqtf - clhj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clqtf - clzghj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The subtotal row shows Clf − clqtf, 45.00 in the same example, and clqtf in the
            // estimated-total column.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - clqtf, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clqtf, 2).ToString()), 1, 1, 2, 5, tableFont);
            //插入表末空格
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }
        #endregion
    }
}
