/*
 * Renders a bid-price section into a PDF: a heading, a line naming the unit project from
 * globalCache, then a five-column table of cost items read from an XML document, ending in a total
 * row. WriteZlje creates the section and gets the header row from FeiYongZuCheng. It then passes
 * each matching child of one selected XML node to the recursive WriteFeiYong, which adds one row
 * per item. The row number and running total are passed by ref through every level of the
 * recursion. The cell-adding calls take no table argument, so their order after CreatePDFTable
 * matters.
 */
using Alvorio;
using PdfWriterDialog;
using System;
using System.Text;
using System.Xml;

namespace Reports
{
    /// <summary>
    /// 投标报价。本次报价
    /// </summary>
    public class PdfSectionWriter2
    {
        #region 表

        /// <summary>
        /// 费用组成
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable FeiYongZuCheng(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);
            // Relative widths over five columns: the second column gets 4 of 12 parts, so it is a
            // third of the table width.
            float[] colWidths = { 1, 4, 2, 2, 3 };
            iTextSharp.text.pdf.PdfPTable pdfPTableFY = pdfGenerate.CreatePDFTable(5, colWidths);
            // iTextSharp repeats this first row, the column titles, on every page the table spans.
            pdfPTableFY.HeaderRows = 1;

            pdfGenerate.AddToCell2(Resources.StringTable.GetString(56));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1798));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(88));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(19388));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1512));
            return pdfPTableFY;
        }

        #endregion 表

        #region 投标报价

        /// <summary>
        /// 投标报价
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZlje(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache,
            XmlDocument xmlDanWeiGCDoc)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(Resources.StringTable.GetString(19406), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(19406)), section);
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(236));
            // The text joins globalCache's project code and name with resource strings.
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.GetString(5604) + globalCache.strDwgcMC + Resources.StringTable.GetString(10130));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            iTextSharp.text.pdf.PdfPTable pdfPTableFY = FeiYongZuCheng(pdfGenerate);

            XmlElement xmlTempElement;
            // Numbering starts at 1 and is shared by ref, so rows are numbered 1, 2, 3… across the
            // whole tree, not per level.
            int currentCellIndex = 1;
            decimal fVal = 0;

            // If the path matches nothing, SelectSingleNode returns null and reading ChildNodes
            // throws; every child must also be an element, or the cast below throws.
            System.Xml.XmlNodeList nodeFY = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.GetString(10282)).ChildNodes;
            foreach (XmlNode xmlFY in nodeFY)
            {
                xmlTempElement = (XmlElement)xmlFY;
                // Only children whose attribute equals this string are written; all others and
                // their subtrees are skipped.
                if (xmlTempElement.GetAttribute(Resources.StringTable.GetString(9778)) == Resources.StringTable.GetString(15224))
                {
                    WriteFeiYong(pdfGenerate, globalCache, xmlFY, ref currentCellIndex, ref fVal);
                }
            }

            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1594), 1, 3);
            // The total is rounded to two places with midpoints away from zero, so 12.345 becomes
            // 12.35 rather than banker's 12.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(fVal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfPTableFY, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 写入费用组成
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteFeiYong(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode xmlNodeMain,
            ref int currentCellIndex, ref decimal fVal)
        {
            // Nodes on this first path add no row of their own; recursion only reaches rows nested
            // beneath them.
            foreach (XmlNode xmlFY1 in xmlNodeMain.SelectNodes(Resources.StringTable.GetString(19532)))
            {
                WriteFeiYong(pdfGenerate, globalCache, xmlFY1, ref currentCellIndex, ref fVal);
            }

            foreach (XmlNode xmlFY2 in xmlNodeMain.SelectNodes(Resources.StringTable.GetString(19576)))
            {
                XmlElement xmlFYElement = (XmlElement)xmlFY2;
                // Post-increment gives this row the current number, then advances the counter for
                // the next row.
                pdfGenerate.AddToCell2((currentCellIndex++).ToString());
                pdfGenerate.AddToCell2_Left(xmlFYElement.GetAttribute(Resources.StringTable.GetString(9790)), 1, 1);
                pdfGenerate.AddToCell2(xmlFYElement.GetAttribute(Resources.StringTable.GetString(9814)));
                // The displayed amount uses the raw attribute, even when it is empty.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlFYElement.GetAttribute(Resources.StringTable.GetString(18542))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlFYElement.GetAttribute(Resources.StringTable.GetString(10372)), 1, 1);
                // Every row is displayed, but only rows whose flag attribute matches add to the
                // total.
                if (xmlFYElement.GetAttribute(Resources.StringTable.GetString(18668)) == Resources.StringTable.GetString(1704))
                {
                    // An empty amount is replaced by a fallback string before Convert.ToDecimal;
                    // text that is not a number throws FormatException.
                    fVal += System.Convert.ToDecimal(xmlFYElement.GetAttribute(Resources.StringTable.GetString(18542)) == "" ? Resources.StringTable.GetString(2338) : xmlFYElement.GetAttribute(Resources.StringTable.GetString(18542)));
                }

                // Recursing after the row is written puts each item's children directly beneath
                // it, in pre-order.
                WriteFeiYong(pdfGenerate, globalCache, xmlFY2, ref currentCellIndex, ref fVal);
            }
        }

        #endregion 投标报价
    }
}
