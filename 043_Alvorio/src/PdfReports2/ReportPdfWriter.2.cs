/*
 * Draws two fixed-layout report pages straight onto a PDF: a detailed page and a summary page.
 * Each method calls lxofETHI4S(1) on the writer, adds a chapter built from the report entry, and
 * then writes every string at absolute coordinates inside one BeginText/EndText block on
 * Writer.DirectContent. Values come from xmdata.Xmxx.Mc and from xmdata.Ztbxx.DicData, looked up
 * by keys returned from NativeCryptoHelper.DecryptPayloadText. A missing key gives an empty
 * string, except for one field on the summary page. Long values are cut into fixed-width chunks on
 * successive lines, and later rows move down by the height those extra lines take.
 */
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using Resources;
using System;
using System.Drawing.Imaging;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Lays out the detailed page from one vertical base, 760 minus the space taken by the
        /// wrapped name block. Below that base come the title, then three rows with a left and a
        /// right field each, then a row with two dates. A second pass at 10 points then puts
        /// captions 12 points below each field row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailedPage(XmData xmdata, ReportEntry xmlReport, PdfReportWriter documentBase)
        {
            // The chapter is added to the document before any direct-content drawing, so the text
            // that follows lands on the page where the chapter was placed.
            documentBase.lxofETHI4S(1);
            Chapter chapter = documentBase.CreateChapter(xmlReport.ReportChapter, true);
            documentBase.PdfDocument.Add(chapter);
            PdfContentByte directContent = documentBase.Writer.DirectContent;
            // Every ShowTextAligned call below has to fall between this BeginText and the EndText
            // at the end of the method. A font has to be set before the first string is shown.
            directContent.BeginText();
            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 15);

            string mCode = xmdata.Xmxx.Mc;
            int length0 = 32;		//一行长
            // This is the ceiling of length/32. Example: a 70-character name gives 70 % 32 = 6, so
            // count = 2 + 1 = 3. An empty name gives 0, the loop never runs, and nothing is drawn
            // for it.
            int count = mCode.Length % length0 == 0 ? mCode.Length / length0 : (mCode.Length / length0) + 1;//共几行            

            // A run of 64 underscores is drawn under each chunk of the name.
            string code = "".PadLeft(length0 * 2, '_');
            string code2 = "";

            for (int i = 0; i < count; i++)
            {
                code2 = "";
                // The last chunk takes the remainder, or a full 32 characters when the length is
                // an exact multiple. Example for 70 characters: i = 2 gives Substring(64, 6).
                if (i == count - 1)
                {
                    code2 = mCode.Substring(i * length0, mCode.Length % length0 != 0 ? mCode.Length % length0 : length0);
                    // Only the last line's underline gets the two fixed texts around it. Because
                    // this branch runs once, on the final pass, the texts are never added twice.
                    code = NativeCryptoHelper.DecryptPayloadText(14446) + code + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    code2 = mCode.Substring(i * length0, length0);
                }
                // Each chunk sits 2 points above its underline, and each pass moves 25 points
                // down. Both are centred 18 points right of the page centre.
                directContent.ShowTextAligned(Element.ALIGN_CENTER, code2, (documentBase.PdfDocument.PageSize.Width / 2) + 18, 762 - (i * 25), 0);
                directContent.ShowTextAligned(Element.ALIGN_CENTER, code, (documentBase.PdfDocument.PageSize.Width / 2) + 18, 760 - (i * 25), 0);
            }

            //标题
            float height = 760;
            // tin is 25 points for each name line after the first, and iin is the gap to the
            // title. Example: count 1 gives 0 + 100 and count 3 gives 50 + 50, so the title is at
            // 660 in both cases. Count 2 gives 25 + 100, so the title is at 635.
            int tin = 0;
            if (count > 1)
            {
                tin = (count - 1) * 25;
            }
            int iin = 0;
            if (count <= 2)
            {
                iin = 100;
            }
            else
            {
                iin = 50;
            }
            height = height - tin - iin;

            // The title uses the report entry's own font size, and the next call restores 14
            // points for the field rows.
            directContent.SetFontAndSize(documentBase.LoadBaseFont(), xmlReport.ReportTitle.FontSize);
            directContent.ShowTextAligned(Element.ALIGN_CENTER, xmlReport.ReportTitle.Title, (documentBase.PdfDocument.PageSize.Width / 2) + 18, height, 0);
            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            // The first field row sits 150 points below the title. The caption pass later rebuilds
            // this same base.
            height = height - 150;

            // Each field uses the same pattern: ContainsKey and then the indexer, with an empty
            // string when the key is absent. The label goes at Left+20 and the value at Left+87.
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19468)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35256), documentBase.PdfDocument.PageSize.Left + 20, height, 0);
            // Up to 130 characters are drawn in the 14-point font with arguments 14 and 15. Longer
            // text switches to 10 points and passes 20 and 10 to WriteWrappedTextLines.
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 87, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 87, height, 10);
            }

            // The font is reset to 14 points here because the long-text branch above may have left
            // it at 10.
            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32660)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)] : "";
            // The right-hand field of a row puts its label at Left+290 and its value at Left+375.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35330), documentBase.PdfDocument.PageSize.Left + 290, height, 0);
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 375, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 375, height, 10);
            }
            // Rows are 152 points apart.
            height = height - 152;

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33348)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)] : "";
            // This label is drawn on two lines, the first 20 points above the value baseline. The
            // right-hand column at 108–109 uses the same two texts.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), documentBase.PdfDocument.PageSize.Left + 10, height + 20, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35406), documentBase.PdfDocument.PageSize.Left + 10, height, 0);
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 87, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 87, height, 10);
            }

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33420)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33420)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), documentBase.PdfDocument.PageSize.Left + 290, height + 20, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35406), documentBase.PdfDocument.PageSize.Left + 290, height, 0);
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 375, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 375, height, 10);
            }
            // Same 152-point step to the third field row.
            height = height - 152;

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33434)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35480), documentBase.PdfDocument.PageSize.Left + 20, height, 0);
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 87, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 87, height, 10);
            }

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            mCode = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33502)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33502)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35554), documentBase.PdfDocument.PageSize.Left + 305, height, 0);
            if (mCode.Length <= 130)
                WriteWrappedTextLines(directContent, mCode, 14, documentBase.PdfDocument.PageSize.Left + 375, height, 15);
            else
            {
                directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
                WriteWrappedTextLines(directContent, mCode, 20, documentBase.PdfDocument.PageSize.Left + 375, height, 10);
            }
            // The date row sits only 70 points below the third field row.
            height = height - 70;

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 14);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33570), documentBase.PdfDocument.PageSize.Left + 42, height, 0);

            string svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32804)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            if (svalue != "")
            {
                // Convert.ToDateTime throws on text it cannot parse, so any non-empty value here
                // has to be a date. Both dates are formatted with the same format text from id
                // 14090.
                DateTime tm = Convert.ToDateTime(svalue);
                svalue = tm.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue, documentBase.PdfDocument.PageSize.Left + 142, height, 0);

            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33590), documentBase.PdfDocument.PageSize.Left + 315, height, 0);

            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33060)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33060)] : "";
            DateTime decisionDate;
            // This second date uses TryParse instead. Text that does not parse is drawn as stored
            // rather than throwing.
            if (svalue != "" && DateTime.TryParse(svalue, out decisionDate))
            {
                svalue = decisionDate.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue, documentBase.PdfDocument.PageSize.Left + 415, height, 0);

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);
            // The base is rebuilt from the same tin and iin, so the captions follow the field
            // rows. Example with base 660: the field rows are at 510, 358 and 206, and the
            // captions at 498, 346 and 194, each 12 points below its row.
            height = 760 - tin - iin - 162;
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), documentBase.PdfDocument.PageSize.Left + 160, height, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33610), documentBase.PdfDocument.PageSize.Left + 440, height, 0);

            height = height - 152;
            // The same caption text is drawn under both fields of the second row.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20498), documentBase.PdfDocument.PageSize.Left + 130, height, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20498), documentBase.PdfDocument.PageSize.Left + 450, height, 0);

            height = height - 152;
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20516), documentBase.PdfDocument.PageSize.Left + 130, height, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33632), documentBase.PdfDocument.PageSize.Left + 425, height, 0);

            // Closes the text object opened by BeginText; every string on this page has been shown
            // by this point.
            directContent.EndText();
        }

        /// <summary>
        /// Lays out the summary page as a single left-hand column: labels at x 50 and values at x
        /// 130, 140 or 180. The title is at a fixed y of 800. Every later row is measured down from
        /// the page height and then lowered by height and tcount, the extra space taken by wrapped
        /// values above it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteSummaryPage(XmData xmdata, ReportEntry xmlReport, PdfReportWriter documentBase)
        {
            documentBase.lxofETHI4S(1);
            Chapter chapter = documentBase.CreateChapter(xmlReport.ReportChapter, true);
            documentBase.PdfDocument.Add(chapter);

            PdfContentByte directContent = documentBase.Writer.DirectContent;
            directContent.BeginText();

            // The first field wraps at 25 characters. height gains 20 points for each of its lines
            // after the first, and later also for the split amount line.
            int len = 25;
            int height = 0;

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), xmlReport.ReportTitle.FontSize);
            // height is still 0 at this point, so the title sits at exactly 800.
            directContent.ShowTextAligned(Element.ALIGN_CENTER, xmlReport.ReportTitle.Title, documentBase.PdfDocument.PageSize.Width / 2, 800 - height, 0);

            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 16);
            string svalue;

            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19468)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33662), 50, documentBase.PdfDocument.PageSize.Height - 130, 0);

            // This is the ceiling of length/25. Example: 60 characters give 2 + 1 = 3 lines, and
            // height ends at 40 because only the two non-last lines add to it.
            int count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            string code = "".PadLeft(len * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string code2 = "";
                if (i == count - 1)
                {
                    code2 = svalue.Substring(i * len, svalue.Length % len != 0 ? svalue.Length % len : len);
                }
                else
                {
                    code2 = svalue.Substring(i * len, len);
                    height += 20;
                }
                // The chunk is drawn 2 points above the 50-underscore underline, and each line
                // steps 20 points down.
                directContent.ShowTextAligned(Element.ALIGN_LEFT, code2
                        , 130
                        , documentBase.PdfDocument.PageSize.Height - 128 - (i * 20), 0);
                directContent.ShowTextAligned(Element.ALIGN_LEFT, code
                        , 130
                        , documentBase.PdfDocument.PageSize.Height - 130 - (i * 20), 0);
            }

            svalue = xmdata.Xmxx.Mc;
            count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            int tcount = 0;
            // This label and the name lines below are lowered by height, so they start under the
            // last line of the first field.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33912), 50, documentBase.PdfDocument.PageSize.Height - 160 - height, 0);
            // The name wraps at 26 characters, with a 52-underscore underline.
            len = 26;

            count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            code = "".PadLeft(len * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string code2 = "";
                if (i == count - 1)
                {
                    code2 = svalue.Substring(i * len, svalue.Length % len != 0 ? svalue.Length % len : len);
                }
                else
                {
                    code2 = svalue.Substring(i * len, len);
                    // tcount collects 20 points for each name line after the first. From here on
                    // every y value subtracts both height and tcount.
                    tcount += 20;
                }

                directContent.ShowTextAligned(Element.ALIGN_LEFT, code2
                    , 130
                    , documentBase.PdfDocument.PageSize.Height - 158 - (i * 20) - height, 0);

                directContent.ShowTextAligned(Element.ALIGN_LEFT, code
                    , 130
                    , documentBase.PdfDocument.PageSize.Height - 160 - (i * 20) - height, 0);
            }

            // When the key is missing, a default text is used instead of an empty string. The same
            // value then goes to ConvertToDecimal below.
            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(19744)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)] : NativeCryptoHelper.DecryptPayloadText(12942);
            // Label and value of the amount field as stored, both drawn before the conversion
            // below replaces svalue.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(34032), 50, documentBase.PdfDocument.PageSize.Height - 190 - height - tcount, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue, 180, documentBase.PdfDocument.PageSize.Height - 188 - height - tcount, 0);

            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(34148), 50, documentBase.PdfDocument.PageSize.Height - 210 - height - tcount, 0);

            // An empty amount counts as zero; other non-numeric text throws. The converted text
            // replaces svalue, so the amount in figures has to be drawn before this line.
            svalue = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(svalue));
            // Converted text of up to 20 characters stays on one line. Longer text is split at its
            // midpoint. Example: 27 characters give Substring(0, 13) and then the remaining 14
            // characters.
            if (svalue.Length <= 20)
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue, 180, documentBase.PdfDocument.PageSize.Height - 208 - height - tcount, 0);
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue.Substring(0, svalue.Length / 2), 180, documentBase.PdfDocument.PageSize.Height - 208 - height - tcount, 0);
                // The second half moves 20 points down. Because height is shared, every row after
                // this one moves down as well.
                height += 20;
                directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35628), 50, documentBase.PdfDocument.PageSize.Height - 210 - height - tcount, 0);
                directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue.Substring(svalue.Length / 2), 180, documentBase.PdfDocument.PageSize.Height - 208 - height - tcount, 0);
            }

            // This field is drawn upward from a fixed baseline. y = H − 328 + (count − 1)·20 −
            // i·20 puts the last line at H − 328 and the earlier lines above it. Example: count 3
            // gives offsets −288, −308 and −328. A long value therefore does not push the later
            // rows down.
            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20018)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20018)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(34272), 50, documentBase.PdfDocument.PageSize.Height - 330 - height - tcount, 0);
            len = 25;
            count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            code = "".PadLeft(len * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string code2 = "";
                if (i == count - 1)
                {
                    code2 = svalue.Substring(i * len, svalue.Length % len != 0 ? svalue.Length % len : len);
                }
                else
                {
                    code2 = svalue.Substring(i * len, len);
                }
                directContent.ShowTextAligned(Element.ALIGN_LEFT, code2
                        , 140
                        , documentBase.PdfDocument.PageSize.Height - 328 + ((count - 1) * 20) - (i * 20) - height - tcount, 0);
            }

            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(20162)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20162)] : "";
            // The label takes two lines, 20 points apart. The value lines end on the lower label's
            // baseline, 2 points above it.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), 50, documentBase.PdfDocument.PageSize.Height - 420 - height - tcount, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(34522), 50, documentBase.PdfDocument.PageSize.Height - 440 - height - tcount, 0);
            len = 25;
            count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            code = "".PadLeft(len * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string code2 = "";
                if (i == count - 1)
                {
                    code2 = svalue.Substring(i * len, svalue.Length % len != 0 ? svalue.Length % len : len);
                }
                else
                {
                    code2 = svalue.Substring(i * len, len);
                }
                directContent.ShowTextAligned(Element.ALIGN_LEFT, code2
                        , 140
                        , documentBase.PdfDocument.PageSize.Height - 438 + ((count - 1) * 20) - (i * 20) - height - tcount, 0);
            }

            // This field wraps the same way, upward from H − 528.
            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(33434)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(34640), 50, documentBase.PdfDocument.PageSize.Height - 530 - height - tcount, 0);
            len = 25;
            count = svalue.Length % len == 0 ? svalue.Length / len : (svalue.Length / len) + 1;//共几行
            code = "".PadLeft(len * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string code2 = "";
                if (i == count - 1)
                {
                    code2 = svalue.Substring(i * len, svalue.Length % len != 0 ? svalue.Length % len : len);
                }
                else
                {
                    code2 = svalue.Substring(i * len, len);
                }
                directContent.ShowTextAligned(Element.ALIGN_LEFT, code2
                        , 140
                        , documentBase.PdfDocument.PageSize.Height - 528 + ((count - 1) * 20) - (i * 20) - height - tcount, 0);
            }

            svalue = xmdata.Ztbxx.DicData.ContainsKey(NativeCryptoHelper.DecryptPayloadText(32804)) ? xmdata.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            if (svalue != "")
            {
                // As on the detailed page, Convert.ToDateTime throws on a non-empty value it
                // cannot parse. An empty value skips formatting.
                DateTime tm = Convert.ToDateTime(svalue);
                svalue = tm.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            // The prefix text is added even when the date is empty, so the line is always drawn.
            svalue = NativeCryptoHelper.DecryptPayloadText(35756) + svalue;
            directContent.ShowTextAligned(Element.ALIGN_LEFT, svalue, 50, documentBase.PdfDocument.PageSize.Height - 570 - height - tcount, 0);

            // The small captions sit just left of the page centre. They subtract height and
            // tcount, so they keep their place relative to the rows drawn above: 22, 12 and 22
            // points below the baselines at offsets 328, 438 and 528.
            directContent.SetFontAndSize(documentBase.LoadBaseFont(), 10);

            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), (documentBase.PdfDocument.PageSize.Width / 2) - 20, documentBase.PdfDocument.PageSize.Height - 350 - height - tcount, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20498), (documentBase.PdfDocument.PageSize.Width / 2) - 20, documentBase.PdfDocument.PageSize.Height - 450 - height - tcount, 0);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20516), (documentBase.PdfDocument.PageSize.Width / 2) - 20, documentBase.PdfDocument.PageSize.Height - 550 - height - tcount, 0);

            // Closes the text object begun at the start of this method.
            directContent.EndText();
        }
    }
}
