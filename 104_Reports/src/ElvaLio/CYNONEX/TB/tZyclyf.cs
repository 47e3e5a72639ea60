/*
 * Builds the main-material freight calculation chapter of a PDF report. WriteZyclyf opens a
 * section numbered from globalCache.chap and writes the title, contract number and project name.
 * It then gets a twelve-column table from TableHeader and fills one row for each child of the Cldj
 * node read from the cached XML. Finally it adds the finished table to the section. Cells are
 * added through pdfGenerate without naming the table, so every row must supply exactly twelve
 * cells in header order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.CYNONEX.TB
{
    internal class tZyclyf
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);

            // Twelve widths give twelve columns, and the material name and total freight columns
            // get double width.
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f };
            PdfPTable fixedTable = pdfGenerate.CreatePDFTable(12, widths);
            // iTextSharp repeats the first row at the top of each page the table spans.
            fixedTable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("比重");
            pdfGenerate.AddToCell2("材料运输起止地点", 1, 1);

            // This nested table puts 运距 over five sub-columns and is added across five cells, so
            // it fills columns 6 to 10; the count 5 + 5 + 1 + 1 gives the twelve columns.
            widths = new float[] { 2f, 2f, 2f, 2f, 2f };
            PdfPTable subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("运距", 1, 5));
            subTable.AddCell(pdfGenerate.CreateCell2("总里程"));
            subTable.AddCell(pdfGenerate.CreateCell2("柏油路"));
            subTable.AddCell(pdfGenerate.CreateCell2("运率"));
            subTable.AddCell(pdfGenerate.CreateCell2("石子路"));
            subTable.AddCell(pdfGenerate.CreateCell2("运率"));
            pdfGenerate.AddToCell2(subTable, 1, 5);

            widths = new float[] { 2f };
            // A one-column nested table stacks the unit 元/t under the loading fee label so the
            // header still takes a single column.
            subTable = pdfGenerate.CreatePDFTable(widths);
            subTable.AddCell(pdfGenerate.CreateCell2("装卸费", 1, 1));
            subTable.AddCell(pdfGenerate.CreateCell2("元/t"));
            pdfGenerate.AddToCell2(subTable, 1, 1);

            pdfGenerate.AddToCell2("综合运杂费");

            return fixedTable;
        }

        public static void WriteZyclyf(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section chap10 = pdfGenerate.CreateSection("主要材料运费计算表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料运费计算表"), chap10);

            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap10);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), chap10);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap10);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap10);

            PdfPTable fixedTable = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);

            XmlNode cldjNodes = globalCache.ReadNode("/JingJiBiao/Gcxx/Cldj");

            // Rows are numbered from 1 in document order.
            int index = 1;
            foreach (XmlNode node in cldjNodes.ChildNodes)
            {
                // Each child of Cldj must be an element, because a comment or text node would make
                // this cast throw.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Mc"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("Dw"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Bz"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Qzdd"), 1, 1);
                // Distances and fees go through ConvertJE, while the two road rates go through
                // ConvertFl.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Zlc")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Byl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("BylYl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Szl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute("SzlYl")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Zxf")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Yzf")), 1, 1);
            }

            pdfGenerate.AddInSection(fixedTable, chap10);
            pdfGenerate.NewSectionPage(chap10);
        }
    }
}
