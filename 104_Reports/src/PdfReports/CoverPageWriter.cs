/*
 * Draws the report's cover page from two nodes read out of the GlobalCache XML, placing each value
 * as text at fixed coordinates on the writer's direct content rather than in the document flow.
 * Along the way it stores the name attribute in o.strXMMC and sets o.strTBDW, so other readers of
 * the cache see both values. The name wraps onto one, two or three lines by its length, and the
 * rows just beneath it move down to match. All drawing sits between BeginText and EndText, and a
 * new page follows so later content starts below the cover.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    internal class CoverPageWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(PDFGenerate i, GlobalCache o)
        {
            string p = string.Empty;
            XmlNode xmlNode;
            XmlElement xmlElement;
            Chapter chapter = i.CreateChapter(Resources.StringLookup.tp(309136));
            i.AddInChapter(chapter, true);
            xmlNode = o.ReadNode(Resources.StringLookup.tp(309144));
            // The cast requires the cached node to be an XmlElement; any other node type throws
            // InvalidCastException.
            xmlElement = (XmlElement)xmlNode;
            o.strXMMC = xmlElement.GetAttribute(Resources.StringLookup.tp(309170));
            xmlNode = o.ReadNode(Resources.StringLookup.tp(309182));
            xmlElement = (XmlElement)xmlNode;
            p = xmlElement.GetAttribute(Resources.StringLookup.tp(309228));
            o.strTBDW = xmlElement.GetAttribute("");
            string attribute = xmlElement.GetAttribute(Resources.StringLookup.tp(309240));
            string attribute2 = xmlElement.GetAttribute(Resources.StringLookup.tp(309250));
            // An empty date stays empty, but a non-empty value must parse under the current
            // culture or Convert.ToDateTime throws FormatException and no cover is drawn.
            if (attribute2 != "")
            {
                DateTime dateTime = Convert.ToDateTime(attribute2);
                attribute2 = dateTime.ToString(Resources.StringLookup.tp(309262));
            }
            string attribute3 = xmlElement.GetAttribute("");
            string attribute4 = xmlElement.GetAttribute("");
            // iText measures from the bottom-left corner, so Height - N puts a baseline N points
            // below the top edge. Labels sit at x = 50 and values at x = 180, each value two or
            // three points higher than its label.
            PdfContentByte directContent = i.Pdfwriter.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(i.SetBaseFont(), 26f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309288), i.GetPageSize().Width / 2f - 50f, i.GetPageSize().Height - 50f, 0f);
            directContent.SetFontAndSize(i.SetBaseFont(), 16f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309300), 50f, i.GetPageSize().Height - 130f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, attribute, 180f, i.GetPageSize().Height - 127f, 0f);
            string text = o.strXMMC;
            // num is the extra drop, in points, that a wrapped name adds to the rows beneath it: 0
            // for one line, 20 for two, 40 for three.
            int num = 0;
            // An empty name has length 0 and takes this branch, drawing its label beside an empty
            // value.
            if (text.Length < 25)
            {
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309422), 50f, i.GetPageSize().Height - 160f, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 130f, i.GetPageSize().Height - 158f, 0f);
            }
            else if (text.Length < 50)
            {
                // Example: a 30-character name splits at Length / 2 = 15, giving characters 0–14
                // and 15–29; an odd length puts the extra character on the second line.
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309542), 50f, i.GetPageSize().Height - 160f, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, text.Length / 2), 130f, i.GetPageSize().Height - 158f, 0f);
                num = 20;
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309662), 50f, i.GetPageSize().Height - 160f - num, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 2), 130f, i.GetPageSize().Height - 158f - num, 0f);
            }
            else
            {
                // Names of 50 characters or more split in thirds; for length 61, Length / 3 is 20,
                // giving 0–19, 20–39 and 40–60, so the division's remainder always goes to the
                // last line.
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309790), 50f, i.GetPageSize().Height - 160f, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(0, text.Length / 3), 130f, i.GetPageSize().Height - 158f, 0f);
                num = 20;
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(309910), 50f, i.GetPageSize().Height - 160f - num, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 3, text.Length / 3), 130f, i.GetPageSize().Height - 158f - num, 0f);
                num = 40;
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310038), 50f, i.GetPageSize().Height - 160f - num, 0f);
                directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text.Substring(text.Length / 3 * 2), 130f, i.GetPageSize().Height - 158f - num, 0f);
            }
            // Only these two rows shift by num; every row from Height - 330 down is fixed, so the
            // space between them absorbs the wrap.
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310166), 50f, i.GetPageSize().Height - 190f - num, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, p, 180f, i.GetPageSize().Height - 188f - num, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310282), 50f, i.GetPageSize().Height - 210f - num, 0f);
            // An empty or non-numeric total leaves the amount-in-words line blank.
            decimal total;
            text = decimal.TryParse(p, out total) ? Alvorio.ZTB.Core.PDFCommon.MoneyChange(total) : string.Empty;
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180f, i.GetPageSize().Height - 208f - num, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310406), 50f, i.GetPageSize().Height - 330f, 0f);
            text = o.strTBDW;
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text, 180f, i.GetPageSize().Height - 328f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310528), 50f, i.GetPageSize().Height - 450f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310542), 50f, i.GetPageSize().Height - 470f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, attribute3, 180f, i.GetPageSize().Height - 468f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310660), 50f, i.GetPageSize().Height - 590f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, attribute4, 180f, i.GetPageSize().Height - 588f, 0f);
            // The date, reformatted above or left empty, is appended to a fixed label and drawn as
            // a single string.
            string text2 = Resources.StringLookup.tp(310782) + attribute2;
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, text2, 50f, i.GetPageSize().Height - 710f, 0f);
            directContent.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10f);
            // The three notes below are drawn at 10 points, 20 points left of the horizontal
            // centre, each at its own fixed height.
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310804), i.GetPageSize().Width / 2f - 20f, i.GetPageSize().Height - 350f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310820), i.GetPageSize().Width / 2f - 20f, i.GetPageSize().Height - 490f, 0f);
            directContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.StringLookup.tp(310838), i.GetPageSize().Width / 2f - 20f, i.GetPageSize().Height - 610f, 0f);
            directContent.EndText();
            PDFGenerate.Instance.NewPage();
        }
    }
}
