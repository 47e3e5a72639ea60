/*
 * Draws a cover page by creating a chapter and then writing text straight onto the writer's direct
 * content at fixed coordinates, using attributes of one XML element read from the cache. Strings
 * are broken into lines by character count, not by measured width: 35 characters for the first
 * block and 29 through ShowWrappedText. The first block's line count, left in i, moves every later
 * item down 20 points per line, so the whole page shifts together when that text wraps.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Xml;
using ElvaLio;

using iTextSharp.text;

using iTextSharp.text.pdf;

namespace CoverPageRendering {
    class CoverPageWriter {
        //添加封面
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage( PDFGenerate o,GlobalCache p)
		{
			//添加封面
            Chapter chapter = o.CreateChapter(Resources.StringTable.Get(0x18DA));
			o.AddInChapter(chapter,true);
            XmlNode xml = p.ReadNode(Resources.StringTable.Get(0x16C));
			// The direct cast throws InvalidCastException when the node read is not an element.
			XmlElement info = (XmlElement)xml;
			PdfContentByte cb = o.Pdfwriter.DirectContent;   
			// All drawing below must sit between BeginText and EndText, and is placed by absolute
			// coordinates rather than by the document flow.
			cb.BeginText();
			cb.SetFontAndSize(o.SetBaseFont(), 16);
            string text = info.GetAttribute(Resources.StringTable.Get(0x2DEC)) + Resources.StringTable.Get(0x2DF8);
			int pageSize = 35;
			//判断第一行的个数取整数
			int Num = text.Length % pageSize == 0 ? text.Length / pageSize : text.Length / pageSize + 1;
			int i = 0;
			for (i = 0; i < Num; i++)
			{
				string contentOne = "";
				if (i == Num - 1)
				{//最后一行（余数不为空则加上多余的）
					contentOne = text.Substring(i * pageSize, text.Length % pageSize != 0 ? text.Length % pageSize : pageSize);
				}
				else
				{
					contentOne = text.Substring(i * pageSize, pageSize);
				}
                // Lines step down 20 points from 762, centered 14 points right of the page middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, contentOne, o.GetPageSize().Width / 2 + 14, 762 - i * 20, 0);
            }
			cb.SetFontAndSize(o.SetBaseFont(), 16);
            text = Resources.StringTable.Get(0x29B4) + info.GetAttribute(Resources.StringTable.Get(0x2E04)) + Resources.StringTable.Get(0x29BA) ;
            // After the loop i equals the line count, so with two title lines every y below drops
            // by 40 points.
            ShowWrappedText(cb, text, 29, o.GetPageSize().Width / 2 + 18, 610 - i * 20, "");
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.Get(0x2E14), o.GetPageSize().Width / 2 - 50, 595 - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.Get(0x22A18), 70, 430 - i * 20, 0);
            text = info.GetAttribute(Resources.StringTable.Get(0x450));
            ShowWrappedText(cb, text, 29, 125, 430 - i * 20, Resources.StringTable.Get(0x22A88));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.Get(0x22A94), 70, 260 - i * 20, 0);
            text = info.GetAttribute(Resources.StringTable.Get(0x2EC6));
            ShowWrappedText(cb, text, 29, 125, 260 - i * 20, Resources.StringTable.Get(0x22A88));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringTable.Get(0x22B04), o.GetPageSize().Width / 2 + 18, 230 - i * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, info.GetAttribute(Resources.StringTable.Get(0x2EDE)), o.GetPageSize().Width / 2 + 22, 200 - i * 20, 0);
            cb.EndText();
		}
		/// <summary>
		/// 按每行最大字数分行输出封面文字
		/// </summary>
		/// <param name="o">PDF内容画布</param>
		/// <param name="p">传入的封面内容</param>
		/// <param name="s">一行的最大字数</param>
		/// <param name="x">横坐标</param>
		/// <param name="y">最后一行的纵坐标</param>
		/// <param name="a">对齐方式标志</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowWrappedText(PdfContentByte o, string p, int s, float x, float y, string a)
		{
			// Same ceiling split as the cover title; GetAttribute returns an empty string for a
			// missing attribute, which draws nothing.
			int Num = p.Length % s == 0 ? p.Length / s : p.Length / s + 1;
			for (int i = 0; i < Num; i++)
			{
				string contentOne = "";
				if (i == Num - 1)
				{//最后一行（余数不为空则加上多余的）
					contentOne = p.Substring(i * s, p.Length % s != 0 ? p.Length % s : s);
				}
				else
				{
					contentOne = p.Substring(i * s, s);
				}
                // Lines stack upward so the last one lands at y + 2: with Num 3 they sit at y +
                // 38, y + 20 and y + 2. Alignment is left (0) when a equals the table entry passed
                // at 51 and 54, otherwise center (1).
                o.ShowTextAligned(a == Resources.StringTable.Get(0x22A88) ? 0 : 1, contentOne, x, y + 2 + 18 * (Num - i - 1), 0);
			}
		}
	}
}
