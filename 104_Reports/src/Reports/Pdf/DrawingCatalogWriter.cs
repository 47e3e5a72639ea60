/*
 * Writes a chapter with a title, a line giving the project name and code, and the same four-column
 * table, with one row per ZHPF_TENDERERZB element in document order. It reads strXMMC and
 * strDwgcBH, which tCover_ST.WriteCover stores in the cache, so the cover has to be written first.
 */
namespace Reports.Pdf {
  using System.Xml;
  using iTextSharp.text;
  using iTextSharp.text.pdf;
  using Alvorio.ZTB.Core;

  public class DrawingCatalogWriter {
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
      Chapter chapter = pdfGenerate.CreateChapter("安全风险抵押金");
      pdfGenerate.SetFont("宋体", 18, 1);
      pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "安全风险抵押金"), chapter);
      pdfGenerate.SetFont("宋体", 9);
      Phrase phrase = pdfGenerate.CreatePhrase("工程名称： ");
      Chunk chunk_1 = pdfGenerate.CreateChunk(globalCache.strXMMC + "（项目编号： " + globalCache.strDwgcBH + "）");
      pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk_1), chapter);

      PdfPTable datatable = CreateTable1(pdfGenerate);
      pdfGenerate.SetFont("宋体", 9);
      int index = 1;
      // Values come from attributes. GetAttribute returns an empty string for a missing attribute,
      // so an absent field gives a blank cell instead of an exception. The row number is the XH
      // attribute, not a counter.
      XmlNodeList temlist = globalCache.ReadNodes("/Workbook/ZHPF_TENDERERZB");
      foreach (XmlNode temnode in temlist) {
        XmlElement temx = (XmlElement)temnode;
        pdfGenerate.AddToCell2(temx.GetAttribute("XH"), 1, "宋体", 1, 1); //序号
        pdfGenerate.AddToCell2(temx.GetAttribute("SL_TYPE"), 1, "宋体", 1, 1); //数量类型
        pdfGenerate.AddToCell2(temx.GetAttribute("BZ"), 0, "宋体", 1, 1); //备注
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(temx.GetAttribute("SL")), 1, 1); //数量
      }

      pdfGenerate.AddInSection(datatable, chapter);
      pdfGenerate.AddInChapter(chapter, true);
    }
  }
}
