/*
 * Writes a PDF section that lists the bizItem children of the cached base XML in a 7-column table.
 * WriteListSection adds a heading and two identification lines and gets the header row from
 * BuildTable. It then adds one row for each bizItem, holding a sequence number and its txt, while
 * the four value cells always show asterisks.
 */
namespace ListReport
{
    using System.Xml;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal class ListSectionWriter
    {
        private static PdfPTable BuildTable(Alvorio.ZTB.Core.PDFGenerate t)
        {
            t.SetFont("TimesNewRoman", 10, 1);
            // The header has two plain cells, a nested block spanning four columns and a blank last cell.
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f, 1f };
            // The column count 2 + 4 + 1 = 7 matches the width array, and each data row below adds
            // exactly seven cells.
            PdfPTable table = t.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(102));
            t.AddToCell2(StringResources.Lookup.JkRcU10aKX(5814));

            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable valueTable = t.CreatePDFTable(widths);
            valueTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(5826), 1, 4));
            valueTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(5854)));
            valueTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(3858)));
            valueTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(5868)));
            valueTable.AddCell(t.CreateCell2(StringResources.Lookup.JkRcU10aKX(3876)));
            t.AddToCell2(valueTable, 1, 4);
            t.AddToCell2("");
            return table;
        }

        public static void WriteListSection(Alvorio.ZTB.Core.PDFGenerate t, ElvaLio.GlobalCache cache)
        {
            Section section = t.CreateSection("3.项目概况表", 1, cache.chap);
            t.SetFont("MicrosoftYaHei", 16, 1);
            t.AddInSection(t.CreateParagraph(1, "3.项目概况表"), section);

            t.SetFont("MicrosoftYaHei", 12, 1);

            // Empty paragraphs before and after the two identification lines space them from the
            // heading and the table.
            t.AddInSection(t.CreateParagraph(0,(""+"")), section);

            t.AddInSection(t.CreateParagraph(0, "投标编号： " + cache.strDwgcBH), section);
            t.AddInSection(t.CreateParagraph(0, "项目名称： " + cache.strDwgcMC), section);

            t.AddInSection(t.CreateParagraph(0, (""+"")), section);

            PdfPTable table = ListSectionWriter.BuildTable(t);

            int num = 1;

            XmlNode node = cache.ReadNode("base");

            // SelectNodes picks only direct bizItem element children, so the cast holds; with no
            // bizItem, the table has only its header row. No SetFont follows BuildTable, so the
            // rows use the font it set.
            foreach (XmlNode node2 in node.SelectNodes("bizItem"))
            {
                XmlElement element = (XmlElement)node2;

                t.AddToCell2((num++).ToString());
                t.AddToCell2_Left(element.GetAttribute("txt"));
                // These four cells fill the spanned value columns with a fixed run of asterisks,
                // whatever the element holds.
                t.AddToCell2_Right("************");
                t.AddToCell2_Right("************");
                t.AddToCell2_Right("************");
                t.AddToCell2_Right("************");
                t.AddToCell2("");
            }

            t.AddInSection(table, section);
            t.NewSectionPage(section);
        }
    }
}
