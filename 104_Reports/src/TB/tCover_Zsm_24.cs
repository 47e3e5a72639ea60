/*
 * Produces the 建设工程招标书 cover chapter, using that text as both the chapter title and its 18-point
 * bold heading. Below the heading come the project name from globalCache.strXMMC and a one-column
 * table holding the 标段(包)编号 value of the 标段(包)信息 node. The filled chapter is then added to the
 * document.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.ZTB.Core.DAL;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
namespace TB
{
    /// <summary>
    /// 交易中心10版本的封面
    /// </summary>
    public class tCover_Zsm_24
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateXZQJTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = { 1.0f };
            PdfPTable pdfBuyContent = pdfGenerate.CreatePDFTable(1, widths);
            // With ExtendLastRow set, iText stretches the last row of this table down to the page
            // bottom.
            pdfBuyContent.ExtendLastRow = true;
            return pdfBuyContent;
        }

        /// <summary>
        /// 封面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter("建设工程招标书");

            //创建副标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "建设工程招标书"), chap);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "\n"), chap);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称：" + globalCache.strXMMC), chap);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "\n"), chap);

            //创建表格
            PdfPTable pdfContent = CreateXZQJTable(pdfGenerate);
            XmlNode xn = globalCache.ReadNode("标段(包)信息");
            // A missing 标段(包)信息 node leaves xeb1 null, so the GetAttribute call below throws
            // NullReferenceException.
            XmlElement xeb1 = (XmlElement)xn;
            string strBDBH = xeb1.GetAttribute("标段(包)编号");

            pdfGenerate.AddToCell2(strBDBH, 0, 0, 1, 1, 0, 4);

            //添加到章节中
            pdfGenerate.AddInChapter(pdfContent, chap);
            // The chapter goes into the document last, after its heading, name and table have all
            // been attached.
            pdfGenerate.AddInChapter(chap, true);
        }
    }

    
}
