/*
 * Writes one PDF section that lists estimated purchase prices of goods and materials taken from a
 * unit-project XML document. WriteClzg adds the section title and project name, gets the 12-column
 * header table from CreateHeaderTable, and then writes one row for each child of every UnitProject
 * child whose Category is "A.4". It sums BasePrice into a totals row, adds the table to the
 * section and starts a new page. Row cells go through pdfGenerate rather than through the returned
 * table, so the order of the calls decides where each cell lands.
 */
using System;
using System.Data.Common;
using System.Data.OracleClient;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports
{
    /// <summary>
    /// Has only static members, so it keeps no state between calls.
    /// </summary>
    public class ReportSectionWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.NOT_EMBEDDED, 9f);
            // Relative widths for the 12 outer columns, with the name column three times as wide
            // as the serial and unit columns.
            float[] widths = new float[] { 1f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(12, widths);
            // Marks the first row as a header, which iTextSharp repeats on each page when the
            // table breaks across pages.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("设备、材料名称及规格型号");
            pdf.AddToCell2("单位");
            widths = new float[] { 2f, 2f };
            PdfPTable table2 = pdf.CreatePDFTable(widths);
            // The group caption covers both sub-columns and sits above the unit price and total
            // price cells.
            table2.AddCell(pdf.CreateCell2("合同协议书合同价", 1, 2));
            table2.AddCell(pdf.CreateCell2("单价（元）"));
            table2.AddCell(pdf.CreateCell2("合价（元）"));
            // The span of 2 makes this sub-table fill two outer columns, so the header has 3
            // single cells, four groups of 2 and one remarks cell, which is 12 columns.
            pdf.AddToCell2(table2, 1, 2);
            widths = new float[] { 2f, 2f };
            table2 = pdf.CreatePDFTable(widths);
            table2.AddCell(pdf.CreateCell2("上报投资估算", 1, 2));
            table2.AddCell(pdf.CreateCell2("单价（元）"));
            table2.AddCell(pdf.CreateCell2("合价（元）"));
            pdf.AddToCell2(table2, 1, 2);
            widths = new float[] { 2f, 2f };
            table2 = pdf.CreatePDFTable(widths);
            table2.AddCell(pdf.CreateCell2("初稿批复初步设计方案", 1, 2));
            table2.AddCell(pdf.CreateCell2("单价（元）"));
            table2.AddCell(pdf.CreateCell2("合价（元）"));
            pdf.AddToCell2(table2, 1, 2);
            widths = new float[] { 2f, 2f };
            table2 = pdf.CreatePDFTable(widths);
            table2.AddCell(pdf.CreateCell2("定稿批复初步设计方案", 1, 2));
            table2.AddCell(pdf.CreateCell2("单价（元）"));
            table2.AddCell(pdf.CreateCell2("合价（元）"));
            pdf.AddToCell2(table2, 1, 2);
            pdf.AddToCell2("备注");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Xml.XmlDocument xmlDanWeiGCDoc)
        {
            global::iTextSharp.text.Section section = pdfGenerate.CreateSection("拟采购货物材料暂估价格表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.NOT_EMBEDDED, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "拟采购货物材料暂估价格表"), section);
            pdfGenerate.SetFont(BaseFont.NOT_EMBEDDED, 9f);
            global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "―" + globalCache.strDwgcMC + "（单位工程）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // The document must have a UnitProject element, and each of its children must be an
            // element for the cast below to succeed.
            XmlNodeList xmlNodeList1 = xmlDanWeiGCDoc.SelectSingleNode("UnitProject").ChildNodes;
            decimal amount;
            amount = 0M;
            int index = 1;
            foreach (XmlNode xmlNode in xmlNodeList1)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlElement.GetAttribute("Category") == "A.4")
                {
                    foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
                    {
                        XmlElement element = (XmlElement)xmlNode2;
                        // The serial number keeps counting across all "A.4" groups, so a second
                        // group continues from where the first one ended.
                        pdfGenerate.AddToCell2((index++).ToString());
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("no") + "  " + element.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute("Unit"));
                        // Each row has 12 cells in header order: UnitCost goes in column 4,
                        // Quantity in 6, BasePrice in 7 and Category in 12, while 5 and 8–11 stay
                        // blank.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("UnitCost")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Quantity")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("BasePrice")), 1, 1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("Category"), 1, 1);
                        // An empty BasePrice counts as zero, so "12.5", "" and "3.255" add up to
                        // 15.755; a value that is not numeric throws a FormatException.
                        amount += Convert.ToDecimal(element.GetAttribute("BasePrice") == "" ? "0.00" : element.GetAttribute("BasePrice"));
                    }
                }
            }
            // The label spans 3 columns and is followed by 3 blanks, which puts the total in
            // column 7 under BasePrice.
            pdfGenerate.AddToCell2("合计：", 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Away-from-zero rounding turns 15.755 into 15.76, where the default banker's rounding
            // would give 15.76 only by chance and turns 2.345 into 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            // Starts a new page so the next section does not continue on the page of this table.
            pdfGenerate.NewSectionPage(section);
        }
    }
}
