/*
 * Draws page labels and running column totals each time iText lays out part of a table on a page.
 * The total page count is computed once, on the first layout call, through the report writer, and
 * currentPage advances by one on every call, so an instance follows a single rendering of one
 * table. Callers configure it first with SetTextPosition, one SetSum method and SetAfterXJRows.
 * Each summed value comes from a reflected method if a name is set, else from the delegate, else
 * from parsing the cell text. A failed parse counts as zero.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;

namespace PdfTableSummaries
{
	internal class SummaryTableEvent : IPdfPTableEvent
	{
		public SummaryTableEvent(PdfPTable sourceTable, PdfReportWriter reportWriter)
		{
			// -1 marks the page count as not yet computed.
			this.totalPages = -1;
			this.pageText = "";
			this.fontSize = 12f;
			this.sourceTable = sourceTable;
			this.reportWriter = reportWriter;
		}

		/// <summary>
		/// The coordinates are absolute page positions for the text matrix.
		/// </summary>
		public void SetTextPosition(int x, int y, string text, float fontSize)
		{
			this.textX = x;
			this.textY = y;
			this.pageText = text;
			this.fontSize = fontSize;
		}

		/// <summary>
		/// The name splits at its last dot: the part before it is resolved with Type.GetType and
		/// the rest is the method. That type needs a parameterless constructor, and the method
		/// takes (PdfReportWriter, PdfPRow, int) and returns double.
		/// </summary>
		public void SetSumByMethod(int summaryOption, string methodName, params int[] cellIndex) { this.summaryColumns = cellIndex; this.summaryOption = summaryOption; this.sumMethodName = methodName; }

		/// <summary>
		/// The provider is consulted only when no method name is set.
		/// </summary>
		public void SetSumByProvider(int summaryOption, SummaryTableEvent.CellValueProvider provider, params int[] cellIndex) { this.summaryColumns = cellIndex; this.summaryOption = summaryOption; this.valueProvider = provider; }

		public void SetSummaryColumns(int summaryOption, params int[] cellIndex) { this.summaryColumns = cellIndex; this.summaryOption = summaryOption; }

		/// <summary>
		/// row counts trailing rows placed after the summary row; LastPage moves the summary row up
		/// one more on the final page.
		/// </summary>
		public void SetAfterXJRows(int row = 0, bool LastPage = false)
		{
			this.afterRows = row;
			this.lastPage = LastPage;
		}

		public void TableLayout(PdfPTable table, float[][] widths, float[] heights, int headerRows, int rowStart, PdfContentByte[] canvases)
		{
			this.currentPage++;
			if (this.totalPages == -1)
			{
				float tableHeight;
				int lastPageRows;
				this.totalPages = this.reportWriter.CalculateTablePages(this.sourceTable, out tableHeight, out lastPageRows);
			}
			if (!string.IsNullOrEmpty(this.pageText))
			{
				// Index 3 is the table's text canvas, so the label is drawn above cell backgrounds
				// and lines.
				PdfContentByte pdfContentByte = canvases[3];
				pdfContentByte.BeginText();
				pdfContentByte.SetFontAndSize(this.reportWriter.LoadBaseFont(), this.fontSize);
				pdfContentByte.SetTextMatrix((float)this.textX, (float)this.textY);
				// On page 2 of 5, "行数T" becomes "2" and "行数Z" becomes "5".
				pdfContentByte.ShowText(this.pageText.Replace("行数T", this.currentPage.ToString()).Replace("行数Z", this.totalPages.ToString()));
				pdfContentByte.EndText();
			}
			if (this.summaryColumns == null)
				this.summaryColumns = new int[0];
			foreach (int cellIndex in this.summaryColumns)
			{
				// With 12 rows and afterRows 1, sumRowIndex is 10 and rows 0–9 are summed. On the
				// last page with lastPage set it is 9, and rows 0–8 are summed.
				int sumRowIndex = table.Rows.Count - 1 - this.afterRows;
				if (this.currentPage == this.totalPages && this.lastPage)
					sumRowIndex--;
				double total = 0.0;
				// Header rows are included too; their text normally fails to parse and adds 0.
				for (int rowIndex = 0; rowIndex < sumRowIndex; rowIndex++)
				{
					PdfPRow row = table.Rows[rowIndex] as PdfPRow;
					double value;
					if (!string.IsNullOrEmpty(this.sumMethodName))
					{
						// The type is resolved and a new instance created for every row of every
						// column.
						Type type = Type.GetType(this.sumMethodName.Substring(0, this.sumMethodName.LastIndexOf(".")));
						MethodInfo method = type.GetMethod(this.sumMethodName.Substring(this.sumMethodName.LastIndexOf(".") + 1));
						if (method != null)
						{
							object instance = Activator.CreateInstance(type);
							object[] arguments = new List<object> { this.reportWriter, row, cellIndex }.ToArray();
							value = (double)method.Invoke(instance, arguments);
						}
						else
						{
							value = 0.0;
						}
					}
					else if (this.valueProvider != null)
					{
						value = this.valueProvider(this.reportWriter, row, cellIndex);
					}
					else if (!double.TryParse(this.reportWriter.GetCellText(row, cellIndex), out value))
					{
						value = 0.0;
					}
					total += value;
				}
				// The index is negative when the table has fewer rows than afterRows + 1, and then
				// nothing is drawn for this column.
				if (sumRowIndex >= 0)
				{
					PdfPCell sumCell = this.reportWriter.GetCellAtColumn(table.Rows[sumRowIndex] as PdfPRow, cellIndex);
					Font font = null;
					// The font comes from the summary cell's first chunk, else from the first
					// non-empty cell in that row, else 9-point black 宋体.
					if (sumCell != null && sumCell.Phrase != null && sumCell.Phrase.Count > 0)
					{
						font = (sumCell.Phrase[0] as Chunk).Font;
					}
					else
					{
						PdfPRow sumRow = table.Rows[sumRowIndex] as PdfPRow;
						PdfPCell textCell = null;
						foreach (PdfPCell candidate in sumRow.GetCells())
						{
							if (candidate != null && candidate.Phrase != null && candidate.Phrase.Count > 0)
							{
								textCell = candidate;
								break;
							}
						}
						if (textCell != null)
						{
							font = (textCell.Phrase[0] as Chunk).Font;
						}
						else
						{
							font = this.reportWriter.CreateFont("宋体", 9f, 0, Color.BLACK);
						}
					}
					PdfPCell targetCell = ((PdfPRow)table.Rows[sumRowIndex]).GetCells()[cellIndex];
					if (targetCell == null)
					{
						// Returning here skips all remaining summary columns, not only this one.
						return;
					}
					// This is the cell's horizontal offset inside the table plus the document's
					// left margin.
					float left = this.reportWriter.PdfDocument.LeftMargin + targetCell.Left;
					// The entry after sumRowIndex in the row-boundary heights array serves as the
					// vertical reference.
					float top = heights[sumRowIndex + 1];
					ColumnText columnText = new ColumnText(canvases[3]);
					// The total is formatted to two decimals before conversion, so 1234.5 becomes
					// "1234.50".
					columnText.AddText(new Paragraph(WriteCommon.ConvertToJe(total.ToString("0.00")), font));
					// The box is inset by 1 unit and its top raised by 5. It uses leading 9 and
					// alignment 2, which in iText means right-aligned.
					columnText.SetSimpleColumn(left + 1f, top + 1f - sumCell.Height, left + sumCell.Width - 1f, top + sumCell.Height - 1f + 5f, 9f, 2);
					columnText.Go();
				}
			}
		}

		private PdfPTable sourceTable;

		private PdfReportWriter reportWriter;

		private int totalPages;

		private int currentPage;

		private int textX;

		private int textY;

		private string pageText;

		private float fontSize;

		private int[] summaryColumns;

		private int summaryOption;

		private SummaryTableEvent.CellValueProvider valueProvider;

		private string sumMethodName;

		private int afterRows;

		private bool lastPage;

		public delegate double CellValueProvider(PdfReportWriter pdfCommon, PdfPRow row, int cellIndex);
	}
}
