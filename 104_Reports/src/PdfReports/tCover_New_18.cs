/*
 * Produces two alternative cover pages on the PDF's direct content. tCover_New_18.WriteCover reads
 * the project name, the project number and five attributes of the first cell of row ID 6 through
 * globalCache. It writes labelled fields at fixed offsets below the page top and drops to 10-point
 * text with wider rows when a value passes a length threshold. tCover1_New_18.WriteCover draws the
 * centered, underlined project name with a 20-point downward shift per extra row, then the number
 * and a date. Each class has its own writeMultirow, which wraps a value into rows stacked upward,
 * and each WriteCover ends by starting a new page.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog;


/** 1.18版招标文件*/
namespace PdfReports
{
    /// <summary>
    /// 封面（否定式）
    /// </summary>
    public class tCover_New_18
    {
        /// <summary>
        /// Overwrites globalCache.strXMMC with the project name. The local strXMMC instead receives
        /// the value of input_A_BianHao, which is drawn beside the 招标项目编号 label.
        /// </summary>
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.Xml.XmlNode node;
            System.Xml.XmlElement element;
            string strXMMC = string.Empty;
            
          
            
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            node = globalCache.ReadNode("/@Project/Control_A_XMXX/input_A_XMMC");
            element = (System.Xml.XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("Value");

            //取得项目编号
            node = globalCache.ReadNode("/@Project/Control_A_XMXX/input_A_BianHao");
            element = (System.Xml.XmlElement)node;
            strXMMC = element.GetAttribute("Value");

            //取期订立的天数据
            node = globalCache.ReadNode("/@Project/tab_Project_Property/Rows/Row@ID='6'/Cell@index='0'");
            element = (System.Xml.XmlElement)node;
            // The element stays on row ID 6, so Value, Value2, Value3, Value4 and Value5 all come
            // from the same cell.
            string strDingLiTS = element.GetAttribute("Value");

            //获取投标保证金
            string strTBBZJ = element.GetAttribute("Value2");

            //获取招标文件开始下载的时间
            string strDate = element.GetAttribute("Value3");
            // A parsable Value3 is rewritten as yyyy年MM月dd日, an unparsable one is kept as read,
            // and an empty one becomes a bracketed placeholder.
            if (strDate != "")
            {
                try
                {
                    strDate = Convert.ToDateTime(strDate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strDate = element.GetAttribute("Value3");
                }
            }
            else
            {
                strDate = "【由供应商自行确知】";
            }

            //获取当前招标投标阶段
            string strXMJD = element.GetAttribute("Value4");
            //获取投标人资格
            string strTBRZG = element.GetAttribute("Value5");

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every draw below lies inside this text block and uses the font most recently set on
            // cb.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The 26-point title is centered 50 points left of mid-page and 50 points below the
            // top edge.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标项目编号：", 50, pdfGenerate.GetPageSize().Height - 150, 0);

            string str = strXMMC;
            // Values over 150 characters switch to 10-point text in 35-character rows spaced 10
            // apart; shorter ones keep 15 points in 25-character rows. For example, 60 characters
            // give rows of 25, 25 and 10 at the baseline + 32, + 17 and + 2, so the text grows
            // upward from the label line.
            if (str.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str, 35, 130, pdfGenerate.GetPageSize().Height - 150, 10);
            }
            else
            {
                writeMultirow(cb, str, 25, 130, pdfGenerate.GetPageSize().Height - 150, 15);
            }

            // The size is reset to 15 because the long-value branch leaves the stream at 10
            // points; the same reset recurs before each later label.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            str = globalCache.strXMMC;

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标项目名称：", 50, pdfGenerate.GetPageSize().Height - 250, 0);

            if (str.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str, 35, 130, pdfGenerate.GetPageSize().Height - 250, 10);
            }
            else
            {

                writeMultirow(cb, str, 25, 130, pdfGenerate.GetPageSize().Height - 250, 15);
            }


            //招标人信息
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招  标  人：", 50, pdfGenerate.GetPageSize().Height - 280, 0);
            // The value from the static GetConstructionName is drawn on the label's baseline at x
            // 165.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, PDFGenerate.GetConstructionName(), 165, pdfGenerate.GetPageSize().Height - 280, 0);


            string strZGJ = "";
            // An empty string skips the conversion and leaves strZGJ empty, so nothing is drawn. A
            // non-numeric value makes Convert.ToDecimal throw FormatException, which is not caught
            // here.
            if (!strTBBZJ.Equals("") && strTBBZJ != null)
            {
                strZGJ = PDFCommon.MoneyChange(Convert.ToDecimal(strTBBZJ));
            }


            string byJE = strZGJ;
            // The converted text has a lower threshold of 44 characters: above it, 10-point rows
            // of 30; otherwise 15-point rows of 22. It is drawn 320 below the top with no label of
            // its own.
            if (byJE.Length > 44)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, byJE, 30, 165, pdfGenerate.GetPageSize().Height - 320, 10);
            }
            else
            {
                writeMultirow(cb, byJE, 22, 165, pdfGenerate.GetPageSize().Height - 320, 15);
            }

            str = strDingLiTS;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "资格审查时间：", 50, pdfGenerate.GetPageSize().Height - 400, 0);
            // This field and the two below use the same split: over 154 characters gives 10-point
            // rows of 30 spaced 10 apart, otherwise 15-point rows of 22 spaced 15 apart.
            if (str.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str, 30, 165, pdfGenerate.GetPageSize().Height - 400, 10);
            }
            else
            {
                writeMultirow(cb, str, 22, 165, pdfGenerate.GetPageSize().Height - 400, 15);
            }


            //招标投标阶段
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标投标", 50, pdfGenerate.GetPageSize().Height - 540, 0);

            // The label spans two lines, 540 and 560 below the top, and the value is aligned with
            // the second line.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "阶    段：", 50, pdfGenerate.GetPageSize().Height - 560, 0);
            str = strXMJD;

            if (str.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str, 30, 165, pdfGenerate.GetPageSize().Height - 560, 10);
            }
            else
            {
                writeMultirow(cb, str, 22, 165, pdfGenerate.GetPageSize().Height - 560, 15);
            }

            //投标人资格
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投标人的资格：", 50, pdfGenerate.GetPageSize().Height - 680, 0);

            str = strTBRZG;
            if (str.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                writeMultirow(cb, str, 30, 165, pdfGenerate.GetPageSize().Height - 680, 10);
            }
            else
            {

                writeMultirow(cb, str, 22, 165, pdfGenerate.GetPageSize().Height - 680, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            // The formatted or placeholder date is appended directly to the label text.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标文件获取时间：" + strDate, 50, pdfGenerate.GetPageSize().Height - 800, 0);



            // Three fixed lines are centered 20 points left of mid-page in 10-point text, 120
            // points apart.
            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "江苏省公共资源交易无纸化系统", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 452, 0);


            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "厦门市建设工程交易中心", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 572, 0);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "2018年10月", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 692, 0);
            cb.EndText();
            // A new page keeps later chapters from being written over the cover.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into rows of num characters at x. The final row is at y + 2 and each
        /// earlier row is lineheight higher. An exact multiple fills the last row fully; for
        /// example, 44 characters with num 22 give two full rows. An empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int len = 0;
            string tempstrline;
            len = (strTemp.Length % num) != 0 ? (strTemp.Length / num + 1) : strTemp.Length / num;
            for (int i = 0; i < len; i++)
            {                
                tempstrline = "";
                if (i == (len - 1))
                {
                    tempstrline = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);                   
                }
                else
                {
                    tempstrline = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, tempstrline, x, y + 2 + lineheight * (len - i - 1), 0);
            }
        }
    }

    /// <summary>
    /// 封面1（否定式）
    /// </summary>
    public class tCover1_New_18
    {
        /// <summary>
        /// Opens a chapter titled 封面1 and overwrites globalCache.strXMMC. Unlike tCover_New_18,
        /// this version starts with the underlined name block and has no title at the page top.
        /// </summary>
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            System.Xml.XmlNode node;
            System.Xml.XmlElement element;
            string strJSDW = string.Empty;

            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("封面1");
            pdfGenerate.AddInChapter(chapter, true);

            node = globalCache.ReadNode("/@Project/Control_A_XMXX/input_A_XMMC");
            element = (System.Xml.XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("Value");

            //取得项目编号
            node = globalCache.ReadNode("/@Project/Control_A_XMXX/input_A_BianHao");
            element = (System.Xml.XmlElement)node;
            strJSDW = element.GetAttribute("Value");

            //取期订立的天数据
            node = globalCache.ReadNode("/@Project/tab_Project_Property/Rows/Row@ID='6'/Cell@index='0'");
            element = (System.Xml.XmlElement)node;
            // The date here is Value3 of the first cell of row ID 6, with the same reformat,
            // fallback and placeholder rules.
            string strDate = element.GetAttribute("Value3");
            if (strDate != "")
            {
                try
                {
                    strDate = Convert.ToDateTime(strDate).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strDate = element.GetAttribute("Value3");
                }
            }
            else
            {
                strDate = "【由供应商自行确知】";
            }

            iTextSharp.text.pdf.PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);//15

            //分长度写项目名称-5
            string str = globalCache.strXMMC;
            int wordLen = 35;   //每行35个字符
            int hCount = 0; //一行的高度
            // Row count is the name length over 35, rounded up. For example, 36 characters give 2
            // rows of 35 and 1, and hCount becomes 20.
            int loop = str.Length % wordLen == 0 ? str.Length / wordLen : str.Length / wordLen + 1;
            string strLine = "".PadLeft(wordLen * 2, '_');
            for (int i = 0; i < loop; i++)
            {
                string strCenter = "";
                if (i == loop - 1)
                {
                    // The final row takes the remainder, or a full 35 on an exact multiple, and
                    // its underline gains characters on both sides.
                    strCenter = str.Substring(i * wordLen, (str.Length % wordLen) != 0 ? (str.Length % wordLen) : wordLen);
                    strLine = "​​​​​​​​​​​​​​​  " + strLine + "​​​​​​​​​​​​​​​";
                }
                else
                {
                    strCenter = str.Substring(i * wordLen, wordLen);
                    // Each non-final row lowers the large title, the labels and the footer by 20
                    // points.
                    hCount += 20;
                }
                
                // Rows start at y 762 and step down 25 points; each underline is drawn 2 points
                // below its row.
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strCenter, pdfGenerate.GetPageSize().Width / 2, 762 - i * 25, 0f);
                //加下划线
                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, strLine, pdfGenerate.GetPageSize().Width / 2, 760 - i * 25, 0f);

            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);//26
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "招    标    文    件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - hCount, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招标项目编号：", 50, pdfGenerate.GetPageSize().Height - 450 - hCount, 0);

            str = strJSDW;
            // The number is placed at x 140 on the label's baseline, 26 characters per row; longer
            // numbers add rows above.
            writeMultirow(cb, str, 26, 140, pdfGenerate.GetPageSize().Height - 450 - hCount, 15);

            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "文件获取日期：" + strDate, 50, pdfGenerate.GetPageSize().Height - 570 - hCount, 0);

            cb.SetFontAndSize(Alvorio.ZTB.Core.PDFGenerate.Instance.SetBaseFont(), 10);
            // This size comes from the PDFGenerate.Instance singleton, not the pdfGenerate
            // parameter; the footer sits between the number label and the date line.
            cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, "江苏省公共资源交易无纸化系统", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 470 - hCount, 0);

            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Same wrapping as the other writeMultirow: rows of num characters, the last one at y + 2
        /// and each earlier row lineheight higher. For example, 52 characters with num 26 give two
        /// full rows at y + 17 and y + 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(iTextSharp.text.pdf.PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int len = 0;
            string tempstrline;
            len = (strTemp.Length % num) != 0 ? (strTemp.Length / num + 1) : strTemp.Length / num;
            for (int i = 0; i < len; i++)
            {
                tempstrline = "";
                if (i == (len - 1))
                {
                    tempstrline = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);
                }
                else
                {
                    tempstrline = strTemp.Substring(i * num, num);
                }

                cb.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, tempstrline, x, y + 2 + lineheight * (len - i - 1), 0);
            }
        }
    }
}
