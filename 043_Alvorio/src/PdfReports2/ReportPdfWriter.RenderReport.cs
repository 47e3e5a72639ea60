/*
 * Renders one report section of a PDF. A switch value in the report data's dictionary picks one of
 * two variants, and each variant filters the extra item list with its own predicate; any other
 * value writes nothing. Each variant adds a blank line, a new section under the chapter, a centred
 * title, a label followed by dwgc.Mc, and a ten-column table whose first row is a repeating
 * header. Item rows fill the table, and a decimal total of one amount field is added as a final
 * row when the sum settings ask for it. The table is then placed in the section and a page break
 * ends it.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderReport(XmData xmData, ReportData dwgc, Chapter chapter, ReportEntry _reportData, PdfReportWriter _pdf)
        {
		// The key and both compared values are decrypted at run time. String equality here is
		// ordinal and case-sensitive, so a value that differs only in case falls through to the
		// second test, and if that also fails the method returns without output.
		if (dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
        {
	// Declared before the loop and reassigned on each pass, so once the loop ends it holds the
	// last row read.
	var qingBiaoData = (QingBiaoData)null;
          // Rule46 selects this variant's rows. ToList runs the filter once, so the count and
          // indexing below work on a fixed list.
          List<QingBiaoData> list = Enumerable.ToList(Enumerable.Where(dwgc.ListQtxmEx, (Func<QingBiaoData, bool>) PredicateCache.SharedInstance.MatchesDataType39Rule46));
          _pdf.AddBlankLine(1);
          // The section is attached to the chapter passed in and titled from the report settings,
          // so everything added below ends up inside that chapter.
          Section section = _pdf.AddSection2(_reportData.ReportChapter, 1, chapter);
          Paragraph element1 = new Paragraph(_reportData.ReportTitle.Title, _pdf.GetFont(_reportData.ReportTitle.Font, _reportData.ReportTitle.FontSize, _reportData.ReportTitle.FontStyle, _reportData.ReportTitle.FontColor));
          // 1 is iText's centre alignment constant.
          element1.Alignment = 1;
          section.Add((IElement) element1);
          Font font1 = _pdf.GetFont(_reportData.ReportTableHeader.Font, _reportData.ReportTableHeader.FontSize, _reportData.ReportTableHeader.FontStyle, _reportData.ReportTableHeader.FontColor);
          Font font2 = _pdf.GetFont(_reportData.ReportTableContent.Font, _reportData.ReportTableContent.FontSize, _reportData.ReportTableContent.FontStyle, _reportData.ReportTableContent.FontColor);
          // The label and the Mc chunk share a fixed 9-point black font rather than the
          // configurable fonts, and the chunk is appended to the phrase so both print on one line.
          Phrase element2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), _pdf.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
          Chunk chunk = new Chunk(dwgc.Mc, _pdf.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
          element2.Add((IElement) chunk);
          section.Add((IElement) element2);
          // These relative widths sum to 21. The second column gets 4/21 of the table width, the
          // first gets 1/21, and each of the other eight gets 2/21.
          float[] widths = new float[10]
          {
            1f,
            4f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f
          };
          PdfPTable pdfPtable = _pdf.CreateTable(widths);
          // With one header row, iText repeats the first row at the top of every page the table
          // spans. Exactly ten header cells follow, so that first row is the header.
          pdfPtable.HeaderRows = 1;
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38166), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38184), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38204), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42236), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42254), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42268), 1, 1, 1, 5, font1);
          // With no matching rows the table is still added, showing only its header, and the page
          // break still follows.
          if (list.Count == 0)
          {
            _pdf.AddElementToSection(pdfPtable, section);
            section.NewPage();
          }
          else
          {
            // Running total of the amount field that each row also shows in its sixth column.
            // Decimal keeps sums of fractional amounts exact.
            Decimal num1 = new Decimal(0);
            for (int index = 0; index < Enumerable.Count<QingBiaoData>((IEnumerable<QingBiaoData>) list); ++index)
            {
              qingBiaoData = list[index];
              // Convert.ToDecimal parses with the current culture. A null value adds 0, but empty
              // or non-numeric text throws FormatException out of this method. Example: values
              // "100.50" and "20" give 120.50.
              num1 += Convert.ToDecimal(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]);
              // Each pass must add exactly ten cells to match the ten widths, or every later cell
              // shifts into the wrong column.
              _pdf.AddTableCell(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
              // Two fields joined by a decrypted separator go into one HTML-rendered cell, whose
              // height follows its content.
              _pdf.AddCellByHtmlNoFixedHeight(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
              _pdf.AddCellByHtmlNoFixedHeight(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
              // The three amount cells pass their text through ConvertToJe and use 2 in the
              // argument where the text cells use 1 or 0.
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, font2);
              // The last four columns are left blank on every row.
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2);
            }
            // The total is computed either way, but its row is added only when the sum settings
            // ask for it.
            if (_reportData.ReportTableSum.IsPrint)
						{
              Font font3 = _pdf.GetFont(_reportData.ReportTableSum.Font, _reportData.ReportTableSum.FontSize, _reportData.ReportTableSum.FontStyle, _reportData.ReportTableSum.FontColor);
              // The total row also has exactly ten cells. The label sits in the second column
              // under the names, the sum sits under the summed amount column, and the other cells
              // stay empty.
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font3);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              // num1.ToString() formats with the current culture, and the result goes through the
              // same ConvertToJe as the row amounts.
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num1.ToString()), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
            }
            // The table is added only after all rows are in, so it goes into the section once and
            // complete. NewPage then starts whatever follows on a fresh page.
            _pdf.AddElementToSection(pdfPtable, section);
            section.NewPage();
          }
        }
        else
        {
          // Reached only when the first test failed. Any value other than this second one ends the
          // method with nothing written.
          if (!(dwgc.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)))
            return;
					QingBiaoData qingBiaoData = (QingBiaoData) null;
          // Same layout as the first variant, but Rule47 selects the rows.
          List<QingBiaoData> list = Enumerable.ToList(Enumerable.Where(dwgc.ListQtxmEx, (Func<QingBiaoData, bool>) PredicateCache.SharedInstance.MatchesDataType39Rule47));
          _pdf.AddBlankLine(1);
          // A fixed decrypted title names both the section and the heading paragraph here,
          // replacing ReportChapter and ReportTitle.Title.
          Section section = _pdf.AddSection2(NativeCryptoHelper.DecryptPayloadText(42286), 1, chapter);
          Paragraph element1 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(42286), _pdf.GetFont(_reportData.ReportTitle.Font, _reportData.ReportTitle.FontSize, _reportData.ReportTitle.FontStyle, _reportData.ReportTitle.FontColor));
          element1.Alignment = 1;
          section.Add((IElement) element1);
          Font font1 = _pdf.GetFont(_reportData.ReportTableHeader.Font, _reportData.ReportTableHeader.FontSize, _reportData.ReportTableHeader.FontStyle, _reportData.ReportTableHeader.FontColor);
          Font font2 = _pdf.GetFont(_reportData.ReportTableContent.Font, _reportData.ReportTableContent.FontSize, _reportData.ReportTableContent.FontStyle, _reportData.ReportTableContent.FontColor);
          Phrase element2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), _pdf.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
          Chunk chunk = new Chunk(dwgc.Mc, _pdf.GetFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
          element2.Add((IElement) chunk);
          section.Add((IElement) element2);
          float[] widths = new float[10]
          {
            1f,
            4f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f,
            2f
          };
          PdfPTable pdfPtable = _pdf.CreateTable(widths);
          pdfPtable.HeaderRows = 1;
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38166), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38184), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(38204), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42236), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42254), 1, 1, 1, 5, font1);
          _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(42268), 1, 1, 1, 5, font1);
          // As in the first variant, an empty list still yields a header-only table followed by a
          // page break.
          if (list.Count == 0)
          {
            _pdf.AddElementToSection(pdfPtable, section);
            section.NewPage();
          }
          else
          {
            // Sum of the sixth-column field across this variant's filtered rows.
            Decimal num = new Decimal(0);
            for (int index = 0; index < Enumerable.Count<QingBiaoData>((IEnumerable<QingBiaoData>) list); ++index)
            {
              qingBiaoData = list[index];
              // Same parsing as the first variant: null counts as 0, and empty or non-numeric text
              // throws.
              num += Convert.ToDecimal(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]);
              // Again exactly ten cells per row, matching the header and widths.
              _pdf.AddTableCell(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, font2);
              _pdf.AddCellByHtmlNoFixedHeight(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
              _pdf.AddCellByHtmlNoFixedHeight(pdfPtable, qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516), null);
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaoData.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 1, 5, font2);
            }
						// Sum row layout matches the first variant, so the total again sits under
						// the sixth column.
						if (_reportData.ReportTableSum.IsPrint) {
              Font font3 = _pdf.GetFont(_reportData.ReportTableSum.Font, _reportData.ReportTableSum.FontSize, _reportData.ReportTableSum.FontStyle, _reportData.ReportTableSum.FontColor);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, font3);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              // The total is formatted through ToString and ConvertToJe, like the row amounts
              // above it.
              _pdf.AddTableCell(pdfPtable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num.ToString()), 1, 1, 2, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
              _pdf.AddTableCell(pdfPtable, "", 1, 1, 0, 5, font2);
            }
            // The table is placed once, after every row and the optional total, and the page break
            // follows.
            _pdf.AddElementToSection(pdfPtable, section);
            section.NewPage();
          }
        }
      }
    }
}
