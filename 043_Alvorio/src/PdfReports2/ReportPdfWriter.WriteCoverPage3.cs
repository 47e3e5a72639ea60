/*
 * Draws two fixed-layout report pages with iTextSharp by placing text at absolute coordinates on
 * the writer's direct content. Both methods run in the same order. They ask the PdfReportWriter to
 * prepare a page and add a chapter built from the ReportEntry's ReportChapter. They then open one
 * text block, draw labels and field values read from the XmData dictionaries, and close the block.
 * Long values are cut into fixed-width character chunks, one chunk per drawn line, with the chunk
 * width and font size chosen from the value's length. WriteCoverPage3 uses a vertical offset so
 * that a wrapped name heading pushes the rest of the page down, while WriteReceiptPage2 applies
 * its offset only to its last caption.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using DataBaseInterFace.Model;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfReports2
{
  internal partial class ReportPdfWriter
  {
    /// <summary>
    /// Lays out the cover page: a name heading from Xmxx.Mc, the report title, a record caption,
    /// the CPMC and JTYT fields with labels, the formatted SQRQ date and two approval captions. A
    /// font size stays in effect until the next SetFontAndSize, so the resets between sections
    /// decide how each later field is drawn.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteCoverPage3(XmData m,ReportModels.ReportEntry o,PdfWriting.PdfReportWriter p)
    {
      p.PreparePage(1);
      Chapter chapter = p.CreateChapter(o.ReportChapter,true);
      p.PdfDocument.Add(chapter);
      PdfContentByte content = p.Writer.DirectContent;
      // All text calls in this method run between this BeginText and the EndText at its end.
      content.BeginText();
      content.SetFontAndSize(p.LoadBaseFont(),23);
      string strChapterMc = m.Xmxx.Mc;
      int lineLength = 15;
      // Names longer than 15 characters switch to 12 pt with 38 characters per line and a 15-point
      // line step, while shorter ones stay at 23 pt. Mc is read through Length, so it must not be
      // null.
      if (strChapterMc.Length > 15)
      {
        content.SetFontAndSize(p.LoadBaseFont(),12);
        lineLength = 38;
      }
      int offset = 0;
      // Ceiling division: a 40-character name at width 38 gives 40 % 38 = 2, so 40 / 38 + 1 = 2
      // lines. An empty name gives 0 lines and draws nothing.
      int lineCount = strChapterMc.Length % lineLength == 0 ? strChapterMc.Length / lineLength : strChapterMc.Length / lineLength + 1;
      // The underline holds twice the chunk width in underscores and is drawn 2 points below each
      // chunk's baseline at the same centre.
      string underline = "".PadLeft(lineLength * 2,'_');
      for (int I=0;I<lineCount;I++)
      {
        string line = "";
        // The last chunk takes the remainder, or a full width when the length divides evenly, so
        // for 40 characters it is Substring(38, 2).
        if (I == lineCount - 1)
        {
          line = strChapterMc.Substring(I * lineLength,strChapterMc.Length % lineLength != 0 ? strChapterMc.Length % lineLength : lineLength);
          // Only the last line's underline is wrapped in the two strings returned by
          // NativeCryptoHelper.DecryptPayloadText; earlier lines use the bare underscores.
          underline = Resources.NativeCryptoHelper.DecryptPayloadText(14530) + underline + Resources.NativeCryptoHelper.DecryptPayloadText(54060);
        }
        else
        {
          line = strChapterMc.Substring(I * lineLength,lineLength);
          // offset grows by 30 for every line except the last, so a two-line name moves every
          // later element on the page down 30 points, and a one-line name leaves it at 0.
          offset += 30;
        }
        if (strChapterMc.Length > 15)
        {
          // PDF y grows upward, so 762 - I * 15 puts each following chunk 15 points lower, centred
          // 25 points left of the page middle.
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,line,p.PdfDocument.PageSize.Width / 2 - 25,762 - I * 15,0);
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,underline,p.PdfDocument.PageSize.Width / 2 - 25,760 - I * 15,0);
        }
        else
        {
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,line,p.PdfDocument.PageSize.Width / 2 - 25,762 - I * 50,0);
          content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,underline,p.PdfDocument.PageSize.Width / 2 - 25,760 - I * 50,0);
        }
      }
      content.SetFontAndSize(p.LoadBaseFont(),20);
      // The title uses the ReportEntry's own font size and sits 42 points below the name's first
      // line, before the offset is applied.
      content.SetFontAndSize(p.LoadBaseFont(),o.ReportTitle.FontSize);
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,o.ReportTitle.Title,p.PdfDocument.PageSize.Width / 2 + 18,720 - offset,0);
      content.SetFontAndSize(p.LoadBaseFont(),18);
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,"物品申报记录",p.PdfDocument.PageSize.Width / 2 + 18,652 - offset,0);
      // MC is indexed without the ContainsKey guard used for the Ztbxx fields below.
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,m.Xmxx.DicData["MC"],180,652 - offset,0);
      // strChapterMc is reused as a scratch holder for each field. Resetting it to an empty string
      // means a missing key yields zero chunks instead of the previous field's text.
      strChapterMc = "";
      content.SetFontAndSize(p.LoadBaseFont(),16);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"物品名称:",50,p.PdfDocument.PageSize.Height - 350 - offset,0);
      if (m.Ztbxx.DicData.ContainsKey("CPMC"))
      {
        strChapterMc = m.Ztbxx.DicData["CPMC"];
      }
      // CPMC over 200 characters is set at 10 pt, 39 per line with a 12-point step. Otherwise it
      // uses 25 per line at the 16 pt set above with a 20-point step, so a 60-character value
      // gives three chunks of 25, 25 and 10.
      if (strChapterMc.Length > 200)
      {
        content.SetFontAndSize(p.LoadBaseFont(),10);
        lineLength = 39;
        lineCount = strChapterMc.Length % lineLength == 0 ? strChapterMc.Length / lineLength : strChapterMc.Length / lineLength + 1;
        underline = "".PadLeft(lineLength * 2,'_');
        for (int I=0;I<lineCount;I++)
        {
          string line = "";
          if (I == lineCount - 1)
          {
            line = strChapterMc.Substring(I * lineLength,strChapterMc.Length % lineLength != 0 ? strChapterMc.Length % lineLength : lineLength);
          }
          else
          {
            line = strChapterMc.Substring(I * lineLength,lineLength);
          }
          // Height - 100 - 348 + 100 reduces to Height - 348, 2 points above the label's baseline.
          // Each later chunk is drawn I * 12 points higher, since y grows upward.
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,120,p.PdfDocument.PageSize.Height - 100 - 348 + 100 + I * 12 - offset,0);
        }
      }
      else
      {
        lineLength = 25;
        lineCount = strChapterMc.Length % lineLength == 0 ? strChapterMc.Length / lineLength : strChapterMc.Length / lineLength + 1;
        underline = "".PadLeft(lineLength * 2,'_');
        for (int I=0;I<lineCount;I++)
        {
          string line = "";
          if (I == lineCount - 1)
          {
            line = strChapterMc.Substring(I * lineLength,strChapterMc.Length % lineLength != 0 ? strChapterMc.Length % lineLength : lineLength);
          }
          else
          {
            line = strChapterMc.Substring(I * lineLength,lineLength);
          }
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,120,p.PdfDocument.PageSize.Height - 100 - 348 + 100 + I * 20 - offset,0);
        }
      }
      strChapterMc = "";
      // Restores 16 pt because the long-CPMC branch may have left the font at 10 pt.
      content.SetFontAndSize(p.LoadBaseFont(),16);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"带回用途:",50,p.PdfDocument.PageSize.Height - 500 - offset,0);
      if (m.Ztbxx.DicData.ContainsKey("JTYT"))
      {
        strChapterMc = m.Ztbxx.DicData["JTYT"];
      }
      // JTYT over 112 characters is set at 10 pt, 26 per line; otherwise it uses 16 per line at 16
      // pt. Its chunks start at Height - 498, 2 points above the label, and step upward by 12 or
      // 20 points.
      if (strChapterMc.Length > 112)
      {
        content.SetFontAndSize(p.LoadBaseFont(),10);
        lineLength = 26;
        lineCount = strChapterMc.Length % lineLength == 0 ? strChapterMc.Length / lineLength : strChapterMc.Length / lineLength + 1;
        underline = "".PadLeft(lineLength * 2,'_');
        for (int I=0;I<lineCount;I++)
        {
          string line = "";
          if (I == lineCount - 1)
          {
            line = strChapterMc.Substring(I * lineLength,strChapterMc.Length % lineLength != 0 ? strChapterMc.Length % lineLength : lineLength);
          }
          else
          {
            line = strChapterMc.Substring(I * lineLength,lineLength);
          }
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,260,p.PdfDocument.PageSize.Height - 100 - 498 + 100 + I * 12 - offset,0);
        }
      }
      else
      {
        lineLength = 16;
        lineCount = strChapterMc.Length % lineLength == 0 ? strChapterMc.Length / lineLength : strChapterMc.Length / lineLength + 1;
        underline = "".PadLeft(lineLength * 2,'_');
        for (int I=0;I<lineCount;I++)
        {
          string line = "";
          if (I == lineCount - 1)
          {
            line = strChapterMc.Substring(I * lineLength,strChapterMc.Length % lineLength != 0 ? strChapterMc.Length % lineLength : lineLength);
          }
          else
          {
            line = strChapterMc.Substring(I * lineLength,lineLength);
          }
          content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,260,p.PdfDocument.PageSize.Height - 100 - 498 + 100 + I * 20 - offset,0);
        }
      }
      strChapterMc = "";
      // Reset to 16 pt again in case the long-JTYT branch switched to 10 pt.
      content.SetFontAndSize(p.LoadBaseFont(),16);
      if (m.Ztbxx.DicData.ContainsKey("SQRQ"))
      {
        strChapterMc = m.Ztbxx.DicData["SQRQ"];
      }
      // An empty or missing SQRQ skips parsing and draws an empty string. A non-empty value goes
      // through Convert.ToDateTime with the current culture, which throws FormatException on text
      // that is not a date. The result is shown as year, month and day without leading zeros,
      // joined by the 年, 月 and 日 characters.
      if (strChapterMc != "")
      {
        strChapterMc = Convert.ToDateTime(strChapterMc).ToString("yyyy年M月d日");
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,strChapterMc,p.PdfDocument.PageSize.Width / 2,p.PdfDocument.PageSize.Height - 100 - 600 + 100 - offset,0);
      content.SetFontAndSize(p.LoadBaseFont(),10);
      // The two 10 pt approval captions sit at x 520 on the same baselines as the CPMC and JTYT
      // chunk rows, Height - 348 and Height - 498, both shifted by offset.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"审批意见:",520,p.PdfDocument.PageSize.Height - 100 - 348 + 100 - offset,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"审批意见:",520,p.PdfDocument.PageSize.Height - 100 - 498 + 100 - offset,0);
      content.EndText();
    }
    /// <summary>
    /// Lays out a receipt page from the same three inputs: a header with the MC value and title,
    /// then labelled SBRXM, CPMC, JTYT, XCGLBH, CPPC and SQRQ values at fixed positions. Field
    /// positions here do not depend on offset; only the supervision caption at the end does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteReceiptPage2(XmData m,ReportModels.ReportEntry o,PdfWriting.PdfReportWriter p)
    {
      p.PreparePage(1);
      Chapter chapter = p.CreateChapter(o.ReportChapter,true);
      p.PdfDocument.Add(chapter);
      PdfContentByte content = p.Writer.DirectContent;
      content.BeginText();
      string strChapterMc = "";
      string strChapterMc1 = "";
      string strChapterMc2 = "";
      string strChapterMc3 = "";
      // Each field defaults to an empty string when its key is absent, which makes its wrap loop
      // run zero times.
      if (m.Xmxx.DicData.ContainsKey("SBRXM"))
      {
        strChapterMc = m.Xmxx.DicData["SBRXM"];
      }
      if (m.Ztbxx.DicData.ContainsKey("CPMC"))
      {
        strChapterMc1 = m.Ztbxx.DicData["CPMC"];
      }
      if (m.Ztbxx.DicData.ContainsKey("JTYT"))
      {
        strChapterMc2 = m.Ztbxx.DicData["JTYT"];
      }
      if (m.Ztbxx.DicData.ContainsKey("SQRQ"))
      {
        strChapterMc3 = m.Ztbxx.DicData["SQRQ"];
      }
      // Same date formatting as on the cover page; the result is used only in the batch footer
      // line.
      if (strChapterMc3 != "")
      {
        strChapterMc3 = Convert.ToDateTime(strChapterMc3).ToString("yyyy年M月d日");
      }
      string strBatch = "";
      string strRecordNo = "";
      if (m.Ztbxx.DicData.ContainsKey("XCGLBH"))
      {
        strRecordNo = m.Ztbxx.DicData["XCGLBH"];
      }
      if (m.Ztbxx.DicData.ContainsKey("CPPC"))
      {
        strBatch = m.Ztbxx.DicData["CPPC"];
      }
      string text = strChapterMc;
      content.SetFontAndSize(p.LoadBaseFont(),16);
      // Right-aligned so the caption ends at x = Left + 560 at y 780. MC is indexed without a
      // ContainsKey check.
      content.ShowTextAligned(PdfContentByte.ALIGN_RIGHT,"被核查人：" + m.Xmxx.DicData["MC"],p.PdfDocument.PageSize.Left + 560,780,0);
      content.SetFontAndSize(p.LoadBaseFont(),o.ReportTitle.FontSize);
      content.ShowTextAligned(PdfContentByte.ALIGN_CENTER,o.ReportTitle.Title,p.PdfDocument.PageSize.Width / 2 + 18,760,0);
      content.SetFontAndSize(p.LoadBaseFont(),12);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"非接触检查记录编号:",85,p.PdfDocument.PageSize.Height - 130,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"",150,p.PdfDocument.PageSize.Height - 127,0);
      text = strChapterMc;
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"申请物品名称:",85,p.PdfDocument.PageSize.Height - 250,0);
      int lineLength = 29;
      int offset = 0;
      // SBRXM is wrapped 29 characters per line at x 150 from Height - 248, stepping up 12 points
      // per chunk. A 60-character value gives chunks of 29, 29 and 2.
      int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
      string underline = "".PadLeft(lineLength * 2,'_');
      for (int I=0;I<lineCount;I++)
      {
        string line = strChapterMc;
        if (I == lineCount - 1)
        {
          line = text.Substring(I * lineLength,text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
        }
        else
        {
          line = text.Substring(I * lineLength,lineLength);
          // offset adds 20 for each chunk but the last, so the 60-character example yields 40.
          // Only the supervision caption at the end reads it.
          offset += 20;
        }
        content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,150,p.PdfDocument.PageSize.Height - 100 - 248 + 100 + I * 12,0);
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"申报物品证号:",85,p.PdfDocument.PageSize.Height - 100 - 290 + 100,0);
      // CPMC is printed unwrapped at x 180 beside this label, 2 points above its baseline.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,strChapterMc1,180,p.PdfDocument.PageSize.Height - 100 - 288 + 100,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"品牌型号:",85,p.PdfDocument.PageSize.Height - 100 - 310 + 100,0);
      if (strChapterMc1 != "")
      {
        // A non-empty CPMC value is the item name, text as the cover page above wraps it, and is
        // printed as it stands. When it is empty, text keeps the SBRXM value from line 225.
        text = strChapterMc1;
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,text,180,p.PdfDocument.PageSize.Height - 100 - 308 + 100,0);
      // From here a 28-character width is shared by the JTYT, XCGLBH and CPPC loops, all at 12 pt
      // at x 160 with a 12-point upward step.
      lineLength = 28;
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"带回用途:",85,p.PdfDocument.PageSize.Height - 100 - 440 + 100,0);
      text = strChapterMc2;
      lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
      underline = "".PadLeft(lineLength * 2,'_');
      for (int I=0;I<lineCount;I++)
      {
        string line = "";
        if (I == lineCount - 1)
        {
          line = text.Substring(I * lineLength,text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
        }
        else
        {
          line = text.Substring(I * lineLength,lineLength);
        }
        content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,160,p.PdfDocument.PageSize.Height - 100 - 438 + 100 + I * 12,0);
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"接受单位:",85,p.PdfDocument.PageSize.Height - 100 - 550 + 100,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"接受单位的联系人:",85,p.PdfDocument.PageSize.Height - 100 - 570 + 100,0);
      // XCGLBH is wrapped beside the first contact caption, starting at Height - 568.
      text = strRecordNo;
      lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
      underline = "".PadLeft(lineLength * 2,'_');
      for (int I=0;I<lineCount;I++)
      {
        string line = "";
        if (I == lineCount - 1)
        {
          line = text.Substring(I * lineLength,text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
        }
        else
        {
          line = text.Substring(I * lineLength,lineLength);
        }
        content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,160,p.PdfDocument.PageSize.Height - 100 - 568 + 100 + I * 12,0);
      }
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"接受单位的联系人:",85,p.PdfDocument.PageSize.Height - 100 - 700 + 100,0);
      // CPPC is wrapped beside the second contact caption, starting at Height - 698.
      text = strBatch;
      lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
      underline = "".PadLeft(lineLength * 2,'_');
      for (int I=0;I<lineCount;I++)
      {
        string line = "";
        if (I == lineCount - 1)
        {
          line = text.Substring(I * lineLength,text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
        }
        else
        {
          line = text.Substring(I * lineLength,lineLength);
        }
        content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,line,160,p.PdfDocument.PageSize.Height - 100 - 698 + 100 + I * 12,0);
      }
      // The formatted SQRQ date, or an empty string, is appended to the batch caption drawn at
      // Height - 770.
      string footerText = "申报批次:" + strChapterMc3;
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,footerText,85,p.PdfDocument.PageSize.Height - 100 - 770 + 100,0);
      content.SetFontAndSize(p.LoadBaseFont(),10);
      // These 10 pt captions sit 20 points left of the page centre. Only the last one is lowered
      // by offset, so a long SBRXM value moves it down.
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"审批意见:",p.PdfDocument.PageSize.Width / 2 - 20,p.PdfDocument.PageSize.Height - 100 - 452 + 100,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"审批意见:",p.PdfDocument.PageSize.Width / 2 - 20,p.PdfDocument.PageSize.Height - 100 - 582 + 100,0);
      content.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"监督意见:",p.PdfDocument.PageSize.Width / 2 - 20,p.PdfDocument.PageSize.Height - 100 - 712 + 100 - offset,0);
      content.EndText();
    }
  }
}
