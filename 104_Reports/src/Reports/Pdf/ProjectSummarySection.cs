/*
 * Builds the self-supplied material table as a PDF section. WriteZyclyl opens a section under
 * globalCache.chap and gets a six-column table from CreatePdfTable, whose first row is a nested
 * title block. It then writes one six-cell row for each child of the cached "data" node. Finally
 * it adds the table to the section and starts a new section page.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace Reports.Pdf
{
    public class ProjectSummarySection
    {
        /// <summary>
        /// The title, project names and headings form one nested table t1. That table is added as a
        /// single cell spanning all six columns, so that row is the one counted by HeaderRows.
        /// </summary>
        private static PdfPTable CreatePdfTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache cache)
        {
            // Six relative widths, one per column; the span of 6 on every title cell must agree
            // with this count.
            float[] widths = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(6, widths);

            TableEvent1 tableEvent = new TableEvent1(table1, pdfGenerate);
            table1.TableEvent = tableEvent;

            table1.HeaderRows = 1; //标题行
            table1.SkipLastFooter = true; //忽略尾页

            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 18, 1);
            PdfPTable t1 = pdfGenerate.CreatePDFTable(widths);
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder("自主材料表", 1, 6));

            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9);
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + cache.strXMMC, 1, 6));
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("单位工程名称：" + cache.strDwgcMC, 1, 6));
            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9, 1);
            t1.AddCell(pdfGenerate.CreateCell2("序号"));
            t1.AddCell(pdfGenerate.CreateCell2("材料名称"));
            t1.AddCell(pdfGenerate.CreateCell2("规格型号"));
            t1.AddCell(pdfGenerate.CreateCell2("单位"));
            t1.AddCell(pdfGenerate.CreateCell2("单价"));
            t1.AddCell(pdfGenerate.CreateCell2("备注"));

            pdfGenerate.AddToCell2_NoBorder(t1, 1, 6);

            // This returns with the three-argument font setting from the heading step still
            // active.
            return table1;
        }


        public static void WriteZyclyl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("自主材料表", 1, globalCache.chap);

            PdfPTable table1 = CreatePdfTable(pdfGenerate, globalCache);

            // The plain nine-point call is needed here because CreatePdfTable left the heading
            // font in effect.
            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9);
            XmlNode node = globalCache.ReadNode_Temp("data");
            // With no children, only the header row is output. A non-element child would fail the
            // XmlElement cast.
            foreach (XmlNode node1 in node.ChildNodes)
            {
                XmlElement element1 = (XmlElement)node1;
                // An empty 单价 reads as 0, and "8.4" reads as 8.4. Any other non-numeric text
                // throws FormatException.
                double JE = Convert.ToDouble(element1.GetAttribute("单价") == "" ? "0" : element1.GetAttribute("单价"));

                // Six cells per element in heading order; the price cell is right-aligned after
                // ConvertJE formats it.
                pdfGenerate.AddToCell2(element1.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("ZJMC"),1,1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("GGXH"), 1, 1);
                pdfGenerate.AddToCell2(element1.GetAttribute("DW"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element1.GetAttribute("单价")),1,1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("备注"),1,1);
                
            }
            // The table goes into the section once all rows are written, before the new section
            // page.
            pdfGenerate.AddInSection(table1, section1);

            pdfGenerate.NewSectionPage(section1);
        }
    }
}
