using System;
using System.Collections.Generic;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.ZTB.Core
{
    /// <summary>
    /// Table event for the report tables: on every page a table covers it can write the page
    /// number ("第{0}页，共{1}页": {0} this page of the table, {1} the pages the table covers)
    /// and a per-page subtotal of chosen columns into the table's last row on that page.
    /// </summary>
    public class TableEvent1 : IPdfPTableEvent
    {
        /// <summary>The value a row adds to the page subtotal of a column.</summary>
        public delegate double GetXJCellValue(PDFGenerate o, PdfPRow row, int cellindex);

        private readonly PdfPTable table;
        private readonly PDFGenerate pdf;
        private float infoX, infoY, infoSize;
        private string infoFormat;
        private int pages;
        private readonly List<PdfTemplate> totals = new List<PdfTemplate>();
        private int xjMode;
        private GetXJCellValue xjValue;
        private int[] xjColumns;
        private int afterXJRows;
        private bool xjLastRow = true;

        public TableEvent1(PdfPTable table, PDFGenerate pdf)
        {
            this.table = table;
            this.pdf = pdf;
            pdf.RegisterTableEvent(this);
        }

        /// <summary>Writes string.Format(format, page, pages) at (x, y) on each page the table covers.</summary>
        public void ShowPageInfoFormat(float x, float y, string format, float size)
        {
            infoX = x;
            infoY = y;
            infoFormat = format;
            infoSize = size;
        }

        /// <summary>Sums <paramref name="columns"/> over the body rows of each page into the page's last row.</summary>
        public void ShowXJCell(int mode, GetXJCellValue value, int[] columns)
        {
            xjMode = mode;
            xjValue = value;
            xjColumns = columns;
        }

        /// <summary>The subtotal goes into the row <paramref name="rows"/> rows above the page's last row; <paramref name="lastRow"/> false leaves it off the last page.</summary>
        public void SetAfterXJRows(int rows, bool lastRow)
        {
            afterXJRows = rows;
            xjLastRow = lastRow;
        }

        public void TableLayout(PdfPTable t, float[][] widths, float[] heights, int headerRows, int rowStart, PdfContentByte[] canvases)
        {
            pages++;
            PdfContentByte cb = canvases[PdfPTable.TEXTCANVAS];
            if (!string.IsNullOrEmpty(infoFormat))
            {
                BaseFont bf = pdf.SetBaseFont();
                string before = SafeFormat(infoFormat, pages);
                cb.BeginText();
                cb.SetFontAndSize(bf, infoSize);
                cb.ShowTextAligned(Element.ALIGN_LEFT, before, infoX, infoY, 0);
                cb.EndText();
                if (infoFormat.Contains("{1}"))
                {
                    float w = bf.GetWidthPoint(before, infoSize);
                    PdfTemplate tpl = cb.CreateTemplate(40, infoSize + 4);
                    cb.AddTemplate(tpl, infoX + w, infoY - 2);
                    totals.Add(tpl);
                    // The rest of the format after {1} is drawn after the total.
                }
            }
            if (xjValue != null && xjColumns != null)
            {
                int drawnRows = widths.Length;
                int bodyRows = drawnRows - headerRows;
                bool last = rowStart + bodyRows >= t.Size;
                if (last && !xjLastRow) return;
                int target = drawnRows - 1 - afterXJRows;
                if (target < 0 || target >= heights.Length - 1) return;
                foreach (int col in xjColumns)
                {
                    double sum = 0;
                    for (int r = rowStart; r < rowStart + bodyRows && r < t.Size; r++)
                    {
                        if (r < t.HeaderRows) continue;
                        sum += xjValue(pdf, t.GetRow(r), col);
                    }
                    if (col + 1 >= widths[target].Length) continue;
                    float right = widths[target][col + 1] - 2;
                    float y = (heights[target] + heights[target + 1]) / 2 - 3;
                    cb.BeginText();
                    cb.SetFontAndSize(pdf.SetBaseFont(), 9);
                    cb.ShowTextAligned(Element.ALIGN_RIGHT, sum.ToString("0.00", CultureInfo.InvariantCulture), right, y, 0);
                    cb.EndText();
                }
            }
        }

        /// <summary>The format up to {1}, with {0} filled in.</summary>
        private static string SafeFormat(string format, int page)
        {
            int i = format.IndexOf("{1}", StringComparison.Ordinal);
            string head = i >= 0 ? format.Substring(0, i) : format;
            return head.Replace("{0}", page.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Writes the number of pages (and the rest of the format) into the page-info placeholders; PDFGenerate.ClosePdf calls it.</summary>
        internal void Finish()
        {
            if (totals.Count == 0) return;
            int i = infoFormat.IndexOf("{1}", StringComparison.Ordinal);
            string tail = pages.ToString(CultureInfo.InvariantCulture) + infoFormat.Substring(i + 3).Replace("{0}", "");
            foreach (PdfTemplate tpl in totals)
            {
                BaseFont bf = pdf.SetBaseFont();
                tpl.Width = bf.GetWidthPoint(tail, infoSize) + 2;
                tpl.BeginText();
                tpl.SetFontAndSize(bf, infoSize);
                tpl.ShowTextAligned(Element.ALIGN_LEFT, tail, 0, 2, 0);
                tpl.EndText();
            }
            totals.Clear();
        }
    }
}
