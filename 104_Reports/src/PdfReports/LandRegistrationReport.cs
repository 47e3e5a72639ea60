/*
 * Builds one PDF section holding a centered title and a single ten-column table. It reads lookup
 * rows from the XML under db_bdc_djzx_jyjm into a DataSet, then walks each db_bdc_dj_fdc_sb node.
 * For each node it writes heading cells from that node's attributes and the column header. It then
 * merges the node's grandchild entries by MRID, keeping only those that match a lookup row, and
 * writes one priced row per merged entry plus a subtotal row. The static HjAll total is reset at
 * the start of each node. The table is added to the section only after every node has been
 * written.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Data;
using System.Linq;
using System.Xml;
using PdfWriterDialog;
namespace PdfReports
{
    /// <summary>
    /// 主要设备金额表
    /// </summary>
    public class LandRegistrationReport
    {
        /// <summary>
        /// 设备合计
        /// </summary>
        public static decimal HjAll = 0;

        /// <summary>
        /// 写入主要设备金额表
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created at level 1 under globalCache.chap, so the report is numbered
            // within the current chapter.
            Section blSection
                = pdfGenerate.CreateSection("主要设备金额表", 1, globalCache.chap);
            pdfGenerate.SetFont(PdfFonts.Song, 18f, Font.BOLD);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "主要设备金额表"), blSection);
            System.Data.DataSet ds_fw = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("/business/db_bdc_djzx_jyjm/rows").OuterXml);
            XmlNodeList xnl_fw = globalCache.doc_temp.SelectNodes("/business/db_bdc_dj_fdc_sb");
            // With no lookup rows or no nodes, an empty phrase is added, but the empty table is
            // still added below.
            if (ds_fw.Tables.Count == 0 || xnl_fw.Count == 0)
            {
                iTextSharp.text.Phrase pharse_nxb4 = pdfGenerate.CreatePhrase("");
                iTextSharp.text.Chunk chunk_nxb4 = pdfGenerate.CreateChunk("");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(pharse_nxb4, chunk_nxb4), blSection);
            }
            // Relative column widths, one for each of the table's 10 columns.
            float[] width_sbmx = new float[] { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, width_sbmx);
            pdfGenerate.SetFont(PdfFonts.Song, 9);

            if (ds_fw.Tables.Count != 0)
            {
                // DataView.Table is this same first table, so Select at the lookup step searches
                // every row regardless of any view filter.
                DataView dataView = ds_fw.Tables[0].DefaultView;
                foreach (XmlNode node in xnl_fw)
                {
                    // The subtotal restarts for each node, so after the call HjAll holds only the
                    // last node's subtotal.
                    HjAll = 0;
                    XmlElement xe = (XmlElement)node;
                    //填充抬头信息
                    pdfGenerate.SetFont(PdfFonts.Song, 9);
                    // In each heading pair the spans 6 and 4 add up to fill the table's 10
                    // columns.
                    pdfGenerate.AddToCell2_NoBoard_Left("申请人：" + globalCache.strDwgcMC, 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("土地坐落：", 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("使用年限：" + xe.GetAttribute("TDSYQR"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("土地用途：" + xe.GetAttribute("SBDW"), 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("土地面积：" + xe.GetAttribute("PZW"), 1, 6);
                    // An empty SL attribute counts as 0, so the total price prints as zero instead
                    // of failing to parse.
                    double num = Convert.ToDouble(xe.GetAttribute("SL") == "" ? "0" : xe.GetAttribute("SL"));
                    pdfGenerate.AddToCell2_NoBoard_Left("土地总价：" + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(num.ToString()), 1, 4);
                    // The header cells are written after the heading cells so they appear beneath
                    // them for each node.
                    AddItemHeader(pdfGenerate);
                    List<Entity_Zycl> Tempentity_Zycl = new List<Entity_Zycl>();
                    //通过 node 获取关联数据
                    int i = 1;
                    decimal dec;
                    decimal decZT;
                    dec = 0;
                    decZT = 0;
                    XmlNodeList xnl_zyclgl = xe.SelectNodes("db_bdc_dj_fdc_gd");
                    foreach (XmlNode n in xnl_zyclgl)
                    {
                        XmlElement xe_Zyclgl = (XmlElement)n;    //主要材料关联
                        // dec is the parent entry's SL, used as a multiplier for each of its child
                        // quantities; an empty value gives 0.
                        dec = Convert.ToDecimal(xe_Zyclgl.GetAttribute("SL") == "" ? "0" : xe_Zyclgl.GetAttribute("SL"));
                        XmlNodeList xnl_zycl_zyxh = xe_Zyclgl.SelectNodes("db_bdc_dj_fdc_gd_mr");
                        if (xnl_zycl_zyxh != null && xnl_zycl_zyxh.Count != 0)//如果此存在消耗材料，则执行下面
                        {
                            //然后遍历消耗材料，进行数量增加即可
                            foreach (XmlNode zyxh_zyxhnode in xnl_zycl_zyxh)
                            {
                                XmlElement zyxh_xhclxe = (XmlElement)zyxh_zyxhnode;
                                // Single quotes are doubled so an MRID containing a quote still
                                // forms a valid DataTable filter literal.
                                DataRow[] drs_fw = dataView.Table.Select("PZWID='" + zyxh_xhclxe.GetAttribute("MRID").Replace("'", "''") + "'");
                                // Children whose MRID has no lookup row are skipped and never
                                // reach the table.
                                if (drs_fw.Length != 0)//如果有相同的材料 则进行相加
                                {
                                    // Entries are merged on MRID across all parents of the node.
                                    // For example, parent SL 3 with JE 1.5, plus parent SL 2 with
                                    // JE 3 for the same MRID, gives Area 4.5 + 6 = 10.5.
                                    Entity_Zycl tempcl = Tempentity_Zycl.Find(x => x.ResourceId == zyxh_xhclxe.GetAttribute("MRID"));

                                    if (tempcl != null)
                                    {
                                        tempcl.Area += Convert.ToDecimal(zyxh_xhclxe.GetAttribute("JE") == "" ? "0" : zyxh_xhclxe.GetAttribute("JE")) * dec;
                                    }
                                    else
                                    {
                                        tempcl = new Entity_Zycl();
                                        tempcl.ResourceId = zyxh_xhclxe.GetAttribute("MRID");//获取id
                                        tempcl.Area = Convert.ToDecimal(zyxh_xhclxe.GetAttribute("JE") == "" ? "0" : zyxh_xhclxe.GetAttribute("JE")) * dec;
                                        // Name, unit, prices, category and code come only from the
                                        // first matching lookup row, when the entry is first seen.
                                        tempcl.Name = drs_fw[0]["PZW"].ToString();
                                        tempcl.Unit = drs_fw[0]["SBDW"].ToString();
                                        // Convert.ToDecimal throws on an empty or non-numeric
                                        // column value, which aborts the whole report.
                                        tempcl.TotalPrice = Convert.ToDecimal(drs_fw[0]["JQJ"].ToString());
                                        tempcl.UnitPrice = Convert.ToDecimal(drs_fw[0]["csscj"].ToString());
                                        tempcl.MarketPriceWithTax = Convert.ToDecimal(drs_fw[0]["hsscj"].ToString());
                                        tempcl.Category = drs_fw[0]["sblb"].ToString();
                                        tempcl.ItemCode = drs_fw[0]["bm"].ToString();
                                        Tempentity_Zycl.Add(tempcl);
                                    }
                                }
                            }
                        }
                    }



                    // Rows print in first-seen order of MRID, numbered from 1 for each node.
                    foreach (Entity_Zycl item in Tempentity_Zycl)
                    {
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2(item.ItemCode);
                        pdfGenerate.AddToCell2_Left(item.Name);
                        pdfGenerate.AddToCell2(item.Unit);
                        // The merged quantity is shown rounded to 3 decimals.
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(item.Area, 3, MidpointRounding.AwayFromZero).ToString()));//数量
                        // Category "6" takes 6% and "4" takes 16% of UnitPrice as the unit tax;
                        // any other category uses UnitPrice itself. For example, UnitPrice 100 in
                        // category "6" gives 6.00, and with Area 2.5 the row total is 15.00.
                        switch (item.Category)
                        {
                            case "6": decZT = item.UnitPrice * Convert.ToDecimal("0.06"); break;
                            case "4": decZT = item.UnitPrice * Convert.ToDecimal("0.16"); break;
                            default: decZT = item.UnitPrice; break;
                        }
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.TotalPrice.ToString()));//新品单价
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(item.MarketPriceWithTax.ToString()));//不含税市场价
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decZT, 2, MidpointRounding.AwayFromZero).ToString()));//单位税金
                        pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(decZT * item.Area, 2, MidpointRounding.AwayFromZero).ToString()));//税金总价
                        pdfGenerate.AddToCell2_Left("");
                        // The rounded row total is summed, so the subtotal equals the sum of the
                        // printed row values.
                        HjAll += Math.Round(decZT * item.Area, 2, MidpointRounding.AwayFromZero);
                    }
                    //小计项目
                    pdfGenerate.AddToCell2("");
                    // The spans in this row add up to 10 cells, so the subtotal lands in the
                    // tax-total column.
                    pdfGenerate.AddToCell2("小计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2("");

                }


            }
            // One table collects the rows of every node, so each node's heading, header and rows
            // follow each other in a single table.
            pdfGenerate.AddInSection(table, blSection);
            pdfGenerate.NewSectionPage(blSection);
        }

        /// <summary>
        /// Column header shared by every node. Six cells span two rows, and the cell spanning two
        /// columns sits above the unit-tax and tax-total cells. Those two cells form the header's
        /// second row and fill the 10 columns.
        /// </summary>
        private static void AddItemHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PdfFonts.Song, 9);
            pdfGenerate.AddToCell2("序号", 2, 1);
            pdfGenerate.AddToCell2("设备编码", 2, 1);
            pdfGenerate.AddToCell2("设备名称", 2, 1);
            pdfGenerate.AddToCell2("单位", 2, 1);
            pdfGenerate.AddToCell2("数量", 2, 1);
            pdfGenerate.AddToCell2("金额", 2, 1);
            pdfGenerate.AddToCell2("新品单价", 1, 2);
            pdfGenerate.AddToCell2("款项", 2, 1);
            pdfGenerate.AddToCell2("不含税市场价", 2, 1);
            pdfGenerate.AddToCell2("单位税金");
            pdfGenerate.AddToCell2("税金总金额");
        }

        /// <summary>
        /// Merged entry for one MRID. Area is the running sum of JE times the parent's SL, and the
        /// price and category fields are copied from the matching lookup row.
        /// </summary>
        public class Entity_Zycl
        {
            public string ResourceId { get; set; }
            /// <summary>
            /// 编码
            /// </summary>
            public string ItemCode { get; set; }

            public decimal Area { get; set; }
            public decimal Quantity { get; set; }
            public string Name { get; set; }
            public decimal TotalPrice { get; set; }
            public decimal MarketPriceWithTax { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal Subtotal { get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }
    }
}
