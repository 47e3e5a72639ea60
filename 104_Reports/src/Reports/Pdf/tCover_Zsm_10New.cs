/*
 * Writes the 封面 chapter, which holds a heading, a project-name line from strXMMC and a one-column
 * table containing the 封面 attribute of the dw_SLXXGL_GCJS node. The chapter is added to the
 * document only after all of this content is in it.
 */
using System.Xml;
using System.Data.Common;
using PdfWriterDialog;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

namespace Reports.Pdf
{
    public class tCover_Zsm_10New
    {

        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] width = { 1f };
            PdfPTable table = pdfGenerate.CreatePDFTable(1, width);
            // ExtendLastRow stretches the last row to the bottom of the page, so the single cover
            // cell fills the rest of the page.
            table.ExtendLastRow = true;
            return table;
        }


        public static void WriteCover_Zsm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter;
            chapter = pdfGenerate.CreateChapter("封面");

            //创建标题1
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "封面"), chapter);

            pdfGenerate.SetFont("宋体", 9);
            Phrase para = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(para, ck), chapter);

            PdfPTable table = CreateTable(pdfGenerate);
            //建设单位
            XmlElement sge = (XmlElement)globalCache.ReadNode("dw_SLXXGL_GCJS");
            // A missing node gives an empty cell, and so does a missing attribute, since
            // GetAttribute returns an empty string.
            string _strTemp = (sge == null) ? "" : sge.GetAttribute("封面");

            // The cell goes in through pdfGenerate rather than through table, as the rows do in
            // CsxmReportWriter.
            pdfGenerate.AddToCell2(_strTemp, 0, 0, 1, 1, 0, 4);

            pdfGenerate.AddInChapter(table, chapter);
            // Added last, once the heading, project line and table are already in the chapter.
            pdfGenerate.AddInChapter(chapter, true);
        }

    }
}
