/*
 * Draws four fixed-layout pages of a PDF report with iTextSharp, one static method per page, each
 * taking an XmData, a ReportDefinition and the shared PdfDocumentContext. Every method first adds
 * a chapter built from the report definition, then writes all text straight onto the writer's
 * direct content between BeginText and EndText, at absolute coordinates measured up from the
 * bottom of the page. The string in Xmxx.Mc is cut into fixed-width lines at the top, and the
 * height those lines take pushes the title and later rows down. Field values are read from
 * Ztbxx.DicData under keys fetched from TextResources.StringLookup, and date entries are
 * reformatted through Convert.ToDateTime.
 */
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Nr7Mws4G36gabSCEvn;
using UhD7nMWKUL1bYE1eVg;

namespace PdfReports
{
	internal partial class ReportPdfWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RenderFirstPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.SetContentUnderline(1);
			// The chapter goes through the document's normal element flow, while everything after
			// it is placed by coordinates on the direct content, independent of that flow.
			Chapter c1 = p.CreateChapter(o.ReportChapter, true);
			p.document.Add(c1);
			PdfContentByte cb = p.pdfWriter.DirectContent;
			// Each ShowTextAligned call below must fall between this BeginText and the closing
			// EndText, and a font and size must be set before the first one.
			cb.BeginText();
			float y = 760f;
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			// Mc is used only when DicData holds the lookup key; otherwise the empty string yields
			// zero lines, so no name or underline is drawn at the top.
			string str = m.Xmxx.DicData.ContainsKey(TextResources.StringLookup.GetString(11338)) ? m.Xmxx.Mc : "";
			int count = 32;
			// Ceiling division of the length by 32: a 70-character name gives 70 / 32 + 1 = 3
			// lines, a 64-character one gives exactly 2, an empty one 0.
			int icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			// The underline is 64 underscores, twice the characters per line.
			string strXHX = "".PadLeft(count * 2, '_');
			for (int i = 0; i < icount; i++)
			{
				string tempText = "";
				if (i == icount - 1)
				{
					// The last chunk takes the remainder, or a full 32 when the length divides
					// evenly: for 70 characters this is Substring(64, 6), for 64 it is
					// Substring(32, 32).
					tempText = str.Substring(i * count, str.Length % count != 0 ? str.Length % count : count);
					// Only the last line's underline gets the two lookup strings around it;
					// earlier lines keep the bare underscores.
					strXHX = TextResources.StringLookup.GetString(9044) + strXHX + TextResources.StringLookup.GetString(9056);
				}
				else
				{
					tempText = str.Substring(i * count, count);
				}
				// Text sits 2 units above its underline, and each further line drops 25 units from
				// 760.
				cb.ShowTextAligned(Element.ALIGN_CENTER, tempText, p.document.PageSize.Width / 2, y + 2 - i * 25, 0f);
				cb.ShowTextAligned(Element.ALIGN_CENTER, strXHX, p.document.PageSize.Width / 2, y - i * 25, 0f);
			}
			int num = 0;
			if (icount > 1)
			{
				// Extra height taken by lines beyond the first, 25 units each.
				num = (icount - 1) * 25;
			}
			cb.SetFontAndSize(p.GetBaseFont(), 26.0f);
			int num2 = 0;
			// The gap under the name shrinks when it needs three or more lines. Worked values: 1
			// line gives y = 760 - 0 - 100 = 660, 2 lines give 635, 3 lines give 760 - 50 - 50 =
			// 660.
			if (icount <= 2)
			{
				num2 = 100;
			}
			else
			{
				num2 = 50;
			}
			y = y - num - num2;
			// The title's own size from the report definition is what applies to it; the 26-point
			// setting just above is replaced before any text is shown.
			cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
			cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.document.PageSize.Width / 2 + 18f, y, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			// Field rows are 180 units apart: the first sits 180 below the title, the second 360
			// below, and the date 450 below.
			y -= 180f;
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(10168)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(10168)] : "");
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(22936), 35f, y, 0f);
			PrintLabel(cb, str, 29, 125f, y, 15);
			cb.SetFontAndSize(p.GetBaseFont(), 10f);
			// The 10-point text sits 12 units below the row baseline at x = 280, after the value
			// drawn at x = 125.
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(11182), 280f, y - 12, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			y -= 180f;
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23074)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(23074)] : "");
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(23084), 35f, y, 0f);
			PrintLabel(cb, str, 29, 125f, y, 15);
			cb.SetFontAndSize(p.GetBaseFont(), 10f);
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(11182), 280f, y - 12, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			y -= 90f;
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23218)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(23218)] : "");
			// An empty or missing entry prints blank; any other value must parse as a date, since
			// Convert.ToDateTime throws FormatException otherwise.
			if (str != "")
			{
				str = Convert.ToDateTime(str).ToString(TextResources.StringLookup.GetString(8712));
			}
			cb.ShowTextAligned(Element.ALIGN_CENTER, str, p.document.PageSize.Width / 2, y, 0f);
			cb.EndText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RenderSecondPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.SetContentUnderline(1);
			Chapter c1 = p.CreateChapter(o.ReportChapter, true);
			p.document.Add(c1);
			PdfContentByte cb = p.pdfWriter.DirectContent;
			cb.BeginText();
			cb.SetFontAndSize(p.GetBaseFont(), 18f);
			string str = m.Xmxx.Mc;
			int count = 25;
			// Counts the extra height of the name block: 30 for every line except the last, so 1
			// line gives 0 and 3 lines give 60.
			int y = 0;
			// Same ceiling split at 25 characters per line in 18-point type: 60 characters give 3
			// lines of 25, 25 and 10.
			int icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			string strXHX = "".PadLeft(count * 2, '_');
			for (int i = 0; i < icount; i++)
			{
				string tempText = "";
				if (i == icount - 1)
				{
					tempText = str.Substring(i * count, str.Length % count != 0 ? str.Length % count : count);
					strXHX = TextResources.StringLookup.GetString(9044) + strXHX + TextResources.StringLookup.GetString(9056);
				}
				else
				{
					tempText = str.Substring(i * count, count);
					y += 30;
				}
				// Lines step down 30 units from 762 for text and 760 for the underline, shifted 18
				// units right of centre like the title.
				cb.ShowTextAligned(Element.ALIGN_CENTER, tempText, p.document.PageSize.Width / 2 + 18f, 762 - i * 30, 0f);
				cb.ShowTextAligned(Element.ALIGN_CENTER, strXHX, p.document.PageSize.Width / 2 + 18f, 760 - i * 30, 0f);
			}
			cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
			// The title moves down with the name block: with 2 lines y is 30, so it lands at 630.
			cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.document.PageSize.Width / 2 + 18f, 660 - y, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 16f);
			// The entry is read without a ContainsKey check, so DicData is expected to hold this
			// key when this page is drawn.
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(10168)];
			// Alignment 0 is the same as Element.ALIGN_LEFT.
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23234), 50f, p.document.PageSize.Height - 430f - y, 0f);
			count = 24;
			icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			strXHX = "".PadLeft(count * 2, '_');
			for (int j = 0; j < icount; j++)
			{
				string tempText2 = "";
				if (j == icount - 1)
				{
					tempText2 = str.Substring(j * count, str.Length % count != 0 ? str.Length % count : count);
				}
				else
				{
					tempText2 = str.Substring(j * count, count);
				}
				// Wrapped values grow upward so the last line always lands at Height - 428 - y.
				// For 3 lines the baselines are Height - 388, - 408 and - 428, before subtracting
				// y.
				cb.ShowTextAligned(0, tempText2, 160f, p.document.PageSize.Height - 428f + (icount - 1) * 20 - j * 20 - y, 0f);
			}
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23074)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23356), 50f, p.document.PageSize.Height - 550f - y, 0f);
			count = 24;
			icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			strXHX = "".PadLeft(count * 2, '_');
			for (int k = 0; k < icount; k++)
			{
				string tempText3 = "";
				if (k == icount - 1)
				{
					tempText3 = str.Substring(k * count, str.Length % count != 0 ? str.Length % count : count);
				}
				else
				{
					tempText3 = str.Substring(k * count, count);
				}
				cb.ShowTextAligned(0, tempText3, 160f, p.document.PageSize.Height - 548f + (icount - 1) * 20 - k * 20 - y, 0f);
			}
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23474)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(23474)] : "");
			if (str != "")
			{
				str = Convert.ToDateTime(str).ToString(TextResources.StringLookup.GetString(8712));
			}
			// The date is centred 60 units below the second field's label row.
			cb.ShowTextAligned(Element.ALIGN_CENTER, str, p.document.PageSize.Width / 2, p.document.PageSize.Height - 610 - y, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 10f);
			// The two 10-point texts sit 20 units below their field rows, 20 units left of the
			// page centre.
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11182), p.document.PageSize.Width / 2 - 20, p.document.PageSize.Height - 450 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11182), p.document.PageSize.Width / 2 - 20, p.document.PageSize.Height - 570 - y, 0f);
			cb.EndText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RenderThirdPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.SetContentUnderline(1);
			Chapter c1 = p.CreateChapter(o.ReportChapter, true);
			p.document.Add(c1);
			PdfContentByte cb = p.pdfWriter.DirectContent;
			cb.BeginText();
			float y = 760f;
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			string str = m.Xmxx.Mc;
			int count = 25;
			int y2 = 0;
			int icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			string strXHX = "".PadLeft(count * 2, '_');
			for (int i = 0; i < icount; i++)
			{
				string tempText = "";
				if (i == icount - 1)
				{
					tempText = str.Substring(i * count, str.Length % count != 0 ? str.Length % count : count);
					strXHX = TextResources.StringLookup.GetString(9044) + strXHX + TextResources.StringLookup.GetString(9056);
				}
				else
				{
					tempText = str.Substring(i * count, count);
				}
				cb.ShowTextAligned(Element.ALIGN_CENTER, tempText, p.document.PageSize.Width / 2, y + 2 - i * 25, 0f);
				cb.ShowTextAligned(Element.ALIGN_CENTER, strXHX, p.document.PageSize.Width / 2, y - i * 25, 0f);
			}
			if (icount > 1)
			{
				// Same height and gap rules as the first page: 1 or 3 name lines put the title at
				// 660, 2 lines at 635.
				y2 = (icount - 1) * 25;
			}
			cb.SetFontAndSize(p.GetBaseFont(), 26.0f);
			int num = 0;
			if (icount <= 2)
			{
				num = 100;
			}
			else
			{
				num = 50;
			}
			y = y - y2 - num;
			cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
			cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.document.PageSize.Width / 2 + 18f, y, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			// A single field row sits 360 below the title, and the date 120 below that row.
			y -= 360f;
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(10718)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(10718)] : "");
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(23490), 35f, y, 0f);
			PrintLabel(cb, str, 29, 125f, y, 15);
			cb.SetFontAndSize(p.GetBaseFont(), 10f);
			cb.ShowTextAligned(Element.ALIGN_LEFT, TextResources.StringLookup.GetString(11182), 280f, y - 12, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 15f);
			y -= 120f;
			if (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23218)))
			{
				str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23218)];
			}
			else
			{
				str = "";
			}
			if (str != "")
			{
				str = Convert.ToDateTime(str).ToString(TextResources.StringLookup.GetString(8712));
			}
			cb.ShowTextAligned(Element.ALIGN_CENTER, str, p.document.PageSize.Width / 2, y, 0f);
			cb.EndText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RenderFourthPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.SetContentUnderline(1);
			Chapter c1 = p.CreateChapter(o.ReportChapter, true);
			p.document.Add(c1);
			PdfContentByte cb = p.pdfWriter.DirectContent;
			cb.BeginText();
			cb.SetFontAndSize(p.GetBaseFont(), 23f);
			string str = m.Xmxx.Mc;
			int count = 18;
			// Grows by 30 for each name line beyond the first, and every later row is shifted down
			// by it.
			int y = 0;
			// 18 characters per line in 23-point type: a 40-character name gives 3 lines of 18, 18
			// and 4.
			int icount = str.Length % count == 0 ? str.Length / count : str.Length / count + 1;
			string strXHX = "".PadLeft(count * 2, '_');
			for (int i = 0; i < icount; i++)
			{
				string tempText = "";
				if (i == icount - 1)
				{
					tempText = str.Substring(i * count, str.Length % count != 0 ? str.Length % count : count);
					strXHX = TextResources.StringLookup.GetString(9044) + strXHX + TextResources.StringLookup.GetString(9056);
				}
				else
				{
					tempText = str.Substring(i * count, count);
					y += 30;
				}
				// Lines here are 50 units apart, while y grows by only 30 per extra line.
				cb.ShowTextAligned(Element.ALIGN_CENTER, tempText, p.document.PageSize.Width / 2 + 18f, 762 - i * 50, 0f);
				cb.ShowTextAligned(Element.ALIGN_CENTER, strXHX, p.document.PageSize.Width / 2 + 18f, 760 - i * 50, 0f);
			}
			cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
			cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.document.PageSize.Width / 2 + 18f, 580 - y, 0f);
			cb.SetFontAndSize(p.GetBaseFont(), 16f);
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(10168)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23628), p.document.PageSize.Left + 50f, 450 - y, 0f);
			// Values are never wrapped beyond two lines. Up to 10 characters print on the base
			// row; longer ones put the first 10 characters 20 units higher and the rest on the
			// base row. For example, 14 characters give 10 above and 4 below.
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 128f, 452 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 125f, 472 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 125f, 452 - y, 0f);
			}
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23074)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23686), p.document.PageSize.Left + 300f, 470 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23704), p.document.PageSize.Left + 300f, 450 - y, 0f);
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 415f, 452 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 415f, 472 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 415f, 452 - y, 0f);
			}
			// The four fields in the left and right pairs share the label lookups 10876 and 23776,
			// placed 20 units apart at x offsets 29 and 300.
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23762)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(10876), p.document.PageSize.Left + 29f, 330 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23776), p.document.PageSize.Left + 29f, 310 - y, 0f);
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 124f, 312 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 124f, 332 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 124f, 312 - y, 0f);
			}
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23834)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(10876), p.document.PageSize.Left + 300f, 330 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23776), p.document.PageSize.Left + 300f, 310 - y, 0f);
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 398f, 312 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 398f, 332 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 398f, 312 - y, 0f);
			}
			str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23848)];
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23858), p.document.PageSize.Left + 50, 190 - y, 0f);
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 130f, 192 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 125f, 212 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 125f, 192 - y, 0f);
			}
			// Unlike the four lookups above, this one is guarded, so a missing key prints only the
			// label.
			if (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23916)))
			{
				str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23916)];
			}
			else
			{
				str = "";
			}
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23926), p.document.PageSize.Left + 320, 190 - y, 0f);
			if (str.Length <= 10)
			{
				cb.ShowTextAligned(0, str, p.document.PageSize.Left + 398f, 192 - y, 0f);
			}
			else
			{
				cb.ShowTextAligned(0, str.Substring(0, 10), p.document.PageSize.Left + 393f, 212 - y, 0f);
				cb.ShowTextAligned(0, str.Substring(10), p.document.PageSize.Left + 393f, 192 - y, 0f);
			}
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(23984), p.document.PageSize.Left + 42, 100 - y, 0f);
			// A missing or empty value prints blank.
			str = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23218)) ? m.Ztbxx.DicData[TextResources.StringLookup.GetString(23218)] : "");
			if (str != "")
			{
				DateTime result = Convert.ToDateTime(str);
				str = result.ToString(TextResources.StringLookup.GetString(8712));
			}
			// The formatted date goes on the same row as its label, 100 units above the bottom
			// less y.
			cb.ShowTextAligned(0, str, p.document.PageSize.Left + 142, 100 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(24004), p.document.PageSize.Left + 315, 100 - y, 0f);
			if (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.GetString(23474)))
			{
				str = m.Ztbxx.DicData[TextResources.StringLookup.GetString(23474)];
			}
			else
			{
				str = "";
			}
			if (str != "")
			{
				str = Convert.ToDateTime(str).ToString(TextResources.StringLookup.GetString(8712));
			}
			cb.ShowTextAligned(0, str, p.document.PageSize.Left + 415, 100 - y, 0f);
			// These 10-point texts sit 10 units below the rows they follow, at fixed offsets from
			// the page's left edge.
			cb.SetFontAndSize(p.GetBaseFont(), 10f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11182), p.document.PageSize.Left + 172, 440 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(24024), p.document.PageSize.Left + 440, 440 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11198), p.document.PageSize.Left + 172, 300 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11198), p.document.PageSize.Left + 440, 300 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(11216), p.document.PageSize.Left + 138, 180 - y, 0f);
			cb.ShowTextAligned(0, TextResources.StringLookup.GetString(24046), p.document.PageSize.Left + 410, 180 - y, 0f);
			cb.EndText();
		}
	}
}
