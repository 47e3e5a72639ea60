/*
 * Builds a chapter with a bold title, one line joining strXMMC and strDwgcBH with space padding,
 * and a four-column table that holds only its header row, then adds the chapter through the
 * generator. CreateZygczgTable changes the generator's font when it writes the header cells, so
 * the font is set again after it returns.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf2
{
    public class ChapterWriter2
    {

        static int iSort = 1;
        static PdfPTable CreateZygczgTable(PDFGenerate o)
        {
            o.SetFont("simsun.ttc,0", 9, 1);

            // The name column is twice as wide as each of the other three.
            float[] widths = { 2f, 4f, 2f, 2f };//指定每列宽度
            PdfPTable table = o.CreatePDFTable(4, widths);//新建表格并赋予2个参数：列数、每列宽
            //设置第一行变成自动化表头，自动化表头是指当内容超过一页，终止行分页的表头会跳转到下一页并连续显示
            table.HeaderRows = 1;

            //设置单元格默认样式居中
            o.AddToCell2("序号");
            o.AddToCell2("工程名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");

            return table;
        }
        /// <summary>
        /// 作业工程量计算表
        /// </summary>
        public static void WriteChapterReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {

            Chapter chapter = pdfGenerate.CreateChapter("2");

            //写标题
            pdfGenerate.SetFont("simsun.ttc,0", 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "2"), chapter);

            //写单位工程名称
            pdfGenerate.SetFont("simsun.ttc,0", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("        ");
            // With strXMMC "A" and strDwgcBH "B", the line reads eight spaces, "A", twelve spaces,
            // "B", then eight spaces.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC + "            " + globalCache.strDwgcBH + "        ");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

            //写入无上下边框表格
            PdfPTable table = CreateZygczgTable(pdfGenerate);//每行默认是noborder，默认每个单元格合并大小为1即不合并
            pdfGenerate.SetFont("simsun.ttc,0", 9);

            pdfGenerate.AddInSection(table, chapter);
            //设置下次书写的起始位置
            pdfGenerate.AddInChapter(chapter, true);
        }


    }
}
