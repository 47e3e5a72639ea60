/*
 * Produces a PDF section that lists material rows from the cached XML in an eight-column table.
 * The method writes the title and unit-name line, and CreateTable adds the header cells. It then
 * appends one eight-cell row per biaohang element in document order, places the table in the
 * section and starts a new page. Row cells follow the header cells through the same PDFGenerate
 * calls, so each row must add exactly eight cells to stay aligned.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data.SQLite;

namespace Reports
{
   public class ZyclSectionWriter
    {
        /// <summary>
       /// 生成燃气主要材料表
       /// </summary>
       /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
       public static void WriteZycl(PDFGenerate pdfGenerate,
                                    PdfWriterDialog.GlobalCache globalCache)
       {

           Section section1 = pdfGenerate.CreateSection("燃气主要材料表", 1, globalCache.chap);
           pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 18f, Font.BOLD);
           pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "燃气主要材料表"), section1);

           pdfGenerate.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
           Phrase pseDwmz = pdfGenerate.CreatePhrase("单位（子单位）名称:");
           Chunk chkDwmz = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "       " + globalCache.strDwgcBH + "                  ");
           pdfGenerate.AddInSection(pdfGenerate.AddChunk(pseDwmz, chkDwmz), section1);

           PdfPTable table = CreateTable(pdfGenerate);

           XmlNodeList nodeNodeList = globalCache.doc_temp.SelectNodes("xml/sectionScope/sectionInfo/biaoList/biao/biaohang");
           // rowNO is post-incremented, so the first row is numbered 1 and every biaohang node
           // gets the next number.
           int rowNO = 1;
           for (int i = 0; i < nodeNodeList.Count; i++)
           {
               XmlNode node = nodeNodeList[i];
               XmlElement ele = (XmlElement)node;
               pdfGenerate.AddToCell2((rowNO++).ToString());
               pdfGenerate.AddToCell2(ele.GetAttribute("gcmc"));
               // Text columns are left-aligned and amounts right-aligned. Quantity and the two
               // price columns pass the raw attribute text to ConvertJE.
               pdfGenerate.AddToCell2_Left(ele.GetAttribute("xmmc"));
               pdfGenerate.AddToCell2_Left(ele.GetAttribute("tzsm"));
               pdfGenerate.AddToCell2(ele.GetAttribute("dw"));
               decimal sl = Convert.ToDecimal(ele.GetAttribute("sl") == "" ? "0" : ele.GetAttribute("sl"));
               pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("sl")));
               pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zgdj")));
               pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zgjg")));
           }
           pdfGenerate.AddInSection(table, section1);
           pdfGenerate.NewSectionPage(section1);
       }



        /// <summary>
       /// 燃气主要材料表表头
        /// </summary>
       /// <param name="o"></param>
       /// <returns></returns>
       private static PdfPTable CreateTable(PDFGenerate o)
       {
           o.SetFont(SystemFinalStatic.FONT_STSONG, 9f);
           float[] widths = new float[] { 1, 3, 3, 4, 2, 2, 2, 2 };
           PdfPTable table = o.CreatePDFTable(8, widths);
           // HeaderRows set to 1 makes iTextSharp repeat the header row on each page the table
           // spans.
           table.HeaderRows = 1;
           o.AddToCell2("序号");
           o.AddToCell2("工程名称");
           o.AddToCell2("管线名称");
           o.AddToCell2("名称、规格、材质");
           o.AddToCell2("单位");
           o.AddToCell2("数量");
           o.AddToCell2("暂估单价");
           o.AddToCell2("暂估价格");
           return table;
       }
    }
}
