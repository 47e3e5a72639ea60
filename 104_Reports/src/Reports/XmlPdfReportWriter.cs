/*
 * Renders the measure-item pricing table (part two) in the Jiangsu bill format into a PDF section,
 * using bill data read from the cached template XML. WriteCsxm2JS creates the section, its title
 * and a twelve-column table, then passes the top SingleObject node to writeit. writeit walks the
 * SingleObject tree depth first and writes its cells through the same PDFGenerate instance. The
 * font is state held on that instance, so each block sets the font it needs before adding cells.
 * After the walk, the table is added to the section and a new section page is started.
 */
using System;
using System.Collections;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using ElvaLio;

namespace Reports
{
    /// <summary>
    /// 江苏省工程量清单格式
    /// </summary>
    public class XmlPdfReportWriter
    {
        public static void WriteCsxm2JS(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section secMain = pdfGenerate.CreateSection("措施项目清单计价表(二)", 1,globalCache.chap);
            pdfGenerate.SetFont(FontType.HZST, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单计价表(二)"), secMain);

            // Relative widths for the twelve columns, one for each header cell written by
            // WriteTableHead. The name column is widest at 3 and the serial column narrowest at 1.
            // Changing the column count means changing the 12 here, this array and every row
            // writer together.
            float[] fAry1 = { 1f, 2f, 3f, 2f, 2f, 2f, 2f, 2f,2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(12, fAry1);
            pdfGenerate.SetFont(FontType.HZST, 9f);

            // This XPath selects the top SingleObject only; writeit recurses into the SingleObject
            // children nested under it.
            XmlNode ndSdx = globalCache.ReadNode_Temp("/ROOT/std_temp/QDTemplate/Bill/Project/SingleObject");
            ArrayList ary_Sdxmc = new ArrayList();

            writeit(pdfGenerate, globalCache, ary_Sdxmc, ndSdx);

            pdfGenerate.AddInSection(table1, secMain);
            pdfGenerate.NewSectionPage(secMain);
        }

        /// <summary>
        /// 写表格标题行
        /// </summary>
        /// <param name="o">PDFGenerate实例</param>
        private static void WriteTableHead(PDFGenerate o)
        {
            // The header is twelve cells, exactly one full row of the table. The cells follow the
            // same order as the per-item values written in writeit.
            o.SetFont(FontType.HZST, 9f, 1);
            o.AddToCell2("序号");
            o.AddToCell2("项目编码");
            o.AddToCell2("项目名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            o.AddToCell2("综合单价(元)");
            o.AddToCell2("合价(元)");
            o.AddToCell2("人工费(元)");
            o.AddToCell2("材料费(元)");
            o.AddToCell2("机械费(元)");
            o.AddToCell2("管理费(元)");
            o.AddToCell2("利润(元)");
        }

        private static void writeit(PDFGenerate o, GlobalCache s1, ArrayList ary_Sdxmc, XmlNode ndSdx)
        {                                                               
            XmlNodeList objXmlNodeList;

            XmlElement ele;          

            // Child SingleObject nodes are written before this node's own bill items, so nested
            // objects appear in the output ahead of their parent's items.
            objXmlNodeList = ndSdx.SelectNodes("SingleObject");
            foreach (XmlNode nd in objXmlNodeList)
            {
                writeit(o, s1, ary_Sdxmc, nd);
            }

            objXmlNodeList = ndSdx.SelectNodes("Bill_Q/BillItem");
            foreach (XmlNode nd in objXmlNodeList)
            {
                ele = (XmlElement)nd;

                double dd_dwgcl = Convert.ToDouble((ele.GetAttribute("BQPrjQuantity") == "") ? "0" : ele.GetAttribute("BQPrjQuantity"));
                double dd_sum = Convert.ToDouble((ele.GetAttribute("SBQTaxProfit") == "") ? "0" : ele.GetAttribute("SBQTaxProfit"));


                // A bill item whose SBQTaxProfit is zero is skipped completely: no info rows,
                // header or detail rows are written for it.
                if (dd_sum != 0)
                {
                    o.SetFont(FontType.HZST, 9f);
                    // The labelled cells span 7 and 5 columns, so each pair fills one 12-column
                    // row. The six cells give three info rows above the header.
                    o.AddToCell2_NoBoard_Left("工程名称：" + s1.strDwgcMC, 1, 7);                                               //项目
                    o.AddToCell2_NoBoard_Left("标段：" + ele.GetAttribute("BelongSection"), 1, 5);
                    o.AddToCell2_NoBoard_Left("工程量名称：" + ele.GetAttribute("BQTypeOfWorkName"), 1, 7);                                           //工程量名称
                    o.AddToCell2_NoBoard_Left("综合单价：" + PDFGenerate.ConvertJE(Math.Round(dd_dwgcl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 5);
                    o.AddToCell2_NoBoard_Left("单位：" + ele.GetAttribute("USize"), 1, 7);
                    // AwayFromZero rounds a midpoint up in magnitude. For example, 0.125 rounded
                    // to 2 places gives 0.13, where the default banker's rounding would give 0.12.
                    o.AddToCell2_NoBoard_Left("合价：" + PDFGenerate.ConvertJE(Math.Round(dd_sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5);


                    WriteTableHead(o);                                                                                                                         //构造PdfPtable格式
                    // The serial number restarts at 1 for every bill item that is printed.
                    int iii = 1;

                    XmlNodeList objXmlNodeList2;
                    objXmlNodeList2 = nd.SelectNodes("QdItem");
                    if (objXmlNodeList2 != null)
                    {
                        foreach (XmlNode no in objXmlNodeList2)
                        {
                            XmlElement ele2 = (XmlElement)no;

                            // Four text cells plus the eight numeric cells below make twelve, one
                            // full table row per QdItem. The post-increment prints the current
                            // number and then advances it.
                            o.AddToCell2((iii++).ToString());                                  //序号
                            o.AddToCell2(ele2.GetAttribute("BQCode"));                           //项目编码
                            o.AddToCell2_Left(ele2.GetAttribute("BQTypeOfWorkName"), 1, 1);//项目名称
                            o.AddToCell2(ele2.GetAttribute("USize"));                 //单位


                            // Each value uses the same empty-to-zero mapping as the bill item
                            // values above, so a missing attribute prints as zero.
                            double dd_dwgcl2 = Convert.ToDouble((ele2.GetAttribute("BQPrjQuantity") == "") ? "0" : ele2.GetAttribute("BQPrjQuantity"));
                            double dd_sum2 = Convert.ToDouble((ele2.GetAttribute("BillOfQuantities") == "") ? "0" : ele2.GetAttribute("BillOfQuantities"));
                            double dd_sum3 = Convert.ToDouble((ele2.GetAttribute("SBQTotal") == "") ? "0" : ele2.GetAttribute("SBQTotal"));
                            double dd_sum4 = Convert.ToDouble((ele2.GetAttribute("SBQTaxLaborPay") == "") ? "0" : ele2.GetAttribute("SBQTaxLaborPay"));
                            double dd_sum5 = Convert.ToDouble((ele2.GetAttribute("SBQTaxMaterialPay") == "") ? "0" : ele2.GetAttribute("SBQTaxMaterialPay"));
                            double dd_sum6 = Convert.ToDouble((ele2.GetAttribute("SBQTaxMachinePay") == "") ? "0" : ele2.GetAttribute("SBQTaxMachinePay"));
                            double dd_sum7 = Convert.ToDouble((ele2.GetAttribute("SBQTaxAdminPay") == "") ? "0" : ele2.GetAttribute("SBQTaxAdminPay"));
                            double dd_sum8 = Convert.ToDouble((ele2.GetAttribute("SBQTaxProfit") == "") ? "0" : ele2.GetAttribute("SBQTaxProfit"));

                            // The quantity is shown to 3 decimals and the money columns to 2. All
                            // of them are formatted by ConvertJE and right aligned.
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_dwgcl2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dd_sum8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        }
                    }
                }
            }
        }
    }
}
