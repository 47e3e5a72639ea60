/*
 * Draws a cover page into the PDF by reading two XML nodes from the global cache and placing their
 * attribute values at fixed coordinates on the writer's direct content. WriteCover first creates
 * and adds a chapter, then stores one attribute in the cache's strXMMC field, so later readers of
 * the cache see that value. Long values are split into fixed-width chunks. The title and the
 * amount's converted text each push a running vertical offset down, and everything drawn after
 * them is shifted by it. All text is drawn between a single BeginText and EndText pair, with
 * labels and the date format taken from StringTable.
 */
using Resources;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace DocumentCovers
{
	public class BDCover_FY_BH
	{
		/// <summary>
		/// The chapter is created and added before any drawing; all later positions are absolute
		/// page coordinates in points, from the bottom-left corner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			string amount = string.Empty;
			Chapter chapter = pdfGenerate.CreateChapter(StringTable.Get(12250));
			pdfGenerate.AddInChapter(chapter, true);
			XmlNode node = globalCache.ReadNode(StringTable.Get(10388));
			// The cast yields null when ReadNode returns null and throws InvalidCastException for
			// a non-element node. GetAttribute is called on the result directly, so this node must
			// be present, unlike the detail node read next.
			XmlElement element = (XmlElement)node;
			// GetAttribute returns an empty string for an absent attribute, so strXMMC is never
			// null here, which the Length arithmetic in the title loop relies on.
			globalCache.strXMMC = element.GetAttribute(StringTable.Get(9790));
			node = globalCache.ReadNode(StringTable.Get(10432));
			XmlElement detailElement = (XmlElement)node;
			// Each detail value becomes empty through ?? only when the node itself is missing. A
			// present node that lacks an attribute also yields empty through GetAttribute, so with
			// the node present but no amount attribute, amount is empty rather than the fallback
			// text.
			string strXMJL = detailElement?.GetAttribute(StringTable.Get(10536)) ?? "";
			string strJLFZR = detailElement?.GetAttribute(StringTable.Get(12508)) ?? "";
			string strJLFZRDH = detailElement?.GetAttribute(StringTable.Get(10564)) ?? "";
			string strJLLXR = detailElement?.GetAttribute(StringTable.Get(12624)) ?? "";
			// When the detail node is missing, the amount falls back to a fixed table string
			// instead of an empty one.
			amount = (detailElement?.GetAttribute(StringTable.Get(187870)) ?? StringTable.Get(2338));
			string strJLLXRDH = detailElement?.GetAttribute(StringTable.Get(12748)) ?? "";
			string strJLLXREMail = detailElement?.GetAttribute(StringTable.Get(12860)) ?? "";
			string startDate = detailElement?.GetAttribute(StringTable.Get(10588)) ?? "";
			// A date that parses (using the current culture) is rewritten with the StringTable
			// format; text that fails to parse is kept as it stands.
			if (startDate != "")
			{
				DateTime result = default(DateTime);
				if (DateTime.TryParse(startDate, out result))
				{
					startDate = result.ToString(StringTable.Get(8592));
				}
			}
			string endDate = detailElement?.GetAttribute(StringTable.Get(12906)) ?? "";
			if (endDate != "")
			{
				DateTime result2 = default(DateTime);
				if (DateTime.TryParse(endDate, out result2))
				{
					endDate = result2.ToString(StringTable.Get(8592));
				}
			}
			PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
			directContent.BeginText();
			directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 17f);
			string source = globalCache.strXMMC;
			// offset accumulates the height taken by the wrapped title and amount lines; every
			// later y coordinate subtracts it so the rest of the page moves down.
			int offset = 0;
			int lineLength = 25;
			// Ceiling of length over 25: a 60-character name gives 60/25+1 = 3 lines of 25, 25 and
			// 10 characters, a 50-character name gives exactly 2, and an empty one gives 0, so
			// nothing is drawn and offset stays 0.
			int lineCount = (source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1);
			string underline = "".PadLeft(lineLength * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					// The last chunk takes the remainder, or a full 25 when the length is an exact
					// multiple, so Substring stays inside the string.
					line = source.Substring(i * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
					// Only the last line's underline gets the two StringTable strings around its
					// 50 underscores, because this is the last use of underline in the loop.
					underline = StringTable.Get(526) + underline + StringTable.Get(538);
				}
				else
				{
					line = source.Substring(i * lineLength, lineLength);
				}
				// Title lines step down 30 points from a fixed 762 rather than from the page
				// height. Each underline is drawn 2 points below its line at the same centre, 18
				// points right of the page middle.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfGenerate.GetPageSize().Width / 2f + 18f, 762 - i * 30, 0f);
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f + 18f, 760 - i * 30, 0f);
				// Each title line adds 30, matching the 30-point step, so a 3-line title moves
				// everything below by 90.
				offset += 30;
			}
			directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.Get(187902), pdfGenerate.GetPageSize().Width / 2f + 18f, pdfGenerate.GetPageSize().Height - 100f - offset, 0f);
			directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(187924), pdfGenerate.GetPageSize().Left + 30f, pdfGenerate.GetPageSize().Height - 120f - offset, 0f);
			// The amount sits at 118, 2 points above its label's baseline at 120 in the same row.
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, amount, pdfGenerate.GetPageSize().Left + 180f, pdfGenerate.GetPageSize().Height - 118f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(188042), pdfGenerate.GetPageSize().Left + 30f, pdfGenerate.GetPageSize().Height - 150f - offset, 0f);
			// The words form is built from the same amount text drawn in figures above, so the two
			// always come from one value. Text that is not numeric gives no words form.
			decimal amountValue;
			source = decimal.TryParse(amount, out amountValue) ? PDFCommon.MoneyChange(amountValue) : "";
			lineLength = 22;
			// Chunks of 22 characters. An amount that does not parse leaves source empty, so no
			// lines are drawn and offset is unchanged.
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			// 44 underscores plus a StringTable suffix, drawn under every chunk rather than only
			// the last.
			underline = "".PadLeft(lineLength * 2, '_') + StringTable.Get(106052);
			for (int j = 0; j < lineCount; j++)
			{
				string line = "";
				if (j == lineCount - 1)
				{
					line = source.Substring(j * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(j * lineLength, lineLength);
				}
				// x is 180 from the page edge rather than Left + 180. The first chunk sits at 148,
				// 2 points above its label at 150, and each further chunk drops 20 because offset
				// grows by 20 per iteration.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, 180f, pdfGenerate.GetPageSize().Height - 148f - offset, 0f);
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, underline, 180f, pdfGenerate.GetPageSize().Height - 150f - offset, 0f);
				offset += 20;
			}
			// The remaining fields form a two-column grid at 12 points: labels at Left + 62 and
			// Left + 315, values near Left + 125 and Left + 390, all shifted by offset.
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 12f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12258), pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 290f - offset, 0f);
			source = strXMJL;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int k = 0; k < lineCount; k++)
			{
				string line = "";
				if (k == lineCount - 1)
				{
					line = source.Substring(k * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(k * lineLength, lineLength);
				}
				// These chunks do not change offset; the block grows upward instead. A
				// 40-character value gives 3 chunks whose lines sit 30, 15 and 0 points above the
				// 288 line, so the last line stays level with its label at 290.
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 125f, pdfGenerate.GetPageSize().Height - 288f + (lineCount - 1) * 15 - k * 15 - offset, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12338), pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 290f - offset, 0f);
			source = strJLFZRDH;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int l = 0; l < lineCount; l++)
			{
				string line = "";
				if (l == lineCount - 1)
				{
					line = source.Substring(l * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(l * lineLength, lineLength);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 390f, pdfGenerate.GetPageSize().Height - 288f + (lineCount - 1) * 15 - l * 15 - offset, 0f);
			}
			// The same StringTable label heads both columns of this row, with a different label in
			// each column 20 points below. Values sit on that lower line at 428.
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12418), pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 410f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12432), pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 430f - offset, 0f);
			source = strJLFZR;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int m = 0; m < lineCount; m++)
			{
				string line = "";
				if (m == lineCount - 1)
				{
					line = source.Substring(m * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(m * lineLength, lineLength);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 130f, pdfGenerate.GetPageSize().Height - 428f + (lineCount - 1) * 15 - m * 15 - offset, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12418), pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 410f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12544), pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 430f - offset, 0f);
			source = strJLLXR;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int n = 0; n < lineCount; n++)
			{
				string line = "";
				if (n == lineCount - 1)
				{
					line = source.Substring(n * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(n * lineLength, lineLength);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 390f, pdfGenerate.GetPageSize().Height - 428f + (lineCount - 1) * 15 - n * 15 - offset, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12668), pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 570f - offset, 0f);
			source = strJLLXRDH;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int p = 0; p < lineCount; p++)
			{
				string line = "";
				if (p == lineCount - 1)
				{
					line = source.Substring(p * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(p * lineLength, lineLength);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 125f, pdfGenerate.GetPageSize().Height - 568f + (lineCount - 1) * 15 - p * 15 - offset, 0f);
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12780), pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 570f - offset, 0f);
			source = strJLLXREMail;
			lineLength = 15;
			lineCount = ((source.Length % lineLength == 0) ? (source.Length / lineLength) : (source.Length / lineLength + 1));
			underline = "".PadLeft(lineLength * 2, '_');
			for (int q = 0; q < lineCount; q++)
			{
				string line = "";
				if (q == lineCount - 1)
				{
					line = source.Substring(q * lineLength, (source.Length % lineLength != 0) ? (source.Length % lineLength) : lineLength);
				}
				else
				{
					line = source.Substring(q * lineLength, lineLength);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, line, pdfGenerate.GetPageSize().Left + 390f, pdfGenerate.GetPageSize().Height - 568f + (lineCount - 1) * 15 - q * 15 - offset, 0f);
			}
			// A start date that parsed earlier was already reformatted, so this parse works on the
			// formatted text. Unparsed text is appended after the label as it stands, and an empty
			// date leaves the label alone.
			source = startDate;
			if (source.Length == 0)
			{
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12892), pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 610f - offset, 0f);
			}
			else
			{
				DateTime result3 = default(DateTime);
				if (DateTime.TryParse(source, out result3))
				{
					source = result3.ToString(StringTable.Get(8592));
				}
				string dateLine = StringTable.Get(12892) + source;
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, dateLine, pdfGenerate.GetPageSize().Left + 62f, pdfGenerate.GetPageSize().Height - 610f - offset, 0f);
			}
			// Same handling as the start date, in the right column of the 610 row.
			source = endDate;
			if (source.Length == 0)
			{
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12944), pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 610f - offset, 0f);
			}
			else
			{
				DateTime result4 = default(DateTime);
				if (DateTime.TryParse(source, out result4))
				{
					source = result4.ToString(StringTable.Get(8592));
				}
				string dateLine2 = StringTable.Get(12944) + source;
				directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, dateLine2, pdfGenerate.GetPageSize().Left + 315f, pdfGenerate.GetPageSize().Height - 610f - offset, 0f);
			}
			// Drawn at 630, 20 points below the date row, near the right side.
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(188170), pdfGenerate.GetPageSize().Left + 500f, pdfGenerate.GetPageSize().Height - 630f - offset, 0f);
			// The 10-point texts land 10 points below each row's label line (300, 440 and 580
			// under 290, 430 and 570). The same text at 440 is repeated under both columns.
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(1456), pdfGenerate.GetPageSize().Left + 160f, pdfGenerate.GetPageSize().Height - 300f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12968), pdfGenerate.GetPageSize().Left + 400f, pdfGenerate.GetPageSize().Height - 300f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12990), pdfGenerate.GetPageSize().Left + 160f, pdfGenerate.GetPageSize().Height - 440f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(12990), pdfGenerate.GetPageSize().Left + 410f, pdfGenerate.GetPageSize().Height - 440f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(13008), pdfGenerate.GetPageSize().Left + 138f, pdfGenerate.GetPageSize().Height - 580f - offset, 0f);
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.Get(13036), pdfGenerate.GetPageSize().Left + 410f, pdfGenerate.GetPageSize().Height - 580f - offset, 0f);
			// Closes the one text object opened before the title; every ShowTextAligned call above
			// must fall between BeginText and this call.
			directContent.EndText();
		}
	}
}
