/*
 * Builds the cover-note chapter, which has a centred title, a project-name line taken from
 * globalCache.strXMMC and a one-column table. The table's single cell is filled from an attribute
 * of the enterprise-information node. The chapter is added to pdfGenerate only after all of its
 * content has been placed in it.
 */
using System.Xml;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace App.Pdf.Sections
{
    public class Cover_Zsm_10New
    {
        private static iTextSharp.text.pdf.PdfPTable suptablepages(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 9);

            float[] widths = { 1 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(1, widths);

            // ExtendLastRow stretches the final row to the bottom of the page, so the one cell
            // fills the rest of it.
            table.ExtendLastRow = true;
            return table;
        }

        /// <summary>
        /// 封面注释页
        /// </summary>
        public static void WriteCover_Zsm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter FirstChapter = pdfGenerate.CreateChapter("封面注释页");//第一部分文件封面注释页
            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 18, Element.ALIGN_CENTER);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "封面注释页"), FirstChapter);

            pdfGenerate.SetFont(pdfGenerate.SetBaseFont(), 9);

            Phrase phrase_xmggmc = pdfGenerate.CreatePhrase("工程名称：");
            Chunk fm = pdfGenerate.CreateChunk(globalCache.strXMMC);//项目名称

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase_xmggmc, fm), FirstChapter);

            #region 添加一个PDF表格
            PdfPTable table = suptablepages(pdfGenerate);
            System.Xml.XmlElement apelement = (System.Xml.XmlElement)globalCache.ReadNode("/投标文件/投标企业基本情况");
            // A missing enterprise node yields an empty cell rather than a failed attribute read.
            string strCell = apelement == null ? "" : apelement.GetAttribute("");
            pdfGenerate.AddToCell2(strCell, 0, 0, 1, 1, 0, 4);
            pdfGenerate.AddInChapter(table, FirstChapter);
            #endregion
            // Added last, so everything placed in the chapter above is included.
            pdfGenerate.AddInChapter(FirstChapter, true);

        }

    }
}
