/*
 * Builds the 主要材料表 chapter: a bold 18-point title, a line with the project name and its 标段（包）号
 * taken from the shared cache, then a six-column table that holds only a header row and a total
 * row with an empty value. WriteJrgcl runs the sequence and CreateTable_jrgcl supplies the table
 * with its header. No cell call names a table, so the order of the calls is what ties each cell to
 * the table created just before it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class ChapterClauseWriter
    {

        #region 全局方法

        public static void WriteJrgcl(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chp_jrgcl = pdfGenerate.CreateChapter("主要材料表");
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "主要材料表"), chp_jrgcl);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_XMMC = pdfGenerate.CreatePhrase("项目名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strXMMC + "（标段（包）号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(last_XMMC, last_MC), chp_jrgcl);
            PdfPTable table_jrgcl = CreateTable_jrgcl(pdfGenerate);
            // The header cells leave the bold font in effect, so the regular 9-point font is set
            // again before the total row.
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // The 5 here and the 1 in the next call add up to the table's six columns, so the
            // label and the value seem to fill one row.
            pdfGenerate.AddToCell2("分部分项和措施项目计价费:", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table_jrgcl, chp_jrgcl);
            pdfGenerate.AddInChapter(chp_jrgcl, true);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable_jrgcl(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            // The widths sum to 15, so the project-name column gets 5 of 15 parts, a third of the
            // table, and each other column gets 2.
            float[] _W3_l = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable table_jrgcl = pdfGenerate.CreatePDFTable(6, _W3_l);
            // With HeaderRows set to 1, iText repeats the first row at the top of each page the
            // table runs onto.
            table_jrgcl.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            return table_jrgcl;
        }

        #endregion

    }
}
