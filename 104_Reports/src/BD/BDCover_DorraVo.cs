/*
 * Draws a bid cover page onto a PDF in one of two layouts, reading project and bidder data from
 * two XML nodes held in the cache. Each cover method opens a chapter and copies the project name
 * and bidder unit into the cache's strXMMC and strTBDW fields. It then places every label and
 * value at absolute coordinates on the writer's direct content, all between one BeginText and one
 * EndText. The project name is centred and cut into fixed-width chunks, each with an underline
 * beneath it. Longer field values go through writeMultirow, which stacks their chunks upward from
 * a baseline. In both layouts, the vertical position of everything below the project name depends
 * on how many lines that name took.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace BD
{
  /// <summary>
  /// Holds only static methods; callers pass in the generator and the cache, and no state is kept
  /// here between calls.
  /// </summary>
  public class BDCover_DorraVo
  {
    /// <summary>
    /// 封面一：大小写
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteCover1(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      string jg = string.Empty;

      Chapter chapter = pdfGenerate.CreateChapter("封面");
      pdfGenerate.AddInChapter(chapter, true);

      // The cast assumes the node exists and is an element; a null node leaves elment null, and
      // the GetAttribute call after it then throws.
      XmlNode node = globalCache.ReadNode("XMJBXX");
      XmlElement elment = (XmlElement)node;
      globalCache.strXMMC = elment.GetAttribute("XMMC");

      node = globalCache.ReadNode("TBQDXXXGG");
      elment = (XmlElement)node;
      jg = elment.GetAttribute("TBZJ");
      globalCache.strTBDW = elment.GetAttribute("TBDW");
      string zy = elment.GetAttribute("ZY");
      string xm = elment.GetAttribute("XMMC");
      string sfz = elment.GetAttribute("SFZ");
      string fzr = elment.GetAttribute("FZR");
      string tbdz = elment.GetAttribute("TBDZ");
      // GetAttribute returns an empty string for a missing attribute, so the empty check skips
      // parsing. Any other text goes through Convert.ToDateTime, which throws on an unparseable
      // value, and is rewritten as yyyy-MM-dd, dropping any time part.
      string kSRQ = elment.GetAttribute("KSRQ");
      if (kSRQ != "")
      {
        kSRQ = Convert.ToDateTime(kSRQ).ToString("yyyy-MM-dd");
      }
      string jSRQ = elment.GetAttribute("JSRQ");
      if (jSRQ != "")
      {
        jSRQ = Convert.ToDateTime(jSRQ).ToString("yyyy-MM-dd");
      }
      string frdb = elment.GetAttribute("FRDB");
      string yb = elment.GetAttribute("YB");
      string dzyx = elment.GetAttribute("DZYX");

      PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
      cb.BeginText();

      // tbDate is the running baseline in PDF points, measured up from the bottom of the page;
      // each block below subtracts from it.
      float tbDate = 760;
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      //投标项目
      string strTemp = globalCache.strXMMC;

      //second-添加转行
      int num = 35;
      // m1 is the ceiling of length / 35, the number of lines the name needs. An 80-character name
      // gives 2 full chunks plus 10 characters, so m1 = 3. An empty name gives 0 and draws
      // nothing.
      int m1 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
      // One underline of 70 underscores, twice the chunk width, is reused for every line; it is
      // wrapped in 《》 only on the last line.
      string strXZ = "".PadLeft(num * 2, '_');
      for (int i = 0; i < m1; i++)
      {
        string strCur = "";
        if (i == m1 - 1)
        {
          // The last chunk takes the remainder, or a full 35 when the length divides evenly, so
          // Substring never reads past the end.
          strCur = strTemp.Substring(i * num, strTemp.Length % num != 0 ? (strTemp.Length % num) : num);
          strXZ = "《" + strXZ + "》";
        }
        else
        {
          strCur = strTemp.Substring(i * num, num);
        }
        // The text baseline sits 2 points above its underline, and each further line moves 25
        // points down.
        cb.ShowTextAligned(Element.ALIGN_CENTER, strCur, (pdfGenerate.GetPageSize().Width) / 2, tbDate + 2 - i * 25, 0);
        cb.ShowTextAligned(Element.ALIGN_CENTER, strXZ, (pdfGenerate.GetPageSize().Width) / 2, tbDate - i * 25, 0);
      }

      // fj1 is the extra height taken by name lines after the first. fj2 is the gap before the
      // title, which is smaller when the name needs three or more lines. With m1 = 3, fj1 = 50 and
      // fj2 = 50, so the title sits at 660.
      int fj1 = 0;
      if (m1 > 1)
        fj1 = ((m1 - 1) * 25);



      //投标书
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
      int fj2 = 0;
      if (m1 <= 2)
        fj2 = 100;
      else
        fj2 = 50;
      tbDate = tbDate - fj1 - fj2;

      cb.ShowTextAligned(Element.ALIGN_CENTER, "投  标  书", (pdfGenerate.GetPageSize().Width) / 2 + 18, tbDate, 0f);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
      int minSpace = 14;
      //投标单位
      tbDate -= 20;
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投 标 单 位 ：", pdfGenerate.GetPageSize().Left + 50, tbDate, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, globalCache.strTBDW, pdfGenerate.GetPageSize().Left + 240, tbDate + 2, 0);

      tbDate -= 30;
      //投标总价 
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投 标 总 价 ：", pdfGenerate.GetPageSize().Left + 50, tbDate, 0f);
      // MoneyChange receives the TBZJ total as a decimal; an empty or non-numeric attribute makes
      // Convert.ToDecimal throw FormatException. The result is wrapped at 28 characters per line
      // and grows upward from this row.
      strTemp = PDFCommon.MoneyChange(Convert.ToDecimal(jg));
      writeMultirow(cb, strTemp, 28, pdfGenerate.GetPageSize().Left + 240, tbDate, minSpace);


      tbDate -= 140;
      //法定代表人或授权代表
      cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 15, tbDate, 0f);
      strTemp = zy;
      // Each value below gets 15 characters per line at size 14; past 150 characters, the font
      // drops to 10 with 20 per line. minSpace is not set back to 14 afterwards, so after one long
      // value every later value uses line height 10.
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 82, tbDate, minSpace);

      // Restores size 14 in case the previous value switched to 10; the font state of cb carries
      // across calls.
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfGenerate.GetPageSize().Left + 290, tbDate, 0f);
      strTemp = sfz;
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 375, tbDate, minSpace);

      // Rows are 142 points apart. Each value stacks upward from its row, so a long value rises
      // into the space above it.
      tbDate -= 142;

      //投标单位或授权代表
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位", pdfGenerate.GetPageSize().Left + 3, tbDate + 20, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "授权代表", pdfGenerate.GetPageSize().Left + 3, tbDate, 0f);
      // Reads the attribute again instead of using the local; elment still refers to the TBQDXXXGG
      // element.
      strTemp = elment.GetAttribute("FZR");
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 80, tbDate, minSpace);

      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位", pdfGenerate.GetPageSize().Left + 290, tbDate + 20, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "法定地址", pdfGenerate.GetPageSize().Left + 290, tbDate, 0f);
      strTemp = elment.GetAttribute("TBDZ");
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 375, tbDate, minSpace);
      //邮政编码
      tbDate -= 142;
      cb.ShowTextAligned(Element.ALIGN_LEFT, "邮政编码", pdfGenerate.GetPageSize().Left + 20, tbDate, 0f);
      strTemp = elment.GetAttribute("YB");
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 87, tbDate, minSpace);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "电子信箱", pdfGenerate.GetPageSize().Left + 305, tbDate, 0f);
      strTemp = elment.GetAttribute("DZYX");
      num = 15;
      if (strTemp.Length > 150)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 20;
        minSpace = 10;
      }
      writeMultirow(cb, strTemp, num, pdfGenerate.GetPageSize().Left + 375, tbDate, minSpace);

      tbDate -= 56;
      // An empty date still prints its label, with the value left blank.
      if (kSRQ.Length == 0)
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "开始日期：", pdfGenerate.GetPageSize().Left + 20, tbDate, 0f);
      }
      else
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "开始日期：" + kSRQ, pdfGenerate.GetPageSize().Left + 20, tbDate, 0f);
      }
      if (jSRQ.Length == 0)
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "结束日期：", pdfGenerate.GetPageSize().Left + 305, tbDate, 0f);
      }
      else
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "结束日期：" + jSRQ, pdfGenerate.GetPageSize().Left + 305, tbDate, 0f);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

      //以下是六方签字盖章
      tbDate = 760 - fj1 - fj2 - 20 - 30 - 152;
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人名称：（盖单位公章）", pdfGenerate.GetPageSize().Left + 160, tbDate, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "专用章", pdfGenerate.GetPageSize().Left + 440, tbDate, 0f);

      // Uses the same 142-point step as the labelled rows, so each signature caption stays 12
      // points below its row.
      tbDate -= 142;
      cb.ShowTextAligned(Element.ALIGN_LEFT, "签字", pdfGenerate.GetPageSize().Left + 160, tbDate, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "签字", pdfGenerate.GetPageSize().Left + 450, tbDate, 0f);

      tbDate -= 142;
      cb.ShowTextAligned(Element.ALIGN_LEFT, "地址：                     邮政编码：", pdfGenerate.GetPageSize().Left + 130, tbDate, 0f);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "                    ", pdfGenerate.GetPageSize().Left + 425, tbDate, 0f);

      // Closes the text block opened above; every ShowTextAligned call in the method has to sit
      // between these two.
      cb.EndText();
    }

    /// <summary>
    /// 封面二 大写
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      string jg = string.Empty;

      Chapter chapter = pdfGenerate.CreateChapter("封面");
      pdfGenerate.AddInChapter(chapter, true);

      XmlNode node = globalCache.ReadNode("XMJBXX");
      XmlElement elment = (XmlElement)node;
      globalCache.strXMMC = elment.GetAttribute("XMMC");

      node = globalCache.ReadNode("TBQDXXXGG");
      string zy = string.Empty;
      string xm = string.Empty;
      string sfz = string.Empty;
      string fzr = string.Empty;
      string tbdz = string.Empty;
      string kSRQ = string.Empty;
      string jSRQ = string.Empty;
      string frdb = string.Empty;
      string yb = string.Empty;
      string dzyx = string.Empty; 
      // When the node is missing, every field keeps its empty default, so date parsing is skipped
      // and the labels print with no values.
      if (node!=null)
      {
        elment = (XmlElement)node;
        jg = elment.GetAttribute("TBZJ");
        globalCache.strTBDW = elment.GetAttribute("TBDW");
        zy = elment.GetAttribute("ZY");
        xm = elment.GetAttribute("XMMC");
        sfz = elment.GetAttribute("SFZ");
        fzr = elment.GetAttribute("FZR");
        tbdz = elment.GetAttribute("TBDZ");
        kSRQ = elment.GetAttribute("KSRQ");
        jSRQ = elment.GetAttribute("JSRQ");
        frdb = elment.GetAttribute("FRDB");
        yb = elment.GetAttribute("YB");
        dzyx = elment.GetAttribute("DZYX"); 
      }
      if (kSRQ != "")
      {
        kSRQ = Convert.ToDateTime(kSRQ).ToString("yyyy-MM-dd");
      }
      if (jSRQ != "")
      {
        jSRQ = Convert.ToDateTime(jSRQ).ToString("yyyy-MM-dd");
      }
      
      PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
      cb.BeginText();
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
      //投标项目
      string strTemp = globalCache.strXMMC;

      //second-添加转行
      int num = 35;
      // num1 is the vertical step between name lines. Names over 140 characters switch to size 10,
      // with 55 characters per line and a 13-point step.
      int num1 = 20;
      if (strTemp.Length > 140)
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        num = 55;
        num1 = 13;
      }
      // Uses the same ceiling division as the other cover: 150 characters at 55 per line give m1 =
      // 3.
      int m1 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

      string strXZ = "".PadLeft(num * 2, '_');

      // i is declared outside the loop because its final value, equal to m1, sets how far every
      // later element is pushed down.
      int i = 0;
      for (i = 0; i < m1; i++)
      {
        string strCur = "";
        if (i == m1 - 1)
        {
          strCur = strTemp.Substring(i * num, strTemp.Length % num != 0 ? (strTemp.Length % num) : num);
          strXZ = "《" + strXZ + "》";
        }
        else
        {
          strCur = strTemp.Substring(i * num, num);
        }
        // Lines start at 762 and drop by num1 each time. The underline sits 2 points lower and is
        // num * 2 underscores long.
        cb.ShowTextAligned(Element.ALIGN_CENTER, strCur, (pdfGenerate.GetPageSize().Width) / 2, (762 - (i * num1)), 0);
        cb.ShowTextAligned(Element.ALIGN_CENTER, strXZ, (pdfGenerate.GetPageSize().Width) / 2, (760 - (i * num1)), 0);
      }

      // Names over 105 characters lift the rest of the page by 10 points. For 150 characters, i =
      // 3, num1 = 13 and fj1 = 10, so the title lands at 740 + 10 - 39 = 711. For 80 characters, i
      // = 3, num1 = 20 and fj1 = 0, so the title lands at 680.
      float fj1 = 0;
      if (strTemp.Length > 105)
        fj1 = 10;


      //投标书
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
      cb.ShowTextAligned(Element.ALIGN_CENTER, "投  标  书", (pdfGenerate.GetPageSize().Width) / 2 + 18, 740 + fj1 - (i * num1), 0);
      cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
      //投标单位
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投 标 单 位 ：", pdfGenerate.GetPageSize().Left + 30, 720 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, globalCache.strTBDW, pdfGenerate.GetPageSize().Left + 180, 722 + fj1 - (i * num1), 0);
      //投标总价
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投 标 总 价 ：", pdfGenerate.GetPageSize().Left + 30, 700 + fj1 - (i * num1), 0);
      // The total is written on a single line here rather than wrapped; an empty TBZJ still makes
      // Convert.ToDecimal throw.
      strTemp = PDFCommon.MoneyChange(Convert.ToDecimal(jg));
      cb.ShowTextAligned(Element.ALIGN_LEFT, strTemp, pdfGenerate.GetPageSize().Left + 180, 702 + fj1 - (i * num1), 0);


      // The rows sit at fixed offsets of 545, 380, 215 and 90, each shifted by fj1 - i * num1 like
      // the header.
      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      //法定代表人或授权代表
      cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人或授权代表：", pdfGenerate.GetPageSize().Left + 30, 545 + fj1 - (i * num1), 0);
      strTemp = zy;
      // Values of up to 100 characters use the current size 16, with 10 per line and 15-point
      // spacing. Longer values drop to size 10, with 18 per line and 10-point spacing. The font is
      // reset to 16 before the next label.
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 110, 545 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 110, 545 + fj1 - (i * num1), 10);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "电话：", pdfGenerate.GetPageSize().Left + 300, 545 + fj1 - (i * num1), 0);
      strTemp = sfz;
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 398, 545 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 398, 545 + fj1 - (i * num1), 10);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      //投标单位或授权代表
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位", pdfGenerate.GetPageSize().Left + 30, 400 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "授权代表：", pdfGenerate.GetPageSize().Left + 30, 380 + fj1 - (i * num1), 0);
      strTemp = fzr;
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 120, 380 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 120, 380 + fj1 - (i * num1), 10);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位", pdfGenerate.GetPageSize().Left + 300, 400 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位地址：", pdfGenerate.GetPageSize().Left + 300, 380 + fj1 - (i * num1), 0);
      strTemp = tbdz;
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 398, 380 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 398, 380 + fj1 - (i * num1), 10);
      }
      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      //邮政编码
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位邮政编码：", pdfGenerate.GetPageSize().Left + 30, 215 + fj1 - (i * num1), 0);
      strTemp = yb;
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 110, 215 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 110, 215 + fj1 - (i * num1), 10);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "E-mail：", pdfGenerate.GetPageSize().Left + 300, 215 + fj1 - (i * num1), 0);
      strTemp = dzyx;
      if (strTemp.Length <= 100)
      {
        writeMultirow(cb, strTemp, 10, pdfGenerate.GetPageSize().Left + 393, 215 + fj1 - (i * num1), 15);
      }
      else
      {
        cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
        writeMultirow(cb, strTemp, 18, pdfGenerate.GetPageSize().Left + 393, 215 + fj1 - (i * num1), 10);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
      if (kSRQ.Length == 0)
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "开始日期：", pdfGenerate.GetPageSize().Left + 30, 90 + fj1 - (i * num1), 0);
      }
      else
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "开始日期：" + kSRQ, pdfGenerate.GetPageSize().Left + 30, 90 + fj1 - (i * num1), 0);
      }
      if (jSRQ.Length == 0)
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "结束日期：", pdfGenerate.GetPageSize().Left + 300, 90 + fj1 - (i * num1), 0);
      }
      else
      {
        cb.ShowTextAligned(Element.ALIGN_LEFT, "结束日期：" + jSRQ, pdfGenerate.GetPageSize().Left + 300, 90 + fj1 - (i * num1), 0);
      }

      cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
      //以下是六方签字盖章
      cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人名称：（盖单位公章）", pdfGenerate.GetPageSize().Left + 172, 533 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "专用章", pdfGenerate.GetPageSize().Left + 440, 533 + fj1 - (i * num1), 0);

      cb.ShowTextAligned(Element.ALIGN_LEFT, "签字", pdfGenerate.GetPageSize().Left + 172, 368 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "签字", pdfGenerate.GetPageSize().Left + 440, 368 + fj1 - (i * num1), 0);

      cb.ShowTextAligned(Element.ALIGN_LEFT, "地址：                     邮政编码：", pdfGenerate.GetPageSize().Left + 138, 203 + fj1 - (i * num1), 0);
      cb.ShowTextAligned(Element.ALIGN_LEFT, "                    ", pdfGenerate.GetPageSize().Left + 410, 203 + fj1 - (i * num1), 0);

      cb.EndText();
    }
    /// <summary>
    /// 签名换行方法
    /// </summary>
    /// <param name="strTemp"> 写的字符串</param>
    /// <param name="num"> 每行写的字符数</param>
    /// <param name="x">排列左右的参数</param>
    /// <param name="y">排列上下的参数</param>
    /// <param name="lineheight">行高</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
    {
      // Uses the same ceiling division as the covers. An empty string gives zero lines and writes
      // nothing, and num has to be positive.
      int m1 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
      for (int i = 0; i < m1; i++)
      {
        string strCur = "";
        if (i == m1 - 1)
        {
          strCur = strTemp.Substring(i * num, strTemp.Length % num != 0 ? (strTemp.Length % num) : num);
        }
        else
        {
          strCur = strTemp.Substring(i * num, num);
        }
        // Draws upward: the first chunk gets the highest baseline, and the last lands at y + 2.
        // For 25 characters with num 10, lineheight 15 and y 500, m1 = 3 and the baselines are
        // 532, 517 and 502. The text uses whatever font cb currently has, and the call has to run
        // inside a BeginText block.
        cb.ShowTextAligned(Element.ALIGN_LEFT, strCur, x, y + 2 + (lineheight * (m1 - i - 1)), 0);
      }
    }
  }
}
