/*
 * Builds the 工程建设其他费计算表 section of a PDF from the XML in globalCache.doc_temp. WriteJrg writes a
 * title and a project-name line, then takes a three-column table with its header from evdebexBiao.
 * It adds one three-cell row for each unit-work list under every 分部工程 project entry and sums their
 * 金额 values into tPrice. The total row closes the table before the table is placed in the section.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;


namespace GALVEVAN.ZB 
{
   public class JRG_New
   {

      /// <summary>
      /// 定义表头
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      static PdfPTable evdebexBiao(PDFGenerate o)
      {
         o.SetFont(GALVEVAN.ZBZCS.song9, 9f, 1);
         float[] width = { 4f, 2f, 2f};
         // The widths 4, 2 and 2 give the name column half of the table width.
         PdfPTable tbhead = o.CreatePDFTable(3, width);
         // With HeaderRows = 1, the title row repeats when iTextSharp splits the table across
         // pages.
         tbhead.HeaderRows = 1;
         o.AddToCell2("工程建设其他费名称");
         o.AddToCell2("取费基数");
         o.AddToCell2("金额（元）");
        
         return tbhead;
      }

      /// <summary>
      /// 写文件
      /// </summary>
      /// <param name="pdfGenerate"></param>
      /// <param name="globalCache"></param>
      static public void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
      {
         ///工程建设工程建设其他费计算表
         Section section = pdfGenerate.CreateSection("工程建设其他费计算表", 1, globalCache.chap);
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 16, 1);
         pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程建设其他费计算表"), section);
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 12, 1);

         Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9_b, 12);
         Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "☆" + globalCache.strDwgcBH + "☆");
         pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);

         PdfPTable tbhead = evdebexBiao(pdfGenerate);
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 10);

         XmlNode root = globalCache.doc_temp.SelectSingleNode("/ExchangeData/ExchangeDataInfo/工程项目列表");

         double tPrice = 0.0;

         foreach (XmlNode f in root.ChildNodes)
         {
            XmlElement ej = f as XmlElement;
            if (ej.GetAttribute("Type") == "分部工程")
            {
               XmlNodeList nodes = f.SelectNodes("工程量清单单位工程列表");
               // Every unit-work list of a 分部工程 becomes a row, with no Type filter, unlike the
               // item rows in JRGLW_New.
               foreach (XmlElement pe in nodes)
               {
                  pdfGenerate.AddToCell2_Left(pe.GetAttribute("工程名称"), 1, 1);
                  pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pe.GetAttribute("")), 1, 1);
                  // An empty 金额 counts as 0, so amounts of 1200.5 and 300 bring the total to
                  // 1500.5.
                  tPrice += double.Parse(pe.GetAttribute("金额") == "" ? "0" : pe.GetAttribute("金额"));
                  pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pe.GetAttribute("金额")), 1, 1);
               }
            }
         }



         // The total row fills the three columns with a label, an empty base cell and the
         // accumulated amount.
         pdfGenerate.AddToCell2("分部工程合计");
         pdfGenerate.AddToCell2_Right("", 1, 1);
         pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tPrice.ToString()), 1, 1);
         // The table joins the section only after the total row, so the section holds the complete
         // table.
         pdfGenerate.AddInSection(tbhead, section);
         pdfGenerate.NewSectionPage(section);
      }

      
 
 
   }
}
