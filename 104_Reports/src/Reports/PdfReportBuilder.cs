/*
 * Builds one PDF section that lists selected XML elements as rows of an eight-column table.
 * AppendDetailSection creates a section under x.chap and writes a heading and a labelled value
 * from x.strDwgcMC. It then gets a table from CreateDetailTable and adds one row per element in
 * x.doc_temp whose attribute matches a given text. Cells are added through o without naming the
 * table, so the cell sequence must follow the column order. SetFont changes o's state for all
 * later text.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;

namespace Reports
{
    class PdfReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate o)
        {
            o.SetFont(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3144), 9);
            // Relative widths: the eight values sum to 18, so the first column gets 1/18 of the
            // table width and each 3 gets 3/18.
            float[] columnWidths = new float[] { 1, 3, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(8, columnWidths);
            // The first row repeats at the top of each page when iTextSharp splits the table.
            table.HeaderRows = 1;
            // These eight calls fill the header row, one cell per column.
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3152));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(8412));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6810));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(25756));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6818));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6826));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6834));
            o.AddToCell2(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6842));
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppendDetailSection(PDFGenerate o, ElvaLio.GlobalCache x)
        {
            iTextSharp.text.Section section = o.CreateSection(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(35574), 1, x.chap);
            o.SetFont(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3144), 18, 1);
            o.AddInSection(o.CreateParagraph(1, vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(35574)), section);
            // Switches back from the size 18 heading font, so the label and table text use size 9.
            o.SetFont(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3144), 9);
            o.AddInSection(o.AddChunk(o.CreatePhrase(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3236)), o.CreateChunk(x.strDwgcMC)), section);
            PdfPTable table = CreateDetailTable(o);
            XmlNodeList nodes = x.doc_temp.SelectNodes(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6914));
            // Counts only matching elements, separately from i, so skipped nodes leave no gaps in
            // the numbering.
            int rowNumber = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                // The cast throws InvalidCastException if the query selects a node that is not an
                // element.
                XmlElement element = (XmlElement)node;
                if (element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(9080)) == vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(4352))
                {
                    // Post-increment: the first matching row shows 1, the next 2.
                    o.AddToCell2((rowNumber++).ToString());
                    o.AddToCell2(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(8770)));
                    o.AddToCell2(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(3318)), 0, vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(163282), 1, 1);
                    o.AddToCell2(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(9198)), 0, vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(163282), 1, 1);
                    o.AddToCell2(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6986)));
                    // An empty attribute is replaced by fallback text before conversion. Any other
                    // non-numeric text still throws FormatException under the current culture.
                    decimal amount = System.Convert.ToDecimal(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6994)) == "" ? vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(1808) : element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6994)));
                    // These three columns are right-aligned and formatted through ConvertJE.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(6994))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(7002))), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(vOJMcdGuGU4DVQD0Khs.ReportText.qfWfGIQUWb(7010))), 1, 1);
                }
            }
            // The table is added only after all rows are filled, then a new page follows the
            // section.
            o.AddInSection(table, section);
            o.NewSectionPage(section);
        }
    }
}
