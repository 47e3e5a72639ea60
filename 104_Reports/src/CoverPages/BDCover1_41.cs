/*
 * Draws a cover page straight onto the PDF's direct content at fixed page coordinates, using
 * attribute values read from XML nodes through globalCache. WriteCover opens a chapter and stores
 * one attribute in globalCache.strXMMC. It wraps that text into a centred, underlined title whose
 * row count shifts everything below it. It then draws a left column of labels with wrapped values
 * at x=35 and a right column of labels at x=445, stepping maxTextX down the page. Finally it ends
 * the text block and starts a new page. writeMultirow splits a value into fixed-length chunks and
 * stacks them upward from a baseline.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace CoverPages
{
	public class BDCover1_41
	{							
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			string str2;
            str2 = string.Empty;
	   
			XmlNode xn;
			XmlElement xe;			  
			Chapter pc= pdfGenerate.CreateChapter(LocalizedStrings.StringLookup.l29Qe7kagr(150798));
			pdfGenerate.AddInChapter(pc,true);
            xn =globalCache.ReadNode(LocalizedStrings.StringLookup.l29Qe7kagr(10522));
            xe = (XmlElement)xn;
            globalCache.strXMMC= xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(926));
			string str3 = "";
			string str4 = "";
			string str5 = "";
			string str6 = "";
			string str7 = "";
			string str8 = "";
			string str9 = "";

            xn =globalCache.ReadNode(LocalizedStrings.StringLookup.l29Qe7kagr(150818));
            // If this node is absent, str2 stays empty and xe still refers to the element read
            // above, so the attribute reads below take their values from that element.
            if (xn != null)
			{
                xe = (XmlElement)xn;
				str2 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(16756));//金额

			}
            str3 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10562));
			str4 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10572));
			// Only a non-empty value is reformatted; text that Convert.ToDateTime cannot parse
			// throws FormatException.
			if (str4 != "")
			{
				str4 = Convert.ToDateTime(str4).ToString(LocalizedStrings.StringLookup.l29Qe7kagr(884));
			}
			str5 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10584));
			str6 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10616));
			str7 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10626));
			str8 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10638));
			str9 = xe.GetAttribute(LocalizedStrings.StringLookup.l29Qe7kagr(10648));

			// Every position below is an absolute page coordinate on the direct content, and all
			// ShowTextAligned calls must stay between BeginText and EndText.
			PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
			float maxTextX = 780;
			string strTemp = globalCache.strXMMC;
			int num3 = 35;
			int lineheight = 20;
			// A title over 168 characters gets 10pt, 49 characters per row and rows 15 apart;
			// otherwise it gets 15pt, 30 per row and rows 20 apart.
			if (strTemp.Length > 168)
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num3 = 49;
				lineheight = 15;
			}
			else
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
				num3 = 30;
				lineheight = 20;
			}
			// Ceiling division: 70 characters at 30 per row gives 2 full rows plus 1 for the
			// 10-character remainder, so 3; 60 characters gives exactly 2; an empty title gives 0
			// and draws nothing.
			int num4 = strTemp.Length % num3 == 0 ? strTemp.Length / num3: strTemp.Length / num3+1;
			string strline = "".PadLeft(num3*2, '_');
			for (int i = 0; i < num4; i++)
			{
				string str12 = "";
				// The last row takes only the remainder, or a full row when the length divides
				// evenly, so Substring never runs past the end; only this row's underline is
				// wrapped in the two looked-up strings.
				if  (i==num4-1)
				{
					str12 = strTemp.Substring(i * num3, strTemp.Length % num3 != 0 ?strTemp.Length % num3 : num3);
					strline = LocalizedStrings.StringLookup.l29Qe7kagr(9200)+strline+LocalizedStrings.StringLookup.l29Qe7kagr(10678);
				}
				else
				{
				str12 = strTemp.Substring(i * num3, num3);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,  str12, pdfGenerate.GetPageSize().Width / 2f, maxTextX+2  - i * lineheight, 0f);
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,  strline, pdfGenerate.GetPageSize().Width / 2f, maxTextX - i * lineheight, 0f);
			}
			int num5 = 0;
			// Each extra title row pushes the page down a fixed 20, whatever lineheight was
			// chosen, and the gap is 30 with more than two rows, else 80: one row gives 780-0-80 =
			// 700, three rows give 780-40-30 = 710.
			if (num4 > 1) num5 = (num4 - 1) * 20;
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 25f);
			int num555 = 0;
			if (num4 > 2) num555 = 30; else num555 = 80;
			maxTextX = maxTextX - num5 - num555;
			
			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 25f);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(150852), pdfGenerate.GetPageSize().Width / 2f - 15, maxTextX, 0f);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			int num2 = 14;
			maxTextX -= 30;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(150868), pdfGenerate.GetPageSize().Left + 20, maxTextX, 0f);
			strTemp = PDFCommon.MoneyChange(PDFCommon.ToDecimal(str2, Decimal.Zero));
			writeMultirow(cb, strTemp, 28, pdfGenerate.GetPageSize().Left + 175, maxTextX, num2);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num2 = 14;
			maxTextX -= 30;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(151000), pdfGenerate.GetPageSize().Left + 20, maxTextX , 0f);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str2, pdfGenerate.GetPageSize().Left + 175, maxTextX + 2 , 0f);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num2 = 14;
			// Each field block repeats one pattern: reset to 15pt and row height 14, step down,
			// draw the label at x=35, then wrap the value. The limits equal six normal rows (132 =
			// 6 × 22, 120 = 6 × 20, 96 = 6 × 16); a longer value switches to 10pt, more characters
			// per row and 10-point rows.
			maxTextX -= 85;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(10698), 35f, maxTextX, 0f);
			strTemp = str6;
			num3 = 22;
			if (strTemp.Length > 132)
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num3 = 34;
				num2 = 10;
			}
			writeMultirow(cb, strTemp, num3, 110, maxTextX, num2);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num2 = 14;
			maxTextX -= 85;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(10806), 35f, maxTextX, 0f);
			strTemp = str8;
			num3 = 22;
			if (strTemp.Length > 132)
			{
				cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num3 = 34;
				num2 = 10;
			}
			writeMultirow(cb, strTemp, num3, 110f, maxTextX, num2);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            num2 = 14;
            maxTextX -= 85;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(10914), 35f, maxTextX, 0f);
            strTemp = str7;
            num3 = 20;
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                num3 = 30;
                num2 = 10;
            }
            writeMultirow(cb, strTemp, num3, 140f, maxTextX, num2);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            num2 = 14;
            maxTextX -= 85;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,LocalizedStrings.StringLookup.l29Qe7kagr(11016) , 35f, maxTextX, 0f);

			strTemp = str5;

			num3 = 16;
			if (strTemp.Length > 96)
			{
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
				num3 = 25;
				num2 = 10;
			}
			writeMultirow(cb, strTemp, num3, 200f, maxTextX, num2);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num2 = 14;
			// The date row uses a shorter 60-point step, and its label and date are drawn as one
			// string.
			maxTextX -= 60;
            
			string str10 = LocalizedStrings.StringLookup.l29Qe7kagr(11110) + str4;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str10, 35f, maxTextX, 0f);

			cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
			num2 = 14;
            maxTextX -= 85;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,LocalizedStrings.StringLookup.l29Qe7kagr(11132) , 35f, maxTextX, 0f);

            strTemp = str3;
            num3 = 22;
			if (strTemp.Length > 132)
			{
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                num3 = 34;
				num2 = 10;
			}
			writeMultirow(cb, strTemp, num3, 110f, maxTextX, num2);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            num2 = 14;
            maxTextX -= 85;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11016),35f,maxTextX,0f);
			
			strTemp =str9;
			 num3 = 16;
			if (strTemp.Length > 96)
			{
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                num3 = 25;
				num2 = 10;
			}
			writeMultirow(cb, strTemp, num3, 200, maxTextX, num2);
		 
			 // 780 - num5 - num555 - 145 is the height of the first left-hand field label (steps
			 // 30, 30 and 85), so the right-hand column at x=445 starts level with it.
			 maxTextX = 780 - num5 - num555 - 85 - 30 - 30;
		 
			cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11240), 445f,  maxTextX, 0f);
			 
		    maxTextX -= 85;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11308), 445f, maxTextX, 0f);
			 
		    maxTextX -= 85;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11320), 445f, maxTextX, 0f);
			 
		    // The 60 and 85 mirror the date step and the following field step on the left, so the
		    // last two right-hand entries line up with the date row and the row after it.
		    maxTextX -= 60;

		    maxTextX -= 85;
		    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11308), 445f, maxTextX, 0f);
			 
		    maxTextX -= 85;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, LocalizedStrings.StringLookup.l29Qe7kagr(11320), 445f, maxTextX, 0f);
			cb.EndText();

			PDFGenerate.Instance.NewPage();
		}
		/// <summary>
		/// Draws strTemp left-aligned at x in rows of num characters, first chunk highest and last
		/// at y + 2, so wrapped text grows upward: 50 characters at num 22 and lineheight 14 give
		/// rows at y+30, y+16 and y+2. Empty text draws nothing; num of zero throws
		/// DivideByZeroException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
		{
			int num2 = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
			for (int i = 0; i < num2; i++)
			{
				string str2 = "";
				if (i == num2 - 1)
				{
					str2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
				}
				else
				{
					str2 = strTemp.Substring(i * num, num);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str2, x, y + 2f + lineheight * (num2 - i - 1), 0f);
			}
		}
	}
}
