/*
 * Builds one PDF section: a summary table of amounts read from the cached XML document, then
 * full-width text lines for the grand total, its MoneyChange form, the bidder and a three-part
 * value split out of a cache string. WriteSummaryReport drives everything. It creates the section
 * and writes the heading paragraphs, then gets the four-column table from CreateHeaderTable. It
 * then makes two passes over one XML node list: the first fills detail rows and captures totals,
 * the second adds the remaining rows and collects name suffixes. SetFont is called both for its
 * return value and on its own before paragraphs and cells are made, so the order of calls matters.
 */
using System;
using System.Xml;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// Holds no fields; everything the writer reads comes from the GlobalCache passed in, and
    /// everything it writes goes through the PDFGenerate passed in.
    /// </summary>
    public class SummaryReportWriter
    {

        /// <summary>
        /// Sets a size-9 font and creates a four-column table with relative widths 2:4:2:2, so the
        /// second column gets 4/10, or 40%, of the width. It then appends four header cells. The
        /// first and last header captions use the same lookups as the attributes shown in the first
        /// and last columns of each detail row.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9.0F, 1);
            float[] _gongcheng = new float[] { 2.0F, 4.0F, 2.0F, 2.0F };
            // The cell calls below pass no table, so they depend on coming after CreatePDFTable;
            // the caller later adds full-width cells to the returned table directly and places it
            // in the section.
            iTextSharp.text.pdf.PdfPTable _table = pdfGenerate.CreatePDFTable(4, _gongcheng);
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(328));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(15456));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(5742));
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(412));

            return _table;
        }

        /// <summary>
        /// Writes the whole summary section and returns nothing; FileType only chooses which of two
        /// prefix strings starts the bidder line.
        /// </summary>
        public static void WriteSummaryReport(PDFGenerate pdfGenerate, GlobalCache globalCache, string FileType)
        {
            //按页拼接报表数据
            iTextSharp.text.Section sectionNL = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(640), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(640)), sectionNL);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            // The paragraph built from this entry is written both before and after the
            // project-name line, framing it.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(1184)), sectionNL);
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph();
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13050), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            // Both names get the same string-table suffix appended inside the underlined chunk, so
            // the underline covers the name plus that suffix.
            iTextSharp.text.Chunk gcmc = new iTextSharp.text.Chunk(globalCache.strXMMC + global::StringTable.StringTable.Get(13064), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            gcmc.SetUnderline(0.1f, -2f);
            paragraph.Add(gcmc);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13108), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            iTextSharp.text.Chunk dwgcmc = new iTextSharp.text.Chunk(globalCache.strDwgcMC + global::StringTable.StringTable.Get(13064), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            dwgcmc.SetUnderline(0.1f, -2f);
            // gcmc was added to the paragraph directly, while dwgcmc goes through AddChunk, whose
            // result is what gets placed in the section.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, dwgcmc), sectionNL);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.Get(1184)), sectionNL);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Resets the font without the extra argument that CreateHeaderTable passed, so row
            // cells use this two-argument setting rather than the header's.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9);
            // Both loops below walk this same node list in document order; the query string comes
            // from the string table.
            XmlNodeList list = globalCache.doc_temp.SelectNodes(global::StringTable.StringTable.Get(15472));
            // Both totals start at zero, so if no node carries the matching classifying value, the
            // totals print as a rounded zero.
            decimal sum = 0;
            //check清单
            decimal sumCheckLIST = 0;
            // First pass: nodes whose classifying attribute matches one of four values become
            // detail rows, and two other values only capture totals.
            foreach (XmlNode node in list)
            {
                XmlElement ele = (XmlElement)node;
                if (ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15524)
                    || ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15538)
                    || ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(8120) ||
                     ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15548))
                {
                    // Row cells, in order: the attribute also used for the first header, the name
                    // left-aligned, the amount formatted by ConvertJE right-aligned, and the
                    // attribute also used for the last header.
                    pdfGenerate.AddToCell2(ele.GetAttribute(global::StringTable.StringTable.Get(328)));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute(global::StringTable.StringTable.Get(614)), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(global::StringTable.StringTable.Get(6448))), 1, 1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute(global::StringTable.StringTable.Get(412)), 1, 1);
                }
                if (ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15576))
                {
                    //标段总计
                    sum = Alvorio.ZTB.Core.PDFCommon.ToDecimal(ele.GetAttribute(global::StringTable.StringTable.Get(6448)) == "" ? global::StringTable.StringTable.Get(704) : ele.GetAttribute(global::StringTable.StringTable.Get(6448)), 0);
                }
                if (ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15588))
                {
                    // Same conversion and last-match-wins rule for the check-list total, which is
                    // printed only in the totals row below.
                    sumCheckLIST = Alvorio.ZTB.Core.PDFCommon.ToDecimal(ele.GetAttribute(global::StringTable.StringTable.Get(6448)) == "" ? global::StringTable.StringTable.Get(704) : ele.GetAttribute(global::StringTable.StringTable.Get(6448)), 0);
                }

            }
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2(global::StringTable.StringTable.Get(15598));
            // Rounding uses AwayFromZero, so 12.345 becomes 12.35; the default banker's rounding
            // would give 12.34.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sumCheckLIST, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);

            // red1 starts from a string-table prefix and grows by one separator plus one suffix
            // for each qualifying node in the second pass. It becomes the lead-in of the
            // grand-total line.
            string red1 = global::StringTable.StringTable.Get(15618);
            foreach (XmlNode node in list)
            {
                XmlElement ele = (XmlElement)node;
                // Skips the four detail kinds and the check-list kind. Every other node gets a
                // row, including the one that supplied sum in the first pass.
                if (ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15524)
              || ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15538) ||
               ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(8120) ||
               ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15548) ||
               ele.GetAttribute(global::StringTable.StringTable.Get(15512)) == global::StringTable.StringTable.Get(15588))
                {
                    continue;
                }
                string sName = ele.GetAttribute(global::StringTable.StringTable.Get(614));
                string temp = "";
                // Searches for the full-width opening parenthesis, not ASCII '('. For a name
                // "X（Y）", n is 1 and temp becomes "（Y）", parenthesis included. A name without it
                // falls back to the node's classifying attribute value.
                int n = sName.IndexOf('（');
                if (n != -1)
                {
                    temp = sName.Substring(n);
                }
                else
                {
                    temp = ele.GetAttribute(global::StringTable.StringTable.Get(15512));
                }
                // The name call passes 1, 2 where the other cells pass 1, 1; together with the
                // amount and a blank remark cell, these three calls make up the row.
                pdfGenerate.AddToCell2(sName, 1, 2);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(ele.GetAttribute(global::StringTable.StringTable.Get(6448))), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                // A suffix is collected only when it is non-empty and the classifying attribute is
                // neither of two excluded values; one of them is the grand-total value read in the
                // first pass.
                if (!string.IsNullOrEmpty(temp.ToString()) && !(ele.GetAttribute(global::StringTable.StringTable.Get(15512))==global::StringTable.StringTable.Get(11526) ||ele.GetAttribute(global::StringTable.StringTable.Get(15512))==global::StringTable.StringTable.Get(15576)))
                {
                    red1 += global::StringTable.StringTable.Get(6898) + temp;
                }
            }
            paragraph = new iTextSharp.text.Paragraph();
            paragraph.Add(new iTextSharp.text.Chunk(red1 + global::StringTable.StringTable.Get(15646), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            // The numeric grand total is rounded to two places, away from zero, before ConvertJE,
            // while the MoneyChange line below receives the unrounded sum.
            iTextSharp.text.Chunk JE = new iTextSharp.text.Chunk(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()) + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            JE.SetUnderline(0.1f, -2f);
            paragraph.Add(JE);
            // Each text line is a borderless, right-aligned cell spanning all four columns, so it
            // reads as a full-width line under the grid; the same settings repeat for every such
            // cell.
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(paragraph);
            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.Rowspan = 1;
            cell.Colspan = 4;
            cell.PaddingTop = 5.0f;
            cell.PaddingBottom = 5.0f;
            cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(cell);
            paragraph = new iTextSharp.text.Paragraph();
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(15658), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            JE = new iTextSharp.text.Chunk(Alvorio.ZTB.Core.PDFCommon.MoneyChange(sum) + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            JE.SetUnderline(0.1f, -2f);
            paragraph.Add(JE);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(15668), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            cell = new iTextSharp.text.pdf.PdfPCell(paragraph);
            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.Rowspan = 1;
            cell.Colspan = 4;
            cell.PaddingTop = 5.0f;
            cell.PaddingBottom = 5.0f;
            cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(cell);

            //工程造价电子签章信息
            string strQualifyId = "";
            // Any FileType other than this one entry, null included, selects the second prefix.
            if (FileType == global::StringTable.StringTable.Get(13146))
            {
                strQualifyId = global::StringTable.StringTable.Get(13154);
            }
            else
            {
                strQualifyId = global::StringTable.StringTable.Get(13166);
            }

            paragraph = new iTextSharp.text.Paragraph();
            paragraph.Add(new iTextSharp.text.Chunk(strQualifyId, pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            // The bidder name comes from the cache and is underlined together with an appended
            // string-table suffix.
            iTextSharp.text.Chunk chTBDW = new iTextSharp.text.Chunk(globalCache.strTBDW + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            chTBDW.SetUnderline(0.1f, -2f);
            paragraph.Add(chTBDW);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13178), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            cell = new iTextSharp.text.pdf.PdfPCell(paragraph);
            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.Rowspan = 1;
            cell.Colspan = 4;
            cell.PaddingTop = 5.0f;
            cell.PaddingBottom = 5.0f;
            cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(cell);

            paragraph = new iTextSharp.text.Paragraph();
            // TbrDFSS should contain the three marker strings in this order. A part whose markers
            // are missing or out of order is left blank.
            int n1 = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.Get(13194));
            int n2 = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.Get(13200));
            int n3 = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.Get(13206));
            // Substring starts one past each marker index, so each marker is taken as one
            // character long. With markers X, Y, Z and text "aaXbbYccZ", n1 = 2, n2 = 5, n3 = 8
            // and the parts are "aa", "bb" and "cc". sStr3 needs only n2 >= 0 and n3 > n2, not a
            // valid n1.
            string sStr1 = (n1 >= 0) ? globalCache.TbrDFSS.Substring(0, n1) : "";
            // Each part is wrapped on both sides by the same string-table entry and underlined,
            // then followed by its marker text, so the markers still print when the parts are
            // blank.
            iTextSharp.text.Chunk tempChunk3 = new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(2836) + sStr1 + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            tempChunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(tempChunk3);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13194), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            string sStr2 = (n1 >= 0 && n2 > n1) ? globalCache.TbrDFSS.Substring(n1 + 1, n2 - (n1 + 1)) : "";
            tempChunk3 = new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(2836) + sStr2 + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            tempChunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(tempChunk3);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13200), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            string sStr3 = (n2 >= 0 && n3 > n2) ? globalCache.TbrDFSS.Substring(n2 + 1, n3 - (n2 + 1)) : "";
            tempChunk3 = new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(2836) + sStr3 + global::StringTable.StringTable.Get(2836), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9));
            tempChunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(tempChunk3);
            paragraph.Add(new iTextSharp.text.Chunk(global::StringTable.StringTable.Get(13206), pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9)));
            cell = new iTextSharp.text.pdf.PdfPCell(paragraph);
            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.Rowspan = 1;
            cell.Colspan = 4;
            cell.PaddingTop = 5.0f;
            cell.PaddingBottom = 5.0f;
            cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            table.AddCell(cell);

            // The table is placed in the section only here, so every grid cell and full-width line
            // must be appended before this call; NewSectionPage then closes out the section's
            // page.
            pdfGenerate.AddInSection(table, sectionNL);
            pdfGenerate.NewSectionPage(sectionNL);
        }
    }
}
