/*
 * Draws a cover page by writing text straight onto the page content at fixed coordinates instead
 * of through layout elements. WriteCover opens a chapter, reads two nodes through globalCache and
 * stores two project attributes back into globalCache. It then writes a wrapped title followed by
 * labelled values, and writeMultirow wraps those values by stacking chunks upward from a baseline.
 * All drawing sits inside one BeginText and EndText pair.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace GALVEVAN.BD
{
  public class BDCover_CZ
  {
    /// <summary>写封页</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      Chapter chapter = pdfGenerate.CreateChapter(Resources.StringTable.GetString(3222));
      pdfGenerate.AddInChapter(chapter, true);
      XmlNode projectNode = globalCache.ReadNode(Resources.StringTable.GetString(127094));
      XmlElement projectElement = (XmlElement)projectNode;
      globalCache.strXMMC = projectElement.GetAttribute(Resources.StringTable.GetString(598));
      globalCache.strTBDW = projectElement.GetAttribute("");
      PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
      // Text calls on DirectContent are valid only between this BeginText and the EndText at the
      // end of the method.
      directContent.BeginText();
      directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
      string title = projectElement.GetAttribute(Resources.StringTable.GetString(598)) + Resources.StringTable.GetString(56);
      int lineLength = 35;
      // This is ceiling division into 35-character lines: an 80-character title gives 80/35 = 2
      // remainder 10, so 3 lines of 35, 35 and 10. An empty title gives 0 lines and draws nothing.
      int lineCount = title.Length % lineLength == 0 ? title.Length / lineLength : title.Length / lineLength + 1;
      int lineIndex;
      // lineIndex lives outside the loop because its final value, the title line count, pushes
      // every later y-coordinate down by 20 per line.
      for (lineIndex = 0; lineIndex < lineCount; ++lineIndex)
      {
        string line;
        if (lineIndex == lineCount - 1)
        {
          int startIndex = lineIndex * lineLength;
          int length = title.Length % lineLength != 0 ? title.Length % lineLength : lineLength;
          line = title.Substring(startIndex, length);
        }
        else
          line = title.Substring(lineIndex * lineLength, lineLength);
        // Title lines run downward from y 762, 20 points apart, centred 14 points right of the
        // page middle.
        directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfGenerate.GetPageSize().Width / 2f + 14f, 762 - lineIndex * 20, 0.0f);
      }
      XmlNode coverNode = globalCache.ReadNode(Resources.StringTable.GetString(130726));
      XmlElement coverElement = (XmlElement)coverNode;
      directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
      string strTemp1 = Resources.StringTable.GetString(84) + coverElement.GetAttribute("") + Resources.StringTable.GetString(90);
      BDCover_CZ.writeMultirow(directContent, strTemp1, 29, pdfGenerate.GetPageSize().Width / 2f + 18f, 670 - lineIndex * 20, "");
      directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(96), pdfGenerate.GetPageSize().Width / 2f - 50f, 655 - lineIndex * 20, 0.0f);
      directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127162), 70f, 490 - lineIndex * 20, 0.0f);
      string strTemp2 = coverElement.GetAttribute(Resources.StringTable.GetString(8102));
      BDCover_CZ.writeMultirow(directContent, strTemp2, 29, 125f, 490 - lineIndex * 20, Resources.StringTable.GetString(127296));
      directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127308), 70f, 320 - lineIndex * 20, 0.0f);
      string strTemp3 = coverElement.GetAttribute(Resources.StringTable.GetString(127442));
      BDCover_CZ.writeMultirow(directContent, strTemp3, 29, 125f, 320 - lineIndex * 20, Resources.StringTable.GetString(127296));
      directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127452), 70f, 280 - lineIndex * 20, 0.0f);
      string strTemp4 = "";
      BDCover_CZ.writeMultirow(directContent, strTemp4, 29, 150f, 280 - lineIndex * 20, Resources.StringTable.GetString(127296));
      directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.GetString(127582), 70f, 260 - lineIndex * 20, 0.0f);
      string str = coverElement.GetAttribute(Resources.StringTable.GetString(127712));
      // Empty dates are skipped. A non-empty value is parsed by Convert.ToDateTime with the
      // current culture and throws FormatException if it cannot be read.
      if (str != "")
        str = Convert.ToDateTime(str).ToString(Resources.StringTable.GetString(2556));
      BDCover_CZ.writeMultirow(directContent, str, 29, 150f, 260 - lineIndex * 20, Resources.StringTable.GetString(127296));
      directContent.EndText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void writeMultirow(
      PdfContentByte cb,
      string strTemp,
      int num,
      float x,
      float y,
      string position)
    {
      // This uses the same ceiling division as the title: a 60-character string with num 29 gives
      // 3 chunks of 29, 29 and 2.
      int lineCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
      for (int index = 0; index < lineCount; ++index)
      {
        string text;
        if (index == lineCount - 1)
        {
          int startIndex = index * num;
          int length = strTemp.Length % num != 0 ? strTemp.Length % num : num;
          text = strTemp.Substring(startIndex, length);
        }
        else
          text = strTemp.Substring(index * num, num);
        // The last chunk sits at y + 2 and each earlier chunk 18 points higher, so the
        // 60-character example draws at y + 38, y + 20 and y + 2. Alignment 0 is left and 1 is
        // centre, chosen by comparing position with one string-table entry.
        cb.ShowTextAligned(position == Resources.StringTable.GetString(127296) ? 0 : 1, text, x, y + 2f + 18 * (float) (lineCount - (index + 1)), 0.0f);
      }
    }
  }
}
