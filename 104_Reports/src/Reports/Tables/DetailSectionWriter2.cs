/*
 * Builds one PDF report section from an XML element: a heading, a few caption lines (two of them
 * append values from the shared GlobalCache), then a five-column table with two groups of rows.
 * CreateTable makes the table and writes its header row. WriteDetailSection then writes each
 * group's label row and its rows, and adds the table to the section. Every cell is written through
 * pdfGenerate with no table argument, so which table a cell lands in depends on call order. The
 * font set just before each run of cells decides their style.
 */
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;

namespace Reports.Tables
{
    public class DetailSectionWriter2
    {

        /// <summary>
        /// Returns the table with its header row written. The GlobalCache argument is not read
        /// here.
        /// </summary>
        static PdfPTable CreateTable(PDFGenerate o, GlobalCache s)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 10, 1);
            // Relative widths sum to 9, so the first column gets 1/9 of the table width and each
            // other column 2/9.
            float[] w = { 1, 2, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(5, w);
            // In iTextSharp the header rows repeat at the top of each page when the table breaks
            // across pages.
            t.HeaderRows = 1;
            // These five header cells fill exactly one row of the five-column table; the font is
            // bold 10 from the SetFont call above.
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(15010));
            o.AddToCell2(StringResources.StringTable.GetString(40));
            o.AddToCell2(StringResources.StringTable.GetString(15018));
            o.AddToCell2(StringResources.StringTable.GetString(92));
            return t;
        }
        public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(15034), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(15034)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            // Label row for the first group: a first-column marker, a left-aligned caption, then
            // three empty cells so the row still spans all five columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1734));
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(15054), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            // SelectSingleNode returns null when nothing matches, so this path must exist in the
            // element. The foreach casts every child to XmlElement, so a text or comment child
            // would throw.
            XmlNode node1 = element.SelectSingleNode(StringResources.StringTable.GetString(12096));
            foreach (XmlElement element1 in node1.ChildNodes)
            {
                // A child is kept only if its first attribute equals the marker value and its type
                // attribute is neither of two excluded values. It is also dropped in one more
                // case, when the type equals a third value and two other attributes both equal the
                // marker.
                if (element1.GetAttribute(StringResources.StringTable.GetString(12394)) == StringResources.StringTable.GetString(1734) && element1.GetAttribute(StringResources.StringTable.GetString(136)) != StringResources.StringTable.GetString(12946)
                    && element1.GetAttribute(StringResources.StringTable.GetString(136)) != StringResources.StringTable.GetString(15066)
                    && (!(element1.GetAttribute(StringResources.StringTable.GetString(136)) == StringResources.StringTable.GetString(12702) && element1.GetAttribute(StringResources.StringTable.GetString(152)) == StringResources.StringTable.GetString(1734))
                    || !(element1.GetAttribute(StringResources.StringTable.GetString(12452)) == StringResources.StringTable.GetString(1734)))
                )
                {
                    // Each data row leaves the first column blank, so only the group label rows
                    // carry a value there. The amount is formatted by ConvertJE and right-aligned.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                    pdfGenerate.AddToCell2(element1.GetAttribute(StringResources.StringTable.GetString(136)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12452))), 1, 1);
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
                }
            }
            // Label row for the second group, laid out like the first with three empty cells.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(3252));
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.GetString(15072), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            XmlNodeList nodelist1 = element.SelectNodes(StringResources.StringTable.GetString(14134));
            for (int i = 0; i < nodelist1.Count; i++)
            {
                XmlNode node = nodelist1[i];
                XmlElement element1 = (XmlElement)node;
                // Only matched nodes whose flag attribute equals the marker contribute; all of
                // their child elements are written as rows, with no further filter.
                if (element1.GetAttribute(StringResources.StringTable.GetString(10066)) == StringResources.StringTable.GetString(1734))
                {
                    foreach (XmlElement element2 in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                        pdfGenerate.AddToCell2(element2.GetAttribute(StringResources.StringTable.GetString(136)));
                        // The amount here comes from a different attribute than the first group's
                        // amount column.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringResources.StringTable.GetString(9258))), 1, 1);
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
                    }
                }
            }
            // The table joins the section only after all rows are written, and the section ends
            // with a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    };
}
