/*
 * Builds one PDF section holding a titled table of grouped amounts read from the XML in
 * globalCache.doc_temp. Both public writers create the section and its heading, get a six-column
 * table from CreateHeaderTable, then fill it. For each selected group node they write a group row,
 * one row per child element and a subtotal row, and they end with a grand-total row. Cells go
 * through pdfGenerate in strict call order, so every row must supply exactly six columns' worth of
 * cells. The two writers differ only in how a child's third amount column is shown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using Resources;

namespace App.Reports2
{
    public class JrgReportWriter
    {
        /// <summary>
        /// Sets a 9-point font with style flag 1 and creates a six-column table. The relative
        /// widths 1,4,2,2,2,2 give the second column 4/13 of the width. The first row is filled
        /// with six captions, and HeaderRows = 1 makes iTextSharp repeat that row when the table
        /// breaks across pages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.Get(320), 9f, 1);
            float[] widths = new float[6] { 1f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.Get(5540));
            pdfGenerate.AddToCell2(StringTable.Get(598));
            pdfGenerate.AddToCell2(StringTable.Get(1418));
            pdfGenerate.AddToCell2(StringTable.Get(1184));
            pdfGenerate.AddToCell2(StringTable.Get(4054));
            pdfGenerate.AddToCell2(StringTable.Get(398));
            return table;
        }

        /// <summary>
        /// Writes the report with each child's third amount column passed through ConvertJE as raw
        /// attribute text; WriteJrg is the variant that rounds it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrgNew(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is registered under globalCache.chap and titled by the same string as
            // the 18-point heading paragraph below.
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.Get(5448), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(5448)), section);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.Get(516));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(84) + globalCache.strDwgcBH + StringTable.Get(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // The AddToCell2 calls after this take no table argument, so the cells that follow
            // fill this table in call order.
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(5548));
            // d holds the current group's subtotal and is reset for each group; d2 accumulates
            // across all groups for the grand total.
            decimal d = 0m;
            decimal d2 = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                d = 0m;
                System.Xml.XmlNode node = xmlNodeList[i];
                // The cast requires every selected node, and every child node below, to be an
                // element; a text or comment node would throw InvalidCastException.
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1060)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1068)), 1, 1);
                // Three empty cells keep the group row at six columns, leaving only the group's
                // own amount in the last column.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(5982))), 1, 1);
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.Get(1060)));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.Get(1068)), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.Get(444)));
                    // An empty amount attribute is replaced by a fallback string from the table
                    // before conversion. Any other non-numeric text makes Convert.ToDecimal throw
                    // FormatException, and parsing follows the current culture.
                    d += System.Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.Get(8920)) == "") ? StringTable.Get(688) : xmlElement2.GetAttribute(StringTable.Get(8920)));
                    // The same value goes into d2, so the grand total is summed from unrounded
                    // values: children 1.005 and 2.005 give d2 = 3.010, which prints as 3.01.
                    d2 += System.Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.Get(8920)) == "") ? StringTable.Get(688) : xmlElement2.GetAttribute(StringTable.Get(8920)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(5492))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(4726))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(8920))), 1, 1);
                }
                // The caption spans five columns, so together with the single amount cell the
                // subtotal row fills six.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1068)) + StringTable.Get(5584), 1, 5);
                // AwayFromZero rounds 12.345 to 12.35 and -12.345 to -12.35, where the default
                // banker's rounding would give 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // With no matching group nodes, the table holds only the header and this grand-total
            // row, showing a zero amount.
            pdfGenerate.AddToCell2(StringTable.Get(5594), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed in the section only after all rows are added, and then
            // NewSectionPage is called on the section.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Uses the same layout as WriteJrgNew, except that the child's third amount column is
        /// parsed and rounded to three decimals rather than shown as raw text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.Get(5448), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(5448)), section);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.Get(516));
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(84) + globalCache.strDwgcBH + StringTable.Get(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.Get(5548));
            decimal d = 0m;
            decimal d2 = 0m;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                d = 0m;
                System.Xml.XmlNode node = xmlNodeList[i];
                System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)node;
                // d3 is overwritten for each child and used only for that child's displayed value;
                // it feeds neither total.
                decimal d3 = 0m;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1060)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.Get(1068)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.Get(5982))), 1, 1);
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    System.Xml.XmlElement xmlElement2 = (System.Xml.XmlElement)childNode;
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.Get(1060)));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringTable.Get(1068)), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringTable.Get(444)));
                    // Uses the same empty-string fallback as the totals, so an empty attribute
                    // shows as that fallback's value and non-numeric text throws.
                    d3 = System.Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.Get(5492)) == "") ? StringTable.Get(688) : xmlElement2.GetAttribute(StringTable.Get(5492)));
                    d += System.Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.Get(8920)) == "") ? StringTable.Get(688) : xmlElement2.GetAttribute(StringTable.Get(8920)));
                    d2 += System.Convert.ToDecimal((xmlElement2.GetAttribute(StringTable.Get(8920)) == "") ? StringTable.Get(688) : xmlElement2.GetAttribute(StringTable.Get(8920)));
                    // Three-place rounding away from zero turns 1.2345 into 1.235, while the
                    // subtotals and grand total still round to two places.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d3, 3, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(4726))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringTable.Get(8920))), 1, 1);
                }
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.Get(1068)) + StringTable.Get(5584), 1, 5);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            pdfGenerate.AddToCell2(StringTable.Get(5594), 1, 5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(d2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
