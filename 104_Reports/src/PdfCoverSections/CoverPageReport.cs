/*
 * Draws a cover page straight onto the PDF writer's direct content at fixed coordinates, using
 * values read from the cached XML. WriteCoverPage reads the project name and the attributes of one
 * item node. It centres the name near the top as underlined rows, then places a title and three
 * rows of label/value pairs, with WriteWrappedText drawing each value. The baseline ks1Y starts at
 * 760 and moves down by the height the name used, so every later row, date lines included, shifts
 * when the name wraps. All drawing sits inside one BeginText/EndText pair, and each block sets its
 * own font size.
 */
using System.Xml;

using ElvaLio;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using iTextSharp.text.pdf.parser;
using System.Runtime.CompilerServices;

namespace PdfCoverSections
{
    class CoverPageReport
    {
        public static void WriteCoverPage(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode xn;
            XmlElement xe;
            string name1 = "";
            string name2 = "";
            string name3 = "";
            string name4 = "";
            string name5 = "";
            Chapter menChapter = pdf.CreateChapter("");
            pdf.AddInChapter(menChapter, true);
            // If no XMGKT node comes back, xe is null after the cast and GetAttribute throws a
            // NullReferenceException. The item node below is optional, and its names keep their
            // initial values when it is missing.
            xn = cache.ReadNode("/XJXXTX/XMGKT");
            xe = (XmlElement)xn;
            string Name = xe.GetAttribute("XMMC");
            xn = cache.ReadNode("/XJXXTX/DWGCJZXYKET/DWGCJZXYKETITEM");
            if (xn != null)
            {
                xe = (XmlElement)xn;
                name1 = xe.GetAttribute("JSDW");
                name2 = xe.GetAttribute("");
                name3 = xe.GetAttribute("");
                name4 = xe.GetAttribute("DELEGATE_NAME");
                name5 = xe.GetAttribute("");
            }

            PdfContentByte buPagecb = pdf.Pdfwriter.DirectContent;
            buPagecb.BeginText();
            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 15);
            float ks1Y = 760;
            int UnitShorterHeight = 35;
            // Names over 140 characters switch to 10 point and 55 characters per row. Otherwise
            // the name uses 15 point and 35 characters per row.
            if (Name.Length > 140)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 55;
            }

            // Row count is the ceiling of length over row width. An 80-character name at 35 per
            // row gives 80 / 35 + 1 = 3 rows, and an empty name gives 0 rows.
            int NameRowCount = Name.Length % UnitShorterHeight == 0 ? Name.Length / UnitShorterHeight : Name.Length / UnitShorterHeight + 1;
            // The underline has twice as many underscores as the row width. On the last row it
            // gains a slash at each end.
            string LinePT = "".PadLeft(UnitShorterHeight * 2, '_');
            for (int i = 0; i < NameRowCount; i++)
            {
                string newName = "";
                if (i == NameRowCount - 1)
                {
                    newName = Name.Substring((i) * UnitShorterHeight, Name.Length % UnitShorterHeight != 0 ? Name.Length % UnitShorterHeight : UnitShorterHeight);
                    LinePT = "/" + LinePT + "/";
                }
                else
                {
                    newName = Name.Substring((i) * UnitShorterHeight, UnitShorterHeight);
                }

                // Each row's text sits 2 points above its underline, and rows step down 20 points.
                buPagecb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, newName, pdf.GetPageSize().Width / 2, ks1Y + 2 - i * 20, 0);
                buPagecb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, LinePT, pdf.GetPageSize().Width / 2, ks1Y - i * 20, 0);
            }

            int k1 = 0;
            if (NameRowCount > 1) k1 = (NameRowCount - 1) * 20;

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 23);
            int k2 = 0;
            // With 1 row, ks1Y becomes 760 - 0 - 100 = 660 and the title is drawn at 680. With 3
            // rows it becomes 760 - 40 - 50 = 670.
            if (NameRowCount <= 2)
                k2 = 100;
            else
                k2 = 50;
            ks1Y = ks1Y - k1 - k2;
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "维修预算报告", pdf.GetPageSize().Width / 2 + 18, ks1Y + 20, 0);

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            int linU = 14;
            ks1Y -= 140;
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位:", pdf.GetPageSize().Left + 20, ks1Y, 0);
            // At this point xe is the item element if that node was found, and the XMGKT element
            // otherwise. This value and the XMMC read below both come from that element.
            Name = xe.GetAttribute("JSDW");
            UnitShorterHeight = 15;
            // Values over 150 characters drop to 10 point, 20 characters per line and 10-point
            // spacing. That size stays in force until the next SetFontAndSize.
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            // Wrapped lines stack upward from ks1Y, so a long value grows toward the label line
            // above it.
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 87, ks1Y, linU);

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称", pdf.GetPageSize().Left + 300, ks1Y + 20, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(项目名称):", pdf.GetPageSize().Left + 300, ks1Y, 0);
            Name = xe.GetAttribute("XMMC");
            linU = 14;
            UnitShorterHeight = 15;
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 375, ks1Y, linU);

            ks1Y -= 142;
            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "施工单位", pdf.GetPageSize().Left + 10, ks1Y + 20, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(盖章):", pdf.GetPageSize().Left + 10, ks1Y, 0);
            Name = name1;
            linU = 14;
            UnitShorterHeight = 15;
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 87, ks1Y, linU);

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监理单位", pdf.GetPageSize().Left + 295, ks1Y + 20, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(盖章):", pdf.GetPageSize().Left + 295, ks1Y, 0);
            Name = name2;
            linU = 14;
            UnitShorterHeight = 15;
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 375, ks1Y, linU);

            ks1Y -= 142;
            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价人员", pdf.GetPageSize().Left + 20, ks1Y, 0);
            Name = name4;
            linU = 14;
            UnitShorterHeight = 15;
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 87, ks1Y, linU);

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 14);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人:", pdf.GetPageSize().Left + 305, ks1Y, 0);
            Name = name5;
            linU = 14;
            UnitShorterHeight = 15;
            if (Name.Length > 150)
            {
                buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
                UnitShorterHeight = 20;
                linU = 10;
            }
            WriteWrappedText(buPagecb, Name, UnitShorterHeight, pdf.GetPageSize().Left + 375, ks1Y, linU);

            buPagecb.SetFontAndSize(pdf.SetBaseFont(), 10);
            // Dates are placed from 760 - k1 - k2 rather than from ks1Y. Subtracting 150 puts them
            // 10 points below the first label row, and each later -142 matches the label row
            // spacing.
            ks1Y = 760 - k1 - k2 - 150;
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年      月      日", pdf.GetPageSize().Left + 160, ks1Y, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年      月      日", pdf.GetPageSize().Left + 440, ks1Y, 0);

            ks1Y -= 142;
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年      月      日", pdf.GetPageSize().Left + 130, ks1Y, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年      月      日", pdf.GetPageSize().Left + 450, ks1Y, 0);

            ks1Y -= 142;
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年      月      日", pdf.GetPageSize().Left + 130, ks1Y, 0);
            buPagecb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年       月   日", pdf.GetPageSize().Left + 425, ks1Y, 0);

            buPagecb.EndText();

        }
        /// <summary>
        /// Splits text into chunks of lineLength characters and draws them left-aligned. The last
        /// chunk sits at ks1Y + 2 and each earlier chunk sits linU points higher. For 40
        /// characters, lineLength 15 and linU 14, the chunks (15, 15, 10) land at ks1Y + 30, + 16
        /// and + 2. Empty text draws nothing, and a lineLength of 0 throws DivideByZeroException.
        /// </summary>
        public static void WriteWrappedText(iTextSharp.text.pdf.PdfContentByte content, string text, int lineLength, float left, float ks1Y, int linU)
        {
            int NameRowCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < NameRowCount; i++)
            {
                string newName = "";
                if (i == NameRowCount - 1)
                {
                    newName = text.Substring((i) * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    newName = text.Substring((i) * lineLength, lineLength);
                }

                content.ShowTextAligned(PdfContentByte.ALIGN_LEFT, newName, left, ks1Y + 2 + linU * (NameRowCount - i - 1), 0);
            }
        }
    }
}
