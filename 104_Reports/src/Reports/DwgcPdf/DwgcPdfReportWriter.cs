/*
 * Writes one PDF section that lists the items under a tree node named in the cache: a heading and
 * caption, then an eight-column table with one numbered row per matching item and a closing row.
 * WriteDwgcSection drives the work; it takes the header table from CreateItemTable, loads the
 * whole tree, gathers every descendant of the root through CollectDescendants, and queries items
 * for the root plus those descendants. All PDF building goes through one shared PDFGenerate, and
 * font changes on it carry over to the cells made after them.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;


namespace Reports.DwgcPdf
{
    internal class DwgcPdfReportWriter
    {
        /// <summary>
        /// Builds an eight-column table with relative widths 1:3:4:2:2:2:2:2 and one header row, so
        /// iTextSharp repeats that row on each page. The header is five cells followed by a nested
        /// three-column table, giving eight columns in all. The font is left at size 9, style 1
        /// when this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdf)
        {
            // pdfGenerate and pdf are the same object, so calls through either name act on the
            // same state.
            Alvorio.ZTB.Core.PDFGenerate pdfGenerate = pdf;
            int fontStyle = 1;
            float fontSize = 9f;
            string fontName = StringResources.StringTable.SHhuG63R74(0);
            pdfGenerate.SetFont(fontName, fontSize, fontStyle);

            float[] numArray = new float[8] { 1F, 3F, 4F, 2F, 2F, 2F, 2F, 2F };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, numArray);
            pdfPTable.HeaderRows = 1;

            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(102));
            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(4434));
            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(4532));
            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(4458));
            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(1332));

            // The nested table puts one cell, created with arguments 1 and 3, above three
            // sub-heading cells.
            numArray = new float[3] { 2f, 2f, 2f };
            PdfPTable pdfPTable2 = pdf.CreatePDFTable(numArray);

            pdfPTable2.AddCell(pdf.CreateCell2(StringResources.StringTable.SHhuG63R74(12546), 1, 3));
            pdfPTable2.AddCell(pdf.CreateCell2(StringResources.StringTable.SHhuG63R74(4582)));
            pdfPTable2.AddCell(pdf.CreateCell2(StringResources.StringTable.SHhuG63R74(54)));
            pdfPTable2.AddCell(pdf.CreateCell2(StringResources.StringTable.SHhuG63R74(4594)));

            pdf.AddToCell2((IElement)pdfPTable2, 1, 3);

            return pdfPTable;
        }

        /// <summary>
        /// Returns every descendant of parentId in depth-first pre-order: a child whose TreeID
        /// equals parentId comes right before its own subtree. For example, A(ID 1, TreeID 0), B(ID
        /// 2, TreeID 1) and C(ID 3, TreeID 0) with parentId 0 give A, B, C. Each call scans the
        /// whole list, and empty input gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static List<PdfWriterDialog.Entity_Dwgc> CollectDescendants(List<PdfWriterDialog.Entity_Dwgc> source, string parentId)
        {
            List<PdfWriterDialog.Entity_Dwgc> children = new List<PdfWriterDialog.Entity_Dwgc>();
            foreach (PdfWriterDialog.Entity_Dwgc entity_Dwgc in source)
            {
                if (parentId == entity_Dwgc.TreeID)
                {
                    children.Add(entity_Dwgc);
                    children.AddRange(CollectDescendants(source, entity_Dwgc.ID));
                }
            }
            return children;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwgcSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Alvorio.ZTB.Core.PDFGenerate pdfGenerate = pdf;
            Section section = pdf.CreateSection(StringResources.StringTable.SHhuG63R74(12562), 1, cache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,
                   StringResources.StringTable.SHhuG63R74(12562)), section);

            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.SHhuG63R74(1086));
            Chunk chunk = pdfGenerate.CreateChunk(cache.strDwgcMC + StringResources.StringTable.SHhuG63R74(4198) +
                                                  cache.strDwgcBH + StringResources.StringTable.SHhuG63R74(4204));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            // The header table is built before the data rows so that each row's cells come after
            // its header.
            PdfPTable pdfPTable = CreateItemTable(pdfGenerate);

            // CreateItemTable left the font at style 1, so it is set again here before the data
            // rows.
            pdfGenerate.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
            int rowNumber = 1;
            string treeQuery = StringResources.StringTable.SHhuG63R74(12592);
            DataTable dataTable = DataAccess.ReportQueries.GetDataTable(cache, treeQuery);
            List<PdfWriterDialog.Entity_Dwgc> list = new List<PdfWriterDialog.Entity_Dwgc>();
            foreach (DataRow dr in dataTable.Rows)
            {
                PdfWriterDialog.Entity_Dwgc item = new PdfWriterDialog.Entity_Dwgc();
                item.ID = dr[StringResources.StringTable.SHhuG63R74(11724)].ToString();
                item.TreeID = dr[StringResources.StringTable.SHhuG63R74(12738)].ToString();
                item.bStatus = dr[StringResources.StringTable.SHhuG63R74(12754)].ToString();
                item.Title = dr[StringResources.StringTable.SHhuG63R74(6756)].ToString();
                list.Add(item);
            }
            // The root itself is not in this result; it is added as the first entry of idList
            // below.
            List<PdfWriterDialog.Entity_Dwgc> descendants = CollectDescendants(list, cache.strDwgcBH.ToString());
            // idList starts with the root and gets a separator plus each descendant ID in tree
            // order. With no descendants it holds only the root.
            string idList = StringResources.StringTable.SHhuG63R74(12772) + cache.strDwgcBH;
            foreach (PdfWriterDialog.Entity_Dwgc entity_Dwgc in descendants)
            {
                idList = idList + StringResources.StringTable.SHhuG63R74(12794) + entity_Dwgc.ID;
            }

            DataTable itemTable = DataAccess.ReportQueries.GetDataTable(cache, StringResources.StringTable.SHhuG63R74(12820) + idList + StringResources.StringTable.SHhuG63R74(13010));
            foreach (DataRow itemRow in itemTable.Rows)
            {
                // Only rows whose flag column equals a fixed value are written; all other rows are
                // skipped.
                if (itemRow[StringResources.StringTable.SHhuG63R74(13042)].ToString() ==
                    StringResources.StringTable.SHhuG63R74(386))
                {
                    string JEFormulaValue = itemRow[StringResources.StringTable.SHhuG63R74(13056)].ToString();
                    string code = itemRow[StringResources.StringTable.SHhuG63R74(8284)].ToString();
                    string title = itemRow[StringResources.StringTable.SHhuG63R74(6756)].ToString();
                    string ZBNR = itemRow[StringResources.StringTable.SHhuG63R74(5036)].ToString();
                    // Each written row adds exactly eight cells to fill the eight columns. The
                    // post-increment gives the first row number 1.
                    pdfGenerate.AddToCell2(rowNumber++.ToString());
                    pdf.AddToCell2(code);
                    pdf.AddToCell2(title, 0, StringResources.StringTable.SHhuG63R74(6770), 1, 1);
                    pdf.AddToCell2(ZBNR, 1, StringResources.StringTable.SHhuG63R74(6770), 1, 1);
                    // The amount goes through PDFGenerate.ConvertJE and is right-aligned, while
                    // the last three cells stay empty.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemRow[StringResources.StringTable.SHhuG63R74(11920)].ToString()), 1, 1);
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                    pdf.AddToCell2("");
                }
            }
            // A closing row follows the items. This cell gets the arguments 1 and 6, and two empty
            // cells come after it.
            pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(1258), 1, 6);
            pdf.AddToCell2("");
            pdf.AddToCell2("");

            // The table joins the section only after all rows are added, and a new page is started
            // after the section.
            pdf.AddInSection(pdfPTable, section);
            pdf.NewSectionPage(section);
        }
    }
}
