/*
 * Builds one PDF section holding a five-column table of fee entries grouped under child records,
 * with an optional sum row at the end. The mode text read from the report data picks the section
 * title, the set of fee types that are listed, and how first-column labels are numbered. For each
 * child of each ListJjcx item, the method writes a group row, then scans all of data.ListDwhz for
 * entries linked to that child and writes one five-cell row per accepted entry. Hj amounts from
 * the code-labelled branch add to a single running total shared across all groups, which the sum
 * row prints rounded to two decimals.
 */
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2
{
  internal partial class ReportPdfWriter
  {
    /// <summary>
    /// Cells are written in strict groups of five per row, matching the five widths passed to
    /// CreateTable, so adding or removing a cell in any branch shifts every later row. The chapter
    /// only serves as the parent of the new section, which receives the title, the name phrase and
    /// finally the table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteDataTable(ReportData data, iTextSharp.text.Chapter chapter, ReportEntry style, PdfReportWriter writer)
    {
      writer.SetLevel(1);
      // The mode text read here is compared with two values later. The first value picks both the
      // title and the first set of row rules. The second value picks only the second set of row
      // rules. Any other value gets the second title and writes no entry rows, only group rows and
      // the sum row.
      string key = data.DicData[NativeCryptoHelper.DecryptPayloadText(39558)];
      iTextSharp.text.Section section;
      iTextSharp.text.Paragraph chap;
      if (key == NativeCryptoHelper.DecryptPayloadText(39594))
      {
        section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(41526), 1, chapter);
        chap = new iTextSharp.text.Paragraph(NativeCryptoHelper.DecryptPayloadText(41526), writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
      }
      else
      {
        section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(22978), 1, chapter);
        chap = new iTextSharp.text.Paragraph(NativeCryptoHelper.DecryptPayloadText(22978), writer.CreateFont(style.ReportTitle.Font, style.ReportTitle.FontSize, style.ReportTitle.FontStyle, style.ReportTitle.FontColor));
      }
      // 1 is iText's center alignment, so the title paragraph is centered.
      chap.Alignment = 1;
      section.Add(chap);
      iTextSharp.text.Font headerFont = writer.CreateFont(style.ReportTableHeader.Font, style.ReportTableHeader.FontSize, style.ReportTableHeader.FontStyle, style.ReportTableHeader.FontColor);
      iTextSharp.text.Font contentFont = writer.CreateFont(style.ReportTableContent.Font, style.ReportTableContent.FontSize, style.ReportTableContent.FontStyle, style.ReportTableContent.FontColor);
      // The label and data.Mc are joined in one phrase with the same 9-point black font and added
      // to the section as one element.
      iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(24362), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
      iTextSharp.text.Chunk chunk = new iTextSharp.text.Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
      phrase.Add(chunk);
      section.Add(phrase);
      PdfPTable table = writer.CreateTable(new float[5]
      {
        1f,
        4f,
        3f,
        2f,
        2f
      });
      writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
      writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, headerFont);
      writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, headerFont);
      writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41552), 1, 1, 1, 5, headerFont);
      writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
      // Label counters for the numbered row groups are reset for each child, so numbering restarts
      // at 1 in every group. thirdIndex only advances in the second mode.
      int firstIndex = 1;
      int secondIndex = 1;
      int thirdIndex = 1;
      // The total is never reset between children, so it adds up every counted entry in the whole
      // table.
      Decimal total = 0M;
      foreach (QingBiaoData jj in data.ListJjcx)
      {
        foreach (QingBiaoData child in jj.Children)
        {
          // In a group row only the second cell carries text, the child's field read with 39570.
          // The other four cells are blank to keep the five-cell rhythm.
          writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
          writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, contentFont);
          writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
          writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
          writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
          secondIndex = 1;
          firstIndex = 1;
          thirdIndex = 1;
          foreach (QingBiaoData qingBiaoData in data.ListDwhz)
          {
            // Every child rescans the full ListDwhz list and links entries by comparing one
            // dictionary field of the entry with a different field of the child. An entry whose
            // value matches several children is written under each of them.
            if (qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == child.DicData[NativeCryptoHelper.DecryptPayloadText(18362)])
            {
              string code;
              if (key == NativeCryptoHelper.DecryptPayloadText(39594))
              {
                code = "";
                // An entry is kept only if its fee type is one of the ten listed values. When the
                // fee type equals one particular value, the entry is also dropped if its field
                // read with 12252 contains either of two substrings. Entries that fail write no
                // cells, so they neither count toward the total nor take a number.
                if (Array.IndexOf<string>(new string[10]
                {
                  NativeCryptoHelper.DecryptPayloadText(21714),
                  NativeCryptoHelper.DecryptPayloadText(41570),
                  NativeCryptoHelper.DecryptPayloadText(41578),
                  NativeCryptoHelper.DecryptPayloadText(41586),
                  NativeCryptoHelper.DecryptPayloadText(41594),
                  NativeCryptoHelper.DecryptPayloadText(21720),
                  NativeCryptoHelper.DecryptPayloadText(22864),
                  NativeCryptoHelper.DecryptPayloadText(22910),
                  NativeCryptoHelper.DecryptPayloadText(22970),
                  NativeCryptoHelper.DecryptPayloadText(23462)
                }, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && (!(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) || !qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) && !qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628))))
                {
                  // code is set from the dictionary fee type, while the branch below tests the
                  // Fylb property. When Fylb falls in the first branch but the dictionary value
                  // matches neither test, the label cell is written empty.
                  string feeType = qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                  if (feeType == NativeCryptoHelper.DecryptPayloadText(21714))
                    code = NativeCryptoHelper.DecryptPayloadText(14194);
                  else if (feeType == NativeCryptoHelper.DecryptPayloadText(23462))
                    code = NativeCryptoHelper.DecryptPayloadText(14214);
                  // Only entries in this branch add their Hj to the total; numbered rows print
                  // their amount without counting it. Example: a child with two entries in this
                  // branch worth 100 and 50, plus one numbered entry worth 30, adds 150.
                  if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(23462))
                  {
                    writer.AddTableCell(table, code, 1, 1, 1, 5, contentFont);
                    total += qingBiaoData.Hj;
                  }
                  else if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                  {
                    // The increment is postfix, so the first such entry is labelled with the
                    // prefix followed by 1, the next by 2, and so on within the current child.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24592) + (firstIndex++).ToString(), 1, 1, 1, 5, contentFont);
                  }
                  else
                  {
                    // Every accepted type not named in the two tests above falls here and shares
                    // secondIndex.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24486) + (secondIndex++).ToString(), 1, 1, 1, 5, contentFont);
                  }
                  // The name and the field read with 18948 go through the wrapping variant with
                  // the same extra text argument.
                  writer.AddWrappedTableCell(table, qingBiaoData.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                  writer.AddWrappedTableCell(table, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                  // Fl and Hj are turned into strings with the default ToString before the
                  // WriteCommon helpers format them.
                  writer.AddTableCell(table, WriteCommon.ConvertToFl(qingBiaoData.Fl.ToString()), 1, 1, 2, 5, contentFont);
                  writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 2, 5, contentFont);
                }
              }
              else if (key == NativeCryptoHelper.DecryptPayloadText(39664))
              {
                code = "";
                // The second mode uses the same filter as the first, but over fifteen fee types:
                // the first mode's ten plus five more.
                if (Array.IndexOf<string>(new string[15]
                {
                  NativeCryptoHelper.DecryptPayloadText(21714),
                  NativeCryptoHelper.DecryptPayloadText(41570),
                  NativeCryptoHelper.DecryptPayloadText(41578),
                  NativeCryptoHelper.DecryptPayloadText(41586),
                  NativeCryptoHelper.DecryptPayloadText(41594),
                  NativeCryptoHelper.DecryptPayloadText(21720),
                  NativeCryptoHelper.DecryptPayloadText(22864),
                  NativeCryptoHelper.DecryptPayloadText(22910),
                  NativeCryptoHelper.DecryptPayloadText(22970),
                  NativeCryptoHelper.DecryptPayloadText(23024),
                  NativeCryptoHelper.DecryptPayloadText(23462),
                  NativeCryptoHelper.DecryptPayloadText(37288),
                  NativeCryptoHelper.DecryptPayloadText(41610),
                  NativeCryptoHelper.DecryptPayloadText(41618),
                  NativeCryptoHelper.DecryptPayloadText(41626)
                }, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && (!(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) || !qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) && !qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628))))
                {
                  string feeType = qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                  // In this mode the second code goes to the fee type read with 23024 instead of
                  // the one read with 23462. The type read with 23462 joins the third numbered
                  // group instead.
                  if (feeType == NativeCryptoHelper.DecryptPayloadText(21714))
                    code = NativeCryptoHelper.DecryptPayloadText(14194);
                  else if (feeType == NativeCryptoHelper.DecryptPayloadText(23024))
                    code = NativeCryptoHelper.DecryptPayloadText(14214);
                  if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(23024))
                  {
                    writer.AddTableCell(table, code, 1, 1, 1, 5, contentFont);
                    total += qingBiaoData.Hj;
                  }
                  else if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                  {
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24592) + (firstIndex++).ToString(), 1, 1, 1, 5, contentFont);
                  }
                  else if (qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(23462) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(37288) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(41610) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(41618) || qingBiaoData.Fylb == NativeCryptoHelper.DecryptPayloadText(41626))
                  {
                    // The third numbered group exists only in this mode. Its labels use their own
                    // prefix and thirdIndex, restarting at 1 for each child.
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41634) + (thirdIndex++).ToString(), 1, 1, 1, 5, contentFont);
                  }
                  else
                  {
                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24486) + (secondIndex++).ToString(), 1, 1, 1, 5, contentFont);
                  }
                  writer.AddWrappedTableCell(table, qingBiaoData.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                  writer.AddWrappedTableCell(table, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                  writer.AddTableCell(table, WriteCommon.ConvertToFl(qingBiaoData.Fl.ToString()), 1, 1, 2, 5, contentFont);
                  writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 2, 5, contentFont);
                }
              }
            }
          }
        }
      }
      // The total is accumulated either way; this flag only controls whether the sum row is
      // written.
      if (style.ReportTableSum.IsPrint)
      {
        iTextSharp.text.Font sumFont = writer.CreateFont(style.ReportTableSum.Font, style.ReportTableSum.FontSize, style.ReportTableSum.FontStyle, style.ReportTableSum.FontColor);
        writer.AddTableCell(table, "", 1, 1, 2, 5, sumFont);
        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, sumFont);
        writer.AddTableCell(table, "", 1, 1, 2, 5, sumFont);
        writer.AddTableCell(table, "", 1, 1, 2, 5, sumFont);
        // The total is rounded to two decimal places by MathRound and then formatted by
        // ConvertToJe. Example: 10.5 plus 2.255 gives 12.755 before rounding.
        writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
      }
      // The table is attached only after all rows are built. Section.NewPage then makes whatever
      // follows this section start on a new page.
      writer.AddElementToSection(table, section);
      section.NewPage();
    }
  }
}
