/*
 * Builds one PDF section with a title, a name line and a four-column table, then a closing row
 * with a rounded total. WriteSummary walks the selected nodes and skips any whose BTYPE is not
 * "BTYPE_BD". For each kept node, lbl_GetTable12 recurses through the nested BTYPE_DIV items and
 * writes one row per item whose BTYPEC is "1". Rows are written through the PDFGenerate cell
 * methods after GetTable1 has created mGrid and written its header cells. mGrid is added to the
 * section only after the total row.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;

using PdfWriterDialog2;

namespace Reports.Pdf
{
    public class SummarySectionWriter
    {
        /// <summary>
        /// Running row number shared by WriteSummary and lbl_GetTable12; it is static, so it keeps
        /// its value between calls until WriteSummary resets it.
        /// </summary>
        private static int sxh = 1;
        /// <summary>
        /// Running sum of the BDSL attributes written so far, printed in the closing row.
        /// </summary>
        private static decimal value = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetTable1(PDFGenerate o, GlobalCache s)
        {
            o.SetFont(STR.szSimsunBase, 9, Font.BOLD);

            // Relative widths: the name column gets 4 of the 10 units, and each other column gets
            // 2.
            float[] colsWidth = { 2, 4, 2, 2 };
            PdfPTable mGrid = o.CreatePDFTable(4, colsWidth);
            // In iTextSharp the first row repeats as the header on every page the table spans.
            mGrid.HeaderRows = 1;
            o.AddToCell2(STR.SerialNumber);
            o.AddToCell2(STR.tzname);
            o.AddToCell2(STR.unit);
            o.AddToCell2(STR.quantity);
            return mGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummary(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section pSection = pdfGenerate.CreateSection(STR.tzname2, 1, globalCache.chap);
            pdfGenerate.SetFont(STR.szSimsunBase, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, STR.tzname2), pSection);

            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            Phrase pPh = pdfGenerate.CreatePhrase(STR.fontpx9);
            Chunk pC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pPh, pC), pSection);

            // 加原表格
            PdfPTable mGrid = GetTable1(pdfGenerate, globalCache);
            pdfGenerate.SetFont(STR.szSimsunBase, 9);
            // Both static counters are reset here; without this a second report would continue
            // numbering and summing from the previous one.
            sxh = 1;
            value = 0;
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(STR.fontpx161);
            System.Collections.ArrayList xArrList = new System.Collections.ArrayList();
            foreach (XmlNode xn in xnl)
            {
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute(STR.BTYPE) != "BTYPE_BD") continue;
                lbl_GetTable12(pdfGenerate, globalCache, xArrList, xn);
            }

            // The label and the total make up the last row, written after every item row.
            pdfGenerate.AddToCell2(STR.tzqt, 1, 3);
            // AwayFromZero rounds a total of 12.345 to 12.35, where the default banker's rounding
            // would give 12.34.
            pdfGenerate.AddToCell2_Right(Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);  
            pdfGenerate.AddInSection(mGrid, pSection);  

            pdfGenerate.NewSectionPage(pSection);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lbl_GetTable12(PDFGenerate o, GlobalCache s, ArrayList xArrList, XmlNode xNode)
        {
            // XPath matches only direct item children whose BTYPE is BTYPE_DIV, so deeper levels
            // are reached through recursion.
            XmlNodeList xn_xml_item = xNode.SelectNodes("item[@BTYPE='BTYPE_DIV']");
            foreach (XmlNode xn_InItem in xn_xml_item)
            {
                XmlElement xe_In = (XmlElement)xn_InItem;
                // An item with BTYPEC "1" becomes a row; any other item is searched again for its
                // own DIV children, so rows follow the XML nesting depth-first in document order.
                if (xe_In.GetAttribute(STR.BTYPEC) == "1")
                {
                    // Post-increment, so the first row shows 1 and the next row 2.
                    o.AddToCell2((sxh++).ToString());
                    o.AddToCell2_Left(xe_In.GetAttribute(STR.bdmc), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xe_In.GetAttribute(STR.BDSL)), 1, 1);
                    // An empty BDSL counts as 0; other non-numeric text makes decimal.Parse throw
                    // a FormatException, and the parse follows the current culture's number
                    // format.
                    value += decimal.Parse(xe_In.GetAttribute(STR.BDSL) == "" ? "0" : xe_In.GetAttribute(STR.BDSL));
                }
                else
                {
                    lbl_GetTable12(o, s, xArrList, xn_InItem);
                }
            }
        }
    }
}
