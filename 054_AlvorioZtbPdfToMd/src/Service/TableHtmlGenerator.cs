/*
 * Turns a table into an HTML table string, built either from a Tabula-extracted grid of text or
 * from a TableInfo with indexed cells. Both methods write one row per table row and one cell per
 * column. Every cell in row 0 becomes a header cell, and all cell text is HTML-escaped.
 */
using Alvorio.Ztb.PdfToMd.Contracts;
using Alvorio.Ztb.PdfToMd.Models;
using TorveRex.Bizlogic;
using System;
using System.Drawing.Drawing2D;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace Alvorio.Ztb.PdfToMd.Service
{
    public static class TableHtmlGenerator
    {
        /// <summary>
        /// Reads Data[r][c] directly, so Data must have at least Rows rows, each with at least
        /// Columns entries.
        /// </summary>
        public static string FromExtractedTable(ExtractedTable table)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("<table>");
            for (int r = 0; r < table.Rows; r++)
            {
                sb.AppendLine("  <tr>");
                for (int c = 0; c < table.Columns; c++)
                {
                    // Null or empty text becomes an empty cell, so the column count of each row is
                    // kept.
                    string cell = EscapeHtml(table.Data[r][c]);
                    if (r == 0)
                        sb.AppendLine($"    <th>{cell}</th>");
                    else
                        sb.AppendLine($"    <td>{cell}</td>");
                }
                sb.AppendLine("  </tr>");
            }
            sb.AppendLine("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Cells are matched to columns by their ColumnIndex, so a missing cell leaves only that
        /// column empty.
        /// </summary>
        public static string FromTableInfo(TableInfo table)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("<table>");
            for (int r = 0; r < table.Rows; r++)
            {
                sb.AppendLine("  <tr>");
                // Gathers this row's cells once per row. If Cells is null, cells stays null and
                // every column in the row renders empty.
                var cells = table.Cells?.FindAll(c => c.RowIndex == r);
                for (int c = 0; c < table.Columns; c++)
                {
                    string cell = "";
                    // Columns with no matching cell in this row are left empty.
                    var match = cells?.Find(x => x.ColumnIndex == c);
                    if (match != null)
                        cell = EscapeHtml(match.Content);
                    if (r == 0)
                        sb.AppendLine($"    <th>{cell}</th>");
                    else
                        sb.AppendLine($"    <td>{cell}</td>");
                }
                sb.AppendLine("  </tr>");
            }
            sb.AppendLine("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the ampersand first so the entities added by the later replacements are not
        /// escaped a second time; null or empty input returns an empty string.
        /// </summary>
        private static string EscapeHtml(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return text.Replace("&", "&amp;")
                       .Replace("<", "&lt;")
                       .Replace(">", "&gt;")
                       .Replace("\"", "&quot;")
                       .Replace("'", "&#39;");
        }
    }
}
