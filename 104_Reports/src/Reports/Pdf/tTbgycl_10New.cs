/*
 * Builds one PDF section holding a ten-column table of material rows read from the XML in
 * globalCache.doc_temp. WriteTbgycl writes a title and the strDwgcBH and strDwgcMC lines, then
 * gets the header row from CreateHeaderTable, adds one row per matching XML element, and finally
 * places the table in the section and starts a new page. Cells are added through pdfGenerate
 * rather than on the table object, so each row must make exactly ten cell calls in column order to
 * stay aligned.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Data;
using PdfWriterDialog;
namespace Reports.Pdf
{
    public class tTbgycl_10New
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The third argument 1 applies only to the header cells; WriteTbgycl resets the font
            // afterwards.
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f, 1);
            // Widths are relative: the second column gets 4 of 22 units, about 18 percent of the
            // table, and each other column about 9 percent.
            float[] widths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            // In iTextSharp, the first row is repeated at the top of every page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(328));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(1762));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(16012));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(360));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(9394));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(9404));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(19642));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(22738));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(1242));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(412));
            return table;
        }
        #region 投标文件格式：工程材料报审表

        /// <summary>
        /// Must run after globalCache.chap, strDwgcBH, strDwgcMC and doc_temp are populated, since
        /// all are read without checks.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteTbgycl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created at level 1 under globalCache.chap, and the same string is
            // used again as the title paragraph.
            Section mysection = pdfGenerate.CreateSection(global::StringTable.StringTable.GetString(22750), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(22750)), mysection);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), mysection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(13444) + globalCache.strDwgcBH), mysection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(524) + globalCache.strDwgcMC), mysection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.GetString(1184)), mysection);
            PdfPTable mytable = CreateHeaderTable(pdfGenerate, globalCache);
            // Restores the 9-point font without the header's style argument, so data rows don't
            // inherit it.
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9);
                foreach (XmlElement mynode in globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.GetString(22946)).ChildNodes)
                {
                    // Elements whose attribute keyed by string 360 equals string 22938 are skipped
                    // entirely and produce no row.
                    if (mynode.GetAttribute(global::StringTable.StringTable.GetString(360)) != global::StringTable.StringTable.GetString(22938))
                    {
                        // A row is written only when the attribute keyed by string 1762 contains
                        // at least one of three substrings; an element matching several still
                        // yields one row.
                        if (mynode.GetAttribute(global::StringTable.StringTable.GetString(1762)).Contains(global::StringTable.StringTable.GetString(22988)) || mynode.GetAttribute(global::StringTable.StringTable.GetString(1762)).Contains(global::StringTable.StringTable.GetString(23000)) || mynode.GetAttribute(global::StringTable.StringTable.GetString(1762)).Contains(global::StringTable.StringTable.GetString(23012)))
                        {
                            pdfGenerate.AddToCell2(mynode.GetAttribute(global::StringTable.StringTable.GetString(328)));
                            pdfGenerate.AddToCell2_Left(mynode.GetAttribute(global::StringTable.StringTable.GetString(1762)), 1, 1);
                            // The empty cells keep the ten-cell count per row so later values land
                            // under the right headers.
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(mynode.GetAttribute(global::StringTable.StringTable.GetString(360)));
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            pdfGenerate.AddToCell2_Right("", 1, 1);
                            // Only this column's value goes through PDFGenerate.ConvertJE before
                            // display; all other values are copied as they are.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mynode.GetAttribute(global::StringTable.StringTable.GetString(1242))), 1, 1);
                            pdfGenerate.AddToCell2(mynode.GetAttribute(global::StringTable.StringTable.GetString(412)));
                        }
                    }
                }

            // The table is added to the section only after every row is filled, and the section is
            // then ended with a new page.
            pdfGenerate.AddInSection(mytable, mysection);
            pdfGenerate.NewSectionPage(mysection);
        }
        #endregion
    }
}
