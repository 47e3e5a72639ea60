/*
 * Renders a PDF section that lists, for each element of qdmxlst, the resource items its sub-items
 * consume, with repeated codes merged into one row. WriteRcjReport opens a section with a heading
 * chosen by Jsfs, creates the ten-column table_Qd and calls WriteTR_Qd only when rcjlst has
 * entries. It then adds table_Qd to the section and starts a new page. WriteTR_Qd writes, per
 * element, three title rows, the two-row header from AddHeadData, one row per merged Entity_Zycl
 * and a total row, all through the PDFGenerate cell calls. The running total is kept in the static
 * HjAll, which is reset at the start of each element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
    public class QdrcjPdfWriter
    {
        //注意：一个投标工程量清单中会有一张或多张(如果行数多)，即可以分布在多个单元格
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRcjReport(PDFGenerate pdfGenerate, GlobalCache globalCache,string Jsfs, string filemc, ArrayList qdmxlst, Dictionary<string, XmlElement> rcjlst)
        {
            // Jsfs "0" selects the first heading below and is also passed to WriteTR_Qd as bm,
            // where "0" again selects which price is used; any other value takes the else
            // branches.
            Section sectionTemp;

            //所有的Section和TABLE必须提前创建好
            //创建清单单位工程1章节(第一个空格放差索引名)

            sectionTemp = pdfGenerate.CreateSection("                ", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, 1);
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "分部分项工程量清单计价表"), sectionTemp);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "分部分项工程费表"), sectionTemp);
            // Ten relative widths, one per cell of each row; the description column gets the
            // widest share, 4 of 22.
            float[] widths = { 1f, 2f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            //创建清单单位工程1-1表格(10列)
            PdfPTable table_Qd = pdfGenerate.CreatePDFTable(10, widths);

            pdfGenerate.SetFont("SimSun", 9);
            // With an empty rcjlst nothing is written into the table here, and it is still added
            // to the section.
            if(rcjlst.Count>0)
            {
                XmlNode Xml_Dwgc = globalCache.ReadNode_Temp("建设项目/单位工程");

                WriteTR_Qd(pdfGenerate, globalCache, qdmxlst, Xml_Dwgc, rcjlst, Jsfs);
            }
            pdfGenerate.AddInSection(table_Qd, sectionTemp);
            pdfGenerate.NewSectionPage(sectionTemp);
        }

        #region "要创建的表格"
        /// <summary>
        /// With AddToCell2(text, rows, columns), the first header row is eight headings that span
        /// two rows each, plus 金额（元） spanning two columns, which makes ten. 综合单价 and 合计 then fill
        /// those two columns on the second row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddHeadData(PDFGenerate table_DataTemp)
        {
            table_DataTemp.SetFont("SimSun", 9);
            table_DataTemp.AddToCell2("序号", 2, 1);
            table_DataTemp.AddToCell2("项目编码", 2, 1);
            table_DataTemp.AddToCell2("项目名称", 2, 1);
            table_DataTemp.AddToCell2("项目特征描述", 2, 1);
            table_DataTemp.AddToCell2("计量单位", 2, 1);
            table_DataTemp.AddToCell2("工程量", 2, 1);
            table_DataTemp.AddToCell2("金额（元）", 1, 2);
            table_DataTemp.AddToCell2("除税市场价", 2, 1);
            table_DataTemp.AddToCell2("含税市场价", 2, 1);
            table_DataTemp.AddToCell2("综合单价");
            table_DataTemp.AddToCell2("合计");

        }
        /// <summary>
        /// Static, so it is shared across calls; WriteTR_Qd zeroes it per element, so after a call
        /// it holds the last element's total.
        /// </summary>
        public static decimal HjAll= 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteTR_Qd(PDFGenerate table_DataTemp, GlobalCache globalCache,ArrayList qdmxlst, XmlNode Xml_Dwgc, Dictionary<string, XmlElement> rcjlst, string bm)
        {

            foreach (System.Xml.XmlNode dwjNode1 in qdmxlst)
            {
                // Reset here so each total row covers only this element's items.
                HjAll = 0;
                XmlElement dwjEle = (XmlElement)dwjNode1;

                table_DataTemp.SetFont("SimSun", 9);
                //单项工程标题行  
                table_DataTemp.AddToCell2_NoBoard_Left("单项工程名称：" + globalCache.strDwgcMC, 1, 6);
                // Each title row is a pair of cells spanning 6 and 4 columns, which together fill
                // one ten-column row.
                table_DataTemp.AddToCell2_NoBoard_Left("", 1, 4);
                table_DataTemp.AddToCell2_NoBoard_Left("统一编码：" + dwjEle.GetAttribute("BM"), 1, 6);
                table_DataTemp.AddToCell2_NoBoard_Left("工程规模：" + dwjEle.GetAttribute("JZMJ"), 1, 4);
                table_DataTemp.AddToCell2_NoBoard_Left("数量单位：" + dwjEle.GetAttribute("ZJML"), 1, 6);
                table_DataTemp.AddToCell2_NoBoard_Left("总价：" + PDFGenerate.ConvertJE(dwjEle.GetAttribute("ZJ")), 1, 4);
                AddHeadData(table_DataTemp);
                #region 工程量统计

                // Items stay in the order their RCBH is first seen, so the rows follow that order.
                List<Entity_Zycl> ListZycl = new List<Entity_Zycl>();
                int iNum = 1;
                decimal old_RGF = 0; ;
                XmlNodeList dwmtNodeList = dwjEle.SelectNodes("定额/子目");
                foreach (XmlNode itm in dwmtNodeList)
                {
                    XmlElement itmEle = (XmlElement)itm;
                    // GCSL of the current 子目, with an empty value read as 0; every XHL under this
                    // 子目 is multiplied by it.
                    old_RGF = System.Convert.ToDecimal(itmEle.GetAttribute("GCSL") == "" ? "0" : itmEle.GetAttribute("GCSL"));
                    foreach (XmlNode rcjcount in itmEle.SelectNodes("组成人材机"))
                    {
                        Entity_Zycl model = new Entity_Zycl();
                        XmlElement rcjitem = (XmlElement)rcjcount;
                        XmlElement tsr;
                        // Components whose RCBH has no entry in rcjlst are skipped, so they add
                        // nothing to quantities or to the total.
                        rcjlst.TryGetValue(rcjitem.GetAttribute("RCBH"), out tsr);
                        if (tsr != null)
                        {

                            // A linear search by RCBH merges repeated codes across all 子目 of this
                            // element. For example, GCSL 2 with XHL 1.5 gives 3, and a later 子目
                            // with GCSL 4 and XHL 0.5 for the same RCBH adds 2, so the row shows
                            // 5.
                            Entity_Zycl found = ListZycl.Find(x => x.RcjId == rcjitem.GetAttribute("RCBH"));
                            if (found != null)
                            {
                                found.Quantity += System.Convert.ToDecimal(rcjitem.GetAttribute("XHL") == "" ? "0" : rcjitem.GetAttribute("XHL")) * old_RGF;

                            }
                            else
                            {
                                // Name, unit, code, category and the three prices are read from
                                // rcjlst once, on the first occurrence. Convert.ToDecimal throws
                                // FormatException if GBJ, CSSCJ or HSSCJ is empty or not numeric.
                                model = new Entity_Zycl();
                                model.RcjId = rcjitem.GetAttribute("RCBH");

                                model.Quantity = System.Convert.ToDecimal(rcjitem.GetAttribute("XHL") == "" ? "0" : rcjitem.GetAttribute("XHL")) * old_RGF;
                                model.Name = tsr.GetAttribute("MC");
                                model.Unit = tsr.GetAttribute("DW");
                                model.UnitPrice = System.Convert.ToDecimal(tsr.GetAttribute("GBJ"));
                                model.CostPrice = System.Convert.ToDecimal(tsr.GetAttribute("CSSCJ"));
                                model.SalePrice = System.Convert.ToDecimal(tsr.GetAttribute("HSSCJ"));
                                model.Code = tsr.GetAttribute("BM");
                                model.Category = tsr.GetAttribute("LB");
                                ListZycl.Add(model);
                            }

                        }
                    }
                }
                #region"明细数据"
                //循环写单项工程T量材机汇总明细，


                foreach(Entity_Zycl itgcl in ListZycl)
                { 

                        // Each item writes exactly ten cells, one full row; iNum numbers the rows
                        // from 1 within each element.
                        table_DataTemp.AddToCell2((iNum++).ToString());
                        table_DataTemp.AddToCell2( itgcl.Code);
                        table_DataTemp.AddToCell2_Left(itgcl.Name, 1, 1);
                        table_DataTemp.AddToCell2(itgcl.Unit);
                        // The quantity is rounded to three places away from zero only for display,
                        // so 2.0005 shows as 2.001. The amount below uses the unrounded Quantity.
                        table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itgcl.Quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);                        
                        table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(itgcl.UnitPrice.ToString()), 1, 1);
                        table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(itgcl.SalePrice.ToString()), 1, 1);
                        // When bm is "0", the eighth cell shows the price and amounts use
                        // CostPrice; otherwise the eighth cell is blank and SalePrice is used.
                        if (bm == "0")
                        {
                            decimal yhsscj;
                            // All three branches leave yhsscj equal to CostPrice.
                            if (itgcl.Category == "01")
                            {
                                yhsscj = itgcl.CostPrice * System.Convert.ToDecimal("1");
                            }
                            else if (itgcl.Category == "02")
                            {
                                yhsscj = itgcl.CostPrice * System.Convert.ToDecimal("1");
                            }
                            else
                            {
                                yhsscj = itgcl.CostPrice;
                            }
                            table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(yhsscj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(yhsscj *itgcl.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            // Each line amount is rounded to two places before it is added, so the
                            // total matches the sum of the printed amounts; 1.005 becomes 1.01.
                            HjAll += Math.Round(yhsscj * itgcl.Quantity, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            table_DataTemp.AddToCell2_Right("", 1, 1);
                            table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itgcl.SalePrice * itgcl.Quantity, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            HjAll += Math.Round(itgcl.SalePrice * itgcl.Quantity, 2, MidpointRounding.AwayFromZero);
                        }
                        table_DataTemp.AddToCell2_Left("", 1, 1);
                    
                }



                // The total row is 1 + 2 + 5 + 1 + 1 cells, which makes ten columns. The total
                // sits in the ninth column, the same column as the line amounts.
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2("本页合计", 1, 2);
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2("");
                table_DataTemp.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                table_DataTemp.AddToCell2("");

                //清空临时数据
                ListZycl.Clear();
                #endregion
                #endregion
            }
        }
        /// <summary>
        /// Accumulates one RCBH within one qdmxlst element: Quantity grows as matching components
        /// are found, and the other filled fields come from rcjlst.
        /// </summary>
        public class Entity_Zycl
        {
            public string RcjId { get; set; }

            public string Code { get; set; }
            /// <summary>
            /// Sum of XHL × GCSL over every matching component of the element.
            /// </summary>
            public decimal Quantity { get; set; }

            public decimal Amount { get; set; }

            public string Name { get; set; }

            public decimal UnitPrice { get; set; }

            public decimal CostPrice { get; set; }

            public decimal SalePrice { get; set; }

            public string Unit { get; set; }
            public string Category { get; set; }
        }
        #endregion
    }
}
