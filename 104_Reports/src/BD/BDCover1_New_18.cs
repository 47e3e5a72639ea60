/*
 * Draws a cover page directly on the PDF content stream. It reads a name from one cached XML node
 * and wraps it into underlined 35-character lines, then draws a heading, two labelled multi-row
 * values and a date taken from a second node. top collects 20 points per extra name line and then
 * loses 50, and every later y subtracts it, so later items shift with the name's length. Positions
 * below the heading are measured down from the page height, and writeMultirow here left-aligns its
 * rows.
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

	public class BDCover1_New_18
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter cellpaper = pdfGenerate.CreateChapter(StringTable.GetString(198590));
			pdfGenerate.AddInChapter(cellpaper, true);
			XmlNode xmlNodeBase = globalCache.ReadNode(StringTable.GetString(12738));
			XmlElement xmlElementBase = (XmlElement)xmlNodeBase;
			globalCache.strXMMC = xmlElementBase.GetAttribute(StringTable.GetString(138460));
			PdfContentByte _PdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
			_PdfContentByte.BeginText();
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			string strTemp = globalCache.strXMMC;
			int modbyStr = 35;
			int top = 0;
			int num2 = (strTemp.Length % modbyStr == 0) ? (strTemp.Length / modbyStr) : (strTemp.Length / modbyStr + 1);
			string strGDHT = "".PadLeft(modbyStr * 2, '_');
			for (int i = 0; i < num2; i++)
			{
				string strOut = "";
				if (i == num2 - 1)
				{
					strOut = strTemp.Substring(i * modbyStr, (strTemp.Length % modbyStr != 0) ? (strTemp.Length % modbyStr) : modbyStr);
					strGDHT = StringTable.GetString(362) + strGDHT + StringTable.GetString(374);
				}
				else
				{
					strOut = strTemp.Substring(i * modbyStr, modbyStr);
					top += 20;
				}
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strOut, (float)pdfGenerate.GetPageSize().Width / 2f, 762 - i * 20, 0f);
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strGDHT, (float)pdfGenerate.GetPageSize().Width / 2f, 760 - i * 20, 0f);
			}
			// Subtracting 50 moves everything after the name up. With a one-line name top is -50,
			// so the heading at 630 - top lands at y 680, and each extra name line brings it 20
			// lower.
			top -= 50;
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(199302), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, 630 - top, 0f);
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			XmlNode xmlNode = globalCache.ReadNode(StringTable.GetString(246268));
			XmlElement xmlElement2 = (XmlElement)xmlNode;
			strTemp = xmlElement2.GetAttribute(StringTable.GetString(138514));
			// The label sits at Height - 400 - top. The value rows start 2 points higher and stack
			// upward from Height - 396 - top, with 26 characters per row at 15-point spacing.
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138524), 50f, (float)pdfGenerate.GetPageSize().Height - 400f - top, 0f);
			writeMultirow(_PdfContentByte, strTemp, 26, 140f, (float)pdfGenerate.GetPageSize().Height - 398f - top, 15);
			strTemp = xmlElement2.GetAttribute(StringTable.GetString(138646));
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138660), 50f, (float)pdfGenerate.GetPageSize().Height - 570f - top, 0f);
			writeMultirow(_PdfContentByte, strTemp, 26, 140f, (float)pdfGenerate.GetPageSize().Height - 568f - top, 15);
			// Same date rule as the other covers: a non-empty value is reformatted when it parses,
			// the raw text is kept if parsing throws, and a placeholder is used when the value is
			// empty.
			string strFinishTime = xmlElement2.GetAttribute(StringTable.GetString(138778));
			if (strFinishTime != "")
			{
				try
				{
					strFinishTime = Convert.ToDateTime(strFinishTime).ToString(StringTable.GetString(1468));
				}
				catch
				{
					strFinishTime = xmlElement2.GetAttribute(StringTable.GetString(138778));
				}
			}
			else
			{
				strFinishTime = StringTable.GetString(138294);
			}
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138790) + strFinishTime, 50f, (float)pdfGenerate.GetPageSize().Height - 720f - top, 0f);
			// The 10-point captions are centred 15 points below each label row (415 against 400,
			// and 585 against 570).
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(954), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, (float)pdfGenerate.GetPageSize().Height - 415f - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(954), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, (float)pdfGenerate.GetPageSize().Height - 585f - top, 0f);
			_PdfContentByte.EndText();
		}

		/// <summary>
		/// Chunks text like the other covers, but left-aligns at x with an integer line height. For
		/// example, 60 characters at 26 per row give chunks of 26, 26 and 8, drawn at y+32, y+17
		/// and y+2 for lineheight 15.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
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
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, cellText2, x, y + 2f + lineheight * (float)(strlen - cellCount2 - 1), 0f);
			}
		}
	}
}
