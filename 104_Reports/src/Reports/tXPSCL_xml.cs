/*
 * Renders one PDF section under globalCache's chapter with a title, a label line and a six-column
 * table. The table has one row per XML element selected from doc_temp. Each row carries a running
 * number, three text attributes and two values parsed as decimal and rounded.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Alvorio.ZTB.Core;

namespace Reports
{
    public class tXPSCL_xml
    {
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(global::StringTable.StringTable.Get(0), 9f, 1);
            // Six widths for six columns; every data row below must add exactly six cells.
            float[] widths = new float[] { 1f, 4f, 4f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringTable.StringTable.Get(8));
            pdf.AddToCell2(global::StringTable.StringTable.Get(8704));
            pdf.AddToCell2(global::StringTable.StringTable.Get(8716));
            pdf.AddToCell2(global::StringTable.StringTable.Get(3732));
            pdf.AddToCell2(global::StringTable.StringTable.Get(808));
            pdf.AddToCell2(global::StringTable.StringTable.Get(8740));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteXpscl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList nodes;
            iTextSharp.text.Section chap = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(14412), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(14412)), chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);


            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.Get(232));
            iTextSharp.text.Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringTable.StringTable.Get(246) + globalCache.strDwgcBH + global::StringTable.StringTable.Get(252));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), chap);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Resets the plain 9-point font after CreateHeaderTable left the header style active.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(0), 9f);

            nodes = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.Get(14536));
            // Declared outside the loop but reassigned on every element, so no value carries
            // between rows.
            decimal amount = 0;
            decimal quantity = 0;
            // i gives the displayed number starting at 1; with no filtering it always equals d +
            // 1.
            int i = 1;
            for (int d = 0; d < nodes.Count; d++)
            {
                XmlNode childnode = nodes[d];
                XmlElement childe = (XmlElement)childnode;
                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(2564)), 1, 1);
                pdfGenerate.AddToCell2_Left(childe.GetAttribute(global::StringTable.StringTable.Get(14506)), 1, 1);
                pdfGenerate.AddToCell2(childe.GetAttribute(global::StringTable.StringTable.Get(3948)));
                // decimal keeps the rounding exact. An empty attribute becomes a fallback string,
                // as Convert.ToDecimal throws FormatException on an empty string.
                amount = Convert.ToDecimal(childe.GetAttribute(global::StringTable.StringTable.Get(4128)) == "" ? global::StringTable.StringTable.Get(408) : childe.GetAttribute(global::StringTable.StringTable.Get(4128)));
                quantity = Convert.ToDecimal(childe.GetAttribute(global::StringTable.StringTable.Get(3960)) == "" ? global::StringTable.StringTable.Get(408) : childe.GetAttribute(global::StringTable.StringTable.Get(3960)));
                // Amounts round to two places and quantities to three, with ties away from zero:
                // 2.675 gives 2.68 and 1.2345 gives 1.235.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }

            // No total row is added; the table goes in before NewSectionPage is called.
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
