/*
 * Draws a cover page as the opening chapter of the PDF, writing text straight onto the page's
 * direct content between one BeginText and one EndText call, with every piece placed by absolute
 * coordinates from a running currY that moves down the page. Strings come from StringTable and
 * attributes come from two nodes read through globalCache. The value drawn in the second block and
 * the final date-like value are also stored back on globalCache. writeMultirow splits a string
 * into fixed-length chunks and stacks them upward from a baseline.
 */
using System;
using System.Xml;
using iTextSharp.text.pdf;

namespace CYNONEX.BD
{
	public class BDCover_10New
	{
		public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			string resultValue = string.Empty;
			XmlNode node;
			XmlElement projectNode;
			iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(StringTable.GetString(13730));
			pdfGenerate.AddInChapter(chapter, true);
			node = globalCache.ReadNode(StringTable.GetString(14328));
			projectNode = (XmlElement)node;
			PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
			cb.BeginText();
			float currY = 760F;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
			// The cast above and this GetAttribute call assume ReadNode returned an element; a
			// null node raises a NullReferenceException here.
			resultValue = projectNode.GetAttribute(StringTable.GetString(614));

			// Project title, wrapped and underlined
			int charsPerLine = 35;
			// Ceiling division: an 80-character title gives 80/35 = 2, plus 1 for the remainder
			// 10, so 3 lines; an empty title gives 0 lines and draws nothing.
			int lineCount = resultValue.Length % charsPerLine == 0 ? resultValue.Length / charsPerLine : resultValue.Length / charsPerLine + 1;
			string underline = "".PadLeft(charsPerLine * 2, '_');
			for (int i = 0; i < lineCount; i++)
			{
				string line = "";
				if (i == lineCount - 1)
				{
					// The last chunk takes the remainder, or a full 35 characters when the length
					// divides evenly, so Substring never runs past the end.
					line = resultValue.Substring(i * charsPerLine, resultValue.Length % charsPerLine != 0 ? resultValue.Length % charsPerLine : charsPerLine);
					// The underline variable outlives the loop, but this branch runs only on the
					// last pass, so it is wrapped exactly once.
					underline = StringTable.GetString(2836) + underline + StringTable.GetString(2848);
				}
				else
				{
					line = resultValue.Substring(i * charsPerLine, charsPerLine);
				}
				// Each line sits 2 points above its underline, and every line steps 20 points
				// lower.
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfGenerate.GetPageSize().Width / 2f, currY + 2f - i * 20, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f, currY - i * 20, 0);
			}
			int extraHeight = 0;
			if (lineCount > 1)
			{
				// With 3 lines, the next element moves down an extra 40 points.
				extraHeight = (lineCount - 1) * 20;
			}

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
			int gap = 0;
			if (lineCount <= 2)
			{
				gap = 100;
			}
			else
			{
				gap = 50;
			}
			currY = currY - extraHeight - gap;
			cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(13730), pdfGenerate.GetPageSize().Width / 2f + 18f, currY, 0);
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
			currY -= 80F;
			cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(14342), pdfGenerate.GetPageSize().Width / 2f + 18f, currY + 2f, 0);

			node = globalCache.ReadNode(StringTable.GetString(14356));
			// Casting a null node yields null, so every use of ndTBDW below checks node first.
			XmlElement ndTBDW = (XmlElement)node;
			currY -= 108F;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(4230), 450, currY, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14380), 30, currY, 0);
			if (node != null)
			{
				resultValue = ndTBDW.GetAttribute(StringTable.GetString(14492));
			}
			else
			{
				resultValue = "";
			}
			globalCache.strTBDW = resultValue;
			// Values over 120 characters switch to 10-point text in 30-character rows with
			// 10-point spacing. Shorter values keep the 15-point font set above but wrap at 20
			// characters with 14-point spacing.
			if (resultValue.Length > 120)
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
				writeMultirow(cb, resultValue, 30, 150F, currY, 10);
			}
			else
			{
				writeMultirow(cb, resultValue, 20, 150F, currY, 14);
			}

			currY -= 108F;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(13986), 30, currY + 20, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14502), 30, currY, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14288), 450, currY, 0);
			if (node != null)
			{
				resultValue = ndTBDW.GetAttribute(StringTable.GetString(14608));
			}
			else
			{
				resultValue = "";
			}
			if (resultValue.Length > 120)
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
				writeMultirow(cb, resultValue, 30, 150F, currY, 10);
			}
			else
			{
				writeMultirow(cb, resultValue, 20, 150F, currY, 14);
			}

			currY -= 108F;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
			// This block draws only labels and no attribute value.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14634), 30, currY + 20, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14656), 30, currY, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14304), 450, currY, 0);

			currY -= 108F;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(14764), 30, currY, 0);
			string bidDate = "";
			if (node != null)
			{
				bidDate = ndTBDW.GetAttribute(StringTable.GetString(14874));
			}
			else
			{
				bidDate = "";
			}
			// An empty value is replaced by a fixed StringTable string. Otherwise the value is
			// reformatted with the StringTable format.
			if (bidDate.Length == 0)
			{
				bidDate = StringTable.GetString(3046);
			}
			else
			{
				try
				{
					bidDate = System.Convert.ToDateTime(bidDate).ToString(StringTable.GetString(3068));
				}
				catch
				{
					// not a date: the raw value is kept
				}
			}
			resultValue = bidDate;
			// globalCache receives the formatted or fallback value, not the raw attribute.
			globalCache.TbrDFSS = bidDate;
			writeMultirow(cb, resultValue, 20, 150F, currY, 14);
			cb.EndText();
		}

		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			// Rows are stacked upward: with 45 characters and num 20 there are 3 rows, row 0 drawn
			// at y+2+2·lineheight and the last row at y+2. Long text therefore grows up from y
			// rather than down.
			int rowCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
			for (int row = 0; row < rowCount; row++)
			{
				string text = "";
				if (row == rowCount - 1)
				{
					text = strTemp.Substring(row * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
				}
				else
				{
					text = strTemp.Substring(row * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, x, y + 2f + lineheight * (rowCount - row - 1), 0);
			}
		}
	}
}
