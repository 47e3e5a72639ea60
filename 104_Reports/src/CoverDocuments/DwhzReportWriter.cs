/*
 * Builds a PDF chapter with a table that has one numbered row per element found under a configured
 * XML path in the global cache, plus a totals row. WriteDwhz adds a title and the cached strXMMC
 * value to the chapter. It gets a five-column table with its heading from CreateHeaderTable, then
 * adds cells through the PDFGenerate instance rather than to the table object, so the order of
 * calls decides where each cell lands. Amounts are read from attributes of child elements, summed
 * per row and across rows, and printed rounded to two places.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Xml;

namespace CoverDocuments
{
    public class DwhzReportWriter
    {
        #region 单位汇总表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
            // Widths are relative, so the name column gets five of the thirteen units; HeaderRows
            // = 1 makes iTextSharp repeat the first row on every page the table spans.
            float[] widths = new float[] { 1f, 5f, 3f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1; //heading
            o.AddToCell2(StringResources.StringTable.GetString(8));
            o.AddToCell2(StringResources.StringTable.GetString(5346));
            o.AddToCell2(StringResources.StringTable.GetString(66));
            widths = new float[] { 2f, 2f };
            // The nested two-column table puts one label across both of its columns above two
            // sub-labels; it is added as a single cell covering two columns, so the heading row
            // fills 3 + 2 = 5 columns.
            PdfPTable sumTable = o.CreatePDFTable(widths);
            sumTable.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5362), 1, 2));
            sumTable.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5378)));
            sumTable.AddCell(o.CreateCell2(StringResources.StringTable.GetString(5388)));
            o.AddToCell2((IElement)(sumTable), 1, 2);
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chapter;
            chapter = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(200754));
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1
                , StringResources.StringTable.GetString(200754)), chapter);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            Phrase prx = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
            Chunk cxx = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(prx, cxx), chapter);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Resets the font from the bold header style so body cells use regular 9-point text.
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
            XmlNodeList zbdw = globalCache.ReadNodes(StringResources.StringTable.GetString(5428));
            int count = 1;
            decimal bsum = 0m;
            decimal ssum = 0m;
            decimal jsum = 0m;
            foreach (XmlNode node in zbdw)
            {

                XmlElement ele = (XmlElement)(node);
                decimal bsumi, ssumi, jsumi;
                // Each node must yield exactly five cells (counter, name, three amounts), or every
                // later cell shifts into the wrong column.
                pdfGenerate.AddToCell2((count++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute(StringResources.StringTable.GetString(5482)), 1, 1);
                bsumi = 0m;
                ssumi = 0m;
                jsumi = 0m;
                // bsumi and jsumi are assigned, so the last matching child wins; ssumi is added to
                // here and in the next loop. An empty attribute is replaced by a resource string
                // before conversion, and non-numeric text makes Convert.ToDecimal throw a
                // FormatException.
                foreach (XmlNode node1 in node.SelectNodes(StringResources.StringTable.GetString(5498)))
                {
                    XmlElement eleZTZ = (XmlElement)(node1);
                    if (eleZTZ.GetAttribute(StringResources.StringTable.GetString(4644)) == StringResources.StringTable.GetString(4976))
                        bsumi = Convert.ToDecimal(eleZTZ.GetAttribute(StringResources.StringTable.GetString(234)) == "" ? StringResources.StringTable.GetString(242) : eleZTZ.GetAttribute(StringResources.StringTable.GetString(234)));
                    else if (eleZTZ.GetAttribute(StringResources.StringTable.GetString(4644)) == StringResources.StringTable.GetString(696))
                        ssumi += Convert.ToDecimal(eleZTZ.GetAttribute(StringResources.StringTable.GetString(4658)) == "" ? StringResources.StringTable.GetString(242) : eleZTZ.GetAttribute(StringResources.StringTable.GetString(4658)));
                    else if (eleZTZ.GetAttribute(StringResources.StringTable.GetString(4644)) == StringResources.StringTable.GetString(4826))
                        jsumi = Convert.ToDecimal(eleZTZ.GetAttribute(StringResources.StringTable.GetString(234)) == "" ? StringResources.StringTable.GetString(242) : eleZTZ.GetAttribute(StringResources.StringTable.GetString(234)));
                }

                // This second set of child elements only ever adds to ssumi.
                foreach (XmlNode node1 in node.SelectNodes(StringResources.StringTable.GetString(5524)))
                {
                    XmlElement xmleGCXX = (XmlElement)(node1);
                    if (xmleGCXX.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4718))
                        ssumi += Convert.ToDecimal(xmleGCXX.GetAttribute(StringResources.StringTable.GetString(234)) == "" ? StringResources.StringTable.GetString(242) : xmleGCXX.GetAttribute(StringResources.StringTable.GetString(234)));
                }
                // Rounding here affects only the displayed row, because the totals add the
                // unrounded values. For example, two rows of 0.005 each show 0.01, but the total
                // of 0.010 rounds to 0.01, so the printed rows need not add up to the printed
                // total.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bsumi,2,MidpointRounding.AwayFromZero).ToString() ), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ssumi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsumi, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                bsum += bsumi;
                ssum += ssumi;
                jsum += jsumi;
            }
            // The total label covers two columns, the counter and name columns, so the three
            // totals line up under the amount columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ssum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after all rows and the totals row are filled.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
        #endregion
    }
}
