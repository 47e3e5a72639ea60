/*
 * Writes the summary chapter and a project-type-specific chapter of a PDF report with iTextSharp.
 * Both methods follow the same sequence: open a chapter through the PdfReportWriter, add a centred
 * title and a "Project name" line, and build a table whose header nests a second table for the
 * grouped columns. They then write one row per filtered entry of gGcList, optionally append a
 * total row, and add the finished chapter to the writer's PdfDocument. Fonts come from the
 * ReportEntry's title, header, content and sum settings. WriteSummaryChapter computes amounts from
 * each entry and its children, while WriteTypedReportChapter picks a layout from the project's
 * "xmlx" value and leaves its numeric cells blank.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using ReportModels;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfWriting;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Builds the summary chapter, with one row per matching entry showing its "sjje" value and
		/// the summed quantity and amount of its children, plus optional grand totals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummaryChapter(XmData m, ReportEntry o, PdfReportWriter p)
		{
			int num = 1;
			p.lxofETHI4S(num);
			Chapter reportChapter = p.CreateChapter(o.ReportChapter, true);
			Paragraph paragraph = new Paragraph(o.ReportTitle.Title, p.hinf9qYtcN(o.ReportTitle.Font, (float)o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
			// An alignment of 1 is iTextSharp's centre alignment, so the title is centred across
			// the page.
			paragraph.Alignment = 1;
			reportChapter.Add(paragraph);
			// The project-name line uses a fixed 9-point black font instead of the ReportEntry
			// font settings.
			Phrase phrase = new Phrase("Project name: ", p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
			Chunk chunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
			phrase.Add(chunk);
			reportChapter.Add(phrase);
			// These five relative widths fix the column count, so every row below must supply
			// exactly five cells for the columns to stay aligned.
			float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
			iTextSharp.text.Font headerFont = p.hinf9qYtcN(o.ReportTableHeader.Font, (float)o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
			iTextSharp.text.Font contentFont = p.hinf9qYtcN(o.ReportTableContent.Font, (float)o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
			PdfPTable table = p.CreateTable(widths);
			// The header row has three single cells plus the nested table spanning two columns,
			// which makes the five columns declared above.
			p.AddTableCell(table, "Subproject", 1, 1, 1, 5, headerFont, default(int?));
			p.AddTableCell(table, "Gc Name", 1, 1, 1, 5, headerFont, default(int?));
			p.AddTableCell(table, "Total", 1, 1, 1, 5, headerFont, default(int?));
			widths = new float[] { 2f, 2f };
			PdfPTable table2 = p.CreateTable(widths);
			// The "Young" cell spans both columns of the nested table, which gives a two-level
			// header above the "Number" and "Sum" subheadings.
			p.AddTableCell(table2, "Young", 1, 2, 1, 5, headerFont, default(int?));
			p.AddTableCell(table2, "Number", 1, 1, 1, 5, headerFont, default(int?));
			p.AddTableCell(table2, "Sum", 1, 1, 1, 5, headerFont, default(int?));
			p.AddElementCell(table, table2, 1, 2);
			// Running totals across all rows: num2 sums "sjje", num3 sums the children's "je", and
			// num4 sums the children's "sl".
			decimal num2 = 0m;
			decimal num3 = 0m;
			decimal num4 = 0m;
			int num5 = 1;
			// Only entries that pass IsLbTwoB become rows, and the sequence number counts from 1
			// over those entries alone.
			IEnumerable<ReportData> enumerable = m.gGcList.Where(PredicateCache.SharedInstance.IsLbTwoB);
			foreach (ReportData dwgc in enumerable)
			{
				// Each iteration writes exactly five cells, which is one complete table row.
				p.AddTableCell(table, (num5++).ToString(), 1, 1, 1, 5, contentFont, default(int?));
				p.ugAfANVI80(table, dwgc.DicData["gc_mc"], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516), default(int?));
				// The parsed decimal is kept only for the grand total; the cell itself shows the
				// raw "sjje" value formatted by ConvertToJe.
				decimal num7 = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dwgc.DicData["sjje"]);
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dwgc.DicData["sjje"].ToString()), 1, 1, 2, 5, contentFont, default(int?));
				decimal num9;
				// Both child sums restart at zero for each entry, so an entry with no children
				// shows 0 in both columns.
				decimal num8 = num9 = 0m;
				using (IEnumerator<ReportData> enumerator2 = dwgc.Children.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						ReportData child = enumerator2.Current;
						// For example, children with "je" 10.5 and 4.5 and "sl" 2 and 3 give 5
						// under the quantity header and 15 under the amount header for this row.
						// Every child must carry both keys, or the dictionary lookup throws.
						num9 += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData["je"]);
						num8 += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData["sl"]);
					}
				}
				// Quantity is written before amount so that the cells line up under the "Number"
				// and "Sum" headings.
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num8.ToString()), 1, 1, 2, 5, contentFont, default(int?));
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num9.ToString()), 1, 1, 2, 5, contentFont, default(int?));
				// For example, two rows with "sjje" 100 and 50 leave num2 at 150 for the total
				// row.
				num2 += num7;
				num3 += num9;
				num4 += num8;
			}
			// The totals are accumulated whether or not this row is printed; IsPrint only decides
			// whether a final row shows them.
			if (o.ReportTableSum.IsPrint)
			{
				iTextSharp.text.Font sumFont = p.hinf9qYtcN(o.ReportTableSum.Font, (float)o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
				p.AddTableCell(table, "", 1, 1, 1, 5, sumFont, default(int?));
				p.AddTableCell(table, "\u5408\u8ba1", 1, 1, 1, 5, sumFont, default(int?));
				// The order num2, num4, num3 matches the Total, Number and Sum columns of the data
				// rows.
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num2.ToString()), 1, 1, 2, 5, sumFont, default(int?));
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num4.ToString()), 1, 1, 2, 5, sumFont, default(int?));
				p.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(num3.ToString()), 1, 1, 2, 5, sumFont, default(int?));
			}
			reportChapter.Add(table);
			// The page break is attached to the chapter, and the chapter is added to the document
			// only after all its content is in place.
			reportChapter.NewPage();
			p.PdfDocument.Add(reportChapter);
		}

		/// <summary>
		/// Writes a chapter whose title, columns and row filter depend on the project's "xmlx"
		/// value; entries get names and sequence numbers, while every numeric cell is left blank.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteTypedReportChapter(XmData m, ReportEntry o, PdfReportWriter p)
		{
			// The value "2" selects a seven-column layout; when "xmlx" matches neither branch, the
			// method writes nothing.
			if (m.Xmxx.DicData["xmlx"] == "2")
			{
				int num = 1;
				p.lxofETHI4S(num);
				Chapter reportChapter = p.CreateChapter("Gc Application", true);
				Paragraph paragraph = new Paragraph("Change Cost Statistical Form", p.hinf9qYtcN(o.ReportTitle.Font, (float)o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
				paragraph.Alignment = 1;
				reportChapter.Add(paragraph);
				Phrase phrase = new Phrase("Project name: ", p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
				Chunk chunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
				phrase.Add(chunk);
				reportChapter.Add(phrase);
				// Seven columns are needed: three single header cells plus the four columns of the
				// nested table.
				float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f, 3f, 3f };
				iTextSharp.text.Font headerFont = p.hinf9qYtcN(o.ReportTableHeader.Font, (float)o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
				iTextSharp.text.Font contentFont = p.hinf9qYtcN(o.ReportTableContent.Font, (float)o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
				PdfPTable table = p.CreateTable(widths);
				p.AddTableCell(table, "Subproject", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table, "Gc Name", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table, "Total", 1, 1, 1, 5, headerFont, default(int?));
				widths = new float[] { 2f, 2f, 2f, 2f };
				PdfPTable table2 = p.CreateTable(widths);
				// Spanning all four nested columns places the group heading over the four
				// subheadings that follow.
				p.AddTableCell(table2, "Young", 1, 4, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(39116), 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(39128), 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, "Number", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(21522), 1, 1, 1, 5, headerFont, default(int?));
				p.AddElementCell(table, table2, 1, 4);
				int num5 = 1;
				// Rows here are filtered by IsLbTwoC, and the name comes from the entry's Mc
				// property rather than its "gc_mc" entry.
				IEnumerable<ReportData> enumerable = m.gGcList.Where(PredicateCache.SharedInstance.IsLbTwoC);
				foreach (ReportData dwgc in enumerable)
				{
					p.AddTableCell(table, (num5++).ToString(), 1, 1, 1, 5, contentFont, default(int?));
					p.ugAfANVI80(table, dwgc.Mc, 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516), default(int?));
					// Five blank cells fill the remaining columns so that each row stays seven
					// cells wide.
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
				}
				// The optional total row only carries the "Total" label, because nothing is summed
				// in this layout.
				if (o.ReportTableSum.IsPrint)
				{
					iTextSharp.text.Font sumFont = p.hinf9qYtcN(o.ReportTableSum.Font, (float)o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
					p.AddTableCell(table, "", 1, 1, 1, 5, sumFont, default(int?));
					p.AddTableCell(table, "Total", 1, 1, 1, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
				}
				reportChapter.Add(table);
				reportChapter.NewPage();
				p.PdfDocument.Add(reportChapter);
			}
			else if (m.Xmxx.DicData["xmlx"] == Resources.NativeCryptoHelper.DecryptPayloadText(39184))
			{
				// This branch uses the same five-column, two-level header as the summary chapter,
				// with a title set by a decrypted string.
				int num = 1;
				p.lxofETHI4S(num);
				Chapter reportChapter = p.CreateChapter("Gc Application", true);
				Paragraph paragraph = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(39196), p.hinf9qYtcN(o.ReportTitle.Font, (float)o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
				paragraph.Alignment = 1;
				reportChapter.Add(paragraph);
				Phrase phrase = new Phrase("Project name: ", p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
				Chunk chunk = new Chunk(m.Xmxx.Mc, p.hinf9qYtcN("宋体", 9f, 0, Color.BLACK));
				phrase.Add(chunk);
				reportChapter.Add(phrase);
				float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
				iTextSharp.text.Font headerFont = p.hinf9qYtcN(o.ReportTableHeader.Font, (float)o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
				iTextSharp.text.Font contentFont = p.hinf9qYtcN(o.ReportTableContent.Font, (float)o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
				PdfPTable table = p.CreateTable(widths);
				p.AddTableCell(table, "Subproject", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table, "Gc Name", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table, "Total", 1, 1, 1, 5, headerFont, default(int?));
				widths = new float[] { 2f, 2f };
				PdfPTable table2 = p.CreateTable(widths);
				p.AddTableCell(table2, "Young", 1, 2, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, "Number", 1, 1, 1, 5, headerFont, default(int?));
				p.AddTableCell(table2, "Sum", 1, 1, 1, 5, headerFont, default(int?));
				p.AddElementCell(table, table2, 1, 2);
				int num5 = 1;
				// Rows in this layout are filtered by IsLbTwoD instead of the predicate used by
				// the other branch.
				IEnumerable<ReportData> enumerable = m.gGcList.Where(PredicateCache.SharedInstance.IsLbTwoD);
				foreach (ReportData dwgc in enumerable)
				{
					p.AddTableCell(table, (num5++).ToString(), 1, 1, 1, 5, contentFont, default(int?));
					p.ugAfANVI80(table, dwgc.Mc, 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516), default(int?));
					// Three blank cells complete the five-column row after the number and the
					// name.
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, contentFont, default(int?));
				}
				if (o.ReportTableSum.IsPrint)
				{
					iTextSharp.text.Font sumFont = p.hinf9qYtcN(o.ReportTableSum.Font, (float)o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
					p.AddTableCell(table, "", 1, 1, 1, 5, sumFont, default(int?));
					p.AddTableCell(table, "Total", 1, 1, 1, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
					p.AddTableCell(table, "", 1, 1, 2, 5, sumFont, default(int?));
				}
				reportChapter.Add(table);
				reportChapter.NewPage();
				// Like the other branch, the chapter is added to the document only after its table
				// and page break are attached.
				p.PdfDocument.Add(reportChapter);
			}
		}
	}
}
