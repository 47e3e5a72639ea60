/*
 * Draws the tender bill of quantities cover page by placing text at absolute page coordinates
 * through the writer's DirectContent, between BeginText and EndText, and then starts a new page.
 * It stores the project name from /JingJiBiao in globalCache.strXMMC and wraps it into
 * 18-character lines, each with an underscore rule. When the name needs more than one line,
 * increment pushes the heading, the 招标人 and 造价咨询人 blocks, their seal notes and the date lower down
 * the page. The 招标人 and 造价咨询人 names from ZhaoBiaoXx are wrapped the same way and stacked upward,
 * so their last line sits on the signature rule.
 */
using System;
using iTextSharp.text;
using System.Windows.Forms;


using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System.Xml;
using System.Xml.XPath;
using ElvaLio.ZB;


namespace ElvaLio.ZB
{
   public class Cover1_40
   {
        #region 封面
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string datetime = string.Empty;
            XmlNode FZJGNode;
            XmlElement FZJGEle;
            Chapter chap = pdfGenerate.CreateChapter("工程量清单封面");
            pdfGenerate.AddInChapter(chap, true);
            //封面标题页
            FZJGNode = globalCache.ReadNode("/JingJiBiao");
            FZJGEle = (XmlElement)FZJGNode;
            // Kept in globalCache.strXMMC, which also supplies the title text drawn below.
            globalCache.strXMMC = FZJGEle.GetAttribute("Xmmc");



            //封面
            FZJGNode = globalCache.ReadNode("/JingJiBiao/ZhaoBiaoXx");
            // If ReadNode returns null, the cast yields null and GetAttribute throws
            // NullReferenceException.
            FZJGEle = (XmlElement)FZJGNode;
            string strZbDate = FZJGEle.GetAttribute("FhRq");
            if (strZbDate != "")
            {
                // Text that Convert.ToDateTime cannot parse throws FormatException; an empty FhRq
                // leaves the date blank.
                strZbDate = System.Convert.ToDateTime(strZbDate).ToString("yyyy年MM月dd日");
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string title = globalCache.strXMMC;
            int subSectionLength = 18; //每行量最大字数
            // Ceiling division: a 40-character name gives 40/18 = 2 remainder 4, so 3 lines, while
            // an empty name gives 0 lines and nothing is drawn.
            int lineCount = title.Length % subSectionLength == 0 ? title.Length / subSectionLength : title.Length / subSectionLength + 1;

            // Thirty-six underscores, drawn 2 points below each title line as its rule.
            string gongshi = "".PadLeft(subSectionLength * 2, '_');
            int increment = 0;

            //标段封面
            for (int i = 0; i < lineCount; i++)
            {
                string subSection = "";
                if (i == lineCount - 1)
                {
                    // The last chunk takes the remainder, or a full 18 when the length is an exact
                    // multiple: 40 characters give Substring(36, 4), and 36 give Substring(18,
                    // 18).
                    subSection = title.Substring(i * subSectionLength, title.Length % subSectionLength != 0 ? title.Length % subSectionLength : subSectionLength);                    
                    // Only the last line's rule gets the indent and the 工程 suffix.
                    gongshi = "    " + gongshi + "工程"; 

                }
                else
                {
                    subSection = title.Substring(i * subSectionLength, subSectionLength);
                    // Each line before the last adds 30 points, which every later y position
                    // subtracts so the rest of the cover moves down; 3 title lines give 60.
                    increment += 30;
                }

                // Lines step down 50 points from y 762 and are centred 18 points right of the page
                // middle.
                cb.ShowTextAligned(Element.ALIGN_CENTER, subSection, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, gongshi, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 50, 0);
            }
          
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标工程量清单", pdfGenerate.GetPageSize().Width / 2 + 18, 580-increment, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string zbdw = FZJGEle.GetAttribute("Zbr");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfGenerate.GetPageSize().Height - 470-increment, 0);
            subSectionLength = 18; //每行量最大字数
            lineCount = zbdw.Length % subSectionLength == 0 ? zbdw.Length / subSectionLength : zbdw.Length / subSectionLength + 1;
            gongshi = "".PadLeft(subSectionLength * 2, '_');


            for (int i = 0; i < lineCount; i++)
            {
                string subSection = "";
                if (i == lineCount - 1)
                {
                    subSection = zbdw.Substring(i * subSectionLength, zbdw.Length % subSectionLength != 0 ? zbdw.Length % subSectionLength : subSectionLength);
                }
                else
                {
                    subSection = zbdw.Substring(i * subSectionLength, subSectionLength);
                }

                // The last line lands at Height-468-increment, 2 points above the label, and
                // earlier lines stack 20 points higher each; with increment 0, two lines sit at
                // Height-448 and Height-468.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, subSection, 180, pdfGenerate.GetPageSize().Height - 468-increment + (lineCount - 1) * 20 - i * 20, 0);
            }

            

            string zxr = FZJGEle.GetAttribute("Zxr");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfGenerate.GetPageSize().Height - 590-increment, 0);

            subSectionLength = 18; //每行量最大字数
            lineCount = zxr.Length % subSectionLength == 0 ? zxr.Length / subSectionLength : zxr.Length / subSectionLength + 1;

            gongshi = "".PadLeft(subSectionLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string subSection = "";
                if (i == lineCount - 1)
                {
                    subSection = zxr.Substring(i * subSectionLength, zxr.Length % subSectionLength != 0 ? zxr.Length % subSectionLength : subSectionLength);

                }
                else
                {
                    subSection = zxr.Substring(i * subSectionLength, subSectionLength);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, subSection, 180, pdfGenerate.GetPageSize().Height - 588 -increment+ (lineCount - 1) * 20 - i * 20, 0);
            }

            string shortdatetime = strZbDate;
            // The date is centred on the page width, 710 points plus increment below the top.
            cb.ShowTextAligned(Element.ALIGN_CENTER, shortdatetime, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - (710+increment), 0);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            // The seal notes sit 20 points below the 招标人 and 造价咨询人 labels, which are at 470 and
            // 590 points from the top.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490-increment, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610-increment, 0);
            // Closes the text block opened by BeginText before the page is advanced.
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        #endregion
   }


}
