/*
 * Writes one report section into an iTextSharp chapter, but only when the report's "FBLX" entry
 * equals one particular literal; for any other value the method adds nothing. Inside that branch
 * it adds a centred title and a left-aligned unit label, then keeps the ListFbfx entries whose
 * Rcjlb matches a fixed category and builds one six-column table per kept entry. Each table has a
 * block of header cells, then three groups of resource rows from the entry's ListRcj, each row
 * matched by RcjId against reportData.ListRcjhzMx rows of the group's categories. Four fixed rows
 * follow, showing rounded figures read from the entry's DicData. When no entry is kept, a single
 * table holding only the column headings is written, and the section always ends with a page
 * break.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.OleDb;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method; the body relies on DicData
        /// holding the "FBLX", "CALC_*" keys it reads by indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateReportSection(DataBaseInterFace.Model.XmData xmData, DataBaseInterFace.Model.Dwgc reportData, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry entry, PdfWriting.PdfReportWriter writer)
		{
			// This comparison guards the whole body: with any other value there is no section, no
			// title and no page break.
			if (reportData.DicData["FBLX"] == "¿ÆÍÁºËËã")
			{
				writer.SetLevel(1);
				// The section is created under the passed chapter, and every paragraph and table
				// below is added to it rather than to the chapter.
				iTextSharp.text.Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);
				iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
				title.Alignment = Element.ALIGN_CENTER;
				section.Add(title);
				iTextSharp.text.Paragraph unitLabel = new iTextSharp.text.Paragraph("µ¥Î»£ºÔª", writer.CreateFont("ËÎÌå", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
				unitLabel.Alignment = Element.ALIGN_LEFT;
				section.Add(unitLabel);
				// There are six entries because every row below is built from exactly six cells,
				// in the order these columns are declared.
				float[] widths = new float[] {
			        2f,
			        3f,
			        2f,
			        2f,
			        3f,
			        4f
		        };
				// The table is reassigned on each pass, so every kept entry gets its own table.
				PdfPTable table = null;
				// Both fonts are built once from the entry's style settings and shared by every
				// table in the section.
				iTextSharp.text.Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
				iTextSharp.text.Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
				List<DataBaseInterFace.Model.QingBiaoData> items = new List<DataBaseInterFace.Model.QingBiaoData>();
				// The filter is an exact string comparison on Rcjlb, and the list keeps ListFbfx
				// order, which sets the order of the tables.
				foreach (QingBiaoData fbfx in reportData.ListFbfx.Where(w => w.Rcjlb == "¹¤³ÌÔìÖÕ¼Û"))
				{
					items.Add(fbfx);
				}
				// The sequence number is one-based and incremented after use, so the first table
				// shows 1 and the second shows 2.
				int index = 1;
                if (items.Count() > 0)
                {
                    foreach (QingBiaoData item in items)
                    {
                        // Each table opens with four header cells built from the report name, the
                        // running index and the entry's Bh and Mc, before the six column headings.
                        table = writer.CreateTable(widths);
                        writer.AddLeftCell(table, "µ¥Î»¹¤³Ì£º" + reportData.Mc, headerFont, 1, 3);
                        writer.AddLeftCell(table, "µ¥Î»¹¤³ÌÐòºÅ£º" + (index++), headerFont, 1, 3);
                        writer.AddLeftCell(table, "µ¥Î»¹¤³Ì±àÂë£º" + item.Bh, headerFont, 1, 3);
                        writer.AddLeftCell(table, "µ¥Î»¹¤³ÌÃû³Æ£º" + item.Mc, headerFont, 1, 3);
                        // Across all six-cell rows the fifth argument is the only one that varies:
                        // 1 for headings and codes, 0 for names and labels, 2 for amounts.
                        writer.AddTableCell(table, "Son¼¯ºÏ", 1, 1, 1, 5, headerFont, (int?)null);
                        writer.AddTableCell(table, "ÃèÊö", 1, 1, 1, 5, headerFont, (int?)null);
                        writer.AddTableCell(table, "µ¥Î»", 1, 1, 1, 5, headerFont, (int?)null);
                        writer.AddTableCell(table, "¹¤³ÌÊýÁ¿", 1, 1, 1, 5, headerFont, (int?)null);
                        writer.AddTableCell(table, "µ¥¼Û", 1, 1, 1, 5, headerFont, (int?)null);
                        writer.AddTableCell(table, "Ö®ºÏ¼Æ", 1, 1, 1, 5, headerFont, (int?)null);

						// These three values are read now but printed only in the fixed rows at
						// the end: ccf in the second, ccqt in the third and totalCost in the
						// fourth.
						decimal totalCost = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_ZJ"]);
						decimal ccf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_CCF"]);
						decimal ccqt = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_CCQT"]);
						Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_GDZCJJ"]);
                        // A group label takes a full row of six cells in which only the second
                        // cell holds text.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¹ûÄ§ËÕ˜…¹¤³Ì", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        // costSum starts at zero and takes the five component amounts added
                        // together and passed to MathRound with 2. For example, 1200.5 + 300.25
                        // with the rest zero gives 1500.75. The result is printed in the first
                        // fixed row.
                        decimal costSum = default(decimal);
						decimal rgf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_RGF"]);
						decimal jxf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_JXF"]);
						decimal zcf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_ZCF"]);
						decimal qtf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_QTF"]);
						decimal yjgf = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData["CALC_YJGF"]);
						costSum += Alvorio.CreatePdf.WriteCommon.MathRound(rgf + jxf + zcf + qtf + yjgf, 2);
						// For every resource the loop scans every summary row, so n resources
						// against m summaries cost n×m comparisons. A resource is printed once per
						// matching summary row, so a repeated RcjId of this category in
						// ListRcjhzMx prints the row twice.
						foreach (QingBiaoData rcj in item.ListRcj)
						{
							foreach (QingBiaoData summary in reportData.ListRcjhzMx)
							{
								if (rcj.RcjId == summary.RcjId && summary.Rcjlb == "È˚Àä˜…¹¤")
								{
									// The six cells are id, name, unit, quantity, unit price and
									// total. Name and unit get an extra font name argument, and
									// the three numbers go through Convert.ToString and then
									// ConvertToJe.
									writer.AddTableCell(table, rcj.RcjId, 1, 1, 1, 5, contentFont, (int?)null);
									writer.AddTableCellWithFont(table, rcj.Mc, 1, 1, 0, 5, contentFont, "Ê×Ðû", (int?)null);
									writer.AddTableCellWithFont(table, rcj.Dw, 1, 1, 1, 5, contentFont, "Ê×Ðû", (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Sl)), 1, 1, 2, 5, contentFont, (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Dj)), 1, 1, 2, 5, contentFont, (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Hj)), 1, 1, 2, 5, contentFont, (int?)null);
								}
							}
						}
                        // Second group label row, laid out like the first.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "»úÐµÊ¹ÓÃÏûºÄ", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
						// Here the RcjId match is checked first and the category is then tested
						// against four literals, so a summary row of any of the four categories
						// qualifies.
						foreach (QingBiaoData rcj in item.ListRcj)
						{
							foreach (QingBiaoData summary in reportData.ListRcjhzMx)
							{
								if (rcj.RcjId == summary.RcjId)
								{
									if (summary.Rcjlb == "Ö÷ÒªÌõ˜…»úÐµ" || summary.Rcjlb == "ÆäËûÌõ˜…»úÐµ" || summary.Rcjlb == "»úÐµÆðÖØÏî" || summary.Rcjlb == "»úÐµµÄ¿")
									{
										writer.AddTableCell(table, rcj.RcjId, 1, 1, 1, 5, contentFont, (int?)null);
										writer.AddTableCellWithFont(table, rcj.Mc, 1, 1, 0, 5, contentFont, "Ê×Ðû", (int?)null);
										writer.AddTableCellWithFont(table, rcj.Dw, 1, 1, 1, 5, contentFont, "Ê×Ðû", (int?)null);
										writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Sl)), 1, 1, 2, 5, contentFont, (int?)null);
										writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Dj)), 1, 1, 2, 5, contentFont, (int?)null);
										writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Hj)), 1, 1, 2, 5, contentFont, (int?)null);
									}
								}
							}
						}
                        // Third group label row, laid out like the first two.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "ÑÐåžÊÔÑé·ÑÓ÷¤", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
						// The third group uses the same id scan with a single category literal.
						foreach (QingBiaoData rcj in item.ListRcj)
						{
							foreach (QingBiaoData summary in reportData.ListRcjhzMx)
							{
								if (rcj.RcjId == summary.RcjId && summary.Rcjlb == "ÑÐåžÊÔÑéË®µç")
								{
									writer.AddTableCell(table, rcj.RcjId, 1, 1, 1, 5, contentFont, (int?)null);
									writer.AddTableCellWithFont(table, rcj.Mc, 1, 1, 0, 5, contentFont, "Ê×Ðû", (int?)null);
									writer.AddTableCellWithFont(table, rcj.Dw, 1, 1, 1, 5, contentFont, "Ê×Ðû", (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Sl)), 1, 1, 2, 5, contentFont, (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Dj)), 1, 1, 2, 5, contentFont, (int?)null);
									writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Convert.ToString(rcj.Hj)), 1, 1, 2, 5, contentFont, (int?)null);
								}
							}
						}
                        // The last four rows are not driven by resources. Each has a label, the
                        // same literal in the third column, and a value rounded by MathRound to 2
                        // in the last column.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "ÆäËû×ÊÁÏ", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¼ÆËã»ùÊý", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(costSum, 2).ToString(), 1, 1, 2, 5, contentFont, (int?)null);
                        // Second fixed row, showing the rounded ccf value.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "»¥Ïà¹ÛÏþËð˜…º¦·ÑÓ÷¤", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¼ÆËã»ùÊý", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(ccf, 2).ToString(), 1, 1, 2, 5, contentFont, (int?)null);
                        // Third fixed row, showing the rounded ccqt value.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¹ÛÏþËð˜…˜…ÎïÓ÷¤", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¼ÆËã»ùÊý", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(ccqt, 2).ToString(), 1, 1, 2, 5, contentFont, (int?)null);
                        // Fourth fixed row, showing the rounded totalCost value.
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "ÃÁÊ¯·æ˜…˜…–¡˜…Îï¡°˜…", 1, 1, 0, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "¼ÆËã»ùÊý", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, "", 1, 1, 1, 5, contentFont, (int?)null);
                        writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(totalCost, 2).ToString(), 1, 1, 2, 5, contentFont, (int?)null);
                        // The closing cell repeats the unit label text used above the tables.
                        writer.AddCenteredCell(table, "µ¥Î»£ºÔª", contentFont, 1, 6);
                        // Each table is added to the section as soon as it is built, so tables
                        // appear in the order of the filtered entries.
                        writer.AddElementToSection(table, section);
                    }
                }
                else
                {
                    // When no entry matches, a single table with only the six column headings is
                    // still emitted, so the section never comes out without a table.
                    table = writer.CreateTable(widths);
                    // HeaderRows = 1 makes iTextSharp repeat the heading row if the table breaks
                    // across pages; the per-entry tables above do not set it.
                    table.HeaderRows = 1;
                    writer.AddTableCell(table, "Son¼¯ºÏ", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddTableCell(table, "ÃèÊö", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddTableCell(table, "µ¥Î»", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddTableCell(table, "¹¤³ÌÊýÁ¿", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddTableCell(table, "µ¥¼Û", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddTableCell(table, "Ö®ºÏ¼Æ", 1, 1, 1, 5, headerFont, (int?)null);
                    writer.AddElementToSection(table, section);
                }
				// The page break is added in both branches, so whatever follows this section
				// starts on a new page.
				section.NewPage();
			}
        }
    }
}
