/*
 * Draws a cover page straight onto the PDF content stream of a generator: it opens a chapter,
 * reads one section of the XML document named in the global cache, and writes the project name,
 * amount, parties, names and dates at fixed page coordinates. An XPath chosen by probing the XML
 * decides which section every later read uses. The project name is stored into the cache's strXMMC
 * and then read back from there for drawing. Every vertical coordinate subtracts a term based on
 * the number of name lines, so a longer name pushes the rest of the page down.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Xml.XPath;

namespace CoverDocuments
{
    public class BDCover_EZhtb
    {
        /// <summary>
        /// Expects the chosen section and its FIELD child named EZHTB to exist; otherwise the casts
        /// below yield null and the following GetAttribute calls throw.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Chapter ABSTRACTChapter = pdfGenerate.CreateChapter("01");
            pdfGenerate.AddInChapter(ABSTRACTChapter, true);

            string amount = string.Empty;
            XmlNode node;
            XmlElement element;
            //读取EZHTB的数据节点
            XPathDocument doc = new XPathDocument(globalCache.strXml);
            XPathNavigator navigator = doc.CreateNavigator();
            string strXPath = "";
            // Probes for the contract-information section; if none matches, every later read falls
            // back to the announcement-information section instead.
            XPathNodeIterator xi = navigator.Select("/ROOT/PROJECT_INFO/SECTION[@NAME='合同基本信息']");
            if (xi.Count > 0)
                strXPath = "/ROOT/PROJECT_INFO/SECTION[@NAME='合同基本信息']";
            else
                strXPath = "/ROOT/PROJECT_INFO/SECTION[@NAME='公告信息']";

            //项目名称
            node = globalCache.ReadNode(strXPath);
            // ReadNode's result is cast directly, so a missing node surfaces as a
            // NullReferenceException on the next line.
            element = (XmlElement)node;
            globalCache.strXMMC = element.GetAttribute("htmc");
            //合同金额
            node = globalCache.ReadNode(strXPath + "/FIELD[@NAME='EZHTB']");
            element = (XmlElement)node;
            // An empty htje is treated as "0"; otherwise the value is scaled by 10000 before
            // trimming, e.g. "12.5" gives 125000 before TrimDouble. Non-numeric text makes
            // Convert.ToDecimal throw.
            amount = PDFGenerate.TrimDouble(Convert.ToDecimal(((element.GetAttribute("htje") == "") ? "0" : element.GetAttribute("htje"))) * 10000 + "");
            string QDR = element.GetAttribute("QDR");
            string QDR2 = element.GetAttribute("");
            string XMJL = element.GetAttribute("XMJL");
            string XMJL2 = element.GetAttribute("");
            string XMZG = element.GetAttribute("XMZG");
            string XMZG2 = element.GetAttribute("");
            string tzsj = element.GetAttribute("TZSJ");
            // Only a non-empty date is parsed and reformatted as yyyy-MM-dd; an unparseable value
            // makes Convert.ToDateTime throw.
            if (tzsj != "")
            {
                tzsj = Convert.ToDateTime(tzsj).ToString("yyyy-MM-dd");
            }
            string tzsj2 = element.GetAttribute("");
            if (tzsj2 != "")
            {
                tzsj2 = Convert.ToDateTime(tzsj2).ToString("yyyy-MM-dd");
            }
            //生成封面

            PdfContentByte cBytes = pdfGenerate.Pdfwriter.DirectContent;
            // All ShowTextAligned calls must fall between BeginText and the EndText at the end,
            // and a font must be set before the first one.
            cBytes.BeginText();
            cBytes.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 17);
            //项目名称
            string mc = globalCache.strXMMC;
            int lineth = 18;
            // Ceiling division gives the number of 18-character name lines: a 40-character name
            // gives 40 / 18 = 2 plus 1 for the remainder 4, so 3 lines. An empty name gives 0
            // lines, nothing is drawn, and j stays 0.
            int ttLine = mc.Length % lineth == 0 ? mc.Length / lineth : mc.Length / lineth + 1;
            // The underline is twice as many underscores as a line holds characters, 36 here.
            string lineshow = "".PadLeft(lineth * 2, '_');
            int j = 0;
            for (j = 0; j < ttLine; j++)
            {
                string ss = "";
                if (j == ttLine - 1)
                {
                    // The last slice takes the remainder, or a full 18 when the length divides
                    // evenly; for 40 characters it starts at 36 and takes 4.
                    ss = mc.Substring(j * lineth, mc.Length % lineth != 0 ? mc.Length % lineth : lineth);
                    // This branch runs only on the last iteration, so the brackets are added once
                    // and only the final underline is wrapped in them.
                    lineshow = "【" + lineshow + "】";
                }
                else
                {
                    ss = mc.Substring(j * lineth, lineth);
                }
                // Each name line sits 50 units below the previous one, starting at 762, and its
                // underline is drawn 2 units lower.
                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                             ss,
                             pdfGenerate.GetPageSize().Width / 2 + 18,
                             700 + 62 - j * 50, 0);
                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                             lineshow,
                             pdfGenerate.GetPageSize().Width / 2 + 18,
                             698 + 62 - j * 50, 0);
            }

            //标书名称
            cBytes.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21);
            // After the loop j equals the line count, so the title sits below the last name line:
            // with 3 lines it lands at 730 - 150 = 580.
            cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                         "招  标  文  件",
                         pdfGenerate.GetPageSize().Width / 2 + 18,
                         668 + 62 - j * 50, 0);
            cBytes.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 12);
            cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                         "合同金额(",
                         pdfGenerate.GetPageSize().Width / 2 - 7,
                         608 + 62 - j * 50, 0);
            // The label and the amount are placed with different horizontal offsets on the same
            // baseline.
            cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                         amount,
                         pdfGenerate.GetPageSize().Width / 2 + 18,
                         608 + 62 - j * 50, 0);
            //金额

            cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                         "大写：",
                         pdfGenerate.GetPageSize().Width / 2 + 3,
                         578 + 62 - j * 50, 0);

            // The trimmed amount string is parsed again to get the amount in words; more than 15
            // characters are split, with the rest on a second row 28 units lower.
            string amountInWords = PDFCommon.MoneyChange(Convert.ToDecimal(amount));
            if (amountInWords.Length <= 15)
                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                             amountInWords,
                             pdfGenerate.GetPageSize().Width / 2 + 43,
                             578 + 62 - j * 50, 0);
            else
            {
                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                              amountInWords.Substring(0, 15),
                              pdfGenerate.GetPageSize().Width / 2 + 43,
                              578 + 62 - j * 50, 0);

                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                              amountInWords.Substring(15),
                              pdfGenerate.GetPageSize().Width / 2 + 43,
                              550 + 62 - j * 50, 0);
                cBytes.ShowTextAligned(Element.ALIGN_CENTER,
                             "【】",
                             pdfGenerate.GetPageSize().Width / 2 + 43,
                             548 + 62 - j * 50, 0);
            }

            cBytes.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "相应单位单位：",
                         pdfGenerate.GetPageSize().Left + 30, 458 + 62 - j * 50, 0);
            // A party name longer than 10 characters is split: the first 10 go 20 units above the
            // usual baseline and the remainder on it.
            if (QDR.Length <= 10)
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                             QDR,
                             pdfGenerate.GetPageSize().Left + 110, 460 + 62 - j * 50, 0);
            else
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                              QDR.Substring(0, 10),
                              pdfGenerate.GetPageSize().Left + 110, 480 + 62 - j * 50, 0);
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                              QDR.Substring(10),
                              pdfGenerate.GetPageSize().Left + 110, 460 + 62 - j * 50, 0);
            }

            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "委托人:",
                         pdfGenerate.GetPageSize().Left + 300, 458 + 62 - j * 50, 0);
            // Same 10-character split as the left column, placed at a larger horizontal offset.
            if (QDR2.Length <= 10)
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                             QDR2,
                             pdfGenerate.GetPageSize().Left + 398, 460 + 62 - j * 50, 0);
            else
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                              QDR2.Substring(0, 10),
                              pdfGenerate.GetPageSize().Left + 398, 480 + 62 - j * 50, 0);
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                              QDR2.Substring(10),
                              pdfGenerate.GetPageSize().Left + 398, 460 + 62 - j * 50, 0);
            }
            //法定代表人签字或印章：
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "法定代：",
                         pdfGenerate.GetPageSize().Left + 30, 378 + 62 - j * 50, 0);
            // The label is drawn as two rows 20 units apart, with the value beside the lower row.
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                        "表人或委",
                         pdfGenerate.GetPageSize().Left + 30, 358 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         XMJL,
                         pdfGenerate.GetPageSize().Left + 125, 360 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "法定代：",
                         pdfGenerate.GetPageSize().Left + 300, 378 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "表人或委",
                         pdfGenerate.GetPageSize().Left + 300, 358 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         XMJL2,
                         pdfGenerate.GetPageSize().Left + 398, 360 + 62 - j * 50, 0);

            // The date labels here display XMZG and XMZG2 as their values, while the parsed TZSJ
            // dates appear on the row below.
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "签合同日期：",
                         pdfGenerate.GetPageSize().Left + 30, 258 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         XMZG,
                         pdfGenerate.GetPageSize().Left + 125, 260 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "签证日期：",
                         pdfGenerate.GetPageSize().Left + 300, 258 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                        XMZG2,
                         pdfGenerate.GetPageSize().Left + 393, 260 + 62 - j * 50, 0);


            // With no date, only the label is drawn; otherwise the formatted date is appended to
            // it.
            if (tzsj.Length == 0)
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "审计日期:",
                         pdfGenerate.GetPageSize().Left + 30, 158 + 62 - j * 50, 0);
            }
            else
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                            "审计日期:" + tzsj,
                            pdfGenerate.GetPageSize().Left + 30, 158 + 62 - j * 50, 0);
            }
            // The right column follows the same rule using the second date value.
            if (tzsj2.Length == 0)
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "完成日期: ",
                         pdfGenerate.GetPageSize().Left + 300, 158 + 62 - j * 50, 0);
            }
            else
            {
                cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                            "完成日期:" + tzsj2,
                            pdfGenerate.GetPageSize().Left + 300, 158 + 62 - j * 50, 0);
            }

            // Annotations switch to a 10-point font and sit 10 units below the 458, 358 and 258
            // label rows, in left and right columns.
            cBytes.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "签字盖章",
                         pdfGenerate.GetPageSize().Left + 172, 448 + 62 - j * 50, 0);

            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "签字盖章",
                         pdfGenerate.GetPageSize().Left + 440, 448 + 62 - j * 50, 0);

            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "（公章）",
                         pdfGenerate.GetPageSize().Left + 172, 348 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "（公章）",
                         pdfGenerate.GetPageSize().Left + 440, 348 + 62 - j * 50, 0);

            // These stamps are placed further left than the two pairs above.
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "（盖章）",
                         pdfGenerate.GetPageSize().Left + 138, 248 + 62 - j * 50, 0);
            cBytes.ShowTextAligned(Element.ALIGN_LEFT,
                         "（盖章）",
                         pdfGenerate.GetPageSize().Left + 410, 248 + 62 - j * 50, 0);
            // Closes the text block opened before the name loop; nothing is drawn after this call.
            cBytes.EndText();

        }
    }
}
