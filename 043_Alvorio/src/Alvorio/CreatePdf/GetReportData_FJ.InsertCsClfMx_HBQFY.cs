/*
 * Builds the 辅材用量 section of a PDF cost table for one measure item, and separately turns the
 * project's 分部分项 items into a row-map data set. InsertCsClfMx_HBQFY first totals the children's
 * priced quantities. It then walks each child's resources and merges them by resource id into
 * report rows, scaling each quantity to one unit of the parent quantity. Finally it writes a label
 * row, one row per merged resource and two total rows into the given table. BuildDetailDataSet
 * works on its own, producing one TableContext whose row maps are keyed by column names.
 */
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 插入材料用量
        /// </summary>
        private static void InsertCsClfMx_HBQFY(Dwgc gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData CsxmQd, iTextSharp.text.Font tableFont)
        {
            // sl is the parent quantity and the divisor for both the per-unit child quantities and
            // cz; where it is zero, both results become zero instead of throwing.
            var sl = CsxmQd.Sl;//工程量
            var clf = CsxmQd.Clf;
            decimal tzTotalJe = 0;
            // One ReportRow per distinct RecordId, found by linear search, so rows come out in the
            // order each resource is first met. Price accumulates the scaled consumption, while Dj
            // goes into Quantity or Total depending on the 人材机类别.
            List<ReportRow> listClfMx = new List<ReportRow>();
            // Starts at 3 and grows by one per new row, so with n rows it equals the n+3 rows
            // written below: the label row, n detail rows, 合计 and 市场价合计.
            int rowCount = 3;


            foreach (QingBiaoData rcj in CsxmQd.Children)
            {
                // A blank 单价 counts as 0. Any other non-numeric text makes Convert.ToDecimal
                // throw. Each unit price is multiplied by the child's quantity before it is added up.
                tzTotalJe += rcj.Sl * Convert.ToDecimal(rcj.DicData[("单价")] == "" ? "0.00" : rcj.DicData["单价"]);               
            }

            //表体构建
            QingBiaoData rcjhz;

            // Deferred query; it is re-run against gc.ListQtxmEx on every labor lookup below.
            var listSbData_rgf = gc.ListQtxmEx.Where(t=>t.DicData["name"]=="折合工日（工时）");
                foreach (var rcj in CsxmQd.Children)
                {
                        decimal quanlity = rcj.Sl;
                        if (sl != 0)
                        {
                            // Per-unit quantity of the child: child Sl 10 with parent sl 4 gives
                            // 2.5.
                            quanlity = quanlity / sl;
                        }
                        else
                        {
                            quanlity = 0;
                        }

                        foreach(var item in rcj.ListRcj)
                        {
                        // A resource with no entry in gc.ListRcjhzMx adds nothing and is not
                        // counted in rowCount.
                        rcjhz = gc.ListRcjhzMx.Where(t => t.RcjId == item.RcjId).FirstOrDefault();
                        if (rcjhz == null)
                        {
                            continue;
                        }

                        // Labor with a matching 折合工日 entry is reported using the resource whose
                        // Define equals that entry's Define. If no such resource exists, the labor
                        // amount is dropped. Labor without an entry falls through to the plain
                        // branch below.
                        if (rcjhz.Rcjlb == "人工")
                        {
                        //先获取机具资料中的人材机
                        var sbData = listSbData_rgf.Where(t => t.RcjId == item.RcjId).FirstOrDefault();//搜索设备资料
                        if (sbData != null)
                        {
                            var rcjData = gc.ListRcjhzMx.Where(t => t.Define == sbData.Define).FirstOrDefault();
                            if(rcjData!=null)
                            {
                                // sbData was matched on item.RcjId, so repeated occurrences of
                                // this labor resource across children merge into one row.
                                var qlData = listClfMx.Find(t => t.RecordId == sbData.RcjId.ToString());
                                var showQlData = sbData.Sl;
                                if (qlData!=null)
                                {

                                // The amount is resource Sl times per-unit quantity times the 折合工日
                                // Sl. For example, 4 × 2.5 × 0.4 gives 4.
                                qlData.Price += item.Sl * quanlity * showQlData;
                            }
                                else
                                {
                                    rowCount++;//行数加1
                                    qlData = new ReportRow() { RecordId = sbData.RcjId.ToString() };
                                    qlData.Price = item.Sl * quanlity * showQlData;
                                    qlData.Label = rcjData.Mc;
                                    qlData.Title = rcjData.DicData["数量/消耗定额"];
                                    qlData.Unit = rcjData.Dw;

                                    // The compare ignores case. For sbclf resources, Dj goes to
                                    // Total, which feeds the later pair of amount cells; for all
                                    // other resources it goes to Quantity, which feeds the earlier
                                    // pair.
                                    if (rcjData.DicData["人材机类别"].ToString().ToLower() == "sbclf")
                                    {
                                        qlData.Total = rcjData.Dj;
                                    }
                                    else
                                    {
                                        qlData.Quantity = rcjData.Dj;
                                    }



                                    listClfMx.Add(qlData);



                                }
                            }

                           
                        }
                        else
                        {
                        // Labor with no 折合工日 entry is merged like any other resource, keyed by
                        // item.RcjId and without the extra multiplier.
                        var qlData = listClfMx.Find(t => t.RecordId == item.RcjId);
                        if (qlData!=null)
                        {
                            qlData.Price += item.Sl * quanlity;
                        }
                        else
                        {
                            rowCount++;//行数加1
                            qlData = new ReportRow() { RecordId = item.RcjId };
                            qlData.Price = item.Sl * quanlity;
                            qlData.Label = rcjhz.Mc;
                            qlData.Title = rcjhz.DicData["数量/消耗定额"];
                            qlData.Unit = rcjhz.Dw;

                                if (rcjhz.DicData["人材机类别"].ToString().ToLower() == "sbclf")
                                {
                                    qlData.Total = rcjhz.Dj;
                                }
                                else
                                {
                                    qlData.Quantity = rcjhz.Dj;
                                }

                            listClfMx.Add(qlData);

                        }
                        }
                        }
                        else
                        {
                        // Non-labor resources: the amount is resource Sl times per-unit quantity,
                        // e.g. 3 × 2.5 gives 7.5.
                        var qlData = listClfMx.Find(t => t.RecordId == item.RcjId);
                        if (qlData!=null)
                        {
                            qlData.Price += item.Sl * quanlity;
                        }
                        else
                        {
                            rowCount++;//行数加1
                            qlData = new ReportRow() { RecordId = item.RcjId };
                            qlData.Price = item.Sl * quanlity;
                            qlData.Label = rcjhz.Mc;
                            qlData.Title = rcjhz.DicData["数量/消耗定额"];
                            qlData.Unit = rcjhz.Dw;

                                if (rcjhz.DicData["人材机类别"].ToString().ToLower() == "sbclf")
                                {
                                    qlData.Total = rcjhz.Dj;
                                }
                                else
                                {
                                    qlData.Quantity = rcjhz.Dj;
                                }

                            listClfMx.Add(qlData);

                        }
                        }
                    }
                }
            

            //添加表格行
            pdfCommon.AddTableCell(table, "辅材用量", rowCount, 1, 1, 5, tableFont, null);//辅材用量
            // Header cells for the detail columns; they follow the 辅材用量 cell that receives
            // rowCount.
            pdfCommon.AddTableCell(table, "数量", 1, 7, 1, 5, tableFont, null);//数量
            pdfCommon.AddTableCell(table, "单位", 1, 1, 1, 5, tableFont, null);//单位
            pdfCommon.AddTableCell(table, "单价", 1, 1, 1, 5, tableFont, null);//单价
            pdfCommon.AddTableCell(table, "合价", 1, 1, 1, 5, tableFont, null);//合价
            pdfCommon.AddTableCell(table, "市场价", 1, 1, 1, 5, tableFont, null);//市场价
            pdfCommon.AddTableCell(table, "市场合价", 1, 1, 1, 5, tableFont, null);//市场合价
            pdfCommon.AddTableCell(table, "小型机具费", 1, 1, 1, 5, tableFont, null);//小型机具费


            decimal ztzjehj = 0;
            decimal dsjhj = 0;
            foreach (ReportRow clfMxModel in listClfMx)
            {
                // The quantity is rounded to 3 places before pricing, e.g. 1.2345 becomes 1.235,
                // so a Quantity of 10 yields 12.35.
                decimal Sl_Gf = Math.Round(clfMxModel.Price, 3, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, clfMxModel.Label + "    " + clfMxModel.Title, 1, 7, 0, 5, tableFont, null);
                pdfCommon.AddTableCell(table, clfMxModel.Unit, 1, 1, 1, 5, tableFont, null);
                // The quantity is shown to 3 places, and prices and amounts to 2.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfMxModel.Price, 3).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfMxModel.Quantity, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfMxModel.Quantity * Sl_Gf, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfMxModel.Total, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfMxModel.Total * Sl_Gf, 2).ToString()), 1, 1, 2, 5, tableFont, null);
                // The totals add unrounded products of the rounded quantity, so they can differ
                // slightly from the sum of the displayed 2-place amounts.
                ztzjehj = ztzjehj + clfMxModel.Quantity * Sl_Gf;
                dsjhj = dsjhj + clfMxModel.Total * Sl_Gf;

            }
            decimal cz = 0;
            // cz is the children's priced total per unit of parent quantity: 120 over sl 4 gives
            // 30.00.
            if (sl == 0)
                cz = 0;
            else
                cz = Math.Round(tzTotalJe / sl, 2, MidpointRounding.AwayFromZero);

            pdfCommon.AddTableCell(table, "合 计", 1, 9, 1, 5, tableFont, null);//合计
            pdfCommon.AddTableCell(table, "/", 1, 1, 1, 5, tableFont, null);
            // With clf 50, cz 30 and summed amounts of 12, this cell shows 8.00.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - cz - ztzjehj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "/", 1, 1, 1, 5, tableFont, null);
            // In the 合 计 row, the market total column holds cz minus the summed market amounts.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((cz - dsjhj), 2).ToString()), 1, 1, 2, 5, tableFont, null);

            // The second total row shows clf minus cz, and cz itself, without the detail sums.
            pdfCommon.AddTableCell(table, "市场价合计", 1, 9, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "/", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - cz, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "/", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cz, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            // A centered 合计 cell closes the section, using the 1 and 15 arguments.
            pdfCommon.AddCenteredCell(table, "合计", tableFont, 1, 15);
        }

        /// <summary>
        /// Returns a single TableContext. Its header map holds the project name under 第2列 and an
        /// empty 第9列, and it has one row map per gc.ListFbfx item, in list order.
        /// </summary>
        public List<TableContext> BuildDetailDataSet(Dwgc gc, string args1, string args2)
        {
            List<TableContext> data = new List<TableContext>();
            TableContext zjData = new TableContext();
            // The row-map list and the header map are set here, before the GetRowMaps and
            // GetRowMap calls below add to them.
            zjData.SetRowMaps(new List<Dictionary<string, string>>());
            zjData.SetRowMap(new Dictionary<string, string>());
            zjData.GetRowMap().Add("第2列", "工程名称:" + gc.Mc);
            Dictionary<string, string> bogyZjMapping = new Dictionary<string, string>();
            zjData.SetNameList(new List<string>());
            //分部分项
            foreach (var item in gc.ListFbfx)
            {
                // Fb items are section headings: only the name in 第2列 is filled, and every other
                // key is present but empty.
                if (item.DataType == EnumDataType.Fb)
                {
                    // A fresh dictionary is made for each row, so rows added to the list never
                    // share a map.
                    bogyZjMapping = new Dictionary<string, string>();
                    bogyZjMapping.Add("第1列", "");
                    bogyZjMapping.Add("第2列", item.Mc);
                    bogyZjMapping.Add("第3列", "");
                    bogyZjMapping.Add("第4列", "");
                    bogyZjMapping.Add("第5列", "");
                    bogyZjMapping.Add("第6列", "");
                    bogyZjMapping.Add("第7列", "");
                    bogyZjMapping.Add("第8列", "");
                    bogyZjMapping.Add("第9列", "");
                    bogyZjMapping.Add("计算公式", "");
                    bogyZjMapping.Add("备注", "");

                    zjData.GetRowMaps().Add(bogyZjMapping);
                }
                else
                {
                    bogyZjMapping = new Dictionary<string, string>();
                    bogyZjMapping.Add("第1列", item.Xh);
                    bogyZjMapping.Add("第2列", item.Mc);
                    bogyZjMapping.Add("第3列", item.Xmtz);
                    bogyZjMapping.Add("第4列", item.Dw);
                    // The quantity is formatted with the same ConvertToJe helper used for the
                    // amounts in the PDF table.
                    bogyZjMapping.Add("第5列", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    bogyZjMapping.Add("第6列", "");
                    bogyZjMapping.Add("第7列", "");
                    bogyZjMapping.Add("第8列", "");
                    bogyZjMapping.Add("第9列", "");
                    // For non-Fb items, 计算公式 and 备注 are read straight from DicData.
                    bogyZjMapping.Add("计算公式", item.DicData["计算公式"]);
                    bogyZjMapping.Add("备注", item.DicData["备注"]);
                    zjData.GetRowMaps().Add(bogyZjMapping);
                }
            }
            // Added after the loop, so the header map ends with 第2列 followed by 第9列.
            zjData.GetRowMap().Add("第9列", "");

            // 将 Dwgc 添加到 data 中
            data.Add(zjData);

            // The list always holds exactly one element, even when gc.ListFbfx is empty.
            return data;
        }


    }
}
