/*
 * Builds a PDF section that lists a hierarchy read from the cache's XML as a numbered seven-column
 * table. WriteDetailSection writes the section heading and caption, creates the table through
 * CreateSummaryTable, then walks the node returned by gc.ReadNode and passes each matching element
 * to WriteSummaryRow with a running row number. Cells reach the table through pdfGenerate rather
 * than the table object. The table must therefore be created before any row is written, and added
 * to the section after the last one. Each SetFont call sets the font for the cells written after
 * it.
 */
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;
using ReportStrings;

namespace PdfDetailReports
{
    internal class DetailReportWriter
    {
        /// <summary>
        /// Header cells sit in row 0, so data rows start at 1. With HeaderRows at 1, this row is
        /// repeated when the table breaks across pages. The seven widths are relative, so the third
        /// column is four times as wide as the first.
        /// </summary>
        private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 9, Font.BOLD);
            float[] widths = new float[] { 1.0f, 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(7, widths);
            pTable.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(8), 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(7236), 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(7246), 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(28), 0, 3, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(36), 0, 4, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(4770), 0, 5, 1, 1, 1);
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(60), 0, 6, 1, 1, 1);
            return pTable;
        }

        /// <summary>
        /// j is both the number shown in the first column and the row index handed to AddToCell2,
        /// so callers must pass consecutive values starting at 1. Columns 5 and 6 pass through
        /// JTQDPDFCreate.StrConvert before being written; the other attributes are written as read.
        /// </summary>
        private static void WriteSummaryRow(PDFGenerate pdfGenerate, XmlElement element, int j)
        {
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10);
            pdfGenerate.AddToCell2(j.ToString(), j, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(6750)), j, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(598)), j, 2, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(192)), j, 3, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(282)), j, 4, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute(StringLookup.jij5T50caT(290))), j, 5, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(JTQDPDFCreate.StrConvert(element.GetAttribute(StringLookup.jij5T50caT(298))), j, 6, 1, 1, 2, 1);
        }

        /// <summary>
        /// Writes only three cells in a bold 9-point font. The last cell takes 5 where the other
        /// cells take 1.
        /// </summary>
        private static void WriteGroupRow(PDFGenerate pdfGenerate, XmlElement element, int j)
        {
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 9, 1);
            pdfGenerate.AddToCell2(j.ToString(), j, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(6750)), j, 1, 1, 1, 0, 1);
            pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(598)), j, 2, 1, 5, 1, 1);
        }
        public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache gc)
        {
            XmlNode allnode;
            // j numbers every written row across all nesting levels, starting at 1 under the
            // header row.
            var j = 1;
            Section section = pdfGenerate.CreateSection(StringLookup.jij5T50caT(7356), 1, gc.chap);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 16, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.jij5T50caT(7356)), section);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 12, iTextSharp.text.Font.BOLD);
            Phrase pp;
            Chunk cc;
            pp = pdfGenerate.CreatePhrase(StringLookup.jij5T50caT(104));
            pdfGenerate.SetFont(StringLookup.jij5T50caT(118), 12);
            cc = pdfGenerate.CreateChunk(gc.strDwgcMC + StringLookup.jij5T50caT(3084) + gc.strDwgcBH + StringLookup.jij5T50caT(3090));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(pp, cc), section);

            PdfPTable mTable = CreateSummaryTable(pdfGenerate);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 9);
            // The lookup path is built around gc.strDwgcBH. When ReadNode returns null the loop is
            // skipped and the table keeps only its header row.
            allnode = gc.ReadNode(StringLookup.jij5T50caT(7258) + gc.strDwgcBH + StringLookup.jij5T50caT(7324));


            if (allnode != null)
            {
                //遍历最外围节点
                for (int i = 0; i < allnode.ChildNodes.Count; i++)
                {
                    // A top-level element with this name gets a row, then its children are handled
                    // in turn: leaf-named children get one row each, nested ones with this name
                    // get a row followed by a row for each of their children, and other names are
                    // skipped. Example: a group holding one leaf and one nested group with two
                    // children yields rows 1 to 5.
                    if (allnode.ChildNodes.Item(i).LocalName == StringLookup.jij5T50caT(7332))
                    {
                        WriteSummaryRow(pdfGenerate, (XmlElement)allnode.ChildNodes.Item(i), j);
                        j++;
                        foreach (XmlNode node in allnode.ChildNodes.Item(i).ChildNodes)
                        {
                            if (node.LocalName == StringLookup.jij5T50caT(7344))
                            {
                                WriteSummaryRow(pdfGenerate, (XmlElement)node, j);
                                j++;
                            }
                            else if (node.LocalName == StringLookup.jij5T50caT(7332))
                            {
                                WriteSummaryRow(pdfGenerate, (XmlElement)node, j);
                                j++;
                                // Children at this level are written without a name check, and
                                // their own children are not visited, so the walk stops at this
                                // depth.
                                foreach (XmlNode node2 in node)
                                {
                                    WriteSummaryRow(pdfGenerate, (XmlElement)node2, j);
                                    j++;
                                }
                            }
                        }
                    }
                    else if (allnode.ChildNodes.Item(i).LocalName == StringLookup.jij5T50caT(7344))
                    {
                        WriteSummaryRow(pdfGenerate, (XmlElement)allnode.ChildNodes.Item(i), j);
                        j++;
                    }
                }
            }
            // Added after the loop so the section receives the table with all rows already
            // written.
            pdfGenerate.AddInSection(mTable, section);
        }


    }
}
