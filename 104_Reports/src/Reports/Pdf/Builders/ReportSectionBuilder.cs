/*
 * Renders one PDF chapter: a large title, a line that joins two unit strings from the cache, and a
 * four-column table. The table has one row per child element of a cached XML node, then one extra
 * row from a second node, then a total row. Amounts are summed as decimals while each row is
 * written. Each row writes exactly four cells, so the columns stay aligned.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using ElvaLio;

namespace Reports.Pdf.Builders
{
    internal class ReportSectionBuilder
    {
        /// <summary>
        /// Sets the font to style 1 at size 9 for the header cells only; the caller switches back
        /// to the default style before it writes data rows.
        /// </summary>
        static PdfPTable CreateHeaderTable(PDFGenerate generator)
        {
            generator.SetFont(StringResources.GetString(1932), 9f, 1);
            // These are relative widths, so the second column gets 4/9 of the table width.
            float[] widths =
{
                        1f,
                        4f,
                        2f,
                        2f
                    };
            PdfPTable table = generator.CreatePDFTable(4, widths);
            // The cell calls never receive the table, so they depend on the generator state that
            // CreatePDFTable set just before.
            generator.AddToCell2(StringResources.GetString(150394));
            generator.AddToCell2(StringResources.GetString(154));
            generator.AddToCell2(StringResources.GetString(1960));
            generator.AddToCell2(StringResources.GetString(14352));
            return table;
        }
        public static void BuildReport(PDFGenerate generator, GlobalCache cache)
        {
            decimal total;
            total = new decimal(0);
            Chapter chapter;
            Chunk chunk;
            chapter = generator.CreateChapter(StringResources.GetString(150402));
            generator.SetFont(StringResources.GetString(1932), 18f, 1);
            generator.AddInChapter(generator.CreateParagraph(1, StringResources.GetString(150402)), chapter);
            generator.SetFont(StringResources.GetString(1932), 9f);
            Phrase phrase;
            phrase = generator.CreatePhrase(StringResources.GetString(2032));
            chunk = generator.CreateChunk((cache.strDwgcMC + (StringResources.GetString(2054) + (cache.strDwgcBH + StringResources.GetString(2060)))));
            generator.AddInChapter(generator.AddChunk(phrase, chunk), chapter);
            PdfPTable table;

            table = CreateHeaderTable(generator);
            generator.SetFont(StringResources.GetString(1932), 9f);
            XmlNode node;
            node = cache.ReadNode(StringResources.GetString(150350));

            foreach( XmlElement item in node.ChildNodes)
            {
                generator.AddToCell2(item.GetAttribute(StringResources.GetString(24974)));
                generator.AddToCell2_Left(item.GetAttribute(StringResources.GetString(4282)), 1, 1);
                generator.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringResources.GetString(4726))), 1, 1);
                // An empty attribute is replaced by a fallback resource string before conversion,
                // because Convert.ToDecimal cannot parse an empty string; any other non-numeric
                // text throws a FormatException.
                total += Convert.ToDecimal((item.GetAttribute(StringResources.GetString(4726)) == "") ? StringResources.GetString(2224) : item.GetAttribute(StringResources.GetString(4726)));
                generator.AddToCell2_Left(item.GetAttribute(StringResources.GetString(8354)), 1, 1);

            }
            node = cache.ReadNode(StringResources.GetString(4534));
            XmlElement element;
            // The cast requires that the node read here is an element, because its attributes are
            // read below.
            element = (XmlElement)node;

            generator.AddToCell2(StringResources.GetString(150420));
            generator.AddToCell2_Left(StringResources.GetString(150428), 1, 1);
            // This amount joins the running total before the total row is written, so the final
            // figure covers every item row plus this extra row.
            total += Convert.ToDecimal((element.GetAttribute(StringResources.GetString(150448)) == "") ? StringResources.GetString(2224) : element.GetAttribute(StringResources.GetString(150448)));
            generator.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.GetString(150448))), 1, 1);
            generator.AddToCell2_Left(StringResources.GetString(2688), 1, 1);
            generator.AddToCell2(StringResources.GetString(35906));
            generator.AddToCell2_Left(StringResources.GetString(150458), 1, 1);
            // Math.Round uses banker's rounding by default, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            generator.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2).ToString()), 1, 1);
            // An empty fourth cell completes the total row.
            generator.AddToCell2_Left("", 1, 1);
            generator.AddInChapter(table, chapter);
            generator.AddInChapter(chapter, true);
        }
    }
}
