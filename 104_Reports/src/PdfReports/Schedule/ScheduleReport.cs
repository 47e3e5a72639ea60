/*
 * Renders a section with a title, the s.strDwgcMC and s.strDwgcBH line, and a ten-column table.
 * CreateHeaderTable builds the header, whose sixth to ninth columns come from two nested
 * two-column tables, each with a title over two subheadings. WriteSchedule takes every node one
 * path matches in s.doc_temp, skips those that meet a combined attribute test, and writes ten
 * cells for each remaining node. No total row is written.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ysl64xGnALLgvAfNrWR;

namespace PdfReports.Schedule
{
    internal class ScheduleReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            o.SetFont(StringTable.lNYx6hcx92(918), 9f, 1);
            // The widths add up to 19 units, and the third column, at 3, is the widest.
            float[] widths = new float[]
            {
                1f,
                2f,
                3f,
                1f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(10, widths);
            pdfPTable.HeaderRows = 1;
            PdfPCell cell = o.AddToCell2(StringTable.lNYx6hcx92(926));
            o.AddToCell2(StringTable.lNYx6hcx92(81208));
            o.AddToCell2(StringTable.lNYx6hcx92(1428));
            o.AddToCell2(StringTable.lNYx6hcx92(1436));
            o.AddToCell2(StringTable.lNYx6hcx92(1444));
            float[] widths2 = new float[]
            {
                2f,
                2f
            };
            // Each nested table has two columns. Its title cell is made with arguments 1, 2,
            // matching those columns, and the two subheading cells follow it.
            PdfPTable pdfPTable2 = o.CreatePDFTable(widths2);
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(81216), 1, 2));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(10730)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(10738)));
            // Each nested table is added with arguments 1, 2, so the header fills the ten columns
            // as five plain cells, two for each nested table, and one last cell.
            o.AddToCell2(pdfPTable2, 1, 2);
            widths2 = new float[]
            {
                2f,
                2f
            };
            pdfPTable2 = o.CreatePDFTable(widths2);
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(81226), 1, 2));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(10730)));
            pdfPTable2.AddCell(o.CreateCell2(StringTable.lNYx6hcx92(10738)));
            o.AddToCell2(pdfPTable2, 1, 2);
            o.AddToCell2(StringTable.lNYx6hcx92(81236));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSchedule(PDFGenerate o, ElvaLio.GlobalCache s)
        {
            Section section = o.CreateSection(StringTable.lNYx6hcx92(81244), 1, s.chap);
            o.SetFont(StringTable.lNYx6hcx92(918), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.lNYx6hcx92(81244)), section);
            o.SetFont(StringTable.lNYx6hcx92(918), 9f);
            Phrase emptyText = o.CreatePhrase(StringTable.lNYx6hcx92(990));
            Chunk data = o.CreateChunk(s.strDwgcMC + StringTable.lNYx6hcx92(8166) + s.strDwgcBH + StringTable.lNYx6hcx92(8172));
            o.AddInSection(o.AddChunk(emptyText, data), section);
            PdfPTable pdfPTable = ScheduleReport.CreateHeaderTable(o, s);
            o.SetFont(StringTable.lNYx6hcx92(918), 9f);
            // SelectNodes returns an empty list when nothing matches. The loop then writes no rows
            // and the table keeps only its header.
            var xmlNodeList = s.doc_temp.SelectNodes(StringTable.lNYx6hcx92(17312));
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                var xmlElement = (System.Xml.XmlElement)xmlNodeList[i];
                // flag is true only when the attribute at 3246 equals one of two strings and the
                // attribute at 14262 equals a third. Elements that meet both conditions are left
                // out of the table.
                bool flag = (xmlElement.GetAttribute(StringTable.lNYx6hcx92(3246)) == StringTable.lNYx6hcx92(1370) || xmlElement.GetAttribute(StringTable.lNYx6hcx92(3246)) == StringTable.lNYx6hcx92(3788)) && xmlElement.GetAttribute(StringTable.lNYx6hcx92(14262)) == StringTable.lNYx6hcx92(4094);
                if (!flag)
                {
                    // Columns one to four take attributes, and the fifth takes a right-aligned
                    // converted value. Six and seven stay empty under the first nested header,
                    // eight and nine take converted values under the second, and the tenth is
                    // empty.
                    o.AddToCell2(xmlElement.GetAttribute(StringTable.lNYx6hcx92(3208)));
                    o.AddToCell2(xmlElement.GetAttribute(StringTable.lNYx6hcx92(6154)));
                    o.AddToCell2(xmlElement.GetAttribute(StringTable.lNYx6hcx92(114490)));
                    o.AddToCell2(xmlElement.GetAttribute(StringTable.lNYx6hcx92(1274)));
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.lNYx6hcx92(1282))), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.lNYx6hcx92(3296))));
                    o.AddToCell2(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.lNYx6hcx92(5188))));
                    o.AddToCell2("");
                }
            }
            // The table is added to the section only after every row has been written, and before
            // NewSectionPage.
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }
    }
}
