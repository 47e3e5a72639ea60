/*
 * Writes a PDF section that lists the XML element's matched nodes in a four-column table and
 * closes it with a totals row. The heading and caption lines come first. Each row's amount is
 * shown through ConvertJE and is also parsed and added to a running decimal total. That total is
 * rounded and written in the last row.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;

namespace Reports.Tables
{
    public class ItemTotalSectionWriter
    {
        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 10, 1);
            // Relative widths sum to 14; the second column is widest at 6/14 of the table width.
            float[] w = { 1, 6, 4, 3 };
            PdfPTable t = o.CreatePDFTable(4, w);
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(318));
            o.AddToCell2(StringResources.StringTable.GetString(330));
            o.AddToCell2(StringResources.StringTable.GetString(92));
            return t;
        }
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(10490), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(10490)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            XmlNodeList nodelist = element.SelectNodes(StringResources.StringTable.GetString(14982));
            // Running total of the amount attribute over every matched node, with no filtering.
            Decimal Je; Je = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement element1 = (XmlElement)node;
                pdfGenerate.AddToCell2(element1.GetAttribute(StringResources.StringTable.GetString(2354)));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(2632))), 1, 1);
                // An empty amount is replaced by a fixed resource string before parsing. Any other
                // non-numeric text makes Convert.ToDecimal throw FormatException, which stops the
                // whole section.
                Je += Convert.ToDecimal(element1.GetAttribute(StringResources.StringTable.GetString(2632)) == "" ? StringResources.StringTable.GetString(408) : element1.GetAttribute(StringResources.StringTable.GetString(2632)));
                pdfGenerate.AddToCell2(element1.GetAttribute(StringResources.StringTable.GetString(168)));
            }
            // Totals row: a blank cell, a label, the rounded total, and a blank cell, four cells
            // matching the four columns.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3980));
            // Math.Round with two digits uses round-half-to-even by default. For example, amounts
            // 10.5 and 3.257 sum to 13.757, which is shown as 13.76, and 2.345 would become 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Je, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    };
}
