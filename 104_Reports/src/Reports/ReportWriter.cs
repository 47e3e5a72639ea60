/*
 * Builds one report section of a PDF. WriteReport creates the section and its title, then adds a
 * line built from two values held in globalCache. It then fills a twelve-column table from an XML
 * node that globalCache reads. CreateHeaderTable sets up that table with a two-tier header and
 * returns it. The data cells are added afterwards through pdfGenerate's own cell calls, which name
 * no table, so each row's cells must be emitted in column order.
 */
namespace Reports
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds only static methods and no fields, so any state between calls lives in pdfGenerate and
    /// globalCache.
    /// </summary>
    public class ReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static global::iTextSharp.text.pdf.PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate pDFGenerate, global::PdfWriterDialog.GlobalCache globalCache)
        {
            pDFGenerate.SetFont(Resources.Messages.Get(872), 9f);
            // Column weights: 1, then 4 and 4, then nine columns of 2, for 27 parts in all. The
            // second column gets 4/27 of the width, and each of the last nine gets 2/27.
            float[] o = new float[] { 1f, 4f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            global::iTextSharp.text.pdf.PdfPTable pt = pDFGenerate.CreatePDFTable(12, o);
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // the table spans.
            pt.HeaderRows = 1;
            // Six single cells fill the first six header columns.
            pDFGenerate.AddToCell2(Resources.Messages.Get(880));
            pDFGenerate.AddToCell2(Resources.Messages.Get(12954));
            pDFGenerate.AddToCell2(Resources.Messages.Get(15610));
            pDFGenerate.AddToCell2(Resources.Messages.Get(12708));
            pDFGenerate.AddToCell2(Resources.Messages.Get(1398));
            pDFGenerate.AddToCell2(Resources.Messages.Get(13402));
            // The nested header has five equal columns; o is reused for its widths.
            o = new float[] { 2f, 2f, 2f, 2f, 2f };
            global::iTextSharp.text.pdf.PdfPTable pt2 = pDFGenerate.CreatePDFTable(o);
            // This cell takes the arguments 1 and 5, matching the nested table's five columns, so
            // it stands as a caption above the five labels that follow.
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(15628), 1, 5));
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(3444)));
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(3468)));
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(15660)));
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(15670)));
            pt2.AddCell(pDFGenerate.CreateCell2(Resources.Messages.Get(3704)));
            // The nested table is placed with the same 1 and 5 arguments. The six cells before it,
            // its five columns and the one cell after it come to 6 + 5 + 1 = 12, the table's
            // column count.
            pDFGenerate.AddToCell2(pt2, 1, 5);
            // Twelfth and last header column.
            pDFGenerate.AddToCell2(Resources.Messages.Get(11136));
            return pt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
        {
            // The section title uses the same looked-up string as the paragraph added just below.
            global::iTextSharp.text.Section sect = pdfGenerate.CreateSection(Resources.Messages.Get(18002), 1, globalCache.chap);
            pdfGenerate.SetFont(Resources.Messages.Get(872), 19f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.Messages.Get(18002)), sect);
            pdfGenerate.SetFont(Resources.Messages.Get(872), 9f);
            global::iTextSharp.text.Phrase o = pdfGenerate.CreatePhrase(Resources.Messages.Get(944));
            // Joins globalCache.strDwgcMC and strDwgcBH with two looked-up strings, then appends
            // the result to the phrase created above.
            global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.Messages.Get(7796) + globalCache.strDwgcBH + Resources.Messages.Get(7802));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, chunk), sect);
            // The header must exist before any data cells, because the rows below are added after
            // it into the same table.
            global::iTextSharp.text.pdf.PdfPTable pt = global::Reports.ReportWriter.CreateHeaderTable(pdfGenerate, globalCache);
            // The entries are this node's direct children. The node must be found, since
            // ChildNodes is read from it without a null check.
            global::System.Xml.XmlNode node = globalCache.ReadNode_Temp(Resources.Messages.Get(12782));
            foreach (global::System.Xml.XmlNode node2 in node.ChildNodes)
            {
                // The cast comes before the name test, so every direct child, grouped or not, must
                // be an XmlElement or the cast throws InvalidCastException.
                global::System.Xml.XmlElement temp = (global::System.Xml.XmlElement)node2;
                // A child with this name is a group, and each of its own children becomes a main
                // row with sub-rows. Any other child is itself one main row.
                if (node2.LocalName == Resources.Messages.Get(1176))
                {
                    foreach (global::System.Xml.XmlNode node3 in node2.ChildNodes)
                    {
                        global::System.Xml.XmlElement element3 = (global::System.Xml.XmlElement)node3;
                        // A main row has twelve cells, all read from one element. GetAttribute
                        // returns an empty string for a missing attribute, so the value still
                        // takes its cell and later columns stay aligned.
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.Messages.Get(1020)));
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.Messages.Get(12808)));
                        // The third column is left-aligned.
                        pdfGenerate.AddToCell2_Left(element3.GetAttribute(Resources.Messages.Get(1028)), 1, 1);
                        pdfGenerate.AddToCell2(element3.GetAttribute(Resources.Messages.Get(1228)));
                        // The fifth column goes through TrimDouble and the seven columns after it
                        // through ConvertJE, all right-aligned.
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.TrimDouble(element3.GetAttribute(Resources.Messages.Get(1236))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(3806))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(5196))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(5310))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(5320))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(5224))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(3346))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element3.GetAttribute(Resources.Messages.Get(4522))), 1, 1);
                        // Sub-items are the children of the node this path selects.
                        // SelectSingleNode must find that node, or reading ChildNodes throws
                        // NullReferenceException.
                        foreach (global::System.Xml.XmlNode node4 in node3.SelectSingleNode(Resources.Messages.Get(3818)).ChildNodes)
                        {
                            global::System.Xml.XmlElement element4 = (global::System.Xml.XmlElement)node4;
                            // A sub-row leaves the first column empty but still emits twelve
                            // cells, so the row stays in step with the table.
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2(element4.GetAttribute(Resources.Messages.Get(3836)));
                            pdfGenerate.AddToCell2_Left(element4.GetAttribute(Resources.Messages.Get(1028)), 1, 1);
                            pdfGenerate.AddToCell2(element4.GetAttribute(Resources.Messages.Get(1228)));
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.TrimDouble(element4.GetAttribute(Resources.Messages.Get(1236))), 1, 1);
                            // Here and in the last column, sub-rows read other attributes than
                            // main rows do. The columns in between read the same attribute names.
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(3250))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(5196))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(5310))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(5320))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(5224))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(3346))), 1, 1);
                            pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element4.GetAttribute(Resources.Messages.Get(4818))), 1, 1);
                        }
                    }
                }
                else
                {
                    // Same twelve cells as a grouped main row, read from the entry itself rather
                    // than from a group child.
                    pdfGenerate.AddToCell2(temp.GetAttribute(Resources.Messages.Get(1020)));
                    pdfGenerate.AddToCell2(temp.GetAttribute(Resources.Messages.Get(12808)));
                    pdfGenerate.AddToCell2_Left(temp.GetAttribute(Resources.Messages.Get(1028)), 1, 1);
                    pdfGenerate.AddToCell2(temp.GetAttribute(Resources.Messages.Get(1228)));
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.TrimDouble(temp.GetAttribute(Resources.Messages.Get(1236))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(3806))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(5196))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(5310))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(5320))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(5224))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(3346))), 1, 1);
                    pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(temp.GetAttribute(Resources.Messages.Get(4522))), 1, 1);
                    // Same sub-row layout as in the grouped branch. This path must also resolve on
                    // the entry, or ChildNodes throws.
                    foreach (global::System.Xml.XmlNode node5 in node2.SelectSingleNode(Resources.Messages.Get(3818)).ChildNodes)
                    {
                        global::System.Xml.XmlElement element5 = (global::System.Xml.XmlElement)node5;
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2(element5.GetAttribute(Resources.Messages.Get(3836)));
                        pdfGenerate.AddToCell2_Left(element5.GetAttribute(Resources.Messages.Get(1028)), 1, 1);
                        pdfGenerate.AddToCell2(element5.GetAttribute(Resources.Messages.Get(1228)));
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.TrimDouble(element5.GetAttribute(Resources.Messages.Get(1236))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(3250))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(5196))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(5310))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(5320))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(5224))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(3346))), 1, 1);
                        pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element5.GetAttribute(Resources.Messages.Get(4818))), 1, 1);
                    }
                }
            }
            // The table joins the section only after every row has been added.
            pdfGenerate.AddInSection(pt, sect);
            // Called last, once the table is in the section.
            pdfGenerate.NewSectionPage(sect);
        }
    }
}
