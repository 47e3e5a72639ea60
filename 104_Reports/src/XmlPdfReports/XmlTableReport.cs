/*
 * Produces a PDF section with a nine-column table, one row per child element of an XML node chosen
 * by the current drawing number. BuildXmlSection writes the title and the drawing name and number
 * line, then builds rows with AddXmlRow under a header from CreateHeaderTable. After each row it
 * asks FitPage whether the page still has room. If not, it removes that row, places the finished
 * table, opens a new page and repeats the row in a new table, so each page carries its own header.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using JelkNMwe91jT01802B8;
using ElvaLio;
using RbD3Z9drDHHmhQs44ff;
using System.Xml;

namespace XmlPdfReports
{
    class XmlTableReport
    {
        /// <summary>
        /// Uses the 10-point header font and nine relative widths summing to 18, so the 3-wide
        /// third and fourth columns each get one sixth of the table width. The headings are written
        /// into row 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Table CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.IRcjtmPgeL(0),10, 1);
            float[] widths = new float[] { 1f, 2f, 3f, 3f,1f,2f,2f,2f,2f };
            Table table = pdf.CreateTable(9, widths);          
            pdf.AddToCell(StringTable.IRcjtmPgeL(8), 0, 0, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(15228), 0, 1, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(8454), 0, 2, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(8466), 0, 3, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(3436), 0, 4, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(558), 0, 5, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(808), 0, 6, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(4338), 0, 7, 1, 1, 1);
            pdf.AddToCell(StringTable.IRcjtmPgeL(90), 0, 8, 1, 1, 1);
          
            return table;
        }

        /// <summary>
        /// Maps nine attributes to columns 0 to 8. The sixth argument is 1 for the first and fifth
        /// columns, 0 for text and 2 for the three numeric columns. A missing attribute yields an
        /// empty cell, because GetAttribute returns an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddXmlRow(PDFGenerate pdf, XmlElement element, int row)
        {
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(414)), row, 0, 1, 1, 1, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(26232)), row, 1, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(422)), row, 2, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(436)), row, 3, 1, 1, 0, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(708)), row, 4, 1, 1, 1, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(716)), row, 5, 1, 1, 2, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(896)), row, 6, 1, 1, 2, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(6398)), row, 7, 1, 1, 2, 1);
            pdf.AddToCell(element.GetAttribute(StringTable.IRcjtmPgeL(474)), row, 8, 1, 1, 0, 1);
        }


        //生成设备配件单
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildXmlSection(PDFGenerate pdf, GlobalCache s)
        {
            XmlNode node;
            // Row 0 belongs to the header, so data rows start at 1.
            int row = 1;

            Section section = pdf.CreateSection(StringTable.IRcjtmPgeL(30370), 1, s.chap);
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),16f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.IRcjtmPgeL(30370)), section);
         
            pdf.SetFont(StringTable.IRcjtmPgeL(8638),12,1);
            iTextSharp.text.Phrase p = pdf.CreatePhrase(StringTable.IRcjtmPgeL(232));
            pdf.SetFont(StringTable.IRcjtmPgeL(8646),12f);
            iTextSharp.text.Chunk o = pdf.CreateChunk(s.strDwgcMC + StringTable.IRcjtmPgeL(246) + s.strDwgcBH + StringTable.IRcjtmPgeL(252));
            pdf.AddInSection(pdf.AddChunk(p, o), section);
            Table table = CreateHeaderTable(pdf);
            // Switches back to the 11-point body font, because CreateHeaderTable left the header
            // font set.
            pdf.SetFont(StringTable.IRcjtmPgeL(0), 11);         
            node = DataQueries.selectNode(s, StringTable.IRcjtmPgeL(13992) + s.strDwgcBH + StringTable.IRcjtmPgeL(30394));
            // The check uses 50 on the first page and 10 on later pages.
            int f = 50;
            foreach (XmlNode qitem in node.ChildNodes)
            {
                // The cast requires each child of the node to be an element. A text or comment
                // child would raise InvalidCastException.
                AddXmlRow(pdf, (XmlElement)qitem, row);
                row++;
                if (!pdf.FitPage(f))
                {
                    f = 10;
                    // The row that overflowed is removed first, so the table placed in the section
                    // ends with the last row that fit. Example: with rows 1 to 18 fitting and row
                    // 19 failing, 18 rows are placed, and the nineteenth element restarts as row 1
                    // on the next page.
                    pdf.DeleteLastRow(); row = 1;
                    pdf.AddInSection(table, section);
                    pdf.NewPage();
                    table = CreateHeaderTable(pdf);
                    pdf.SetFont(StringTable.IRcjtmPgeL(0), 11);                 
                    AddXmlRow(pdf, (XmlElement)qitem, row);
                    row++;
                }
            }
            // Places the final table even when the loop never ran, then starts a new page for the
            // section.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }

      }
}
