/*
 * Renders an XML tree read from the global cache into a PDF section with a heading, a labelled
 * value line and an eight-column table. WriteJrg drives the work. It builds the section and gets
 * the table, with its header row, from CreateHeaderTable. It then walks the top-level XML
 * children, writing each group element as a heading row, its direct children via WriteChildRows
 * and a closing row, and each item element as a single row. Cell calls name no table, so rows must
 * be written between CreateHeaderTable and the final AddInSection call, under the font most
 * recently set.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports4
{
    /// <summary>
    /// Stateless: every member is static, and all state lives in the PDFGenerate and GlobalCache
    /// passed in.
    /// </summary>
    public class XmlPdfReportWriter
    {
        /// <summary>
        /// Sets the 9pt table font, creates the eight-column table and writes its first row: six
        /// single header cells plus a nested two-column sub-table added as one element.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringLookup.FgcKMb7oDK(0x30), 9f);
            // Widths are relative: they sum to 17, so the second column gets 4/17 of the table
            // width (about 23.5%) and the first only 1/17.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(8, widths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table breaks onto.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x3034));
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x40));
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x1CE));
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x303C));
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x3048));
            pdf.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x1908));
            // Reuses the widths variable for the sub-table; equal weights give it two equal
            // halves.
            widths = new float[] { 2f, 2f };
            PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(0x3054), 1, 2));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(0x3062)));
            subTable.AddCell(pdf.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(0x306A)));
            // The sub-table goes into the outer table as a single element, so it must be fully
            // filled before this call.
            pdf.AddToCell2((IElement) subTable, 1, 2);
            return table;
        }
        
        /// <summary>
        /// Writes the whole report section; globalCache must supply chap, strDwgcMC and the XML
        /// node read below.
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(0x3072), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(0x30), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(0x3072)), section);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(0x30), 9f);
            // The label phrase and the strDwgcMC value chunk are joined into one line of the
            // section.
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(0xF2));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNode itemsNode = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(0x3104));
            // Every child must be an element, because the cast below would throw
            // InvalidCastException on a comment or text node.
            foreach (XmlNode child in itemsNode.ChildNodes)
            {
                XmlElement element = (XmlElement) child;
                // GetAttribute returns an empty string for a missing attribute, so cleanName is
                // empty rather than null in that case.
                string cleanName = element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)).Replace(StringResources.StringLookup.FgcKMb7oDK(0xB64), "");
                if (child.LocalName == StringResources.StringLookup.FgcKMb7oDK(0x312C))
                {
                    // The tests run in order and the first match wins, so a name containing both
                    // the first and second looked-up substrings takes only the first branch.
                    if (cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x3148)))
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                        // Together with the two attribute cells, these six fixed text cells make
                        // eight cell calls, one per column.
                        pdfGenerate.AddToCell2("N['X");
                        pdfGenerate.AddToCell2(";]]");
                        pdfGenerate.AddToCell2("s<@\u0004\u0002\u0004Vc(md");
                        pdfGenerate.AddToCell2("0lLg$");
                        pdfGenerate.AddToCell2("o|e2G% ~v0D-ms5");
                        pdfGenerate.AddToCell2("jmM");
                        // Nested children are written before the closing row so that they sit
                        // between the group's heading and its closing row.
                        WriteChildRows(pdfGenerate, child);
                        // The closing row is a cell added with arguments 1, 6, followed by two
                        // fixed text cells.
                        pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x30B6), 1, 6);
                        pdfGenerate.AddToCell2("Lh@_7!3G]eJr(#Q;fJ_>pm{KpB7iNq'(/l8;m l0:t=\\+\u0007P=9G6o^VQc1r75y$F8]o(y]\u001a!s");
                        pdfGenerate.AddToCell2("\u001c3&&");
                    }
                    else if (cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x3150)))
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                        pdfGenerate.AddToCell2("wgoH!`$M");
                        pdfGenerate.AddToCell2("_Q9j}");
                        pdfGenerate.AddToCell2("^+Q(':\u0003\u0002\u0004VHj`Z\\b)tMh[s");
                        pdfGenerate.AddToCell2("DeI\\w&~");
                        pdfGenerate.AddToCell2("!FvLM+_4-66~G5B9QO1:>;");
                        pdfGenerate.AddToCell2("W");
                        WriteChildRows(pdfGenerate, child);
                        pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x30C2), 1, 6);
                        pdfGenerate.AddToCell2("Oc(HP [ h+s");
                        pdfGenerate.AddToCell2("m;L7C9m\u0017|,a7av!wA=f~V9\bc=4rM6*6S3:k=ibAkyc/~nA");
                    }
                    else if (cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x3158)))
                    {
                        pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                        pdfGenerate.AddToCell2("\u0019+P^@P&QQz+x8u");
                        pdfGenerate.AddToCell2("b2.8+N");
                        pdfGenerate.AddToCell2("/2A-\u000e`'>l H|bmXE7,+4/\0094 9Om4}aQ");
                        pdfGenerate.AddToCell2("wO&1V2<#\u007f}Rqi\u0012/rF+]}sY|v");
                        pdfGenerate.AddToCell2("SX@Kydg#5\u001c$+,\u0013IFQz=)&A==6!");
                        pdfGenerate.AddToCell2("\u000e");
                        WriteChildRows(pdfGenerate, child);
                        pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x30CE), 1, 6);
                        pdfGenerate.AddToCell2("\u0005K");
                        pdfGenerate.AddToCell2("\u007fwt?y\u007f");
                    }
                    else if (cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x3160)) && cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x842)))
                    {
                        // The separator is inserted only when the first attribute is non-empty:
                        // with that attribute empty the cell holds just the name; otherwise it
                        // holds the first attribute, the separator and the name.
                        pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)) + (element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)) == "" ? "" : StringResources.StringLookup.FgcKMb7oDK(0x30DE)) + element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 6);
                        pdfGenerate.AddToCell2("2}h:6)B");
                        pdfGenerate.AddToCell2("\u00057$B4\u0014\u001e*-R/.vhxD!5");
                    }
                }
                else if (child.LocalName == StringResources.StringLookup.FgcKMb7oDK(0x316E))
                {
                    // Items whose cleaned name contains either looked-up substring are dropped;
                    // the second of these is the same lookup used as the closing row's label after
                    // the loop.
                    if (!cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x158)) && !cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x20C)))
                    {
                        if (cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x3160)) && cleanName.Contains(StringResources.StringLookup.FgcKMb7oDK(0x842)))
                        {
                            pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)) + (element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)) == "" ? "" : StringResources.StringLookup.FgcKMb7oDK(0x30DE)) + element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 6);
                            pdfGenerate.AddToCell2("h0iE9&");
                            pdfGenerate.AddToCell2("Jik0+2HG91");
                        }
                        else
                        {
                            // A detail row holds two identifying attributes, a third attribute,
                            // the value passed through PDFGenerate.ConvertJE via AddToCell2_Right,
                            // and four fixed text cells.
                            pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                            pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                            pdfGenerate.AddToCell2(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xEE0)));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xEEC))), 1, 1);
                            pdfGenerate.AddToCell2("4k.\u000b\t]V");
                            pdfGenerate.AddToCell2("Su|.\u007f+j\u001d|+1");
                            pdfGenerate.AddToCell2("2~z");
                            pdfGenerate.AddToCell2("9:P)G\"3r6");
                        }
                    }
                }
            }
            // The final closing row is written after every child has been processed, so it is
            // always the last row of the table.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(0x20C), 1, 6);
            pdfGenerate.AddToCell2("\0 M?iG5");
            pdfGenerate.AddToCell2("\u000b\t\u0002e\u000b\n");
            // The table is added to the section only once all its rows exist; NewSectionPage then
            // ends the section's page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        
        /// <summary>
        /// Writes one row per direct child of parent; it does not recurse, so deeper descendants
        /// never appear, and group children get a heading row but no nested rows or closing row.
        /// </summary>
        private static void WriteChildRows(PDFGenerate pdf, XmlNode parent)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                // LocalName is checked before casting, so non-element children or elements with
                // other names are skipped without a cast, unlike the top-level loop.
                if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(0x312C))
                {
                    XmlElement groupElement = (XmlElement) node;
                    pdf.AddToCell2(groupElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                    pdf.AddToCell2_Left(groupElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                    pdf.AddToCell2("?_/#~^*");
                    pdf.AddToCell2("\u001b>UN%7");
                    pdf.AddToCell2("f~.j=* ");
                    pdf.AddToCell2("Vf/v _,");
                    pdf.AddToCell2("&@\r[Y");
                    pdf.AddToCell2("k?K;zYx");
                }
                else if (node.LocalName == StringResources.StringLookup.FgcKMb7oDK(0x316E))
                {
                    // Unlike top-level items, nested items are neither filtered by the two
                    // excluded substrings nor given the combined-name layout.
                    XmlElement itemElement = (XmlElement) node;
                    pdf.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0x1B5A)));
                    pdf.AddToCell2_Left(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xC84)), 1, 1);
                    pdf.AddToCell2(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xEE0)));
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(0xEEC))), 1, 1);
                    pdf.AddToCell2("Yc_\a|0r+zk");
                    pdf.AddToCell2("fl\u0016uC\"c/");
                    pdf.AddToCell2("A \"K~N8yI4");
                    pdf.AddToCell2("/%.S \u000e");
                }
            }
        }
    }
}
