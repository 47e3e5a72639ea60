/*
 * Builds two summary chapters of a PDF report, one with a five-column table and one with a
 * seven-column table, from the element rows that globalCache.ReadNodes returns. Each public writer
 * creates a chapter and writes a bold 18pt title and a label followed by globalCache.strXMMC. It
 * then asks its private helper for a table whose header row is already filled. The writers add one
 * row per XML element and a closing totals row through pdfGenerate. pdfGenerate holds the current
 * font and takes cells without being passed a table, so the order of the SetFont and AddToCell2
 * calls decides styling and column placement.
 */
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;
using PdfWriterDialog;
using ResourceStrings;

namespace PdfReports
{
    public partial class SummaryReport
    {
        /// <summary>
        /// Fills the header of a five-column table weighted 1:5:3:3:3, so the name column is five
        /// times as wide as the row-number column. Three plain heading cells take the first three
        /// columns, and a nested two-column table added with a span of two covers the last two,
        /// giving 3 + 2 = 5 cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate)
        {
            // Header cells are made bold here; callers must call SetFont again before adding data
            // cells, or the rows stay bold.
            pdfGenerate.SetFont(StringLookup.GetString(1714), 9f, 1);
            float[] w = { 1f, 5f, 3f, 3f, 3f };
            var table = pdfGenerate.CreatePDFTable(w.Length, w);
            // One header row makes iTextSharp repeat the headings on each new page.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringLookup.GetString(1722));
            pdfGenerate.AddToCell2(StringLookup.GetString(103300));
            pdfGenerate.AddToCell2(StringLookup.GetString(1882));

            w = new[] {2f, 2f};
            var pT = pdfGenerate.CreatePDFTable(w);
            // The group heading spans both nested columns, so the two sub-headings form its second
            // line, matching data columns four and five in WriteDxhz.
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(310590), 1, 2));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(100278)));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(100260)));
            pdfGenerate.AddToCell2(pT, 1, 2);

            return table;
        }

        /// <summary>
        /// Lays out the chapter in a fixed order: title, project line, header table, one row per
        /// element, then a totals row, and finally adds the chapter with its table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            var chapter = pdfGenerate.CreateChapter(StringLookup.GetString(210522));

            var f = StringLookup.GetString(1714);
            float size = 18f;
            int style = 1;//0正常；1粗体；2斜体
            pdfGenerate.SetFont(f, size, style);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringLookup.GetString(210522)), chapter);//标题

            f = StringLookup.GetString(1714);
            size = 9f;//字号
            pdfGenerate.SetFont(f, size);

            var phrase = pdfGenerate.CreatePhrase(StringLookup.GetString(1786));
            var chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            //关于标段(项目包）
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            var table = CreateSummaryTable(pdfGenerate);
            // Resets to 9pt regular after the helper left the font bold.
            pdfGenerate.SetFont(StringLookup.GetString(1714), 9f);
            decimal total1 = 0;
            decimal total3 = 0;
            decimal total2 = 0;
            int rowNo = 1;
            // Each node must be an XmlElement, because the cast below throws for any other node
            // type. With no nodes, the table gets only its header and a totals row of zeros.
            var xmlNodeList = globalCache.ReadNodes(StringLookup.GetString(100206));
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                var node = xmlNodeList[i];
                var dr = (XmlElement)node;
                // Post-increment numbers the rows from 1.
                pdfGenerate.AddToCell2((rowNo++).ToString());
                pdfGenerate.AddToCell2_Left(dr.GetAttribute(StringLookup.GetString(41122)), 1, 1);
                // An empty attribute is replaced by a lookup string before parsing, so ToDecimal
                // always receives text. The parsed values only feed the totals.
                decimal amount1 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100230)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100230)));
                decimal amount3 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100260)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100260)));
                decimal amount2 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100278)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100278)));
                // The cells format the raw attribute text, not the parsed decimals, so displayed
                // amounts and totals come from separate paths. The cell order 100230, 100278,
                // 100260 must follow the header order, and amount2 and amount3 follow the same
                // order.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100230))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100278))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100260))), 1, 1);
                total1 = total1 + amount1;
                total2 = total2 + amount2;
                total3 = total3 + amount3;
            }
            // The totals label spans the number and name columns, so the three totals line up
            // under the amount columns.
            pdfGenerate.AddToCell2(StringLookup.GetString(310612), 1, 2);
            // Totals are rounded to two places with midpoints away from zero. For example, 10.125
            // becomes 10.13 and -10.125 becomes -10.13, where banker's rounding would give 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table joins the chapter before the chapter itself is added, so it is written as
            // part of that chapter.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// Same pattern as CreateSummaryTable, but with seven columns weighted 1:5:3:3:3:3:3. Three
        /// plain heading cells plus a nested four-column table spanning the last four give 3 + 4 =
        /// 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateContractSummaryTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringLookup.GetString(1714), 9f, 1);
            float[] w = { 1f, 5f, 3f, 3f, 3f, 3f, 3f };
            var table = pdfGenerate.CreatePDFTable(w.Length, w);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringLookup.GetString(1722));
            pdfGenerate.AddToCell2(StringLookup.GetString(103300));
            pdfGenerate.AddToCell2(StringLookup.GetString(1882));
            w = new[] { 2f, 2f, 2f, 2f };
            var pT = pdfGenerate.CreatePDFTable(w);
            // The group heading spans all four nested columns, and the four sub-headings follow in
            // column order.
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(310590), 1, 4));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(100248)));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(310634)));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(100278)));
            pT.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(100288)));
            pdfGenerate.AddToCell2(pT, 1, 4);
            return table;
        }

        /// <summary>
        /// Seven-column variant of WriteDxhz that tracks five amount attributes per element, with
        /// the same title, project line and chapter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz_Zjht(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            var chapter = pdfGenerate.CreateChapter(StringLookup.GetString(210522));

            var f = StringLookup.GetString(1714);
            float size = 18f;
            int style = 1;//0正常；1粗体；2斜体
            pdfGenerate.SetFont(f, size, style);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringLookup.GetString(210522)), chapter);//标题

            f = StringLookup.GetString(1714);
            size = 9f;//字号
            pdfGenerate.SetFont(f, size);

            var phrase = pdfGenerate.CreatePhrase(StringLookup.GetString(1786));
            var chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            //关于标段(项目包）
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            var pT = CreateContractSummaryTable(pdfGenerate);
            
            decimal total1 = 0;
            decimal total4 = 0;
            decimal total3 = 0;
            decimal total5 = 0;
            decimal total2 = 0;
            int rowNo = 1;
            XmlNodeList nodes = null;
            // The font is set after the header table is built, so data cells are regular 9pt
            // rather than the helper's bold.
            pdfGenerate.SetFont(StringLookup.GetString(1714), 9f);
            nodes = globalCache.ReadNodes(StringLookup.GetString(100206));
            // foreach casts each node to XmlElement and throws on any other node type.
            foreach (XmlElement dr in nodes)
            {
                pdfGenerate.AddToCell2((rowNo++).ToString());
                pdfGenerate.AddToCell2_Left(dr.GetAttribute(StringLookup.GetString(41122)), 1, 1);
                // Each blank attribute falls back to the lookup string before parsing, and the
                // five parsed values only feed the totals.
                decimal amount1 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100230)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100230)));
                decimal amount2 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100248)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100248)));
                decimal amount3 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100260)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100260)));
                decimal amount4 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100278)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100278)));
                decimal amount5 = GlobalCache.ToDecimal(dr.GetAttribute(StringLookup.GetString(100288)) == "" ? StringLookup.GetString(2836) : dr.GetAttribute(StringLookup.GetString(100288)));
                // Displayed cells again use raw attribute text, in the order 100230, 100248,
                // 100260, 100278, 100288. The totals below follow the same order as total1 through
                // total5.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100230))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100248))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100260))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100278))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dr.GetAttribute(StringLookup.GetString(100288))), 1, 1);
                total1 = total1 + amount1;
                total4 = total4 + amount4;
                total3 = total3 + amount3;
                total5 = total5 + amount5;
                total2 = total2 + amount2;
            }
            // An empty cell and the label fill the first two columns, the same width the other
            // writer gets from a span of two.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringLookup.GetString(310612));
            // Each of the five totals uses the same two-place, away-from-zero rounding as
            // WriteDxhz.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total1, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total2, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total3, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total4, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(total5, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(pT, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
