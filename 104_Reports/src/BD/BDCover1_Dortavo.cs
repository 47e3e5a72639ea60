/*
 * Draws one cover page for a report straight onto the PDF writer's direct content, using absolute
 * coordinates rather than flowing paragraphs. WriteCover reads a name from one cached XML node and
 * several attributes from a second, normalises two date attributes, and then places labels and
 * values inside one BeginText/EndText block. The name is wrapped into fixed-width underlined
 * lines, and each extra line adds 20 to top. Every later y subtracts top, so the rest of the page
 * slides down as the name grows. Longer field values are split by writeMultirow into stacked rows,
 * switching to a 10-point font past a length threshold and back to 15 afterwards.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using StringResources;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
namespace BD
{

	public class BDCover1_Dortavo
	{
		/// <summary>
		/// Field values come from XmlElement.GetAttribute, which returns an empty string for an
		/// absent attribute, so each field below holds at least an empty string and an absent value
		/// simply draws no rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string strJGJE = string.Empty;
			// The same string-table entry also serves as the centred heading drawn at y 800 once
			// text drawing starts.
			Chapter cellpaper = pdfGenerate.CreateChapter(StringTable.GetString(245810));
			pdfGenerate.AddInChapter(cellpaper, true);
			XmlNode xmlNodeBase = globalCache.ReadNode(StringTable.GetString(276));
			XmlElement xmlElementBase = (XmlElement)xmlNodeBase;
			// The name is stored on globalCache rather than in a local, so it stays available
			// through the shared cache after this method returns; it is read back below for
			// wrapping.
			globalCache.strXMMC = xmlElementBase.GetAttribute(StringTable.GetString(1010));
			XmlNode xmlNode = globalCache.ReadNode(StringTable.GetString(245836));
			XmlElement xmlElement2 = (XmlElement)xmlNode;
			strJGJE = xmlElement2.GetAttribute(StringTable.GetString(155816));
			string strZYHTFZRA = xmlElement2.GetAttribute(StringTable.GetString(614));
			string strZYHTFZRB = xmlElement2.GetAttribute(StringTable.GetString(138898));
			string strTBRA = xmlElement2.GetAttribute(StringTable.GetString(744));
			string strTBRB = xmlElement2.GetAttribute(StringTable.GetString(138908));
			string strTBRQA = xmlElement2.GetAttribute(StringTable.GetString(894));
			// Both date attributes follow the same rule. A non-empty value is parsed with
			// Convert.ToDateTime under the current culture and reformatted with the table's format
			// string. If parsing throws, the raw attribute text is kept. An empty value is
			// replaced with a fixed placeholder string.
			if (strTBRQA != "")
			{
				try
				{
					strTBRQA = Convert.ToDateTime(strTBRQA).ToString(StringTable.GetString(1468));
				}
				catch
				{
					strTBRQA = xmlElement2.GetAttribute(StringTable.GetString(894));
				}
			}
			else
			{
				strTBRQA = StringTable.GetString(138294);
			}
			string strTBRQB = xmlElement2.GetAttribute(StringTable.GetString(138922));
			if (strTBRQB != "")
			{
				try
				{
					strTBRQB = Convert.ToDateTime(strTBRQB).ToString(StringTable.GetString(1468));
				}
				catch
				{
					strTBRQB = xmlElement2.GetAttribute(StringTable.GetString(138922));
				}
			}
			else
			{
				strTBRQB = StringTable.GetString(138294);
			}
			string strLXDHA = xmlElement2.GetAttribute(StringTable.GetString(884));
			string strLXDHB = xmlElement2.GetAttribute(StringTable.GetString(133088));
			// Everything from here to EndText is written as text operators on the page's content
			// stream, and a font must be set before the first ShowTextAligned in the block.
			PdfContentByte _PdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
			_PdfContentByte.BeginText();
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(245810), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, 800f, 0f);
			_PdfContentByte.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 15f);
			string strTemp = globalCache.strXMMC;
			// Wrap width for the name is 35 characters per line at 15 points, or 55 per line at 10
			// points once the name exceeds 140 characters.
			int modbyStr = 35;
			if (strTemp.Length > 140)
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				modbyStr = 55;
			}
			int top = 0;
			// Ceiling division gives the line count. For example, an 80-character name at 35 per
			// line yields 3 lines of 35, 35 and 10, while an empty name yields 0 and draws neither
			// text nor underline.
			int num2 = (strTemp.Length % modbyStr == 0) ? (strTemp.Length / modbyStr) : (strTemp.Length / modbyStr + 1);
			// The underline run is twice the wrap width in underscores (70 or 110) and is drawn 2
			// points below each name line; only the last line gets the extra table strings on
			// either side.
			string strGDHT = "".PadLeft(modbyStr * 2, '_');
			for (int i = 0; i < num2; i++)
			{
				string strOut = "";
				if (i == num2 - 1)
				{
					// The last chunk length is the remainder, or a full width when the length
					// divides evenly, so Substring stays within the string.
					strOut = strTemp.Substring(i * modbyStr, (strTemp.Length % modbyStr != 0) ? (strTemp.Length % modbyStr) : modbyStr);
					strGDHT = StringTable.GetString(362) + strGDHT + StringTable.GetString(374);
				}
				else
				{
					strOut = strTemp.Substring(i * modbyStr, modbyStr);
					// top grows by 20 for every line except the last, matching the 20-point line
					// step. Three name lines give top 40 and push all later content down 40
					// points.
					top += 20;
				}
				// Lines step down 20 points from y 762 whether the 15- or the 10-point font is
				// active.
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strOut, (float)pdfGenerate.GetPageSize().Width / 2f, 762 - i * 20, 0f);
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strGDHT, (float)pdfGenerate.GetPageSize().Width / 2f, 760 - i * 20, 0f);
			}
			_PdfContentByte.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 26f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(245492), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, 730 - top, 0f);
			_PdfContentByte.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(245530), (float)pdfGenerate.GetPageSize().Width / 2f + 3f, 710 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strJGJE, (float)pdfGenerate.GetPageSize().Left + 300f, 710 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(245626), (float)pdfGenerate.GetPageSize().Width / 2f + 3f, 678 - top, 0f);
			// An empty or non-numeric amount leaves the amount in words blank.
			decimal decJGJE;
			strTemp = decimal.TryParse(strJGJE, out decJGJE) ? Alvorio.ZTB.Core.PDFCommon.MoneyChange(decJGJE) : "";
			// Up to 36 characters, the amount in words is drawn in the current 15-point font at 18
			// characters per row with 14.5-point spacing. Longer text switches to 10 points, 26
			// per row and 10-point spacing. In both cases the rows stack upward from y 678 - top.
			if (strTemp.Length <= 36)
			{
				writeMultirow(_PdfContentByte, strTemp, 18, (float)pdfGenerate.GetPageSize().Width / 2f + 70f, 678 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 26, (float)pdfGenerate.GetPageSize().Width / 2f + 70f, 678 - top, 10f);
			}
			// Each long-text branch lowers the font to 10, so the size is set back to 15 before
			// every following label; dropping one reset would shrink the labels after it.
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(137952), (float)pdfGenerate.GetPageSize().Left + 25f, 530 - top, 0f);
			strTemp = strZYHTFZRA;
			// The six party fields share one threshold: up to 130 characters they use 13 per row
			// at 14.5 spacing, and beyond that 19 per row at 10 points. For example, a
			// 30-character value gives rows of 13, 13 and 4, with the first drawn 29 points above
			// the last.
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 203f, 530 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 203f, 530 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138022), (float)pdfGenerate.GetPageSize().Left + 300f, 530 - top, 0f);
			strTemp = strZYHTFZRB;
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 480f, 530 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 480f, 530 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			// The same two labels are drawn in both columns, at x 25 on the left and at x 300 on
			// the right.
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(6702), (float)pdfGenerate.GetPageSize().Left + 25f, 393 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138088), (float)pdfGenerate.GetPageSize().Left + 25f, 373 - top, 0f);
			strTemp = strTBRA;
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 203f, 373 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 203f, 373 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(6702), (float)pdfGenerate.GetPageSize().Left + 300f, 393 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138088), (float)pdfGenerate.GetPageSize().Left + 300f, 373 - top, 0f);
			strTemp = strTBRB;
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 478f, 373 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 480f, 373 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138154), (float)pdfGenerate.GetPageSize().Left + 25f, 216 - top, 0f);
			strTemp = strLXDHA;
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 203f, 216 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 203f, 216 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138224), (float)pdfGenerate.GetPageSize().Left + 300f, 216 - top, 0f);
			strTemp = strLXDHB;
			if (strTemp.Length <= 130)
			{
				writeMultirow(_PdfContentByte, strTemp, 13, (float)pdfGenerate.GetPageSize().Left + 480f, 216 - top, 14.5f);
			}
			else
			{
				_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				writeMultirow(_PdfContentByte, strTemp, 19, (float)pdfGenerate.GetPageSize().Left + 480f, 216 - top, 10f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			// Each formatted date or placeholder is appended directly after its label string at y
			// 98 - top.
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(12086) + strTBRQA, (float)pdfGenerate.GetPageSize().Left + 25f, 98 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138318) + strTBRQB, (float)pdfGenerate.GetPageSize().Left + 300f, 98 - top, 0f);
			// The 10-point captions are drawn last, 11 points under the value rows they sit beside
			// (519, 362 and 205 against 530, 373 and 216).
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(954), (float)pdfGenerate.GetPageSize().Left + 172f, 519 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138340), (float)pdfGenerate.GetPageSize().Left + 440f, 519 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138362), (float)pdfGenerate.GetPageSize().Left + 172f, 362 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138362), (float)pdfGenerate.GetPageSize().Left + 440f, 362 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138380), (float)pdfGenerate.GetPageSize().Left + 138f, 205 - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138408), (float)pdfGenerate.GetPageSize().Left + 410f, 205 - top, 0f);
			// This closes the text block opened by BeginText and must run once after the final
			// ShowTextAligned.
			_PdfContentByte.EndText();
		}

		/// <summary>
		/// Splits strTemp into chunks of num characters and centres each on x. The chunks stack
		/// upward so the last one sits at y + 2 and each earlier one is lineheight higher. num must
		/// be positive, and an empty string draws nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
		{
			// For example, 40 characters with num 18 give strlen 3, with chunks of 18, 18 and 4
			// drawn at y+2+2*lineheight, y+2+lineheight and y+2.
			int strlen = (strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1);
			for (int cellCount2 = 0; cellCount2 < strlen; cellCount2++)
			{
				string cellText2 = "";
				if (cellCount2 == strlen - 1)
				{
					cellText2 = strTemp.Substring(cellCount2 * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
				}
				else
				{
					cellText2 = strTemp.Substring(cellCount2 * num, num);
				}
				// The factor (strlen - cellCount2 - 1) counts the rows still below this chunk, so
				// the block grows up from a fixed baseline instead of down.
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, cellText2, x, y + 2f + lineheight * (strlen - cellCount2 - 1), 0f);
			}
		}
	}
}
