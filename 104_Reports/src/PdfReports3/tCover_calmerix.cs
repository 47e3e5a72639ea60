/*
 * Draws tender-document cover pages straight onto the current PDF page with iTextSharp, filling
 * them from XML nodes read through the global cache. Each WriteCover first adds an empty chapter
 * and reads attributes from named nodes, storing the project name and bidder name back on the
 * cache. It then places every string at absolute coordinates between one BeginText/EndText pair,
 * and starts a new page at the end. writeMultirow wraps long values into fixed-width character
 * chunks. MoneyChange turns an amount into uppercase Chinese numerals and units for the second
 * cover.
 */
using System;
using System.Xml;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports3
{ 
    /// <summary>
    /// Cover whose title block wraps the project name into 35-character lines; everything below the
    /// title is shifted down 20 points for each extra title line.
    /// </summary>
    public class tCover1_zentatec
    {

        /**
         * 遵义国土地区产权交易中心
         * @param pdfGenerate
         * @param globalCache
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            
            string strYSDW = string.Empty; //中介机构
            System.Xml.XmlNode node;
            XmlElement ele;

            // An empty chapter is created and added before any drawing; the cover text itself goes
            // to direct content, not into the chapter.
            Chapter thir = pdfGenerate.CreateChapter("");
            //封面来自中标结果通知书里面数据
            pdfGenerate.AddInChapter(thir, true);



            // S_ZJXMMC and S_ZBSJ are cast and read without a null check, so both nodes must exist
            // or a NullReferenceException follows; only S_ZBLRDW is optional, and when it is
            // absent strTBDW keeps whatever the cache already holds.
            node = globalCache.ReadNode("S_ZJXMMC");
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute("value");

            node = globalCache.ReadNode("S_ZBLRDW");
            if (node != null)
            {
                ele = (XmlElement)node;
                globalCache.strTBDW = ele.GetAttribute("value");
            }
            node = globalCache.ReadNode("S_ZBSJ");
            ele = (XmlElement)node;
            string curTime = ele.GetAttribute("value");
            // An empty date stays empty, a string that TryParse rejects is printed unchanged, and
            // a parsed date is reformatted as year, month and day with Chinese unit characters.
            if(curTime != "")
            {
                DateTime tempDt = new DateTime();
                if (DateTime.TryParse(curTime, out tempDt))
                {
                    curTime = tempDt.ToString("yyyy年MM月dd日");
                }
            }
            //标题
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call must stay between this BeginText and the EndText near the
            // end of the method.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            string strTemp = globalCache.strXMMC;
            int num = 35;
            int posiy = 0;
            // Ceiling division: an 80-character name with num 35 gives 80/35 = 2 with remainder
            // 10, so iCount is 3; an empty name gives 0 and no title is drawn.
            int iCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            // Underline of 70 underscores, drawn 2 points below each title row; the last row's
            // underline gets four more underscores.
            string strLine = "".PadLeft(num * 2,'_');
            for (int i = 0; i < iCount; i++)
            {
                strTemp = "";
                if (i == iCount - 1)
                {
                    // The last chunk takes the remainder, or a full 35 when the length divides
                    // evenly, so Substring never reads past the end.
                    strTemp = globalCache.strXMMC.Substring(i * num, globalCache.strXMMC.Length % num != 0 ? globalCache.strXMMC.Length % num : num);
                    strLine = "___" + strLine + "_";
                }
                else
                {
                    strTemp = globalCache.strXMMC.Substring(i * num, num);
                    // posiy grows only on non-final rows and ends at 20 × (iCount − 1); in the
                    // 80-character example, the rows sit at 762, 742 and 722, posiy is 40 and the
                    // heading below lands at 540.
                    posiy += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strLine, pdfGenerate.GetPageSize().Width / 2, 762 - i * 20 - 2, 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // Fixed heading, moved down by posiy so it stays clear of a wrapped title.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工程建设交易活动\r\n邀请招标资格预审文件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - posiy, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(0 | 0, "招标人：", 50, pdfGenerate.GetPageSize().Height - 590 - posiy, 0);
            strTemp = globalCache.strTBDW;
            // Bidder name in 25-character rows 18 points apart, starting from the label's
            // baseline; extra rows stack upward, as writeMultirow places them.
            writeMultirow(cb, strTemp, 25, 145, pdfGenerate.GetPageSize().Height - 590 - posiy, 18);

           
            //日期
            strTemp = curTime;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, pdfGenerate.GetPageSize().Height - 710 - posiy, 0);

            cb.SetFontAndSize((PDFGenerate.Instance.SetBaseFont()), 10);

            cb.ShowTextAligned(0 | 0, "贵州省公共资源交易中心遵义分中心制", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - posiy, 0);

            cb.EndText();


            // Ends the cover page so that the following content starts on a fresh page.
            PDFGenerate.Instance.NewPage();
        }


        /// <summary>
        /// Splits strTemp into chunks of num characters and draws them left-aligned at x. The last
        /// chunk sits at y + 2 and each earlier chunk sits lineheight higher, so wrapped text grows
        /// upward from the given baseline. Example: 60 characters, num 25 and lineheight 15 give
        /// chunks of 25, 25 and 10 at y+32, y+17 and y+2. An empty string draws nothing; strTemp
        /// must not be null and num must not be zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int iCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < iCount; i++)
            {
                string strTemp2 = "";
                if (i == iCount - 1)
                {
                    strTemp2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(0 | 0, strTemp2, x, y + 2 + lineheight * (iCount - i - 1), 0);
            }
        }
    }
    /// <summary>
    /// Tender-document cover with labelled fields at fixed heights; each field picks 16-point rows
    /// or 10-point rows with more characters, depending on its length.
    /// </summary>
    public class tCover_calmerix
    {

        /**
         * 遵义国土地区产权交易中心
         * @param pdfGenerate
         * @param globalCache
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            string strYSDW = string.Empty; //中介机构
            System.Xml.XmlNode node;
            XmlElement ele;

            Chapter thir = pdfGenerate.CreateChapter("");
            //封面来自中标结果通知书里面数据
            pdfGenerate.AddInChapter(thir, true);



            // S_ZJXMMC and S_ZZSJKFJG are read without a null check and must exist; S_ZBLRDW and
            // S_ZJFKJS are optional, and their strings stay empty when the nodes are absent.
            node = globalCache.ReadNode("S_ZJXMMC");
            ele = (XmlElement)node;
            globalCache.strXMMC = ele.GetAttribute("value");

            string strXMBH = "";
            node = globalCache.ReadNode("S_ZBLRDW");
            if (node != null)
            {
                ele = (XmlElement)node;
                globalCache.strTBDW = ele.GetAttribute("value");
                // strXMBH comes from the T_ZBLXRDH attribute of the same node and is drawn after
                // the 电话 label.
                strXMBH = ele.GetAttribute("T_ZBLXRDH");
            }
            string strZFZb = "";
            node = globalCache.ReadNode("S_ZJFKJS");
            if (node != null)
            {
                ele = (XmlElement)node;
                strZFZb = ele.GetAttribute("value");
            }


            node = globalCache.ReadNode("S_ZZSJKFJG");
            ele = (XmlElement)node;
            // bdfzje is drawn as-is beside the funding-source label and is also passed through
            // Convert.ToDecimal for MoneyChange, so it must hold a decimal number; a missing
            // attribute yields an empty string, and converting that throws FormatException.
            string strGS = ele.GetAttribute("bdfzje");
            string strZhiFubi = ele.GetAttribute("zfbz");
            string curTime = ele.GetAttribute("value");
            if (curTime != "")
            {
                DateTime tempDt = new DateTime();
                if (DateTime.TryParse(curTime, out tempDt))
                {
                    curTime = tempDt.ToString("yyyy年MM月dd日");
                }
            }
            //标题
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(0 | 0, "招标文件", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            
            cb.ShowTextAligned(0 | 0, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 150, 0);
            // Values up to 150 characters use 16 points with 25-character rows 15 apart; longer
            // ones switch to 10 points with 35-character rows 10 apart, so 160 characters become
            // five rows of 35, 35, 35, 35 and 20.
            if (strZFZb.Length <= 150)
            {
                writeMultirow(cb, strZFZb, 25, 130, pdfGenerate.GetPageSize().Height - 150, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strZFZb, 35, 130, pdfGenerate.GetPageSize().Height - 150, 10);
            }

            // Reset to 16 points, because the long-value branch leaves the font at 10 for the next
            // label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string strTemp = globalCache.strXMMC;

            cb.ShowTextAligned(0 | 0, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 250, 0);

            if (strTemp.Length <= 150)
            {
                writeMultirow(cb, strTemp, 25, 130, pdfGenerate.GetPageSize().Height - 250, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 35, 130, pdfGenerate.GetPageSize().Height - 250, 10);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(0 | 0, "建设资金来源：", 50, pdfGenerate.GetPageSize().Height - 280, 0);
            cb.ShowTextAligned(0 | 0, strGS, 180, pdfGenerate.GetPageSize().Height - 280, 0);

            cb.ShowTextAligned(0 | 0, "概算资金：", 50, pdfGenerate.GetPageSize().Height - 322, 0);
            // A MoneyChange result of up to 44 characters fits in two 22-character rows at 16
            // points; anything longer falls back to 30-character rows at 10 points.
            strTemp = MoneyChange(Convert.ToDecimal(strGS));

            if (strTemp.Length <= 44)
            {
                writeMultirow(cb, strTemp, 22, 180, pdfGenerate.GetPageSize().Height - 320, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 180, pdfGenerate.GetPageSize().Height - 320, 10);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            strTemp = globalCache.strTBDW;
            cb.ShowTextAligned(0 | 0, "招标人：", 50, pdfGenerate.GetPageSize().Height - 440, 0);
            if (strTemp.Length <= 154)
            {
                writeMultirow(cb, strTemp, 22, 180, pdfGenerate.GetPageSize().Height - 440, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strTemp, 30, 180, pdfGenerate.GetPageSize().Height - 440, 10);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(0 | 0, "地址：", 50, pdfGenerate.GetPageSize().Height - 540, 0);
            cb.ShowTextAligned(0 | 0, "电话：", 50, pdfGenerate.GetPageSize().Height - 560, 0);
            if (strXMBH.Length <= 154)
            {
                writeMultirow(cb, strXMBH, 22, 180, pdfGenerate.GetPageSize().Height - 560, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strXMBH, 30, 180, pdfGenerate.GetPageSize().Height - 560, 10);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            cb.ShowTextAligned(0 | 0, "代理机构：", 50, pdfGenerate.GetPageSize().Height - 680, 0);
            if (strZhiFubi.Length <= 154)
            {
                writeMultirow(cb, strZhiFubi, 22, 180, pdfGenerate.GetPageSize().Height - 680, 15);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, strZhiFubi, 30, 180, pdfGenerate.GetPageSize().Height - 680, 10);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            string strDate = "时间：" + curTime;
            
            cb.ShowTextAligned(0 | 0, strDate, 50, pdfGenerate.GetPageSize().Height - 800, 0);

            cb.SetFontAndSize((PDFGenerate.Instance.SetBaseFont()), 10);

            // Fixed 10-point lines at set offsets, independent of how many rows the fields above
            // used.
            cb.ShowTextAligned(0 | 0, "张三工程造价许可证：000000000", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 452, 0);
            cb.ShowTextAligned(0 | 0, "贵州省住房和城乡建设厅", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 572, 0);
            cb.ShowTextAligned(0 | 0, "贵州省发展和改革委员会", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 692, 0);

            cb.EndText();


            PDFGenerate.Instance.NewPage();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int iCount = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;

            for (int i = 0; i < iCount; i++)
            {
                string strTemp2 = "";
                if (i == iCount - 1)
                {
                    strTemp2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(0 | 0, strTemp2, x, y + 2 + lineheight * (iCount - i - 1), 0);
            }
        }

        /// <summary>
        /// Formats the amount with two decimals and pairs each integer digit with a unit taken from
        /// strC. It then appends the jiao and fen digits, or 整 when the fraction is .00. After a
        /// series of string replacements, it maps ASCII digits to the uppercase numerals in strN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string MoneyChange(decimal smallnum)
        {
            string strMoney;
            string tempTxet = "";
            int i = 0;
            string strC = "仟佰拾万仟佰拾亿仟佰拾万仟佰拾元角分";
            string strN = "零壹贰叁肆伍陆柒捌玖";
            string strC1 = "0123456789";
            //判断位数，如果大于16位不考虑
            string s = smallnum.ToString();
            if (s.IndexOf(".") > 0)
            {
                s = s.Substring(0, s.IndexOf(".") - 1);
            }

            // When this check fails, a message string is returned in place of an amount, and
            // callers print it like any other text.
            if (s.Length > 16)
            {
                return "数据超出边界，请验证";
            }
            else
            {
                strMoney = string.Format("{0:0.00}", smallnum);  //先测试金额数字，小数点后2位
                i = 0;
                // The unit index strC.Length − 3 − (strMoney.Length − 4 − i) puts the last integer
                // digit on 元 at index 15 and walks left. For 1005.5, strMoney is "1005.50" (length
                // 7), and i = 0..3 picks indexes 12, 13, 14 and 15, building "1仟0佰0拾5元".
                for (; i < strMoney.Length - 3; i++)
                {
                    tempTxet = tempTxet + strMoney.Substring(i, 1) + strC.Substring(strC.Length - 3 - (strMoney.Length - 4 - i), 1);
                }
                if (strMoney.Substring(strMoney.Length - 3) == ".00")
                {
                    tempTxet = tempTxet + "整";
                }
                else
                {
                    // Takes the two digits after the point; for "1005.50" this appends "5角0分".
                    tempTxet = tempTxet + strMoney.Substring(strMoney.Length - 2).Substring(0, 1) + "角" + strMoney.Substring(strMoney.Length - 1) + "分";
                }
                //零位处理
                tempTxet = tempTxet.Replace("零分", "");
                tempTxet = tempTxet.Replace("零角", "");
                tempTxet = tempTxet.Replace("零元", "");
                while (tempTxet != tempTxet.Replace("零零", "零"))
                {
                    tempTxet = tempTxet.Replace("零零", "零");
                }
                tempTxet = tempTxet.Replace("零万", "万");
                tempTxet = tempTxet.Replace("零亿", "亿");
                tempTxet = tempTxet.Replace("亿万", "亿");
                while (tempTxet != tempTxet.Replace("零零", "零"))
                {
                    tempTxet = tempTxet.Replace("零零", "零");
                }//替换出现的2个0
                if (strMoney.Length == 5 && tempTxet.Substring(0, 1) == "零")
                {
                    tempTxet = tempTxet.Substring(1);
                }
                // Length 4 means a single integer digit, as in "5.00"; there 元 is removed, and
                // otherwise it is replaced by 零.
                if (strMoney.Length == 4)
                {
                    tempTxet = tempTxet.Replace("元", "");
                }//删除“元”
                else
                {
                    tempTxet = tempTxet.Replace("元", "零");
                }
                i = 0;
                // Runs last: each ASCII digit 0–9 is replaced by the character at the same index
                // in strN.
                for (; i < strC1.Length; i++)
                {
                    tempTxet = tempTxet.Replace(strC1.Substring(i, 1), strN.Substring(i, 1));
                } //转换大小写
                return tempTxet;
            }
        }

    }
}
