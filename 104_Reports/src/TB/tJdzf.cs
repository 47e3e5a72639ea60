/*
 * Builds a report section for a progress-payment breakdown of a lump-sum item. It writes a bold
 * 18-point title, then the project name with its code in parentheses, then a nine-column table
 * that holds only its header row. A new page follows.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System.Windows.Forms;

namespace TB
{
    public class tJdzf
    {


        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable pdfTable = pdfGenerate.CreatePDFTable(9, widths);
            // Marking the first row as a header makes iTextSharp repeat it on each page the table
            // spans.
            pdfTable.HeaderRows = 1;
            //===cell与列相对应=======

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("总价金额");
            pdfGenerate.AddToCell2("首次支付");
            pdfGenerate.AddToCell2("二次支付");
            pdfGenerate.AddToCell2("三次支付");
            pdfGenerate.AddToCell2("四次支付");
            pdfGenerate.AddToCell2("五次支付");
            // The ninth column gets an empty header. Cells fill in call order, so these nine texts
            // must match the nine widths above.
            pdfGenerate.AddToCell2("");

            //===cell与列相对应========
            return pdfTable;
        }



        public static void WriteJdzf(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("总价项目进度款支付分解表", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总价项目进度款支付分解表"), section);
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pdfTable = TableHeader(pdfGenerate);

            pdfGenerate.AddInSection(pdfTable, section);

            pdfGenerate.NewSectionPage(section);
        }

    }
}
