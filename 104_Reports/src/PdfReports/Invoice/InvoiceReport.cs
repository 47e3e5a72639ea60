/*
 * Builds a PDF section: a title, the s.strDwgcMC and s.strDwgcBH line, and a three-column table
 * filled from s.doc_temp. Each element found by the inner selection, under a first-level child
 * whose attribute matches, writes one row and adds one attribute to a decimal total. A last row
 * shows that total rounded to two places.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ysl64xGnALLgvAfNrWR;

namespace PdfReports.Invoice
{
    internal class InvoiceReport
    {
        /// <summary>
        /// The three columns have widths 4, 2 and 2, and HeaderRows = 1 repeats the bold header on
        /// each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.lNYx6hcx92(918), 9f, 1);
            float[] array = new float[]
            {
                4f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(3, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.lNYx6hcx92(1428));
            o.AddToCell2(StringTable.lNYx6hcx92(12930));
            o.AddToCell2(StringTable.lNYx6hcx92(946));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteInvoice(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            Section section = o.CreateSection(StringTable.lNYx6hcx92(81022), 1, s.chap);
            o.SetFont(StringTable.lNYx6hcx92(918), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.lNYx6hcx92(81022)), section);
            o.SetFont(StringTable.lNYx6hcx92(918), 9f);
            Phrase emptyText = o.CreatePhrase(StringTable.lNYx6hcx92(990));
            Chunk data = o.CreateChunk(string.Concat(new string[]
            {
                s.strDwgcMC,
                StringTable.lNYx6hcx92(8166),
                s.strDwgcBH,
                StringTable.lNYx6hcx92(8172)
            }));
            o.AddInSection(o.AddChunk(emptyText, data), section);
            PdfPTable pdfPTable = InvoiceReport.CreateHeaderTable(o);
            o.SetFont(StringTable.lNYx6hcx92(918), 9f);
            var xmlNode = s.doc_temp.SelectSingleNode(StringTable.lNYx6hcx92(80662));
            var num = 0m;
            foreach (System.Xml.XmlNode xmlNode3 in xmlNode.ChildNodes)
            {
                var xmlElement = (System.Xml.XmlElement)xmlNode3;
                if (xmlElement.GetAttribute(StringTable.lNYx6hcx92(2484)) == StringTable.lNYx6hcx92(1404))
                {
                    var xmlNodeList = xmlNode3.SelectNodes(StringTable.lNYx6hcx92(81038));
                    // The inner elements are not filtered here, and each one writes exactly three
                    // cells.
                    foreach (var xmlNode4 in xmlNodeList)
                    {
                        var xmlElement2 = (System.Xml.XmlElement)xmlNode4;
                        o.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.lNYx6hcx92(114490)), 1, 1);
                        // The attribute is shown through ConvertJE but summed from its raw string.
                        // An empty value is replaced by the table string before Convert.ToDecimal,
                        // which throws on text it cannot parse.
                        o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.lNYx6hcx92(1912))), 1, 1);
                        num += Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.lNYx6hcx92(1912)) == "") ? StringTable.lNYx6hcx92(1920) : xmlElement2.GetAttribute(StringTable.lNYx6hcx92(1912)));
                        o.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.lNYx6hcx92(1082)), 1, 1);
                    }
                }
            }
            o.AddToCell2(StringTable.lNYx6hcx92(1926));
            // AwayFromZero rounding turns 2.345 into 2.35, where the default banker's rounding
            // would give 2.34. The empty cell after it fills the third column.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }
    }
}
