/*
 * Builds the same layout as CredentialSectionBdh: two 18-point headings, a 9-point line, and a
 * ten-column table, followed by NewSectionPage. The table has a header row plus one row per
 * element selected from globalCache.doc_temp. The line under the headings differs, showing only
 * strDwgcMC. Header and body cells are added through pdfGenerate without naming the table, so
 * CreateHeaderTable runs before the loop and every pass adds exactly ten cells. The table is added
 * to the section after the loop.
 */
using Alvorio.ZTB.Core;

using iTextSharp.text;

using iTextSharp.text.pdf;

using System.Xml;

using System.Runtime.CompilerServices;



namespace App.Reports.Cover
{
    public class CredentialSectionDq
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(TextResources.StringTable.FdcRghE1Rx(320), 9f);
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
            // The ten header cells fill one row, so HeaderRows = 1 makes that row repeat at the
            // top of each page the table spans.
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
            Chunk ch = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ch), section);
            PdfPTable t = CredentialSectionDq.CreateHeaderTable(pdfGenerate);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(TextResources.StringTable.FdcRghE1Rx(1830));
            // When no nodes match, the loop does not run and the table keeps only its header row.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                // Each selected node must be an element; any other node type makes this cast
                // throw.
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1882)));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1890)));
                // Two attributes joined around a fixed separator fill the wide third column and
                // are left-aligned.
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1902)) + TextResources.StringTable.FdcRghE1Rx(1910) + xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(1916)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(444)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(452))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2000))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2012))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(2024))), 1, 1);
                // The ninth cell is always empty; without it the last attribute would shift into
                // the first column of the next row.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(TextResources.StringTable.FdcRghE1Rx(476)), 1, 1);
            }
            // The table is added only now, after the cells for every row are in, so the section
            // receives the finished table.
            pdfGenerate.AddInSection(t, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
