/*
 * Builds one PDF report section from XML rows held in a shared cache. WriteQcfl opens a section
 * under the cached chapter, writes a title and two labelled lines, then fills a six-column table
 * whose header row comes from CreateHeaderTable. Cells are added through the PDFGenerate object,
 * not through the returned table, so the calls must run in order: header cells, the first group of
 * rows, then the second group. Rows come from one XPath selection and are split into two groups by
 * a substring test on one attribute.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace Reports.Pdf
{
    public class QcflReport
    {
        /// <summary>
        /// Creates the six-column table and writes its header row. The top row holds two plain
        /// cells, a nested three-column block and a final cell. The fourth argument of each column
        /// after the first is a string-table entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9.0F, 1);
            // Relative column widths: the first column is a quarter of the second and a third of
            // each of the others.
            float[] aryLastColWidth_1 = new float[] {
          1F,
          4.0F,
          3.0F,
          3.0F,
          3.0F,
          3.0F};
            PdfPTable tabAssessItems = pdf.CreatePDFTable(6, aryLastColWidth_1);
            // iText repeats this first row at the top of every page the table spans.
            tabAssessItems.HeaderRows = 1;
            pdf.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(328));
            pdf.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(16180));
            float[] aryLastColWidth_2 = new float[] {
          3.0F,
          3.0F,
          3.0F};
            // The nested table has three equal columns. Its first row is one cell across all
            // three, and three sub-headings sit under it.
            PdfPTable tabJe = pdf.CreatePDFTable(aryLastColWidth_2);
            tabJe.AddCell(pdf.CreateCell2(global::StringTable.StringTable.oq6ct22bHI(16192), 1, 3));
            tabJe.AddCell(pdf.CreateCell2(global::StringTable.StringTable.oq6ct22bHI(16220)));
            tabJe.AddCell(pdf.CreateCell2(global::StringTable.StringTable.oq6ct22bHI(9556)));
            tabJe.AddCell(pdf.CreateCell2(global::StringTable.StringTable.oq6ct22bHI(6706)));
            // Reading the 1, 3 arguments as a one-row, three-column span, the header fills 1 + 1 +
            // 3 + 1 = 6 columns. The cell added next completes the row.
            pdf.AddToCell2(tabJe, 1, 3);
            pdf.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(412));
            return tabAssessItems;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQcfl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section secQcfl = pdfGenerate.CreateSection(global::StringTable.StringTable.oq6ct22bHI(16234), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 18.0F, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.oq6ct22bHI(16234)), secQcfl);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9.0F);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), secQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(13444) + globalCache.strDwgcBH), secQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(524) + globalCache.strDwgcMC), secQcfl);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), secQcfl);
            // Font size 9 is set again without the style argument that CreateHeaderTable passed,
            // so data rows are not written in the header's style.
            PdfPTable tabQc = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9.0F);
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.oq6ct22bHI(21910));
            // Group label row: a label, a left-aligned caption and four blanks make six cells, a
            // full table row.
            pdfGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(8254));
            pdfGenerate.AddToCell2_Left(global::StringTable.StringTable.oq6ct22bHI(15968), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // First pass: only nodes whose name attribute lacks the marker substring. Every node
            // passes exactly one of the two tests, so it appears once in the table, in document
            // order within its group.
            int i = 0;
            while (i < nodeList.Count)
            {
                // The cast throws InvalidCastException if the XPath ever selects non-element
                // nodes.
                XmlElement xmlE = (XmlElement)nodeList[i];
                if (!xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(348)).Contains(global::StringTable.StringTable.oq6ct22bHI(21970)))
                {
                    // Six cells per row: a blank first column, the name, the computed sum and
                    // three more attribute values.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(348)), 1, 1);
                    // GetAttribute returns an empty string for a missing attribute, so a missing
                    // and an empty value both fall back to a fixed string-table default.
                    // Non-numeric text makes Convert.ToDecimal throw, using the current culture.
                    // For example, "2.5" and "1.25" give wR = 3.75.
                    decimal wK = Convert.ToDecimal(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16338)) == "" ? global::StringTable.StringTable.oq6ct22bHI(704) : xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16338)));
                    decimal nK = Convert.ToDecimal(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16352)) == "" ? global::StringTable.StringTable.oq6ct22bHI(704) : xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16352)));
                    decimal wR = wK + nK;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(wR.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(21102))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(6706))), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlE.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(412)),
                        1, 1);
                }
                // i stays below nodeList.Count, so the checked increment cannot overflow.
                checked
                {
                    ++i;
                }
            }
            pdfGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(8306));
            pdfGenerate.AddToCell2_Left(global::StringTable.StringTable.oq6ct22bHI(13232), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Second pass over the same list, keeping only the nodes the first pass skipped, under
            // their own label row.
            int j = 0;
            while (j < nodeList.Count)
            {
                XmlElement xmlE_1 = (XmlElement)nodeList[j];
                if (xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(348)).Contains(global::StringTable.StringTable.oq6ct22bHI(21970)))
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(348)), 1, 1);
                    decimal wK = Convert.ToDecimal(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16338)) == "" ? global::StringTable.StringTable.oq6ct22bHI(704) : xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16338)));
                    decimal nK = Convert.ToDecimal(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16352)) == "" ? global::StringTable.StringTable.oq6ct22bHI(704) : xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(16352)));
                    decimal wR = wK + nK;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(wR.ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(21102))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(6706))), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlE_1.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(412)), 1, 1);
                }
                checked
                {
                    ++j;
                }
            }
            // The table is attached to the section only after both groups are written, and the
            // section is then handed to NewSectionPage.
            pdfGenerate.AddInSection(tabQc, secQcfl);
            pdfGenerate.NewSectionPage(secQcfl);
        }
    }
}
