/*
 * Builds a PDF chapter holding a title line and a four-column table. The table has one numbered
 * row per item node, followed by five summary rows computed from the item total and from
 * attributes of a summary node. Fonts are set on PDFGenerate before each element is created. The
 * row helpers pass only row and column indices to pdf, not a table, so they run after
 * CreateHeaderTable has created the table.
 */
namespace ReportTables {
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;

    internal class ReportTableBuilder {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf) {
            pdf.SetFont(StringResources.GetString(1940), 9f, 1);
            // Relative widths give the name column 5/10 of the table width and the number column
            // 1/10.
            float[] widths = new float[] {
                1f,
                2f,
                5f,
                2f
            };
            PdfPTable table = pdf.CreatePDFTable(4, widths);
            // The header takes row 0, so data rows are numbered from 1.
            pdf.AddToCell2(StringResources.GetString(1948), 0, 0, 1, 1, 1);
            pdf.AddToCell2(StringResources.GetString(4352), 0, 1, 1, 1, 1);
            pdf.AddToCell2(StringResources.GetString(4360), 0, 2, 1, 1, 1);
            pdf.AddToCell2(StringResources.GetString(1968), 0, 3, 1, 1, 1);
            return table;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate pdf, int number, int row, string itemName, string itemCode, double amount) {
            pdf.SetFont(StringResources.GetString(1940), 9f);
            pdf.AddToCell2(number.ToString(), row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(itemCode, row, 1, 1, 1, 0, 1);
            pdf.AddToCell2(itemName, row, 2, 1, 1, 0, 1);
            pdf.AddToCell2(amount.ToString(), row, 3, 1, 1, 2, 1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void AddSummaryRow(PDFGenerate pdf, int number, int row, string caption, double amount) {
            pdf.SetFont(StringResources.GetString(1940), 9f);
            pdf.AddToCell2(number.ToString(), row, 0, 1, 1, 1, 1);
            // The caption is written at column 1 with a fourth size argument of 2 instead of 1,
            // and no cell is written at column 2.
            pdf.AddToCell2(caption, row, 1, 1, 2, 1, 1);
            pdf.AddToCell2(amount.ToString(), row, 3, 1, 1, 2, 1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteReport(PDFGenerate pdf, GlobalCache cache) {
            // number and row start equal and are always incremented together, so numbering carries
            // on from the items into the summary rows.
            int number = 1;
            int row = 1;
            string itemName = "";
            string itemCode = "";
            string caption = "";
            double amount = 0.0;
            double total = 0.0;
            string title = "";
            XmlNodeList headerNodes = cache.ReadNodes(StringResources.GetString(8));
            // Indexing [0] requires the header query to return at least one node; the attribute
            // must also exist.
            title = headerNodes[0].Attributes[StringResources.GetString(4232)].Value;
            XmlNodeList summaryNodes = cache.ReadNodes(StringResources.GetString(4372));
            // Kept as text until the last summary row, where Convert.ToInt32 throws if it is not
            // an integer.
            string summaryValue = summaryNodes[0].Attributes[StringResources.GetString(1406)].Value;
            Chapter chapter = pdf.CreateChapter(StringResources.GetString(4084));
            pdf.SetFont(StringResources.GetString(2032), 16f, 1);
            pdf.AddInChapter(pdf.CreateParagraph(1, StringResources.GetString(4084)), chapter);
            pdf.SetFont(StringResources.GetString(2032), 12f, 1);
            Phrase phrase = pdf.CreatePhrase(StringResources.GetString(2040));
            pdf.SetFont(StringResources.GetString(2054), 12f);
            Chunk chunk = pdf.CreateChunk(title);
            pdf.AddInChapter(pdf.AddChunk(phrase, chunk), chapter);
            PdfPTable table = CreateHeaderTable(pdf);
            pdf.SetFont(StringResources.GetString(1940), 9f);
            XmlNodeList itemNodes = cache.ReadNodes(StringResources.GetString(3992));
            foreach (XmlElement item in itemNodes) {
                itemName = item.GetAttribute(StringResources.GetString(4042));
                itemCode = item.GetAttribute(StringResources.GetString(4408));
                // An empty amount attribute is replaced by a default resource string before
                // parsing, and any other non-numeric text makes double.Parse throw.
                amount = double.Parse(Convert.ToString((item.GetAttribute(StringResources.GetString(2168)) == "") ? StringResources.GetString(2176) : item.GetAttribute(StringResources.GetString(2168))));
                // row is 1 only for the first item, so the caption starts from the first item
                // code.
                if (row == 1) {
                    caption = StringResources.GetString(4416) + itemCode + StringResources.GetString(4422);
                }
                total += amount;
                AddItemRow(pdf, number, row, itemName, itemCode, amount);
                row++;
                number++;
            }
            XmlNode summaryNode = cache.ReadNode(StringResources.GetString(4372));
            double val = double.Parse(Convert.ToString((((XmlElement) summaryNode).GetAttribute(StringResources.GetString(1406)) == "") ? StringResources.GetString(2176) : ((XmlElement) summaryNode).GetAttribute(StringResources.GetString(1406))));
            double val2 = double.Parse(Convert.ToString((((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4428)) == "") ? StringResources.GetString(2176) : ((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4428))));
            double val3 = double.Parse(Convert.ToString((((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4442)) == "") ? StringResources.GetString(2176) : ((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4442))));
            double val4 = double.Parse(Convert.ToString((((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4452)) == "") ? StringResources.GetString(2176) : ((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4452))));
            // After the loop, itemCode holds the last item's code, so the caption ends with it.
            // With no items, the caption holds only resource text around an empty code.
            caption = caption + StringResources.GetString(4468) + itemCode + StringResources.GetString(4476);
            // Example: items of 100 and 50 with val3 = 10 leave number = 3, and this row shows
            // 160.
            AddSummaryRow(pdf, number, row, caption, total + val3);
            row++;
            number++;
            AddSummaryRow(pdf, number, row, StringResources.GetString(4486), val2);
            row++;
            number++;
            // Continuing the example with val2 = 20, this row shows 160 - 20 = 140.
            AddSummaryRow(pdf, number, row, StringResources.GetString(4544), total + val3 - val2);
            row++;
            number++;
            // number - 1 is the number of the preceding difference row. The amount leaves out
            // val3: with val4 = 5 it is (150 - 20) * 5 / 100 = 6.5, and the caption embeds the raw
            // percentage text.
            AddSummaryRow(pdf, number, row, StringResources.GetString(4612) + (number - 1).ToString() + StringResources.GetString(4624) + ((XmlElement) summaryNode).GetAttribute(StringResources.GetString(4452)) + StringResources.GetString(4638), (total - val2) * val4 / 100.0);
            row++;
            number++;
            // The int result is widened to double for the amount parameter, so it prints without a
            // fraction.
            AddSummaryRow(pdf, number, row, StringResources.GetString(4672), Convert.ToInt32(summaryValue));
            // The table is added only after every row is written, and the chapter after the table.
            pdf.AddInChapter(table, chapter);
            pdf.AddInChapter(chapter, true);
        }
    }
}
