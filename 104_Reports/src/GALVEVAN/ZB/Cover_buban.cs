/*
 * Draws a report cover page as absolutely positioned text on the PDF writer's direct content,
 * inside a new chapter. Values come from the SGD node and from the Sheji child of the first ZBWJ
 * node in the global cache, and each is paired with a fixed label from the string table. Long
 * values are cut into fixed-width character chunks, either inline for the title or through
 * writeMultirow. Every element below the title is shifted down by 20 points per title line, so the
 * layout makes room for a wrapped title.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace GALVEVAN.ZB
{
	public class Cover_buban
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, global::ElvaLio.GlobalCache globalCache)
		{
			XmlNode node;
			XmlElement xmlElement;
			Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(5060));
			pdfGenerate.AddInChapter(chapter, true);
			node = globalCache.ReadNode("/GCLData/SGD");
			xmlElement = (XmlElement)node;
			PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
			directContent.BeginText();
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			// The title is wrapped at 35 characters per line and num2 rounds up, so an
			// 80-character title gives 3 lines of 35, 35 and 10 characters, drawn at y = 762, 742
			// and 722.
			string text = xmlElement.GetAttribute(StringResources.StringTable.GetString(137304)) + StringResources.StringTable.GetString(137324);
			int num = 35;
			int num2 = ((text.Length % num == 0) ? (text.Length / num) : (text.Length / num + 1));
			int num3 = 0;
			for (num3 = 0; num3 < num2; num3++)
			{
				string text2 = "";
				if (num3 == num2 - 1)
				{
					// The last chunk takes the remainder, or a full 35 when the length divides
					// evenly, so Substring never reads past the end; an empty title gives zero
					// lines and leaves num3 at 0.
					text2 = text.Substring(num3 * num, ((text.Length % num != 0) ? (text.Length % num) : num));
				}
				else
				{
					text2 = text.Substring(num3 * num, num);
				}
				directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text2, pdfGenerate.GetPageSize().Width / 2f + 14f, 762 - num3 * 20, 0f);
			}
			directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
			text = StringResources.StringTable.GetString(137336);
			// After the loop num3 equals the number of title lines, so every y below is lowered by
			// 20 points per line; with the 3-line example everything moves down 60 points.
			writeMultirow(directContent, text, 29, pdfGenerate.GetPageSize().Width / 2f + 18f, 610 - num3 * 20, "");
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(137344), pdfGenerate.GetPageSize().Width / 2f - 50f, 595 - num3 * 20, 0f);
			string text3 = "";
			string text4 = "";
			string text5 = "";
			XmlNodeList xmlNodeList = globalCache.ReadNodes("/GCLData/ZBWJ");
			// Without a ZBWJ node or its Sheji child the three values stay empty, writeMultirow
			// draws nothing for them, and only their labels appear.
			if (xmlNodeList.Count > 0)
			{
				XmlNode xmlNode = xmlNodeList[0].SelectSingleNode("Sheji");
				if (xmlNode != null)
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode;
					text3 = xmlElement2.GetAttribute(StringResources.StringTable.GetString(137390));
					text4 = xmlElement2.GetAttribute(StringResources.StringTable.GetString(137424));
					text5 = xmlElement2.GetAttribute(StringResources.StringTable.GetString(137456));
				}
			}
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(137474), 70f, 430 - num3 * 20, 0f);
			text = text3;
			writeMultirow(directContent, text, 29, 125f, 430 - num3 * 20, StringResources.StringTable.GetString(137586));
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(137598), 70f, 310 - num3 * 20, 0f);
			text = text4;
			writeMultirow(directContent, text, 29, 125f, 310 - num3 * 20, StringResources.StringTable.GetString(137586));
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(137710), 70f, 200 - num3 * 20, 0f);
			text = text5;
			writeMultirow(directContent, text, 29, 150f, 200 - num3 * 20, StringResources.StringTable.GetString(137586));
			directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(137826), 70f, 100 - num3 * 20, 0f);
			text = xmlElement.GetAttribute(StringResources.StringTable.GetString(137942));
			writeMultirow(directContent, text, 29, 150f, 100 - num3 * 20, StringResources.StringTable.GetString(137586));
			// EndText closes the text block opened by BeginText; every ShowTextAligned call above
			// must fall between the two.
			directContent.EndText();
		}

		/// <summary>
		/// Splits strTemp into chunks of num characters and draws them upward from y: chunk i sits
		/// at y + 2 + 18 × (chunks − i − 1), so the first chunk is highest and the last lies 2
		/// points above y. For 60 characters at num 29, the chunks of 29, 29 and 2 are drawn at
		/// offsets 38, 20 and 2, and an empty string draws nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, string position)
		{
			int num2 = ((strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1));
			for (int i = 0; i < num2; i++)
			{
				string text = "";
				if (i == num2 - 1)
				{
					text = strTemp.Substring(i * num, ((strTemp.Length % num != 0) ? (strTemp.Length % num) : num));
				}
				else
				{
					text = strTemp.Substring(i * num, num);
				}
				// Alignment is 0 (left in iTextSharp) when position matches string-table entry
				// 137586, and 1 (center) otherwise.
				cb.ShowTextAligned((!(position == StringResources.StringTable.GetString(137586))) ? 1 : 0, text, x, y + 2f + 18 * (num2 - i - 1), 0f);
			}
		}
	}
}
