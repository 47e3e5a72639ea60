/*
 * Draws a cover page onto the PDF. It opens a chapter and reads the project name from globalCache.
 * When a workflow node is present, it also reads several attributes from that node. It then writes
 * labels and values at fixed page coordinates on the writer's direct content. Vertical placement
 * comes from a running y that each field steps down. Long values are wrapped by writeMultirow,
 * which cuts a string into fixed-length pieces and stacks them upward from the given baseline.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using Alvorio.ZTB.Core;


namespace CYNONEX.BD
{
    public class BDCover_WH30
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strZBJG = string.Empty;

            XmlNode xmlnode;
            XmlElement xmle;
            string xzmark = "";
            string zbrq = "";
            string tbr = "";
            string tbwtr = "";

            iTextSharp.text.Chapter chapWBS_1;

            chapWBS_1 = pdfGenerate.CreateChapter("投标人须知前附表");
            pdfGenerate.AddInChapter(chapWBS_1, true);

            xmlnode = globalCache.ReadNode("/TBDATA/INSTANCE/ITEMS");
            xmle = (XmlElement)xmlnode;
            // strXMMC is stored in globalCache here and read back below as the value shown beside
            // the second label.
            globalCache.strXMMC = xmle.GetAttribute("VALUE");

            xmlnode = globalCache.ReadNode("/TBDATA/INSTANCE/WORKFLOW/AD3664F3743A42309354989B883DDCC5_SENDPAPER");
            // When the workflow node is absent, the local values stay empty strings, so their
            // fields below draw nothing.
            if (xmlnode != null)
            {
                xmle = (XmlElement)xmlnode;
                strZBJG = xmle.GetAttribute("中标商");
                globalCache.strTBDW = xmle.GetAttribute("投标商");
                xzmark = xmle.GetAttribute("NAME");
                zbrq = xmle.GetAttribute("PUBLISHDATE");
                // An empty date is left as is, because Convert.ToDateTime throws a FormatException
                // on an empty string.
                if (zbrq != "")
                {
                    zbrq = System.Convert.ToDateTime(zbrq).ToString("yyyy 年 MM 月 dd 日");
                }
                tbr = xmle.GetAttribute("DRAWER");
                tbwtr = xmle.GetAttribute("ORGANIZATIONNAME");
            }


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must sit between BeginText and EndText. The
            // positions are absolute page coordinates, not layout flow.
            cb.BeginText();
            // Baselines from this start are: title at 780, then 655, 550, 520, 490, 385, 280 and
            // 200 as each field subtracts its step.
            float y = 760f;



            //标题部分
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标/响应文件", pdfGenerate.GetPageSize().Width / 2 - 15, y + 20, 0);

            int num = 14;
            y -= 105;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "项目名称：", 35, y, 0);
            string myContent = xzmark;
            int num1 = 28;
            // A value over 150 characters switches to 10-point text, 40 characters per piece and
            // 10 units between lines. Otherwise it uses 15-point text, 28 characters and 14 units.
            if (myContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num1 = 40;
                num = 10;
            }
            writeMultirow(cb, myContent, num1, 125, y, num);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 105;
            myContent = globalCache.strXMMC;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "致：", 35, y, 0);
            num1 = 28;
            num = 14;
            // A null project name is drawn as nothing, because writeMultirow reads its Length.
            if (myContent == null)
            {
                myContent = "";
            }
            else if (myContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num1 = 40;
                num = 10;
            }
            writeMultirow(cb, myContent, num1, 125, y, num);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 30;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "公开开标一览表：", pdfGenerate.GetPageSize().Left + 35, y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, strZBJG, pdfGenerate.GetPageSize().Left + 180, y + 2, 0);


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 30;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人（盖章）：", pdfGenerate.GetPageSize().Left + 35, y, 0);
            // Only a value that reads as a number is written out in words; any other leaves the
            // field blank.
            myContent = "";
            decimal zbjg;
            if (decimal.TryParse(strZBJG, out zbjg))
                myContent = PDFCommon.MoneyChange(zbjg);
            // The line height here is whatever num the previous field left, 14 or 10, while the
            // piece length is fixed at 28.
            writeMultirow(cb, myContent, 28, pdfGenerate.GetPageSize().Left + 180, y, num);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 105;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人：", 35, y, 0);
            myContent = globalCache.strTBDW;
            num1 = 28;
            num = 14;
            if (myContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num1 = 40;
                num = 10;
            }
            writeMultirow(cb, myContent, num1, 125, y, num);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 105;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "授权委托代理人：", 35, y, 0);
            myContent = tbr;
            num1 = 28;
            num = 14;
            if (myContent.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                num1 = 40;
                num = 10;
            }
            writeMultirow(cb, myContent, num1, 125, y, num);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            y -= 80;
            // The formatted date, if any, is appended after a blank year, month and day template.
            string myContent6 = "年          月          日 " + zbrq;
            cb.ShowTextAligned(Element.ALIGN_LEFT, myContent6, 35, y, 0);

            // y is reset to an absolute 372 rather than continuing the running value. These lines
            // take their font through the static PDFGenerate.Instance instead of the pdfGenerate
            // argument.
            y = 372;
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标人：                （PDF生成日期：", pdfGenerate.GetPageSize().Width / 2 - 20, y, 0);
            y -= 105;
            cb.ShowTextAligned(Element.ALIGN_LEFT, "年        月        日）", pdfGenerate.GetPageSize().Width / 2 - 20, y, 0);

            cb.EndText();
            // NewPage is called only after EndText has closed the text block.
            PDFGenerate.Instance.NewPage();
        }

        //改写使其换行
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // m is the ceiling of Length / num. For example, 60 characters with num 28 gives m =
            // 3, with pieces of 28, 28 and 4 drawn at y + 2 + 2·lineheight, y + 2 + lineheight and
            // y + 2. The first piece is therefore highest and the last sits on the baseline. An
            // empty string gives m = 0 and draws nothing.
            int i = 0, m = 0;
            if (strTemp.Length % num == 0)
                m = strTemp.Length / num;
            else
                m = strTemp.Length / num + 1;
            for (i = 0; i < m; i++)
            {
                string myContent = "";
                if (i == m - 1)
                {
                    // The last piece takes the remainder, or a full num when the length divides
                    // evenly, so Substring never runs past the end.
                    myContent = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    myContent = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, myContent, x, y + 2 + lineheight * (m - i - 1), 0);
            }
        }
    }
}
