/*
 * Lays out the cover page of a tender document as absolutely positioned text in a PDF, taking its
 * values from the cover node of the cached XML. Two classes do this with almost the same code, and
 * each has a single static WriteCover method. WriteCover registers a cover chapter, reads the
 * cover attributes, and stores the project name and the tendering unit back on globalCache. It
 * then opens one text object on the writer's direct content, draws label and value rows down the
 * page, closes the text object, and starts a new page. Each row's vertical position depends on how
 * many wrapped lines the rows above it used, so the drawing order matters.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using iTextSharp.text;
using System.Runtime.CompilerServices;

namespace App.Reports
{
    #region 首页

    /// <summary>
    /// Cover layout that ends with a publish-date row and three company-seal hints.
    /// </summary>
    public class tCover1_YC201813
    {
        #region 首页

        /// <summary>
        /// Reads every value before drawing anything; long values are wrapped by character count,
        /// and the running offsets addHeight and addHeight2 push later rows down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建首页章节
            string strXZBBH = string.Empty;

            // The chapter is created and added before drawing starts; the cover text is painted on
            // the writer's direct content, not placed inside this chapter.
            Chapter chapter1 = pdfGenerate.CreateChapter((@"封面页"));
            pdfGenerate.AddInChapter(chapter1, true);

            //基本名称
            XmlNode ndCover = globalCache.ReadNode((@"//招标文件封面页//基本信息"));
            // If ReadNode returns null, the cast yields null and the first GetAttribute call
            // throws; a node that is not an element makes the cast throw instead.
            XmlElement elCover = (XmlElement)ndCover;

            // The project name and tendering unit are written to globalCache, so they outlive this
            // call and are read back from there further down.
            globalCache.strXMMC = elCover.GetAttribute((@"项目名称"));
            strXZBBH = elCover.GetAttribute((@"文件编号"));

            globalCache.strTBDW = elCover.GetAttribute((@"招标单位"));
            string strZBDLJGMC = elCover.GetAttribute((@"招标代理机构名称"));
            string strDLWTDW = elCover.GetAttribute((@"代理委托单位"));

            string strSYXMMC = elCover.GetAttribute((@"使用项目名称"));
            string strSYXMMC2 = elCover.GetAttribute((@"使用单位"));

            string strFBRQ = elCover.GetAttribute((@"发布日期"));
            string strXZSG = elCover.GetAttribute((@"限制量约束"));

            // The publish-date text comes from the 限制量约束 attribute; if it parses as a date it is
            // rewritten in the yyyy年MM月dd日 pattern, and otherwise the raw text is kept.
            if (strXZSG != "")
            {
                DateTime dtVal;
                if (DateTime.TryParse(strXZSG, out dtVal))
                    strXZSG = dtVal.ToString((@"yyyy年MM月dd日"));
            }

            // Direct-content coordinates are in points with the origin at the bottom-left corner,
            // so "Height - n" places a baseline n points below the top edge.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            // Every ShowTextAligned call must sit between BeginText and EndText, and the font must
            // be set before the first one.
            cb.BeginText();
            {
                // The title is drawn in 21-point type, 50 points left of the horizontal centre and
                // 50 points below the top.
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"招 标 文 件"),
                    pdfGenerate.GetPageSize().Width / 2 - 50,
                    pdfGenerate.GetPageSize().Height - 50, 0);

                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"工程名称："),
               85,
               pdfGenerate.GetPageSize().Height - 130, 0);

                // The value for the 工程名称 row is taken from the 代理委托单位 attribute and wrapped at 20
                // characters, with lineCount = ceil(length / 20); for example, 45 characters give
                // 3 lines, and an empty value gives 0 lines, so neither text nor underline is
                // drawn.
                string strValue = strDLWTDW;
                int charsPerLine = 20;
                // addHeight grows by 20 for each line except the last, ending at (lineCount - 1) *
                // 20; 45 characters give 40, and a one-line value gives 0.
                int addHeight = 0;
                int lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                // The underline holds twice charsPerLine underscores, so 40 here.
                string strHeng = "".PadLeft(charsPerLine * 2, '_');
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        // The last line takes the remainder, or a full line when the length
                        // divides evenly: 45 characters give 5, and 40 characters give 20.
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                        addHeight = addHeight + 20;
                    }
                    // The text baseline sits 2 points above its underline, and each further line
                    // moves down 20 points.
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 128 - i * 20, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 130 - i * 20, 0);
                }

                // The 工程编号 row shows the project name, and its label is pushed down by the extra
                // lines of the row above.
                strValue = globalCache.strXMMC;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"工程编号："),
               85,
               pdfGenerate.GetPageSize().Height - addHeight - 160, 0);
                // addHeight2 grows by 20 on every line, including the last, so it equals lineCount
                // * 20; a 30-character name at 26 per line gives 2 lines and 40.
                int addHeight2 = 0;
                charsPerLine = 26;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                strHeng = "".PadLeft(charsPerLine * 2, '_');
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 158 - addHeight - i * 20, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 160 - addHeight - i * 20, 0);
                    addHeight2 = addHeight2 + 20;
                }
                // The file number is drawn on one line and is never wrapped, so it adds nothing to
                // either offset.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"文件编号："),
               85,
               pdfGenerate.GetPageSize().Height - 200 - addHeight - addHeight2,
               0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                   strXZBBH,
                   180,
                   pdfGenerate.GetPageSize().Height - 198 - addHeight - addHeight2, 0);

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                   (@"招标代理机构："),
                   85,
                   pdfGenerate.GetPageSize().Height - 230 - addHeight - addHeight2, 0);
                // The agency name wraps at 22 characters, but its y does not use i; instead
                // addHeight rises by 20 per line, which moves each following line and every later
                // row down.
                strValue = strZBDLJGMC;
                charsPerLine = 22;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                // This underline is 44 underscores plus 13 more, 57 in all.
                strHeng = "".PadLeft(charsPerLine * 2, '_') + "_____________";

                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 228 - addHeight - addHeight2, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 230 - addHeight - addHeight2, 0);
                    // After this loop addHeight has gained lineCount * 20; 50 characters give 3
                    // lines and 60 more points.
                    addHeight += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"招 标 人："),
               85,
               pdfGenerate.GetPageSize().Height - 320 - addHeight - addHeight2, 0);

                // The tendering-unit value is anchored at the bottom: its last line sits at Height
                // - 318 - offsets, and earlier lines stack above it, so long values grow upward
                // and later rows do not move.
                strValue = globalCache.strTBDW;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    // With 60 characters at 25 per line there are 3 lines, so i = 0, 1, 2 land at
                    // -278, -298 and -318 before the offsets are subtracted.
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 318 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"招标代理委托人："),
               85,
               pdfGenerate.GetPageSize().Height - 400 - addHeight - addHeight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               "",
               85,
               pdfGenerate.GetPageSize().Height - 420 - addHeight - addHeight2, 0);

                // The 使用项目名称 attribute value is drawn bottom-anchored with its last line at -418,
                // the same way as the tendering-unit value.
                strValue = strSYXMMC;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 418 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                // Below this label, the 使用单位 attribute value is drawn bottom-anchored at -518, 2
                // points above the label baseline.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"使用项目名称："),
               85,
               pdfGenerate.GetPageSize().Height - 520 - addHeight - addHeight2, 0);

                strValue = strSYXMMC2;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 518 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                // The publish-date row appends the possibly reformatted date to its label and is
                // drawn as one unwrapped line.
                string strTail = (@"发布日期：") + strXZSG;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTail, 85,
                    pdfGenerate.GetPageSize().Height - 620 - addHeight - addHeight2, 0);
                // The font change goes through PDFGenerate.Instance rather than the pdfGenerate
                // argument; every later call uses the 10-point size.
                cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
                // The three seal hints sit 20 points left of the page centre and 15, 15 and 10
                // points below the baselines of the rows at -320, -420 and -520, shifted by the
                // same offsets.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"（盖单位章）"),
                    pdfGenerate.GetPageSize().Width / 2 - 20,
                    pdfGenerate.GetPageSize().Height - 335 - addHeight - addHeight2,
                    0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"（盖单位章）"),
                    pdfGenerate.GetPageSize().Width / 2 - 20,
                    pdfGenerate.GetPageSize().Height - 435 - addHeight - addHeight2,
                    0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"（盖单位章）"),
                    pdfGenerate.GetPageSize().Width / 2 - 20,
                    pdfGenerate.GetPageSize().Height - 530 - addHeight - addHeight2,
                    0);
                // The text object must be closed before the page break; NewPage is also called on
                // PDFGenerate.Instance, not on the pdfGenerate argument.
                cb.EndText();
                Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            }
        }

        #endregion
    }
    #endregion


    #region 首页

    /// <summary>
    /// Variant cover layout: the first value wraps at 26 characters, an extra row shows the 发布日期
    /// attribute, the date row moves down to -700, and only two seal hints are drawn.
    /// </summary>
    public class tCover1_YC201813_New
    {
        #region 首页

        /// <summary>
        /// Same read-then-draw sequence as the first class, with the changed first-row width and
        /// the extra row near the bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建首页章节
            string strXZBBH = string.Empty;

            Chapter chapter1 = pdfGenerate.CreateChapter((@"封面页"));
            pdfGenerate.AddInChapter(chapter1, true);

            //基本名称
            XmlNode ndCover = globalCache.ReadNode((@"//招标文件封面页//基本信息"));
            XmlElement elCover = (XmlElement)ndCover;

            globalCache.strXMMC = elCover.GetAttribute((@"项目名称"));
            strXZBBH = elCover.GetAttribute((@"文件编号"));

            globalCache.strTBDW = elCover.GetAttribute((@"招标单位"));
            string strZBDLJGMC = elCover.GetAttribute((@"招标代理机构名称"));
            string strDLWTDW = elCover.GetAttribute((@"代理委托单位"));

            string strSYXMMC = elCover.GetAttribute((@"使用项目名称"));
            string strSYXMMC2 = elCover.GetAttribute((@"使用单位"));

            string strFBRQ = elCover.GetAttribute((@"发布日期"));
            string strXZSG = elCover.GetAttribute((@"限制量约束"));

            if (strXZSG != "")
            {
                DateTime dtVal;
                if (DateTime.TryParse(strXZSG, out dtVal))
                    strXZSG = dtVal.ToString((@"yyyy年MM月dd日"));
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            cb.BeginText();
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"招 标 文 件"),
                    pdfGenerate.GetPageSize().Width / 2 - 50,
                    pdfGenerate.GetPageSize().Height - 50, 0);

                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"工程名称："),
               85,
               pdfGenerate.GetPageSize().Height - 130, 0);

                string strValue = strDLWTDW;
                // Wrapping at 26 gives fewer lines than the first class for the same value, so
                // addHeight, and with it every later row, can come out smaller; for example, 45
                // characters give 2 lines and 20 points instead of 3 lines and 40.
                int charsPerLine = 26;
                int addHeight = 0;
                int lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                string strHeng = "".PadLeft(charsPerLine * 2, '_');
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                        addHeight = addHeight + 20;
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 128 - i * 20, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 130 - i * 20, 0);
                }

                strValue = globalCache.strXMMC;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"工程编号："),
               85,
               pdfGenerate.GetPageSize().Height - addHeight - 160, 0);
                int addHeight2 = 0;
                charsPerLine = 26;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                // The underline length still follows charsPerLine, which gives 52 underscores
                // here.
                strHeng = "".PadLeft(charsPerLine * 2, '_');
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 158 - addHeight - i * 20, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 160 - addHeight - i * 20, 0);
                    addHeight2 = addHeight2 + 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"文件编号："),
               85,
               pdfGenerate.GetPageSize().Height - 200 - addHeight - addHeight2,
               0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                   strXZBBH,
                   180,
                   pdfGenerate.GetPageSize().Height - 198 - addHeight - addHeight2, 0);

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                   (@"招标代理机构："),
                   85,
                   pdfGenerate.GetPageSize().Height - 230 - addHeight - addHeight2, 0);
                strValue = strZBDLJGMC;
                charsPerLine = 22;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                strHeng = "".PadLeft(charsPerLine * 2, '_') + "_____________";

                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 228 - addHeight - addHeight2, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strHeng, 180, pdfGenerate.GetPageSize().Height - 230 - addHeight - addHeight2, 0);
                    // As in the first class, each agency-name line moves down through addHeight
                    // rather than through i.
                    addHeight += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"招 标 人："),
               85,
               pdfGenerate.GetPageSize().Height - 320 - addHeight - addHeight2, 0);

                // The tendering-unit value grows upward from -318 and leaves both offsets
                // unchanged.
                strValue = globalCache.strTBDW;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 318 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"招标代理委托人："),
               85,
               pdfGenerate.GetPageSize().Height - 400 - addHeight - addHeight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               "",
               85,
               pdfGenerate.GetPageSize().Height - 420 - addHeight - addHeight2, 0);

                strValue = strSYXMMC;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 418 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"使用项目名称："),
               85,
               pdfGenerate.GetPageSize().Height - 520 - addHeight - addHeight2, 0);

                strValue = strSYXMMC2;
                charsPerLine = 25;
                lineCount = strValue.Length % charsPerLine == 0 ? strValue.Length / charsPerLine : strValue.Length / charsPerLine + 1;
                for (int i = 0; i < lineCount; i++)
                {
                    string tt = "";
                    if (i == lineCount - 1)//最后一行
                    {
                        tt = strValue.Substring(i * charsPerLine, strValue.Length % charsPerLine != 0 ? strValue.Length % charsPerLine : charsPerLine);
                    }
                    else
                    {
                        tt = strValue.Substring(i * charsPerLine, charsPerLine);
                    }
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tt, 180,
                        pdfGenerate.GetPageSize().Height - 518 + (lineCount - 1) * 20 - i * 20 - addHeight - addHeight2, 0);
                }
                // The extra row draws the raw 发布日期 attribute text at x = 160, 2 points above its
                // label baseline, without any date parsing.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
               (@"使用项目名称2："),
               85,
               pdfGenerate.GetPageSize().Height - 620 - addHeight - addHeight2, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strFBRQ, 160,
                    pdfGenerate.GetPageSize().Height - 618 - addHeight - addHeight2, 0);
                // The publish-date row is pushed 80 points below where the first class draws it,
                // to make room for the extra row.
                string strTail = (@"发布日期：") + strXZSG;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTail, 85,
                    pdfGenerate.GetPageSize().Height - 700 - addHeight - addHeight2, 0);
                // Only the seal hints for the rows at -320 and -420 are drawn in this variant.
                cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"（盖单位章）"),
                    pdfGenerate.GetPageSize().Width / 2 - 20,
                    pdfGenerate.GetPageSize().Height - 335 - addHeight - addHeight2,
                    0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,
                    (@"（盖单位章）"),
                    pdfGenerate.GetPageSize().Width / 2 - 20,
                    pdfGenerate.GetPageSize().Height - 435 - addHeight - addHeight2,
                    0);
                // The text object is closed before the singleton starts the next page, which ends
                // the cover.
                cb.EndText();
                Alvorio.ZTB.Core.PDFGenerate.Instance.NewPage();
            }
        }

        #endregion
    }
    #endregion
}
