/*
 * Renders one PDF section from s: a large title, a line joining s.strDwgcMC and s.strDwgcBH, and
 * then a six-column table. WriteEstimate first calls CreateHeaderTable for the bold header row. It
 * then walks s.doc_temp three levels deep, filtering the first two levels on the same attribute.
 * Each innermost element writes one row and adds an attribute to a decimal sum, and a final row
 * shows that sum.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ysl64xGnALLgvAfNrWR;

namespace PdfReports.Estimate
{
    internal class EstimateReport
    {
        /// <summary>
        /// The third SetFont argument, 1, applies to the header cells, and HeaderRows = 1 makes
        /// iTextSharp repeat this row on each page the table spans. The second column is the
        /// widest, at 5 of the 15 width units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringTable.lNYx6hcx92(918), 9f, 1);
            float[] array = new float[]
            {
                2f,
                5f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(6, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.lNYx6hcx92(12586));
            o.AddToCell2(StringTable.lNYx6hcx92(80512));
            o.AddToCell2(StringTable.lNYx6hcx92(1436));
            o.AddToCell2(StringTable.lNYx6hcx92(12594));
            o.AddToCell2(StringTable.lNYx6hcx92(5838));
            o.AddToCell2(StringTable.lNYx6hcx92(6902));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteEstimate(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            Section section = o.CreateSection(StringTable.lNYx6hcx92(81060), 1, s.chap);
            o.SetFont(StringTable.lNYx6hcx92(918), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.lNYx6hcx92(81060)), section);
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
            PdfPTable pdfPTable = EstimateReport.CreateHeaderTable(o);
            // CreateHeaderTable left the font set with the third argument, so it is set again
            // here, without that argument, before the body rows.
            o.SetFont(StringTable.lNYx6hcx92(918), 9f);
            // SelectSingleNode returns null when nothing matches, and ChildNodes would then throw,
            // so the document must contain this node.
            var xmlNode = s.doc_temp.SelectSingleNode(StringTable.lNYx6hcx92(80662));
            var num = 0m;
            var xmlNode2 = xmlNode;
            foreach (System.Xml.XmlNode xmlNode3 in xmlNode2.ChildNodes)
            {
                // Every child is cast to XmlElement, so a text or comment child throws
                // InvalidCastException.
                var xmlElement = (System.Xml.XmlElement)xmlNode3;
                if (xmlElement.GetAttribute(StringTable.lNYx6hcx92(2484)) == StringTable.lNYx6hcx92(1404))
                {
                    var xmlNodeList = xmlNode3.SelectNodes(StringTable.lNYx6hcx92(81038));
                    foreach (var xmlNode4 in xmlNodeList)
                    {
                        var xmlElement2 = (System.Xml.XmlElement)xmlNode4;
                        if (xmlElement2.GetAttribute(StringTable.lNYx6hcx92(2484)) == StringTable.lNYx6hcx92(1370))
                        {
                            foreach (var xmlNode5 in xmlElement2.ChildNodes)
                            {
                                var xmlElement3 = (System.Xml.XmlElement)xmlNode5;
                                // Each innermost element writes six cells, one per column. The
                                // attribute being summed never appears in the row itself.
                                o.AddToCell2(xmlElement3.GetAttribute(StringTable.lNYx6hcx92(81080)));
                                o.AddToCell2_Left(xmlElement3.GetAttribute(StringTable.lNYx6hcx92(114490)), 1, 1);
                                o.AddToCell2(xmlElement3.GetAttribute(StringTable.lNYx6hcx92(1274)));
                                o.AddToCell2_Right(xmlElement3.GetAttribute(StringTable.lNYx6hcx92(1282)), 1, 1);
                                o.AddToCell2_Right(StringTable.lNYx6hcx92(1920), 1, 1);
                                // GetAttribute gives an empty string for a missing attribute, and
                                // that string is replaced before conversion. Convert.ToDecimal
                                // uses the current culture and throws FormatException on text it
                                // cannot parse; values 12.5 and 3 leave num at 15.5.
                                num += Convert.ToDecimal((xmlElement3.GetAttribute(StringTable.lNYx6hcx92(5188)) == "") ? StringTable.lNYx6hcx92(1920) : xmlElement3.GetAttribute(StringTable.lNYx6hcx92(5188)));
                                o.AddToCell2_Right(StringTable.lNYx6hcx92(1920), 1, 1);
                            }
                        }
                    }
                }
            }
            // The arguments 1, 5 and the one total cell after them make up the six columns. num is
            // printed with plain ToString, so it is not rounded.
            o.AddToCell2(StringTable.lNYx6hcx92(1926), 1, 5);
            o.AddToCell2_Right(num.ToString(), 1, 1);
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }
    }
}
