/*
 * Builds the 商务价评分表 chapter: a centred title, a line joining strXMMC and strDwgcBH with a fixed
 * marker, and a six-column table. No data rows are added, so the table holds only its bold header
 * when the chapter is handed to the generator.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using Reports.Pdf2;

namespace Reports.Pdf2
{
    public class XpsclChapterWriter
    {
        private static PdfPTable CreateSheelTable2(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.SIMSUN, 9, Font.BOLD); //设置字体
            // Widths are relative to their total of 17, so the two name columns take 5/17 each,
            // about 29%, and the serial-number column takes 1/17, about 6%.
            float[] widths2 = { 1, 5, 5, 2, 2, 2 };
            PdfPTable table2 = pdf.CreatePDFTable(6, widths2);
            table2.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("单位工程名称（或费用名称）");
            pdf.AddToCell2("投标单位");
            pdf.AddToCell2("统一社会信用代码");
            pdf.AddToCell2("投标单位报价");
            pdf.AddToCell2("报价评审价名称");
            return table2;
        }

        public static void WriteXPSCL(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter("商务价评分表");
            //标题	
            pdfGenerate.SetFont(BaseFont.SIMSUN, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "商务价评分表"), chap);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            Phrase ps = pdfGenerate.CreatePhrase("投标人名称及报价：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + " " + "工程项目编号：" + globalCache.strDwgcBH + " " + "本工程可投不可投标：可投");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ps, chunk), chap);
            //表格
            PdfPTable table2 = CreateSheelTable2(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            pdfGenerate.AddInSection(table2, chap);
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
