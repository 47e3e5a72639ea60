/*
 * Draws the fixed layout of a tender-document sale registration form onto the current PDF page.
 * WriteCover first adds a chapter, then reads the project name and the sale attributes from XML
 * nodes held by GlobalCache. It then writes every label and value straight onto the writer's
 * direct content at absolute coordinates, between a single BeginText and EndText pair. Long values
 * are split into fixed-length character chunks by writeMultirow, which stacks the chunks upward
 * from a baseline. The vertical position is carried in one running float that each block lowers by
 * fixed amounts.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    /// <summary>
    /// Holds only static drawing methods and keeps no state between calls.
    /// </summary>
    public class BDCover_ZBSJK
    {
        /// <summary>
        /// 写封面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            string strZBFee = string.Empty;
            XmlNode node;
            //增加章节
            Chapter chapter = pdfGenerate.CreateChapter("招标文件发售登记表");
            pdfGenerate.AddInChapter(chapter, true);

            //取工程名称
            node = globalCache.ReadNode(@"//projectcontent/projectname/DT");
            // ReadNode must find both nodes, because the cast result is used without a null check
            // and GetAttribute on null throws.
            XmlElement xmlEle = (XmlElement)node;
            // The project name is stored back on the shared cache, and the title block below reads
            // it from there.
            globalCache.strXMMC = xmlEle.GetAttribute("value");

            node = globalCache.ReadNode(@"//qbtcontent/qbxx/DT");
            xmlEle = (XmlElement)node;
            strZBFee = xmlEle.GetAttribute("JSBMFY");
            string strDLZJName = xmlEle.GetAttribute("DLZJName");
            string strDLZJYHZH = xmlEle.GetAttribute("DLZJYHZH");
            string strDLZJSoleBank = xmlEle.GetAttribute("DLZJSoleBank");
            string strDLZJHZRContact = xmlEle.GetAttribute("DLZJHZRContact");
            string dateFSDZ = xmlEle.GetAttribute("FSDZ");
            // An empty attribute stays empty, so the form later prints the blank date template.
            // Any other value must parse with Convert.ToDateTime or the whole cover fails.
            if (dateFSDZ != "")
            {
                dateFSDZ = Convert.ToDateTime(dateFSDZ).ToString("yyyy年MM月dd日");
            }
            string dateSerch = xmlEle.GetAttribute("SerchEndTime");
            if (dateSerch != "")
            {
                dateSerch = Convert.ToDateTime(dateSerch).ToString("yyyy年MM月dd日");
            }
            string strZBWJFSFSMC = xmlEle.GetAttribute("ZBWJFSFSMC");
            string strZBWJFSFSXXLB = xmlEle.GetAttribute("ZBWJFSFSXXLB");

            //设置封面内容
            PdfContentByte pdfCountent = pdfGenerate.Pdfwriter.DirectContent; //获取pdf画布
            pdfCountent.BeginText(); //启用文本
            pdfCountent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 23); //设置字体与大小
            // This is the page y coordinate of the first title line. Every later position is an
            // offset from it, so moving this value shifts the whole form.
            float firstY = 760;//水平线的位置

            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 15); //设置字体与大小
            //显示项目名称
            string projectName = globalCache.strXMMC;
            int firstnum = 35;
            // Ceiling division gives the number of 35-character rows. For an 80-character name
            // that is 3 rows of 35, 35 and 10 characters. An empty name gives 0 rows and draws
            // nothing.
            int firstrowTot = projectName.Length % firstnum == 0 ? projectName.Length / firstnum : projectName.Length / firstnum + 1;
            // The underline is 70 underscores, two per character slot, drawn under each name row.
            string firstLine = "".PadLeft(firstnum * 2, '_');
            string strTemp1 = "";
            for (int k = 0; k < firstrowTot; k++)
            {
                strTemp1 = "";
                if (k == firstrowTot - 1)
                {
                    strTemp1 = projectName.Substring(k * firstnum, projectName.Length % firstnum != 0 ? projectName.Length % firstnum : firstnum);
                    // Only the underline under the last row is wrapped in parentheses.
                    firstLine = "(" + firstLine + ")";
                }
                else
                {
                    strTemp1 = projectName.Substring(k * firstnum, firstnum);
                }
                // Rows go downward 25 units apart, and each text line sits 2 units above its
                // underline.
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp1, pdfGenerate.GetPageSize().Width / 2, firstY + 2 - k * 25, 0);
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, firstLine, pdfGenerate.GetPageSize().Width / 2, firstY - k * 25, 0);
            }
            int Jz1 = 0;
            // Jz1 is the extra height used by name rows beyond the first. For 3 rows it is 50.
            if (firstrowTot > 1)
                Jz1 = (firstrowTot - 1) * 25;
            //显示标题
            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 26); //设置字体与大小
            int Jz2;
            // With one or two name rows the title drops 100 units, and with three or more it drops
            // 50. This keeps a long name from pushing the form further down the page.
            if (!(firstrowTot > 2))
                Jz2 = 100;

            else
                Jz2 = 50;
            firstY = firstY - Jz1 - Jz2;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标文件发售登记表", pdfGenerate.GetPageSize().Width / 2 + 18, firstY + 20, 0);
            //显示其他信息
            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 14); //设置字体与大小
            int lineheight = 14;//行间距
            firstY = firstY - 20;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", pdfGenerate.GetPageSize().Left + 50, firstY, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strZBFee, pdfGenerate.GetPageSize().Left + 190, firstY + 2, 0);
            firstY = firstY - 30;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标文件发售费用：", pdfGenerate.GetPageSize().Left + 50, firstY, 0);
            // strZBFee must parse as a decimal. Convert.ToDecimal throws on an empty or
            // non-numeric attribute, and that stops the cover before EndText.
            strTemp1 = PDFCommon.MoneyChange(Convert.ToDecimal(strZBFee));
            // The text from MoneyChange is wrapped at 28 characters per row, starting at the same
            // baseline as its label.
            writeMultirow(pdfCountent, strTemp1, 28, pdfGenerate.GetPageSize().Left + 190, firstY, lineheight);
            firstY = firstY - 30 - 90 - 20;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代理招标机构：", pdfGenerate.GetPageSize().Left + 15, firstY, 0);
            strTemp1 = strDLZJName;
            firstnum = 15;
            // Values longer than 150 characters switch to a 10-point font with 20 characters per
            // row and a 10-unit row step. The font is reset to 14 after each such value, but
            // lineheight keeps its new value for the calls that follow.
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }

            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 82, firstY, lineheight);
            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 14); //设置字体与大小
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代理招标机构：", pdfGenerate.GetPageSize().Left + 290, firstY, 0);
            strTemp1 = strDLZJYHZH;
            firstnum = 15;
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }
            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 375, firstY, lineheight);
            // This drops 142 units to leave vertical room for the multi-row values above, which
            // grow upward from their baselines.
            firstY = firstY - 142;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开户银行：", pdfGenerate.GetPageSize().Left + 3, firstY + 20, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签收章)：", pdfGenerate.GetPageSize().Left + 3, firstY, 0);
            strTemp1 = strDLZJSoleBank;
            firstnum = 15;
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }
            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 80, firstY, lineheight);
            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 14); //设置字体与大小
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开户银行：", pdfGenerate.GetPageSize().Left + 290, firstY + 20, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签收章)：", pdfGenerate.GetPageSize().Left + 290, firstY, 0);
            strTemp1 = strDLZJHZRContact;
            firstnum = 15;
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }
            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 375, firstY, lineheight);
            firstY = firstY - 30 - 112;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系电话：", pdfGenerate.GetPageSize().Left + 20, firstY, 0);
            strTemp1 = strZBWJFSFSMC;
            firstnum = 15;
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }
            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 87, firstY, lineheight);
            pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 14); //设置字体与大小
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电子邮件：", pdfGenerate.GetPageSize().Left + 305, firstY, 0);
            strTemp1 = strZBWJFSFSXXLB;
            firstnum = 15;
            if (strTemp1.Length > 150)
            {
                pdfCountent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10); //设置字体与大小
                firstnum = 20;
                lineheight = 10;
            }
            writeMultirow(pdfCountent, strTemp1, firstnum, pdfGenerate.GetPageSize().Left + 375, firstY, lineheight);
            firstY = firstY - 56;
            // An empty date prints the blank year, month and day template so it can be filled in
            // by hand. Otherwise the formatted date follows the label.
            if (dateFSDZ.Length == 0)
            {
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时间：   年     月     日 ", pdfGenerate.GetPageSize().Left + 20, firstY, 0);
            }
            else
            {
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时间：   " + dateFSDZ, pdfGenerate.GetPageSize().Left + 20, firstY, 0);
            }
            if (dateSerch.Length == 0)
            {
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时间：   年     月     日 ", pdfGenerate.GetPageSize().Left + 305, firstY, 0);
            }
            else
            {
                pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时间：   " + dateSerch, pdfGenerate.GetPageSize().Left + 305, firstY, 0);
            }

            //最后的签章
            pdfCountent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10); //设置字体与大小
            // The y position is recomputed from 760 using the same Jz1 and Jz2 offsets, so the
            // signature labels follow the title height. They do not depend on the running position
            // left by the fields.
            firstY = 760 - Jz1 - Jz2 - 20 - 30 - 152;

            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【1】代理人（签章）", pdfGenerate.GetPageSize().Left + 160, firstY, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【2】代理人（签章）", pdfGenerate.GetPageSize().Left + 440, firstY, 0);
            // Signature labels are placed in three rows of two, 142 units apart.
            firstY = firstY - 142;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【3】代理人（签章）", pdfGenerate.GetPageSize().Left + 160, firstY, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【4】代理人（签章）", pdfGenerate.GetPageSize().Left + 450, firstY, 0);
            firstY = firstY - 142;
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【5】代理人（签章）", pdfGenerate.GetPageSize().Left + 130, firstY, 0);
            pdfCountent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "【6】代理人（签章）", pdfGenerate.GetPageSize().Left + 425, firstY, 0);
            // EndText closes the text block opened by BeginText above. Every ShowTextAligned call
            // in this method runs between the two.
            pdfCountent.EndText();
        }

        /// <summary>
        /// 写多行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Ceiling division splits the text into rows of num characters. For 40 characters and
            // num 15 that is 3 rows of 15, 15 and 10. An empty string gives 0 rows and draws
            // nothing. A num of 0 throws DivideByZeroException.
            int rowTotal = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            string strRow = "";
            for (int i = 0; i < rowTotal; i++)
            {
                strRow = "";
                if (i == rowTotal - 1)
                {
                    // The last row takes the remainder, or a full num when the length divides
                    // evenly. This keeps Substring inside the string.
                    strRow = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strRow = strTemp.Substring(i * num, num);
                }
                // Row i is raised by lineheight times the number of rows after it, so the last
                // chunk sits at y + 2 and earlier chunks stack above it. With 3 rows and
                // lineheight 14 the offsets are +30, +16 and +2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strRow, x, y + 2 + lineheight * (rowTotal - i - 1), 0);
            }
        }

    }


}
