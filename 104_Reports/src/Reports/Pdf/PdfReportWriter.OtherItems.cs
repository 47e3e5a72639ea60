/*
 * Builds one PDF section that lists items from two XML nodes of the cached data as a four-column
 * table, followed by a total row. WriteQtxm drives the work: it opens the section, gets the table
 * from CreateTable, resets the static HjAll, then calls WriteRows once for each node. WriteRows
 * adds cells through pdfGenerate and adds leaf amounts to HjAll. HjAll must be reset before any
 * rows are written, because it is static state shared across calls.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Collections;
using Alvorio;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;

namespace Reports.Pdf
{
    public partial class PdfReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PdfReportWriter()
        {
        }
        /// <summary>
        /// Running total of leaf-row amounts. It is static, so its value outlives each WriteQtxm
        /// call and is zeroed only at the start of the next one.
        /// </summary>
        public static double HjAll = 0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.WeKvfEoA11(7962), 1, globalCache.chap);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9);
            // Zeroing here keeps a total from an earlier report out of this one.
            HjAll = 0;

            XmlNode node = globalCache.ReadNode_Temp(ResourceStrings.StringTable.WeKvfEoA11(3236));
            ArrayList arrayList = new ArrayList();
            WriteRows(pdfGenerate, globalCache, arrayList, node);
            node = globalCache.ReadNode_Temp(ResourceStrings.StringTable.WeKvfEoA11(3278));
            arrayList = new ArrayList();
            WriteRows(pdfGenerate, globalCache, arrayList, node);

            // Total row with four cells, one for each column: a blank, a label, the total and a
            // blank. AwayFromZero rounds 2.125 up to 2.13, where default banker's rounding would
            // give 2.12.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(1896));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            // The extra paragraph is added only when DQInfo is non-null and its lower-cased value
            // matches the looked-up string. A null DQInfo skips it.
            if (globalCache.DQInfo != null && globalCache.DQInfo.ToLower() == ResourceStrings.StringTable.WeKvfEoA11(4920))
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, ResourceStrings.StringTable.WeKvfEoA11(4944)), section);
            }
            // Called last, after the table and any paragraph are already in the section.
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Makes the four-column result table with relative widths 2:3:2:2, so the second column
        /// gets 3/9 of the width. Its single header row is a nested table holding a title, two info
        /// lines and the column headings. Because HeaderRows is 1, that whole block repeats as the
        /// header on each page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            float[] widths = new float[4] { 2f, 3f, 2f, 2f };
            PdfPTable result = pdfGenerate.CreatePDFTable(4, widths);
            TableEvent1 value = new TableEvent1(result, pdfGenerate);
            result.TableEvent = value;
            result.HeaderRows = 1;
            result.SkipLastFooter = true;
            pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 18f, 1);
            PdfPTable table = pdfGenerate.CreatePDFTable(widths);
            table.AddCell(pdfGenerate.CreateCell2_NoBorder(ResourceStrings.StringTable.WeKvfEoA11(7962), 1, 4));
            pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
            table.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.WeKvfEoA11(1718) + globalCache.strXMMC, 1, 4));
            table.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(ResourceStrings.StringTable.WeKvfEoA11(1732) + globalCache.strDwgcMC, 1, 4));
            pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f, 1);
            table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.WeKvfEoA11(1746)));
            table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.WeKvfEoA11(118)));
            table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.WeKvfEoA11(2742)));
            table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.WeKvfEoA11(1864)));
            // The nested table goes in as one cell spanning all four columns, so it forms the
            // table's first row.
            pdfGenerate.AddToCell2_NoBorder(table, 1, 4);
            return result;
        }
        /// <summary>
        /// Walks the node's selected children depth-first and writes four cells for each. The
        /// recursive call comes after a parent's row, so nested rows follow their parent. A null
        /// node writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList values, XmlNode node)
        {
            pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9f);
            if (node != null)
            {
                foreach (XmlNode item in node.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(3304)))
                {
                    XmlElement xmlElement = (XmlElement)item;
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1746)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(118)), 1, 1);
                    double num = Convert.ToDouble((xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996)) == "") ? ResourceStrings.StringTable.WeKvfEoA11(1930) : xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996)));
                    // Only elements with no child node add to the total. This keeps a parent's
                    // amount from being counted again on top of its children's amounts.
                    if (xmlElement.FirstChild == null)
                    {
                        PdfReportWriter.HjAll += num;
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1996))), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1864)), 1, 1);
                    WriteRows(pdfGenerate, globalCache, values, item);
                }
            }
        }
    }
}
