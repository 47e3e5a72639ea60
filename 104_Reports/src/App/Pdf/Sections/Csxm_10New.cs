/*
 * Builds one PDF section from globalCache. It writes a title and an underlined pair of values,
 * then a seven-column table whose rows come from a recursive walk of an XML node in
 * globalCache.doc_temp, then two borderless rows of labels below the data. WriteCsxm1 is the entry
 * point. It gets the table and its header from SetCsxmTable, fills it through WriteCsxmRows, and
 * adds the closing rows before placing the table in the section and starting a new page. Cells are
 * added through PDFGenerate calls that take no table argument, so the order of those calls decides
 * which column each value lands in.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Pdf.Sections
{
    public class Csxm_10New
    {
        /// <summary>
        /// Static, so its value persists between calls and is shared by every caller; WriteCsxm1
        /// sets it back to zero before writing rows.
        /// </summary>
        private static decimal TotalPrice = 0.0M;
        private static PdfPTable SetCsxmTable(PDFGenerate aPDFGenerate)
        {
            // Sets the font for the seven header cells that follow.
            aPDFGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f, 1);
            // The widths are relative: they sum to 16, so the second column gets 4/16 of the table
            // width and each other column gets 2/16.
            float[] widths = new float[]
            {
                2f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable table = aPDFGenerate.CreatePDFTable(7, widths);
            // Makes iTextSharp repeat the first row at the top of every page the table runs onto,
            // so the seven header cells below must be the first row written.
            table.HeaderRows = 1;
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(328));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(614));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(360));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(6012));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(13414));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(10764));
            aPDFGenerate.AddToCell2(global::StringTable.StringTable.oq6ct22bHI(412));
            return table;
        }
        /// <summary>
        /// FileType only decides which of two labels opens the first closing row; the rest of the
        /// section is the same for every value.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache, string FileType)
        {
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.oq6ct22bHI(8120), 1, globalCache.chap);
            // The title is drawn at 18 points; the later SetFont calls drop back to 9 points for
            // the body text.
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.oq6ct22bHI(8120)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), section);
            Paragraph paragraph = new Paragraph();
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13050), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            Chunk chunk = new Chunk(globalCache.strXMMC + global::StringTable.StringTable.oq6ct22bHI(13064), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk);
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13108), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            Chunk chunk2 = new Chunk(globalCache.strDwgcMC + global::StringTable.StringTable.oq6ct22bHI(13064), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk2.SetUnderline(0.1f, -2f);
            // AddChunk receives the paragraph and chunk2, and its result is what goes into the
            // section.
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(paragraph, chunk2), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, global::StringTable.StringTable.oq6ct22bHI(1184)), section);
            PdfPTable aTable = Csxm_10New.SetCsxmTable(pdfGenerate);
            pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f);
            // Cleared here so a previous call's total does not carry into this section.
            Csxm_10New.TotalPrice = 0.0M;
            // SelectSingleNode returns null when the XPath matches nothing, and WriteCsxmRows
            // would then fail when it reads ChildNodes.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.oq6ct22bHI(15182));
            Csxm_10New.WriteCsxmRows(pdfGenerate, globalCache, xmlNode);
            string text = "";
            if (FileType == global::StringTable.StringTable.oq6ct22bHI(13146))
            {
                text = global::StringTable.StringTable.oq6ct22bHI(13154);
            }
            else
            {
                text = global::StringTable.StringTable.oq6ct22bHI(13166);
            }
            paragraph = new Paragraph();
            paragraph.Add(new Chunk(text, pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            Chunk chunk3 = new Chunk(globalCache.strTBDW + global::StringTable.StringTable.oq6ct22bHI(2836), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk3.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk3);
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13178), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            // This cell is right-aligned, borderless and spans columns, so the label line reads as
            // text under the grid rather than as a data cell.
            PdfPCell pdfPCell = new PdfPCell(paragraph);
            pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfPCell.Rowspan = 1;
            pdfPCell.Colspan = 8;
            pdfPCell.PaddingTop = 5f;
            pdfPCell.PaddingBottom = 5f;
            pdfPCell.Border = Rectangle.NO_BORDER;
            aTable.AddCell(pdfPCell);
            paragraph = new Paragraph();
            // IndexOf gives the first occurrence of each delimiter, or -1 when it is absent; the
            // later check depends on that -1.
            int num = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.oq6ct22bHI(13194));
            int num2 = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.oq6ct22bHI(13200));
            int num3 = globalCache.TbrDFSS.IndexOf(global::StringTable.StringTable.oq6ct22bHI(13206));
            // TbrDFSS is split at three delimiter strings into three underlined parts, each
            // followed by its delimiter. A value lacking a delimiter, or with them out of order, is
            // written whole in the first part and leaves the other two parts blank.
            bool flag = num >= 0 && num2 > num && num3 > num2;
            // With the first delimiter at index 4, Substring(0, 4) takes characters 0 to 3,
            // everything before it.
            string text2 = flag ? globalCache.TbrDFSS.Substring(0, num) : globalCache.TbrDFSS;
            // Each segment is wrapped on both sides by the same string-table entry before it is
            // underlined, so a blank segment still shows an underlined gap.
            Chunk chunk4 = new Chunk(global::StringTable.StringTable.oq6ct22bHI(2836) + text2 + global::StringTable.StringTable.oq6ct22bHI(2836), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk4.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk4);
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13194), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            // Starting one past the first delimiter assumes a one-character delimiter. With num =
            // 4 and num2 = 9, this takes Substring(5, 4), which is characters 5 to 8.
            string text3 = flag ? globalCache.TbrDFSS.Substring(num + 1, num2 - (num + 1)) : string.Empty;
            Chunk chunk5 = new Chunk(global::StringTable.StringTable.oq6ct22bHI(2836) + text3 + global::StringTable.StringTable.oq6ct22bHI(2836), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk5.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk5);
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13200), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            // The same arithmetic takes the third segment between the second and third delimiters.
            // The three delimiters must appear in this order for the segments to be split out.
            string text4 = flag ? globalCache.TbrDFSS.Substring(num2 + 1, num3 - (num2 + 1)) : string.Empty;
            Chunk chunk6 = new Chunk(global::StringTable.StringTable.oq6ct22bHI(2836) + text4 + global::StringTable.StringTable.oq6ct22bHI(2836), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f));
            chunk6.SetUnderline(0.1f, -2f);
            paragraph.Add(chunk6);
            paragraph.Add(new Chunk(global::StringTable.StringTable.oq6ct22bHI(13206), pdfGenerate.SetFont(global::StringTable.StringTable.oq6ct22bHI(320), 9f)));
            pdfPCell = new PdfPCell(paragraph);
            pdfPCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            pdfPCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfPCell.Rowspan = 1;
            pdfPCell.Colspan = 8;
            pdfPCell.PaddingTop = 5f;
            pdfPCell.PaddingBottom = 5f;
            pdfPCell.Border = Rectangle.NO_BORDER;
            aTable.AddCell(pdfPCell);
            // The table joins the section only after all data and closing rows exist, and
            // NewSectionPage then starts a new page.
            pdfGenerate.AddInSection(aTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Walks the children of xnFbwgcRoot depth-first and writes seven cells for each child
        /// element with the matching local name, one per column. It then recurses into that child,
        /// so a child's rows follow its parent row directly. Children with any other name are
        /// skipped along with their subtrees.
        /// </summary>
        private static void WriteCsxmRows(PDFGenerate aPDFGenerate, GlobalCache globalCache, XmlNode xnFbwgcRoot)
        {
            foreach (XmlNode xmlNode in xnFbwgcRoot.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                if (xmlNode.LocalName == global::StringTable.StringTable.oq6ct22bHI(15214))
                {
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(328)));
                    aPDFGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(614)), 1, 1);
                    aPDFGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(360)));
                    // Three values pass through PDFGenerate.ConvertJE and are right-aligned. The
                    // other four cells are centered by AddToCell2 or left-aligned.
                    aPDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(6012))), 1, 1);
                    aPDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(2348))), 1, 1);
                    aPDFGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(2356))), 1, 1);
                    aPDFGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.oq6ct22bHI(412)), 1, 1);
                    Csxm_10New.WriteCsxmRows(aPDFGenerate, globalCache, xmlNode);
                }
            }
        }
    }
}
