/*
 * Builds a section under globalCache.chap with a title, a name line and a seven-column table. The
 * table gets one row for each zk_item element anywhere in doc_temp that has a non-empty CZBHDW
 * attribute. Row numbers come from each element's iRowNo attribute, not from a counter. Numeric
 * columns go through PDFGenerate.ConvertJE and are right-aligned. The section page is closed once
 * the table is in the section.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using PdfWriterDialog2;

namespace Reports.Pdf2
{
    public class ItemListSectionWriter
    {
        private static int sxh = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetTable1(PDFGenerate o, GlobalCache s)
        {
            o.SetFont(STR.szSimsunBase, 9, Font.BOLD);

            // Relative widths out of 17 units; the name column takes 6.
            float[] colsWidth = { 1, 6, 2, 2, 2, 2, 2 };
            PdfPTable mGrid = o.CreatePDFTable(7, colsWidth);
            mGrid.HeaderRows = 1;
            o.AddToCell2(STR.SerialNumber);
            o.AddToCell2(STR.tzname);
            o.AddToCell2(STR.unit);

            o.AddToCell2(STR.colnumber);

            o.AddToCell2(STR.colb);//单价
            o.AddToCell2(STR.colc);
            o.AddToCell2(STR.remark);
            return mGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section pSection = pdfGenerate.CreateSection(STR.CLZG, 1, globalCache.chap);
            pdfGenerate.SetFont(STR.szSimsunBase, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, STR.CLZG), pSection);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            Phrase pPh = pdfGenerate.CreatePhrase(STR.fontpx9);
            Chunk pC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPh, pC), pSection);

            //End: 工程概况
            //Begin: 材料主表
            PdfPTable mGrid = GetTable1(pdfGenerate, globalCache);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            // "//" searches the whole document in document order; in XPath 1.0, @CZBHDW!='' is
            // false when the attribute is missing, so only elements that carry a non-empty CZBHDW
            // are listed.
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(  "//zk_item[@CZBHDW!='']");
            foreach (XmlNode xn in xnl)
            {
                XmlElement xe = (XmlElement)xn;
                // Seven cells per element, matching the seven columns, so every row is complete;
                // the serial cell is the stored iRowNo text as is.
                pdfGenerate.AddToCell2(xe.GetAttribute(STR.iRowNo));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(STR.CZBHDW), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute(STR.CWFL1));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(STR.L4BSL)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(STR.BJ3)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(STR.BJ3HS)), 1, 1);
                // L4BFZYQ fills the remark column, left-aligned.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(STR.L4BFZYQ), 1, 1);
            }
            // The table is added only after all rows are written, then the section page is closed.
            pdfGenerate.AddInSection(mGrid, pSection);
            pdfGenerate.NewSectionPage(pSection);
            //End: 材料主表
        }
    }
}
