/*
 * Writes a four-column PDF table for the elements selected by a path built from gc.strDwgcBH,
 * copying two attribute values per row without converting them. WriteSummarySection sets up the
 * section heading and two label lines, creates the table and sets an 11-point font. It then sends
 * each selected element to AddItemRow or AddTotalRow according to one attribute. Neither row
 * writer calls SetFont, so their cells use whatever font was last set before the loop. The table
 * joins the section only after every element has been written.
 */
namespace Pdf.Reports.Summary {
    internal class SummarySectionWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate oDocument)
        {
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10136), 10f, 1);
            // Relative widths 1:4:2:2 give the second column 4/9 of the width and the last two 2/9
            // each.
            float[] iWidth = new float[4]
            {
                1f,
                4f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable table = oDocument.CreatePDFTable(4, iWidth);
            // The four title cells written next form the single header row.
            table.HeaderRows = 1;
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(10144));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(10152));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(10164));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(10182));
            return table;
        }
        private static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate oDocument,System.Xml.XmlElement oLXHLCNodeInfo,int iRowID)
        {
            // The first two cells are written as-is, and the two value cells are right-aligned
            // strings taken unchanged from the element.
            oDocument.AddToCell2(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10204)));
            oDocument.AddToCell2_Left(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10212)), 1, 1);
            oDocument.AddToCell2_Right(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10220)), 1, 1);
            oDocument.AddToCell2_Right(oLXHLCNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10228)), 1, 1);
        }
        private static void AddTotalRow(Alvorio.ZTB.Core.PDFGenerate oDocument,System.Xml.XmlElement oNodeInfo,int iRowID)
        {
            // The label gets 1 and 2, and two value cells follow. Since 2 + 1 + 1 = 4, the row
            // spans the table.
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(10238), 1, 2);
            oDocument.AddToCell2_Right(oNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10274)), 1, 1);
            oDocument.AddToCell2_Right(oNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10282)), 1, 1);
        }
        public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate oDocument,ElvaLio.GlobalCache gc)
        {
            System.Xml.XmlNode xmlNode = gc.ReadNode(ResourceStrings.StringDecoder.se(10292));
            System.Xml.XmlElement oNodeInfo = (System.Xml.XmlElement)xmlNode;
            int iRowID = 1;
            iTextSharp.text.Section s = oDocument.CreateSection(ResourceStrings.StringDecoder.se(10318), 1, gc.chap);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10342), 16f, 1);
            oDocument.AddInSection(oDocument.CreateParagraph(1, ResourceStrings.StringDecoder.se(10350)), s);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10374), 12f, 1);
            iTextSharp.text.Phrase phrase = oDocument.CreatePhrase(ResourceStrings.StringDecoder.se(10382));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10396), 12f);
            // The attribute is read through an indexer. If it is missing, .Value throws a
            // NullReferenceException before anything is added.
            iTextSharp.text.Chunk chunk = oDocument.CreateChunk(gc.ReadNode(ResourceStrings.StringDecoder.se(10404) + gc.strDwgcBH + ResourceStrings.StringDecoder.se(10482)).ParentNode.Attributes[ResourceStrings.StringDecoder.se(10490)].Value + ResourceStrings.StringDecoder.se(10506) + gc.strDwgcMC + ResourceStrings.StringDecoder.se(10512));
            oDocument.AddInSection(oDocument.AddChunk(phrase, chunk), s);
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10518), 12f, 1);
            phrase = oDocument.CreatePhrase(ResourceStrings.StringDecoder.se(10526));
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10544), 12f);
            chunk = oDocument.CreateChunk(oNodeInfo.GetAttribute(ResourceStrings.StringDecoder.se(10552)));
            oDocument.AddInSection(oDocument.AddChunk(phrase, chunk), s);
            iTextSharp.text.pdf.PdfPTable table = CreateTable(oDocument);
            // This is the font every data and total cell uses, since the row writers do not set
            // one.
            oDocument.SetFont(ResourceStrings.StringDecoder.se(10564), 11f);
            System.Xml.XmlNodeList xmlNodeList = gc.ReadNodes(ResourceStrings.StringDecoder.se(10572) + gc.strDwgcBH + ResourceStrings.StringDecoder.se(10650));
            // The foreach casts each selected node to XmlElement, so a non-element match throws an
            // InvalidCastException.
            foreach(System.Xml.XmlElement xmlElement in xmlNodeList)
            {
                // The test runs per element in document order. A total row is written wherever
                // such an element appears, and more than one total row is possible.
                if (xmlElement.GetAttribute(ResourceStrings.StringDecoder.se(10682)) != ResourceStrings.StringDecoder.se(10696))
                {
                    SummarySectionWriter.AddItemRow(oDocument, xmlElement, iRowID);
                    iRowID = (iRowID + 1);
                }
                else
                {
                    SummarySectionWriter.AddTotalRow(oDocument, xmlElement, iRowID);
                    iRowID = (iRowID + 1);
                }
            }
            // Added only after the loop, so the section receives all rows together. NewSectionPage
            // follows.
            oDocument.AddInSection(table, s);
            oDocument.NewSectionPage(s);
        }
    }
}
