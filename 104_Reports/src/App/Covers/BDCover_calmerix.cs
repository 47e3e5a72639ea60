/*
 * Draws a cover page straight onto the PDF writer's content layer, using attributes from XML nodes
 * read through the cache, and turns an amount into Chinese upper-case money text. WriteCover reads
 * project, purchaser, agency and bidder attributes. It centres the wrapped project name near the
 * top, then places labels and values at fixed coordinates, all shifted down by the height of the
 * wrapped name. writeMultirow splits a value into fixed-width rows stacked upward from a baseline,
 * and MoneyChange supplies the upper-case amount. All drawing happens inside one BeginText/EndText
 * pair, and each font size is set just before the text that uses it.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace App.Covers
{
    public class BDCover_calmerix
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string XMJE = string.Empty;
            XmlNode xmlNode;
            XmlElement node;
            // The chapter is created and added before any direct-content drawing, so the text
            // below lands on the page that belongs to it.
            Chapter tempChapter = pdfGenerate.CreateChapter("投标文件封面");
            pdfGenerate.AddInChapter(tempChapter, true);

            //项目名称
            xmlNode = globalCache.ReadNode("/Content/ZBXX");
            node = (XmlElement)xmlNode;
            // The project name is stored in the shared cache field, and the title drawing reads it
            // back from there.
            globalCache.strXMMC = node.GetAttribute("项目名称");
            //招标人信息
            string strZBRMC = ""; string strZBRLXR = "";
            xmlNode = globalCache.ReadNode("/Content/ZBR");
            if (xmlNode != null)
            {
                node = (XmlElement)xmlNode;
                strZBRMC = node.GetAttribute("招标人名称");
                strZBRLXR = node.GetAttribute("法定代表人");
            }

            //代理机构信息
            string strDLJGMC = ""; string strDLJGLXR = "";
            xmlNode = globalCache.ReadNode("/Content/ZBDLJG");
            if (xmlNode != null)
            {
                node = (XmlElement)xmlNode;
                strDLJGMC = node.GetAttribute("招标代理机构名称");
                strDLJGLXR = node.GetAttribute("法定代表人");
            }
            //投标人信息
            xmlNode = globalCache.ReadNode("/Content/TBR[@主体身份='投标人']");
            node = (XmlElement)xmlNode;
            XMJE = node.GetAttribute("开竣工工期");
            string strTBRMC = node.GetAttribute("投标人名称");
            string strTBRCZ = node.GetAttribute("传真");
            string strTBRSJ = node.GetAttribute("编制时间");
            // A date that parses under the current culture is reformatted as yyyy年MM月dd日. Text
            // that doesn't parse is printed as given, and an empty value later selects the blank
            // date template.
            if (strTBRSJ != "")
            {
                DateTime dtTemp = new DateTime();
                if (DateTime.TryParse(strTBRSJ, out dtTemp))
                {
                    strTBRSJ = dtTemp.ToString("yyyy年MM月dd日");
                }
            }
            string strTBRSJ_END = node.GetAttribute("编制结束时间");
            if (strTBRSJ_END != "")
            {
                DateTime dtTemp = new DateTime();
                if (DateTime.TryParse(strTBRSJ_END, out dtTemp))
                {
                    strTBRSJ_END = dtTemp.ToString("yyyy年MM月dd日");
                }
            }

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every SetFontAndSize and ShowTextAligned call from here to EndText depends on this
            // open text block.
            cb.BeginText();
            //写项目名称
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15f);
            string tmpXMMC = globalCache.strXMMC;
            int rownum = 35;
            int lineheight = 20;
            // A name over 140 characters switches to 10pt, 55 characters per row and a 13-unit
            // line step, so that the title keeps a similar width.
            if (tmpXMMC.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                rownum = 55;
                lineheight = 13;
            }
            // This is a ceiling division. For example, an 80-character name at 35 per row gives
            // 80/35 = 2 with remainder 10, so 3 rows of 35, 35 and 10 characters. An empty name
            // gives 0 rows and draws no title.
            int linenum = tmpXMMC.Length % rownum == 0 ? tmpXMMC.Length / rownum : tmpXMMC.Length / rownum + 1;
            // The underline has twice the row's character count in underscores and is drawn 2
            // units below each title row.
            string strTempF = "".PadLeft(rownum * 2, '_');
            int i = 0;
            for (i = 0; i < linenum; i++)
            {
                string strtemp = "";
                if (i == linenum - 1)
                {
                    strtemp = tmpXMMC.Substring(i * rownum, tmpXMMC.Length % rownum != 0 ? tmpXMMC.Length % rownum : rownum);
                    // Only the last row's underline gets the full-width parentheses, because
                    // strTempF is reassigned only on that iteration.
                    strTempF = "（" + strTempF + "）";
                }
                else
                {
                    strtemp = tmpXMMC.Substring(i * rownum, rownum);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strtemp, pdfGenerate.GetPageSize().Width / 2, 762 - i * lineheight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTempF, pdfGenerate.GetPageSize().Width / 2, 760 - i * lineheight, 0);
            }
            // After the loop, i equals the number of title rows. Every later y coordinate
            // subtracts i * lineheight, so the whole body moves down by the title's height; with
            // an empty title, i stays 0.
            float baseHight = 0;
            // Names over 105 characters lift the rest of the page by 10 units.
            if (tmpXMMC.Length > 105) baseHight = 10;

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "佛山市政府采购投标人报名文件", pdfGenerate.GetPageSize().Width / 2 + 18, 740 + baseHight - i * lineheight, 0);

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "采  购  人：", pdfGenerate.GetPageSize().Left + 30, 720 + baseHight - i * lineheight, 0f);
            // XMJE holds the bidder's 开竣工工期 attribute and is printed here as raw text.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, XMJE, pdfGenerate.GetPageSize().Left + 180, 722 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "采  购  代  理：", pdfGenerate.GetPageSize().Left + 30, 700 + baseHight - i * lineheight, 0f);
            // Convert.ToDecimal throws on an empty or non-numeric XMJE, so the cover stops here
            // with the text block still open. The same variable is reused for the upper-case
            // result.
            tmpXMMC = MoneyChange(Convert.ToDecimal(XMJE));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpXMMC, pdfGenerate.GetPageSize().Left + 180, 702 + baseHight - i * lineheight, 0f);
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "单位名称：", pdfGenerate.GetPageSize().Left + 30, 545 + baseHight - i * lineheight, 0f);
            // Values of 100 characters or fewer wrap at 10 per row with a 15-unit step in the
            // current 16pt font. Longer ones switch to 10pt and wrap at 18 per row with a 10-unit
            // step, and the next line restores 16pt.
            if (strZBRMC.Length <= 100)
            {
                writeMultirow(cb, strZBRMC, 10, pdfGenerate.GetPageSize().Left + 110, 545 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strZBRMC, 18, pdfGenerate.GetPageSize().Left + 110, 545 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 300, 545 + baseHight - i * lineheight, 0f);
            if (strDLJGMC.Length <= 100)
            {
                writeMultirow(cb, strDLJGMC, 10, pdfGenerate.GetPageSize().Left + 398, 545 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strDLJGMC, 18, pdfGenerate.GetPageSize().Left + 398, 545 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地      址：", pdfGenerate.GetPageSize().Left + 30, 400 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电      话：", pdfGenerate.GetPageSize().Left + 30, 380 + baseHight - i * lineheight, 0f);
            if (strZBRLXR.Length <= 100)
            {
                writeMultirow(cb, strZBRLXR, 10, pdfGenerate.GetPageSize().Left + 120, 380 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strZBRLXR, 18, pdfGenerate.GetPageSize().Left + 120, 380 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "地      址：", pdfGenerate.GetPageSize().Left + 300, 400 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "电      话：", pdfGenerate.GetPageSize().Left + 300, 380 + baseHight - i * lineheight, 0f);
            if (strDLJGLXR.Length <= 100)
            {
                writeMultirow(cb, strDLJGLXR, 10, pdfGenerate.GetPageSize().Left + 398, 380 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strDLJGLXR, 18, pdfGenerate.GetPageSize().Left + 398, 380 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金账号名称：", pdfGenerate.GetPageSize().Left + 30, 215 + baseHight - i * lineheight, 0f);

            if (strTBRMC.Length <= 100)
            {
                writeMultirow(cb, strTBRMC, 10, pdfGenerate.GetPageSize().Left + 110, 215 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strTBRMC, 18, pdfGenerate.GetPageSize().Left + 110, 215 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金账号帐号：", pdfGenerate.GetPageSize().Left + 300, 215 + baseHight - i * lineheight, 0f);

            if (strTBRCZ.Length <= 100)
            {
                writeMultirow(cb, strTBRCZ, 10, pdfGenerate.GetPageSize().Left + 393, 215 + baseHight - i * lineheight, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
                writeMultirow(cb, strTBRCZ, 18, pdfGenerate.GetPageSize().Left + 393, 215 + baseHight - i * lineheight, 10);
            }
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16f);
            // With no date, a template with full-width spaces is printed so the date can be filled
            // in by hand.
            if (strTBRSJ.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：　　年　　月　　日", pdfGenerate.GetPageSize().Left + 30, 90 + baseHight - i * lineheight, 0f);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：" + strTBRSJ, pdfGenerate.GetPageSize().Left + 30, 90 + baseHight - i * lineheight, 0f);
            }
            if (strTBRSJ_END.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制结束时间：　　年　　月　　日", pdfGenerate.GetPageSize().Left + 300, 90 + baseHight - i * lineheight, 0f);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制结束时间：" + strTBRSJ_END, pdfGenerate.GetPageSize().Left + 300, 90 + baseHight - i * lineheight, 0f);
            }

            // These 10pt hints sit 12 units below their 16pt labels (545→533, 380→368, 215→203),
            // using the same title and baseHight offsets.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（加盖公章并法人或代理人签字）", pdfGenerate.GetPageSize().Left + 172, 533 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（采购人委托领取时，此处签字或盖章）", pdfGenerate.GetPageSize().Left + 440, 533 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（加盖公章）", pdfGenerate.GetPageSize().Left + 172, 368 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（加盖公章）", pdfGenerate.GetPageSize().Left + 440, 368 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（以银行出具的", pdfGenerate.GetPageSize().Left + 138, 203 + baseHight - i * lineheight, 0f);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标保证金退还复印件代替）", pdfGenerate.GetPageSize().Left + 410, 203 + baseHight - i * lineheight, 0f);

            cb.EndText();
        }
        /// <summary>
        /// Rows are drawn bottom-up: row i sits at y + 2 + lineheight * (l - i - 1), so the last
        /// chunk is on the baseline and earlier chunks stack above it. For example, 25 characters
        /// at num 10 give chunks of 10, 10 and 5 at y+32, y+17 and y+2 with a 15-unit step. An
        /// empty string draws nothing. The caller's current font is used.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // This is the same ceiling division as the title: a remainder adds one shorter final
            // row.
            int l = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i = 0; i < l; i++)
            {
                string strtemp = "";
                if (i == l - 1)
                {
                    strtemp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strtemp = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp, x, y + 2 + lineheight * (l - i - 1), 0);
            }
        }

        //数字金额大写转换
        public static string MoneyChange(decimal smallnum)
        {
            string str1 = "";  //数字的汉语读法 
            string strNW = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            string strNW1 = "零壹贰叁肆伍陆柒捌玖";
            string strInput = smallnum.ToString();
            if (strInput.IndexOf(".") > 0)
            {
                strInput = strInput.Substring(0, strInput.IndexOf(".") - 1);
            }
            // Input whose string form is over 16 characters gets a message string back instead of
            // an exception, and that message is drawn like any amount.
            if (strInput.Length > 16) return "数值太大，需要16位以下数值！";
            // The formatted string ends in two decimal places, and the loop below treats its last
            // three characters (".dd") separately from the digits before them.
            strInput = string.Format("{0:13076543210.00}", smallnum);
            // The character at position i is paired with the unit at index Length - 4 - i of
            // strNW, so later characters take units from nearer the start of strNW.
            for (int i = 0; i < strInput.Length - 3; i++)//取出每一位数字所对应的数字位汉字和数字的汉语读法，并组合起来保存在 str1 字符串中 
            {
                //取出每一位数字的汉语读法 
                str1 = str1
                    + strInput.Substring(i, 1) + strNW.Substring(strInput.Length - 4 - i, 1);
            }
            // When both decimal digits are zero, 整 is appended. Otherwise the tenths and
            // hundredths digits are appended with 角 and 分.
            if (strInput.Substring(strInput.Length - 3) == ".00")//判断是否为整数（即小数点后两位是否为零）；如果是，结尾就加一个"整"字 
            {
                str1 += "整";
            }
            else
            {
                str1 = str1 + strInput.Substring(strInput.Length - 2).Substring(0, 1) + "角"
                    + strInput.Substring(strInput.Length - 1) + "分";    //给出最后小数位（角和分）的读法 
            }
            str1 = str1.Replace("零仟", "零");
            str1 = str1.Replace("零佰", "零");
            str1 = str1.Replace("零拾", "零");
            // The collapse loops repeat until Replace no longer changes the string, because one
            // pass over a long run of the search text can leave new adjacent pairs.
            while (str1 != str1.Replace("零零", "零"))
            {
                str1 = str1.Replace("零零", "零");
            }
            str1 = str1.Replace("零亿", "亿");
            str1 = str1.Replace("零万", "万");
            str1 = str1.Replace("零元", "元");
            while (str1 != str1.Replace("零零", "零"))
            {
                str1 = str1.Replace("零零", "零");
            }
            if (strInput.Length == 5 && str1.Substring(0, 1) == "壹")
            {
                str1 = str1.Substring(1);
            }
            if (strInput.Length == 4)
            {
                str1 = str1.Replace("零亿", "");
            }
            else
            {
                str1 = str1.Replace("零亿", "亿");
            }
            // This maps each digit to the upper-case numeral at the same position in strNW1.
            for (int j = 0; j < strNW1.Length; j++)
            {
                // Digits stay ASCII through all the earlier Replace calls and turn into upper-case
                // numerals only in this final pass.
                str1 = str1.Replace(j.ToString(), strNW1.Substring(j, 1));
            }
            return str1;
        }
    }
}
