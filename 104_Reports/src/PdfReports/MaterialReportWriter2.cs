/*
 * Builds one PDF section listing, for each project row under CalculatResult/Child, the materials
 * that appear in the ZYCLHJB lookup table, with their summed quantities and amounts. WriteReport
 * turns ZYCLHJB into a DataSet used only for lookups, then walks each project's sub-rows and
 * merges child entries by RCJID into a list of Entity_Zycl. For each project it writes a header
 * block, WriteTableHeader's column headings, one line per material and a total row, all into the
 * same 10-column table. The static HjAll carries that project's running total, and the table joins
 * the section only after every project is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
    public class MaterialReportWriter2
    {
        public static decimal HjAll = 0;

        public static void WriteReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec3 = pdfGenerate.CreateSection("出售人员建议增减人材机汇总表_甲", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "出售人员建议增减材料、工程设备表（表-25）"), sec3);
            //--------------------------表格正式开始---------------------
            DataSet DS = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("CalculatResult/ZYCLHJB").OuterXml);
            XmlNodeList XNList = globalCache.doc_temp.SelectNodes("CalculatResult/Child/Row");
            // If either source is empty, an empty phrase is added so the section is not blank; the
            // table is still built and added below.
            if ((DS.Tables.Count == 0) || (XNList.Count == 0))
            {
                Phrase ph = pdfGenerate.CreatePhrase("");
                Chunk chu = pdfGenerate.CreateChunk("");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, chu), sec3);
            }
            // Ten relative widths, one per column; each header line below fills all ten, e.g.
            // spans of 6 and 4.
            float[] Width = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable pdfTable5 = pdfGenerate.CreatePDFTable(10, Width);
            pdfGenerate.SetFont("宋体", 9);
            if (DS.Tables.Count != 0)
            {
                DataView dvCPR = DS.Tables[0].DefaultView;
                foreach (XmlNode xn in XNList)
                {
                    // Reset per project, so each total row sums only that project's amounts.
                    HjAll = 0;
                    XmlElement xnZYCL = (XmlElement)xn;
                    // An empty attribute is read as 0 rather than failing the conversion.
                    double XMSchs = Convert.ToDouble(xnZYCL.GetAttribute("XMSchs") == "" ? "0" : xnZYCL.GetAttribute("XMSchs"));
                    pdfGenerate.SetFont("宋体", 9);
                    pdfGenerate.AddToCell2_NoBoard_Left("投 标 人：" + globalCache.strDwgcMC, 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("单项工程名称", 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("建设单位：" + xnZYCL.GetAttribute("JSDW"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("标段：" + xnZYCL.GetAttribute("标段"), 1, 4);
                    pdfGenerate.AddToCell2_NoBoard_Left("工 程 名 称：" + xnZYCL.GetAttribute("CPR_NAME"), 1, 6);
                    pdfGenerate.AddToCell2_NoBoard_Left("结算价直接工程：" + PDFGenerate.ConvertJE(XMSchs.ToString()), 1, 4);
                    WriteTableHeader(pdfGenerate);

                    List<Entity_Zycl> EntityZY = new List<Entity_Zycl>();
                    // Row numbers restart at 1 for each project.
                    Int32 i = 1;
                    decimal GCL = 0;
                    XmlNodeList xnlZYCL = xnZYCL.SelectNodes("ZYCLHJB/Row");
                    foreach (XmlNode xnZY in xnlZYCL)
                    {
                        XmlElement xel = (XmlElement)xnZY;
                        // GCL is the sub-row's multiplier for every child quantity beneath it.
                        GCL = Convert.ToDecimal(xel.GetAttribute("XMSchs") == "" ? "0" : xel.GetAttribute("XMSchs"));
                        //获取对应人材机的ID
                        XmlNodeList xnl = xel.SelectNodes("Row");
                        // Sub-rows without child rows add nothing and are skipped.
                        if ((xnl == null) || (xnl.Count == 0))
                        {
                            continue;
                        }
                        foreach (XmlNode xnz in xnl)
                        {
                            var xe = (XmlElement)xnz;
                            // CPR_ID is matched against RCJID as an unquoted filter value, so only
                            // materials present in the ZYCLHJB table are kept.
                            DataRow[] dr = dvCPR.Table.Select("CPR_ID=" + xe.GetAttribute("RCJID") + "");
                            if (dr.Length > 0)
                            {
                                // Entries with the same RCJID merge across all sub-rows of the
                                // project. For example, 0.5 under GCL 10 plus 0.2 under GCL 20
                                // gives 5 + 4 = 9. Lines keep first-seen order.
                                var aa = EntityZY.Find(x => x.MaterialId == xe.GetAttribute("RCJID"));
                                if (aa != null)
                                {
                                    aa.Quantity = aa.Quantity + (Convert.ToDecimal(xe.GetAttribute("XMRCJHJ") == "" ? "0" : xe.GetAttribute("XMRCJHJ"))) * GCL;
                                }
                                else
                                {
                                    // Name, prices, category and code come from the first matching
                                    // lookup row. Later duplicates only add quantity.
                                    aa = new Entity_Zycl();
                                    aa.MaterialId = xe.GetAttribute("RCJID");
                                    aa.Quantity = Convert.ToDecimal(xe.GetAttribute("XMRCJHJ") == "" ? "0" : xe.GetAttribute("XMRCJHJ")) * GCL;
                                    aa.Name = dr[0]["CPR_NAME"].ToString();
                                    // The unit text is read from the 标段 column of the lookup row.
                                    aa.Unit = dr[0]["标段"].ToString();
                                    aa.UnitPrice = Convert.ToDecimal(dr[0]["JSE"].ToString() == "" ? "0" : dr[0]["JSE"].ToString());
                                    aa.TaxedPrice = Convert.ToDecimal(dr[0]["ZGDJ"].ToString() == "" ? "0" : dr[0]["ZGDJ"].ToString());
                                    aa.Category = dr[0]["CJHDM"].ToString();
                                    aa.Code = dr[0]["CPR_NUMBER"].ToString();
                                    EntityZY.Add(aa);
                                }                               
                            }
                        }
                    }
                    foreach (var aa in EntityZY)
                    {
                        pdfGenerate.AddToCell2((i++).ToString());
                        pdfGenerate.AddToCell2(aa.Code);
                        pdfGenerate.AddToCell2(aa.Category);
                        pdfGenerate.AddToCell2_Left(aa.Name);
                        pdfGenerate.AddToCell2(aa.Unit);
                        // Quantity is rounded to 3 places for display only. The amount below uses
                        // the unrounded value.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(aa.Quantity, 3, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(aa.UnitPrice.ToString()));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(aa.TaxedPrice.ToString()));
                        // Amount is TaxedPrice × Quantity, rounded to 2 places away from zero,
                        // e.g. 12.345 × 9 = 111.105 → 111.11.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(aa.TaxedPrice * aa.Quantity, 2, MidpointRounding.AwayFromZero).ToString()));
                        pdfGenerate.AddToCell2_Left("");
                        // Adds the same rounded amount that was printed, so the total equals the
                        // sum of the shown amounts.
                        HjAll = HjAll + Math.Round(aa.TaxedPrice * aa.Quantity, 2, MidpointRounding.AwayFromZero);
                    }
                    // The total row spans 1 + 2 + 5 + 1 + 1 = 10 columns, putting the sum under
                    // the amount column.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("      合      计", 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2("");
                }
            }
            // Added once after the loop, so all projects share this single table.
            pdfGenerate.AddInSection(pdfTable5, sec3);
            pdfGenerate.NewSectionPage(sec3);
        }

        /// <summary>
        /// One merged material line for a project, built by WriteReport from the XML children and
        /// the ZYCLHJB lookup row.
        /// </summary>
        public class Entity_Zycl
        {
            public string MaterialId { get; set; }
            public string Code { get; set; }
            public decimal Quantity { get; set; }
            public decimal Amount { get; set; }
            public string Name { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal TaxedPrice { get; set; }
            public decimal Total { get; set; }
            public string Unit { get; set; }
            public string Category { get; set; }
        }
        /// <summary>
        /// Writes the column headings for one project's block. The two cells on the last line fill
        /// the columns left open beneath the two-column 出售人员建议增减金额 cell.
        /// </summary>
        private static void WriteTableHeader(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            o.AddToCell2("序号", 2, 1);
            o.AddToCell2("编码", 2, 1);
            o.AddToCell2("类别", 2, 1);
            o.AddToCell2("名称、规格、 型号", 2, 1);
            o.AddToCell2("单位", 2, 1);
            o.AddToCell2("数量", 2, 1);
            o.AddToCell2("进场单价（元）", 2, 1);
            o.AddToCell2("出售人员建议增减金额（元）", 1, 2);
            o.AddToCell2("备注", 2, 1);
            o.AddToCell2("投标单价（元）"); o.AddToCell2("合价（元）");
        }
    }
}
