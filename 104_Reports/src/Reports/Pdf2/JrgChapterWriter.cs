/*
 * Builds a quote-table chapter: a centred title, a line joining strXMMC and strDwgcBH with a fixed
 * marker, and a three-column table holding only its header and one blank row. Font size and weight
 * are set on the shared generator before each group of calls, so each SetFont must stay ahead of
 * the cells it styles.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;


namespace Reports.Pdf2
{
    public class JrgChapterWriter
    {
        /// <summary>
        /// Relative widths 4:2:2 split the table 50%, 25%, 25%, and HeaderRows = 1 makes iTextSharp
        /// repeat the bold header row on every page the table spans.
        /// </summary>
        private static PdfPTable CreateSheelTable2(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.SIMSUN, 9, Font.BOLD); //设置字体
            float[] widths2 = { 4, 2, 2 };
            PdfPTable table2 = pdf.CreatePDFTable(3, widths2);
            table2.HeaderRows = 1;
            pdf.AddToCell2("项目");
            pdf.AddToCell2("统一社会信用代码");
            pdf.AddToCell2("报价（元）");
            return table2;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter("报价表");
            //标题	
            pdfGenerate.SetFont(BaseFont.SIMSUN, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "报价表"), chap);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            Phrase ps = pdfGenerate.CreatePhrase("投标人名称及报价：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + " " + "工程项目编号：" + globalCache.strDwgcBH + " " + "本工程可投不可投标：可投");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ps, chunk), chap);
            //表格
            PdfPTable table2 = CreateSheelTable2(pdfGenerate);
            pdfGenerate.SetFont(BaseFont.SIMSUN, 9);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table2, chap);
            // The table goes into the chapter first, and the filled chapter is then handed to the
            // generator.
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
