/*
 * Two static report writers add pages to the PDF held by p, reading project data from m and layout
 * settings from o. WriteCoverPage2 adds a chapter to p.lgTR7TxKL2 and then draws text at absolute
 * positions on the DirectContent of p.SWnR9sjdCJ, stepping a running y coordinate down the page.
 * WriteDetailTable builds a six-column table inside a new chapter and adds that chapter to
 * p.lgTR7TxKL2 only after every cell is in place. Both start by calling p.sfnkxmhNsv(1) and then
 * p.lXqk8ec0LN with o.ReportChapter. Neither method shares state with the other beyond what p
 * holds.
 */
using System; 
namespace PdfReports
{
internal partial class ReportPdfWriter
{ 
    /// <summary>
    /// Draws the cover page with absolute coordinates between one BeginText/EndText pair, so
    /// nothing here flows or wraps on its own. The y value starts at 760 and is lowered after each
    /// band. Font size stays set on x until changed, which is why every block resets it before
    /// drawing. Values are read from m.Ztbxx.DicData with a ContainsKey check, so a missing key
    /// gives the fallback text or an empty string rather than a lookup on an absent key.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteCoverPage2(DataBaseInterFace.Model.XmData m, UhD7nMWKUL1bYE1eVg.ReportDefinition o, Nr7Mws4G36gabSCEvn.PdfDocumentContext p)
    {
          // The chapter is added to the document before any text is drawn. The drawing below goes
          // straight to the page content and not through the chapter.
          p.sfnkxmhNsv(1);
            iTextSharp.text.Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            p.lgTR7TxKL2.Add(s);
            iTextSharp.text.pdf.PdfContentByte x = p.SWnR9sjdCJ.DirectContent;
            x.BeginText();
            x.SetFontAndSize(p.l6VkelqmME(), 15);
            // Top baseline of the first name row. Every later position is derived from it, either
            // through the running y or through the fresh calculation near the end.
            float y = 760;
            string data = m.Xmxx.Mc;
            // The name m.Xmxx.Mc is cut into rows of 32 characters each.
            int stringBar = 32;
            // Ceiling division. A 70-character name gives 70 / 32 = 2 with remainder 6, so 3 rows.
            // A 64-character name gives exactly 2. An empty name gives 0, so the loop draws
            // nothing and jiantou stays 0.
            int rowCount = (data.Length % stringBar == 0 ? data.Length / stringBar : (data.Length / stringBar + 1));
            // Underline of 64 underscores, twice the row width, drawn over each text row at the
            // same point.
            string bar = "".PadLeft(stringBar * 2, '_');
            foreach (int i in System.Linq.Enumerable.Range(0, rowCount))
            {
                string temp = "";
                if (i == rowCount - 1)
                {
                    // The last row takes the remainder, or a full 32 when the length divides
                    // evenly. Without that, 64 characters would ask for a zero-length last piece.
                    temp = data.Substring(i * stringBar, (data.Length % stringBar) != 0 ? (data.Length % stringBar) : stringBar);
                    // Only the last row's underline gets the looked-up strings added on both
                    // sides. Earlier rows were already drawn with the plain bar, and bar is not
                    // reset after the loop.
                    bar = TextResources.StringLookup.rAExFuysQl(9044) + bar + TextResources.StringLookup.rAExFuysQl(9056);
                }
                else
                {
                    temp = data.Substring(i * stringBar, stringBar);
                }
                // Rows are 25 points apart, starting at y + 2 = 762. They are centred 18 points
                // right of the page centre, and text and bar share the same anchor.
                x.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, temp, p.lgTR7TxKL2.PageSize.Width / 2 + 18, y + 2 - i * 25, 0);
                x.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, bar, p.lgTR7TxKL2.PageSize.Width / 2 + 18, y + 2 - i * 25, 0);
            }
            // Extra height taken by name rows beyond the first. It is reused below when y is
            // rebuilt for the signature labels, so both must stay in step.
            int jiantou = 0;
            if (rowCount > 1)
            {
                jiantou = (rowCount - 1) * 25;
            }
            x.SetFontAndSize(p.l6VkelqmME(), 26);
            int distance;
            // A short name leaves a larger gap above the title. For 1 row, y = 760 - 0 - 100 =
            // 660. For 2 rows, 760 - 25 - 100 = 635. For 3 rows, 760 - 50 - 50 = 660.
            if (rowCount <= 2)
            {
                distance = 100;
            }
            else
            {
                distance = 50;
            }
            y = y - jiantou - distance;
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, y, 0);
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            // yaoqiu is passed to PmbdkMpup7 together with num. Below it always mirrors the
            // current font size, 14 normally and 10 for long text.
            int yaoqiu = 14;
            y = y - 20;
            // If the total price is missing, a fixed fallback text is printed instead. The same
            // text is passed to Convert.ToDecimal below to build the price in words, an empty
            // value as zero.
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(10444)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10444)] : TextResources.StringLookup.rAExFuysQl(8424));
            // Price row: label at x = 50 and value at x = 240, 20 points under the title.
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(26188), p.lgTR7TxKL2.PageSize.Left + 50, y, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, data, p.lgTR7TxKL2.PageSize.Left + 240, y, 0);
            y = y - 30;
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(26302), p.lgTR7TxKL2.PageSize.Left + 50, y, 0);
            // Convert.ToDecimal uses the current culture and throws FormatException on text that
            // is not a number. The result of MoneyChange is drawn one row (30 points) lower
            // through PmbdkMpup7 with 28 and yaoqiu.
            string chinese = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(data == "" ? "0" : data));
            PmbdkMpup7(x, chinese, 28, p.lgTR7TxKL2.PageSize.Left + 240, y, yaoqiu);
            // Drops to the first of three 142-point-spaced two-column blocks. With a 1-row name,
            // the title is at 660, the price at 640, the words at 610, and this block at 470.
            y = y - 140;
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(10168)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)] : "");
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(25670), p.lgTR7TxKL2.PageSize.Left + 15, y, 0);
            // Default settings for block text at font 14. Text over 150 characters switches to
            // font 10 and sets num to 20 and yaoqiu to 10 before calling PmbdkMpup7. The same
            // three-way switch repeats for each of the six blocks.
            int num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 82, y, yaoqiu);
            // Resets font and yaoqiu because the left block may have left them at 10. The right
            // block must start from 14 regardless.
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23074)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23074)] : "");
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(25744), p.lgTR7TxKL2.PageSize.Left + 290, y, 0);
            num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 375, y, yaoqiu);
            y = y - 142;
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23762)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23762)] : "");
            // This label is drawn on two lines, 20 points apart, while the block value starts on
            // the lower line.
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 3, y + 20, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(25820), p.lgTR7TxKL2.PageSize.Left + 3, y, 0);
            num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 80, y, yaoqiu);
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23834)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23834)] : "");
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(10876), p.lgTR7TxKL2.PageSize.Left + 290, y + 20, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(26426), p.lgTR7TxKL2.PageSize.Left + 290, y, 0);
            num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 375, y, yaoqiu);
            y = y - 142;
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23848)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)] : "");
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(25894), p.lgTR7TxKL2.PageSize.Left + 20, y, 0);
            num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 87, y, yaoqiu);
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23916)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23916)] : "");
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(26502), p.lgTR7TxKL2.PageSize.Left + 305, y, 0);
            num = 15;
            if (data.Length > 150)
            {
                x.SetFontAndSize(p.l6VkelqmME(), 10);
                num = 20;
                yaoqiu = 10;
            }
            PmbdkMpup7(x, data, num, p.lgTR7TxKL2.PageSize.Left + 375, y, yaoqiu);
            // Date row sits 56 points under the third block and is drawn directly, not through
            // PmbdkMpup7.
            y = y - 56;
            yaoqiu = 14;
            x.SetFontAndSize(p.l6VkelqmME(), 14);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(23984), p.lgTR7TxKL2.PageSize.Left + 20, y, 0);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23218)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)] : "");
            // Empty dates are printed as empty. Any other value goes through Convert.ToDateTime,
            // which throws FormatException if it cannot be parsed, and is then re-formatted with
            // the looked-up pattern.
            if (data != "")
            {
                DateTime tempstr = Convert.ToDateTime(data);
                data = tempstr.ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, data, p.lgTR7TxKL2.PageSize.Left + 120, y, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(24004), p.lgTR7TxKL2.PageSize.Left + 305, y, 0);
            data = (m.Ztbxx.DicData.ContainsKey(TextResources.StringLookup.rAExFuysQl(23474)) ? m.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23474)] : "");
            if (data != "")
            {
                data = Convert.ToDateTime(data).ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, data, p.lgTR7TxKL2.PageSize.Left + 405, y, 0);
            // Small labels at font 10 for the three blocks, placed at x = 160 and 440 (138 and 425
            // on the last line).
            x.SetFontAndSize(p.l6VkelqmME(), 10);
            y = 760 - jiantou - distance - 20 - 30 - 152;
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11182), p.lgTR7TxKL2.PageSize.Left + 160, y, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(24024), p.lgTR7TxKL2.PageSize.Left + 440, y, 0);
            y = y - 142;
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 160, y, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11198), p.lgTR7TxKL2.PageSize.Left + 440, y, 0);
            y = y - 142;
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(11216), p.lgTR7TxKL2.PageSize.Left + 138, y, 0);
            x.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, TextResources.StringLookup.rAExFuysQl(24046), p.lgTR7TxKL2.PageSize.Left + 425, y, 0);
            // Closes the text object opened by BeginText. Every ShowTextAligned call above must
            // stay between the two.
            x.EndText();
    }
    /// <summary>
    /// Builds the detail table in a new chapter: title paragraph, a number line, a two-level
    /// header, one row per selected unit, one row per matching extra record, and an optional total
    /// row. Nothing reaches the document until the chapter is added at the end. Each row must
    /// supply exactly six cells, counting spans, or later cells shift into the wrong columns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WriteDetailTable(DataBaseInterFace.Model.XmData m, UhD7nMWKUL1bYE1eVg.ReportDefinition o, Nr7Mws4G36gabSCEvn.PdfDocumentContext p)
    {
        #region 工程详单界面
            p.sfnkxmhNsv(1);
            iTextSharp.text.Chapter s = p.lXqk8ec0LN(o.ReportChapter, true);
            //标题
            iTextSharp.text.Paragraph x = new iTextSharp.text.Paragraph(o.ReportTitle.Title, p.gZ2ktaRra7(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor)); x.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
            s.Add(x);
            //编号
            iTextSharp.text.Phrase pp1 = new iTextSharp.text.Phrase(TextResources.StringLookup.rAExFuysQl(15346), p.gZ2ktaRra7(TextResources.StringLookup.rAExFuysQl(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            // The number text m.Xmxx.Mc is appended to the label phrase as a chunk in the same
            // 9-point black font.
            iTextSharp.text.Chunk icdatabh = new iTextSharp.text.Chunk(m.Xmxx.Mc, p.gZ2ktaRra7(TextResources.StringLookup.rAExFuysQl(11274), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            pp1.Add(icdatabh);
            s.Add(pp1);
            // Relative widths for six columns, 13 units in total, so the second column takes 4/13
            // of the table width.
            float[] zx = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            iTextSharp.text.Font headFont = p.gZ2ktaRra7(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = p.gZ2ktaRra7(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            iTextSharp.text.pdf.PdfPTable g_t = p.OZekoC062r(zx);
            //表头
            p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(26578), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(26586), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(26602), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            // A nested 3-column header that is merged below into the main table as one cell
            // spanning 3 columns. Its first cell spans all 4, giving a group caption above the
            // sub-headings.
            zx = new float[] { 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable jtrgkq_t = p.OZekoC062r(zx);
            p.hB9kTfxmma(jtrgkq_t, TextResources.StringLookup.rAExFuysQl(26616), 1, 4, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            p.hB9kTfxmma(jtrgkq_t, TextResources.StringLookup.rAExFuysQl(12364), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            p.hB9kTfxmma(jtrgkq_t, TextResources.StringLookup.rAExFuysQl(12738), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            p.hB9kTfxmma(jtrgkq_t, TextResources.StringLookup.rAExFuysQl(15432), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
            //合并表头
            p.ypAkyPX6qK(g_t, jtrgkq_t, 1, 3);
            //内容
            int gutaSerialNumber = 1;
            // Column totals for the four amount columns. They add values rounded to 4 places,
            // while each cell shows ConvertToJe of the raw stored text.
            decimal zhdcCjSum = 0, bjfyCjSum = 0, jscxglfCjSum = 0, dkysfCjSum = 0;
            // Keeps only units of m.gGcList whose Feilbs equals some FeilbsValue in
            // Util.ModelFeiLeiList. An empty list yields no unit rows. The Select is evaluated
            // again for every unit.
            foreach (DataBaseInterFace.Model.Dwgc dataModel in System.Linq.Enumerable.Where(m.gGcList, obj => System.Linq.Enumerable.Contains(System.Linq.Enumerable.Select(DataBaseInterFace.Util.Util.ModelFeiLeiList, it => it.FeilbsValue), obj.Feilbs)))
            {
                p.hB9kTfxmma(g_t, (gutaSerialNumber++).ToString(), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);
                // DicData is indexed directly here with no ContainsKey check, unlike the cover
                // page, so every unit must carry each of these keys. The name cell uses JObkGl0l6P
                // with an extra string argument rather than hB9kTfxmma.
                p.JObkGl0l6P(g_t, dataModel.DicData[TextResources.StringLookup.rAExFuysQl(11338)], 1, 1, iTextSharp.text.Element.ALIGN_LEFT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont, TextResources.StringLookup.rAExFuysQl(17646));
                // Each amount is converted, rounded to 4 decimals and added to its total. The cell
                // then shows the original text through ConvertToJe, so the same key is read twice.
                decimal rangeNumber = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(10444)]), 4);
                zhdcCjSum += rangeNumber;
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(10444)]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);

                rangeNumber = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(11870)]), 4);
                bjfyCjSum += rangeNumber;
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(11870)]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);

                rangeNumber = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(12274)]), 4);
                jscxglfCjSum += rangeNumber;
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(12274)]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);

                rangeNumber = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(12288)]), 4);
                dkysfCjSum += rangeNumber;
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(12288)]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);
            }
            // Only extra records whose field matches the looked-up value get a row. Others are
            // skipped without using a serial number.
            foreach (DataBaseInterFace.Model.QingBiaoData dataModel in m.QtxxList)
            {
                if (dataModel.DicData[TextResources.StringLookup.rAExFuysQl(18224)] == TextResources.StringLookup.rAExFuysQl(26632))
                {
                    p.hB9kTfxmma(g_t, (gutaSerialNumber++).ToString(), 1, 1, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);
                    p.hB9kTfxmma(g_t, dataModel.DicData[TextResources.StringLookup.rAExFuysQl(18224)], 1, 1, iTextSharp.text.Element.ALIGN_LEFT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);
                    decimal rangeNumber = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(18256)]), 4);
                    zhdcCjSum += rangeNumber;
                    // Extra rows contribute only to the first total. The remaining three columns
                    // are filled with the same fixed text in the header font to keep the row at
                    // six cells.
                    p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dataModel.DicData[TextResources.StringLookup.rAExFuysQl(18256)]), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, contentFont);

                    p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(7652), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
                    p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(7652), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
                    p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(7652), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, headFont);
                }
            }
            //总合计
            if (o.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font zhdcFont = p.gZ2ktaRra7(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.hB9kTfxmma(g_t, TextResources.StringLookup.rAExFuysQl(16820), 1, 2, iTextSharp.text.Element.ALIGN_CENTER, iTextSharp.text.Element.ALIGN_MIDDLE, zhdcFont);
                // The decimal total is turned back into a string so it passes through the same
                // ConvertToJe formatting as the row cells.
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(zhdcCjSum.ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, zhdcFont);
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(bjfyCjSum.ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, zhdcFont);
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(jscxglfCjSum.ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, zhdcFont);
                p.hB9kTfxmma(g_t, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dkysfCjSum.ToString()), 1, 1, iTextSharp.text.Element.ALIGN_RIGHT, iTextSharp.text.Element.ALIGN_MIDDLE, zhdcFont);
            }
            // The table goes into the chapter, then the chapter's page break, and only then is the
            // chapter added to the document. iText writes a chapter's content when it is added, so
            // anything put into s after that line would not appear.
            s.Add(g_t);
            s.NewPage();
            p.lgTR7TxKL2.Add(s);
            #endregion
    } 
} 
}
