/*
 * Builds the 工程量清单 chapter: a bold 18-point title, the project name and 标段（包）号 from the shared
 * cache, then a six-column table holding a header row and a total row with an empty value.
 * WriteJrglw drives the steps and CreateTable creates the table and writes its header cells. The
 * cell calls name no table, so the order of calls places each cell in the table made just before.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class ChapterWeightWriter
    {
        #region 全局方法

        public static void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chp_jrglw = pdfGenerate.CreateChapter("工程量清单");
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程量清单"), chp_jrglw);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_XMMC = pdfGenerate.CreatePhrase("项目名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strXMMC + "（标段（包）号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(last_XMMC, last_MC), chp_jrglw);
            PdfPTable table_jrglw = CreateTable(pdfGenerate);
            // The header left the font bold; switching back here keeps the total row regular.
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // The label's 5 plus the value cell's 1 matches the six columns, so label and value
            // appear to share a single row.
            pdfGenerate.AddToCell2("分部分项和措施项目计价费:",1,5);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(table_jrglw, chp_jrglw);
            pdfGenerate.AddInChapter(chp_jrglw, true);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            // The widths sum to 15, so the name column gets a third and every other column 2 of 15
            // parts.
            float[] _W3_l = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable table_jrglw = pdfGenerate.CreatePDFTable(6, _W3_l);
            // iText repeats this first row at the top of each page the table continues onto.
            table_jrglw.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("合价(元)");
            return table_jrglw;
        }

        #endregion

    }
}
