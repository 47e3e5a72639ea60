/*
 * Draws the bid cover page as absolutely positioned text on the PDF's direct content, measuring
 * offsets down from the top of the page. WriteCover opens a chapter and picks a nested or flat
 * summary path by probing the XML file named in globalCache.strXml. It reads the project name,
 * total price, bidder, date and contact attributes. The project name and bidder are stored on
 * globalCache and read back for drawing. All text is drawn in one BeginText/EndText block, and the
 * method then starts a new page.
 */
using Alvorio.ZTB.Core;
using System;
using iTextSharp.text;
using System.Xml;

using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System.Xml.XPath;


namespace Reports
{
    /// <summary>
    /// 封面
    /// </summary>
    public class tCover_xml
    {
        public static void WriteCover(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strJE = string.Empty;

            // 获取工程基本信息
            XmlNode node;
            XmlElement element;

            Chapter chapter = pdfGenerate.CreateChapter("投 标 报 价 书");
            pdfGenerate.AddInChapter(chapter, true);

            XPathDocument doc = new XPathDocument(globalCache.strXml);
            XPathNavigator nav = doc.CreateNavigator();
            String sXPath = "";
            // Probes the file with XPath to choose between a doubly nested summary element and a
            // single-level one; globalCache.ReadNode then reads with whichever path was chosen.
            XPathNodeIterator ndIter = nav.Select("/flow/dataitem/E表_1_投标人工程量单价汇总/E表_1_投标人工程量单价汇总");

            if (ndIter.Count > 0)
                sXPath = "/flow/dataitem/E表_1_投标人工程量单价汇总/E表_1_投标人工程量单价汇总";
            else
                sXPath = "/flow/dataitem/E表_1_投标人工程量单价汇总";
            node = globalCache.ReadNode(sXPath);
            element = (XmlElement)node;

            // Stored on globalCache and read back below as the text to wrap into name lines.
            globalCache.strXMMC = element.GetAttribute("attr_GCMC");//工程名称

            //中标单位  报价总价
            node = globalCache.ReadNode(sXPath + "/A5_10_总报价");
            element = (XmlElement)node;
            // attr_BJZJ is multiplied by 10000 as a decimal, e.g. "12.5" gives 125000, and an
            // empty value counts as 0; the resulting text goes through TrimDouble and is parsed
            // again later for the uppercase amount.
            strJE = PDFGenerate.TrimDouble((Convert.ToDecimal(element.GetAttribute("attr_BJZJ") == "" ? "0" : element.GetAttribute("attr_BJZJ")) * 10000).ToString());
            globalCache.strTBDW = element.GetAttribute("attr_TBDW");
            string strTBSJ = element.GetAttribute("attr_BJSJ");
            string strTBSJ1 = element.GetAttribute("attr_GQ");
            // Only a non-empty attr_GQ is parsed and reformatted as a Chinese year/month/day
            // string; text that cannot be parsed makes Convert.ToDateTime throw, and empty stays
            // empty.
            if (strTBSJ1 != "")
            {
                strTBSJ1 = Convert.ToDateTime(strTBSJ1).ToString("yyyy年M月d日");
            }

            string strLXR = element.GetAttribute("attr_LXR");
            string strLXDH = element.GetAttribute("attr_LXDH");
            #region Cover

            //====================set title of cover
            PdfContentByte cb1 = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call below must stay between BeginText and EndText, as PDF
            // text drawing requires.
            cb1.BeginText();
            cb1.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // PDF coordinates run up from the bottom-left, so Height minus an offset places text
            // that many points below the top; the title starts 50 points left of the horizontal
            // centre.
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 报 价 书", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 100, 0);
            //====================项目名称
            cb1.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编号：", 50, pdfGenerate.GetPageSize().Height - 180, 0);
            // Values sit a few points above their labels (177 versus 180 here), a pattern repeated
            // on later rows. The value beside the 项目编号 label is attr_BJSJ.
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, element.GetAttribute("attr_BJSJ"), 180, pdfGenerate.GetPageSize().Height - 177, 0);
            string strT = globalCache.strXMMC;
            int iLength = 0;
            // The project name wraps in 25-character chunks: under 25 fits one line, 25 to 49 uses
            // two, and 50 or more uses three, with the third holding everything from index 50 on;
            // iLength grows by 20 for each extra line.
            if (strT.Length < 25)
            {
                cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 240, 0);
                cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT, 130, pdfGenerate.GetPageSize().Height - 238, 0);
            }
            else
                if (strT.Length < 50)
                {
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 240, 0);
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT.Substring(0, 25), 130, pdfGenerate.GetPageSize().Height - 238, 0);
                    iLength = 20;
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　", 50, pdfGenerate.GetPageSize().Height - 240 - iLength, 0);
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT.Substring(25), 130, pdfGenerate.GetPageSize().Height - 238 - iLength, 0);
                }
                else
                {
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 50, pdfGenerate.GetPageSize().Height - 240, 0);
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT.Substring(0, 25), 130, pdfGenerate.GetPageSize().Height - 238, 0);
                    iLength = 20;
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　", 50, pdfGenerate.GetPageSize().Height - 240 - iLength, 0);
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT.Substring(25, 25), 130, pdfGenerate.GetPageSize().Height - 238 - iLength, 0);
                    iLength += 20;
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　　　　　", 50, pdfGenerate.GetPageSize().Height - 240 - iLength, 0);
                    cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT.Substring(50), 130, pdfGenerate.GetPageSize().Height - 238 - iLength, 0);


                }



            //=====================总工程量清单报价（小写 元）
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总报价（小写）：", 50, pdfGenerate.GetPageSize().Height - 300 - iLength, 0);
            // iLength shifts both price rows down, e.g. a 60-character name gives chunks of 25, 25
            // and 10 characters and iLength 40, so the lowercase price label lands at Height minus
            // 340.
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strJE, 180, pdfGenerate.GetPageSize().Height - 298 - iLength, 0);

            //=====================总工程量清单报价（大写 元）
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总报价（大写）：", 50, pdfGenerate.GetPageSize().Height - 330 - iLength, 0);
            // strJE is parsed back to decimal for MoneyChange, so it must still be numeric after
            // TrimDouble.
            strT = PDFCommon.MoneyChange(Convert.ToDecimal(strJE));
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT, 180, pdfGenerate.GetPageSize().Height - 328 - iLength, 0);



            //==========投标单位投标人
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投    标    单    位：", 50, pdfGenerate.GetPageSize().Height - 440, 0);
            // The bidder and representative rows use fixed offsets that ignore iLength, so a
            // longer name does not push them down.
            strT = globalCache.strTBDW;
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT, 180, pdfGenerate.GetPageSize().Height - 438, 0);


            //法定代表人或
            //委托代理人
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或委托代理人：", 50, pdfGenerate.GetPageSize().Height - 520, 0);
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strLXR, 180, pdfGenerate.GetPageSize().Height - 518, 0);

            //===============提交日期
            string strDateT = "投标时间：" + strTBSJ1;
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDateT, 50, pdfGenerate.GetPageSize().Height - 598, 0);
            // The note starts at 50 plus the width of strDateT at 16 points in the base font, so
            // it follows directly after the date text.
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（详见《投标文件递交登记表》）", 50 + pdfGenerate.SetBaseFont().GetWidthPoint(strDateT, 16), pdfGenerate.GetPageSize().Height - 600, 0);
            // The font drops to 10 for the two right-hand underline blanks, drawn at the same
            // offsets (440 and 520 below the top) as the bidder and representative rows.
            cb1.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标供应商＿＿＿＿＿＿＿＿＿＿＿", pdfGenerate.GetPageSize().Width / 2 + 160, pdfGenerate.GetPageSize().Height - 440, 0);
            cb1.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "＿＿＿＿＿＿＿＿＿＿＿", pdfGenerate.GetPageSize().Width / 2 + 160, pdfGenerate.GetPageSize().Height - 520, 0);

            cb1.EndText();
            #endregion

            // Starts a new page so that later content does not share the cover.
            PDFGenerate.Instance.NewPage();
        }
    }
}
