using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace PdfReports
{
    partial class ReportPdfWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage3(DataBaseInterFace.Model.XmData m, UhD7nMWKUL1bYE1eVg.ReportDefinition o, Nr7Mws4G36gabSCEvn.PdfDocumentContext p)
        {
            // Each cover-style method follows the same order: set the watermark, add a chapter to
            // the document, then draw absolutely positioned text on the writer's direct content
            // between BeginText and EndText. Adding the chapter first places the drawing on the
            // page that chapter is written to.
            p.SetWatermark(1);
            Chapter s = p.CreateChapter(o.ReportChapter, true);
            p.Document.Add(s);
            PdfContentByte x = p.Writer.DirectContent;
            x.BeginText();
            // PDF coordinates start at the bottom-left corner, so subtracting from a y value moves
            // text down. The 762 and 580 values below are measured from the bottom of the page,
            // while later rows are measured down from PageSize.Height.
            x.SetFontAndSize(p.GetBaseFont(), 18);
            // A null value here would throw at y.Length below, and an empty one gives zero wrapped
            // lines, so no heading or underline is drawn.
            string y = m.Xmxx.Mc;
            int f = 25;
            int t = 0;
            // This is the number of 25-character lines, rounded up. For example, a 60-character
            // name gives 60/25 + 1 = 3 lines, holding 25, 25 and 10 characters.
            int g = y.Length % f == 0 ? y.Length / f : y.Length / f + 1;
            // This is an underline of 50 underscores (twice the line width), drawn 2 points below
            // each heading line.
            string aap=@"".PadLeft(f * 2, '_');
            for (int n = 0; n < g; n++)
            {
                string k = "";
                // Only the last chunk can be shorter than 25 characters. When the length is an
                // exact multiple of 25, the remainder is 0, so a full 25 is taken instead. Only
                // the last line's underline gets the two extra characters around it. t grows by 30
                // for every line except the last, so the 60-character example pushes the rows
                // below down by 60 points.
                if (n == g - 1) { k = y.Substring(n * f, y.Length % f != 0 ? y.Length % f : f); aap = "\u9322"+aap+"\u9323"; }
                else { k = y.Substring(n * f, f); t += 30; }
                // Successive heading lines are spaced 50 points apart, centred 18 points right of
                // the page centre.
                x.ShowTextAligned(Element.ALIGN_CENTER, k, p.Document.PageSize.Width / 2 + 18, 762 - n * 50, 0);
                x.ShowTextAligned(Element.ALIGN_CENTER, aap, p.Document.PageSize.Width / 2 + 18, 760 - n * 50, 0);
            }
            x.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
            x.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.Document.PageSize.Width / 2 + 18, 580-t, 0);
            x.SetFontAndSize(p.GetBaseFont(), 16);
            // These keys are read with the dictionary indexer, so a missing key throws
            // KeyNotFoundException. The form-page methods below check ContainsKey first.
            y=m.Ztbxx.DicData["JsdwXqh"];
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 50, p.Document.PageSize.Height - 450-t, 0);
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, y, 180, p.Document.PageSize.Height - 448-t, 0);

            y = m.Ztbxx.DicData["SlryXm"];
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 50, p.Document.PageSize.Height - 570 - t, 0);
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, y, 180, p.Document.PageSize.Height - 568 - t, 0);

            y = m.Ztbxx.DicData["Slrq"];
            // A non-empty value must parse with Convert.ToDateTime or a FormatException is thrown.
            // An empty value is drawn as an empty string.
            if (y != "") { y = Convert.ToDateTime(y).ToString("yyyy年MM月dd日"); }
            x.ShowTextAligned(Element.ALIGN_CENTER, y, p.Document.PageSize.Width / 2, p.Document.PageSize.Height - 690 - t, 0);

            x.SetFontAndSize(p.GetBaseFont(), 10);
            // These two short underlines sit about 42 points below the values drawn at -448 and
            // -568, and are also shifted down by t.
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "______________", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 490 - t, 0);
            x.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "______________", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 610 - t, 0);
            // EndText closes the text block opened by BeginText, and each SetFontAndSize above
            // must fall inside that block.
            x.EndText();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(DataBaseInterFace.Model.Dwgc m, iTextSharp.text.Chapter o, UhD7nMWKUL1bYE1eVg.ReportDefinition p, Nr7Mws4G36gabSCEvn.PdfDocumentContext s)
        {
            s.SetWatermark(1);
            // The section is created inside the caller's chapter o rather than added to the
            // document directly, so the caller controls when the chapter is written.
            iTextSharp.text.Section x = s.CreateSection(p.ReportChapter, 1, o);
            iTextSharp.text.Paragraph y = new iTextSharp.text.Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            y.Alignment = Element.ALIGN_CENTER;
            x.Add(y);
            Font f = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font n = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // The phrase begins with its fixed text, and the chunk appended next combines m.Mc and
            // m.Bh with fixed wording, both in 9-point Courier New.
            Phrase z = new Phrase("monry-deduct", s.CreateFont("Courier New", 9, 0, Color.BLACK));
            Chunk z_ = new Chunk(m.Mc + "    监理合同价格:" + m.Bh + "  按照工程进度，给予我公司延期日历日", s.CreateFont("Courier New", 9, 0, Color.BLACK));
            z.Add(z_);
            x.Add(z);
            // The table has five columns with relative widths 1:4:2:2:3. Every body row below must
            // add exactly five cells to stay aligned.
            float[] g = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable k = s.CreateTable(g);
            // With HeaderRows set to 1, iTextSharp repeats the first row (the five header cells)
            // at the top of each page the table spans.
            k.HeaderRows = 1;
            s.AddCell(k, "序号", 1, 1, Element.ALIGN_CENTER, 5, f);
            s.AddCell(k, "工程名称", 1, 1, Element.ALIGN_CENTER, 5, f);
            s.AddCell(k, "工程量单位", 1, 1, Element.ALIGN_CENTER, 5, f);
            s.AddCell(k, "审定数量", 1, 1, Element.ALIGN_CENTER, 5, f);
            s.AddCell(k, "金额(万元)", 1, 1, Element.ALIGN_CENTER, 5, f);
            // This running total is shown in the sum row only when ReportTableSum.IsPrint is set.
            decimal fhgy = 0; 
            foreach (DataBaseInterFace.Model.QingBiaoData r in m.ListQtxm)
            {
                // The amount is converted and passed to MathRound with precision 4 before it is
                // summed, so the total adds the per-row rounded values.
                decimal e = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(r.DicData["Je"]), 4);
                // Rows whose Zbbfb text contains "OPTIONAL" are still listed but left out of the
                // total. The check is case-sensitive, so "optional" would be counted.
                if (r.DicData["Zbbfb"].IndexOf("OPTIONAL") < 0) { fhgy += e; }
                s.AddCell(k, r.DicData["Gcmc"], 1, 1, Element.ALIGN_CENTER, 5, n);
                s.AddTextCell(k, r.DicData["Dw"], 1, 1, Element.ALIGN_LEFT, 5, n,"ok",null);
                // A Zbbfb of exactly "NONE" blanks the amount cell, but the amount is still added
                // to the total unless the value also contains "OPTIONAL".
                if (r.DicData["Zbbfb"] == "NONE") { s.AddCell(k, "", 1, 1, Element.ALIGN_LEFT, 2, n); }
                else { s.AddCell(k, WriteCommon.ConvertToJe(e.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, n); }
                s.AddCell(k, "", 1, 1, Element.ALIGN_LEFT, 2, n);
                s.AddTextCell(k, r.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, n, "ok", null);
            }
            if (p.ReportTableSum.IsPrint)
            {
                Font d = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddCell(k, "本次工程量", 1, 2, Element.ALIGN_CENTER, 5, d);
                // The total is passed to MathRound with precision 2 here, after being summed at
                // precision 4.
                s.AddCell(k, WriteCommon.ConvertToJe(WriteCommon.MathRound(fhgy, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, d);
                s.AddCell(k, "", 1, 1, Element.ALIGN_RIGHT, 5, d);
                s.AddCell(k, "", 1, 1, Element.ALIGN_CENTER, 5, d);
            }
            s.AddTableToSection(k, x);
            // NewPage starts the following content on a fresh page after this section.
            x.NewPage();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFormPageA(DataBaseInterFace.Model.XmData xm, UhD7nMWKUL1bYE1eVg.ReportDefinition report, Nr7Mws4G36gabSCEvn.PdfDocumentContext pdfCommon)
        {
            pdfCommon.SetWatermark(1);
            Chapter s = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.Document.Add(s);
            PdfContentByte t = pdfCommon.Writer.DirectContent;
            t.BeginText();
            // Missing keys fall back to an empty string, so absent data simply prints nothing and
            // an empty Sjhj skips date parsing.
            string n =xm.Ztbxx.DicData.ContainsKey("Sh_shsj")? xm.Ztbxx.DicData["Sh_shsj"]:"";
            string k = xm.Ztbxx.DicData.ContainsKey("Sjhj") ?xm.Ztbxx.DicData["Sjhj"] : "";
         
            if (k != "") { k = Convert.ToDateTime(k).ToString("yyyy年MM月dd日"); }
            t.SetFontAndSize(pdfCommon.GetBaseFont(), 18);

            // The name comes from Xmxx.Mc, but only when Xmxx.DicData contains "Tzxmmc". Otherwise
            // it is empty and the heading loop draws nothing.
            string y = xm.Xmxx.DicData.ContainsKey("Tzxmmc") ? xm.Xmxx.Mc : "";
            int f = 25;
            int g = 0;
            // This is the same 25-character wrapping as the cover page. g adds 30 points per extra
            // heading line and shifts the title and later rows down.
            int aa = y.Length % f == 0 ? y.Length / f : y.Length / f + 1;
            string ap=@"".PadLeft(f * 2, '_');
            for (int z = 0; z < aa; z++)
            {
                string aq_ = "";
                if (z == aa - 1) { aq_ = y.Substring(z * f, y.Length % f != 0 ? y.Length % f : f); ap = "\u9322" + ap+"\u9323"; }
                else { aq_ = y.Substring(z * f, f); g += 30; }
                t.ShowTextAligned(Element.ALIGN_CENTER, aq_, pdfCommon.Document.PageSize.Width / 2 + 18, 762 - z * 50, 0);
                t.ShowTextAligned(Element.ALIGN_CENTER, ap, pdfCommon.Document.PageSize.Width / 2 + 18, 760 - z * 50, 0);
            }
            t.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);
            t.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.Document.PageSize.Width / 2 + 18, 580 - g, 0);
            t.SetFontAndSize(pdfCommon.GetBaseFont(), 16);
            y = n;
            // This label stays fixed, and the value lines are drawn at x = 160 beside it.
            t.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "接审日期:", 50, pdfCommon.Document.PageSize.Height - 500 - g, 0);
            int f1 = 24;
            // The value is wrapped at 24 characters per line.
            int g1 = y.Length % f1 == 0 ? y.Length / f1 : y.Length / f1 + 1;
            string ap1 = @"".PadLeft(f1 * 2, '_');
            for (int z1 = 0; z1 < g1; z1++)
            {
                string aq1 = "";
                if (z1 == g1 - 1) { aq1 = y.Substring(z1 * f1, y.Length % f1 != 0 ? y.Length % f1 : f1);  }
                else { aq1 = y.Substring(z1 * f1, f1); }
                // Lines are stacked upward so the last line lands at the base position. For
                // example, 3 lines are offset +40, +20 and 0 from Height - 498 - g.
                t.ShowTextAligned(PdfContentByte.ALIGN_LEFT,aq1, 160,  pdfCommon.Document.PageSize.Height - 498 +(g1-1)*20-z1 * 20- g, 0);
            }
            y = k;
            // This is the Sjhj date, already formatted, centred on the page.
            t.ShowTextAligned(Element.ALIGN_CENTER, y, pdfCommon.Document.PageSize.Width / 2, pdfCommon.Document.PageSize.Height - 620 - g, 0);
            t.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            t.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "______________", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - 520 - g, 0);
            t.EndText();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFormPageB(DataBaseInterFace.Model.XmData xm, UhD7nMWKUL1bYE1eVg.ReportDefinition report, Nr7Mws4G36gabSCEvn.PdfDocumentContext pdfCommon)
        {
            pdfCommon.SetWatermark(1);
            Chapter s = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.Document.Add(s);
            PdfContentByte aao = pdfCommon.Writer.DirectContent;
            aao.BeginText();
            aao.SetFontAndSize(pdfCommon.GetBaseFont(), 18);
            // This mirrors WriteFormPageA's heading, but with 30-point line spacing starting at
            // 802. Each extra heading line adds 20 to t rather than 30.
            string y = xm.Xmxx.DicData.ContainsKey("Tzxmmc") ? xm.Xmxx.Mc : "";
            int f = 25;
            int t = 0;
            int g = y.Length % f == 0 ? y.Length / f : y.Length / f + 1;
            string aa= @"".PadLeft(f * 2, '_');
            for (int n = 0; n < g; n++)
            {
                string k = "";
                if (n == g - 1) {k = y.Substring(n * f, y.Length % f != 0 ? y.Length % f : f); aa = "\u9322" + aa+"\u9323"; }
                else { k = y.Substring(n * f, f); t += 20; }
                aao.ShowTextAligned(PdfContentByte.ALIGN_CENTER, k,pdfCommon.Document.PageSize.Width / 2 + 18, 802 - n * 30, 0);
                aao.ShowTextAligned(PdfContentByte.ALIGN_CENTER, aa, pdfCommon.Document.PageSize.Width / 2 + 18, 800 - n * 30, 0);
            }
            aao.SetFontAndSize(pdfCommon.GetBaseFont(), 21);
            aao.SetFontAndSize(pdfCommon.GetBaseFont(), report.ReportTitle.FontSize);
            // The title is left-aligned, starting 50 points left of the page centre, and measured
            // down from the top by 125 plus t.
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.Document.PageSize.Width / 2-50, pdfCommon.Document.PageSize.Height - t - 125, 0);
            aao.SetFontAndSize(pdfCommon.GetBaseFont(), 12);
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位", 85, pdfCommon.Document.PageSize.Height - t - 140, 0);
            y = xm.Ztbxx.DicData.ContainsKey("JsdwXqh") ? xm.Ztbxx.DicData["JsdwXqh"] : "";
         
            // The value is wrapped at 26 characters per line. gg gains 20 for each line except the
            // last, so every row after it moves down by that amount.
            int ff= 26;
            int gg = 0;
            int gg1 = y.Length % ff == 0 ? y.Length / ff : y.Length / ff + 1;
            string aa1 = @"".PadLeft(ff * 2, '_');
            for (int z1 = 0; z1 < gg1; z1++)
            {
                string k1 = "";
                if (z1 == gg1 - 1) { k1 = y.Substring(z1 * ff, y.Length % ff != 0 ? y.Length % ff : ff);  }
                else { k1 = y.Substring(z1 * ff, ff); gg+= 20; }
                // Each line is drawn with its own 52-underscore underline 2 points below, stepping
                // down 20 points per line.
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, k1, 180, pdfCommon.Document.PageSize.Height - t-138-z1 * 20, 0);
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aa1, 180, pdfCommon.Document.PageSize.Height - t-140 -z1 * 20, 0);
            }
            y = xm.Xmxx.DicData.ContainsKey("Tzxmmc") ? xm.Xmxx.Mc : "";
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称", 85, pdfCommon.Document.PageSize.Height - t-gg-165, 0);
            int gg2 = 0;
            int ff1 = 26;
            int gg11 = y.Length % ff1 == 0 ? y.Length / ff1 : y.Length / ff1 + 1;
            string aa11 = @"".PadLeft(ff1 * 2, '_');
            for (int z2 = 0; z2 < gg11; z2++)
            {
                string k2 = "";
                if (z2 == gg11 - 1) { k2 = y.Substring(z2 * ff1, y.Length % ff1 != 0 ? y.Length % ff1 : ff1);  }
                else { k2 = y.Substring(z2 * ff1, ff1);   }
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, k2, 180, pdfCommon.Document.PageSize.Height - t-168-gg-z2 * 20, 0);
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aa11, 180, pdfCommon.Document.PageSize.Height - t -170- gg - z2 * 20, 0);
                // gg2 counts 20 points for every name line including the first. An empty name
                // leaves gg2 at 0, so the rows below move up by 20 compared with a one-line name.
                gg2 += 20;
            }
            y = xm.Ztbxx.DicData.ContainsKey("Zdsj") ? xm.Ztbxx.DicData["Zdsj"] : "";
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报审日期", 85, pdfCommon.Document.PageSize.Height - t-180-gg-gg2, 0);
            // The same Zdsj value is printed here and parsed as the amount on the next row.
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, y, 180, pdfCommon.Document.PageSize.Height - t -178- gg - gg2, 0);
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "报审金额", 85, pdfCommon.Document.PageSize.Height - t - 200-gg-gg2, 0);
            // An empty value is treated as 0 before MoneyChange. A non-numeric value makes
            // Convert.ToDecimal throw a FormatException.
            string dxje = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(y =="" ? "0":y));
            int fff= 26;
            int ggg1 = dxje.Length % fff == 0 ? dxje.Length / fff : dxje.Length / fff + 1;
            // The underline carries a fixed suffix and is redrawn under every line of dxje.
            string aaa1 = @"".PadLeft(fff * 2, '_')+"(大写)";
            for (int z1 = 0; z1 < ggg1; z1++)
            {
                string k1 = "";
                if (z1 == ggg1 - 1) { k1 = dxje.Substring(z1 * fff, dxje.Length % fff != 0 ? dxje.Length % fff : fff);  }
                else { k1 = dxje.Substring(z1 * fff, fff);  }
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, k1, 180, pdfCommon.Document.PageSize.Height - t - 198- gg - gg2, 0);
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aaa1, 180, pdfCommon.Document.PageSize.Height - t - 200 - gg - gg2, 0);
                // gg grows by 20 for every dxje line including the last. All later rows therefore
                // shift down by the full height of the amount text, on top of the earlier gg from
                // the unit field.
                gg += 20;
            }
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位意见:", 85, pdfCommon.Document.PageSize.Height - t-300-gg-gg2, 0);
            y = xm.Ztbxx.DicData.ContainsKey("JsdwYj") ? xm.Ztbxx.DicData["JsdwYj"] : "";
            int f2 = 25;
            int g2 = y.Length % f2 == 0 ? y.Length / f2 : y.Length / f2 + 1;
            string ap2 = @"".PadLeft(f2 * 2, '_');
            for (int v = 0; v < g2; v++)
            {
                string aa12 = "";
                if (v == g2 - 1) { aa12 = y.Substring(v * f2, y.Length % f2 != 0 ? y.Length % f2 : f2);  }
                else { aa12 = y.Substring(v * f2, f2);  }
                // Lines are stacked upward from the base position, as in WriteFormPageA. A longer
                // value grows toward the label row above rather than pushing later rows down.
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT,aa12, 180, pdfCommon.Document.PageSize.Height - t - 298- gg - gg2+(g2-1)*20-v*20, 0);
            }
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位公章", 85, pdfCommon.Document.PageSize.Height - t-370-gg-gg2, 0);
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "经办人", 85, pdfCommon.Document.PageSize.Height - t - 390- gg - gg2, 0);
            y = xm.Ztbxx.DicData.ContainsKey("Jbr") ? xm.Ztbxx.DicData["Jbr"] : "";
            int f3 = 25;
            int g3 = y.Length % f3 == 0 ? y.Length / f3 : y.Length / f3 + 1;
            string ap3 = @"".PadLeft(f3 * 2, '_');
            for (int v1 = 0; v1 < g3; v1++)
            {
                string aa13 = "";
                if (v1 == g3 - 1) { aa13 = y.Substring(v1 * f3, y.Length % f3 != 0 ? y.Length % f3 : f3);  }
                else { aa13 = y.Substring(v1 * f3, f3); }
                // The Jbr lines use the same upward stacking, so their base stays level with the
                // label at -390.
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aa13, 180, pdfCommon.Document.PageSize.Height - t - 388- gg - gg2+(g3-1)*20-v1*20, 0);
            }
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位电话", 85, pdfCommon.Document.PageSize.Height - t - 480 - gg - gg2, 0);

            y = xm.Ztbxx.DicData.ContainsKey("JbrlxDhyd") ? xm.Ztbxx.DicData["JbrlxDhyd"] : "";

            int f4 = 25;
            int g4 = y.Length % f4 == 0 ? y.Length / f4 : y.Length / f4 + 1;
            string ap4 = @"".PadLeft(f4 * 2, '_');
            for (int v2 = 0; v2 < g4; v2++)
            {
                string aa14 = "";
                if (v2 == g4 - 1) { aa14 = y.Substring(v2 * f4, y.Length % f4 != 0 ? y.Length % f4 : f4);  }
                else { aa14 = y.Substring(v2 * f4, f4);  }
                // A long phone value also grows upward from the row at -478 and leaves the rows
                // below in place.
                aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, aa14, 180, pdfCommon.Document.PageSize.Height -t - 478 - gg - gg2+(g4-1)*20-v2*20, 0);
            }
            y = xm.Ztbxx.DicData.ContainsKey("Jsrq") ? xm.Ztbxx.DicData["Jsrq"] : "";
            // The date is parsed only when present and appended directly to the label text. An
            // empty value prints the label alone.
            if (y != "") { y = Convert.ToDateTime(y).ToString("yyyy年MM月dd日"); }
            string data = "单位负责人签字" + y;
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, data, 85, pdfCommon.Document.PageSize.Height - t - 510 - gg - gg2, 0);
            aao.SetFontAndSize(pdfCommon.GetBaseFont(), 10);
            // These underlines sit about 15 points below the opinion, contact and phone rows. They
            // use the same t, gg and gg2 shifts so they stay aligned with those rows.
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_________________", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - t - 315 - gg - gg2, 0);
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_________________", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - t - 405 - gg - gg2, 0);
            aao.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_________________", pdfCommon.Document.PageSize.Width / 2 - 20, pdfCommon.Document.PageSize.Height - t - 490 - gg - gg2, 0);
            aao.EndText();
        }
    }
}
