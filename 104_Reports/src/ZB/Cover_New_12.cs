/*
 * Draws a cover page straight onto the PDF writer's direct content at fixed coordinates, using
 * attributes of the PROJECT node in the global cache. WriteCover adds a chapter, opens a single
 * text block and places every label and value with ShowTextAligned before closing it. Long values
 * are cut into fixed-width chunks: the number attribute inline, the other fields through
 * writeMultirow. How many lines the number takes shifts the title and every block below it.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace ZB
{
    public class Cover_New_12
    {

        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string tempStrNode = "";


            //创建章节
            Chapter chapter_1 = pdfGenerate.CreateChapter("封面部分");
            pdfGenerate.AddInChapter(chapter_1, true);

            //封面部分
            XmlNode xmlNode_PROJECT;
            XmlElement PROJECTELE;
            // Needs a PROJECT element in the cache; a null result would make the GetAttribute call
            // below throw.
            xmlNode_PROJECT = globalCache.ReadNode("//PROJECT");
            PROJECTELE = (XmlElement)xmlNode_PROJECT;

            //编号
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // The text object stays open until EndText at the end of WriteCover, and every
            // ShowTextAligned call must fall between the two.
            cb.BeginText();
            float iTop = 760;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string reg = PROJECTELE.GetAttribute("编号");
            int num = 35;//每行显示的字数
            // Ceiling division for the row count: 70 characters gives 2 rows and 71 gives 3. An
            // empty value gives 0, so nothing is drawn and plus stays 0.
            int iLen = reg.Length % num == 0 ? reg.Length / num : reg.Length / num + 1;
            // Underline of num * 2 characters drawn under each chunk.
            string temp_ = "".PadLeft(num * 2, '_');

            for (int i = 0; i < iLen; i++)
            {
                tempStrNode = "";
                if (i == iLen - 1)
                {
                    // The last chunk takes the remainder, or a full num when the length divides
                    // evenly; with 71 characters it starts at index 70 with length 1.
                    tempStrNode = reg.Substring(i * num, reg.Length % num != 0 ? reg.Length % num : num);
                    temp_ = "(" + temp_ + ")";
                }
                else
                {
                    tempStrNode = reg.Substring(i * num, num);
                }
                // Each row sits 25 points below the previous one, with the text 2 points above its
                // underline.
                cb.ShowTextAligned(Element.ALIGN_CENTER, tempStrNode, pdfGenerate.GetPageSize().Width / 2, iTop + 2 - i * 25, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, temp_, pdfGenerate.GetPageSize().Width / 2, iTop - i * 25, 0);
            }
            int plus = 0;
            // Extra height taken by number rows after the first; 3 rows give 50.
            if (iLen > 1) plus = (iLen - 1) * 25;


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int plus1 = 0;
            // The gap before the title narrows to 50 once the number takes three or more rows.
            // With one row the title lands at 760 - 0 - 100 = 660.
            if (iLen <= 2) plus1 = 100;
            else plus1 = 50;


            iTop = iTop - plus - plus1;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招  标  文  件", pdfGenerate.GetPageSize().Width / 2 + 18, iTop, 0);

            //项目信息
            xmlNode_PROJECT = globalCache.ReadNode("//PROJECT");
            PROJECTELE = (XmlElement)xmlNode_PROJECT;

            iTop = iTop - 150;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            int fontSize_k = 14;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招标人：", pdfGenerate.GetPageSize().Left + 20, iTop, 0);//招标人
            reg = PROJECTELE.GetAttribute("招标人");
            num = 14;//每行显示的字数
            // Values over 140 characters switch to 10 point and 20 characters per row, which gives
            // fewer rows.
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            // writeMultirow stacks rows upward from iTop, so long values grow toward the labels
            // above them and not into the next block.
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 87, iTop, fontSize_k);
            // Restores 14 point in case the long-value branch dropped it to 10.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "地址:", pdfGenerate.GetPageSize().Left + 290, iTop + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮编:", pdfGenerate.GetPageSize().Left + 290, iTop, 0);
            reg = PROJECTELE.GetAttribute("招标人地址");
            num = 14;//每行显示的字数
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 375, iTop, fontSize_k);




            // The field blocks lie 152 points apart, at 150, 302 and 454 below the title.
            iTop = iTop - 152;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招标代理机构：", pdfGenerate.GetPageSize().Left + 20, iTop + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地址:", pdfGenerate.GetPageSize().Left + 20, iTop, 0);
            reg = PROJECTELE.GetAttribute("招标代理机构");
            num = 14;//每行显示的字数
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 87, iTop, fontSize_k);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地址:", pdfGenerate.GetPageSize().Left + 290, iTop + 20, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "邮编:", pdfGenerate.GetPageSize().Left + 290, iTop, 0);
            reg = PROJECTELE.GetAttribute("代理机构地址");
            num = 14;//每行显示的字数
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 375, iTop, fontSize_k);



            iTop = iTop - 152;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "请求立项单位:", pdfGenerate.GetPageSize().Left + 20, iTop, 0);
            reg = PROJECTELE.GetAttribute("立项审批/批准部门");
            num = 14;//每行显示的字数
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 87, iTop, fontSize_k);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "地址:", pdfGenerate.GetPageSize().Left + 305, iTop, 0);
            reg = PROJECTELE.GetAttribute("立项审批/批准文件地点");
            num = 14;//每行显示的字数
            if (reg.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num = 20;
                fontSize_k = 10;
            }
            writeMultirow(cb, reg, num, pdfGenerate.GetPageSize().Left + 375, iTop, fontSize_k);


            iTop = iTop - 70;
            string jzrq = PROJECTELE.GetAttribute("文件出售截止时间");
            // An empty deadline shows a fixed placeholder. A parsable value is reformatted, and a
            // value that fails to parse is shown as stored.
            if (jzrq.Length == 0)
            {
                jzrq = "2009年xx月xx日";
            }
            else
            {
                try
                {
                    jzrq = Convert.ToDateTime(jzrq).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    jzrq = PROJECTELE.GetAttribute("文件出售截止时间");
                }
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "日期：" + jzrq, pdfGenerate.GetPageSize().Width / 2, iTop, 0);


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            // Recomputed from the same origin, so this block starts 160 below the title. That is
            // 10 points under the first field block's baseline. The 152 steps that follow keep
            // each label 10 below its block, at 160, 312 and 464 below the title.
            iTop = 760 - plus - plus1 - 160;

            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人：", pdfGenerate.GetPageSize().Left + 160, iTop, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 440, iTop, 0);
            iTop = iTop - 152;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 130, iTop, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 450, iTop, 0);
            iTop = iTop - 152;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招标代理机构：", pdfGenerate.GetPageSize().Left + 130, iTop, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖章）", pdfGenerate.GetPageSize().Left + 425, iTop, 0);




            // Closes the text object opened before the number rows.
            cb.EndText();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and draws them left-aligned at x, first
        /// chunk highest, last chunk at y + 2. num must be positive, or the modulo throws. For
        /// example, 30 characters with num 14 and lineheight 14 make 3 rows at y + 30, y + 16 and y
        /// + 2.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, String strTemp, int num, float x, float y, int lineheight)
        {
            int iLen = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < iLen; i++)
            {
                string tempStrNode = "";
                if (i == iLen - 1)
                {
                    // Same remainder rule as the number rows: a full num when the length is an
                    // exact multiple.
                    tempStrNode = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    tempStrNode = strTemp.Substring(i * num, num);
                }
                // (iLen - i - 1) counts the rows below this one, so the offset shrinks to 0 at the
                // last chunk.
                cb.ShowTextAligned(Element.ALIGN_LEFT, tempStrNode, x, y + 2 + lineheight * (iLen - i - 1), 0);
            }
        }
    }
}
