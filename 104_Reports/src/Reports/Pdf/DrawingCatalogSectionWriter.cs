/*
 * Builds a section under the chapter held in the global cache: a title, a project-name line and a
 * four-column table of amounts from ZHPF_TENDERERZB elements. CreateTable1 sets up the table and
 * header row through the generator, and WriteDWGC then adds data cells through the same generator
 * in five passes over one node list. Rows come out grouped by item code in a fixed pass order,
 * whatever their order in the XML, and one counter numbers them across all passes.
 */
namespace Reports.Pdf {
  using System;
  using System.Xml;
  using iTextSharp.text;
  using iTextSharp.text.pdf;
  using Alvorio.ZTB.Core;

  public class DrawingCatalogSectionWriter {
    /// <summary>
    /// Relative widths 1:2:3:2 make the third column three times as wide as the first, and
    /// HeaderRows = 1 marks the first row as the header that iTextSharp repeats when the table
    /// breaks across pages.
    /// </summary>
    static PdfPTable CreateTable1(PDFGenerate o) {
      float[] flt = new float[] { 1f, 2f, 3f, 2f };
      PdfPTable t = o.CreatePDFTable(4, flt);
      t.HeaderRows = 1;
      o.SetFont("宋体", 9, 1);
      o.AddToCell2("序号");
      o.AddToCell2("数量类型");
      o.AddToCell2("数量");
      o.AddToCell2("备注");
      return t;
    }
    public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache) {
      // A level 1 section nested under globalCache.chap, so that chapter must exist in the cache
      // before this runs.
      Section chapter = pdfGenerate.CreateSection("安全风险抵押金", 1, globalCache.chap);
      pdfGenerate.SetFont("宋体", 18, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "安全风险抵押金"), chapter);
      pdfGenerate.SetFont("宋体", 9);
      Phrase phrase = pdfGenerate.CreatePhrase("工程名称： ");
      Chunk chunk_1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk_1), chapter);

      PdfPTable datatable = CreateTable1(pdfGenerate);
      pdfGenerate.SetFont("宋体", 9);

      int index = 1;
      // The // prefix matches Workbook elements at any depth. Passes one and three read SL_TYPE
      // from every node, so every element needs both ITEM_CODE and SL_TYPE children;
      // SelectSingleNode gives null for a missing child, and reading InnerText from null throws.
      XmlNodeList temlist = globalCache.doc_temp.SelectNodes("//Workbook/ZHPF_TENDERERZB");
      // Pass one writes SZ2020_11 items that carry a type, as four separate cells.
      foreach (XmlNode node in temlist) {
        XmlElement x = (XmlElement)node;
        string itemcode = x.SelectSingleNode("ITEM_CODE").InnerText;
        string sl_type = x.SelectSingleNode("SL_TYPE").InnerText;
        if (itemcode.Equals("SZ2020_11") && !string.IsNullOrEmpty(sl_type)) {  //11投标保证金
          pdfGenerate.AddToCell2((index++).ToString());
          pdfGenerate.AddToCell2_Left(sl_type, 1, 1);
          pdfGenerate.AddToCell2_Left(x.SelectSingleNode("BZ").InnerText, 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.SelectSingleNode("SL").InnerText), 1, 1);//人民币金额转大写
        }
      }
      foreach (XmlNode node in temlist) {
        XmlElement x = (XmlElement)node;
        string itemcode = x.SelectSingleNode("ITEM_CODE").InnerText;
        if ((itemcode.Equals("SZ2020_12_1") || itemcode.Equals("SZ2020_12_2") || itemcode.Equals("SZ2020_12_3") || itemcode.Equals("SZ2020_12_4") || itemcode.Equals("SZ2020_14"))) {
          pdfGenerate.AddToCell2((index++).ToString());
          // This remark cell gets 1, 2 where pass one uses two 1, 1 cells, so one cell stands in
          // for the type and remark columns.
          pdfGenerate.AddToCell2_Left(x.SelectSingleNode("BZ").InnerText, 1, 2);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.SelectSingleNode("SL").InnerText), 1, 1);//人民币金额转大写
        }
      }
      // Pass three takes the SZ2020_11 items with an empty type, so each SZ2020_11 item is written
      // exactly once. Example: two typed SZ2020_11 items and one SZ2020_14 item give rows 1, 2 and
      // 3, and an untyped SZ2020_11 item then gets 4.
      foreach (XmlNode node in temlist) {
        XmlElement x = (XmlElement)node;
        string itemcode = x.SelectSingleNode("ITEM_CODE").InnerText;
        string sl_type = x.SelectSingleNode("SL_TYPE").InnerText;
        if (itemcode.Equals("SZ2020_11") && string.IsNullOrEmpty(sl_type)) {
          pdfGenerate.AddToCell2((index++).ToString());
          pdfGenerate.AddToCell2_Left(x.SelectSingleNode("BZ").InnerText, 1, 2);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.SelectSingleNode("SL").InnerText), 1, 1); ;
        }
      }
      foreach (XmlNode node in temlist) {
        XmlElement x = (XmlElement)node;
        string itemcode = x.SelectSingleNode("ITEM_CODE").InnerText;
        if (itemcode.Equals("SZ2020_8_3")) {  //8市场主体
          pdfGenerate.AddToCell2((index++).ToString());
          pdfGenerate.AddToCell2_Left(x.SelectSingleNode("BZ").InnerText, 1, 2);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.SelectSingleNode("SL").InnerText), 1, 1);
        }
      }
      foreach (XmlNode node in temlist) {
        XmlElement x = (XmlElement)node;
        string itemcode = x.SelectSingleNode("ITEM_CODE").InnerText;
        if (itemcode.Equals("SZ2020_17")) {  //项目财务评分
          pdfGenerate.AddToCell2((index++).ToString());
          pdfGenerate.AddToCell2_Left(x.SelectSingleNode("BZ").InnerText, 1, 2);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.SelectSingleNode("SL").InnerText), 1, 1);
        }
      }
      pdfGenerate.AddInSection(datatable, chapter);
      pdfGenerate.NewSectionPage(chapter);
    }
  }
}
