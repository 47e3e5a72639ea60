/*
 * Writes the section that lists labour, material and machine quantities. It opens a section under
 * globalCache.chap with a title and a line giving the unit project name and number. It then
 * appends rows to one eight-column table from four element lists in globalCache.doc_temp, read in
 * a fixed order: RWPZ, JSXM, SBJL, then SBZJ. Each row holds a running number and seven attribute
 * strings copied as stored, with no parsing, rounding or formatting. The table joins the section
 * after all four loops, and NewSectionPage is called last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace App.Reports
{
    public class MainMaterialReport
    {
        /// <summary>
        /// Creates the table and its heading row under the bold header font. WriteZycl_New sets the
        /// font again after this call, so data rows are written under a different setting from the
        /// headings.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("SimHei", 9f, 1);
            float[] widths = new float[]
			{
				1f,
				3f,
				5f,
				4f,
				2f,
				3f,
				3f,
				3f
			};
            PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            // HeaderRows = 1 makes iText repeat the heading row at the top of each page the table
            // spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("资源编码");
            pdfGenerate.AddToCell2("资源名称");
            pdfGenerate.AddToCell2("单    位");
            pdfGenerate.AddToCell2("数 量");
            pdfGenerate.AddToCell2("不含税单价(元)");
            pdfGenerate.AddToCell2("不含税合价(元)");
            pdfGenerate.AddToCell2("备 注");
            return table;
        }

        public static void WriteZycl_New(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("3 人、材、机数量统计表", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "3 人、材、机数量统计表"), section);
            pdfGenerate.SetFont("SimHei", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\u3000\u3000" + globalCache.strDwgcBH + "\u3000\u3000第    页");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9f);
            // num is shared by all four loops and never reset, so numbering runs on across the
            // sources. With 3 RWPZ and 2 JSXM elements, the JSXM rows are numbered 4 and 5.
            int num = 1;
            // An empty node set adds no rows. A missing attribute comes back from GetAttribute as
            // an empty string, giving an empty cell value.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("RWPZS/RWPZ");
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node;
                pdfGenerate.AddToCell2((num++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                // Price and total values go in as raw attribute text, whereas the equipment list
                // passes its values through TrimDouble and ConvertJE.
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("FTZDJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BHSHJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BZ"), 1, 1);
            }
            // JSXM rows follow straight after the RWPZ rows in the same table, with no subheading
            // or break between the groups.
            xmlNodeList = globalCache.doc_temp.SelectNodes("JSXMS/JSXM");
            foreach (XmlNode node2 in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node2;
                pdfGenerate.AddToCell2((num++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("FTZDJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BHSHJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BZ"), 1, 1);
            }
            // This is the same SBJL list that the equipment-list section reads, so equipment rows
            // appear in both sections.
            xmlNodeList = globalCache.doc_temp.SelectNodes("SBJLS/SBJL");
            foreach (XmlNode node3 in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node3;
                pdfGenerate.AddToCell2((num++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("FTZDJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BHSHJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BZ"), 1, 1);
            }
            // The parent element here is SBZJF. XPath names must match exactly, so a document that
            // uses a different parent name yields no rows from this loop.
            xmlNodeList = globalCache.doc_temp.SelectNodes("SBZJF/SBZJ");
            foreach (XmlNode node4 in xmlNodeList)
            {
                XmlElement xmlElement = (XmlElement)node4;
                pdfGenerate.AddToCell2((num++).ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYBH"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("ZYDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ZYSL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("FTZDJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BHSHJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("BZ"), 1, 1);
            }
            // The table is added only once rows from all four sources are in. NewSectionPage is
            // then called for this section.
            pdfGenerate.AddInSection(pdfTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
