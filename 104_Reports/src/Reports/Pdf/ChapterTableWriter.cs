/*
 * Builds the 工程量计算书 chapter: a bold 18-point title, the project name with its 标段（包）号 from the
 * shared cache, and a three-column table containing a header row and a total row whose value is
 * empty. WriteJrg sets the order of calls, and CreateTable_jrg creates the table and fills its
 * header. The cell calls pass no table, so each lands in whichever table was created last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class ChapterTableWriter
    {

        #region 类方法

        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter chp_jrg = pdfGenerate.CreateChapter("工程量计算书");
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程量计算书"), chp_jrg);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_XMMC = pdfGenerate.CreatePhrase("项目名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strXMMC + "（标段（包）号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(last_XMMC, last_MC), chp_jrg);
            PdfPTable table_jrg = CreateTable_jrg(pdfGenerate);
            // Restores the regular font after the bold header, so the total row is not bold.
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // Here the total row uses three single cells, label, empty value and empty filler, to
            // fill the three columns instead of a spanning label.
            pdfGenerate.AddToCell2("分部分项和措施项目计价费:");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table_jrg, chp_jrg);
            pdfGenerate.AddInChapter(chp_jrg, true);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable_jrg(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            // The widths sum to 8, so the first column takes half the table and the other two a
            // quarter each.
            float[] _W3_l = new float[] { 4, 2, 2 };
            PdfPTable table_jrg = pdfGenerate.CreatePDFTable(3, _W3_l);
            // iText repeats this one header row on every page the table spans.
            table_jrg.HeaderRows = 1;
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("工程量合计");
            return table_jrg;
        }

        #endregion
    }
}
