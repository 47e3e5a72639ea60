/*
 * Builds the 轨道工程详图上材料表 section of a PDF from the children of 材料表列表 in globalCache.doc_temp.
 * WriteXpscl writes a title and a project-name line, then takes a six-column table with its header
 * from evdebexBiao. It adds one six-cell row per child element. There is no total row, so the
 * table holds only the header and the item rows.
 */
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
   public class XPSCL_New
   {

      /// <summary>
      /// 定义表头
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      static PdfPTable evdebexBiao(PDFGenerate o)
      {
          o.SetFont(GALVEVAN.ZBZCS.song9, 10f, 1);
          // The two text columns, 项目名称 and 项目特征, each get width 5, against 2 for the value columns
          // and 1 for 序号.
          float[] width = { 1f, 5f, 5f, 2f, 2f, 2f };
          PdfPTable tbhead = o.CreatePDFTable(6, width);
          // HeaderRows = 1 repeats the six titles when the table breaks across pages.
          tbhead.HeaderRows = 1;
          o.AddToCell2("序号");
          o.AddToCell2("项目名称");
          o.AddToCell2("项目特征");
          o.AddToCell2("单位");
          o.AddToCell2("暂估单价");
          o.AddToCell2("单价");
          return tbhead;
      }

      /// <summary>
      /// 写文件
      /// </summary>
      /// <param name="pdfGenerate"></param>
      /// <param name="globalCache"></param>
      static public void WriteXpscl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
      {
          ///轨道工程详图上材料表
          Section section = pdfGenerate.CreateSection("轨道工程详图上材料表", 1, globalCache.chap);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 16, 1);
          pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "轨道工程详图上材料表"), section);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 12, 1);

          Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9_b, 12);
          Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "☆" + globalCache.strDwgcBH + "☆");
          pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);

          PdfPTable tbhead = evdebexBiao(pdfGenerate);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 10);

          XmlNode root = globalCache.doc_temp.SelectSingleNode("/ExchangeData/ExchangeDataInfo/材料表列表");


          // Every child of 材料表列表 produces a row, with no filter on Type.
          foreach (XmlNode f in root.ChildNodes)
          {
              XmlElement ej = f as XmlElement;
              pdfGenerate.AddToCell2(ej.GetAttribute("项目编码"));
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("工程名称"), 1, 1);
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("项目特征"), 1, 1);
              pdfGenerate.AddToCell2(ej.GetAttribute("单位"));
              // This cell prints the 工程量 attribute as it stands, without the ConvertJE formatting
              // used in the last cell.
              pdfGenerate.AddToCell2_Right(ej.GetAttribute("工程量"), 1, 1);
              pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ej.GetAttribute("")), 1, 1);

          }

          // The table goes into the section after all item rows are written.
          pdfGenerate.AddInSection(tbhead, section);
          pdfGenerate.NewSectionPage(section);
      }
    
 
 
   }
}
