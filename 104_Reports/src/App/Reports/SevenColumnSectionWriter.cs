/*
 * Writes tabular PDF sections from nodes of globalCache.doc_temp, one class per table layout. Each
 * WriteCsxm1 creates a section under globalCache.chap, adds a title and a label-plus-value line,
 * and builds the header row. It then writes one row of cells per XML element, closes with a total
 * row and calls NewSectionPage. The seven-column writer walks the element tree recursively through
 * AddChildRows, numbering rows hierarchically and sharing one running total by ref; the
 * nine-column writer reads only direct children. Both totals skip elements whose check attribute
 * matches any of seven fixed table strings.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports
{
    public class SevenColumnSectionWriter
    {

        /// <summary>
        /// The weights sum to 17, so the fourth column gets 4/17 of the width. HeaderRows = 1 makes
        /// iText repeat the first row on each new page, and the seven header cells are written in
        /// column order.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pDF)
        {
            pDF.SetFont(global::StringTable.StringTable.GetString(320), 9f, 1);
            float[] o = new float[]
            {
            1f,
            3f,
            3f,
            4f,
            2f,
            2f,
            2f
            };
            PdfPTable pdfPTable = pDF.CreatePDFTable(7, o);
            pdfPTable.HeaderRows = 1;
            pDF.AddToCell2(global::StringTable.StringTable.GetString(328));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(336));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(614));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(5506));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(5728));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(5742));
            pDF.AddToCell2(global::StringTable.StringTable.GetString(412));
            return pdfPTable;
        }

        /// <summary>
        /// Top-level row numbers come from num2, counting from 1. num collects every amount in the
        /// whole tree that passes the filter and is rounded only once, at the end.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.GetString(5532), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(5532)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.GetString(524));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringTable.StringTable.GetString(84) + globalCache.strDwgcBH + global::StringTable.StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            // CreateHeaderTable leaves the font at 9-point with the extra style argument 1; the
            // reset on the next line drops that argument before the data rows are written.
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            // If the path matches no node, SelectSingleNode returns null and reading ChildNodes
            // throws. Each child is cast to XmlElement, so a text or comment child throws
            // InvalidCastException.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.GetString(5756));
            decimal num = new decimal(0);
            int num2 = 0;
            foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode2;
                num2 = num2 + 1;
                // Each element writes seven cells, matching the header's seven columns; the last
                // cell is left blank.
                pdfGenerate.AddToCell2(num2.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5788)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1484)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5796)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5808))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816))), 1, 1);
                pdfGenerate.AddToCell2("");
                string attribute = xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5824));
                // Only amounts whose attribute differs from all seven listed strings are summed;
                // the row itself is printed either way.
                if (attribute != global::StringTable.StringTable.GetString(990) && attribute != global::StringTable.StringTable.GetString(5838) && attribute != global::StringTable.StringTable.GetString(5848) && attribute != global::StringTable.StringTable.GetString(5858) && attribute != global::StringTable.StringTable.GetString(5868) && attribute != global::StringTable.StringTable.GetString(5878) && attribute != global::StringTable.StringTable.GetString(5888))
                {
                    // An empty amount is swapped for a fixed table string before conversion; any
                    // other text that Convert.ToDecimal cannot parse throws FormatException.
                    // Example: amounts 10.005 and 2 give num = 12.005.
                    num += Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)));
                }
                // AddChildRows builds its own strings from id and never reassigns it, so passing
                // it by ref does not change it here.
                string id = num2.ToString();
                AddChildRows(pdfGenerate, xmlNode2, ref num, ref id);
            }
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(1242), 1, 5);
            // Rounding is applied once to the full sum, with midpoints going away from zero:
            // 12.005 becomes 12.01, where banker's rounding would give 12.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first walk. Each child's row id is the parent id, a separator string, then the
        /// child's 1-based position, so the second child of row 3 gets "3", the separator, then
        /// "2"; its own children extend that id further. DecTotal is shared by ref, so every level
        /// adds into the caller's sum. An element with no children ends the recursion, because its
        /// ChildNodes loop does not run.
        /// </summary>
        private static void AddChildRows(PDFGenerate pDF, XmlNode node, ref decimal DecTotal, ref string parentID)
        {
            int num = 0;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)childNode;
                num = num + 1;
                pDF.AddToCell2(parentID + global::StringTable.StringTable.GetString(3850) + num.ToString());
                pDF.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5788)));
                pDF.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1484)), 1, 1);
                pDF.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5796)), 1, 1);
                pDF.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5808))), 1, 1);
                pDF.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816))), 1, 1);
                pDF.AddToCell2("");
                string attribute = xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5824));
                if (attribute != global::StringTable.StringTable.GetString(990) && attribute != global::StringTable.StringTable.GetString(5838) && attribute != global::StringTable.StringTable.GetString(5848) && attribute != global::StringTable.StringTable.GetString(5858) && attribute != global::StringTable.StringTable.GetString(5868) && attribute != global::StringTable.StringTable.GetString(5878) && attribute != global::StringTable.StringTable.GetString(5888))
                {
                    DecTotal = DecTotal + Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)));
                }
                // This is the same id written to the row's first cell, passed down as the parent
                // id for the next level.
                string text = parentID + global::StringTable.StringTable.GetString(3850) + num.ToString();
                AddChildRows(pDF, childNode, ref DecTotal, ref text);
            }
        }
    }
    /// <summary>
    /// Follows the seven-column flow but stays flat: only direct children of the selected node
    /// become rows, with no recursion and no row counter.
    /// </summary>
    public class NineColumnSectionWriter
    {
        /// <summary>
        /// The weights sum to 21. Compared with the seven-column table, two extra header columns of
        /// weight 2 come before the last header cell.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pDF)
        {
            {
                pDF.SetFont(global::StringTable.StringTable.GetString(320), 9f, 1);
                float[] widths = new float[]
                {
                    1f,
                    3f,
                    3f,
                    4f,
                    2f,
                    2f,
                    2f,
                    2f,
                    2f
                };
                PdfPTable pdfPTable = pDF.CreatePDFTable(9, widths);
                pdfPTable.HeaderRows = 1;
                pDF.AddToCell2(global::StringTable.StringTable.GetString(328));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(336));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(614));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(5506));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(5728));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(5742));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(5898));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(5916));
                pDF.AddToCell2(global::StringTable.StringTable.GetString(412));
                return pdfPTable;
            }
        }

        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.GetString(5532), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.GetString(5532)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringTable.StringTable.GetString(524));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringTable.StringTable.GetString(84) + globalCache.strDwgcBH + global::StringTable.StringTable.GetString(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfPTable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(global::StringTable.StringTable.GetString(320), 9f);
            // Reads a different node path than the seven-column writer; a missing node again makes
            // ChildNodes throw on null.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(global::StringTable.StringTable.GetString(5936));
            decimal num = new decimal(0);
            foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
            {
                XmlElement xmlElement = (XmlElement)xmlNode2;
                // The first cell comes from an element attribute rather than a counter, so row
                // numbers are whatever the XML holds.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1476)));
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5788)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(1484)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5972)), 1, 1);
                // This column goes through ConvertFl while the next one uses ConvertJE; the
                // seven-column writer uses ConvertJE for both.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5808))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816))), 1, 1);
                // Three blank cells fill columns seven to nine, giving nine cells per element.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The filter reads a different attribute key than the seven-column writer but
                // compares it against the same seven strings.
                string attribute = xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5984));
                //无效的不允许加进总和
                if (attribute != global::StringTable.StringTable.GetString(990) && attribute != global::StringTable.StringTable.GetString(5838) && attribute != global::StringTable.StringTable.GetString(5848) && attribute != global::StringTable.StringTable.GetString(5858) && attribute != global::StringTable.StringTable.GetString(5868) && attribute != global::StringTable.StringTable.GetString(5878) && attribute != global::StringTable.StringTable.GetString(5888))
                {
                    num += Convert.ToDecimal((xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)) == "") ? global::StringTable.StringTable.GetString(704) : xmlElement.GetAttribute(global::StringTable.StringTable.GetString(5816)));
                }
            }
            pdfGenerate.AddToCell2(global::StringTable.StringTable.GetString(1242), 1, 5);
            // The total is rounded once, as in the seven-column writer; the blank cells after it
            // fill the remaining columns of the total row.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }


    }
}
