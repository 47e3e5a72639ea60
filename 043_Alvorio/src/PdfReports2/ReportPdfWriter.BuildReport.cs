/*
 * Builds one PDF section holding a five-column monthly summary table for a reporting unit,
 * choosing one of three layouts from the project's XMLB value and the unit's SFPC and QBLX values.
 * Each layout opens a level-1 section under the given chapter with a centred title and a sender
 * line. It then walks every child of every ListJjcx entry, writing a heading row for the child
 * followed by the ListDwhz items whose code and Fylb pass that layout's filters. When two or more
 * children were written, a closing block lists the items picked by a separate summary filter, and
 * the first layout also adds rows with Fylb "1" totals and HsHj sums from ListQtxm. The finished
 * table is attached to the section, and a page break follows.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using System;
using System.Linq;
using ReportModels;
using PdfWriting;

namespace PdfReports2
{
  internal partial class ReportPdfWriter
  {
    /// <summary>
    /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
    /// frame in stack traces.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BuildReport(
      XmData project,
      ReportData unit,
      Chapter chapter,
      ReportEntry reportEntry,
      PdfReportWriter writer)
    {
      // The layout is picked by string equality on two dictionary entries. XMLB "1" with SFPC "否"
      // gives this layout with extra total rows, XMLB "1" with SFPC "是" gives the plainer one
      // below, and any other combination falls through to the final branch.
      if (project.Xmxx.DicData["XMLB"] == "1" && unit.DicData["SFPC"] == "否")
      {
        // Sets the writer's level before creating the section that receives all content of this
        // branch; every branch opens with the same two steps.
        writer.SetLevel(1);
        // AddSection2 receives the table title, level 1 and the parent chapter, and the returned
        // section holds everything written below.
        Section section = writer.AddSection2("独立调解程序按月汇总情况表", 1, chapter);
        // The title font comes entirely from the report entry's ReportTitle settings, while the
        // sender line uses a fixed 9-point Dialog.plain black font.
        Paragraph paragraph = new Paragraph("独立调解程序按月汇总情况", writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
        // Alignment 1 is iText's centre alignment.
        paragraph.Alignment = 1;
        section.Add(paragraph);
        // The sender label and the unit name Mc are joined in one Phrase so they print together.
        Phrase phrase = new Phrase("报送单位：", writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        phrase.Add(chunk);
        section.Add(phrase);
        // Relative column widths are 1:2:4:2:2, so the third column is twice as wide as the
        // second, fourth and fifth and four times the first. On each full data row the fourth
        // arguments of the cell calls add up to five, matching these columns.
        float[] when = new float[5]{ 1f, 2f, 4f, 2f, 2f };
        Font font1 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
        Font font2 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
        // Every row below is appended to this one table, so the order of the cell calls decides
        // where each value lands.
        iTextSharp.text.pdf.PdfPTable pdfPtable = writer.CreateTable(when);
        // Header cells use font1 from ReportTableHeader, and all later cells use font2 from
        // ReportTableContent. The trailing new int?() passes null.
        writer.AddTableCell(pdfPtable, "类型", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "本级", 1, 2, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "下级", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "合计", 1, 4, 1, 5, font1, new int?());
        // Counts children, not ListJjcx parents, and decides below whether the summary block is
        // written.
        int num = 0;
        // Parents add no row of their own; only their Children produce rows.
        foreach (QingBiaoData qingBiaoData1 in unit.ListJjcx)
        {
          foreach (QingBiaoData bb in qingBiaoData1.Children)
          {
            // A fresh context is made for each child and holds it as Reference. Its instance
            // methods serve as the ListQtxm filters for num2 and num3, so their cached delegates
            // last only for this child.
            ReportPdfWriter.ChildRowContext4 rowContext = new ReportPdfWriter.ChildRowContext4();
            rowContext.Reference = bb;
            // Heading row for the child: a blank cell, the child's ZDMC across two columns, then
            // two blanks.
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddAlignedTableCell(pdfPtable, bb.DicData["ZDMC"], 1, 2, 0, 5, font2, "Center", new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            // Collects the Hj of this child's Fylb "1" items for the 合计 row.
            Decimal num1 = 0M;
            foreach (QingBiaoData qingBiaoData2 in unit.ListDwhz)
            {
              // ListDwhz is scanned in full for every child, keeping items whose QfID equals the
              // child's Fydm, so the work grows with children times items.
              if (qingBiaoData2.QfID == bb.Fydm)
              {
                // Only Fylb 1, 3, 4, 5, 0 and 9 get a row; items with code 2 or any other code are
                // left out of the table.
                if (Array.IndexOf<string>(new string[6]
                {
                  "1",
                  "3",
                  "4",
                  "5",
                  "0",
                  "9"
                }, qingBiaoData2.Fylb) >= 0)
                {
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Xh, 1, 1, 1, 5, font2, new int?());
                  // Codes 0 and 9 get fixed labels in place of the item's Mc.
                  if (qingBiaoData2.Fylb == "0")
                    writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                  else if (qingBiaoData2.Fylb == "9")
                    writer.AddAlignedTableCell(pdfPtable, "委托总量", 1, 2, 0, 5, font2, "Center", new int?());
                  else
                    writer.AddAlignedTableCell(pdfPtable, qingBiaoData2.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                  // Hj is turned into text with decimal.ToString(), which follows the current
                  // culture, before ConvertToJe receives it. Amount cells pass 2 as the fifth
                  // argument, where text cells pass 0 or 1.
                  writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData2.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Bz, 1, 1, 1, 5, font2, new int?());
                }
                // Only code "1" counts toward the total. For example, matching Fylb "1" items with
                // Hj 3.5 and 2 give num1 = 5.5, while a Fylb "3" item of 10 adds nothing.
                if (qingBiaoData2.Fylb == "1")
                  num1 += qingBiaoData2.Hj;
              }
            }
            // Sums HsHj over the ListQtxm items accepted by the context's primary predicate, and
            // num3 on the next line does the same with the secondary one. An empty match sums to
            // 0, and the ?? assignment creates each delegate once per context.
            Decimal num2 = unit.ListQtxm.Where<QingBiaoData>(rowContext.XmlbPredicate ?? (rowContext.XmlbPredicate = new Func<QingBiaoData, bool>(rowContext.MatchesCodeXmlbPrimary))).Sum<QingBiaoData>((Func<QingBiaoData, Decimal>) (v => v.HsHj));
            Decimal num3 = unit.ListQtxm.Where<QingBiaoData>(rowContext.AltXmlbPredicate ?? (rowContext.AltXmlbPredicate = new Func<QingBiaoData, bool>(rowContext.MatchesCodeXmlbSecondary))).Sum<QingBiaoData>((Func<QingBiaoData, Decimal>) (w => w.HsHj));
            // 本级其他 and 人数 pass 2 as their third argument where other cells pass 1, and the 下级总计
            // row that follows supplies only three cells, against five on full rows.
            writer.AddTableCell(pdfPtable, "本级其他", 2, 1, 1, 5, font2, new int?());
            writer.AddAlignedTableCell(pdfPtable, "人数", 2, 1, 0, 5, font2, "Center", new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 2, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            // The second row of the pair holds its label, num3 and a blank.
            writer.AddTableCell(pdfPtable, "下级总计", 1, 1, 0, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num3.ToString()), 1, 1, 2, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            // The closing row for the child shows num1, the Fylb "1" total from the loop above,
            // with 人数 across two columns.
            writer.AddTableCell(pdfPtable, "合计（标的额：万元）", 1, 1, 1, 5, font2, new int?());
            writer.AddAlignedTableCell(pdfPtable, "人数", 1, 2, 0, 5, font2, "Center", new int?());
            writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num1.ToString()), 1, 1, 2, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            // Incremented only after all of the child's rows are written.
            ++num;
          }
        }
        // The summary block needs two or more children; with zero or one child the table ends
        // after the child rows.
        if (num > 1)
        {
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddAlignedTableCell(pdfPtable, "合计", 1, 2, 0, 5, font2, "Center", new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          // Plays num1's role for the summary block.
          Decimal num4 = 0M;
          // Summary items come from a static predicate cached in PredicateCache, created on first
          // use and reused by later calls, instead of matching one child's Fydm.
          foreach (QingBiaoData qingBiaoData1 in unit.ListDwhz.Where<QingBiaoData>(ReportPdfWriter.PredicateCache.ReportFilter062 ?? (ReportPdfWriter.PredicateCache.ReportFilter062 = new Func<QingBiaoData, bool>(ReportPdfWriter.PredicateCache.SharedInstance.IsQfIdMatchE))))
          {
            // Uses the same Fylb set and labels as the per-child rows.
            if (Array.IndexOf<string>(new string[6]
            {
              "1",
              "3",
              "4",
              "5",
              "0",
              "9"
            }, qingBiaoData1.Fylb) >= 0)
            {
              writer.AddTableCell(pdfPtable, qingBiaoData1.Xh, 1, 1, 1, 5, font2, new int?());
              if (qingBiaoData1.Fylb == "0")
                writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
              else if (qingBiaoData1.Fylb == "9")
                writer.AddAlignedTableCell(pdfPtable, "委托总量", 1, 2, 0, 5, font2, "Center", new int?());
              else
                writer.AddAlignedTableCell(pdfPtable, qingBiaoData1.Mc, 1, 2, 0, 5, font2, "Center", new int?());
              writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData1.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
              writer.AddTableCell(pdfPtable, qingBiaoData1.Bz, 1, 1, 1, 5, font2, new int?());
            }
            // Keeps the per-child rule: only Fylb "1" amounts reach the summary 合计 row.
            if (qingBiaoData1.Fylb == "1")
              num4 += qingBiaoData1.Hj;
          }
          // Summary counterparts of num2 and num3, filtering ListQtxm with the cached
          // ReportFilter063 and ReportFilter064 predicates.
          Decimal num5 = unit.ListQtxm.Where<QingBiaoData>(ReportPdfWriter.PredicateCache.ReportFilter063 ?? (ReportPdfWriter.PredicateCache.ReportFilter063 = new Func<QingBiaoData, bool>(ReportPdfWriter.PredicateCache.SharedInstance.IsQfIdXmlMatchC))).Sum<QingBiaoData>((Func<QingBiaoData, Decimal>) (v => v.HsHj));
          Decimal num6 = unit.ListQtxm.Where<QingBiaoData>(ReportPdfWriter.PredicateCache.ReportFilter064 ?? (ReportPdfWriter.PredicateCache.ReportFilter064 = new Func<QingBiaoData, bool>(ReportPdfWriter.PredicateCache.SharedInstance.IsQfIdXmlMatchD))).Sum<QingBiaoData>((Func<QingBiaoData, Decimal>) (w => w.HsHj));
          // Same three-row layout as the per-child block, filled with num5, num6 and num4.
          writer.AddTableCell(pdfPtable, "本级其他", 2, 1, 1, 5, font2, new int?());
          writer.AddAlignedTableCell(pdfPtable, "人数", 2, 1, 0, 5, font2, "Center", new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num5.ToString()), 1, 1, 2, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "下级总计", 1, 1, 0, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num6.ToString()), 1, 1, 2, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "合计（标的额：万元）", 1, 1, 1, 5, font2, new int?());
          writer.AddAlignedTableCell(pdfPtable, "人数", 1, 2, 0, 5, font2, "Center", new int?());
          writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num4.ToString()), 1, 1, 2, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
        }
        // The table is attached to the section only after all of its rows exist.
        writer.AddElementToSection(pdfPtable, section);
        // Asks for a page break after the section; every branch ends this way.
        section.NewPage();
      }
      else if (project.Xmxx.DicData["XMLB"] == "1" && unit.DicData["SFPC"] == "是")
      {
        // The title, sender line, widths and header are the same as in the first layout. This
        // branch differs in its filters and writes no total rows.
        writer.SetLevel(1);
        Section section = writer.AddSection2("独立调解程序按月汇总情况表", 1, chapter);
        Paragraph paragraph = new Paragraph("独立调解程序按月汇总情况", writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
        paragraph.Alignment = 1;
        section.Add(paragraph);
        Phrase phrase = new Phrase("报送单位：", writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        phrase.Add(chunk);
        section.Add(phrase);
        float[] when = new float[5]{ 1f, 2f, 4f, 2f, 2f };
        Font font1 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
        Font font2 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
        iTextSharp.text.pdf.PdfPTable pdfPtable = writer.CreateTable(when);
        writer.AddTableCell(pdfPtable, "类型", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "本级", 1, 2, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "下级", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "合计", 1, 4, 1, 5, font1, new int?());
        // Counts children, as num does in the first layout.
        int num1 = 0;
        foreach (QingBiaoData qingBiaoData in unit.ListJjcx)
        {
          // No row context is built here: items are matched on the child's Fydm directly, and
          // ListQtxm is not summed.
          foreach (QingBiaoData bb in qingBiaoData.Children)
          {
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddAlignedTableCell(pdfPtable, bb.DicData["ZDMC"], 1, 2, 0, 5, font2, "Center", new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            foreach (QingBiaoData qingBiaoData1 in unit.ListDwhz)
            {
              // Unlike the first layout, this Fylb set includes 2 and omits 9, and both tests sit
              // in one condition.
              if (qingBiaoData1.QfID == bb.Fydm && Array.IndexOf<string>(new string[6]
              {
                "1",
                "2",
                "3",
                "4",
                "5",
                "0"
              }, qingBiaoData1.Fylb) >= 0)
              {
                writer.AddTableCell(pdfPtable, qingBiaoData1.Xh, 1, 1, 1, 5, font2, new int?());
                // Only code 0 gets a fixed label; every other accepted code prints its Mc.
                if (qingBiaoData1.Fylb == "0")
                  writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                else
                  writer.AddAlignedTableCell(pdfPtable, qingBiaoData1.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData1.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                writer.AddTableCell(pdfPtable, qingBiaoData1.Bz, 1, 1, 1, 5, font2, new int?());
              }
            }
            ++num1;
          }
        }
        // The summary needs two or more children, uses ReportFilter065 and the same Fylb set as
        // the rows above, and adds no total rows.
        if (num1 > 1)
        {
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddAlignedTableCell(pdfPtable, "合计", 1, 2, 0, 5, font2, "Center", new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          foreach (QingBiaoData qingBiaoData1 in unit.ListDwhz.Where<QingBiaoData>(ReportPdfWriter.PredicateCache.ReportFilter065 ?? (ReportPdfWriter.PredicateCache.ReportFilter065 = new Func<QingBiaoData, bool>(ReportPdfWriter.PredicateCache.SharedInstance.IsQfIdMatchF))))
          {
            if (Array.IndexOf<string>(new string[6]
            {
              "1",
              "2",
              "3",
              "4",
              "5",
              "0"
            }, qingBiaoData1.Fylb) >= 0)
            {
              writer.AddTableCell(pdfPtable, qingBiaoData1.Xh, 1, 1, 1, 5, font2, new int?());
              if (qingBiaoData1.Fylb == "0")
                writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
              else
                writer.AddAlignedTableCell(pdfPtable, qingBiaoData1.Mc, 1, 2, 0, 5, font2, "Center", new int?());
              writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData1.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
              writer.AddTableCell(pdfPtable, qingBiaoData1.Bz, 1, 1, 1, 5, font2, new int?());
            }
          }
        }
        // Attaches the finished table, then breaks the page, as in the first layout.
        writer.AddElementToSection(pdfPtable, section);
        section.NewPage();
      }
      else
      {
        // Reached when XMLB is not "1", or when XMLB is "1" but SFPC is neither "否" nor "是".
        // Nothing is written unless SFPC is "是", so the second case always returns here.
        if (unit.DicData["SFPC"] != "是")
          return;
        writer.SetLevel(1);
        // The section and the title both read 行政调解程序按月汇总情况; the rest of the preamble matches the
        // other layouts.
        Section section = writer.AddSection2("行政调解程序按月汇总情况", 1, chapter);
        Paragraph paragraph = new Paragraph("行政调解程序按月汇总情况", writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
        paragraph.Alignment = 1;
        section.Add(paragraph);
        Phrase phrase = new Phrase("报送单位：", writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        Chunk chunk = new Chunk(unit.Mc, writer.CreateFont("Dialog.plain", 9f, 0, Color.BLACK));
        phrase.Add(chunk);
        section.Add(phrase);
        float[] when = new float[5]{ 1f, 2f, 4f, 2f, 2f };
        Font font1 = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
        Font font2 = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);
        iTextSharp.text.pdf.PdfPTable pdfPtable = writer.CreateTable(when);
        writer.AddTableCell(pdfPtable, "类型", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "本级", 1, 2, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "下级", 1, 1, 1, 5, font1, new int?());
        writer.AddTableCell(pdfPtable, "合计", 1, 4, 1, 5, font1, new int?());
        // Counts children so the summary block can be skipped when there are fewer than two.
        int num = 0;
        foreach (QingBiaoData qingBiaoData in unit.ListJjcx)
        {
          foreach (QingBiaoData qingBiaoData1 in qingBiaoData.Children)
          {
            // ChildRowState holds the current child as Reference. The ZDMC name is read back
            // through it, and its instance methods provide this child's ListDwhz filters.
            ReportPdfWriter.ChildRowState rowState = new ReportPdfWriter.ChildRowState();
            rowState.Reference = qingBiaoData1;
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddAlignedTableCell(pdfPtable, rowState.Reference.DicData["ZDMC"], 1, 2, 0, 5, font2, "Center", new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
            // QBLX chooses the filter and the Fylb set. Any other value leaves the child with only
            // its heading row.
            if (unit.DicData["QBLX"] == "调解总量")
            {
              // Items come from MatchesCode, cached on the row state. For 调解总量 the accepted codes
              // are 1 to 7, 9 and 0, so 8 is dropped.
              foreach (QingBiaoData qingBiaoData2 in unit.ListDwhz.Where<QingBiaoData>(rowState.MatchPredicate ?? (rowState.MatchPredicate = new Func<QingBiaoData, bool>(rowState.MatchesCode))))
              {
                // Code 9 is accepted, but unlike the first layout it prints its Mc rather than a
                // fixed label.
                if (Array.IndexOf<string>(new string[9]
                {
                  "1",
                  "2",
                  "3",
                  "4",
                  "5",
                  "6",
                  "7",
                  "9",
                  "0"
                }, qingBiaoData2.Fylb) >= 0)
                {
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Xh, 1, 1, 1, 5, font2, new int?());
                  if (qingBiaoData2.Fylb == "0")
                    writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                  else
                    writer.AddAlignedTableCell(pdfPtable, qingBiaoData2.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                  writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData2.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Bz, 1, 1, 1, 5, font2, new int?());
                }
              }
            }
            else if (unit.DicData["QBLX"] == "调解成功量")
            {
              // 调解成功量 uses MatchesCodeCopy and a code set that takes 8 in place of 7.
              foreach (QingBiaoData qingBiaoData2 in unit.ListDwhz.Where<QingBiaoData>(rowState.AltMatchPredicate ?? (rowState.AltMatchPredicate = new Func<QingBiaoData, bool>(rowState.MatchesCodeCopy))))
              {
                if (Array.IndexOf<string>(new string[9]
                {
                  "1",
                  "2",
                  "3",
                  "4",
                  "5",
                  "6",
                  "8",
                  "9",
                  "0"
                }, qingBiaoData2.Fylb) >= 0)
                {
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Xh, 1, 1, 1, 5, font2, new int?());
                  if (qingBiaoData2.Fylb == "0")
                    writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                  else
                    writer.AddAlignedTableCell(pdfPtable, qingBiaoData2.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                  writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData2.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                  writer.AddTableCell(pdfPtable, qingBiaoData2.Bz, 1, 1, 1, 5, font2, new int?());
                }
              }
            }
            ++num;
          }
        }
        // The summary block again needs two or more children.
        if (num > 1)
        {
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddAlignedTableCell(pdfPtable, "合计", 1, 2, 0, 5, font2, "Center", new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          writer.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2, new int?());
          // Walks all ListDwhz items, keeping those whose own TJLX entry is "是" instead of using a
          // cached predicate.
          foreach (QingBiaoData qingBiaoData in unit.ListDwhz)
          {
            if (qingBiaoData.DicData["TJLX"] == "是")
            {
              // QBLX is read again for each item and applies the same code sets as the child rows:
              // 7 for 调解总量 and 8 for 调解成功量. Any other QBLX value leaves the summary with only its
              // heading row.
              if (unit.DicData["QBLX"] == "调解总量")
              {
                if (Array.IndexOf<string>(new string[9]
                {
                  "1",
                  "2",
                  "3",
                  "4",
                  "5",
                  "6",
                  "7",
                  "9",
                  "0"
                }, qingBiaoData.Fylb) >= 0)
                {
                  writer.AddTableCell(pdfPtable, qingBiaoData.Xh, 1, 1, 1, 5, font2, new int?());
                  if (qingBiaoData.Fylb == "0")
                    writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                  else
                    writer.AddAlignedTableCell(pdfPtable, qingBiaoData.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                  writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                  writer.AddTableCell(pdfPtable, qingBiaoData.Bz, 1, 1, 1, 5, font2, new int?());
                }
              }
              else if (unit.DicData["QBLX"] == "调解成功量" && Array.IndexOf<string>(new string[9]
              {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "8",
                "9",
                "0"
              }, qingBiaoData.Fylb) >= 0)
              {
                // Writes the same four cells as every item row: Xh, label, amount and Bz.
                writer.AddTableCell(pdfPtable, qingBiaoData.Xh, 1, 1, 1, 5, font2, new int?());
                if (qingBiaoData.Fylb == "0")
                  writer.AddAlignedTableCell(pdfPtable, "案件总量", 1, 2, 0, 5, font2, "Center", new int?());
                else
                  writer.AddAlignedTableCell(pdfPtable, qingBiaoData.Mc, 1, 2, 0, 5, font2, "Center", new int?());
                writer.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.Hj.ToString()), 1, 1, 2, 5, font2, new int?());
                writer.AddTableCell(pdfPtable, qingBiaoData.Bz, 1, 1, 1, 5, font2, new int?());
              }
            }
          }
        }
        // As in the other branches, the table goes into the section before the page break.
        writer.AddElementToSection(pdfPtable, section);
        section.NewPage();
      }
    }
  }
}
