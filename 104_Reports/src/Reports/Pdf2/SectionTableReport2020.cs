/*
 * Adds a section under globalCache.chap with a six-column table: every child of each top-level
 * node of globalCache.doc_temp whose attribute matches one fixed value yields a row of three
 * attribute texts, a ConvertJE-formatted amount and two empty right-aligned cells. A closing row
 * of a five-column cell plus an empty cell follows, then the section starts a new page. Cells are
 * added with no table argument, so they must come after CreateRow1_JRGJX and before AddInSection.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports.Pdf2
{
    public class SectionTableReport2020
    {
		private static PdfPTable CreateRow1_JRGJX(PDFGenerate o)
        {
            o.SetFont("NDE5YjYs", 9, 1);
            //给定表列宽
            float[] fArrRow = { 2,5,2,3,3,2 };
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
public static void WriteJrgjx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section oSec = pdfGenerate.CreateSection("MTYwNDk2", 1, globalCache.chap);
            pdfGenerate.SetFont("NDE5YjYs", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "MTYwNDk2"), oSec);
            pdfGenerate.SetFont("NDE5YjYs", 9);
            Phrase pt1 = pdfGenerate.CreatePhrase("MTU5NDgy");
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pt1, ck1), oSec);
            PdfPTable newTable = CreateRow1_JRGJX(pdfGenerate);
            pdfGenerate.SetFont("NDE5YjYs", 9);
            // If no node matches, SelectSingleNode returns null and the loop throws
            // NullReferenceException.
            XmlNode jrgjx_node = globalCache.doc_temp.SelectSingleNode("LzE2MDQzMg");
            foreach (XmlNode node in jrgjx_node.ChildNodes)
            {
                // Any non-element child, such as a comment, makes this cast throw
                // InvalidCastException.
                XmlElement node_ = (XmlElement)node;
                if (node_.GetAttribute("NjgxNTQ=") == "NDc4NjQ=")
                {
                    // All children of a matched node are listed, with no further filter.
                    foreach (XmlElement cailiao in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(cailiao.GetAttribute("MTYwNDUy"));
                        pdfGenerate.AddToCell2_Left(cailiao.GetAttribute("MTU3Njg"), 1, 1);
                        pdfGenerate.AddToCell2(cailiao.GetAttribute("MTU3Njky"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cailiao.GetAttribute("MTU3NzAw")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
                }
            }
            // The five-column cell and the empty cell after it fill the six columns, so no amount
            // total is shown.
            pdfGenerate.AddToCell2("Nzg=", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(newTable, oSec);
            pdfGenerate.NewSectionPage(oSec);
        }
    }
}
