/*
 * Builds the document-sales section of a PDF report: a bold title, a line naming the bid section
 * from globalCache, and a two-column table whose rows come from data elements under the
 * SerialControl sheet of the temporary XML. The header row is written first. RecuGraphData then
 * walks the XML depth-first and appends cells. Only after that is the table placed in the section
 * and NewSectionPage called. Every heading and cell goes through pdfGenerate, so the font set by
 * its last SetFont call is shared state between these methods.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Collections;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports3
{
    /// <summary>
    /// Write the bid documents 文件销售情况
    /// 输入参数：PDFGenerate pdfGenerate
    /// </summary>
    public class GfsjReportWriter
    {

        /// <summary>
        /// Creates the two-column table (width ratio 1:5, so the title column gets five sixths of
        /// the width) and writes its header row in bold; HeaderRows = 1 makes that row repeat on
        /// each page the table spans.
        /// </summary>
        static PdfPTable _CreateHeadTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSong_Light, 9, Font.BOLD);
            float[] widths = { 1, 5f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(2, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("文件标题");
            return table;
        }

        /// <summary>
        /// 标段文件购买情况
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("文件销售情况", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.STSong_Light, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "文件销售情况"), section);

            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);
            Phrase p1 = pdfGenerate.CreatePhrase("所购买的招标文件");
            // The two globalCache strings are joined with six spaces around the middle one and
            // appended as a chunk after the phrase, giving a single line of text.
            Chunk cBDMC = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      " + globalCache.strDwgcBH + "      标段招标文件");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, cBDMC), section);

            //內容1
            PdfPTable tGFSJ = _CreateHeadTable(pdfGenerate);
            // Resets to the regular 9-point font, because _CreateHeadTable left it bold and the
            // data cells would otherwise inherit bold text.
            pdfGenerate.SetFont(BaseFont.STSong_Light, 9);

            // Picks the sheet whose name attribute is SerialControl; RecuGraphData reads its
            // children directly, so this node has to exist.
            XmlNode lsNode = globalCache.ReadNode_Temp("DataGroups/DataGroup/Sheet[@name='SerialControl']");

            ArrayList alRow = new ArrayList();
            RecuGraphData(alRow, lsNode, pdfGenerate);

            XmlNode waitAddChild = null;

            foreach (XmlNode n3 in alRow)
            {
                XmlNode nParPar = null;
                if (n3.ParentNode != null && n3.ParentNode.Name == "data")
                {
                    if (n3.ParentNode.ParentNode != null && n3.ParentNode.ParentNode.Name == "data")
                        nParPar = n3.ParentNode.ParentNode;
                    else
                        nParPar = n3.ParentNode;
                }
                else
                    nParPar = null;

                if (waitAddChild != nParPar)
                {
                    waitAddChild = nParPar;
                }

                XmlElement eRow = (XmlElement)n3;
            }

            // The table is added only after every row has been appended, and the section is then
            // passed to NewSectionPage.
            pdfGenerate.AddInSection(tGFSJ, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Appends one two-cell row per data element below n, in pre-order: a parent's row comes
        /// before the rows of its nested data elements. For example, data A holding data B,
        /// followed by sibling C, gives rows A, B, C. F_2 is left-aligned.
        /// </summary>
        static void RecuGraphData(ArrayList al, XmlNode n, PDFGenerate pdfGenerate)
        {
            foreach (XmlNode n2 in n.SelectNodes("data"))
            {
                XmlElement e2 = (XmlElement)n2;
                pdfGenerate.AddToCell2(e2.GetAttribute("F_1"));
                pdfGenerate.AddToCell2_Left(e2.GetAttribute("F_2"), 1, 1);
                RecuGraphData(al, n2, pdfGenerate);
            }
        }
    }
}
