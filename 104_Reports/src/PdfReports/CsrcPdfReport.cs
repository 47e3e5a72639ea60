/*
 * Builds one PDF section that lists, for each QDK bid-section node in globalCache.doc_temp, the
 * materials its GCLQD items reference and that rcjlst describes, with quantities, prices and
 * amounts. WriteReport walks the QDK nodes and writes caption rows plus the header from Write for
 * each one. It merges ZYCL entries that share an RCJID into Entity_Zycl rows, then prints those
 * rows and a total line into a single ten-column table. The per-section total is kept in the
 * static HjAll. Jsfs selects the coefficient-adjusted pre-tax pricing ("0") or the tax-inclusive
 * pricing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao;
using Alvorio.PingBiao.QingBiao;
using Alvorio;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog;

namespace PdfReports
{
    public class CsrcPdfReport
    {
        /// <summary>
        /// Total of the rounded amounts printed for the current QDK. It is reset for each QDK, so
        /// after WriteReport returns it holds the last QDK's total, or its earlier value if there
        /// was no QDK.
        /// </summary>
        public static decimal HjAll = 0;
        /// <summary>
        /// rcjlst maps an RCJID to the element that carries MC, DW, JQJ, CSSCJ, HSSCJ, BM and LB.
        /// When rcjlst is empty, only the title and an empty table are emitted.
        /// </summary>
        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs, string filemc, Dictionary<string, XmlElement> rcjlst)
        {
            Section section_csrcjl = pdfGenerate.CreateSection("一标段一表", 1, globalCache.chap);
            ///设置标题的字体
            pdfGenerate.SetFont(GlobalMethord.NormalFont, 18, 1);

            // Jsfs "0" selects the pre-tax coefficient path below; any other value selects the
            // tax-inclusive path, which leaves the adjusted-price column blank.
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "表(含税金额)"), section_csrcjl);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, filemc + "表(除中标人报审稿)"), section_csrcjl);

            XmlNodeList xmlNodes_dk = globalCache.doc_temp.SelectNodes("/root/QD/QDK");
            if (rcjlst.Count > 0)
            {
                Phrase ph5_temp = pdfGenerate.CreatePhrase("");
                Chunk chunk_temp = pdfGenerate.CreateChunk("");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph5_temp, chunk_temp), section_csrcjl);
            }
            ///创建报价部分的表格,准备写入数据
            float[] widths = new float[] { 1, 2, 3, 4, 2, 2,2,2,2,2 };
            // The cell calls that follow take no table argument, so they fill the current table of
            // pdfGenerate. That is why the table is created before the loop and only added to the
            // section once the loop ends.
            PdfPTable pdfPTable2_normal = pdfGenerate.CreatePDFTable(10, widths);
            ///设置表格文本的字体,大小
            pdfGenerate.SetFont(GlobalMethord.NormalFont, 9);

                if (rcjlst.Count > 0)
            {
                foreach (XmlNode item in xmlNodes_dk)
                {
                    HjAll = 0;
                    XmlElement element = (XmlElement)item;

                    ///设置表格文本的字体,大小
                    pdfGenerate.SetFont(GlobalMethord.NormalFont, 9);

                    // Each caption pair spans 6 and 4 columns, which fills one ten-column row.
                    pdfGenerate.AddToCell2_NoBoard_Left("工程名称：" + globalCache.strDwgcMC, 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("一标段一表", 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("标段编号：" + element.GetAttribute("BDBH"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("标段名称：" + element.GetAttribute("BDMC"), 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("包含工程量清单：" + element.GetAttribute("BDGCLQD"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("清单编制金额：" + PDFGenerate.ConvertJE(element.GetAttribute("QDBZJE")), 1, 4);
                    // The caption rows and header are repeated for every QDK inside the same
                    // table.
                    Write(pdfGenerate);
                    List<Entity_Zycl> zycls = new List<Entity_Zycl>();
                    int index_n = 1;
                    decimal dec_oa = 0;
                    XmlNodeList xmlNodes_rcj = element.SelectNodes("GCLQD");
                    foreach (XmlNode gcqd in xmlNodes_rcj)
                    {
                        XmlElement ele = (XmlElement)gcqd;
                        // An empty GCL counts as 0, so every material under that item contributes
                        // zero quantity.
                        dec_oa = Convert.ToDecimal(ele.GetAttribute("GCL") == "" ? "0" : ele.GetAttribute("GCL"));
                        XmlNodeList xmlNodes_zycl = ele.SelectNodes("ZYCL");
                        if (xmlNodes_zycl != null && xmlNodes_zycl.Count != 0)
                        {
                            foreach (XmlNode zyclx in xmlNodes_zycl)
                            {
                                var zycl = (XmlElement)zyclx;
                                // The Dictionary indexer throws KeyNotFoundException when an RCJID
                                // is absent from rcjlst.
                                var ss = rcjlst[zycl.GetAttribute("RCJID")];
                                if (ss != null)
                                {
                                    // Rows are merged by RCJID across all GCLQD items of this QDK,
                                    // so each material appears once per QDK.
                                    Entity_Zycl entity_zycl = zycls.Find(x => x.ItemId == zycl.GetAttribute("RCJID"));
                                    if (entity_zycl != null)
                                    {
                                        // Quantity is the material content RCJHL multiplied by the
                                        // item quantity GCL. For example, GCL 10 and RCJHL 0.5 add
                                        // 5 to this row's quantity.
                                        entity_zycl.Quantity += Convert.ToDecimal(zycl.GetAttribute("RCJHL") == "" ? "0" : zycl.GetAttribute("RCJHL")) * dec_oa;
                                    }
                                    else
                                    {
                                        entity_zycl = new Entity_Zycl();
                                        entity_zycl.ItemId = zycl.GetAttribute("RCJID");
                                        entity_zycl.Quantity = Convert.ToDecimal(zycl.GetAttribute("RCJHL") == "" ? "0" : zycl.GetAttribute("RCJHL")) * dec_oa;
                                        entity_zycl.Name = ss.GetAttribute("MC");
                                        entity_zycl.Unit = ss.GetAttribute("DW");
                                        // Unlike GCL and RCJHL, these price attributes get no
                                        // empty-string default, so an empty value makes
                                        // Convert.ToDecimal throw FormatException.
                                        entity_zycl.UnitPrice = Convert.ToDecimal(ss.GetAttribute("JQJ"));
                                        entity_zycl.PreTaxPrice = Convert.ToDecimal(ss.GetAttribute("CSSCJ"));
                                        entity_zycl.TaxInclusivePrice = Convert.ToDecimal(ss.GetAttribute("HSSCJ"));
                                        entity_zycl.Code = ss.GetAttribute("BM");
                                        entity_zycl.Category = ss.GetAttribute("LB");
                                        zycls.Add(entity_zycl);
                                    }
                                }
                            }
                        }
                    }
                    // Each row writes ten cells: seven fixed cells, two from the Jsfs branch, and
                    // a blank remark.
                    foreach (Entity_Zycl zycl in zycls)
                    {
                        pdfGenerate.AddToCell2((index_n++).ToString());
                        pdfGenerate.AddToCell2(zycl.Code);
                        pdfGenerate.AddToCell2_Left(zycl.Name);
                        pdfGenerate.AddToCell2(zycl.Unit);
                        // The quantity is shown rounded to 3 decimals, while the amounts below use
                        // the unrounded quantity.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zycl.Quantity, 3, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zycl.UnitPrice.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zycl.TaxInclusivePrice.ToString()));
                        if (Jsfs == "0")
                        {
                            decimal priecj = 0;
                            // The LB category picks the coefficient: 主材 uses 1.02, 建材 uses 1.87,
                            // and any other category uses CSSCJ unchanged. For example, CSSCJ 100
                            // for 主材 gives 102.00.
                            if (zycl.Category == "主材")
                            {
                                priecj = zycl.PreTaxPrice * Convert.ToDecimal("1.02");
                            }
                            else if (zycl.Category == "建材")
                            {
                                priecj = zycl.PreTaxPrice * Convert.ToDecimal("1.87");
                            }
                            else
                            {
                                priecj = zycl.PreTaxPrice;
                            }
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priecj, 2, MidpointRounding.AwayFromZero).ToString()));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(priecj * zycl.Quantity, 2, MidpointRounding.AwayFromZero).ToString()));
                            // Each amount is rounded to 2 places before it is added, so HjAll
                            // equals the sum of the printed amounts. For example, 102 × 5 gives
                            // 510.00.
                            HjAll += Math.Round(priecj * zycl.Quantity, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // A blank cell keeps the adjusted-price column aligned when it does
                            // not apply.
                            pdfGenerate.AddToCell2_Right("");
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zycl.TaxInclusivePrice * zycl.Quantity, 2, MidpointRounding.AwayFromZero).ToString()));
                            HjAll += Math.Round(zycl.TaxInclusivePrice * zycl.Quantity, 2, MidpointRounding.AwayFromZero);
                        }
                        pdfGenerate.AddToCell2_Left("");
                    }
                    // The total row also adds up to ten columns: 1 + 2 + 5 blanks, then the amount
                    // and a blank remark.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("合价:", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2("");
                }
            }


            // The table holds the rows of every QDK and is added to the section only once.
            pdfGenerate.AddInSection(pdfPTable2_normal, section_csrcjl);

            // Starts the next section on a new page.
            pdfGenerate.NewSectionPage(section_csrcjl); //转到新的页面
        }

        /// <summary>
        /// Writes the two-row header. Eight cells get (2, 1) and 除中标人报审稿 gets (1, 2), and the last
        /// two cells are its sub-headings, which together give ten columns.
        /// </summary>
        private static void Write(PDFGenerate o)
        {
            o.SetFont(GlobalMethord.NormalFont, 9);
            o.AddToCell2("序号", 2, 1);
            o.AddToCell2("材料编号", 2, 1);
            o.AddToCell2("名称及规格型号",2, 1);
            o.AddToCell2("单位", 2, 1);
            o.AddToCell2("数量", 2, 1);
            o.AddToCell2("计取价", 2, 1);
            o.AddToCell2("除中标人报审稿", 1, 2);
            o.AddToCell2("合价", 2, 1);
            o.AddToCell2("备注", 2, 1);
            o.AddToCell2("含税市场价");
            o.AddToCell2("含税市场价*系数调整价");
        }

        /// <summary>
        /// One merged material row keyed by ItemId (RCJID). Quantity accumulates over every
        /// occurrence, while the name, unit, prices, code and category come from the first
        /// occurrence's rcjlst entry.
        /// </summary>
        public class Entity_Zycl
        {
            public string ItemId { get; set; }
            public string Code { get; set; }
            public decimal Quantity { get; set; }
            public decimal Share { get; set; }
            public string Name { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal TaxInclusivePrice { get; set; }
            public decimal PreTaxPrice { get; set; }
            public decimal Subtotal { get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }
    }
}
