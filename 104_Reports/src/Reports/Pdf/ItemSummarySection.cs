/*
 * Builds the main-material and equipment table as a PDF section. WriteZycl opens a section under
 * globalCache.chap and gets a seven-column table from CreatePdfTable, whose first row holds the
 * title block. It then writes one seven-cell row for each child of the cached "data" node. Finally
 * it adds the table to the section and starts a new section page.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace Reports.Pdf
{
    public class ItemSummarySection
    {
        /// <summary>
        /// The title, project names and column headings all go into one nested table t1. That table
        /// is added as a single cell spanning all seven columns, so with HeaderRows = 1 this one
        /// row is the header.
        /// </summary>
        private static PdfPTable CreatePdfTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache cache)
        {
            // Seven relative widths, one per column; every column span of 7 below must match this
            // count.
            float[] widths = new float[] { 2f, 4f, 2f, 2f, 3f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(7, widths);

            TableEvent1 tableEvent = new TableEvent1(table1, pdfGenerate);
            table1.TableEvent = tableEvent;

            table1.HeaderRows = 1; //标题行
            table1.SkipLastFooter = true; //忽略尾页

            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 18, 1);
            PdfPTable t1 = pdfGenerate.CreatePDFTable(widths);
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder("主材、设备表", 1, 7));

            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9);
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + cache.strXMMC, 1, 7));
            t1.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("单位工程名称：" + cache.strDwgcMC, 1, 7));
            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9, 1);
            t1.AddCell(pdfGenerate.CreateCell2("序号"));
            t1.AddCell(pdfGenerate.CreateCell2("材料名称"));
            t1.AddCell(pdfGenerate.CreateCell2("规格型号"));
            t1.AddCell(pdfGenerate.CreateCell2("单位"));
            t1.AddCell(pdfGenerate.CreateCell2("暂估价单价"));
            t1.AddCell(pdfGenerate.CreateCell2("暂估价合价"));
            t1.AddCell(pdfGenerate.CreateCell2("备注"));

            pdfGenerate.AddToCell2_NoBorder(t1, 1, 7);

            // The font is still at the three-argument setting from the heading step, so callers
            // must reset it before writing body rows.
            return table1;
        }


        public static void WriteZycl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("主材、设备表", 1, globalCache.chap);

            PdfPTable table1 = CreatePdfTable(pdfGenerate, globalCache);

            // The plain nine-point call here undoes the three-argument setting that CreatePdfTable
            // left active.
            pdfGenerate.SetFont(PDFGenerate.FontStyle_Song, 9);
            XmlNode node = globalCache.ReadNode_Temp("data");
            // An empty data node gives a table with only the header row. Each child is cast to
            // XmlElement, so a non-element child such as an XML comment throws
            // InvalidCastException.
            foreach (XmlNode node1 in node.ChildNodes)
            {
                XmlElement element1 = (XmlElement)node1;
                double YSHJ = Convert.ToDouble(element1.GetAttribute("ZGJ") == "" ? "0" : element1.GetAttribute("ZGJ"));
                double YSHJ2 = Convert.ToDouble(element1.GetAttribute("ZGHJ") == "" ? "0" : element1.GetAttribute("ZGHJ"));

                // Seven cells in column order, matching the seven headings. The loop never touches
                // table1 directly; each cell goes through pdfGenerate.
                pdfGenerate.AddToCell2(element1.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("ZJMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("GGXH"), 1, 1);
                pdfGenerate.AddToCell2(element1.GetAttribute("DW"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element1.GetAttribute("ZGJ")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element1.GetAttribute("ZGHJ")), 1, 1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("备注"), 1, 1);

            }
            // The table is added to the section only after every row is written, and the new
            // section page comes after that.
            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
