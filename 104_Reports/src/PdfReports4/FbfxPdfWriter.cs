/*
 * Builds one PDF section holding a nine-column table: a two-level heading row, then rows read from
 * two node groups of the global cache, then one final row. WriteFbfx opens the section and sets
 * the fonts, then takes its table from CreateHeaderTable. It walks each group with WriteNodes,
 * which recurses through group elements and writes one row per item element. The static rowNumber
 * and subItemCount carry state between WriteNodes calls: numbering runs on across both groups, and
 * subItemCount decides whether a closing label row is written. WriteFbfx resets both, so two
 * reports must not be written at once.
 */
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using PdfWriterDialog;

using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
namespace PdfReports4{
/// <summary>
/// Running item number; it is not reset between the two groups, so the second group's numbering
/// continues from the first.
/// </summary>
public class FbfxPdfWriter { private static int rowNumber=1;
 /// <summary>
 /// Item count of the group most recently opened by WriteNodes; a value above zero means a closing
 /// label row is still owed for that group.
 /// </summary>
 private static int subItemCount=0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o) {
            o.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);
            // Relative column widths: column four is four times as wide as column one.
            float[] s = new float[] { 1, 3, 3, 4,1, 2 ,2,2,2};
            PdfPTable x = o.CreatePDFTable(9, s);
            // Marks the first row as a header row, so iTextSharp repeats it at the top of each
            // page the table spans.
            x.HeaderRows = 1;
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(6602));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(64));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(7076));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4416));
            o.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(88));
            float[] l = new float[] { 2, 2, 2 };
            // A table made from widths alone does not become the current table, so the cells that
            // follow still go to the outer table.
            PdfPTable y = o.CreatePDFTable(l);
            // The nested grid has three columns: a top cell, two cells taking two rows each, and
            // two single cells that fill the third column on the next two rows.
            y.AddCell(o.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(7092), 1, 3));
            y.AddCell(o.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(7110), 2, 1));
            y.AddCell(o.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2326), 2, 1));
            y.AddCell(o.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(10190)));
            y.AddCell(o.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(8862)));
            // Six heading cells fill the first six columns, and the nested table covers the last
            // three, whose widths 2, 2, 2 match its own.
            o.AddToCell2((IElement)y, 1, 3);
            return x;
        }
             
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
            iTextSharp.text.Section s = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(10198), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18, 1);                       //设置字体及大小  
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(10198)), s);
            pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9);                       //设置字体及大小  
            Phrase x = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
            Chunk y = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(x, y), s);
            // Built before any rows are written, because the row cells that follow go into the
            // table it creates.
            PdfPTable l = CreateHeaderTable(pdfGenerate);
             // Reset here because the fields are static and would otherwise keep their values from
             // an earlier report.
             rowNumber = 1;
            subItemCount = 0;

            XmlNode m = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(8516));
           WriteNodes(m, pdfGenerate);
            // WriteNodes writes a group's closing row only when the next group starts, so the last
            // group of the node needs this one.
            if (subItemCount>0)
            {
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");
            }
            // Cleared so the second group does not write a closing row that belongs to the first.
            subItemCount = 0;

            m = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(8610));
            WriteNodes(m, pdfGenerate);
            if (subItemCount > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");
            }

            // One cell with arguments 1, 7 plus two right-aligned cells, making up the nine
            // columns.
            pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 7);
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");

            // The table is placed in the section only after every row has been added.
            pdfGenerate.AddInSection(l, s);
            pdfGenerate.NewSectionPage(s);
         

        }

       [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteNodes(XmlNode o, Alvorio.ZTB.Core.PDFGenerate s) {

            // Children that match neither looked-up name, such as text or comment nodes, are
            // skipped. Example: groups A with 2 items, B with 0 items and C with 3 items give A's
            // row, items 1 and 2, a closing row, B's row, C's row, and items 3 to 5. The caller
            // then writes C's closing row.
            foreach (XmlNode y in o.ChildNodes) {
                if (y.LocalName == StringResources.StringLookup.FgcKMb7oDK(6968))
                {

                        // Closes the group written before this one, if that group had any items.
                        if (subItemCount > 0)
                        {
                            s.AddToCell2("");
                            s.AddToCell2("");
                            s.AddToCell2_Left(StringResources.StringLookup.FgcKMb7oDK(10408), 1, 2);
                            s.AddToCell2("");
                            s.AddToCell2("");
                            s.AddToCell2("");
                            s.AddToCell2_Right("");
                            s.AddToCell2_Right("");
                        }

                        XmlElement c = (XmlElement)y;
                        s.AddToCell2("");
                        s.AddToCell2("");
                        // The group row puts two attributes, joined by a looked-up separator, in a
                        // cell with arguments 1, 2; with eight calls it matches the nine cells of
                        // an item row.
                        s.AddToCell2_Left(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)) + StringResources.StringLookup.FgcKMb7oDK(2916) + c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)), 1, 2);
                        s.AddToCell2("");
                        s.AddToCell2("");
                        s.AddToCell2("");
                        s.AddToCell2("");
                        s.AddToCell2("");
                        // Counts this group's item nodes through a relative XPath query, before
                        // recursing, so the next group or the caller knows whether to write a
                        // closing row.
                        subItemCount = y.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(7014)).Count;
                        // The recursion handles nested groups too; an inner group overwrites
                        // subItemCount with its own count.
                        WriteNodes(y, s);

                    continue;
                   
                }
                if (y.LocalName == StringResources.StringLookup.FgcKMb7oDK(7014))
                {

                    XmlElement c = (XmlElement)y;
                    // Post-increment shows the current number, so the first item reads 1.
                    s.AddToCell2((rowNumber++).ToString());
                    s.AddToCell2(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(7002)));
                    s.AddToCell2_Left(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)));
                    s.AddToCell2(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(10420)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
                    s.AddToCell2(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
                    // The amount attribute goes through PDFGenerate.ConvertJE and is
                    // right-aligned; the three empty cells after it complete the nine columns.
                    s.AddToCell2_Right(PDFGenerate.ConvertJE(c.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))));
                    s.AddToCell2_Right("");
                    s.AddToCell2_Right("");
                    s.AddToCell2_Right("");

                }


            }
        }


    }
}
