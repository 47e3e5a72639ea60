/*
 * Draws two report pages with iTextSharp. DrawVoucherPage writes text at fixed coordinates on the
 * writer's direct-content layer: a wrapped name with an underscore bar, the title, an amount in
 * figures and through WriteCommon.MoneyChange, five labelled party fields and two dates read from
 * m.Ztbxx.DicData, and a footer block. DrawDetailTablePage builds its page as a chapter: a centred
 * title, a name line and a six-column table whose amount headers are a nested three-column table.
 * It fills the rows from m.gGcList and selected m.QtxxList items and can append a totals row. Both
 * methods first call p.SetPageMode(1) and p.CreateChapter with the entry's chapter.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Lays out the page purely by absolute y positions that count down from 760, so moving any
        /// block means adjusting every later offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawVoucherPage(XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.SetPageMode(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            // The chapter is added to the document before any drawing, so the direct-content text
            // below is drawn on the page that is current once the chapter is added.
            p.PdfDocument.Add(chapter);

            PdfContentByte cb = p.Writer.DirectContent;
            // Every ShowTextAligned call up to the EndText at the end of the method must stay
            // inside this text block, and a font must be set before the first one.
            cb.BeginText();
            cb.SetFontAndSize(p.LoadBaseFont(), 15);

            float top = 760f;
            string str = m.Xmxx.Mc;
            int delta = 32;
            // Number of 32-character lines, rounded up: a 70-character name gives 70/32 = 2 with
            // remainder 6, so 3 lines. An empty name gives 0 lines and draws nothing, and a null
            // name throws on Length.
            int hang = str.Length % delta == 0 ? str.Length / delta : str.Length / delta + 1;
            // A 64-underscore bar is drawn at the same position as each text line.
            string str3 = "".PadLeft(delta * 2, '_');
            for (int i = 0; i < hang; i++)
            {
                string str2 = "";
                if (i == hang - 1)
                {
                    // The last chunk takes the remainder, or a full 32 when the length is an exact
                    // multiple. For 70 characters it starts at 64 and takes 6.
                    str2 = str.Substring(i * delta, str.Length % delta == 0 ? delta : str.Length % delta);
                    // The bar is only wrapped in full-width brackets on the last iteration, so
                    // this happens at most once.
                    str3 = "（" + str3 + "）";
                }
                else
                {
                    str2 = str.Substring(i * delta, delta);
                }

                // Alignment 1 centres the text on a point 18 units right of the page middle. Each
                // following line sits 25 units lower.
                cb.ShowTextAligned(1, str2, p.PdfDocument.PageSize.Width / 2 + 18, top + 2 - i * 25, 0f);
                cb.ShowTextAligned(1, str3, p.PdfDocument.PageSize.Width / 2 + 18, top + 2 - i * 25, 0f);
            }

            int add = 0;
            if (hang > 1)
            {
                // Extra height taken by name lines beyond the first, later reused to place the
                // footer.
                add = (hang - 1) * 25;
            }
            cb.SetFontAndSize(p.LoadBaseFont(), 26);
            int add2 = 0;
            // The gap above the title shrinks for long names: 1 line gives 760-0-100 = 660, 2
            // lines give 760-25-100 = 635, and 3 lines give 760-50-50 = 660.
            if (hang <= 2)
            {
                add2 = 100;
            }
            else
            {
                add2 = 50;
            }
            top = top - add - add2;
            cb.ShowTextAligned(1, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, top, 0f);

            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            var fontsize = 14;
            top = top - 20;
            // A missing key gives an empty string, and an empty value leaves the amount in words
            // blank.
            str = m.Ztbxx.DicData.ContainsKey("xzzje") ? m.Ztbxx.DicData["xzzje"] : "";//行政赔偿总金额
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "行政赔偿总金额", p.PdfDocument.PageSize.Left + 50, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, p.PdfDocument.PageSize.Left + 240, top, 0);

            top = top - 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（大写）", p.PdfDocument.PageSize.Left + 50, top, 0);
            // A non-numeric value makes Convert.ToDecimal throw. A blank or whitespace value skips
            // the conversion and leaves the line empty.
            str = string.IsNullOrWhiteSpace(str) ? "" : Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str));
            WriteWrappedTextLines(cb, str, 28, p.PdfDocument.PageSize.Left + 240, top, fontsize);
            // Leaves room for however many wrapped lines the amount text produced above.
            top = top - 140;

            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("dsr") ? m.Ztbxx.DicData["dsr"] : "";//受害人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "受害人", p.PdfDocument.PageSize.Left + 15, top, 0);
            // Values over 150 characters switch to a 10-point font and pass 20 instead of 15. The
            // fontsize argument has to match the font just set. Each following field resets to 14
            // first, because this one may have left the font at 10.
            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 82, top, fontsize);

            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("zjhm") ? m.Ztbxx.DicData["zjhm"] : "";//证件号码
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "证件号码", p.PdfDocument.PageSize.Left + 290, top, 0);
            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 375, top, fontsize);
            // The victim and ID-number fields share one row. The next pair of fields sits 142
            // units lower.
            top = top - 142;
            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("fddb") ? m.Ztbxx.DicData["fddb"] : "";//法定代表人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "应当由", p.PdfDocument.PageSize.Left + 3, top + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", p.PdfDocument.PageSize.Left + 3, top, 0);
            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 80, top, fontsize);

            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("dsrdlr") ? m.Ztbxx.DicData["dsrdlr"] : "";//代理人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "应当由", p.PdfDocument.PageSize.Left + 290, top + 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代 理 人", p.PdfDocument.PageSize.Left + 290, top, 0);

            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 375, top, fontsize);
            top = top - 142;
            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("fddbdw") ? m.Ztbxx.DicData["fddbdw"] : "";//法定代表人（单位）
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", p.PdfDocument.PageSize.Left + 20, top, 0);

            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 87, top, fontsize);

            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            str = m.Ztbxx.DicData.ContainsKey("dsrjsr") ? m.Ztbxx.DicData["dsrjsr"] : "";//代收人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代 收 人", p.PdfDocument.PageSize.Left + 305, top, 0);
            delta = 15;
            if (str.Length > 150)
            {
                cb.SetFontAndSize(p.LoadBaseFont(), 10);
                delta = 20;
                fontsize = 10;
            }
            WriteWrappedTextLines(cb, str, delta, p.PdfDocument.PageSize.Left + 375, top, fontsize);

            // The dates row sits only 56 units below the last party row.
            top = top - 56;
            fontsize = 14;
            cb.SetFontAndSize(p.LoadBaseFont(), 14);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "责任单位", p.PdfDocument.PageSize.Left + 20, top, 0);
            string d1 = m.Ztbxx.DicData.ContainsKey("zrdwfzrq") ? m.Ztbxx.DicData["zrdwfzrq"] : "";//责任单位发证日期
            if (d1 != "")
            {
                // The date string is parsed with the current culture and throws if it cannot be
                // parsed. An empty string skips parsing and prints nothing.
                DateTime td = Convert.ToDateTime(d1);
                // The format writes the month without a leading zero and the day with two digits.
                d1 = td.ToString("yyyy年M月dd日");//发证日期
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, d1, p.PdfDocument.PageSize.Left + 120, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "决 定 日 期", p.PdfDocument.PageSize.Left + 305, top, 0);

            string values = m.Ztbxx.DicData.ContainsKey("sfdjrq") ? m.Ztbxx.DicData["sfdjrq"] : "";//决定日期
            if (values != "")
            {
                values = Convert.ToDateTime(values).ToString("yyyy年M月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, values, p.PdfDocument.PageSize.Left + 405, top, 0);
            //页脚
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            // The footer position is recomputed from the title offsets rather than taken from the
            // running top, so wrapped field text never shifts it. With a one-line name it lands at
            // 660-20-30-152 = 458.
            top = 760 - add - add2 - 20 - 30 - 152;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "公安机关赔偿委员会（印）", p.PdfDocument.PageSize.Left + 160, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "年 月 日", p.PdfDocument.PageSize.Left + 440, top, 0);
            // Footer rows use the same 142-unit step as the party rows.
            top = top - 142;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "承办机构：", p.PdfDocument.PageSize.Left + 160, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "承办机构：", p.PdfDocument.PageSize.Left + 440, top, 0);
            top = top - 142;
            //承办人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "承办人（签名）：", p.PdfDocument.PageSize.Left + 138, top, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系电话：", p.PdfDocument.PageSize.Left + 425, top, 0);
            // Closes the text block opened before the first string was drawn.
            cb.EndText();
        }

        /// <summary>
        /// Unlike the voucher page, this page is built from layout elements that iText flows, and
        /// none of it is placed by coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawDetailTablePage(XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.SetPageMode(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph pt = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            pt.Alignment = Element.ALIGN_CENTER;
            chapter.Add(pt);
            // The label and the name share one 9-point font style, but they are built as two
            // separate font objects.
            Phrase pr_x = new Phrase("权利人：", p.CreateFont("黑体", 9, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            Chunk ck = new Chunk(m.Xmxx.Mc, p.CreateFont("黑体", 9, Font.NORMAL, Alvorio.CreatePdf.Color.BLACK));
            pr_x.Add(ck);
            chapter.Add(pr_x);

            // Six column weights in the order number, name, quantity, then three amount columns.
            // The amount headers below are built as a separate 3-column table that spans 3 columns
            // of this one.
            float[] tms1 = new float[] { 1, 4, 2, 2, 2, 2 };
            // Header cells use the table-header style and data rows use the table-content style,
            // both from the report entry.
            Font font2 = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font fh1 = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            var t1 = p.CreateTable(tms1);
            p.AddTableCell(t1, "序号", 1, 1, 1, 5, font2, null);
            p.AddTableCell(t1, "财物名称", 1, 1, 1, 5, font2, null);
            p.AddTableCell(t1, "数量", 1, 1, 1, 5, font2, null);
            float[] tms2 = new float[] { 2, 2, 2 };
            var t2 = p.CreateTable(tms2);
            // This cell passes 3 where the other header cells pass 1, against t2's three columns,
            // so the next three cells start a new row of t2.
            p.AddTableCell(t2, "权利人申报的数额", 1, 3, 1, 5, font2, null);
            p.AddTableCell(t2, "损毁的价格", 1, 1, 1, 5, font2, null);
            p.AddTableCell(t2, "应赔偿的额度", 1, 1, 1, 5, font2, null);
            p.AddTableCell(t2, "备注", 1, 1, 1, 5, font2, null);
            // Nests t2 as one cell passing 3, which fills the three columns of t1 left after the
            // first three headers.
            p.AddElementCell(t1, t2, 1, 3);
            // Running row number shared by both loops, so the extra items continue the numbering.
            int t = 1;
            decimal sumelements1 = 0;
            decimal sumelements2 = 0;
            decimal sumelements3 = 0;
            decimal sumelements4 = 0;
            // Rows whose sfzk value is "1" are skipped. The keys here are read directly with no
            // ContainsKey check, unlike on the voucher page.
            foreach (ReportData it in m.gGcList.Where(x => x.DicData["sfzk"] != "1"))
            {
                p.AddTableCell(t1, (t++).ToString(), 1, 1, 1, 5, fh1, null);
                // The item name is the only left-aligned data cell. It passes 0 in the slot where
                // other cells pass 1 or 2.
                p.AddAlignedTableCell(t1, it.DicData["mc"], 1, 1, 0, 5, fh1, "left", null);

                // Each value is rounded to 4 places before it is added to its total, while the
                // cell shows ConvertToJe of the raw string. The totals therefore sum rounded
                // values. The four running sums follow the cell order even though the local
                // variables are numbered differently.
                decimal n1 = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(it.DicData["xzzje"]), 4);
                sumelements1 = sumelements1 + n1;
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(it.DicData["xzzje"]), 1, 1, 2, 5, fh1, null);
                decimal n4 = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(it.DicData["zfygz"]), 4);
                sumelements2 = sumelements2 + n4;
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(it.DicData["zfygz"]), 1, 1, 2, 5, fh1, null);
                decimal n3 = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(it.DicData["zpjg"]), 4);
                sumelements3 = sumelements3 + n3;
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(it.DicData["zpjg"]), 1, 1, 2, 5, fh1, null);

                decimal n2 = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(it.DicData["zjep"]), 4);
                sumelements4 = sumelements4 + n2;
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(it.DicData["zjep"]), 1, 1, 2, 5, fh1, null);
            }
            foreach (QingBiaoData it in m.QtxxList)
            {
                // Only items whose clmc equals this exact string become rows. Their sr value goes
                // into the first amount column and its total, and the other three cells stay
                // empty.
                if (it.DicData["clmc"] == "救助金")
                {
                    p.AddTableCell(t1, (t++).ToString(), 1, 1, 1, 5, fh1, null);
                    p.AddTableCell(t1, it.DicData["clmc"], 1, 1, 0, 5, fh1, null);
                    decimal n5 = Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(it.DicData["sr"]), 4);
                    sumelements1 = sumelements1 + n5;
                    p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(it.DicData["sr"]), 1, 1, 2, 5, fh1, null);
                    p.AddTableCell(t1, "", 1, 1, 2, 5, font2, null);
                    p.AddTableCell(t1, "", 1, 1, 2, 5, font2, null);
                    p.AddTableCell(t1, "", 1, 1, 2, 5, font2, null);
                }
            }
            // The totals row is appended only when the entry asks for it. Each decimal sum is
            // turned back into a string so ConvertToJe formats it the same way as the row values.
            if (o.ReportTableSum.IsPrint)//表格内是否显示合计
            {
                Font fnt = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // The label passes 2 where single cells pass 1. Its four sums follow.
                p.AddTableCell(t1, "合计", 1, 2, 1, 5, fnt, null);//新增一个合计
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sumelements1.ToString()), 1, 1, 2, 5, fnt, null);
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sumelements2.ToString()), 1, 1, 2, 5, fnt, null);
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sumelements3.ToString()), 1, 1, 2, 5, fnt, null);
                p.AddTableCell(t1, Alvorio.CreatePdf.WriteCommon.ConvertToJe(sumelements4.ToString()), 1, 1, 2, 5, fnt, null);
            }
            chapter.Add(t1);
            // The table must be in the chapter before the chapter is added to the document.
            // NewPage makes the content that follows start on a fresh page.
            chapter.NewPage();
            p.PdfDocument.Add(chapter);
        }
    }
}
