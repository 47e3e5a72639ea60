/*
 * Draws two styles of cover page and a grouped item table into a PDF with iTextSharp, reading
 * values from XML held by the shared GlobalCache. The cover writers place each string at absolute
 * coordinates on the writer's DirectContent, inside one BeginText/EndText block. They keep a
 * running baseline that starts at 760 points and decreases down the page. Each cover class has its
 * own writeMultirow helper, which cuts long values into fixed-length character chunks.
 * ItemListSection builds a seven-column table of group rows, item rows and a closing row, and adds
 * it to a section under globalCache.chap. It reads globalCache.strDwgcMC and doc_temp, which are
 * not set anywhere here.
 */
using Alvorio.ZTB.Core;
using ResourceStrings;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
namespace PdfReports3
{
	/// <summary>
	/// Single-column cover: a wrapped title, a heading, two labelled fields stacked vertically, a
	/// date, and an optional extra line.
	/// </summary>
	public class Cover1_Sd10
	{
		/// <summary>
		/// Writes the cover and then starts a new page; as a side effect it stores the title
		/// attribute in globalCache.strXMMC.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, bool isYLXDE)
		{
			XmlNode xmlNode;
			var chapter = pdfGenerate.CreateChapter(StringLookup.h7PEFl2pO6(3648));
			pdfGenerate.AddInChapter(chapter, autoNumber: true);
			xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(18908));
			// The first node gets no null check: if ReadNode returns null, the cast gives null and
			// the next GetAttribute call throws NullReferenceException.
			XmlElement xmlElement = (XmlElement)xmlNode;
			globalCache.strXMMC = xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(1730));
			xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(97290));
			// Casting a null node yields null without throwing, so every later read of xmlElement2
			// is guarded by xmlNode != null.
			XmlElement xmlElement2 = (XmlElement)xmlNode;
			string text2 = "";
			if (xmlNode != null)
			{
				text2 = xmlElement2.GetAttribute(StringLookup.h7PEFl2pO6(97314));
				if (text2 != "")
				{
					// An empty attribute skips conversion; non-empty text that cannot be parsed as
					// a date makes Convert.ToDateTime throw FormatException.
					text2 = Convert.ToDateTime(text2).ToString(StringLookup.h7PEFl2pO6(8988));
				}
			}
			var @this = pdfGenerate.Pdfwriter.DirectContent;
			@this.BeginText();
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 23f);
			string text3 = globalCache.strXMMC;
			// iTextSharp's origin is the bottom-left corner, so subtracting from this value moves
			// text down the page.
			float num = 760f;
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			int num2 = 35;
			// Ceiling division into 35-character rows, e.g. 70 chars gives 2 rows and 71 gives 3;
			// an empty title gives 0 rows, so neither the title nor its underline is drawn.
			int num3 = ((text3.Length % num2 != 0) ? (text3.Length / num2 + 1) : (text3.Length / num2));
			// A 70-character underscore rule is drawn under every title row; only the last row's
			// rule gets the looked-up strings added on both sides.
			string text4 = "".PadLeft(num2 * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text5 = "";
				if (i == num3 - 1)
				{
					text5 = text3.Substring(i * num2, (text3.Length % num2 != 0) ? (text3.Length % num2) : num2);
					text4 = StringLookup.h7PEFl2pO6(94) + text4 + StringLookup.h7PEFl2pO6(106);
				}
				else
				{
					text5 = text3.Substring(i * num2, num2);
				}
				// Each row's text sits 2 points above its rule, and rows are 25 points apart, e.g.
				// row 1 text at 737 and rule at 735.
				@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text5, pdfGenerate.GetPageSize().Width / 2f, num + 2f - i * 25, 0f);
				@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text4, pdfGenerate.GetPageSize().Width / 2f, num - i * 25, 0f);
			}
			int num4 = 0;
			if (num3 > 1)
			{
				// Extra drop for wrapped titles: 3 rows give (3-1)*25 = 50.
				num4 = (num3 - 1) * 25;
			}
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			int num5;
			// The gap below the title shrinks for long titles, so 1 row puts the heading at
			// 760-0-100 = 660, and 3 rows also give 760-50-50 = 660.
			if (num3 <= 2)
			{
				num5 = 100;
			}
			else
			{
				num5 = 50;
			}
			num = num - num4 - num5;
			// The heading is centred 18 points to the right of the page centre.
			@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringLookup.h7PEFl2pO6(97326), pdfGenerate.GetPageSize().Width / 2f + 18f, num, 0f);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num -= 180f;
			text3 = ((xmlNode == null) ? "" : xmlElement2.GetAttribute(StringLookup.h7PEFl2pO6(97344)));
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97354), 35f, num, 0f);
			// The value is wrapped at 29 characters from x=125, and extra rows stack upward, so
			// the last row stays level with the label at x=35.
			writeMultirow(@this, text3, 29, 125f, num);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			// The 10pt caption sits 12 points below the field row, at x=280.
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(762), 280f, num - 12f, 0f);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num -= 180f;
			text3 = ((xmlNode == null) ? "" : xmlElement2.GetAttribute(StringLookup.h7PEFl2pO6(97492)));
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97510), 35f, num, 0f);
			writeMultirow(@this, text3, 29, 125f, num);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(762), 280f, num - 12f, 0f);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num -= 90f;
			// The date line is drawn even when text2 is empty.
			@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text2, pdfGenerate.GetPageSize().Width / 2f, num, 0f);
			if (isYLXDE)
			{
				string text7 = "";
				string text8 = "";
				// In this branch, a missing node leaves its value empty, but the separator between
				// the two values is still drawn.
				xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(99606));
				if (xmlNode != null)
				{
					text7 = ((XmlElement)xmlNode).GetAttribute(StringLookup.h7PEFl2pO6(99680));
				}
				xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(99690));
				if (xmlNode != null)
				{
					text8 = ((XmlElement)xmlNode).GetAttribute(StringLookup.h7PEFl2pO6(99680));
				}
				num -= 90f;
				@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text7 + StringLookup.h7PEFl2pO6(1766) + text8, pdfGenerate.GetPageSize().Width / 2f, num, 0f);
			}
			// The text block is closed before the page break, because NewPage goes through
			// PDFGenerate.Instance rather than the pdfGenerate argument.
			@this.EndText();
			PDFGenerate.Instance.NewPage();
		}
		/// <summary>
		/// Splits strTemp into chunks of num characters and draws them left-aligned at x, with the
		/// first chunk highest. The last chunk lands at y+2, and rows are 18 points apart. Example:
		/// 60 chars with num=29 gives 3 rows at y+38, y+20 and y+2. An empty string draws nothing,
		/// and num=0 throws DivideByZeroException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y)
		{
			int num2 = ((strTemp.Length % num != 0) ? (strTemp.Length / num + 1) : (strTemp.Length / num));
			for (int i = 0; i < num2; i++)
			{
				string text = "";
				if (i == num2 - 1)
				{
					text = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
				}
				else
				{
					text = strTemp.Substring(i * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, x, y + 2f + 18 * (num2 - i - 1), 0f);
			}
		}
	}
	/// <summary>
	/// Two-column cover: a wrapped title, a heading, then a grid of labelled fields in rows 152
	/// points apart, two dates, and a caption area aligned with the fields.
	/// </summary>
	public class Cover_Sd10
	{
		/// <summary>
		/// Draws the whole cover in one text block and does not start a new page afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			var chapter = pdfGenerate.CreateChapter(StringLookup.h7PEFl2pO6(97644));
			pdfGenerate.AddInChapter(chapter, autoNumber: true);
			XmlNode xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(18908));
			// As in the other cover, this node is assumed present; a null result makes the
			// GetAttribute call below throw.
			XmlElement xmlElement = (XmlElement)xmlNode;
			var @this = pdfGenerate.Pdfwriter.DirectContent;
			@this.BeginText();
			float num = 760f;
			string text2 = xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(1730));
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			int num2 = 35;
			// Same ceiling division and 25-point title rows as Cover1_Sd10, which gives the same
			// heading position for the same title length.
			int num3 = ((text2.Length % num2 != 0) ? (text2.Length / num2 + 1) : (text2.Length / num2));
			string text3 = "".PadLeft(num2 * 2, '_');
			for (int i = 0; i < num3; i++)
			{
				string text4 = "";
				if (i == num3 - 1)
				{
					text4 = text2.Substring(i * num2, (text2.Length % num2 != 0) ? (text2.Length % num2) : num2);
					text3 = StringLookup.h7PEFl2pO6(94) + text3 + StringLookup.h7PEFl2pO6(106);
				}
				else
				{
					text4 = text2.Substring(i * num2, num2);
				}
				@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text4, pdfGenerate.GetPageSize().Width / 2f, num + 2f - i * 25, 0f);
				@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text3, pdfGenerate.GetPageSize().Width / 2f, num - i * 25, 0f);
			}
			int num4 = 0;
			if (num3 > 1)
			{
				num4 = (num3 - 1) * 25;
			}
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			int num5;
			if (num3 <= 2)
			{
				num5 = 100;
			}
			else
			{
				num5 = 50;
			}
			num = num - num4 - num5;
			@this.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringLookup.h7PEFl2pO6(97326), pdfGenerate.GetPageSize().Width / 2f + 18f, num, 0f);
			num -= 150f;
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97662), pdfGenerate.GetPageSize().Left + 20f, num, 0f);
			xmlNode = globalCache.ReadNode(StringLookup.h7PEFl2pO6(97290));
			xmlElement = (XmlElement)xmlNode;
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(97344)));
			// num6 is the number of characters per row, and cb here is an int line height, not a
			// content byte. Values over 140 characters switch to 10pt, 20 characters per row and
			// 10-point spacing, e.g. 150 characters give 8 rows reaching 70 points above the
			// baseline.
			int num6 = 15;
			int cb = 14;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 87f, num, cb);
			// The long-value branch may have changed the font and line height, so both are reset
			// before the next label; num6 is reset just before each field.
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			cb = 14;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97736), pdfGenerate.GetPageSize().Left + 290f, num, 0f);
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(97492)));
			num6 = 15;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 375f, num, cb);
			num -= 152f;
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			cb = 14;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(4000), pdfGenerate.GetPageSize().Left + 10f, num + 20f, 0f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97812), pdfGenerate.GetPageSize().Left + 10f, num, 0f);
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(97884)));
			num6 = 15;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 87f, num, cb);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			cb = 14;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(4000), pdfGenerate.GetPageSize().Left + 290f, num + 20f, 0f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(97914), pdfGenerate.GetPageSize().Left + 290f, num, 0f);
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(97990)));
			num6 = 15;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 375f, num, cb);
			num -= 152f;
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			cb = 14;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98028), pdfGenerate.GetPageSize().Left + 20f, num, 0f);
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(98102)));
			num6 = 15;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 87f, num, cb);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			cb = 14;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98112), pdfGenerate.GetPageSize().Left + 305f, num, 0f);
			text2 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(98188)));
			num6 = 15;
			if (text2.Length > 140)
			{
				@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num6 = 20;
				cb = 10;
			}
			writeMultirow(@this, text2, num6, pdfGenerate.GetPageSize().Left + 375f, num, cb);
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			num -= 70f;
			string text5 = "";
			text5 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(97314)));
			// A missing or empty date shows a fixed looked-up string; otherwise a prefix plus the
			// date in the same format key that Cover1_Sd10 uses. Unparseable text throws.
			if (text5.Length == 0)
			{
				@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98198), pdfGenerate.GetPageSize().Left + 20f, num, 0f);
			}
			else
			{
				DateTime dateTime = Convert.ToDateTime(text5);
				string text6 = StringLookup.h7PEFl2pO6(98220) + dateTime.ToString(StringLookup.h7PEFl2pO6(8988));
				@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text6, pdfGenerate.GetPageSize().Left + 20f, num, 0f);
			}
			text5 = ((xmlNode == null) ? "" : xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(98234)));
			if (text5.Length == 0)
			{
				@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98198), pdfGenerate.GetPageSize().Left + 305f, num, 0f);
			}
			else
			{
				DateTime dateTime2 = Convert.ToDateTime(text5);
				string text7 = StringLookup.h7PEFl2pO6(98246) + dateTime2.ToString(StringLookup.h7PEFl2pO6(8988));
				@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text7, pdfGenerate.GetPageSize().Left + 305f, num, 0f);
			}
			@this.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			// The caption baseline is rebuilt from 760 with the title offsets rather than taken
			// from the running num. It lands 12 points below the first field row, which is 150
			// below the heading, and the later 152-point steps keep it level with the field rows.
			num = 760 - num4 - num5 - 162;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(762), pdfGenerate.GetPageSize().Left + 160f, num, 0f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(99556), pdfGenerate.GetPageSize().Left + 440f, num, 0f);
			num -= 152f;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98284), pdfGenerate.GetPageSize().Left + 130f, num, 0f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98284), pdfGenerate.GetPageSize().Left + 450f, num, 0f);
			num -= 152f;
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(99578), pdfGenerate.GetPageSize().Left + 130f, num, 0f);
			@this.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringLookup.h7PEFl2pO6(98322), pdfGenerate.GetPageSize().Left + 425f, num, 0f);
			// The block ends here with no page break; whatever the caller does next must handle
			// paging.
			@this.EndText();
		}
		/// <summary>
		/// Same chunking as Cover1_Sd10.writeMultirow, but the row spacing comes from lineheight.
		/// Example: 30 chars, num=15, lineheight=14 gives rows at y+16 and y+2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			int num2 = ((strTemp.Length % num != 0) ? (strTemp.Length / num + 1) : (strTemp.Length / num));
			for (int i = 0; i < num2; i++)
			{
				string text = "";
				if (i == num2 - 1)
				{
					text = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
				}
				else
				{
					text = strTemp.Substring(i * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, x, y + 2f + lineheight * (num2 - i - 1), 0f);
			}
		}
	}
	public class ItemListSection
	{
		/// <summary>
		/// Builds the seven-column table with relative widths 1:3:4:2:2:2:2 and one bold 9pt header
		/// row. Setting HeaderRows=1 makes iTextSharp repeat that row on every page the table
		/// spans. The cells are added through o rather than the returned table, so the call order
		/// fixes which column each cell fills.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringLookup.h7PEFl2pO6(1714), 9f, 1);
			float[] widths = new float[7]
			{
				1f,
				3f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(7, widths);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(StringLookup.h7PEFl2pO6(1722));
			o.AddToCell2(StringLookup.h7PEFl2pO6(1930));
			o.AddToCell2(StringLookup.h7PEFl2pO6(1730));
			o.AddToCell2(StringLookup.h7PEFl2pO6(99762));
			o.AddToCell2(StringLookup.h7PEFl2pO6(1882));
			o.AddToCell2(StringLookup.h7PEFl2pO6(99774));
			o.AddToCell2(StringLookup.h7PEFl2pO6(99790));
			return pdfPTable;
		}
		/// <summary>
		/// Writes a section under globalCache.chap with a bold title, a phrase ending in strDwgcMC,
		/// and the item table. Rows are added seven cells at a time: a bold group row with its name
		/// in the third column, then one row per child item, and finally a closing row with a
		/// looked-up label.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			var section = pdfGenerate.CreateSection(StringLookup.h7PEFl2pO6(99808), 1, globalCache.chap);
			pdfGenerate.SetFont(StringLookup.h7PEFl2pO6(1714), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.h7PEFl2pO6(99808)), section);
			pdfGenerate.SetFont(StringLookup.h7PEFl2pO6(1714), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringLookup.h7PEFl2pO6(1786));
			Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);
			var table = CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.h7PEFl2pO6(95586));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// The font is set per row because group rows are bold and item rows regular; each
				// item resets it back to regular.
				pdfGenerate.SetFont(StringLookup.h7PEFl2pO6(1714), 9f, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(95656)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Child items are chosen by an XPath built from the group's attribute value, so
				// each group lists only its own items; a group with no matches is left with just
				// its header row.
				foreach (XmlElement item in globalCache.doc_temp.SelectNodes(StringLookup.h7PEFl2pO6(95672) + xmlElement.GetAttribute(StringLookup.h7PEFl2pO6(95640)) + StringLookup.h7PEFl2pO6(98412)))
				{
					pdfGenerate.SetFont(StringLookup.h7PEFl2pO6(1714), 9f);
					pdfGenerate.AddToCell2(item.GetAttribute(StringLookup.h7PEFl2pO6(1722)));
					pdfGenerate.AddToCell2(item.GetAttribute(StringLookup.h7PEFl2pO6(95830)));
					pdfGenerate.AddToCell2_Left(item.GetAttribute(StringLookup.h7PEFl2pO6(2490)), 1, 1);
					pdfGenerate.AddToCell2_Left(item.GetAttribute(StringLookup.h7PEFl2pO6(1742)), 1, 1);
					// The last three columns pass through PDFGenerate.ConvertJE and are
					// right-aligned.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.h7PEFl2pO6(99830))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.h7PEFl2pO6(6644))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(StringLookup.h7PEFl2pO6(99844))), 1, 1);
				}
			}
			// The closing row also has seven cells, so the table's row count stays a whole number.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringLookup.h7PEFl2pO6(3640));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table is added to the section only after every row is filled, and then the
			// section gets a new page.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
