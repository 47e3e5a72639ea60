/*
 * Builds one report section that lists work items as an eight-column PDF table, using nodes
 * selected from the cached XML document. CreateWorkTable creates the table and its repeating
 * header. WriteZycl then adds one row per matching node through cell helpers that take no table
 * argument. Those helpers rely on state held in the PDFGenerate instance, so the table must be
 * created before any rows are added. The finished table goes into a new section, which may then
 * get a new page depending on the table's height.
 */
namespace PdfReports2
{
    using System;
    using Alvorio.ZTB.Core;
    using System.Xml;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Runtime.CompilerServices;

    //工作内容
    public class tZYCL_New
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateWorkTable(PDFGenerate pdf,
            ReportDialog.GlobalCache cache)
        {
            {
                pdf.SetFont(LocalizedStrings.StringResources.Au8lmyQsc3(2178), 10, 1);
                // Eight relative widths for eight columns, summing to 18, so the third column gets
                // 4/18 of the table width and the first gets 1/18.
                float[] widths = new float[(1 + 7)] { 1f, 2f, 4f, 3f, 2f, 2f, 2f, 2f };
                var table = pdf.CreatePDFTable(8, widths);
                Alvorio.ZTB.Core.TableEvent1 tableEvent =
                    new Alvorio.ZTB.Core.TableEvent1(table, pdf);
                // Page information is drawn at x 480, y 763 in size 10, using a resource format
                // string.
                tableEvent.ShowPageInfoFormat(480, 763, LocalizedStrings.StringResources.Au8lmyQsc3(2186), 10);
                table.TableEvent = tableEvent;
                // The single header row is the nested header table added below, which spans all
                // eight columns. Its title, project line and column labels therefore repeat at the
                // top of every page the table spans.
                table.HeaderRows = 1;
                table.SkipLastFooter = false;

                pdf.SetFont(LocalizedStrings.StringResources.Au8lmyQsc3(2178), 18, 1);
                PdfPTable headerTable = pdf.CreatePDFTable(widths);
                // 表标题
                headerTable.AddCell(pdf.CreateCell2_NoBorder(LocalizedStrings.StringResources.Au8lmyQsc3(21080), 1, 8));
                pdf.SetFont(LocalizedStrings.StringResources.Au8lmyQsc3(2178), 9);
                // The project name from the cache is appended to a fixed resource prefix and
                // left-aligned across all eight columns.
                headerTable.AddCell
                    (pdf.CreateCell2_NoBorder_Left(LocalizedStrings.StringResources.Au8lmyQsc3(3348) + cache.strDwgcMC, 1, 8));
                pdf.SetFont(LocalizedStrings.StringResources.Au8lmyQsc3(2178), 10, 1);
                // The eight labels added here fill exactly one row of the header table and must
                // stay in the same order as the data cells written in WriteZycl.
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(2282)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(8414)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(6904)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(17978)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(6688)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(6696)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(6940)));
                headerTable.AddCell(pdf.CreateCell2(LocalizedStrings.StringResources.Au8lmyQsc3(3304)));
                pdf.AddToCell2_NoBorder(headerTable, 1, 8);
                return table;
            }
        }

        // 工作内容
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZycl(PDFGenerate pdfGenerate, ReportDialog.GlobalCache globalCache)
        {
            {
                XmlNodeList list;
                // The section title uses the same resource string as the table title.
                var section = pdfGenerate.CreateSection(LocalizedStrings.StringResources.Au8lmyQsc3(21080), 1, globalCache.chap);

                var table = CreateWorkTable(pdfGenerate, globalCache);


                pdfGenerate.SetFont(LocalizedStrings.StringResources.Au8lmyQsc3(2178), 9);

                // When no nodes match, the loop adds nothing and the table holds only its header.
                list = globalCache.doc_temp.SelectNodes(LocalizedStrings.StringResources.Au8lmyQsc3(110510));
                decimal temp = 0;

                {
                    // The row number advances only for nodes that pass the filter, so numbering
                    // stays 1, 2, 3 with no gaps even when nodes are skipped.
                    int rowNumber = 1;
                    for (int i = 0; i < list.Count; i++)
                    {
                        XmlNode lNode = list[i];
                        // The cast assumes every selected node is an element; any other node type
                        // would throw InvalidCastException.
                        XmlElement element = (XmlElement)lNode;
                        // A node is kept when the first attribute equals one required value and
                        // the second attribute equals either of two accepted values.
                        if ((element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(7048)) == LocalizedStrings.StringResources.Au8lmyQsc3(3790) &&
                            element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(7102)) == LocalizedStrings.StringResources.Au8lmyQsc3(3734)) ||
                            (element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(7048)) == LocalizedStrings.StringResources.Au8lmyQsc3(3790) &&
                            element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(7102)) == LocalizedStrings.StringResources.Au8lmyQsc3(7118)))
                        {
                            pdfGenerate.AddToCell2(rowNumber.ToString());
                            pdfGenerate.AddToCell2(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(6968)));
                            pdfGenerate.AddToCell2_Left(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(3500)), 1, 1);
                            pdfGenerate.AddToCell2_Left(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(6982)), 1, 1);
                            pdfGenerate.AddToCell2(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(6722)));
                            // An empty attribute is replaced by a fallback resource string before
                            // conversion, and a non-numeric value throws FormatException.
                            // Conversion follows the current culture.
                            temp = Convert.ToDecimal(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(2548)) == "" ? LocalizedStrings.StringResources.Au8lmyQsc3(66) :
                                element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(2548)));
                            // Math.Round uses round-half-to-even by default, so 1.2345 becomes
                            // 1.234 rather than 1.235.
                            pdfGenerate.AddToCell2_Right(Math.Round(temp, 3).ToString(), 1, 1);
                            pdfGenerate.AddToCell2_Right(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(6730)), 1, 1);
                            pdfGenerate.AddToCell2_Left(element.GetAttribute(LocalizedStrings.StringResources.Au8lmyQsc3(13188)), 1, 1);
                            rowNumber++;
                        }
                    }
                }
                pdfGenerate.AddEmptyRowToFill(0);
                pdfGenerate.AddInSection(table, section);

                // When the whole table is at most 747 points tall, the section is moved to a new
                // page; taller tables skip this call.
                if (table.CalculateHeights(false) <= 747)
                {
                    pdfGenerate.NewSectionPage(section);
                }


            }
        }
    }
}
