/*
 * Builds one PDF section that shows a budget tree read from XML as a 12-column table, with one row
 * per group element, one row per item element and a closing totals row. WriteJSFbfx is the entry
 * point: it takes the table from CreateTable, writes the root row, then passes the root node to
 * WriteRows, which walks the tree depth-first and adds amounts into the static totals. The
 * cell-adding calls on PDFGenerate take no table argument, so they rely on state held by
 * pdfGenerate and must run in this order, twelve cells per row.
 */
namespace Reports.Pdf
{
    using ResourceStrings = global::ResourceStrings;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Alvorio.ZTB.Core;
    using PdfWriterDialog;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Xml;

    public class BudgetSummaryReport
    {
        /// <summary>
        /// Running totals shared by WriteJSFbfx and WriteRows; WriteJSFbfx zeroes them before each
        /// report so figures from an earlier report never carry over.
        /// </summary>
        private static double allzj;
        private static double allrgf;
        private static double allclf;
        private static double allglf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Twelve relative widths, one per column; iText shares the table width in these
            // proportions, so a 2f column gets half the width of a 4f column.
            float[] fWidths = new float[] { 2f, 4f, 3f, 4f, 3f, 2f, 3f, 3f, 3f, 3f, 3f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, fWidths);
            TableEvent1 o = new TableEvent1(table, pdfGenerate);
            table.TableEvent = o;
            // Only the first row repeats on each page; that row is the single cell holding table2,
            // added at the end of this method, so the title and the two-row heading repeat
            // together.
            table.HeaderRows = 1;
            table.SkipLastFooter = true;
            pdfGenerate.SetFont(StringTable.Get(1694), 18f, 1);
            PdfPTable table2 = pdfGenerate.CreatePDFTable(fWidths);
            table2.AddCell(pdfGenerate.CreateCell2_NoBorder(StringTable.Get(6244), 1, 12));
            pdfGenerate.SetFont(StringTable.Get(1694), 9f);
            table2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringTable.Get(1732) + globalCache.strDwgcMC, 1, 12));
            pdfGenerate.SetFont(StringTable.Get(1694), 9f, 1);
            // Going by the full-width cells, the numbers read as (rows, columns): these six
            // headings span both heading rows, the two (1, 2) headings span two columns each, and
            // the four plain cells fill the second heading row under those two groups, twelve
            // columns in all.
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1746), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1754), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(118), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1766), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1782), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1796), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2140), 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2154), 1, 2));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1842), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(1864), 2, 1));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2168)));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2178)));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2168)));
            table2.AddCell(pdfGenerate.CreateCell2(StringTable.Get(2178)));
            // The whole heading table sits in one cell spanning all twelve columns.
            pdfGenerate.AddToCell2_NoBorder(table2, 1, 12);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJSFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section o = pdfGenerate.CreateSection(StringTable.Get(6244), 1, globalCache.chap);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            allzj = 0.0;
            allrgf = 0.0;
            allclf = 0.0;
            allglf = 0.0;
            XmlNode node = globalCache.ReadNode_Temp(StringTable.Get(2444));
            pdfGenerate.SetFont(StringTable.Get(1694), 9f);
            // The node must be an XmlElement; a null or non-element node fails here or at the
            // first GetAttribute.
            XmlElement element = (XmlElement) node;
            // Root row, twelve cells: text in column three, two amounts in columns nine and ten,
            // text in column twelve, the same layout as the group rows in WriteRows.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(1922)), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(2232))), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(2246))), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(1864)), 1, 1);
            ArrayList items = new ArrayList();
            WriteRows(pdfGenerate, globalCache, items, node);
            // Totals row: a label spanning eight columns, two totals, two blanks, 8 + 1 + 1 + 2 =
            // 12 cells.
            pdfGenerate.AddToCell2(StringTable.Get(1896), 1, 8);
            // AwayFromZero turns 0.125 into 0.13, where the default rounding to even would give
            // 0.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allrgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, o);
            // The null check comes first so ToLower is never called on null; only DQInfo is
            // lowered, so the extra paragraph is added only if it matches the lowercase table
            // string.
            if ((globalCache.DQInfo != null) && (globalCache.DQInfo.ToLower() == StringTable.Get(4920)))
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, StringTable.Get(4944)), o);
            }
            pdfGenerate.NewSectionPage(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList items, XmlNode parentNode)
        {
            pdfGenerate.SetFont(StringTable.Get(1694), 9f);
            // Group children come first, and each group row is followed at once by its own
            // subtree, so under one parent every nested group appears before that parent's direct
            // items.
            foreach (XmlNode node in parentNode.SelectNodes(StringTable.Get(2492)))
            {
                XmlElement element = (XmlElement) node;
                pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(1746)));
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(1922)), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                double num = Convert.ToDouble((element.GetAttribute(StringTable.Get(2246)) == "") ? StringTable.Get(1930) : element.GetAttribute(StringTable.Get(2246)));
                double num2 = Convert.ToDouble((element.GetAttribute(StringTable.Get(2232)) == "") ? StringTable.Get(1930) : element.GetAttribute(StringTable.Get(2232)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(2232))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringTable.Get(2246))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(1864)), 1, 1);
                // The recursion shares the static totals, so items at every depth add into the
                // same grand totals.
                WriteRows(pdfGenerate, globalCache, items, node);
            }
            // Item rows are also twelve cells: five text cells, five amounts, then two text cells.
            foreach (XmlNode node2 in parentNode.SelectNodes(StringTable.Get(2524)))
            {
                XmlElement element2 = (XmlElement) node2;
                pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(1746)));
                pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(1754)));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringTable.Get(118)), 1, 1);
                pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringTable.Get(1954)), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(1966)));
                double num4 = Convert.ToDouble((element2.GetAttribute(StringTable.Get(1978)) == "") ? StringTable.Get(1930) : element2.GetAttribute(StringTable.Get(1978)));
                double num5 = Convert.ToDouble((element2.GetAttribute(StringTable.Get(2316)) == "") ? StringTable.Get(1930) : element2.GetAttribute(StringTable.Get(2316)));
                double num6 = Convert.ToDouble((element2.GetAttribute(StringTable.Get(2330)) == "") ? StringTable.Get(1930) : element2.GetAttribute(StringTable.Get(2330)));
                double num7 = Convert.ToDouble((element2.GetAttribute(StringTable.Get(2344)) == "") ? StringTable.Get(1930) : element2.GetAttribute(StringTable.Get(2344)));
                double num8 = Convert.ToDouble((element2.GetAttribute(StringTable.Get(2358)) == "") ? StringTable.Get(1930) : element2.GetAttribute(StringTable.Get(2358)));
                // Two items whose 2358 attributes are "10.5" and "4.25" raise allzj by 14.75. The
                // cells below print the raw attribute text through ConvertJE, not these parsed
                // numbers, so a cell can show an empty attribute while the total counts the
                // fallback value.
                allclf += num5;
                allglf += num6;
                allrgf += num7;
                allzj += num8;
                // Printed amount order is 1978, 2330, 2316, 2358, 2344, which differs from the
                // parse order above, so columns must be moved here and in CreateTable together.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringTable.Get(1978))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringTable.Get(2330))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringTable.Get(2316))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringTable.Get(2358))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringTable.Get(2344))), 1, 1);
                pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(2004)));
                pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringTable.Get(1864)), 1, 1);
            }
        }
    }
}
