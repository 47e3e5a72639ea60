/*
 * Renders the bill-of-quantities quotation chapter of a PDF report from the /datainfo/temp XML
 * node. WriteChapter opens a section under the current chapter and passes it to DealWith. DealWith
 * writes, for each child element, a heading, a borderless two-cell info table, a title row and a
 * seven-column item table. WriteChapter then copies whatever is left in the section into the
 * document and resets the shared chapter. The static rowCount is shared across calls and triggers
 * a flush every 50 items, so the section reaches the document in batches rather than all at the
 * end.
 */
using System;
using System.Xml;
using System.Collections;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public partial class ChapterReportWriter
    {
        /// <summary>
        /// Counts the template items processed by DealWith. It is static and never reset here, so
        /// the count carries across WriteChapter calls, and a later call can make its first batch
        /// flush before its own 50th item.
        /// </summary>
        private static int rowCount = 0;


        /// <summary>
        /// Builds the header row of the seven-column item table; HeaderRows = 1 makes that row
        /// repeat when the table breaks across pages. The doc and node arguments are not read.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache doc, XmlNode node)
        {
            pdfGenerate.SetFont("SimSun", 10, 1);

            // The weights sum to 16, so the item name column gets 4/16, a quarter of the width,
            // and each of the other six columns gets 2/16.
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            table.HeaderRows = 1;
            table.AddCell(pdfGenerate.CreateCell2("序号"));
            table.AddCell(pdfGenerate.CreateCell2("项目名称"));
            table.AddCell(pdfGenerate.CreateCell2("计量单位"));
            table.AddCell(pdfGenerate.CreateCell2("单价"));
            table.AddCell(pdfGenerate.CreateCell2("工程量"));
            table.AddCell(pdfGenerate.CreateCell2("综合单价"));
            table.AddCell(pdfGenerate.CreateCell2("合价"));

            pdfGenerate.AddToCell2(table, 1, 7);

            return table;
        }

        public static void WriteChapter(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is created from the current chapter before AddInChapter writes that
            // chapter and it is replaced below, so the section belongs to the old chapter object.
            Section section = pdfGenerate.CreateSection("（1）工程清单报价表", 1, globalCache.chap);
            pdfGenerate.AddInChapter(globalCache.chap, true);
            globalCache.chap = new Chapter(1);

            // SelectSingleNode returns null when the path is absent, and DealWith would then throw
            // on node.ChildNodes.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("/datainfo/temp");
            ArrayList list = new ArrayList();
            DealWith(pdfGenerate, globalCache, list, node, section);
            // Copies whatever DealWith left in the section after its last 50-item flush into the
            // document; the Clear that follows keeps these elements from being added again.
            foreach (IElement ab in section)
            {
                pdfGenerate.document.Add(ab);
            }

            section.Clear();
            pdfGenerate.NewSectionPage(section);

            // Leaves a fresh Chapter(1) in the shared cache for whatever is written next.
            globalCache.chap = new Chapter(1);
        }

        private static void DealWith(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache doc, ArrayList list, XmlNode node, Section section)
        {
            foreach (XmlNode n in node.ChildNodes)
            {
                // Each child of the temp node must be an element; a comment or text node makes
                // this cast throw.
                XmlElement e2 = (XmlElement)n;

                pdfGenerate.SetFont("SimSun", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "（1）工程清单报价表"), section);

                pdfGenerate.SetFont("SimSun", 9);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
                // GetAttribute returns an empty string for a missing attribute, so an item without
                // a name prints a blank paragraph rather than failing.
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, e2.GetAttribute("名称")), section);

                float[] widths = { 2f, 2f };
                PdfPTable table = pdfGenerate.CreatePDFTable(widths);
                PdfPCell cell = new PdfPCell(new Paragraph("工程技术:" + e2.GetAttribute("技术"), pdfGenerate.SetFont("SimSun", 9)));
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Border = Rectangle.NO_BORDER;

                table.AddCell(cell);

                PdfPCell cell2 = new PdfPCell(new Paragraph("经济:" + e2.GetAttribute("经济"), pdfGenerate.SetFont("SimSun", 9)));
                cell2.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell2.Border = Rectangle.NO_BORDER;

                table.AddCell(cell2);


                pdfGenerate.AddInSection(table, section);

                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

                string s = "";
                float[] widths2 = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
                PdfPTable table2 = pdfGenerate.CreatePDFTable(widths2);

                s =  (n as XmlElement).GetAttribute("名称");
                
                // The blank first cell plus the name cell spanning six columns fill exactly one
                // seven-column row.
                table2.AddCell(pdfGenerate.CreateCell2("        "));
                cell = new PdfPCell(new Paragraph(s, pdfGenerate.SetFont("SimSun", 10)));
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Rowspan = 1;
                cell.Colspan = 6;
                cell.PaddingTop = 5;
                cell.PaddingBottom = 5;
                table2.AddCell(cell);

                table2.AddCell(pdfGenerate.CreateCell2(s, 1, 6));

                pdfGenerate.AddInSection(table2, section);

                PdfPTable table3 = CreateTable(pdfGenerate, doc, n);
                pdfGenerate.SetFont("SimSun", 10);
                // Writes one row per child element, with seven values in header order; the three
                // numeric columns pass through ConvertJE and are right-aligned.
                foreach (XmlNode n2 in n.ChildNodes)
                {
                    XmlElement xel = (XmlElement)n2;
                    pdfGenerate.AddToCell2(xel.GetAttribute("序号"));
                    pdfGenerate.AddToCell2_Left(xel.GetAttribute("项目名称"), 1, 1);
                    pdfGenerate.AddToCell2(xel.GetAttribute("计量单位"));
                    pdfGenerate.AddToCell2(xel.GetAttribute("单价"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((xel.GetAttribute("工程量"))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xel.GetAttribute("综合单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xel.GetAttribute("合价")), 1, 1);
                }

                pdfGenerate.AddInSection(table3, section);
                pdfGenerate.NewSectionPage(section);

                rowCount++;//连续竖线会导致创建pdf时内存占用较大，解决方案是分批加入pdf内存，然后清理内存

                //每处理50项手动释放内存
                if (rowCount % 50 == 0)
                {
                    // On every 50th item, for example when rowCount is 50 or 100, the buffered
                    // elements go into the document and the section is cleared, so the section
                    // never holds more than a batch; GC.Collect then forces a collection.
                    foreach (IElement ab in section)
                    {
                        pdfGenerate.document.Add(ab);
                    }

                    section.Clear();
                    System.GC.Collect();
                }
            }
        }
    }
}
