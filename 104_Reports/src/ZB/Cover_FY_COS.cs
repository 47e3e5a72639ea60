/*
 * Draws the cover page (扉页) of a tender bill of quantities by placing text at fixed coordinates on
 * the PDF writer's direct content, not through the flowing layout used by the tables. It reads the
 * project name from /ConstructionProject, and the parties, authorizers, compiler, examiner and
 * dates from its TendereeInfo element, wrapping long values into fixed-length chunks. The project
 * name's wrap sets rowHeight, and every item after the name is lowered by that amount so a
 * multi-row title does not overlap them. All drawing sits between one BeginText and EndText, with
 * the font size set before each group of text.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;
using iTextSharp.text;

using iTextSharp.text.pdf;

namespace ZB
{
    class Cover_FY_COS
    {

        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // This holds the compile date first and is then reused for the examine date.
            string strDate = string.Empty;

            XmlNode theNode;
            XmlElement theElement;

            // 扉页>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>

            Chapter chapter1 = pdfGenerate.CreateChapter("扉页");//创建章

            // 将章添加到正文中,是否生成章的序号
            pdfGenerate.AddInChapter(chapter1, true);

            // The project name comes from this root element. Everything from the tenderee onward
            // is read from TendereeInfo instead.
            theNode = globalCache.ReadNode("/ConstructionProject");
            theElement = (XmlElement)theNode;

            // 指定内容对象
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            //开始写入内容
            cb.BeginText();

            //设置Unicode字体
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 17f);


            // 写项目名称
            string stringBuilder = theElement.GetAttribute("Name");

            // The project name takes up to 25 characters per row, counted as UTF-16 characters, so
            // one Chinese character counts as one.
            int maxRowLen = 25;
            // This grows by 30 for every name row except the last. A three-row name gives 60,
            // which lowers all later text on the page by 60 points.
            int rowHeight = 0;
            //每行最多放maxRowLen个字符
            int len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            // A line of 50 underscores is drawn under each row of the name.
            string dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                // The last row takes the remainder (10 characters for a 60-character name), or a
                // full 25 when the length divides evenly. Its underline gets four leading spaces
                // and 工程 appended, so only the final row ends with that word.
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);
                    dw = "    " + dw + "工程";
                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);
                    rowHeight += 30;
                }
                // Rows step down 30 points from a fixed y of 762, centred 15 points left of the
                // page middle. The underline is drawn 2 points below the text at the same centre.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, pdfGenerate.GetPageSize().Width / 2 - 15, 762 - i * 30, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, dw, pdfGenerate.GetPageSize().Width / 2 - 15, 760 - i * 30, 0);

            }

            // The title is set at 21 points. Its y subtracts rowHeight so it stays below a wrapped
            // project name.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 21f);
            //写工程量清单
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标工程量清单",
                pdfGenerate.GetPageSize().Width / 2 + 10, pdfGenerate.GetPageSize().Height - 120 - rowHeight, 0);

            //招标人
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12f);
            // The party labels sit at height - 320 - rowHeight, and each party's value rows are
            // positioned relative to this baseline.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________",
                pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 320 - rowHeight, 0);

            // All remaining names and dates, including the consultant and its authorizer, are read
            // from this one TendereeInfo element.
            theNode = globalCache.ReadNode("/ConstructionProject/ConstructionInfo/TendereeInfo");
            theElement = (XmlElement)theNode;
            stringBuilder = theElement.GetAttribute("TendereeName");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            // This uses the same ceiling as the project name, but at 15 characters per row: a
            // 20-character name gives 2 rows, of 15 and 5 characters.
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);
                    
                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);
                   
                }
                // Rows stack upward from the label line. With 2 rows, row 0 is drawn at height -
                // 298 and row 1 at height - 318, so the last chunk sits 2 points above the label
                // baseline and earlier chunks rise 20 points each.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 125, pdfGenerate.GetPageSize().Height - 318 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }

            // 造价咨询人 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________",
                pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 320 - rowHeight, 0);

            // The consultant name is wrapped the same way and drawn at x offset 390, on the 造价咨询人
            // line.
            stringBuilder = theElement.GetAttribute("Consultant");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);

                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 318 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }
            // 法定代表人 
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人",
                pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 440 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________",
                pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 460 - rowHeight, 0);

            // The tenderee's authorizer goes on the left-hand 或其授权人 line at height - 460.
            stringBuilder = theElement.GetAttribute("TenderAuthorizer");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);

                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 130, pdfGenerate.GetPageSize().Height - 458 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人",
                pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 440 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________",
                pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 460 - rowHeight, 0);

            // The consultant's authorizer goes in the right-hand column, at x offset 390.
            stringBuilder = theElement.GetAttribute("ConsultantAuthorizer");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);

                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 458 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }
            // 编制人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________",
                pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 600 - rowHeight, 0);


            // The compiler name goes at x offset 125, in line with the tenderee name, 280 points
            // lower.
            stringBuilder = theElement.GetAttribute("TenderCompiler");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);

                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 125, pdfGenerate.GetPageSize().Height - 598 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }

            // 复核人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________",
                pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 600 - rowHeight, 0);

            // The examiner name goes in the right-hand column, beside the compiler.
            stringBuilder = theElement.GetAttribute("TenderExaminer");
            //每行最多放maxRowLen个字符
            maxRowLen = 15;
            len = stringBuilder.Length % maxRowLen == 0 ? stringBuilder.Length / maxRowLen : stringBuilder.Length / maxRowLen + 1;
            dw = "".PadLeft(maxRowLen * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string temp = "";
                if (i == len - 1)
                {
                    temp = stringBuilder.Substring(i * maxRowLen, stringBuilder.Length % maxRowLen != 0 ? stringBuilder.Length % maxRowLen : maxRowLen);

                }
                else
                {
                    temp = stringBuilder.Substring(i * maxRowLen, maxRowLen);

                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp,
                    pdfGenerate.GetPageSize().Left + 390, pdfGenerate.GetPageSize().Height - 598 + (len - 1) * 20 - i * 20 - rowHeight, 0);
            }


            // An empty date leaves only the label. A value that DateTime.TryParse accepts under
            // the current culture is reformatted as yyyy年MM月dd日, and any other value is printed as
            // it stands.
            strDate = theElement.GetAttribute("TenderCompileDate");
            if (strDate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：",
                    pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 650 - rowHeight, 0);
            }
            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(strDate, out dt))
                {
                    strDate = dt.ToString("yyyy年MM月dd日");
                }

                string strTemp = string.Format("编制时间：{0}", strDate);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp,
                    pdfGenerate.GetPageSize().Left + 62, pdfGenerate.GetPageSize().Height - 650 - rowHeight, 0);
            }

            // The examine date is handled the same way, in the right-hand column at x offset 315.
            strDate = theElement.GetAttribute("TenderExamineDate");
            if (strDate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：",
                    pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 650 - rowHeight, 0);
            }
            else
            {
                DateTime dt = new DateTime();
                if (DateTime.TryParse(strDate, out dt))
                {
                    strDate = dt.ToString("yyyy年MM月dd日");
                }

                string strTemp = string.Format("复核时间：{0}", strDate);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp,
                    pdfGenerate.GetPageSize().Left + 315, pdfGenerate.GetPageSize().Height - 650 - rowHeight, 0);
            }

            // The page marker sits near the bottom right and is also lowered by rowHeight.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "扉-1",
                pdfGenerate.GetPageSize().Left + 500, pdfGenerate.GetPageSize().Height - 670 - rowHeight, 0);

            // The seal hints are set at 10 points, each 10 points below its party's label line
            // (330 against 320, 470 against 460, 610 against 600). They are drawn last, so this
            // size change affects nothing above.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);

            // 以下为印章
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)",
                pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 330 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)",
                pdfGenerate.GetPageSize().Left + 400, pdfGenerate.GetPageSize().Height - 330 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 470 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)",
                pdfGenerate.GetPageSize().Left + 410, pdfGenerate.GetPageSize().Height - 470 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)",
                pdfGenerate.GetPageSize().Left + 160, pdfGenerate.GetPageSize().Height - 610 - rowHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)",
                pdfGenerate.GetPageSize().Left + 410, pdfGenerate.GetPageSize().Height - 610 - rowHeight, 0);

            //结束内容编辑
            cb.EndText();
        }


    }
}
