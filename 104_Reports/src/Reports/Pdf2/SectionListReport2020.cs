/*
 * Adds a section under globalCache.chap with a six-column table built from globalCache.doc_temp:
 * every child of each top-level node whose attribute matches one fixed value becomes a row. Each
 * row has three attribute texts (the second left-aligned), an amount formatted by
 * PDFGenerate.ConvertJE, and two empty right-aligned cells. A closing row of a five-column cell
 * plus an empty cell follows, and the section then starts a new page. The cell calls name no
 * table, so their order between CreateRow1_JRGJX and AddInSection matters.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports.Pdf2
{
    public class SectionListReport2020
    {
        private static PdfPTable CreateRow1_JRGJX(PDFGenerate o)
        {
            o.SetFont("NDE5YjYs", 9, 1);
            //给定表列宽
            float[] fArrRow = { 2,5,2,2,2,2 };
            PdfPTable newTable = o.CreatePDFTable(6, fArrRow);
            newTable.HeaderRows = 1;
            o.AddToCell2("MzQ3MjA0");
            o.AddToCell2("NDcxNzE0");
            o.AddToCell2("MzA2Mjg");
            o.AddToCell2("MzUwMjg");
            o.AddToCell2("NDA2NjQ2");
            o.AddToCell2("NTUyNjQ4");
            return newTable;
        }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section oSec = pdfGenerate.CreateSection("MTYxMDIw", 1, globalCache.chap);
            pdfGenerate.SetFont("NDE5YjYs", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "MTYxMDIw"), oSec);
            pdfGenerate.SetFont("NDE5YjYs", 9);
            Phrase pt1 = pdfGenerate.CreatePhrase("MTU5NDgy");
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pt1, ck1), oSec);
            PdfPTable newTable = CreateRow1_JRGJX(pdfGenerate);
            pdfGenerate.SetFont("NDE5YjYs", 9);
            // SelectSingleNode returns null when nothing matches, and reading ChildNodes below
            // would then throw NullReferenceException.
            XmlNode jrgjx_node = globalCache.doc_temp.SelectSingleNode("LzE2MDQzMg");
            foreach (XmlNode node in jrgjx_node.ChildNodes)
            {
                // The cast throws InvalidCastException on a comment or text child; a missing
                // attribute reads as an empty string, so such elements are simply not matched.
                XmlElement node_ = (XmlElement)node;
                if (node_.GetAttribute("NjgxNTQ=") == "NjU5Ng=")
                {
                    // Every child of a matched node becomes a row, with no further filter; a
                    // non-element child here also fails the foreach cast.
                    foreach (XmlElement cailiao in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(cailiao.GetAttribute("MTYwNDUy"));
                        pdfGenerate.AddToCell2_Left(cailiao.GetAttribute("MTU3Njg"), 1, 1);
                        pdfGenerate.AddToCell2(cailiao.GetAttribute("MTU3Njky"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cailiao.GetAttribute("MTU3NzAw")), 1, 1);
                        // Six cells per row keep the table aligned, because iTextSharp fills cells
                        // in sequence; one fewer would shift every later cell one column left.
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }
            pdfGenerate.AddToCell2("Nzg=", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(newTable, oSec);
            pdfGenerate.NewSectionPage(oSec);
        }
    }
}
