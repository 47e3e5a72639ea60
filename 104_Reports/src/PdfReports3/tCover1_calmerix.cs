/*
 * Draws a cover page with PdfContentByte text at fixed positions rather than flowing paragraphs.
 * WriteCover opens a chapter and copies values from the XML into the GlobalCache: strXMMC always,
 * and strTBDW only when its node exists. It wraps strXMMC into centred 35-character lines and
 * moves the later text down 20 points for each line after the first. writeMultirow wraps the other
 * value and stacks its lines upward from a given baseline. The page ends with NewPage.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core.Component;
using System.Data.SqlClient;
using System.Xml.XPath;
using Newtonsoft.Json;
using PdfWriterDialog;

namespace PdfReports3
{
  public class tCover1_calmerix
  {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringLookup.GetString(868));
            pdfGenerate.AddInChapter(chapter, true);
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringLookup.GetString(5148));
            XmlElement xmlElement = (XmlElement)xmlNode;
            globalCache.strXMMC = xmlElement.GetAttribute(StringResources.StringLookup.GetString(3204));
            xmlNode = globalCache.ReadNode(StringResources.StringLookup.GetString(5192));
            // When node 5192 is missing, strTBDW keeps whatever value the cache already held.
            if (xmlNode != null)
            {
                xmlElement = (XmlElement)xmlNode;
                globalCache.strTBDW = xmlElement.GetAttribute(StringResources.StringLookup.GetString(5284));
            }
            xmlNode = globalCache.ReadNode(StringResources.StringLookup.GetString(5312));
            xmlElement = (XmlElement)xmlNode;
            string value = xmlElement.GetAttribute(StringResources.StringLookup.GetString(5380));
            // A non-empty value that parses as a date is reformatted with format string 4782. A
            // value that does not parse is left as read.
            if (value != string.Empty)
            {
                DateTime dateTime = default(DateTime);
                if (global::System.DateTime.TryParse(value, out dateTime))
                {
                    value = dateTime.ToString(StringResources.StringLookup.GetString(4782));
                }
            }
            PdfContentByte directContent = pdfGenerate.Pdfwriter.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            string text2 = globalCache.strXMMC;
            int num = 35;
            int num2 = 0;
            // Rounds the line count up. An 80-character name gives 80/35 = 2 remainder 10, so
            // three lines of 35, 35 and 10 characters. An empty name gives zero lines, and nothing
            // is drawn.
            int num3 = ((text2.Length % num == 0) ? (text2.Length / num) : (text2.Length / num + 1));
            string text3 = "".PadLeft(num * 2, '_');
            for (int i = 0; i < num3; i++)
            {
                string str = "";
                if (i == num3 - 1)
                {
                    str = text2.Substring(i * num, (text2.Length % num != 0) ? (text2.Length % num) : num);
                    // Only the last title line's underscore rule is wrapped in strings 5406 and
                    // 5418.
                    text3 = StringResources.StringLookup.GetString(5406) + text3 + StringResources.StringLookup.GetString(5418);
                }
                else
                {
                    str = text2.Substring(i * num, num);
                    // num2 grows 20 points for every line but the last, so three title lines push
                    // all later text down by 40.
                    num2 += 20;
                }
                // Title lines start at y 762 and step down 20 points. Each 70-character underscore
                // rule is drawn 2 points below its line.
                directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfGenerate.GetPageSize().Width / 2f, 762 - i * 20, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, text3, pdfGenerate.GetPageSize().Width / 2f, 760 - i * 20, 0f);
            }
            directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringLookup.GetString(5426), pdfGenerate.GetPageSize().Width / 2f + 18f, 580 - num2, 0f);
            directContent.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringLookup.GetString(1590), 50f, pdfGenerate.GetPageSize().Height - 590f - num2, 0f);
            text2 = globalCache.strTBDW;
            // strTBDW is wrapped at 25 characters and starts at x 145, beside the label, with its
            // last line on the label's baseline.
            tCover1_calmerix.writeMultirow(directContent, text2, 25, 145f, pdfGenerate.GetPageSize().Height - 590f - num2, 18);
            directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringLookup.GetString(1996), pdfGenerate.GetPageSize().Width / 2f - 20f, pdfGenerate.GetPageSize().Height - 610f - num2, 0f);
            directContent.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and draws them left-aligned at x. The last
        /// chunk sits at y + 2 and each earlier one is lineheight higher, so the text grows upward.
        /// For 60 characters, num 25 and lineheight 18, the lines land at y + 38, y + 20 and y + 2.
        /// The caller must already be inside BeginText with a font set, and num must be positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int num2 = ((strTemp.Length % num == 0) ? (strTemp.Length / num) : (strTemp.Length / num + 1));
            for (int i = 0; i < num2; i++)
            {
                string str = "";
                if (i == num2 - 1)
                {
                    str = strTemp.Substring(i * num, (strTemp.Length % num != 0) ? (strTemp.Length % num) : num);
                }
                else
                {
                    str = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, x, y + 2f + lineheight * (num2 - i - 1), 0f);
            }
        }

    }
}
