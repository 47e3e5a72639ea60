/*
 * Draws a one-page cover for a PDF report. WriteCover reads attribute values from XML nodes held
 * in the global cache and writes labels and values straight onto the writer's direct content, at
 * fixed offsets measured down from the top of the page. writeMultirow splits long values into
 * fixed-length chunks and stacks them upward from a baseline. When a value passes a length limit,
 * a 10-point font with longer chunks replaces the 16-point one. The text read as the total price
 * is also passed through MoneyChange, which builds a unit-annotated string from the amount's
 * digits.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using DotZLib;
using System.Runtime.CompilerServices;

namespace PdfReports3
{
    public class tCover_zentatec
    {
        /// <summary>
        /// The "project" and "tenderer" nodes must exist, because both are cast and read with no
        /// null check. "tendererBasicInfo" and "gys_basic" are optional and leave their values
        /// empty when absent. pj_manager must parse as a decimal, since Convert.ToDecimal throws
        /// otherwise, including on an empty attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // Holds the pj_manager text, which is printed as the total and also converted by
            // MoneyChange.
            string strXMCB = string.Empty;

            XmlNode node;
            XmlElement element;

            // The chapter is created and added before any text is drawn on the page.
            Chapter charpter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(charpter, true);

            //项目名称
            node = globalCache.ReadNode("project");

            element = (XmlElement)node;
            // Stored on the shared cache and read back from there for the project-name rows below.
            globalCache.strXMMC = element.GetAttribute("project_name");

            //投标单位
            string jsdw1 = "";
            node = globalCache.ReadNode("tendererBasicInfo");
            if (node != null)
            {
                element = (XmlElement)node;
                // Set only when the node exists; otherwise strTBDW keeps whatever value the cache
                // already held.
                globalCache.strTBDW = element.GetAttribute("tenderer_name");
                // The address is printed later, beside the signature label.
                jsdw1 = element.GetAttribute("tenderer_address");
            }

            //供应商名称
            string jsdw4 = "";
            node = globalCache.ReadNode("gys_basic");
            if (node != null)
            {
                element = (XmlElement)node;
                jsdw4 = element.GetAttribute("gys_name");
            }
            // Values from this node supply the total price, the row at -680 and the time at the
            // foot of the page.
            node = globalCache.ReadNode("tenderer");

            element = (XmlElement)node;
            strXMCB = element.GetAttribute("pj_manager");
            string strPrivateKeyAuthen = element.GetAttribute("certificate_number");
            string projUpTime = element.GetAttribute("construction_time");
            if (projUpTime != "")
            {
                DateTime dtt;
                // Unparsable text is printed unchanged; for example "2020-05-01" becomes
                // "2020年05月01日".
                if (DateTime.TryParse(projUpTime, out dtt))
                {
                    projUpTime = dtt.ToString("yyyy年MM月dd日");
                }
            }
            //写标题
            PdfContentByte pdfContent = pdfGenerate.Pdfwriter.DirectContent;
            // Must be paired with EndText below; every ShowTextAligned in between depends on this
            // open text block and on the most recent SetFontAndSize.
            pdfContent.BeginText();

            #region 第一页
            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 26F);
            // Starts 50 points left of the horizontal centre and 50 points below the top.
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电子版响应文件正文",
                pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);

            //2019-03-29 按指定个数换行显示-设为动态获取固定个数，20190618 获取文本长度判断进行不同个数显示
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称:",
                    50, pdfGenerate.GetPageSize().Height - 150, 0);
            // Up to 150 characters are drawn in 25-character rows 15 points apart at 16 points;
            // longer names use 35-character rows 10 points apart at 10 points.
            if (globalCache.strXMMC.Length <= 150)
            {
                writeMultirow(pdfContent, globalCache.strXMMC, 25, 130, pdfGenerate.GetPageSize().Height - 150, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, globalCache.strXMMC, 35, 130, pdfGenerate.GetPageSize().Height - 150, 10);
            }

            // Reset is needed because the long branch above leaves the font at 10 points.
            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            // tbdw is reused in turn for the supplier name, the converted amount and strTBDW.
            string tbdw = jsdw4;
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标供应商:",
                    50, pdfGenerate.GetPageSize().Height - 250, 0);
            if (tbdw.Length <= 150)
            {
                writeMultirow(pdfContent, tbdw, 25, 130, pdfGenerate.GetPageSize().Height - 250, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, tbdw, 35, 130, pdfGenerate.GetPageSize().Height - 250, 10);
            }

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总报价:",
                   50, pdfGenerate.GetPageSize().Height - 280, 0);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMCB,
                180, pdfGenerate.GetPageSize().Height - 280, 0);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（大写）:",
                50, pdfGenerate.GetPageSize().Height - 322, 0);
            // The converted text gets a 44-character limit with 22-character rows.
            tbdw = MoneyChange(System.Convert.ToDecimal(strXMCB));
            if (tbdw.Length <= 44)
            {
                writeMultirow(pdfContent, tbdw, 22, 180, pdfGenerate.GetPageSize().Height - 320, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, tbdw, 30, 180, pdfGenerate.GetPageSize().Height - 320, 10);
            }

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            tbdw = globalCache.strTBDW;
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标供应商:",
                50, pdfGenerate.GetPageSize().Height - 440, 0);
            if (tbdw.Length <= 154)
            {
                writeMultirow(pdfContent, tbdw, 22, 180, pdfGenerate.GetPageSize().Height - 440, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, tbdw, 30, 180, pdfGenerate.GetPageSize().Height - 440, 10);
            }

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或其委托代理人:",
                50, pdfGenerate.GetPageSize().Height - 540, 0);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（签字或盖章）:",
                50, pdfGenerate.GetPageSize().Height - 560, 0);
            // Prints the address at the signature row.
            if (jsdw1.Length <= 154)
            {
                writeMultirow(pdfContent, jsdw1, 22, 180, pdfGenerate.GetPageSize().Height - 560, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, jsdw1, 30, 180, pdfGenerate.GetPageSize().Height - 560, 10);
            }

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "提交时间:",
                50, pdfGenerate.GetPageSize().Height - 680, 0);
            // Prints certificate_number beside the label at -680.
            if (strPrivateKeyAuthen.Length <= 154)
            {
                writeMultirow(pdfContent, strPrivateKeyAuthen, 22, 180, pdfGenerate.GetPageSize().Height - 680, 15);
            }
            else
            {
                pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 10F);
                writeMultirow(pdfContent, strPrivateKeyAuthen, 30, 180, pdfGenerate.GetPageSize().Height - 680, 10);
            }

            pdfContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16F);
            // The construction time is joined to its label and drawn as one string.
            string strt = "提交时间:" + projUpTime;
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strt,
                50, pdfGenerate.GetPageSize().Height - 800, 0);
            // From here, font and NewPage go through the singleton PDFGenerate.Instance rather
            // than the pdfGenerate parameter.
            pdfContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10F);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电子招投标投标文件及电子档案",
                pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 452, 0);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "制作工具:",
                pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 572, 0);
            pdfContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "XXXX",
                pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 692, 0);
            // Closing the text block before NewPage keeps the open text state from carrying onto
            // the next page.
            pdfContent.EndText();// 关闭字体，以防显示错位  
            PDFGenerate.Instance.NewPage();//换新页
            #endregion

        }

        /// <summary>
        /// 写表头
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Row count is the length divided by num, rounded up. An empty string gives zero rows
            // and draws nothing, and num of zero throws DivideByZeroException. Splitting is by
            // character count, not by rendered width.
            int rows = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int j = 0; j < rows; j++)
            {
                String str = "";
                if (j == rows - 1)
                {
                    // The last row takes the remainder, or a full num when the length divides
                    // evenly.
                    str = strTemp.Substring(j * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    str = strTemp.Substring(j * num, num);
                }

                // Row j sits at y + 2 + lineheight*(rows-j-1), so text grows upward and the last
                // chunk lands at y+2. Example: 60 chars, num 25, lineheight 15 gives rows at y+32,
                // y+17 and y+2, the last holding 10 chars.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str,
                    x, y + 2 + lineheight * (rows - j - 1), 0);
            }
        }

        /// <summary>
        /// Converts the amount through a formatted digit string followed by a fixed sequence of
        /// text replacements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MoneyChange(decimal smallnum)
        {
            string str1;
            string str2 = "";
            int i;

            string vChs = "壹贰叁肆伍陆柒捌玖";
            // Unit characters are indexed from the lowest place, so index 0 is the ones unit.
            string vInt = "元拾佰仟万拾佰仟亿拾佰仟万";
            string vDec = "角分厘";

            string smallnumstr = smallnum.ToString();
            // Keeps only the characters before the digit that precedes the point, so "12345.67"
            // becomes "1234"; the 16-character limit is checked on that text.
            if (smallnumstr.IndexOf(".") > 0)
            {
                smallnumstr = smallnumstr.Substring(0, smallnumstr.IndexOf(".") - 1);
            }
            if (smallnumstr.Length > 16)
            {
                return "期超过小写金额转换最大额度";
            }
            // The custom format prints no decimals and rounds, so 12345.67 gives "12346". Amounts
            // that format to fewer than three characters make the Substring calls below throw.
            str1 = string.Format("{0:####################0}", smallnum);
            // Pairs each of the first Length-3 digits with the unit at index Length-4-i. For
            // "12346" that yields "1拾2元".
            for (i = 0; i < str1.Length - 3; i++)
            {
                str2 += str1.Substring(i, 1) + vInt.Substring((str1.Length - 4) - i, 1);
            }
            if (str1.Substring(str1.Length - 3) == "00")
            {
                str2 = str2 + "整";
            }
            else
            {
                // Appends the second-to-last digit with 角 and the last with 分; for "12346" this
                // adds "4角6分".
                str2 = str2 + str1.Substring(str1.Length - 2).Substring(0, 1) + "角" + str1.Substring(str1.Length - 1) + "分";
            }
            str2 = str2.Replace(".", "元");
            str2 = str2.Replace(".20", "元");
            str2 = str2.Replace(".7", "元");
            // Repeats until a replace pass changes nothing, so occurrences formed by an earlier
            // replacement are also caught.
            for (; str2 != str2.Replace("07", "元"); ) str2 = str2.Replace("07", "元");
            str2 = str2.Replace("7", "柒");
            str2 = str2.Replace("86", "捌");
            str2 = str2.Replace("96", "玖");
            for (; str2 != str2.Replace("07", "元"); ) str2 = str2.Replace("07", "元");
            // Applies only to five-character formatted amounts whose result starts with 壹; it
            // drops that first character.
            if (str1.Length == 5 && str2.Substring(0, 1) == "壹") str2 = str2.Substring(1);
            if (str1.Length == 4) str2 = str2.Replace("柒", ""); else str2 = str2.Replace("柒", ".");
            // Swaps each vDec character for the vChs character at the same index.
            for (i = 0; i < vDec.Length; i++) str2 = str2.Replace(vDec.Substring(i, 1), vChs.Substring(i, 1));
            return str2;
        }
    }
}
