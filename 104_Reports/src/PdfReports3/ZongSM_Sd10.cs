/*
 * Writes a standalone "04" chapter with three parts: a centred title, the project name from the 甲
 * attribute of //bdForm/gcmc, and a one-column table holding the instructions text of a fixed
 * DataNode_51_21100 node. GetzongsmPdftable supplies the table with an empty borderless header
 * row. ZongSMwrite then adds the text row and passes the finished chapter to pdfGenerate.
 */
using Alvorio.TBJS.datacollecter.PDFGEN;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports3
{
    public class ZongSM_Sd10
    {

        private static PdfPTable GetzongsmPdftable(PDFGenerate pdfGenerate)
        {
            // A 1-point font keeps the empty borderless header cell small, and HeaderRows = 1
            // makes that cell the row repeated on each page.
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 1.0f);
            float[] widths1 = new float[] { 10 };
            PdfPTable table = pdfGenerate.CreatePDFTable(1, widths1);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2_NoBoard("");
            return table;
        }

        #region 分部分项工程量清单格式二的表格
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ZongSMwrite(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNode node;
            Chapter chap = pdfGenerate.CreateChapter("04分部分项工程费报价表");

            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 18.0f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "04分部分项工程费报价表"), chap);

            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);

            //工程名称
            Phrase phrase = pdfGenerate.CreatePhrase("工程单位名称:  ");
            node = globalCache.ReadNode("//bdForm/gcmc");
            XmlElement ele = (XmlElement)node;
            String strProName = ele.GetAttribute("甲");
            Chunk chunk = pdfGenerate.CreateChunk(strProName);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chap);


            string ggsm = "//DataNode_3[@ID='341']/DataNode_4/DataNode_51_21100";       //33语言特多特殊要求（工程专业承包范围、特殊要求（投标文件上要求盖单）、分标段的
            node = globalCache.ReadNode("//DataNode_3[@ID='341']/DataNode_4/DataNode_51_21100");   //语言特多特殊要求（工程专业承包范围、特殊要求（投标文件上要求盖单）
            // Falls back to an empty string when the node is absent, so the table still receives
            // its single body cell.
            string strggsm = "";
            if (node != null)
            {
                strggsm = ((XmlElement)node).GetAttribute("instructions");
            }

            PdfPTable table = GetzongsmPdftable(pdfGenerate);
            // Restores the 9-point body font after GetzongsmPdftable switched to 1 point.
            pdfGenerate.SetFont(BaseFont.STSongStd_Light, 9.0f);


            pdfGenerate.AddToCell2_Left(strggsm, 1, 1);
 
            pdfGenerate.AddInChapter(table, chap);

            // The chapter is handed over only after its title, name line and table are all in
            // place.
            pdfGenerate.AddInChapter(chap, true);

        }
        #endregion

    }
}
