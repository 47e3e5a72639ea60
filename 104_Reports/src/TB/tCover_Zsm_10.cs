/*
 * Writes the 招标公告 chapter as a cover. It holds a bold centred heading, the project name taken from
 * globalCache.strXMMC, and a one-column table for the bid-section number read from the 标段(包)信息
 * node. The chapter is added to the document only after all of this content is attached.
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
    public class tCover_Zsm_10
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateXZQJTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = { 1.0f };
            PdfPTable pdfBuyContent = pdfGenerate.CreatePDFTable(1, widths);
            // ExtendLastRow makes iText stretch the table's last row down to the bottom of the
            // page.
            pdfBuyContent.ExtendLastRow = true;            
            return pdfBuyContent;
        }

        /// <summary>
        /// 封面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter("招标公告");

            //创建副标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "建设工程招标文件\n"), chap);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "\n"), chap);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称："+globalCache.strXMMC), chap);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "\n"), chap);

            //创建表格
            PdfPTable pdfContent = CreateXZQJTable(pdfGenerate);
            // ReadNode must return an element here, because a null result makes the GetAttribute
            // call below throw.
            XmlElement xeb1 = (XmlElement)globalCache.ReadNode("标段(包)信息");            
            string strBDBH = xeb1.GetAttribute("标段(包)编号");
            
            pdfGenerate.AddToCell2(strBDBH, 0, 0, 1, 1, 0, 4);            

            //添加到章节中
            pdfGenerate.AddInChapter(pdfContent, chap);
            // The chapter is added last, so it enters the document with its heading, project name
            // and table already in place.
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
