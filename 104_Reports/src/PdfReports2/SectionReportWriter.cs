/*
 * Builds one section of a PDF report: a titled section, a line pairing a label with a cached
 * value, and a nine-column table filled from a cached XML document. CreateHeaderTable creates the
 * table and its header row, and WriteCsxm2 appends one data row per child element and then a
 * totals row. Most cells are written through pdfGenerate calls that take no table argument, so
 * they rely on font and table state held inside pdfGenerate. The order of these calls therefore
 * decides which column each value lands in.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    public partial class SectionReportWriter
    {


        /// <summary>
        /// Header row has nine columns: six single cells, then a nested three-column table that
        /// spans the last three columns (6 + 3 = 9).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
            {
            
            // The font is set before any cell is created, so every header cell picks up this size
            // and style.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9, 1);
            float[] widths = new float[] { 1, 2, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // In iTextSharp, HeaderRows = 1 makes the first row repeat at the top of each page
            // when the table breaks across pages.
            table.HeaderRows = 1;//这一句是关键  
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4434));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5118));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4554));
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1332));

            float[] widths2 = new float[] { 2, 2, 2 };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);
            
            // This first cell spans all three sub-columns and sits above the three sub-headings
            // added next.
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4568), 1, 3));

            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5130)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5154)));
            table2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5174)));

            // Places the nested table as one cell covering three columns, which completes the
            // nine-column header row.
            pdfGenerate.AddToCell2(table2, 1, 3);
            
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm2(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is attached to the chapter held in globalCache, so the chapter must
            // exist before this runs.
            Section sectionCsxm2 = pdfGenerate.CreateSection(StringResources.StringTable.GetString(4612), 1, globalCache.chap);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(4612)), sectionCsxm2);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(1086));
            Chunk gcmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            Phrase p1 = pdfGenerate.AddChunk(phrase1, gcmc);

            pdfGenerate.AddInSection(p1, sectionCsxm2);

            #region >>>>>>>>>>>>>>>>>>>>02 已完成标段项目>>>>>>>>>>>>>>>>>>>>
            
            PdfPTable tableADd1 = CreateHeaderTable(pdfGenerate);

            XmlNode node = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4754));
            
            // If either looked-up node is missing, only the header is emitted and no data or
            // totals rows are added.
            if (node == null || globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.GetString(4850)) == null)
            {
                pdfGenerate.AddInSection(tableADd1, sectionCsxm2);
                
                pdfGenerate.NewSectionPage(sectionCsxm2);
            }
            else
            {
                // Re-applies the size-9 font without the third argument used for the header, so
                // data cells are styled differently from header cells.
                pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

                double amount = 0; //中标单位中标金额总数
                double amountS = 0; //折后最终优惠后中标价总额

                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Each child must be an element, because the cast throws on any other node
                    // type.
                    XmlElement xe1 = (XmlElement)childNode;

                            pdfGenerate.AddToCell2(xe1.GetAttribute(StringResources.StringTable.GetString(4982)));
                            pdfGenerate.AddToCell2(xe1.GetAttribute(StringResources.StringTable.GetString(4996)));
                            pdfGenerate.AddToCell2_Left(xe1.GetAttribute(StringResources.StringTable.GetString(5012)), 1, 1);
                            pdfGenerate.AddToCell2_Left(xe1.GetAttribute(StringResources.StringTable.GetString(5024)), 1, 1);
                            pdfGenerate.AddToCell2(xe1.GetAttribute(StringResources.StringTable.GetString(5036)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringResources.StringTable.GetString(5048))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringResources.StringTable.GetString(5068))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringResources.StringTable.GetString(5082))), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(StringResources.StringTable.GetString(5096))), 1, 1);

                            amount += Convert.ToDouble((xe1.GetAttribute(StringResources.StringTable.GetString(5082)) == "" ? StringResources.StringTable.GetString(386) : xe1.GetAttribute(StringResources.StringTable.GetString(5082))));
                            amountS += Convert.ToDouble((xe1.GetAttribute(StringResources.StringTable.GetString(5096)) == "" ? StringResources.StringTable.GetString(386) : xe1.GetAttribute(StringResources.StringTable.GetString(5096))));

                }
                // The label spans seven columns, so the two totals fall under the last two
                // columns, the same two attributes summed above.
                pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1258), 1, 7);
                
                // Totals are rounded to two decimals before formatting. For example, 1234.567 +
                // 0.1 gives 1234.667, which is shown as 1234.67.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountS, 2).ToString()), 1, 1);
                pdfGenerate.AddInSection(tableADd1, sectionCsxm2);
                // Both branches add the table and then start a new page, so whatever follows this
                // section begins on a fresh page.
                pdfGenerate.NewSectionPage(sectionCsxm2);
            }
            
            #endregion <<<<<<<<<<<<<<<<<<<<02 已完成标段项目<<<<<<<<<<<<<<<<<<<<
        }
    }
}
