/*
 * Draws a cover page by placing text at fixed coordinates on the writer's direct content: a
 * wrapped, underlined title at the top, a larger centred heading below it, and three rows of
 * labelled value blocks. The title and the first row's values are attributes of cached XML
 * elements, and the second and third rows use attributes read up front from an optional second
 * node. WriteCover measures everything downward from y = 760, shifting the rows by how many lines
 * the title needed. It calls writeMultirow to wrap each value into fixed-width chunks stacked
 * upward from a baseline. All drawing happens inside one BeginText/EndText pair.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace App.Covers
{
	public class Cover_WH30
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string row2LeftText = "";
			string row2RightText = "";
			string unusedText = "";
			string row3LeftText = "";
			string row3RightText = "";
			Chapter chapter = pdfGenerate.CreateChapter(Resources.StringTable.kuuppCnvBT(0));
			pdfGenerate.AddInChapter(chapter, true);
			XmlNode xmlNode = globalCache.ReadNode(Resources.StringTable.kuuppCnvBT(18));
			XmlElement xmlElement = (XmlElement)xmlNode;
			string attribute = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(44));
			// The second node is optional. When it is absent, the row strings keep their empty
			// defaults and xmlElement still refers to the first node's element, so the later
			// attribute reads for the first row use that element instead.
			xmlNode = globalCache.ReadNode(Resources.StringTable.kuuppCnvBT(2496));
			if (xmlNode != null)
			{
				xmlElement = (XmlElement)xmlNode;
				row2LeftText = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(2956));
				row2RightText = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(2970));
				unusedText = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(8664));
				row3LeftText = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(198));
				row3RightText = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(284));
			}
			PdfContentByte pdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
			// BeginText opens the text object that the final EndText closes; every ShowTextAligned
			// call in between relies on it and on the most recent SetFontAndSize.
			pdfContentByte.BeginText();
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			float y = 760f;
			int charsPerLine = 35;
			// Titles over 140 characters drop to 10 pt at 55 characters per line; otherwise they
			// use 15 pt at 35 characters per line.
			if (attribute.Length > 140)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 55;
			}
			// Ceiling division: an 80-character title at 35 per line gives 80 / 35 = 2, plus one
			// for the 10-character remainder, so 3 lines. An empty title gives 0 lines and draws
			// nothing.
			int lineCount = (attribute.Length % charsPerLine == 0) ? (attribute.Length / charsPerLine) : (attribute.Length / charsPerLine + 1);
			// The rule under each line is twice as many underscores as characters per line: 70, or
			// 110 for long titles.
			string underline = "".PadLeft(charsPerLine * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					// The last line takes the remainder, or a full chunk when the length divides
					// evenly; a 70-character title gives two full 35-character lines.
					line = attribute.Substring(i * charsPerLine, (attribute.Length % charsPerLine != 0) ? (attribute.Length % charsPerLine) : charsPerLine);
					// The rule gets its surrounding strings only on the last line, and because
					// this is the final iteration it is wrapped just once.
					underline = Resources.StringTable.kuuppCnvBT(1896) + underline + Resources.StringTable.kuuppCnvBT(1908);
				}
				else
				{
					line = attribute.Substring(i * charsPerLine, charsPerLine);
				}
				// Each line sits 2 points above its rule, and lines step down 20 points, so line
				// i's text is at 762 − 20i and its rule at 760 − 20i.
				pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfGenerate.GetPageSize().Width / 2f, y + 2f - i * 20, 0f);
				pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f, y - i * 20, 0f);
			}
			// titleOffset is the extra height the title used beyond its first line; it stays 0 for
			// zero or one line.
			int titleOffset = 0;
			if (lineCount > 1)
			{
				titleOffset = (lineCount - 1) * 20;
			}
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 23f);
			int gap;
			if (lineCount <= 2)
			{
				gap = 100;
			}
			else
			{
				gap = 50;
			}
			// Worked example for a 3-line title: offset 40 and gap 50 give y = 670, so the heading
			// is drawn at 690, 18 points right of centre.
			y = y - titleOffset - gap;
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Resources.StringTable.kuuppCnvBT(1916), pdfGenerate.GetPageSize().Width / 2f + 18f, y + 20f, 0f);
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			int lineHeight = 14;
			// The first row's baseline is 140 points below y, which is 530 in the example; later
			// rows step down 142 points each.
			y -= 140f;
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8112), pdfGenerate.GetPageSize().Left + 20f, y, 0f);
			attribute = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(2600));
			charsPerLine = 15;
			// Values over 150 characters switch to 10 pt, 20 characters per line and 10-point
			// leading. Each block resets these three settings before its own check, so one long
			// value does not shrink the next.
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 87f, y, lineHeight);
			// The font goes back to 14 pt for the labels because the preceding value block may
			// have left it at 10.
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2062), pdfGenerate.GetPageSize().Left + 300f, y + 20f, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8196), pdfGenerate.GetPageSize().Left + 300f, y, 0f);
			attribute = xmlElement.GetAttribute(Resources.StringTable.kuuppCnvBT(2732));
			lineHeight = 14;
			charsPerLine = 15;
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 375f, y, lineHeight);
			y -= 142f;
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2132), pdfGenerate.GetPageSize().Left + 10f, y + 20f, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8272), pdfGenerate.GetPageSize().Left + 10f, y, 0f);
			attribute = row2LeftText;
			lineHeight = 14;
			charsPerLine = 15;
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 87f, y, lineHeight);
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2132), pdfGenerate.GetPageSize().Left + 295f, y + 20f, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8346), pdfGenerate.GetPageSize().Left + 295f, y, 0f);
			attribute = row2RightText;
			lineHeight = 14;
			charsPerLine = 15;
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 375f, y, lineHeight);
			y -= 142f;
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8422), pdfGenerate.GetPageSize().Left + 20f, y, 0f);
			attribute = row3LeftText;
			lineHeight = 14;
			charsPerLine = 15;
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 87f, y, lineHeight);
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(8496), pdfGenerate.GetPageSize().Left + 305f, y, 0f);
			attribute = row3RightText;
			lineHeight = 14;
			charsPerLine = 15;
			if (attribute.Length > 150)
			{
				pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				charsPerLine = 20;
				lineHeight = 10;
			}
			Cover_WH30.writeMultirow(pdfContentByte, attribute, charsPerLine, pdfGenerate.GetPageSize().Left + 375f, y, lineHeight);
			pdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			// The trailing strings start from 760 − titleOffset − gap − 150, which is 10 points
			// below the first row's baseline. The two 142-point steps keep that 10-point drop for
			// rows two and three.
			y = 760f - titleOffset - gap - 150f;
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2400), pdfGenerate.GetPageSize().Left + 160f, y, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2400), pdfGenerate.GetPageSize().Left + 440f, y, 0f);
			y -= 142f;
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2400), pdfGenerate.GetPageSize().Left + 130f, y, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2400), pdfGenerate.GetPageSize().Left + 450f, y, 0f);
			y -= 142f;
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2416), pdfGenerate.GetPageSize().Left + 130f, y, 0f);
			pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.kuuppCnvBT(2444), pdfGenerate.GetPageSize().Left + 425f, y, 0f);
			pdfContentByte.EndText();
		}

		/// <summary>
		/// Splits strTemp into chunks of num characters and draws them left-aligned at x, stacking
		/// upward. Chunk i goes at y + 2 + lineheight × (lineCount − i − 1), so the last chunk sits
		/// on the baseline and earlier chunks rise above it. An empty string draws nothing. num
		/// must be positive, because zero throws DivideByZeroException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			int lineCount = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					line = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
				}
				else
				{
					line = strTemp.Substring(i * num, num);
				}
				// For 40 characters at 15 per line with 14-point leading, the lines land at y +
				// 30, y + 16 and y + 2, and the last one holds 10 characters.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, x, y + 2f + lineheight * (lineCount - i - 1), 0f);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Cover_WH30()
		{
		}
	}
}
