/*
 * Adds a section under globalCache.chap with a six-column table drawn from two levels of
 * globalCache.doc_temp: top-level children matching one attribute value, then the nodes a fixed
 * path selects inside each, where the same attribute must match a second value. Every child of
 * those inner nodes becomes a six-cell row, and an attribute of each is summed into dZj. The
 * closing row shows that sum through PDFGenerate.ConvertJE before the section starts a new page.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports.Pdf2
{
    public class SectionSumReport30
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
            // A null result here, when no node matches, makes the loop below throw
            // NullReferenceException.
            XmlNode jrgjx_node = globalCache.doc_temp.SelectSingleNode("MTU5NzE0");
			decimal dZj;
			dZj = 0;
            foreach (XmlNode node in jrgjx_node.ChildNodes)
            {
                XmlElement node_ = (XmlElement)node;
                if (node_.GetAttribute("MTIxNTY=") == "NDc4MA=")
                {
                    // The path is evaluated relative to node, so only that node's own descendants
                    // are considered.
                    XmlNodeList nl = node.SelectNodes("MTYwNDAy");
                    foreach (XmlElement node_1 in nl)
                    {
                        if (node_1.GetAttribute("MTIxNTY=") == "NjU5Ng=")
                        {
                            // Rows appear in document order, outer node first, then inner node,
                            // then child.
                            foreach (XmlElement cailiao in node_1.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(cailiao.GetAttribute("MTYwNDMy"));
                                pdfGenerate.AddToCell2_Left(cailiao.GetAttribute("MTk0"), 1, 1);
                                pdfGenerate.AddToCell2(cailiao.GetAttribute("OTAw"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cailiao.GetAttribute("OTA4")), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                // The summed attribute differs from the one shown in the amount
                                // cell, so the total need not equal that column. An empty value is
                                // replaced by a fixed literal before parsing; other non-numeric
                                // text makes decimal.Parse throw FormatException under the current
                                // culture, which ends the report.
                                dZj += decimal.Parse(cailiao.GetAttribute("NjU0Mg") == "" ? "NizQ=" : cailiao.GetAttribute("NjU0Mg"));
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }
                }
            }
            // The five-column span plus the total cell on the next line closes the table with a
            // six-cell row.
            pdfGenerate.AddToCell2("Nzg=", 1, 5);
            // dZj.ToString() also uses the current culture, so 12.5 reaches ConvertJE as "12,5"
            // under a comma-decimal culture.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dZj.ToString()), 1, 1);
            pdfGenerate.AddInSection(newTable, oSec);
            pdfGenerate.NewSectionPage(oSec);
        }
    }
}
