/*
 * Builds the 单价措施费用申报表 section of a PDF report from the cached template XML. WriteReport adds a
 * title and a ten-column table, turns the template's PayLoad XML into a DataSet used as a lookup
 * table, and passes the B_A_Qd node to WriteQdRecusive. That method walks 子节点区域 nodes depth first.
 * For each 单元工程费列表 project it writes an info block, the column headings, one row per distinct
 * payload entry and a total row. The running total is kept in the static HjAll, which is reset for
 * each project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports
{
    /// <summary>
    /// 单价措施费用申报表
    /// </summary>
    public class MaterialReportWriter
    {
        /// <summary>
        /// Running total of the rounded row amounts of the project being written. It is reset when
        /// each project starts, so after WriteReport it holds the last project's total. Being
        /// static, it is one value shared by every caller.
        /// </summary>
        public static decimal HjAll = 0;

        /// <summary>
        /// 单价措施费用申报表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //标题部分;
            Section sec_qdhjqdgzj =
               pdfGenerate.CreateSection("", 1, globalCache.chap);


            pdfGenerate.SetFont("宋体", 18, PDFGenerate.SetStyle(true));
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, "单价措施费用申报表"), sec_qdhjqdgzj);

            //清单部分
            float[] widths ={
                                1, 2, 3, 4, 2, 2, 2,2,2,2
                            };
            // Ten relative column widths. The spans of every row written later add up to ten, so
            // rows line up with this layout.
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(10, widths);

            pdfGenerate.SetFont("宋体", 9);
            // Without a 专业措施项目报价单 node no rows are written, but the table is still added to the
            // section below.
            XmlNodeList xnl_type = globalCache.doc_temp.SelectNodes(".//专业措施项目报价单[1]");
            if (xnl_type != null && xnl_type.Count > 0)
            {
                // Only the first table of the converted PayLoad is used. It is the GUID lookup
                // source for every material row in every project.
                DataSet ds_payload = PDFCommon.ConvertXMLToDataSet(
                    globalCache.doc_temp.SelectSingleNode("//PayLoad").OuterXml);
                if (ds_payload.Tables.Count > 0)
                {
                    DataView dv = ds_payload.Tables[0].DefaultView;

                    XmlNode xn = globalCache.ReadNode_Temp("B_A_Qd");
                    ArrayList array_wj = new ArrayList();
                    // B_A_Qd is the root of the recursive walk.
                    WriteQdRecusive(pdfGenerate, globalCache, array_wj, xn, dv);
                }
            }
            // The table is added only after all rows are written. A new page then follows the
            // section.
            pdfGenerate.AddInSection(pdfTable, sec_qdhjqdgzj);
            pdfGenerate.NewSectionPage(sec_qdhjqdgzj);
        }
        /// <summary>
        /// 写表头部分
        /// </summary>
        /// <param name="pdfGenerate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        static void WriteHeaderPart(PDFGenerate pdfGenerate)
        {
            // Seven headings, the two-column 金额 group and the last 金额 fill the ten columns of the
            // first header row. The final two cells fill the second header row under the group.
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("绿色施工安全防护、临时设施措施项目名称", 2, 1);
            pdfGenerate.AddToCell2("项目特征描述", 2, 1);
            pdfGenerate.AddToCell2("计量单位", 2, 1);
            pdfGenerate.AddToCell2("工程量", 2, 1);
            pdfGenerate.AddToCell2("费率(%)", 2, 1);
            pdfGenerate.AddToCell2("其中：安全文明施工费", 2, 1);
            pdfGenerate.AddToCell2("金额", 1, 2);
            pdfGenerate.AddToCell2("金额", 2, 1);
            pdfGenerate.AddToCell2("费率(%)");
            pdfGenerate.AddToCell2("金额");
        }

        /// <summary>
        /// One consolidated report row per distinct 序号 within a project. Quantity accumulates over
        /// repeats, while names, codes and prices come from the first matching payload row.
        /// </summary>
        public class Entity_Zycl
        {
            public string ItemId{get;set;}
            public string Code{ get; set; }
            public decimal Quantity{ get; set; }
            public decimal Amount{ get; set; }
            public string Name{ get; set; }
            public decimal UnitPrice{ get; set; }
            public decimal IncludingTaxPrice{ get; set; }
            public decimal ExcludingTaxPrice{ get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }

        /// <summary>
        /// /写清单部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void WriteQdRecusive(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList array_wj, XmlNode x_wplotoText, DataView dv_zc)
        {
            // Child regions are written before this node's own projects, so nested tables appear
            // first.
            foreach (XmlNode xn_children in x_wplotoText.SelectNodes("子节点区域"))
            {
                WriteQdRecusive(pdfGenerate, globalCache, array_wj, xn_children, dv_zc);
            }
            foreach (XmlNode xn_Project in x_wplotoText.SelectNodes("单元工程费列表"))
            {
                HjAll = 0;
                XmlElement xe_Project = (XmlElement)xn_Project;
                // An empty attribute counts as zero. The 总金额 shown in the header comes from this
                // attribute, not from the summed rows below.
                double DbAmount = Convert.ToDouble((xe_Project.GetAttribute("项目总分项合价") == "" ? "0" : xe_Project.GetAttribute("项目总分项合价")));

                pdfGenerate.SetFont("宋体", 9);
                // Each info line pairs a 6-column cell with a 4-column cell to fill the ten
                // columns.
                pdfGenerate.AddToCell2_NoBoard_Left("单项工程名称：" + globalCache.strDwgcMC, 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("单位工程名称：", 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left("专业工程名称：" + xe_Project.GetAttribute("单项工程名称"), 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("专业工程类别：" + xe_Project.GetAttribute("分部类型2"), 1, 4);
                pdfGenerate.AddToCell2_NoBoard_Left("计量单位：" + xe_Project.GetAttribute("单位"), 1, 6);
                pdfGenerate.AddToCell2_NoBoard_Left("总金额(元)：" + PDFGenerate.ConvertJE(DbAmount.ToString()), 1, 4);
                WriteHeaderPart(pdfGenerate);

                // The list is new for each project, so duplicate 序号 entries are merged only within
                // one project.
                List<Entity_Zycl> lstzycl = new List<Entity_Zycl>();
                int idx = 1;
                decimal xmhsdj= 0;

                XmlNodeList qds_Items = xn_Project.SelectNodes("分部分项列表");
                foreach (XmlNode xn_Item in qds_Items)  //子项目
                {
                    XmlElement xe_Item = (XmlElement)xn_Item;
                    // The item's 项目总分项合价 scales the 数量 of each of its sub-entries. An empty value
                    // counts as zero, which makes those quantities zero.
                    xmhsdj = Convert.ToDecimal((xe_Item.GetAttribute("项目总分项合价") == "" ? "0" : xe_Item.GetAttribute("项目总分项合价")));


                    XmlNodeList xmnl = xe_Item.SelectNodes("分部分项子列表");
                    if (xmnl != null && xmnl.Count > 0)
                    {
                        foreach (XmlNode xnItem in xmnl)
                        {
                            XmlElement xe_Rcj = (XmlElement)xnItem;
                            // Single quotes are doubled so the value is a valid DataTable filter
                            // literal. Sub-entries with no matching GUID row are skipped entirely.
                            DataRow[] drs = dv_zc.Table.Select("GUID='" + xe_Rcj.GetAttribute("序号").Replace("'", "''") + "'");
                            if (drs.Length > 0)
                            {
                                Entity_Zycl item2 = lstzycl.Find(x => x.ItemId == xe_Rcj.GetAttribute("序号"));
                                if (item2!=null)
                                {
                                    // Repeats add to the existing quantity. For example, 数量 2
                                    // under an item with 合价 1.5 gives 3; the same 序号 with 数量 0.5
                                    // under an item with 合价 4 adds 2, giving 5.
                                    item2.Quantity += Convert.ToDecimal(xe_Rcj.GetAttribute("数量") == "" ? "0" : xe_Rcj.GetAttribute("数量")) * xmhsdj;
                                }
                                else
                                {
                                    item2 = new Entity_Zycl();
                                    item2.ItemId = xe_Rcj.GetAttribute("序号");
                                    item2.Quantity = Convert.ToDecimal(xe_Rcj.GetAttribute("数量") == "" ? "0" : xe_Rcj.GetAttribute("数量")) * xmhsdj;
                                    item2.Name = drs[0]["名称"].ToString();
                                    item2.Unit = drs[0]["单位"].ToString();
                                    // Like 数量, an empty 价 or price column is read as zero.
                                    item2.UnitPrice = Convert.ToDecimal(drs[0]["价"].ToString() == "" ? "0" : drs[0]["价"].ToString());
                                    item2.ExcludingTaxPrice = Convert.ToDecimal(drs[0]["市场人工单价"].ToString() == "" ? "0" : drs[0]["市场人工单价"].ToString());
                                    item2.IncludingTaxPrice = Convert.ToDecimal(drs[0]["国标预算人工单价"].ToString() == "" ? "0" : drs[0]["国标预算人工单价"].ToString());
                                    item2.Code = drs[0]["编码"].ToString();
                                    item2.Category = drs[0]["绿色类别"].ToString();
                                    lstzycl.Add(item2);
                                }
                                
                            }
                        }
                    }
                }
                
                // Each consolidated entry becomes one ten-cell row, numbered from 1 in list order,
                // which is first-seen order.
                foreach (Entity_Zycl item1 in lstzycl)
                {
                    pdfGenerate.AddToCell2((idx++).ToString());
                    pdfGenerate.AddToCell2(item1.Code);
                    pdfGenerate.AddToCell2_Left(item1.Name,1,1);
                    pdfGenerate.AddToCell2(item1.Unit);
                    // Only the displayed quantity is rounded to three places, away from zero. For
                    // example, 12.3456 shows as 12.346, but the amount below still uses 12.3456.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(item1.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item1.UnitPrice.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item1.IncludingTaxPrice.ToString()), 1, 1);
                    decimal dje = 0;
                    // The category picks the rate applied to ExcludingTaxPrice: 0.5% for non-green
                    // items and 1.5% for green items. Any other category uses the price itself.
                    // For example, 200 for a green item gives 3.00.
                    if(item1.Category == "非绿色施工安全防护措施项目")
                    {
                        dje = item1.ExcludingTaxPrice * Convert.ToDecimal("0.005");

                    } else if(item1.Category == "绿色施工安全防护措施项目")
                    {
                        dje = item1.ExcludingTaxPrice * Convert.ToDecimal("0.015");
                    } else
                    {
                        dje = item1.ExcludingTaxPrice;
                    }

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The amount is the unrounded dje times the unrounded quantity, rounded to two
                    // places. With dje 3 and quantity 12.3456 that is 37.0368, shown as 37.04.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dje*item1.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // The rounded amounts are summed, so the total equals the sum of the amounts
                    // shown in the rows.
                    HjAll += Math.Round(dje * item1.Quantity, 2, MidpointRounding.AwayFromZero);
                }

                // The total row's spans are 1, 2, five empty cells, the total and an empty cell,
                // which fills all ten columns.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("投标人:（单位盖章）", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");

            }
        }
    }
}
