/*
 * Builds one section of a PDF report: a title, a line naming the producing enterprise from cache
 * fields, and an eight-column table whose rows come from the XML under /gyjtqxytx. BuildChapter
 * creates the section and header table, then AddNodeRows walks the XML depth-first. It writes a
 * row for each jtql element and, for each jtqlxysx element, a group row followed by the rows of
 * that element's own children. One row counter passed by reference keeps row numbers increasing
 * across the recursion. Cells are written through the PDFGenerate object, which holds the current
 * font and table.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using ElvaLio;

namespace PdfReport
{
    internal class ReportBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable 
            CreateHeaderTable(PDFGenerate pdf)
        {
            // The third SetFont argument matches AddGroupRow's and is absent in AddItemRow, so
            // header and group rows share one font setting.
            pdf.SetFont("123424", 10, 1);
            // Relative widths sum to 18 parts, with the name column taking 4 and the index column
            // 1. For example, on a 540-point-wide table the name column would be 120 points.
            float[] widths = new float[] { 1, 3, 4, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(8, widths);
            // Header cells go in row 0, which is why BuildChapter starts data rows at 1.
            pdf.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdf.AddToCell2("机型", 0, 1, 1, 1, 1);
            pdf.AddToCell2("突核名称", 0, 2, 1, 1, 1);
            pdf.AddToCell2("突核附录号", 0, 3, 1, 1, 1);
            pdf.AddToCell2("突核说明书号", 0, 4, 1, 1, 1);
            pdf.AddToCell2("销售颜色", 0, 5, 1, 1, 1);
            pdf.AddToCell2("销售附加值", 0, 6, 1, 1, 1);
            pdf.AddToCell2("企业备注事项", 0, 7, 1, 1, 1);

            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddItemRow(PDFGenerate pdf,
            XmlElement element,
            int row)
        {
            pdf.SetFont("123424", 10);
            pdf.AddToCell2(element.GetAttribute("xh"),
                row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("jx"),
                row, 1, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("tmc"),
                row, 2, 1, 1, 0, 1);
            pdf.AddToCell2(element.GetAttribute("tmfl"),
                row, 3, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("tmsms"),
                row, 4, 1, 1, 1, 1);
            // Colour and added-value attributes pass through StrConvert before display; the other
            // attributes are written as read.
            pdf.AddToCell2(
                ElvaLio.JTQDPDFCreate.StrConvert(
                element.GetAttribute("sscol")), row, 5, 1, 1, 2, 1);
            pdf.AddToCell2(
                ElvaLio.JTQDPDFCreate.StrConvert(
                element.GetAttribute("fjz")), row, 6, 1, 1, 2, 1);
            string remark = "";
            if (string.IsNullOrEmpty(
                    element.GetAttribute("qybz")))
                remark =
                element.GetAttribute("");
            else
                remark =
                element.GetAttribute("qybz");
            pdf.AddToCell2(remark, row, 7, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddGroupRow(PDFGenerate pdf,
            XmlElement element, int row)
        {
            // Uses the same columns and attribute names as AddItemRow. Only the font call differs,
            // and the remark is written without the empty check.
            pdf.SetFont("123424", 10, 1);
            pdf.AddToCell2(element.GetAttribute("xh"),
                row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("jx"),
                row, 1, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("tmc"),
                row, 2, 1, 1, 0, 1);
            pdf.AddToCell2(element.GetAttribute("tmfl"),
                row, 3, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute("tmsms"),
                row, 4, 1, 1, 1, 1);
            pdf.AddToCell2(
                ElvaLio.JTQDPDFCreate.StrConvert(
                element.GetAttribute("sscol")), row, 5, 1, 1, 2, 1);
            pdf.AddToCell2(
                ElvaLio.JTQDPDFCreate.StrConvert(
                element.GetAttribute("fjz")), row, 6, 1, 1, 2, 1);
            pdf.AddToCell2(
                element.GetAttribute("qybz"), row, 7, 1, 1, 2, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildChapter(PDFGenerate pdf,
            GlobalCache cache)
        {

            // Row 0 is the header, so the first data row is 1. The counter is shared by reference
            // with AddNodeRows.
            int row = 1;
            int rowLimit = 50;
            iTextSharp.text.Section section 
                = pdf.CreateSection("国产JTQ血液透析机", 1, cache.chap);
            pdf.SetFont("11316", 16, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "国产JTQ血液透析机"),
                section);
            pdf.SetFont("11316", 12, 1);
            iTextSharp.text.Phrase phrase 
                = pdf.CreatePhrase("生产企业：");
            pdf.SetFont("25732", 12);
            // The name and code from the cache are each followed by a full-width comma, e.g.
            // "X，Y，".
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(
                cache.strDwgcMC + "，" + cache.strDwgcBH + "，");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);

            iTextSharp.text.pdf.PdfPTable table
                = CreateHeaderTable(pdf);

            pdf.SetFont("123424", 11);
            XmlNode rootNode = cache.ReadNode("/gyjtqxytx");
            // With no /gyjtqxytx node, neither the table nor the chapter reaches the document,
            // although the section and header were already built.
            if (rootNode != null)
            {
                AddNodeRows(
                    ref row,
                    ref rowLimit,
                    ref table,
                    ref section,
                    ref pdf,
                    rootNode);
                // The table joins the section only after every row is written, and the chapter is
                // added last.
                pdf.AddInSection(table, section);

                pdf.AddInChapter(cache.chap, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void AddNodeRows(
            ref int row,
            ref int rowLimit,
            ref iTextSharp.text.pdf.PdfPTable table,
            ref iTextSharp.text.Section section,
            ref PDFGenerate pdf,
            XmlNode parent)
        {
            // Only direct children named jtql or jtqlxysx produce rows. Any other node, including
            // text and comment nodes, is skipped.
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.LocalName == "jtql")
                {
                    AddItemRow(pdf,
                (XmlElement)child, row);
                    // Each written row advances the shared counter, so the next row goes below it.
                    row = row + 1;
                }
                else
                    if (child.LocalName == "jtqlxysx")
                {
                    AddGroupRow(
                        pdf,
                        (XmlElement)child, row);
                    row = row + 1;
                    // Recursing with the same ref counter places a group's members directly under
                    // its group row. For example, a group at row 3 with two items fills rows 3 to
                    // 5, and the next sibling starts at 6.
                    AddNodeRows(
                        ref row,
                        ref rowLimit,
                        ref table,
                        ref section,
                        ref pdf,
                        child);
                }
            }
        }
    }
}
