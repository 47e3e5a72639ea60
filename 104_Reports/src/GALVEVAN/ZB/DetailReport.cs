/*
 * Builds a detail section for the report: a title, a line with the project name and number from
 * the global cache, and an 18-column table with one row per Unit. getGCLQD prepares the table and
 * its header row. WriteGclqd1 then fills the data rows from globalCache.doc_temp, adds the table
 * to the section and calls NewSectionPage. Cells are pushed through pdfGenerate's AddToCell2
 * helpers in strict order, so the order of calls in both methods decides which value lands under
 * which heading.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace GALVEVAN.ZB
{
    public class DetailReport
    {
        /// <summary>
        /// Returns the table with only its header row built. That row holds 18 columns, two of
        /// whose cells are nested tables spanning 3 and 6 columns to give grouped sub-headings.
        /// HeaderRows = 1 makes iTextSharp repeat the row at the top of each page the table
        /// crosses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable getGCLQD(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, iTextSharp.text.Font.BOLD);
            // Relative widths for the 18 columns: the first is 3 units, the third 4 and the other
            // fifteen 2 each, so of 39 units the third column takes about a tenth of the width.
            float[] widths = new float[18]
            {
                3,
                2,
                4,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2,
                2
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(18, widths);
            pdfPTable.HeaderRows = 1;
            // Header cells are counted against the 18 columns: 3 single cells here, a 3-column
            // group, a 6-column group and 6 more single cells, giving 3 + 3 + 6 + 6 = 18.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(138260));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(136232));
            widths = new float[3]
            {
                2,
                2,
                2
            };
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            // The nested table's first cell spans its 3 columns as a group title, leaving the
            // three labels after it as sub-headings in the row below.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(12742), 1, 3));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138268)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138284)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138300)));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 3);
            widths = new float[6]
            {
                2,
                2,
                2,
                2,
                2,
                2
            };
            pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            // In the 6-column group the title spans all 6 columns. The next cell spans 4 columns,
            // and the two cells given 2, 1 take one column and two rows each beside it (4 + 1 + 1
            // = 6), so the four labels that follow fill the row under the 4-column cell.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(12762), 1, 6));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138316), 1, 4));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138324), 2, 1));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2536), 2, 1));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138334)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(2126)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4806)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(138346)));
            pdfGenerate.AddToCell2(pdfPTable2, 1, 6);
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(12808));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(138356));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(133230));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(138364));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(13020));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(9008));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGclqd1(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache)
        {
            // The section is attached to the chapter held in globalCache.chap, so that chapter has
            // to exist before this method runs.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(138372), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(138372)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase o = pdfGenerate.CreatePhrase("　");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　项目编号:" + globalCache.strDwgcBH + "　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, chunk), section);
            PdfPTable pdfPTable = getGCLQD(pdfGenerate, globalCache);
            // getGCLQD left the font at 9 point bold for the header; resetting it to regular here
            // keeps the data rows from being bold.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            // Takes the Unit children of every tableSection whose is_sectionSum is not '0'; the
            // not(...) form also keeps sections that have no is_sectionSum attribute.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/table/tableSection[not(@is_sectionSum='0')]/Unit");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // Each Unit adds exactly 18 cells, one per header column. Adding or removing a
                // call here without changing getGCLQD shifts every later cell out of line.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("ID"));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("code"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("name"));
                // Amounts pass through ConvertJE and are right-aligned, while ID, code and the
                // attribute named by string 136 use plain AddToCell2, and name is left-aligned.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("BQQDJ")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JCJQDJ")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GCLY")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("JSCS")));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(136)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("CGF")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPMJ")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPWCQK")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("HJGF")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPBDFY")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPQDBDFY")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPHTYS")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPJSYS")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPDWPSCDDFY")));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("GACPDWJSCDDFY")));
            }
            // The table is added to the section only after all rows are in, and NewSectionPage is
            // then called for that section.
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
