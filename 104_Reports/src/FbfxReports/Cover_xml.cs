/*
 * Draws the fixed-layout cover page (titled 投标文件) straight onto the PDF writer's direct content at
 * absolute coordinates. It opens a chapter for the cover and picks the info node: PRJINFO when the
 * XML has one, otherwise InitInfo. It then reads the project name and the COMPANYINFO attributes
 * through globalCache and places each label and value with ShowTextAligned. All text goes inside
 * one BeginText/EndText block. The font size changes between groups: 20 for the project lines, 26
 * for the title, 16 for labels and values, and 10 for brackets and stamp notes.
 */
using System.Xml;
using System.Xml.XPath;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace FbfxReports
{
    /// <summary>
    /// Holds only the static WriteCover, and no state is kept between calls.
    /// </summary>
    public class Cover_xml
    {
        /// <summary>
        /// 封面封底
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate,GlobalCache globalCache)
        { 
            // The chapter is created and added before any drawing, but the cover text is not put
            // into it; it is drawn on the writer's direct content below.
            Chapter mybook = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(mybook, true);
             
            // The XPathDocument(string) constructor treats strXml as a URI or file path, not as
            // XML text, and this document is used only to test which info element exists.
            XPathDocument myXPathDoc = new XPathDocument(globalCache.strXml);
            XPathNavigator nav = myXPathDoc.CreateNavigator();
            string infoNodeName = "";
            XPathNodeIterator xpnInfoNodes = nav.Select("//PRJINFO");
            // Any PRJINFO element anywhere in the document makes PRJINFO the info node, and with
            // none InitInfo is used; the same name is later joined with /COMPANYINFO.
            if (xpnInfoNodes.Count>0)
                infoNodeName = "//PRJINFO";
            else
                infoNodeName = "//InitInfo";

            XmlNode xmlNode = globalCache.ReadNode(infoNodeName);
            // A missing node gives null here, and the first GetAttribute then throws
            // NullReferenceException; a node that is not an element throws InvalidCastException on
            // this cast.
            XmlElement xmlElem = (XmlElement)xmlNode;

            // Coordinates below are PDF points from the bottom-left corner, so a larger y is
            // higher on the page, and x values are offsets from the page's centre or left edge.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            // Every ShowTextAligned in this method must stay between this BeginText and the
            // closing EndText.
            cb.BeginText();

            // A font must be set inside the text block before the first ShowTextAligned, and each
            // later SetFontAndSize applies to the lines after it.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 20);

            string devName = xmlElem.GetAttribute("PROJECTNAME");
            xmlNode = globalCache.ReadNode("//DEVELOPMENTINFO");
            xmlElem = (XmlElement)xmlNode;
            // GetAttribute returns an empty string for a missing attribute, so an absent name
            // takes the short branch. Names of 10 or more characters are split at Length/2: with
            // 15 characters, the first 7 go on the line at y 762 and the other 8 on a second line
            // at y 702.
            if (devName.Length < 10)
            {


                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "　发包人：", pdfGenerate.GetPageSize().Width / 2 + 18, 760, 0);
                // Short names are centred on the page width; the label sits 18 points right of
                // centre and 2 points lower than the value.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, devName, pdfGenerate.GetPageSize().Width / 2, 762, 0);
            }
            else
            { //工程名称分几截输出

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "　发包人：", pdfGenerate.GetPageSize().Width / 2, 760, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, devName.Substring(0, devName.Length / 2), pdfGenerate.GetPageSize().Width / 2, 762, 0);


                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "　发包人：", pdfGenerate.GetPageSize().Width / 2 + 18, 700, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, devName.Substring(devName.Length / 2), pdfGenerate.GetPageSize().Width / 2, 702, 0);



            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // The title is centred 18 points right of the page centre at size 26.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投  标  文  件", pdfGenerate.GetPageSize().Width / 2 + 18, 580, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　投标单位名称：", pdfGenerate.GetPageSize().Left + 50, 460, 0);
            // Every attribute read from here to the end, including CURRENTDATE, DEPUTY and the
            // second COMPANYNAME, comes from this COMPANYINFO element.
            xmlNode = globalCache.ReadNode(infoNodeName + "/COMPANYINFO");
            xmlElem = (XmlElement)xmlNode;
            string strTitle = "";
            strTitle = xmlElem.GetAttribute("COMPANYNAME");
            // Up to 10 characters fit on one line at y 462. A longer name puts its first 10
            // characters 20 points higher at y 482 and the rest at 462, so a 14-character name
            // gives 10 above and 4 below.
            if (strTitle.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle, pdfGenerate.GetPageSize().Left + 130, 462, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle.Substring(0, 10), pdfGenerate.GetPageSize().Left + 130, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle.Substring(10), pdfGenerate.GetPageSize().Left + 130, 462, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人：", pdfGenerate.GetPageSize().Left + 317, 480, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或委托代理人：", pdfGenerate.GetPageSize().Left + 320, 460, 0);
            strTitle = "";
            if (strTitle.Length <= 10)
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle, pdfGenerate.GetPageSize().Left + 398, 462, 0);
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle.Substring(0, 10), pdfGenerate.GetPageSize().Left + 398, 482, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTitle.Substring(10), pdfGenerate.GetPageSize().Left + 398, 462, 0);
            }

            // The date labels sit in two columns at left offsets 29 and 300, and each value is
            // drawn 2 points above its 月 label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年", pdfGenerate.GetPageSize().Left + 29, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 29, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlElem.GetAttribute("CURRENTDATE"), pdfGenerate.GetPageSize().Left + 124, 342, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年", pdfGenerate.GetPageSize().Left + 300, 360, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "月", pdfGenerate.GetPageSize().Left + 300, 340, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlElem.GetAttribute(""), pdfGenerate.GetPageSize().Left + 398, 342, 0);


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　投标人盖单位章：", pdfGenerate.GetPageSize().Left + 50, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlElem.GetAttribute("COMPANYNAME"), pdfGenerate.GetPageSize().Left + 130, 222, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　投标人授权代表签字", pdfGenerate.GetPageSize().Left + 320, 220, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmlElem.GetAttribute("DEPUTY"), pdfGenerate.GetPageSize().Left + 398, 222, 0);

            // Size 10 is used for the bracket pairs and stamp notes, each drawn 10 points below
            // the row it belongs to (450 under 460, 330 under 340, 210 under 220).
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(", pdfGenerate.GetPageSize().Left + 172, 450, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ")", pdfGenerate.GetPageSize().Left + 440, 450, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(", pdfGenerate.GetPageSize().Left + 172, 330, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, ")", pdfGenerate.GetPageSize().Left + 440, 330, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(公章/合同专用章)", pdfGenerate.GetPageSize().Left + 138, 210, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(印)", pdfGenerate.GetPageSize().Left + 410, 210, 0);

            cb.EndText();
        }
    }
}
