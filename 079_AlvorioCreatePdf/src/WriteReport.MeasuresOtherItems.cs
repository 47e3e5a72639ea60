/*
 * Builds four table pages of a cost report in a PDF: a measures table with nested child rows, an
 * other-items table, and two provisional-sum tables that differ only in how amounts are formatted.
 * Each method follows the same order: start a new page, create a section under the given chapter,
 * add the centred title and the project name line, fill a PdfPTable row by row from the project's
 * item lists, add an optional totals row, then place the table in the section and request a page
 * break. Every row adds exactly as many cells as the table has columns. An extra or missing cell
 * would shift all later cells into the wrong columns.
 */
using DataBaseInterFace.Model;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.CreatePdf;
using System;
using System.Linq;
using Font = iTextSharp.text.Font;
using System.Drawing;
using Color = Alvorio.CreatePdf.Color;  // the 4.x iText colour is 079's Color adapter

namespace Alvorio.CreatePdf
{
	internal partial class WriteReport
	{
		/// <summary>
		/// Writes the measures table from the items in gc.ListCsxm whose Cslb is 1, with each
		/// item's children listed directly below it. The total adds only the parent rows' Hj
		/// values.
		/// </summary>
		public static void WriteCsxm1(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
		{
			// The page break comes before the section is created, so each table starts on a fresh
			// page.
			pdfCommon.NewPage(1);
			Section SecCsxm1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

			Paragraph pt1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			pt1.Alignment = Element.ALIGN_CENTER;
			SecCsxm1.Add(pt1);  //标题
			pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			Font content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
			Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
			p1.Add(c1);
			SecCsxm1.Add(p1);

			// Column widths are relative: nine columns summing to 23 units, so each of the three
			// text columns gets 4/23 of the table width. The array length must match the number of
			// cells added per row.
			float[] widn = new float[] { 1, 4, 4, 4, 2, 2,2,2,2, };
			PdfPTable table = pdfCommon.CreatePDFTable(widn);
			// Marks the first row as the header, which iText repeats at the top of every page the
			// table spans.
			table.HeaderRows = 1;
			// The header cells use the content font. The header font obtained just above is not
			// assigned to anything.
			pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "费率\n（%）", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "金额\n（元）", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "调整费率（%）", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "调整后金额（元）", 1, 1, 1, 5, content);
			pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, content);


			decimal _cslbje;
			decimal _je = 0;
			// Only top-level items with Cslb equal to 1 are listed. Any other category is left out
			// of both the rows and the total.
			foreach (var item in gc.ListCsxm.Where(o => o.Cslb == 1))
			{
				pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Bh"], 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, content, SpecialStr: "");
				pdfCommon.AddToCell(table, item.DicData["Jsjc"], 1, 1, 0, 5, content, SpecialStr: "");
				var _fl = WriteCommon.ConvertToDecimal(item.DicData["Fl"]);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(item.DicData["Fl"]), 1, 1, 2, 5, content);
				// Only parent amounts go into the running total. Child amounts are printed but
				// never added to _je.
				_cslbje = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
				_je += _cslbje;
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, content);
				// The three adjustment and remark columns are left blank so the row still fills
				// all nine columns.
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
				// The child counter restarts for each parent, so children of item "3" are numbered
				// "3.1", "3.2", and so on.
				int i = 1;
				// 加子项目
				if (item.Children.Any())
				{
					// Child rows leave the code cell empty and share the parent's sequence number
					// as a prefix.
					foreach (var child in item.Children)
					{
						//"序号"
						pdfCommon.AddToCell(table, item.DicData["Xh"] + "." + (i++), 1, 1, 1, 5, content);
						//编号
						pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
						//名称
						pdfCommon.AddToCell(table, child.DicData["Mc"], 1, 1, 0, 5, content, SpecialStr: "");
						//计算基础
						pdfCommon.AddToCell(table, child.DicData["Jsjc"], 1, 1, 0, 5, content);
						//费率
						_fl = WriteCommon.ConvertToDecimal(child.DicData["Fl"]);
						pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(child.DicData["Fl"]), 1, 1, 2, 5, content);
						//金额
						_cslbje = WriteCommon.ConvertToDecimal(child.DicData["Hj"]);
						pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Hj"]), 1, 1, 2, 5, content);
						//调整费率
						pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
						//调整金额
						pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
						//备注
						pdfCommon.AddToCell(table, "", 1, 1, 1, 5, content);
					}

				}

			}

			// The totals row appears only when the report's sum settings enable it. Otherwise the
			// table ends with the last item row.
			if (report.ReportTableSum.IsPrint)
			{
				Font contentSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				// The label cell is given 5 where every other cell gets 1. With the four cells
				// that follow, this fills the nine columns, so the amount lands in the amount
				// column.
				pdfCommon.AddToCell(table, "合计", 1, 5, 1, 5, contentSum);
				// The total is rounded to four decimal places before it is converted to amount
				// text.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(_je, 4).ToString()), 1, 1, 1, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
			}

			// The table is handed to the section only after all rows exist. The page break
			// requested next puts any following content on a new page.
			pdfCommon.AddInSection(table, SecCsxm1);
			SecCsxm1.NewPage();
		}

		/// <summary>
		/// Writes the other-items table from every entry in gc.ListQtxm, one five-column row each.
		/// Only entries whose Xmlb has no dot count toward the total.
		/// </summary>
		public static void WriteQtxm(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			Section SecQtxm = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

			Paragraph pt1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			pt1.Alignment = Element.ALIGN_CENTER;
			SecQtxm.Add(pt1);  //标题
			// Unlike the measures table, this table uses the configured header font for its header
			// row.
			Font Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			Font content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
			Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
			p1.Add(c1);
			SecQtxm.Add(p1);

			float[] widn = new float[] { 1, 4, 2, 2, 3 };
			PdfPTable table = pdfCommon.CreatePDFTable(widn);
			table.HeaderRows = 1;
			pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "结算金额（元）", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, Header);


			decimal _je = 0;
			foreach (var item in gc.ListQtxm)
			{
				// Each amount is rounded to four places before it is summed. The total is rounded
				// again to two places.
				decimal _dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);

				// Items whose Xmlb contains a dot are printed but not summed. For example, rows of
				// 100 (Xmlb "1"), 40 ("1.1") and 60 ("1.2") give a total of 100.
				if (item.DicData["Xmlb"].IndexOf(".") < 0)
				{
					_je = _je + _dj;
				}

				pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, content, SpecialStr: "");
				// The amount cell is formatted from the raw Hj text, not from the rounded _dj
				// value used in the total.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["Hj"]), 1, 1, 2, 5, content);
				// The settlement amount column is always left empty.
				pdfCommon.AddToCell(table, "", 1, 1, 0, 2, content);
				pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, content, SpecialStr: "");
			}

			if (report.ReportTableSum.IsPrint)
			{
				Font contentSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				// The label spans two columns, so the total falls under the amount column and two
				// blank cells complete the five columns.
				pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, contentSum);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(_je, 2).ToString()), 1, 1, 2, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 2, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
			}

			pdfCommon.AddInSection(table, SecQtxm);
			SecQtxm.NewPage();
		}


		/// <summary>
		/// Writes the provisional-sum table from the entries in gc.ListQtxmEx whose DataType is
		/// Zlje, one row each, with an optional rounded total.
		/// </summary>
		public static void WriteZlje(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			Section SecQtxm = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

			Paragraph pt1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			pt1.Alignment = Element.ALIGN_CENTER;
			SecQtxm.Add(pt1);  //标题
			Font Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			Font content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
			Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
			p1.Add(c1);
			SecQtxm.Add(p1);

			float[] widn = new float[] { 1, 4, 2, 2, 3 };
			PdfPTable table = pdfCommon.CreatePDFTable(widn);
			table.HeaderRows = 1;
			pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "暂定金额(元)", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, Header);

			decimal _je = 0;
			foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje))
			{
				// An empty Hj is read as zero. Text that Convert.ToDecimal cannot parse under the
				// current culture throws a FormatException and stops the table.
				decimal _hj = Convert.ToDecimal((item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]));
				_je = _je + _hj;
				pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, content, SpecialStr: "");
				pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, content, SpecialStr: "");
				// The amount cell shows the parsed value, so an empty Hj is printed as a formatted
				// zero rather than a blank cell.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(_hj.ToString()), 1, 1, 2, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, content, SpecialStr: "");
			}

			if (report.ReportTableSum.IsPrint)
			{
				Font contentSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				// The label spans three columns (number, name and unit), leaving the amount and
				// remark columns for the two cells that follow.
				pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, contentSum);
				// Rounding is away from zero, so a total of 12.345 becomes 12.35, where the
				// default banker's rounding would give 12.34.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(_je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
			}

			pdfCommon.AddInSection(table, SecQtxm);
			SecQtxm.NewPage();
		}

		/// <summary>
		/// Produces the same provisional-sum table as WriteZlje from the same filtered entries, but
		/// amounts skip WriteCommon.ConvertToJe.
		/// </summary>
		public static void WriteZlje_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
		{
			pdfCommon.NewPage(1);
			Section SecQtxm = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

			Paragraph pt1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			pt1.Alignment = Element.ALIGN_CENTER;
			SecQtxm.Add(pt1);  //标题
			Font Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
			Font content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
			Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
			Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
			p1.Add(c1);
			SecQtxm.Add(p1);

			float[] widn = new float[] { 1, 4, 2, 2, 3 };
			PdfPTable table = pdfCommon.CreatePDFTable(widn);
			table.HeaderRows = 1;
			pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "暂定金额(元)", 1, 1, 1, 5, Header);
			pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, Header);

			decimal _je = 0;
			foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje))
			{
				// The same empty-to-zero rule and parse failure apply here as in WriteZlje.
				decimal _hj = Convert.ToDecimal((item.DicData["Hj"] == "" ? "0" : item.DicData["Hj"]));
				_je = _je + _hj;
				pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, 1, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, content, SpecialStr: "");
				pdfCommon.AddToCell(table, item.DicData["Dw"], 1, 1, 1, 5, content, SpecialStr: "");
				// The parsed decimal is printed with its own ToString, so it keeps the digits of
				// the source text instead of the common amount format.
				pdfCommon.AddToCell(table, _hj.ToString(), 1, 1, 2, 5, content);
				pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, 0, 5, content, SpecialStr: "");
			}

			if (report.ReportTableSum.IsPrint)
			{
				Font contentSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
				pdfCommon.AddToCell(table, "合计", 1, 3, 1, 5, contentSum);
				// The total is rounded to two places away from zero and printed without the amount
				// formatter, matching the item rows above it.
				pdfCommon.AddToCell(table, Math.Round(_je, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1, 2, 5, contentSum);
				pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contentSum);
			}

			pdfCommon.AddInSection(table, SecQtxm);
			// The page break keeps whatever is written next off this table's last page.
			SecQtxm.NewPage();
		}
	}
}
