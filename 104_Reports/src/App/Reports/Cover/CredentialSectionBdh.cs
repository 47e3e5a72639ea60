/*
 * Adds a section to globalCache.chap with two 18-point heading paragraphs, a 9-point line built
 * from strXMMC and strDwgcMC, and a ten-column table. The table has one header row plus one row
 * per element selected from globalCache.doc_temp. The cells are added through pdfGenerate without
 * naming a table, so CreateHeaderTable must run before the loop, and each pass of the loop must
 * add exactly ten cells to keep the rows aligned. The table is placed in the section only after
 * all its rows are added, and NewSectionPage is called last.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;

using iTextSharp.text.pdf;

using System.Xml;

using System.Runtime.CompilerServices;



namespace App.Reports.Cover
{
    public class CredentialSectionBdh
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            // Ten relative widths sum to 21, so the third column, which later gets two joined
            // attributes, has 4/21 of the width (about 19%).
            float[] s = new float[]
            {
                1f,
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(10, s);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(328));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1558));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1568));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1588));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1596));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1604));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1622));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1642));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(1662));
            o.AddToCell2(TextResources.StringTable.FdcRghE1Rx(412));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(TextResources.StringTable.FdcRghE1Rx(1688), 1, globalCache.chap);
            pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(1762)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, TextResources.StringTable.FdcRghE1Rx(1800)), section);
            pdfGenerate.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(TextResources.StringTable.FdcRghE1Rx(524));
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strXMMC + TextResources.StringTable.FdcRghE1Rx(2036) + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ch), section);
            PdfPTable t = CredentialSectionBdh.CreateHeaderTable(pdfGenerate);
            // SelectNodes returns an empty list when nothing matches, which leaves a table with
            // only its header row.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.FdcRghE1Rx(1830));
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                // The cast throws InvalidCastException if the query selects a node that is not an
                // element, such as an attribute or a text node.
                XmlElement xmlElement = (XmlElement)xmlNode;
                // GetAttribute returns an empty string for an absent attribute, so a missing value
                // gives a blank cell rather than an error.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1882)));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1890)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1902)) + TextResources.StringTable.FdcRghE1Rx(1910) + xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1916)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(444)));
                // The four amounts go through ConvertJE and are right-aligned; with the empty cell
                // after them, each pass adds ten cells, one per column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2000))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2012))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2024))), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(476)), 1, 1);
            }
            pdfGenerate.AddInSection(t, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
