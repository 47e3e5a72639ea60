/*
 * Builds one titled section of the PDF report: a heading, a line made from globalCache.strDwgcMC
 * and strDwgcBH, and a nine-column table. The table rows come from two XML nodes read through
 * globalCache.ReadNode_Temp. The first node is walked recursively by WriteGroupRows, which writes
 * group rows and numbered item rows. The second node's children are written as flat numbered rows.
 * Both paths add into the static RowIndex, hjAll and zgjAll, and a final row prints the two
 * rounded sums. CreateHeaderTable must run before any row is written, because the cell calls take
 * no table argument and rely on call order.
 */
namespace Reports
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using PdfWriterDialog;

    /// <summary>
    /// Every member is static, so the running totals and the row counter belong to the class, not
    /// to one report.
    /// </summary>
    public class FbfxSection
    {
        /// <summary>
        /// Sets the 9-point font, creates a nine-column table and writes the header cells; the
        /// globalCache parameter is not read here.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 9f);
            // Nine relative widths, one per column; every data row later writes exactly nine cells
            // to match.
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // Marks the first row as the header row, so the table treats the header cells written
            // next as its heading.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(Resources.Messages.GetString(880));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x41c));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x378));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x3120));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x31a4));
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x3130));
            // The last three header columns get a nested three-column header whose widths repeat
            // the 2, 2, 2 of the outer table's last three columns.
            widths = new float[] { 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable priceHeader = pdfGenerate.CreatePDFTable(widths);
            priceHeader.AddCell(pdfGenerate.CreateCell2(Resources.Messages.GetString(0x313a), 1, 3));
            priceHeader.AddCell(pdfGenerate.CreateCell2(Resources.Messages.GetString(0x314c), 2, 1));
            priceHeader.AddCell(pdfGenerate.CreateCell2(Resources.Messages.GetString(0x2b80), 2, 1));
            priceHeader.AddCell(pdfGenerate.CreateCell2(Resources.Messages.GetString(0x31b2)));
            priceHeader.AddCell(pdfGenerate.CreateCell2(Resources.Messages.GetString(0x31ba)));
            // Six plain header cells plus this nested header placed with 1, 3 make up the nine
            // columns.
            pdfGenerate.AddToCell2(priceHeader, 1, 3);
            return table;
        }

        /// <summary>
        /// Running sum of the 0x42e4 attribute over every item row; it is reset by WriteFbfx and
        /// printed in the total row.
        /// </summary>
        public static decimal hjAll;

        /// <summary>
        /// Running sum of the 0x31ba attribute over every item row, handled the same way as hjAll.
        /// </summary>
        public static decimal zgjAll;

        /// <summary>
        /// Next sequence number for item rows; group rows do not consume a number.
        /// </summary>
        public static int RowIndex = 1;

        /// <summary>
        /// Writes the whole section, then calls NewSectionPage on it. The statics are reset first,
        /// so their values describe only the latest call.
        /// </summary>
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section tzksectionInfo = pdfGenerate.CreateSection(
                Resources.Messages.GetString(0x31c4), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,
                Resources.Messages.GetString(0x31c4)), tzksectionInfo);
            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 9f);
            iTextSharp.text.Phrase tzkphrase1 = pdfGenerate.CreatePhrase(Resources.Messages.GetString(0x3b0));
            // The chunk joins the two globalCache strings with two resource separators into the
            // text after the phrase.
            iTextSharp.text.Chunk tzkchunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
            Resources.Messages.GetString(0x1e74) + globalCache.strDwgcBH +
            Resources.Messages.GetString(0x1e7a));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tzkphrase1, tzkchunk2), tzksectionInfo);
            // CreateHeaderTable sets its own font, so the font is set to 9 points again before the
            // data rows.
            iTextSharp.text.pdf.PdfPTable fbfxBj = CreateHeaderTable(pdfGenerate, globalCache);

            pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 9f);
            RowIndex = 1;
            hjAll = 0;
            zgjAll = 0;
            System.Collections.ArrayList items = new ArrayList();
            System.Xml.XmlNode node = globalCache.ReadNode_Temp(
                Resources.Messages.GetString(0x3260));
            // The grouped rows are written before the flat rows, so RowIndex numbering continues
            // from the last grouped item into the second node.
            WriteGroupRows(pdfGenerate, globalCache, items, node);
            node = globalCache.ReadNode_Temp(Resources.Messages.GetString(0x3276));
            // Every child node is cast to XmlElement, so a non-element child such as a comment
            // would raise InvalidCastException.
            foreach (System.Xml.XmlNode item in node)
            {
                System.Xml.XmlElement tztab1454t = (System.Xml.XmlElement)item;
                pdfGenerate.AddToCell2((RowIndex++).ToString());
                pdfGenerate.AddToCell2(tztab1454t.GetAttribute(Resources.Messages.GetString(0x329a)));
                pdfGenerate.AddToCell2_Left(tztab1454t.GetAttribute(
                    Resources.Messages.GetString(0x566)), 1, 1);
                pdfGenerate.AddToCell2_Left(tztab1454t.GetAttribute(
                    Resources.Messages.GetString(0x32a2)), 1, 1);
                pdfGenerate.AddToCell2(tztab1454t.GetAttribute(Resources.Messages.GetString(0x56e)));
                // An empty attribute is replaced by a resource fallback string before
                // Convert.ToDecimal. Any other text that is not a number throws FormatException
                // and stops the report.
                decimal tztab2455t = System.Convert.ToDecimal(tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x576)) == string.Empty ?
                Resources.Messages.GetString(0x752) : tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x576)));
                decimal tztab3456t = System.Convert.ToDecimal(tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x42e4)) == string.Empty ? 
                Resources.Messages.GetString(0x752) : tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x42e4)));
                decimal tztab4457t = System.Convert.ToDecimal(tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x31ba)) == string.Empty ? 
                Resources.Messages.GetString(0x752) : tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x31ba)));
                // Only the parsed values feed the totals. The cells below print the raw attribute
                // strings through ConvertJE.
                zgjAll += tztab4457t;
                hjAll += tztab3456t;
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x576))), 1, 1);
                pdfGenerate.AddToCell2_Right(tztab1454t.GetAttribute(
                    Resources.Messages.GetString(0x314c)), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x42e4))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1454t.GetAttribute(
                Resources.Messages.GetString(0x31ba))), 1, 1);
            }
            // The label is placed with 1, 7; with the two amount cells that follow, the total row
            // fills the nine columns.
            pdfGenerate.AddToCell2(Resources.Messages.GetString(0x758), 1, 7);
            // AwayFromZero rounding: a hjAll of 12.505 prints as 12.51, where the default banker's
            // rounding would give 12.50.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(
                hjAll, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(
                zgjAll, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added to the section only after all rows and the total row are written.
            pdfGenerate.AddInSection(fbfxBj, tzksectionInfo);

            pdfGenerate.NewSectionPage(tzksectionInfo);
        }

        /// <summary>
        /// Walks one XML level. It first writes each 0x32ae child as a group row and recurses into
        /// it, then writes the 0x32b6 children as item rows. A group's nested items therefore
        /// appear before the parent's own items.
        /// </summary>
        private static void WriteGroupRows(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache, 
        System.Collections.ArrayList items, System.Xml.XmlNode parent)
        {
            foreach (System.Xml.XmlNode group in parent.SelectNodes(
            Resources.Messages.GetString(0x32ae)))
            {
                System.Xml.XmlElement tztab1459t = (System.Xml.XmlElement)group;
                // Nothing in this method sets the font back to 9 points, so cells written after
                // any group row keep this size.
                pdfGenerate.SetFont(Resources.Messages.GetString(0x368), 10f);
                // The group row fills nine columns with empty cells, its 0x566 text and one
                // amount. It gets no sequence number and adds nothing to the totals.
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2_Left(tztab1459t.GetAttribute(Resources.Messages.GetString(
                0x566)), 1, 1);
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2(string.Empty);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1459t.GetAttribute(Resources.Messages.GetString(0x3592))), 1, 1);
                pdfGenerate.AddToCell2(string.Empty);
                // This is a depth-first recursion, so the depth of the output follows the nesting
                // of the XML.
                WriteGroupRows(pdfGenerate, globalCache, items, group);
            }
            foreach (System.Xml.XmlNode row in parent.SelectNodes(
            Resources.Messages.GetString(0x32b6)))
            {
                System.Xml.XmlElement tztab1461t = (System.Xml.XmlElement)row;
                // Item rows here match the flat rows in WriteFbfx: the same nine cells and the
                // same empty-to-fallback parsing into zgjAll and hjAll.
                pdfGenerate.AddToCell2((RowIndex++).ToString());
                pdfGenerate.AddToCell2(tztab1461t.GetAttribute(Resources.Messages.GetString(0x329a)));
                pdfGenerate.AddToCell2_Left(tztab1461t.GetAttribute(Resources.Messages.GetString(
                0x566)), 1, 1);
                pdfGenerate.AddToCell2_Left(tztab1461t.GetAttribute(Resources.Messages.GetString(
                0x32a2)), 1, 1);
                pdfGenerate.AddToCell2(tztab1461t.GetAttribute(Resources.Messages.GetString(0x56e)));
                decimal tztab2462t = System.Convert.ToDecimal(tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x576)) == string.Empty ?
                Resources.Messages.GetString(0x752) : tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x576)));
                decimal tztab3463t = System.Convert.ToDecimal(tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x42e4)) == string.Empty ? 
                Resources.Messages.GetString(0x752) : tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x42e4)));
                decimal tztab4464t = System.Convert.ToDecimal(tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x31ba)) == string.Empty ? 
                Resources.Messages.GetString(0x752) : tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x31ba)));
                zgjAll += tztab4464t;
                hjAll += tztab3463t;
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x576))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x314c))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x42e4))), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(
                tztab1461t.GetAttribute(
                Resources.Messages.GetString(0x31ba))), 1, 1);
            }
        }
    }
}
