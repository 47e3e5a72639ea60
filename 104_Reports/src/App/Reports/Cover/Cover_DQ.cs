/*
 * Draws cover pages into a PDF as text placed at fixed coordinates. Each public method opens a new
 * chapter and reads an info node and a second node from the global cache. It then writes labels
 * and attribute values straight onto the writer's DirectContent, between one BeginText/EndText
 * pair. The project name is cut into fixed-width rows, each with an underscore line beneath it,
 * and the height those rows take pushes later content down. WriteCover wraps long values through
 * writeMultirow, while WriteCover_Qi splits them at 10 characters into at most two rows.
 */
#region<using>
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;
using System;
using Alvorio.PingBiao.QingBiao.BLL;
using Alvorio.Core.WebControls.Enums;
using Alvorio.PingBiao.AlvorioWebBuilderDB2WS; 
#endregion
namespace App.Reports.Cover
{
	/// <summary>
	/// Holds only static methods and no state, so each call lays out one cover on its own.
	/// </summary>
	public class Cover_DQ
	{
	    /// <summary>
	    /// Creates and adds the chapter first, then draws on DirectContent. PositionX is used as
	    /// the vertical (y) coordinate: it starts at 760 and moves down field row by field row.
	    /// </summary>
	    public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
	    {
	        #region<封面章节>
	        Chapter chapter = pdfGenerate.CreateChapter("投标文件");
	        pdfGenerate.AddInChapter(chapter, true); 
	        #endregion
	        // A null node casts to null, and the later GetAttribute call then throws
	        // NullReferenceException. A node that is not an element throws InvalidCastException
	        // here.
	        XmlNode v_node = globalCache.ReadNode(SYSTEM_SECTION_ITEM.INFO);
	        XmlElement v_element = (XmlElement)v_node;
	        PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
	        // Every SetFontAndSize and ShowTextAligned call below sits inside this text block,
	        // which closes at the EndText at the end of the method.
	        cb.BeginText();
	        float PositionX = 760;
	        #region<项目名称>
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            String projectName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.INFO_PROJECT_NAME);
            int lineLength = 35;
            // Ceiling division. An 80-character name with rows of 35 gives 80/35 = 2 with
            // remainder 10, so 3 rows. An empty name gives 0 rows, so nothing is drawn, not even
            // the underline.
            int lineCount = projectName.Length % lineLength == 0 ? projectName.Length / lineLength : projectName.Length / lineLength + 1;

            // One underscore string of 70 characters, twice the row length, is reused under every
            // row.
            string strline_ = "".PadLeft(lineLength * 2, '_');
	        for (int i = 0; i < lineCount; i++)
	        {
                string str = "";
                // The last row takes the remainder, or a full 35 when the length divides evenly.
                // For 80 characters it is Substring(70, 10). Only this row gets its underline
                // wrapped in full-width parentheses.
                if (i == lineCount - 1)
                {
                    str = projectName.Substring(i * lineLength, projectName.Length % lineLength != 0 ? projectName.Length % lineLength : lineLength);
                    strline_ = "（" + strline_ + "）";
                }else{
                    str = projectName.Substring(i * lineLength, lineLength);
                }
                // Name text sits 2 points above its underline, both centred on half the page
                // width. Each further row moves 25 points down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2, PositionX + 2 - i * 25, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strline_, pdfGenerate.GetPageSize().Width / 2, PositionX - i * 25, 0);
            }  
            // Extra height used by name rows beyond the first: (lineCount - 1) * 25, so 50 for
            // three rows. It stays 0 for zero or one row.
            int spaceHight = 0;
            if (lineCount > 1)
                spaceHight = (lineCount - 1) * 25;
            #endregion
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The gap above the title is 100 for up to two name rows and 50 for more. That gives a
            // title at 660 for one row (760-0-100), 635 for two (760-25-100), and 660 again for
            // three (760-50-50).
            int spaceHight3 = 0;
            if (lineCount > 2)
                spaceHight3 = 50;
            else
                spaceHight3 = 100; 
            PositionX = PositionX - spaceHight - spaceHight3;
            // The title is centred 18 points right of page centre, unlike the name rows above it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标文件（技术标）", pdfGenerate.GetPageSize().Width / 2+18, PositionX, 0);

            // The first field row lies 150 points below the title baseline. Labels are drawn at
            // 14pt.
            PositionX = PositionX - 150;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            //职能指纹:
            int fmthight = 14; 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "职能指纹:", pdfGenerate.GetPageSize().Left + 20, PositionX, 0);
            // v_element now points at the second node and serves every remaining attribute in this
            // method.
            v_node = globalCache.ReadNode(SYSTEM_SECTION_ITEM.CMCRC);
            v_element = (XmlElement)v_node;
            String sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_CMCRC);
            lineLength = 15;
            // A value longer than 150 characters is drawn at 10pt with 20 characters per row
            // instead of 14pt with 15. The label font is restored to 14 before the next label.
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            // Left column: label at Left+20, value at Left+87, on the same baseline. writeMultirow
            // stacks any extra rows upward from this baseline.
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 87, PositionX, fmthight);

            //投标报价:
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Right column of the same row: label at Left+290, value at Left+375.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标报价:", pdfGenerate.GetPageSize().Left + 290, PositionX, 0);
            sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_ZA);
            lineLength = 15;
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 375, PositionX, fmthight);
            // Field rows are 152 points apart.
            PositionX -= 152;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // Two labels are stacked 20 points apart. The value is aligned with the lower one.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时    间：", pdfGenerate.GetPageSize().Left + 10, PositionX + 20, 0); 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标准時間：", pdfGenerate.GetPageSize().Left + 10, PositionX, 0);

            sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_SYZHWHVV);
            lineLength = 15;
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 87, PositionX, fmthight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // The right-hand pair repeats the stacked-label layout, with its value at Left+375.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时    间：", pdfGenerate.GetPageSize().Left + 290, PositionX + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 標 通 知 人", pdfGenerate.GetPageSize().Left + 290, PositionX, 0);
            sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_XHJYYC);
            lineLength = 15;
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 375, PositionX, fmthight);
            // Third field row, 304 points below the first.
            PositionX -= 152;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 20, PositionX, 0);
            sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_XPVV);
            lineLength = 15;
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 87, PositionX, fmthight);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公司地址：", pdfGenerate.GetPageSize().Left + 305, PositionX, 0);
            sss = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_SBN);
            lineLength = 15;
            if (sss.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                lineLength = 20;
                fmthight = 10;
            }
            writeMultirow(cb, sss, lineLength, pdfGenerate.GetPageSize().Left + 375, PositionX, fmthight);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // The date row sits only 70 points below the address row.
            PositionX -= 70;
            String valutMy = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_JYVAI);
            // An empty attribute shows only the placeholder label. Otherwise the text is parsed
            // with Convert.ToDateTime, which uses the current culture and throws FormatException
            // if it cannot parse. It is then printed as yyyy年MM月dd日 with two-digit month and day.
            if (valutMy.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标日期", pdfGenerate.GetPageSize().Left + 20, PositionX, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(valutMy);
                String Clearstring = "開標日期" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Clearstring, pdfGenerate.GetPageSize().Left + 20, PositionX, 0);
            } 
            // The right-hand date follows the same rule at Left+305.
            valutMy = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_QS);
            if (valutMy.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标日期", pdfGenerate.GetPageSize().Left + 305, PositionX, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(valutMy);
                String Clearstring = "開標日期" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Clearstring, pdfGenerate.GetPageSize().Left + 305, PositionX, 0);
            }
	        
            #region<招标代理>
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // Recomputed from 760 rather than from the running PositionX, so these labels sit 162
            // points below the title baseline. With the 152 steps that follow, each agency label
            // lands 12 points below the matching field row (title-150, -302, -454).
            PositionX = 760-(spaceHight + spaceHight3)-162;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理：", pdfGenerate.GetPageSize().Left + 160, PositionX, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招標代理：", pdfGenerate.GetPageSize().Left + 440, PositionX, 0);

            PositionX -= 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 130, PositionX, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 450, PositionX, 0);

            PositionX -= 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "邮    编：", pdfGenerate.GetPageSize().Left + 130, PositionX, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "電    話：", pdfGenerate.GetPageSize().Left + 425, PositionX, 0);
            #endregion

	        // Closes the text block opened at the start. No text may be drawn after this without a
	        // new BeginText.
	        cb.EndText();


	    }
        /// <summary>
        /// Lays out a second cover variant at 23pt with 18-character name rows 50 points apart.
        /// Every element below the name uses a fixed y coordinate minus spaceHight2.
        /// </summary>
        public static void WriteCover_Qi(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            #region<封面章节>
            Chapter chapter = pdfGenerate.CreateChapter("技术文件封面");
            pdfGenerate.AddInChapter(chapter, true);
            #endregion
            XmlNode v_node = globalCache.ReadNode(SYSTEM_SECTION_ITEM.INFO);
            XmlElement v_element = (XmlElement)v_node;
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            #region<项目名称>
            String projectName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.INFO_PROJECT_NAME);
            int lineLength = 18;
            // Adds 30 for each name row except the last. A 40-character name gives 3 rows and
            // spaceHight2 = 60, putting the heading at 520. Rows themselves step 50, so later
            // content moves less than the name grows.
            int spaceHight2 = 0;
            int lineCount = projectName.Length % lineLength == 0 ? projectName.Length / lineLength : projectName.Length / lineLength + 1;
            string strline_ = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string str = "";
                if (i == lineCount - 1)
                {
                    // The last row takes the remainder of the name, as in WriteCover, and gets the
                    // parenthesised underline.
                    str = projectName.Substring(i * lineLength, projectName.Length % lineLength != 0 ? projectName.Length % lineLength : lineLength);
                    strline_ = "（" + strline_ + "）";
                }
                else
                {
                    str = projectName.Substring(i * lineLength, lineLength);
                    spaceHight2 += 30;
                }
                // Text is drawn at 762 and its underline at 760, both centred 18 points right of
                // page centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2+18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strline_, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - i * 50, 0);
            }
            #endregion

            #region<文件类型>
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
             // The heading drops by spaceHight2 along with all the content below it.
             cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "技术文件", pdfGenerate.GetPageSize().Width / 2+18, 580 - spaceHight2, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            #endregion


            // v_node is re-read for the second node after the label, so every following value
            // comes from that node.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "职能指纹：", pdfGenerate.GetPageSize().Left + 50, 460 - spaceHight2, 0);
            v_node = globalCache.ReadNode(SYSTEM_SECTION_ITEM.CMCRC);
            v_element = (XmlElement)v_node;
            String SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_CMCRC);
            // A value of up to 10 characters sits 2 points above the label baseline. A longer one
            // puts its first 10 characters 20 points higher and everything after them on the base
            // row, with no further wrapping however long it is.
            if (SectionName.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 125, 462 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 482 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 125, 462 - spaceHight2, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标报价：", pdfGenerate.GetPageSize().Left + 300, 460 - spaceHight2, 0);
            SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_ZA);
            if (SectionName.Length <= 10)
               cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 390, 462 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 390, 482 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 390, 462 - spaceHight2, 0);
            }
            // Two stacked labels 20 points apart. The value goes beside the lower one at Left+124.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时    间：", pdfGenerate.GetPageSize().Left + 29, 360 - spaceHight2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标准時間：", pdfGenerate.GetPageSize().Left + 29, 340 - spaceHight2, 0);
            SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_SYZHWHVV);
            if (SectionName.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 124, 342 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 124, 362 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 124, 342 - spaceHight2, 0);
            }
            // The right-hand pair uses the same stacked layout, with its value at Left+398.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时    间：", pdfGenerate.GetPageSize().Left + 300, 360 - spaceHight2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标准時間：", pdfGenerate.GetPageSize().Left + 300, 340 - spaceHight2, 0);
            SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_XHJYYC);
            if (SectionName.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 398, 342 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 398, 362 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 398, 342 - spaceHight2, 0);
            }

            // The address row sits 120 points below the time row, with its value column at
            // Left+125.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "单位地址：", pdfGenerate.GetPageSize().Left + 50, 220 - spaceHight2, 0);
            SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_XPVV);
            if (SectionName.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 125, 222 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 125, 242 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 125, 222 - spaceHight2, 0);
            }
            // The right address value starts at Left+393, 73 points after its label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公司地址：", pdfGenerate.GetPageSize().Left + 320, 220 - spaceHight2, 0);
            SectionName = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_SBN);
            if (SectionName.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName, pdfGenerate.GetPageSize().Left + 393, 222 - spaceHight2, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(0, 10), pdfGenerate.GetPageSize().Left + 393, 242 - spaceHight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SectionName.Substring(10), pdfGenerate.GetPageSize().Left + 393, 222 - spaceHight2, 0);
            }
            String valutMy = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_JYVAI);
            // An empty attribute shows only the placeholder label. Otherwise it is parsed and
            // formatted as in WriteCover, and an unparsable value throws.
            if (valutMy.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "生成日期：", pdfGenerate.GetPageSize().Left + 42, 130 - spaceHight2, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(valutMy);
                String Clearstring = "開標日期" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Clearstring, pdfGenerate.GetPageSize().Left + 42, 130 - spaceHight2, 0);
            }
            valutMy = v_element.GetAttribute(SYSTEM_SECTION_ITEM.CMCRC_QS);
            if (valutMy.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "生成日期：", pdfGenerate.GetPageSize().Left + 315, 130 - spaceHight2, 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(valutMy);
                String Clearstring = "開標日期" + dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Clearstring, pdfGenerate.GetPageSize().Left + 315, 130 - spaceHight2, 0);
            }
            #region<投标代理>
            // Agency labels at 10pt, placed 10 points below each field row's label baseline (450,
            // 330 and 210 minus spaceHight2).
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理：", pdfGenerate.GetPageSize().Left + 172, 450 - spaceHight2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招標代理：", pdfGenerate.GetPageSize().Left + 440, 450 - spaceHight2, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 172, 330 - spaceHight2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地    址：", pdfGenerate.GetPageSize().Left + 440, 330 - spaceHight2, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "邮    编：", pdfGenerate.GetPageSize().Left + 138, 210 - spaceHight2, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "電    話：", pdfGenerate.GetPageSize().Left + 410, 210 - spaceHight2 , 0);
            #endregion

            // Ends the text block opened at the start of this method.
            cb.EndText();


        }
        /// <summary>
        /// Draws strTemp in rows of num characters, left-aligned at x, using whatever font the
        /// caller set. It must be called inside an open text block. The last row sits on y+2 and
        /// earlier rows stack upward by lineheight each.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, String strTemp, int num, float x, float y, int lineheight)
        {
            // Ceiling division, as in the name layout. An empty string draws nothing, and a num of
            // 0 throws DivideByZeroException.
            int lineCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string str = "";
                if (i == lineCount - 1)
                {
                    // The last chunk is the remainder, or a full row when the length divides
                    // evenly.
                    str = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                // For 32 characters with num 15 and lineheight 14, the rows land at y+30, y+16 and
                // y+2 (the last holding 2 characters), so text grows upward from the baseline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, x, y + 2 + lineheight * (lineCount - i - 1), 0);
            }
        } 
	}
}
