/*
 * Builds the 轨道工程增补非我方材料清单表 section of a PDF from the XMLTable entries under 增补非我方列表 in
 * globalCache.doc_temp. WriteZcbfwfSection writes a title and a project-name line, then takes a
 * six-column table with its header from evdebexBiao. It adds one six-cell row per entry and
 * finishes with a total row before placing the table in the section.
 */
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;


namespace GALVEVAN.ZB {
   public class ZcbfwfReport {

      /// <summary>
      /// 定义表头
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      static PdfPTable evdebexBiao(PDFGenerate o)
      {
          o.SetFont(GALVEVAN.ZBZCS.song9, 10f, 1);
          // 项目名称 is four times as wide as 序号, and the other four columns each get width 2.
          float[] width = { 1f, 4f, 2f, 2f, 2f, 2f };
          PdfPTable tbhead = o.CreatePDFTable(6, width);
          // HeaderRows = 1 repeats the titles when the table breaks across pages.
          tbhead.HeaderRows = 1;
          o.AddToCell2("序号");
          o.AddToCell2("项目名称");
          o.AddToCell2("单位");
          o.AddToCell2("增补减基数金额");
          o.AddToCell2("计算基础费用");
          o.AddToCell2("备注");
          return tbhead;
      }

      /// <summary>
      /// 写文件
      /// </summary>
      /// <param name="pdfGenerate"></param>
      /// <param name="globalCache"></param>
      static public void WriteZcbfwfSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
      {
          ///轨道工程增补非我方材料清单表
          Section section = pdfGenerate.CreateSection("轨道工程增补非我方材料清单表", 1, globalCache.chap);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 16, 1);
          pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "轨道工程增补非我方材料清单表"), section);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 12, 1);

          Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9_b, 12);
          Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "☆" + globalCache.strDwgcBH + "☆");
          pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);

          PdfPTable tbhead = evdebexBiao(pdfGenerate);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 10);

          // The XPath starts at the document root; with no matches only the header and total row
          // appear.
          XmlNodeList root = globalCache.doc_temp.SelectNodes("/ExchangeData/ExchangeDataInfo/增补非我方列表/XMLTable");

          for (int i = 0; i < root.Count; i++)
          {
              // Each entry fills six cells, four from attributes and then two empty cells, keeping
              // the row aligned with the six-column header.
              XmlElement ej = root[i] as XmlElement;
              pdfGenerate.AddToCell2(ej.GetAttribute("项目编码"));
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("工程名称"), 1, 1);
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("单位名称"), 1, 1);
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("价格是否引用编制规范"), 1, 1);
              pdfGenerate.AddToCell2("");
              pdfGenerate.AddToCell2("");

          }

          // The label spans five columns and one empty cell follows, so the total row also fills
          // all six.
          pdfGenerate.AddToCell2("分部工程合计", 1, 5);
          pdfGenerate.AddToCell2("");
          // The table is added to the section once the total row is in place.
          pdfGenerate.AddInSection(tbhead, section);
          pdfGenerate.NewSectionPage(section);
      }

      

 
 
   }
}
