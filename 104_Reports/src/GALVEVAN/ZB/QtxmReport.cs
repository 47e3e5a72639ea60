/*
 * Builds the 轨道工程其他项目清单表 section of a PDF from the XMLTable entries under 其他项目列表 in
 * globalCache.doc_temp. WriteQtxm writes a title and a project-name line, then takes a five-column
 * table with its header from evdebexBiao. It adds one five-cell row per entry and ends with a
 * total row before placing the table in the section.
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


namespace GALVEVAN.ZB {
   public class QtxmReport {

      /// <summary>
      /// 定义表头
      /// </summary>
      /// <param name="o"></param>
      /// <returns></returns>
      static PdfPTable evdebexBiao(PDFGenerate o)
      {
          o.SetFont(GALVEVAN.ZBZCS.song9, 10f, 1);
          // The widths are for the 序号, 费用名称, 单位, 金额 and 备注 columns, and 费用名称 is four times as wide
          // as 序号.
          float[] width = { 1f, 4f, 2f, 2f, 3f };
          PdfPTable tbhead = o.CreatePDFTable(5, width);
          // HeaderRows = 1 makes the title row repeat when the table is split across pages.
          tbhead.HeaderRows = 1;
          o.AddToCell2("序号");
          o.AddToCell2("费用名称");
          o.AddToCell2("单位");
          o.AddToCell2("金额（元）");
          o.AddToCell2("备注");
          return tbhead;
      }

      /// <summary>
      /// 写文件
      /// </summary>
      /// <param name="pdfGenerate"></param>
      /// <param name="globalCache"></param>
      static public void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
      {
          ///轨道工程其他项目清单表
          Section section = pdfGenerate.CreateSection("轨道工程其他项目清单表", 1, globalCache.chap);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 16, 1);
          pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "轨道工程其他项目清单表"), section);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 12, 1);

          Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9_b, 12);
          Chunk chunk2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "☆" + globalCache.strDwgcBH + "☆");
          pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk2), section);

          PdfPTable tbhead = evdebexBiao(pdfGenerate);
          pdfGenerate.SetFont(GALVEVAN.ZBZCS.song9, 10);

          // The XPath starts at the document root; if none match, root.Count is 0 and only the
          // total row is written.
          XmlNodeList root = globalCache.doc_temp.SelectNodes("/ExchangeData/ExchangeDataInfo/其他项目列表/XMLTable");

          for (int i = 0; i < root.Count; i++)
          {
              // Each matched entry supplies five cells in header order: code, name, unit, amount
              // and remark.
              XmlElement ej = root[i] as XmlElement;
              pdfGenerate.AddToCell2(ej.GetAttribute("项目编码"));
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("工程名称"), 1, 1);
              pdfGenerate.AddToCell2(ej.GetAttribute("单位"));
              decimal daa = Convert.ToDecimal(ej.GetAttribute("金额") == "" ? "0" : ej.GetAttribute("金额"));
              // The amount cell shows the 金额 attribute text as formatted by TrimDouble.
              pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(ej.GetAttribute("金额")), 1, 1);
              pdfGenerate.AddToCell2_Left(ej.GetAttribute("备注"), 1, 1);

              
          }

          // The label spans three columns and two empty cells follow, so the total row fills all
          // five columns.
          pdfGenerate.AddToCell2("分部工程合计", 1, 3);
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2("");
          // The table is placed in the section only after the total row is written.
          pdfGenerate.AddInSection(tbhead, section);
          pdfGenerate.NewSectionPage(section);
      }

      
 
 
   }
}
