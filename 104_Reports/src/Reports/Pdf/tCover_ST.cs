/*
 * Draws a cover page by placing text at fixed coordinates on the writer's direct content, then
 * starts a new page. WriteCover first copies the project name, project code and contact from the
 * BDGCXX element into the global cache, where DrawingCatalogWriter reads them. The other fields
 * come from ZHPF_TENDERERP. Each field is a label at x = 35 followed by a value that writeMultirow
 * splits into fixed-length lines stacked upward from the label's baseline.
 */
namespace Reports.Pdf {
  using System;
  using System.Xml;
  using iTextSharp.text;
  using iTextSharp.text.pdf;
  using Alvorio.ZTB.Core;

  public class tCover_ST {
    public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache) {
      Chapter chapter = pdfGenerate.CreateChapter("标段信息");
      pdfGenerate.AddInChapter(chapter, true);

      // The node is cast and used directly, so both BDGCXX and ZHPF_TENDERERP must exist; a null
      // node throws at GetAttribute.
      XmlNode child = globalCache.ReadNode("/Workbook/BDGCXX");
      XmlElement x = (XmlElement)child;
      globalCache.strXMMC = x.GetAttribute("XMMC");
      globalCache.strDwgcBH = x.GetAttribute("DWGC_BH");
      globalCache.strTBDW = x.GetAttribute("TBDW_LXR");

      child = globalCache.ReadNode("/Workbook/ZHPF_TENDERERP");
      XmlElement str = (XmlElement)child;
      string TBJE = str.GetAttribute("ZBZJ");
      string strTBKSRQ = str.GetAttribute("KSSJ");
      // A non-empty value that Convert.ToDateTime cannot parse throws FormatException. An empty
      // value stays empty and draws nothing at the date position.
      if (strTBKSRQ != "") { strTBKSRQ = Convert.ToDateTime(strTBKSRQ).ToString("yyyy年MM月dd日"); }

      string TBZJ = str.GetAttribute("BS_BDF");

      PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
      // Every text operation below sits between BeginText and EndText, as PDF content streams
      // require, and NewPage runs only after EndText.
      cb.BeginText();

      // y drops by a fixed gap before each field. 760 minus 95 puts the applicant at 665, then the
      // project at 570, the winning price at 540, the bid price at 508, the next four fields at
      // 413, 318, 223 and 128, and the date at 48.
      float y = 760;
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标 段 信 息", pdfGenerate.GetPageSize().Width / 2 - 70, y, 0);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);
      int lineheight = 14;
      y = y - 95;
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "申请人名称：", 35, y, 0);
      string content = globalCache.strTBDW;
      int charlength = 28;
      // Values over 150 characters switch to 10 pt, 40 characters per line and 10 units between
      // lines, which packs more text into each line; the same block repeats for each later field.
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 125, y, lineheight);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 95;
      lineheight = 14;
      content = globalCache.strXMMC;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 35, y, 0);
      charlength = 28;
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 125, y, lineheight);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 30;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "中标价：", pdfGenerate.GetPageSize().Left + 35, y, 0);
      // Drawn 2 units above the baseline, matching the + 2 that writeMultirow adds to its last
      // line.
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, TBJE, pdfGenerate.GetPageSize().Left + 225, y + 2, 0);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 32;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标价：", pdfGenerate.GetPageSize().Left + 35, y, 0);
      // An empty or non-numeric attribute leaves this field blank instead of stopping the cover
      // page.
      decimal tbjeValue;
      content = decimal.TryParse(TBJE, out tbjeValue) ? PDFCommon.MoneyChange(tbjeValue) : "";
      writeMultirow(cb, content, 26, 155, y, lineheight);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 95;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段名称： ", 35, y, 0);
      content = str.GetAttribute("BDGC_BH");
      charlength = 28;
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 125, y, lineheight);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 95;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段编号：", 35, y, 0);
      content = str.GetAttribute("BDGC_GGBH");
      charlength = 28;
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 125, y, lineheight);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 95;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位： ", 35, y, 0);
      content = str.GetAttribute("BS_BDF");
      charlength = 28;
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 140, y, lineheight);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
      // Placed near the page centre, 12 units below the value's baseline.
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Width / 2 - 20, y - 12, 0);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 95;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标负责人： ", 35, y, 0);
      content = str.GetAttribute("TBR");
      charlength = 28;
      if (content.Length > 150) {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        charlength = 40;
        lineheight = 10;
      }
      writeMultirow(cb, content, charlength, 140, y, lineheight);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Width / 2 - 20, y - 12, 0);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      y = y - 80;
      lineheight = 14;
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBKSRQ, 140, y, 0);
      cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（日期）", 35, y, 0);

      cb.EndText();
      pdfGenerate.NewPage();
    }

    /// <summary>
    /// Splits strTemp into c = ceil(length / num) chunks of num characters, the last one holding
    /// the remainder. Chunk i is drawn at y + 2 + lineheight * (c - i - 1), so the final chunk sits
    /// at y + 2 and earlier chunks rise above it. Example: 60 characters, num 28, lineheight 14
    /// give c = 3, with chunks of 28, 28 and 4 at y + 30, y + 16 and y + 2. An empty string draws
    /// nothing, and num 0 throws DivideByZeroException.
    /// </summary>
    public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight) {
      int a = strTemp.Length;
      int b = num;
      int c = a % b == 0 ? a / b : a / b + 1;

      for (int i = 0; i < c; i++) {
        string strTemp2 = "";
        if (i == c - 1) {
          strTemp2 = strTemp.Substring(i * b, strTemp.Length % num == 0 ? num : strTemp.Length % num);
        } else {
          strTemp2 = strTemp.Substring(i * b, num);
        }
        cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp2, x, y + 2 + lineheight * (c - i - 1), 0);
      }
    }
  }
}
