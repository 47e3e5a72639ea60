/*
 * Builds the 新增人工及机械台班价格表 chapter: a bold 18-point title, a line with the project name and 标段（包）号
 * from the shared cache, and a six-column table holding a header row and a total row with an empty
 * value. WriteJrgjx runs the steps in order and CreateTable_jrgjx builds the header, which splits
 * prices into columns without and with 增值税. The cell calls take no table argument, so their place
 * in the call sequence decides which table and row they land in.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class ChapterSpecWriter
    {
        #region 全局方法

        public static void WriteJrgjx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chp_jrgjx = pdfGenerate.CreateChapter("新增人工及机械台班价格表");
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "新增人工及机械台班价格表"), chp_jrgjx);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_XMMC = pdfGenerate.CreatePhrase("项目名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strXMMC + "（标段（包）号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(last_XMMC, last_MC), chp_jrgjx);
            PdfPTable table_jrgjx = CreateTable_jrgjx(pdfGenerate);
            // The header was written in bold, so the regular font is restored here; without it the
            // total row would stay bold.
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // A span of 5 plus the value cell's 1 matches the six header columns.
            pdfGenerate.AddToCell2("分部分项和措施项目计价费:", 1, 5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table_jrgjx, chp_jrgjx);
            pdfGenerate.AddInChapter(chp_jrgjx, true);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable_jrgjx(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            // The widths sum to 17; the name column takes 5 of them and the two price columns 3
            // each, wider than the 2 of the remaining columns.
            float[] _W3_l = new float[] { 2, 5, 2, 3, 3, 2 };
            PdfPTable table_jrgjx = pdfGenerate.CreatePDFTable(6, _W3_l);
            // The first row becomes a header that iText repeats on each page the table continues
            // onto.
            table_jrgjx.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("不含增值税价格");
            pdfGenerate.AddToCell2("增值税价格");
            pdfGenerate.AddToCell2("单价(元)");
            return table_jrgjx;
        }

        #endregion

    }
}
