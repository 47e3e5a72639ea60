/*
 * Writes one PDF section: a titled section under globalCache.chap, a label line that includes
 * globalCache.strDwgcMC and strDwgcBH, and a six-column table. Rows come from
 * globalCache.doc_temp. An outer element is kept when its 25306 attribute matches one value, and
 * an inner element is kept when its 25306 attribute equals 3820. Each kept child adds one row, and
 * its 71500 amount is added to a sum that is printed, rounded, in a closing total row. All
 * elements are built through the shared PDFGenerate instance, and its current font is changed
 * before each group.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using ResourceStrings;

namespace Reports.Gclqd
{
    public class DrawingSummarySectionWriter
    {
        
        /// <summary>
        /// Creates a six-column table with widths 2:5:2:2:2:2 and one header row; its last two
        /// headings are 71860 and 71874. AddToCell2 takes no table argument, so the cells it adds
        /// rely on state kept inside pdfGenerate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 10, 1);
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // With one header row, iTextSharp repeats the headings on each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(5414));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71454));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2964));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(74754));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71860));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71874));

            return table;
        }

        /// <summary>
        /// globalCache.chap, doc_temp, strDwgcMC and strDwgcBH must already be set, because the
        /// section title, label and rows all read them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrgcl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section ts3 = pdfGenerate.CreateSection(StringTable.WeKvfEoA11(78210), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.WeKvfEoA11(78210)), ts3);

            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 12, 1);
            Phrase p31 = pdfGenerate.CreatePhrase(StringTable.WeKvfEoA11(3788));
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(71536), 12);
            Chunk c321 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.WeKvfEoA11(7798) + globalCache.strDwgcBH + StringTable.WeKvfEoA11(7878));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p31, c321), ts3);

            PdfPTable tablezbb99 = CreateHeaderTable(pdfGenerate);

            // This font applies to the data rows, since it is set after the header cells have been
            // created.
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 10);
            XmlNode cpzbNode = globalCache.doc_temp.SelectSingleNode(StringTable.WeKvfEoA11(77720));
            decimal je_jrgclzj = 0;

            // Every child must be an element: the cast to XmlElement throws for text or comment
            // nodes.
            foreach (XmlNode cpzbNodebbb in cpzbNode.ChildNodes)
            {
                XmlElement cpzbEle = (XmlElement)cpzbNodebbb;
                if (cpzbEle.GetAttribute(StringTable.WeKvfEoA11(25306)) == StringTable.WeKvfEoA11(77528))
                {
                    XmlNodeList plNodeListbbb = cpzbNodebbb.SelectNodes(StringTable.WeKvfEoA11(78230));

                    foreach (XmlElement plEle in plNodeListbbb)
                    {
                        // Groups whose 25306 attribute is not 3820 are passed over and add nothing
                        // to the table or the sum.
                        if (plEle.GetAttribute(StringTable.WeKvfEoA11(25306)) == StringTable.WeKvfEoA11(3820))
                        {
                            foreach (XmlElement gnbbbEle in plEle.ChildNodes)
                            {
                                decimal je_jrgcl = Convert.ToDecimal(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71484)) == "" ? StringTable.WeKvfEoA11(1930) : gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71484)));
                                // Empty amounts are replaced by a fixed table string before
                                // parsing; any other non-numeric text makes Convert.ToDecimal
                                // throw FormatException, using the current culture. The sum is
                                // built from the raw attribute text, not from the ConvertJE output
                                // shown in the cells.
                                je_jrgclzj += Convert.ToDecimal(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71500)) == "" ? StringTable.WeKvfEoA11(1930) : gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71500)));

                                // Each child adds exactly six cells in header order, one row per
                                // element.
                                pdfGenerate.AddToCell2(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(78252)));
                                pdfGenerate.AddToCell2_Left(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(74232)), 1, 1);
                                pdfGenerate.AddToCell2(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71476)));
                                //价格
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71484))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71492))), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71500))), 1, 1);
                            }

                        }
                    }
                }
            }
            // The label uses the arguments 1, 5 and the total uses one cell, so the closing row
            // fills all six columns. Example: 3.335 plus 1.2 is 4.535, and Math.Round with
            // AwayFromZero gives 4.54 rather than banker's 4.53.
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1896), 1, 5);
            //价格
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je_jrgclzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table goes into the section only after its rows and total row are complete.
            pdfGenerate.AddInSection(tablezbb99, ts3);

            pdfGenerate.NewSectionPage(ts3);
        }
    }
}
