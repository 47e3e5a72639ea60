/*
 * Adds a section under globalCache.chap listing, in a six-column table, the children of inner
 * nodes of globalCache.doc_temp: top-level children must match one attribute value, and the nodes
 * a fixed path selects inside them must match a second value of that attribute. Each such child
 * becomes a six-cell row, and one of its attributes is added to dZj. The closing row prints dZj
 * through PDFGenerate.ConvertJE, and the section then starts a new page.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Reports.Pdf2
{
    public class SectionTableReport30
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
            // A missing node leaves null here, and the loop below then throws
            // NullReferenceException.
            XmlNode jrgjx_node = globalCache.doc_temp.SelectSingleNode("MTU5NzE0");
			decimal dZj;
			dZj = 0;
            foreach (XmlNode node in jrgjx_node.ChildNodes)
            {
                XmlElement node_ = (XmlElement)node;
                if (node_.GetAttribute("MTIxNTY=") == "NDc4MA=")
                {
                    // The path is relative to node, so each outer node contributes only its own
                    // descendants.
                    XmlNodeList nl = node.SelectNodes("MTYwNDAy");
                    foreach (XmlElement node_1 in nl)
                    {
                        if (node_1.GetAttribute("MTIxNTY=") == "NDc4NjQ=")
                        {
                            // Each child becomes one row, in document order.
                            foreach (XmlElement cailiao in node_1.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(cailiao.GetAttribute("MTYwNDMy"));
                                pdfGenerate.AddToCell2_Left(cailiao.GetAttribute("MTk0"), 1, 1);
                                pdfGenerate.AddToCell2(cailiao.GetAttribute("OTAw"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cailiao.GetAttribute("OTA4")), 1, 1);
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                                // The summed attribute is not the displayed amount attribute, so
                                // the total can differ from that column. An empty value is
                                // replaced by a fixed literal before parsing; any other
                                // non-numeric text makes decimal.Parse throw FormatException,
                                // using the current culture.
                                dZj += decimal.Parse(cailiao.GetAttribute("NjU0Mg") == "" ? "NizQ=" : cailiao.GetAttribute("NjU0Mg"));
                                pdfGenerate.AddToCell2_Right("", 1, 1);
                            }
                        }
                    }
                }
            }
            // The five-column span plus the total cell on the next line makes the closing row six
            // cells wide.
            pdfGenerate.AddToCell2("Nzg=", 1, 5);
            // dZj.ToString() follows the current culture, so 12.5 may reach ConvertJE as "12,5".
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dZj.ToString()), 1, 1);
            pdfGenerate.AddInSection(newTable, oSec);
            pdfGenerate.NewSectionPage(oSec);
        }
    }
}
