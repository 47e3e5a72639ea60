/*
 * Draws a cover page on the PDF direct content: a centred heading, the name from one cached XML
 * node wrapped into underlined 35-character lines, then two multi-row values and a date from a
 * second node. Each name line beyond the first adds 15 to top, and every later y subtracts top so
 * the items that follow slide down. A missing second node is tolerated. In that case all three
 * values stay empty, the value rows draw nothing and the date shows the placeholder.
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

	public class BDCover_20DE20
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter cellpaper = pdfGenerate.CreateChapter(StringTable.GetString(245888));
			pdfGenerate.AddInChapter(cellpaper, true);
			XmlNode xmlNodeBase = globalCache.ReadNode(StringTable.GetString(137638));
			XmlElement xmlElementBase = (XmlElement)xmlNodeBase;
			globalCache.strXMMC = xmlElementBase.GetAttribute(StringTable.GetString(137714));
			PdfContentByte _PdfContentByte = pdfGenerate.Pdfwriter.DirectContent;
			_PdfContentByte.BeginText();
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(245888), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, 800f, 0f);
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
					// Each extra name line shifts later content down 15 points. For example, a
					// 100-character name (35, 35, 30) gives top 30 and puts the heading at y 600.
					top += 15;
				}
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strOut, (float)pdfGenerate.GetPageSize().Width / 2f, 762 - i * 20, 0f);
				_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strGDHT, (float)pdfGenerate.GetPageSize().Width / 2f, 760 - i * 20, 0f);
			}
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(199302), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, 630 - top, 0f);
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			XmlNode xmlNode = globalCache.ReadNode(StringTable.GetString(245732));
			XmlElement xmlElement2 = (XmlElement)xmlNode;
			string strYSFXDX = string.Empty;
			string strCBRDX = string.Empty;
			string strQFRQ = string.Empty;
			if (xmlElement2 != null)
			{
				strYSFXDX = xmlElement2.GetAttribute(StringTable.GetString(137802));
				strCBRDX = xmlElement2.GetAttribute(StringTable.GetString(137812));
				strQFRQ = xmlElement2.GetAttribute(StringTable.GetString(137910));
			}
			// The label sits at Height - 400 - top, and the values are left-aligned at x 140, 26
			// per row, stacking upward from Height - 396 - top. The second pair is drawn 200
			// points lower.
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138524), 50f, (float)pdfGenerate.GetPageSize().Height - 400f - top, 0f);
			WriteMultirow(_PdfContentByte, strYSFXDX, 26, 140f, (float)pdfGenerate.GetPageSize().Height - 398f - top, 15);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringTable.GetString(138660), 50f, (float)pdfGenerate.GetPageSize().Height - 600f - top, 0f);
			WriteMultirow(_PdfContentByte, strCBRDX, 26, 140f, (float)pdfGenerate.GetPageSize().Height - 598f - top, 15);
			// The catch branch only runs when strQFRQ was non-empty, which requires xmlElement2 to
			// have been non-null, so re-reading its attribute there uses an existing element.
			if (strQFRQ != "")
			{
				try
				{
					strQFRQ = Convert.ToDateTime(strQFRQ).ToString(StringTable.GetString(1468));
				}
				catch
				{
					strQFRQ = xmlElement2.GetAttribute(StringTable.GetString(137910));
				}
			}
			else
			{
				strQFRQ = StringTable.GetString(138294);
			}
			// The date string is drawn alone at x 50, with no label prefix.
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strQFRQ, 50f, (float)pdfGenerate.GetPageSize().Height - 710f - top, 0f);
			_PdfContentByte.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
			// The 10-point captions are centred 20 points below each label row (420 against 400,
			// and 620 against 600).
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(954), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, (float)pdfGenerate.GetPageSize().Height - 420f - top, 0f);
			_PdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringTable.GetString(954), (float)pdfGenerate.GetPageSize().Width / 2f + 18f, (float)pdfGenerate.GetPageSize().Height - 620f - top, 0f);
			_PdfContentByte.EndText();
		}

		/// <summary>
		/// For example, 30 characters at 26 per row give strlen 2, with chunks of 26 and 4 drawn at
		/// y+17 and y+2 for lineheight 15. num must be positive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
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
