/*
 * Renders two variants of one report page into an iTextSharp PDF section for a single Dwgc unit.
 * BuildCategoryReport prints a grouped table: each selected entry of data.ListQtxmEx either
 * expands into its children followed by a subtotal row, or collapses into one summary row.
 * BuildAmountReport prints one flat row per selected entry. Both methods filter the list by the
 * same Type value and open the section through the writer before adding anything. Each builds a
 * table with a repeating header row, may append a grand-total row, then adds the table to the
 * section and forces a page break.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
namespace PdfReports2 {
	internal partial class ReportPdfWriter {
		/// <summary>
		/// 【其他费用】页面，在PDF文档输出报表表格
		/// </summary>
		/// <param name="data">单位工程对象</param>
		/// <param name="chapter">文档章节</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BuildCategoryReport( DataBaseInterFace.Model.Dwgc data,  iTextSharp.text.Chapter chapter,  ReportModels.ReportEntry entry,  PdfWriting.PdfReportWriter writer) {
			// The layout is set before AddSection2 so that the new section is created under it.
			// Both methods pass the same value, 1.
			writer.SetPageLayout( 1);
			iTextSharp.text.Section section= writer.AddSection2( entry.ReportChapter, ( 1),  chapter);
			// Unlike BuildAmountReport, the title font here does not come from entry.ReportTitle.
			// It uses a fixed lookup text as the font argument, size 18 and style 1. Only the
			// title text itself comes from the report entry.
			iTextSharp.text.Paragraph title= new   Paragraph(  entry.ReportTitle.Title,  writer.CreateFont(  Resources.NativeCryptoHelper.DecryptPayloadText(  20568),  18,  ( 1), Color.BLACK));
			title.Alignment=Element.ALIGN_CENTER;
			section.Add(title);
			// The line under the title is a Phrase holding a fixed 9-point lead text. A second
			// Chunk is appended to it, so both parts share one line.
			iTextSharp.text.Phrase phrase= new   Phrase(  Resources.NativeCryptoHelper.DecryptPayloadText(  20544),  writer.CreateFont(  Resources.NativeCryptoHelper.DecryptPayloadText(  20568),  9,  ( 0), Color.BLACK));
			// Builds the unit label by joining data.Mc, a separator text, data.Bh and a closing
			// text. A null Mc or Bh is simply joined as nothing by string concatenation.
			iTextSharp.text.Chunk unitChunk= new   Chunk(  ( data.Mc +  Resources.NativeCryptoHelper.DecryptPayloadText(  17062)) +  data.Bh +  Resources.NativeCryptoHelper.DecryptPayloadText(  17068),  writer.CreateFont(  Resources.NativeCryptoHelper.DecryptPayloadText(  20568),  9,  ( 0), Color.BLACK));
			phrase.Add(unitChunk);
			section.Add(phrase);
			// The table has eight relative column widths, with the second column four times as
			// wide as the first. Every row added below must supply cells whose spans add up to
			// eight. Otherwise iTextSharp keeps the row open and later cells shift into it.
			float[] widths=new  float[] {  1,  4,  2,  2,  2,  2,  2,  2};
			// Header and body fonts are built once from the entry settings and reused for every
			// cell, so a style change in the entry affects all rows at once.
			iTextSharp.text.Font headerFont=  writer.CreateFont( entry.ReportTableHeader.Font,  entry.ReportTableHeader.FontSize,  entry.ReportTableHeader.FontStyle,  entry.ReportTableHeader.FontColor);
			iTextSharp.text.Font contentFont=  writer.CreateFont( entry.ReportTableContent.Font,  entry.ReportTableContent.FontSize,  entry.ReportTableContent.FontStyle,  entry.ReportTableContent.FontColor);
			iTextSharp.text.pdf.PdfPTable table=  writer.CreateTable(  widths);
			// Marking the first row as a header makes iTextSharp repeat it at the top of each page
			// when the table breaks across pages.
			table.HeaderRows=1;
			// These are the first six header cells, each spanning one column. The remaining two
			// columns of the header row are filled by the nested table added below.
			writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37794),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  20612),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  20982),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37802),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37814),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  27256),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>)));
			// The widths variable is reused for a two-column nested table that forms a two-level
			// header over the last two columns.
			widths=new  float[] {  2,  2};
			iTextSharp.text.pdf.PdfPTable subTable=  writer.CreateTable(  widths);
			// In the nested table, the first cell spans both of its columns and the next two cells
			// sit beneath it. The whole nested table is then placed in the main table with a span
			// of 2, which brings the header row to 6 + 2 = 8 columns.
			writer.AddTableCell(  subTable,  Resources.NativeCryptoHelper.DecryptPayloadText(  37826),  ( 1),  ( 2),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  subTable,  Resources.NativeCryptoHelper.DecryptPayloadText(  37840),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  subTable,  Resources.NativeCryptoHelper.DecryptPayloadText(  37848),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>)));  writer.AddElementCell(  table,  subTable,  ( 1),  ( 2));
			decimal total;
			// The grand total holds unrounded sums. It is rounded to two places only when printed
			// in the sum row.
			total=default(decimal);
			// Only entries whose Type equals one fixed text are shown. Entries are processed in
			// list order, so rows appear in the order of data.ListQtxmEx.
			foreach (DataBaseInterFace.Model.QingBiaoData item in data.ListQtxmEx.Where((  QingBiaoData  t)    =>	t.Type ==  Resources.NativeCryptoHelper.DecryptPayloadText(  37860)))
			{
				// Three subtotals are declared inside the loop, so each starts at zero for every
				// entry. Only the one matching the entry's branch is ever used.
				decimal firstSum;
				firstSum=default(decimal);
				decimal secondSum;
				secondSum=default(decimal);
				decimal thirdSum;
				thirdSum=default(decimal);
				// Branching uses the string form of one DicData entry. The first three branches
				// lay out rows identically and differ only in the caption of their subtotal row.
				// An entry matching none of the four texts adds no rows and nothing to the total.
				if (item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  25864)].ToString() ==  Resources.NativeCryptoHelper.DecryptPayloadText(  14194))
				{
					// The parent row has eight cells: index, name (left-aligned through
					// AddSplitTableCell), four blanks, the entry's own Hj value, and a trailing
					// blank.
					writer.AddTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddSplitTableCell(  table,  item.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					// The parent's own Hj is printed unrounded via ToString. It is not added to
					// any sum, because the subtotal is rebuilt from the children.
					writer.AddTableCell(  table,   item.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					// Each child produces one eight-cell row: index, name, Dw, Sl, blank, Dj, Hj,
					// blank. If an entry has no children, the subtotal row below still prints,
					// showing 0.
					foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
					{
						writer.AddTableCell(  table,  child.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Dw,  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Sl.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						// Only the child's Hj feeds the subtotal. For example, children with Hj
						// values of 10.125 and 5.2 give firstSum = 15.325.
						firstSum +=  child.Hj;
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Dj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					}
					// The subtotal caption spans six columns. Together with the value cell and the
					// trailing blank, this fills the eight-column row.
					writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  22044),  ( 1),  ( 6),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					// The unrounded subtotal is added to the grand total. In the example above,
					// total grows by 15.325, not by the printed two-place value.
					total +=  firstSum;
					// Only the displayed subtotal is rounded to two decimal places, through
					// WriteCommon.MathRound. Child Hj values above it are shown as ToString
					// renders them.
					writer.AddTableCell(  table,   global::Alvorio.CreatePdf.WriteCommon.MathRound( firstSum ,  ( 2)).ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				}
				else if (item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  25864)].ToString() ==  Resources.NativeCryptoHelper.DecryptPayloadText(  14214))
				{
					// This second category repeats the first layout exactly. Its children
					// accumulate into secondSum, and only its subtotal caption differs.
					writer.AddTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddSplitTableCell(  table,  item.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table,   item.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
					{
						writer.AddTableCell(  table,  child.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Dw,  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Sl.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						secondSum +=  child.Hj;
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Dj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					}
					// The caption lookup differs from the first and third branches. The six-column
					// span and the row layout stay the same.
					writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  22056),  ( 1),  ( 6),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					total +=  secondSum;
					writer.AddTableCell(  table,   global::Alvorio.CreatePdf.WriteCommon.MathRound( secondSum ,  ( 2)).ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				}
				else if (item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  25864)].ToString() ==  Resources.NativeCryptoHelper.DecryptPayloadText(  18910))
				{
					// This third category also repeats the first layout. Its children accumulate
					// into thirdSum.
					writer.AddTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddSplitTableCell(  table,  item.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table,   item.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
					{
						writer.AddTableCell(  table,  child.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Mc,  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddSplitTableCell(  table,  child.Dw,  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Sl.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						thirdSum +=  child.Hj;
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Dj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table,   child.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
						writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					}
					// This branch has its own caption. The span still keeps the row at eight
					// columns.
					writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  24344),  ( 1),  ( 6),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					total +=  thirdSum;
					writer.AddTableCell(  table,   global::Alvorio.CreatePdf.WriteCommon.MathRound( thirdSum ,  ( 2)).ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				}
				else if (item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  25864)].ToString() ==  Resources.NativeCryptoHelper.DecryptPayloadText(  14230))
				{
					// The fourth category has no child rows. A single cell spanning six columns
					// joins two DicData values with a separator text, and is followed by the value
					// and a blank to fill eight columns.
					writer.AddSplitTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)] +  Resources.NativeCryptoHelper.DecryptPayloadText(  24356) +  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  12252)],  ( 1),  ( 6),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
					// Here the entry's own Hj counts toward the grand total, unlike the first
					// three branches, where only the children's Hj values are summed.
					total +=  item.Hj;
					writer.AddTableCell(  table,   item.Hj.ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
					writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				}
			}
			// The grand-total row is optional. When IsPrint is false, total is still computed but
			// nothing uses it.
			if (entry.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font sumFont=  writer.CreateFont( entry.ReportTableSum.Font,  entry.ReportTableSum.FontSize,  entry.ReportTableSum.FontStyle,  entry.ReportTableSum.FontColor);
				// The grand-total row mirrors the subtotal rows: a six-column caption, the rounded
				// total, and a blank. It uses its own font from entry.ReportTableSum.
				writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37856),  ( 1),  ( 6),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table,   global::Alvorio.CreatePdf.WriteCommon.MathRound( total ,  ( 2)).ToString(),  ( 1),  ( 1),  ( 2),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
			}
			// The table is added only after all rows are in place, so every row built above ends
			// up in the section.
			writer.AddElementToSection( table,  section);
			// Calling NewPage on the section makes whatever content follows start on a fresh page.
			section.NewPage();
		}

		/// <summary>
		/// 【其他费用】不含费用构成页面，在PDF文档输出报表表格
		/// </summary>
		/// <param name="data">单位工程对象</param>
		/// <param name="chapter">文档章节</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BuildAmountReport( DataBaseInterFace.Model.Dwgc data,  iTextSharp.text.Chapter chapter,  ReportModels.ReportEntry entry,  PdfWriting.PdfReportWriter writer) {
			// Sets up the page and section in the same order as BuildCategoryReport. Here, though,
			// the title font comes entirely from the entry's ReportTitle settings.
			writer.SetPageLayout( 1);
			iTextSharp.text.Section section= writer.AddSection2( entry.ReportChapter, ( 1),  chapter);
			iTextSharp.text.Paragraph title= new   Paragraph(  entry.ReportTitle.Title,  writer.CreateFont(  entry.ReportTitle.Font,  entry.ReportTitle.FontSize,  entry.ReportTitle.FontStyle,  entry.ReportTitle.FontColor));
			title.Alignment=Element.ALIGN_CENTER;
			section.Add(title);
			iTextSharp.text.Font headerFont=  writer.CreateFont(  entry.ReportTableHeader.Font,  entry.ReportTableHeader.FontSize,  entry.ReportTableHeader.FontStyle,  entry.ReportTableHeader.FontColor);
			iTextSharp.text.Font contentFont=  writer.CreateFont(  entry.ReportTableContent.Font,  entry.ReportTableContent.FontSize,  entry.ReportTableContent.FontStyle,  entry.ReportTableContent.FontColor);
			// This is the same unit-label line as the other method: fixed 9-point lead text plus a
			// chunk built from Mc and Bh.
			iTextSharp.text.Phrase phrase= new   Phrase(  Resources.NativeCryptoHelper.DecryptPayloadText(  20544),  writer.CreateFont(  Resources.NativeCryptoHelper.DecryptPayloadText(  20568),  9,  ( 0), Color.BLACK));
			iTextSharp.text.Chunk unitChunk= new   Chunk(  ( data.Mc +  Resources.NativeCryptoHelper.DecryptPayloadText(  17062)) +  data.Bh +  Resources.NativeCryptoHelper.DecryptPayloadText(  17068),  writer.CreateFont(  Resources.NativeCryptoHelper.DecryptPayloadText(  20568),  9,  ( 0), Color.BLACK));
			phrase.Add(unitChunk);
			section.Add(phrase);
			// This flat variant has seven columns, so each data row and the sum row below must
			// supply exactly seven cells.
			float[] widths=new  float[] {  1,  4,  2,  2,  2,  2,  2};
			iTextSharp.text.pdf.PdfPTable table=  writer.CreateTable(  widths);
			table.HeaderRows=1;
			// Seven single-span header cells, without a nested header. The second header text is
			// the same lookup as in the other method.
			writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  36164),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  20612),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37864),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37882),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37500),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37894),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>))); writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  37582),  ( 1),  ( 1),  ( 1),  ( 5),  headerFont,  ( default(System.Nullable< int>)));
			// The running total is again unrounded decimal arithmetic, rounded only for display in
			// the sum row.
			decimal total;
			total=default(decimal);
			// Uses the same Type filter as BuildCategoryReport, so both pages list the same
			// entries. Here, though, every entry becomes exactly one row regardless of its
			// category.
			foreach (DataBaseInterFace.Model.QingBiaoData item in data.ListQtxmEx.Where((  QingBiaoData  t)    =>	t.Type ==  Resources.NativeCryptoHelper.DecryptPayloadText(  37860)))
			{
				// The total is read from the same DicData entry as the last column, after
				// conversion through WriteCommon.ConvertToDecimal. The printed column and the sum
				// therefore stay tied to one source.
				total +=  global::Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  18930)]);
				writer.AddTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  11678)],  ( 1),  ( 1),  ( 1),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				writer.AddSplitTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  12252)],  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
				// Monetary cells go through WriteCommon.ConvertToJe before display and use
				// alignment value 2. Text cells use AddSplitTableCell with alignment 0.
				writer.AddTableCell(  table,  global::Alvorio.CreatePdf.WriteCommon.ConvertToJe(  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  12366)]),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				writer.AddSplitTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  22108)],  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
				writer.AddSplitTableCell(  table,  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  18948)],  ( 1),  ( 1),  ( 0),  ( 5),  contentFont,  Resources.NativeCryptoHelper.DecryptPayloadText(  26516),  ( default(System.Nullable< int>)));
				// The rate-like column goes through WriteCommon.ConvertToFl instead of
				// ConvertToJe, so its formatting is set by that helper.
				writer.AddTableCell(  table,  global::Alvorio.CreatePdf.WriteCommon.ConvertToFl(  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  18922)]),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table,  global::Alvorio.CreatePdf.WriteCommon.ConvertToJe(  item.DicData[ Resources.NativeCryptoHelper.DecryptPayloadText(  18930)]),  ( 1),  ( 1),  ( 2),  ( 5),  contentFont,  ( default(System.Nullable< int>)));
			}
			// The sum row is appended only when the entry asks for it. Otherwise the table ends at
			// the last data row.
			if (entry.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font sumFont=  writer.CreateFont( entry.ReportTableSum.Font,  entry.ReportTableSum.FontSize,  entry.ReportTableSum.FontStyle,  entry.ReportTableSum.FontColor);
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				// The sum row's caption sits in the second column and the total in the seventh.
				// The other five cells are blanks, keeping the row at seven cells.
				writer.AddTableCell(  table,  Resources.NativeCryptoHelper.DecryptPayloadText(  25774),  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				writer.AddTableCell(  table, "",  ( 1),  ( 1),  ( 1),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
				// The total is rounded to two places first, then turned into a string and
				// formatted by ConvertToJe, the same helper used for the amount column above.
				writer.AddTableCell(  table,  global::Alvorio.CreatePdf.WriteCommon.ConvertToJe(  global::Alvorio.CreatePdf.WriteCommon.MathRound( total ,  ( 2)).ToString()),  ( 1),  ( 1),  ( 2),  ( 5),  sumFont,  ( default(System.Nullable< int>)));
			}
			// The finished table is added to the section and followed by a page break, matching
			// the end of BuildCategoryReport.
			writer.AddElementToSection( table,  section);
			section.NewPage();
		}
	}
}
