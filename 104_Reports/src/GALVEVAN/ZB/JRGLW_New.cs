/*
 * Builds the 轨道工程工程量清单计价表 section of a PDF from the XML in globalCache.doc_temp. WriteJrglw writes
 * a title and a project-name line, then gets a six-column table with its header row from
 * evdebexBiao. It walks the project list and adds one six-cell row per item, keeping a running
 * total of the 合计 values. A total row closes the table, and only then is the table placed in the
 * section.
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
   /// <summary>
   /// 轨道工程工程量清单计价表_新规范
   /// </summary>
   public class JRGLW_New
   {
      /// <summary>
      /// 定义表头
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      static PdfPTable evdebexBiao(PDFGenerate o)
      {
         o.SetFont(GALVEVAN.ZBZCS.song9, 10f, 1);
         float[] width = { 2f, 5f, 2f, 2f, 2f, 2f };
         // The 名称 column has width 5 against 2 for each other column, so it is two and a half
         // times as wide.
         PdfPTable tbhead = o.CreatePDFTable(6, width);
         // HeaderRows = 1 makes the six titles a header row that iTextSharp repeats when the table
         // breaks across pages.
         tbhead.HeaderRows = 1;
         o.AddToCell2("编号");
         o.AddToCell2("名称");
         o.AddToCell2("单位");
         o.AddToCell2("工程量");
         o.AddToCell2("单价");
         o.AddToCell2("合价");
         return tbhead;
      }

      /// <summary>
      /// 写文件
      /// </summary>
      /// <param name="pdfGenerate"></param>
      /// <param name="globalCache"></param>
      static public void WriteJrglw(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
      {
         ///轨道工程工程量清单计价
         Section section = pdfGenerate.CreateSection("轨道工程工程量清单计价表", 1, globalCache.chap);
         // The title is set in size 16, the label in 12, and the project value in the bold
         // 12-point font, each set before the piece it styles is created.
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 16, 1);
         pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "轨道工程工程量清单计价表"), section);
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 12, 1);

         Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9_b, 12);
         // Name and code are joined with a ☆ after each, so name "X" and code "Y" print as "X☆Y☆".
         Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "☆" + globalCache.strDwgcBH + "☆");
         pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);

         PdfPTable tbhead = evdebexBiao(pdfGenerate);
         pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 10);

         XmlNode root = globalCache.doc_temp.SelectSingleNode("/ExchangeData/ExchangeDataInfo/工程项目列表");

         double tPrice = 0.0;

         foreach (XmlNode f in root.ChildNodes)
         {
            XmlElement ej = f as XmlElement;
            // Only project entries whose Type attribute is 分部工程 add rows.
            if (ej.GetAttribute("Type") == "分部工程")
            {
               XmlNodeList nodes = f.SelectNodes("工程量清单单位工程列表");
               foreach (XmlElement pe in nodes)
               {
                  // Only unit-work lists of Type 项目层次 are read, and each of their child elements
                  // becomes one row.
                  if (pe.GetAttribute("Type") == "项目层次")
                  {
                     foreach (XmlElement childNode in pe.ChildNodes)
                     {
                        // Cells are added in header order, six per item, so they line up under 编号
                        // through 合计.
                        pdfGenerate.AddToCell2(childNode.GetAttribute("项目编码"));
                        pdfGenerate.AddToCell2_Left(childNode.GetAttribute("工程名称"), 1, 1);
                        pdfGenerate.AddToCell2(childNode.GetAttribute("单位"));
                        // An empty 工程量 reads as 0, and the value is rounded to three places, so
                        // "12.34567" prints from 12.346.
                        double dTemp = double.Parse(childNode.GetAttribute("工程量") == "" ? "0" : childNode.GetAttribute("工程量"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dTemp, 3).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode.GetAttribute("单价")), 1, 1);
                        // Totals are summed into tPrice, which the total row below writes.
                        tPrice += double.Parse(childNode.GetAttribute("合计") == "" ? "0" : childNode.GetAttribute("合计"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childNode.GetAttribute("合计")), 1, 1);
                     }
                  }
               }
            }
         }
         // The label spans five columns, so together with the total cell the row fills all six.
         pdfGenerate.AddToCell2("分部工程合计", 1, 5);
         pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tPrice.ToString()), 1, 1);
         pdfGenerate.AddInSection(tbhead, section);
         pdfGenerate.NewSectionPage(section);
      }

      
   }
}
