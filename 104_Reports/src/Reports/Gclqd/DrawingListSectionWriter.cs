/*
 * Writes one PDF section: a titled section under globalCache.chap, a label line that includes
 * globalCache.strDwgcMC and strDwgcBH, and a six-column table of rows read from
 * globalCache.doc_temp. Rows pass two filters, one on each of two XML levels, both on attribute
 * 25306; the inner filter keeps value 3802. One amount attribute of every listed row is added to a
 * running sum, which closes the table as a rounded total row. All output goes through the shared
 * PDFGenerate instance, whose current font is set before each group of elements is created.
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
    public class DrawingListSectionWriter
    {
        /// <summary>
        /// Builds the six-column table and fills its one header row. The widths 2:5:2:2:2:2 make
        /// the second column two and a half times as wide as each of the others. Later AddToCell2
        /// calls must come in groups of six to line up under this header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 10, 1);
            float[] widths = new float[] { 2f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats the first row at the top of each page when the table breaks
            // across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(5414));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(71454));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2964));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(74754));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1988));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1996));


            return table;
        }

        /// <summary>
        /// Needs globalCache.chap, doc_temp, strDwgcMC and strDwgcBH to be filled before it runs;
        /// the section is created under globalCache.chap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section ts3 = pdfGenerate.CreateSection(StringTable.WeKvfEoA11(78324), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.WeKvfEoA11(78324)), ts3);

            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 12, 1);
            Phrase p31 = pdfGenerate.CreatePhrase(StringTable.WeKvfEoA11(3788));
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(71536), 12);
            // C# string concatenation treats a null field as empty, so a missing value only
            // shortens the label.
            Chunk c321 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.WeKvfEoA11(7798) + globalCache.strDwgcBH + StringTable.WeKvfEoA11(7878));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p31, c321), ts3);

            PdfPTable tablezbb99 = CreateHeaderTable(pdfGenerate);

            // The body font is set after CreateHeaderTable returns, so the header keeps the
            // setting it was built with.
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 10);
            XmlNode cpzbNode = globalCache.doc_temp.SelectSingleNode(StringTable.WeKvfEoA11(77720));
            decimal je_jrgclzj = 0;

            // The children of the selected node are cast to XmlElement, so every child must be an
            // element; a text or comment node would make the cast throw.
            foreach (XmlNode cpzbNodebbb in cpzbNode.ChildNodes)
            {
                XmlElement cpzbEle = (XmlElement)cpzbNodebbb;
                if (cpzbEle.GetAttribute(StringTable.WeKvfEoA11(25306)) == StringTable.WeKvfEoA11(77528))
                {
                    XmlNodeList plNodeListbbb = cpzbNodebbb.SelectNodes(StringTable.WeKvfEoA11(78230));

                    foreach (XmlElement plEle in plNodeListbbb)
                    {
                        // Only plEle nodes whose 25306 attribute matches the second filter value
                        // add rows; the others produce no output.
                        if (plEle.GetAttribute(StringTable.WeKvfEoA11(25306)) == StringTable.WeKvfEoA11(3802))
                        {
                            foreach (XmlElement gnbbbEle in plEle.ChildNodes)
                            {
                                // An empty attribute is replaced by a fixed table string before
                                // Convert.ToDecimal, which uses the current culture and throws
                                // FormatException on non-numeric text. The sum takes the raw text
                                // of attribute 71500, the value also shown in the sixth column,
                                // not the text produced by ConvertJE.
                                decimal je_jrgcl = Convert.ToDecimal(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71484)) == "" ? StringTable.WeKvfEoA11(1930) : gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71484)));
                                je_jrgclzj += Convert.ToDecimal(gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71500)) == "" ? StringTable.WeKvfEoA11(1930) : gnbbbEle.GetAttribute(StringTable.WeKvfEoA11(71500)));

                                // Six cells per element, in header order, so each element fills
                                // exactly one row.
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
            // The label gets the arguments 1, 5 and the total gets one cell, so together they fill
            // the six-column row. Example: amounts 10.005 and 2.5 sum to 12.505, and rounding to 2
            // places away from zero gives 12.51, where the default banker's rounding would give
            // 12.50.
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1896), 1, 5);
            //价格
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je_jrgclzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is added to the section only after every row and the total are in it.
            pdfGenerate.AddInSection(tablezbb99, ts3);

            pdfGenerate.NewSectionPage(ts3);
        }
    }
}
