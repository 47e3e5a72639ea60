/*
 * Draws a tender cover page into a PDF. It first registers a chapter, then writes centred and
 * left-aligned text straight onto the writer's direct content at fixed coordinates, using
 * attribute values read from XML nodes through globalCache. WriteCover steps a running y
 * coordinate down the page and calls writeMultirow to wrap long values into fixed-width chunks. It
 * also stores the project name in globalCache.strXMMC. All text drawing happens inside one
 * BeginText/EndText pair.
 */
using System;
using System.Xml;

using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace GALVEVAN.BD
{
    public class BDCover_SZ2020 
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            string strTemp = string.Empty;
            iTextSharp.text.Chapter chapterC = pdfGenerate.CreateChapter("封　面");
            pdfGenerate.AddInChapter(chapterC, true);
            XmlNode node;
           
            XmlElement xEle;
             node = globalCache.ReadNode("/标段/段基本信息/工程名称");
            xEle = (XmlElement)node;
            // The project name goes onto the shared cache as well as onto the page, so code that
            // reads strXMMC after this method runs sees it.
            globalCache.strXMMC = xEle.GetAttribute("值");
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            // y is in PDF points measured up from the bottom edge, and each block below subtracts
            // from it.
            float y = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
           
            strTemp = xEle.GetAttribute("值")+ "工程";
            int intROWS = 35;
            // Ceiling division gives the number of 35-character title lines: 80 characters is
            // 80/35 = 2 remainder 10, so 3 lines.
            int LastLine = strTemp.Length % intROWS == 0 ? strTemp.Length / intROWS : strTemp.Length / intROWS + 1;
            string strUp = "".PadLeft(intROWS * 2, '_');
            for (int i = 0; i < LastLine; i++)
            {
                string strTemp1 = "";
               
                if (i == LastLine - 1)
                {
                    // The last line takes only the remainder (10 characters in the 80-character
                    // case), or a full 35 when the length divides exactly.
                    strTemp1 = strTemp.Substring(i * intROWS, strTemp.Length % intROWS != 0 ? strTemp.Length % intROWS : intROWS);
                }
                else
                {
                    strTemp1 = strTemp.Substring(i * intROWS, intROWS);
                }
                // Title lines go downward 20 points apart, starting just above y.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp1, pdfGenerate.GetPageSize().Width / 2, (y+2-i*20), 0);
            }
            int height = 0;
            if (LastLine > 1)
                height = (LastLine - 1) * 20;
            int height1;
            if (LastLine <= 2)
                height1 = 100;
            else
                height1 = 50;

            // The gap below the title depends on its line count. For 3 lines, height 40 plus
            // height1 50 gives y = 760 - 90 = 670 before the next block's 60-point step.
            y = y - height-height1;
            //标段编号
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // xEle now holds the section-number node, so this line shows its value in
            // parentheses.
            node = globalCache.ReadNode("/标段/段基本信息/标段编号");
            xEle = (XmlElement)node;
            strTemp = "(" + xEle.GetAttribute("值") + ")";
            y -= 60;
            cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, y, 0);
          

            y -= 30;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "(资格审查/投标文件)", pdfGenerate.GetPageSize().Width / 2, y, 0);

            y -= 140;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标文件编号:", 70, y, 0);
            node = globalCache.ReadNode("/标段/段基本信息/投标单位");
            xEle = (XmlElement)node;
            strTemp = xEle.GetAttribute("值");
            // Values longer than 120 characters switch to 10-point text wrapped at 40 characters
            // per line; shorter ones use 14 points at 29 characters.
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 130, y, 10);
            }
            else
            {
                writeMultirow(cb, strTemp,29 , 130, y, 14);
            }
           
            y -= 80;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位全称:(公章)", 70, y, 0);
            // xEle still holds the bidder node read above, so this prints the same attribute
            // again.
            strTemp = xEle.GetAttribute("值");
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 130, y, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 29, 130, y, 14);
            }
            y -= 80;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标单位法定代表人或其委托代理人:(签字)", 70, y, 0);
            // For an empty string, writeMultirow computes zero lines and draws nothing, so the
            // signature area stays blank.
            strTemp = "";
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 29, 150, y, 14);
            }

            y -= 80;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日期:", 70, y, 0);
            // The date is taken from the bidder node's last-modified attribute.
            strTemp = xEle.GetAttribute("最后修改时间");
            if (strTemp!="")
            {
                // Convert.ToDateTime throws on text it cannot parse, and the catch then falls back
                // to printing the raw attribute.
                try { strTemp = Convert.ToDateTime(strTemp).ToString("yyyy年MM月dd日"); }
                catch { strTemp = xEle.GetAttribute("最后修改时间"); }
            }
            if (strTemp.Length > 120)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 40, 150, y, 10);
            }
            else
            {
                writeMultirow(cb, strTemp, 29, 150, y, 14);
            }
            
            // Closes the text object opened by BeginText, since PDF text operators are only valid
            // between the two.
            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and stacks them upward from y. For example,
        /// 70 characters at num 29 and lineheight 14 give chunks of 29, 29 and 12 drawn at y+30,
        /// y+16 and y+2. An empty string yields no chunks, and num must be nonzero or the modulo
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y,int lineheight)
        {
            int LastLine = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < LastLine; i++)
            {
                string strTemp1 = "";
                

                if (i == LastLine - 1)
                {
                    strTemp1 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp1 = strTemp.Substring(i * num, num);
                }
                // The offset lineheight*(LastLine-i-1) puts the first chunk highest, so a wrapped
                // value grows upward from the label's baseline rather than down into the next
                // field.
                cb.ShowTextAligned(Element.ALIGN_LEFT, strTemp1, x, (y + 2 + lineheight * (LastLine - i - 1)), 0);
            }
        }

    }
}
