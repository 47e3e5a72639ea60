/*
 * Builds one section of a PDF report from a tree of XML elements. WriteDetailSection creates a
 * section in the cached chapter and writes a title and a label line built from two cached strings.
 * It then creates a seven-column table, whose header row CreateTable writes. AddNodeRows walks the
 * cached XML document depth-first and writes one row per matching element through AddItemRow, with
 * a single row counter shared by reference. AddTotalRow then appends a closing row from a
 * separately read node. Every cell goes in through the PDFGenerate object, the table is handed to
 * the section only after its last row, and the chapter is added last.
 */
namespace Pdf.Reports.Detail {
    internal class DetailReportWriter
    {
        private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate oDocument)
        {
            oDocument.SetFont(ResourceStrings.StringDecoder.se(269008), 10f, 1);
            // Relative widths sum to 16, so the second column gets 4/16 of the table width and
            // each of the other six gets 2/16.
            float[] iWidth = new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            iTextSharp.text.pdf.PdfPTable table = oDocument.CreatePDFTable(7, iWidth);
            // Marking one header row means the seven titles written next form the header. Their
            // count must equal the 7 columns, or every later cell lands one position off.
            table.HeaderRows = 1;
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269016));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269024));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269042));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269050));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269058));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269072));
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269086));
            return table;
        }

        /// <summary>
        /// Writes the seven cells of one row in column order. The three amount cells go through
        /// ConvertF2 and are the only ones given iRowID, together with their column index 3, 4 or
        /// 5.
        /// </summary>
        private static void AddItemRow(Alvorio.ZTB.Core.PDFGenerate oDocument, System.Xml.XmlElement oEleInfo, int iRowID)
        {
            oDocument.SetFont(ResourceStrings.StringDecoder.se(269094), 10f);
            oDocument.AddToCell2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269102)));
            oDocument.AddToCell2_Left(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269114)), 1, 1);
            oDocument.AddToCell2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269126)));
            oDocument.AddToCell2(ElvaLio.Common.ConvertF2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269134))), iRowID, 3, 1, 1, 1, 2);
            oDocument.AddToCell2(ElvaLio.Common.ConvertF2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269142))), iRowID, 4, 1, 1, 2, 2);
            oDocument.AddToCell2(ElvaLio.Common.ConvertF2(oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269150))), iRowID, 5, 1, 1, 2, 2);
            // If the element carries the attribute named by the first lookup, the status comes
            // from a second attribute, otherwise from a third. GetAttribute returns an empty
            // string for a missing attribute, so that case yields an empty cell rather than an
            // error.
            string strStatus = oEleInfo.HasAttribute(ResourceStrings.StringDecoder.se(269158)) ? oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269174)) : oEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269166));
            oDocument.AddToCell2_Left(strStatus, 1, 1);
        }

        private static void AddTotalRow(Alvorio.ZTB.Core.PDFGenerate oDocument, System.Xml.XmlElement oSumEleInfo, int iRowID)
        {
            oDocument.SetFont(ResourceStrings.StringDecoder.se(269182), 10f);
            // The label gets the arguments 1 and 5, and two cells follow. Since 5 + 1 + 1 = 7, the
            // row ends exactly at the table's width, which is why the last cell is written as
            // empty text.
            oDocument.AddToCell2(ResourceStrings.StringDecoder.se(269190), 1, 5);
            oDocument.AddToCell2(ElvaLio.Common.ConvertF2(oSumEleInfo.GetAttribute(ResourceStrings.StringDecoder.se(269198))));
            oDocument.AddToCell2("");
        }

        public static void WriteDetailSection(Alvorio.ZTB.Core.PDFGenerate i, ElvaLio.GlobalCache o)
        {
            // Passed by reference through the whole walk, so afterwards it holds one more than the
            // number of item rows written. With three rows it ends at 4.
            int iRowID = 1;
            iTextSharp.text.Section sc = i.CreateSection(ResourceStrings.StringDecoder.se(269206), 1, o.chap);
            i.SetFont(ResourceStrings.StringDecoder.se(269222), 16f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.StringDecoder.se(269230)), sc);
            i.SetFont(ResourceStrings.StringDecoder.se(269254), 12f, 1);
            iTextSharp.text.Phrase p = i.CreatePhrase(ResourceStrings.StringDecoder.se(269262));
            i.SetFont(ResourceStrings.StringDecoder.se(269276), 12f);
            // The label text is the two cached strings joined with fixed separators, and it is
            // added to the section as one phrase.
            iTextSharp.text.Chunk c = i.CreateChunk(o.strXMBH + ResourceStrings.StringDecoder.se(269284) + o.strXMMC + ResourceStrings.StringDecoder.se(269300));
            i.AddInSection(i.AddChunk(p, c), sc);
            iTextSharp.text.pdf.PdfPTable tb = CreateTable(i);
            i.SetFont(ResourceStrings.StringDecoder.se(269374), 11f);
            // Starts at the root element, which is never written itself; only matching descendants
            // become rows.
            AddNodeRows(o.doc_temp.DocumentElement, i, ref iRowID, ref tb, ref sc);
            System.Xml.XmlNode sumNode = o.ReadNode(ResourceStrings.StringDecoder.se(269382));
            // If ReadNode returns null, the cast yields null and the GetAttribute call inside
            // AddTotalRow throws a NullReferenceException.
            AddTotalRow(i, (System.Xml.XmlElement)sumNode, iRowID);
            
            // The table goes into the section only after the total row, so it is complete when
            // added.
            i.AddInSection(tb, sc);
            i.AddInChapter(o.chap, true);
        }

        public static void AddNodeRows(System.Xml.XmlNode XMLNode,Alvorio.ZTB.Core.PDFGenerate i, ref int iRowID,ref iTextSharp.text.pdf.PdfPTable tb,ref iTextSharp.text.Section sc)
        {
            // Children are visited in document order. A node that matches neither name is skipped
            // together with its whole subtree.
            foreach (System.Xml.XmlNode oNode in XMLNode.ChildNodes)
            {
                if (oNode.LocalName == ResourceStrings.StringDecoder.se(269460))
                {
                    // A node of the first kind is written before its children, then recursed into,
                    // giving pre-order numbering. With a parent holding two leaves, the parent
                    // gets 1, the leaves 2 and 3, and the next sibling 4.
                    AddItemRow(i, (System.Xml.XmlElement)oNode, iRowID);
                    iRowID = iRowID + 1;
                    AddNodeRows(oNode, i, ref iRowID, ref tb, ref sc);
                }
                if (oNode.LocalName == ResourceStrings.StringDecoder.se(269472))
                {
                    // A node of the second kind is written but never descended into, so anything
                    // beneath it does not appear.
                    AddItemRow(i, (System.Xml.XmlElement)oNode, iRowID);
                    iRowID = iRowID + 1;
                }
            }
        }
    }
}
