/*
 * Builds the second cover as a chapter: a centered title, the project name, and a one-column table
 * holding the acceptance notice code. The project name comes from globalCache.strXMMC, which
 * BDCover1_24.WriteCover fills, so that cover must be written first. CreateSjTable makes the table
 * at 9-point size. Unlike the first cover, the chapter is added to the document only after its
 * contents are placed.
 */
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using PdfWriterDialog;

namespace BD
{
    /// <summary>
    /// 封面二
    /// </summary>
    public class BDCover_Zsm_24
    {
        /// <summary>
        /// 创建一个不可见的同时具有表格样式的表单
        /// </summary>
        /// <param name="pdfGenerate">生成对象</param>
        /// <returns>表格</returns>
        #region 创建表格
        private static PdfPTable CreateSjTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);

            float[] tablewidths = { 1f };


            PdfPTable t = pdfGenerate.CreatePDFTable(1, tablewidths);
            // ExtendLastRow stretches the single row down to the bottom of the page, so the cell
            // fills the rest of the page.
            t.ExtendLastRow = true;
            return t;
        }
        #endregion

        /// <summary>
        /// 写入封面二
        /// </summary>
        /// <param name="pdfGenerate">生成对象</param>
        /// <param name="globalCache">全局缓存</param>
        #region 写入封面二
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("封面二");
            pdfGenerate.SetFont("宋体", 18, Element.ALIGN_CENTER);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "封面二"), chapter);

            pdfGenerate.SetFont("宋体", 9);

            // The empty paragraphs here and below serve as blank-line spacing around the project
            // name.
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), chapter);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称：" + globalCache.strXMMC), chapter);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), chapter);

            PdfPTable t = CreateSjTable(pdfGenerate);

            XmlElement xe = (XmlElement)globalCache.ReadNode("申请人信息");
            string code = xe.GetAttribute("受理通知书编码");
            // The code is read from the 申请人信息 node and placed top-aligned. The table t is then
            // added to the chapter.
            pdfGenerate.AddToCell2(code, 0, 0, 1, 1, 0, Element.ALIGN_TOP);
            pdfGenerate.AddInChapter(t, chapter);

            pdfGenerate.AddInChapter(chapter, true);
        }
        #endregion
    }
}
