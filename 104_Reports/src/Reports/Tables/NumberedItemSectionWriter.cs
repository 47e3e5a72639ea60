/*
 * Writes a PDF section that lists flagged XML nodes in a ten-column table with consecutive row
 * numbers. CreateTable builds a two-level header: two plain cells, then a nested seven-column
 * table spanning seven columns under a shared caption, then a last cell. WriteSbfl adds the
 * heading and caption lines, then one row per node whose flag attribute equals the marker value.
 * It formats seven amount attributes with ConvertJE and adds the finished table to the section.
 */
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;

namespace Reports.Tables
{
    public class NumberedItemSectionWriter
    {

        static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 10, 1);
            // Ten widths for ten columns summing to 23: the number column gets 1/23, the name
            // column 6/23, and each remaining column 2/23.
            float[] w = { 1, 6, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable t = o.CreatePDFTable(10, w);
            t.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(14562));
            // The seven widths match the seven sub-headings, so the nested table lines up with the
            // seven amount columns of the outer table.
            float[] wi = { 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable u = o.CreatePDFTable(wi);
            // This caption spans all seven nested columns, forming a top header row above the
            // seven sub-heading cells.
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(15084), 1, 7));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(13122)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(13146)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(14602)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(12962)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(12996)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(13020)));
            u.AddCell(o.CreateCell2(StringResources.StringTable.GetString(13056)));
            // The nested table fills seven outer columns, so the header row has 2 + 7 + 1 = 10
            // cells.
            o.AddToCell2(u, 1, 7);
            o.AddToCell2(StringResources.StringTable.GetString(92));
            return t;
        }
        public static void WriteSbfl(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlElement element)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(15126), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(15126)), section);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1632) + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(216) + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.GetString(1626)), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            XmlNodeList nodelist = element.SelectNodes(StringResources.StringTable.GetString(14648));
            // Counts only the rows actually written, so numbering stays consecutive when nodes are
            // skipped. For example, if only the first and third nodes qualify, they are numbered 1
            // and 2.
            int seed = 1;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement element1 = (XmlElement)node;
                if (element1.GetAttribute(StringResources.StringTable.GetString(10066)) == StringResources.StringTable.GetString(1734))
                {
                    pdfGenerate.AddToCell2((seed++).ToString());
                    pdfGenerate.AddToCell2_Left(element1.GetAttribute(StringResources.StringTable.GetString(1746)), 1, 1);
                    // Seven amount columns in the order of the nested header's sub-headings, each
                    // formatted by ConvertJE and right-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12664))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12674))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12504))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(14680))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12598))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12608))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute(StringResources.StringTable.GetString(12630))), 1, 1);
                    // The last column is right-aligned like the amounts but shows its attribute as
                    // raw text without ConvertJE.
                    pdfGenerate.AddToCell2_Right(element1.GetAttribute(StringResources.StringTable.GetString(168)), 1, 1);
                }
            }
            // The table joins the section only after all rows are written, and the section ends
            // with a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    };
}
