/*
 * Builds a PDF section from the child elements of an XML node selected for the current drawing,
 * one table row per element. BuildSummarySection writes the title and the drawing name and number
 * line, then starts a five-column table through CreateHeaderTable and fills it with AddXmlRow.
 * When FitPage reports that a new row no longer fits, the row is removed and the filled table is
 * put in the section. A new page then begins, and the row is written again into a fresh header
 * table.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using JelkNMwe91jT01802B8;
using ElvaLio;
using RbD3Z9drDHHmhQs44ff;
using System.Xml;

namespace SummaryPdfReports
{
    class XmlSummaryReport
    {
        /// <summary>
        /// Sets the 10-point header font, creates a five-column table with relative widths
        /// 1:4:2:2:3 and fills row 0 with its headings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Table CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.IRcjtmPgeL(0),10f, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f, };
            Table table = pdf.CreateTable(5, widths);
            pdf.AddToCell(StringTable.IRcjtmPgeL(8), 0, 0, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(4014), 0, 1, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(546), 0, 2, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(14838), 0, 3, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(90), 0, 4, 1, 1, 1);
            return table;
        }

        /// <summary>
        /// Copies five attributes into the given row. GetAttribute returns an empty string for an
        /// attribute the element lacks, so that cell stays blank.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddXmlRow(PDFGenerate pdf, XmlElement element, int row)
        {
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(414)), row, 0, 1, 1, 1, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(422)), row, 1, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(708)), row, 2, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(14940)), row, 3, 1, 1, 2, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(474)), row, 4, 1, 1, 0, 1);
        }

        //生成外购件表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildSummarySection(PDFGenerate pdf, GlobalCache s)
        {
            XmlNode node;
            int row = 1;

            Section section = pdf.CreateSection(StringTable.IRcjtmPgeL(14856), 1, s.chap);
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),16, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.IRcjtmPgeL(14856)), section);
 
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),12,1);
            Phrase p = pdf.CreatePhrase(StringTable.IRcjtmPgeL(232));
            pdf.SetFont(StringTable.IRcjtmPgeL(8646),12f);
            Chunk o = pdf.CreateChunk(s.strDwgcMC + StringTable.IRcjtmPgeL(246) + s.strDwgcBH + StringTable.IRcjtmPgeL(252));
            pdf.AddInSection(pdf.AddChunk(p, o), section);

            Table table = CreateHeaderTable(pdf);
            // CreateHeaderTable leaves the 10-point font in effect, so the 11-point body font must
            // be set after it.
            pdf.SetFont(StringTable.IRcjtmPgeL(0), 11f);
           
            node = DataQueries.selectNode(s, StringTable.IRcjtmPgeL(13992) + s.strDwgcBH + StringTable.IRcjtmPgeL(30554));
            // FitPage is called with 50 until the first page break and with 10 for every page
            // after it.
            int f = 50;
            // Every child node is cast to XmlElement, so the selected node may hold only element
            // children.
            foreach (XmlNode qitem in node.ChildNodes)
            {
                AddXmlRow(pdf, (XmlElement)qitem, row);
                row++;
                if (!pdf.FitPage(f))
                {
                    f = 10;
                    pdf.DeleteLastRow(); row = 1;
                    pdf.AddInSection(table, section);
                    pdf.NewPage();
                    table = CreateHeaderTable(pdf);
                    pdf.SetFont(StringTable.IRcjtmPgeL(0), 11f);              
                    AddXmlRow(pdf, (XmlElement)qitem, row);
                    row++;
                }
            }
            // Adds the last table, which may be partly filled. With no child elements it holds
            // only the header.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
