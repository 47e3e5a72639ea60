/*
 * Lays out one report section under a PDF chapter: a centred title and a name line, then a
 * five-column table, then a page break. The value read from m.DicData picks the title text and the
 * lists of kinds and Fylb values that decide which rows are written and how each is numbered. Rows
 * come first from the ListDwhz items whose Xh is above zero, then, for each child of each ListJjcx
 * entry, from the ListDwhz items linked to that child. The three row counters and the running
 * total dzj are shared by both passes. The total is written only when the sum style asks for it.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
using Alvorio.CreatePdf;
using PdfWriting;
using Resources;

namespace PdfReports
{
    partial class PdfReportWriter
    {
        /// <summary>
        /// Needs m.DicData to hold the key read below with one of the two values compared; with any
        /// other value section and pTitle stay null when they are first used. Every table cell goes
        /// through s, so it must be the writer that owns chapter o.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportSection(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            // Sets level 1 on the writer before the section is created with the same level 1 under
            // chapter o.
            s.SetSectionLevel(1);
            // szType is read once and decides, everywhere below, which kind list (z1 or z2) and
            // which numbering branches apply.
            string szType = m.DicData[NativeCryptoHelper.DecryptPayloadText(39558)];
            Section section = null;
            Paragraph pTitle = null;

            // Both branches build the title from the ReportTitle style. They differ only in the
            // text that is used for both the section and its title paragraph.
            if (szType == NativeCryptoHelper.DecryptPayloadText(39594))
            {
                section = s.AddSection2(NativeCryptoHelper.DecryptPayloadText(41642), 1, o);
                pTitle = new Paragraph(NativeCryptoHelper.DecryptPayloadText(41642), s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            }
            else if (szType == NativeCryptoHelper.DecryptPayloadText(39664))
            {
                section = s.AddSection2(NativeCryptoHelper.DecryptPayloadText(58442), 1, o);
                pTitle = new Paragraph(NativeCryptoHelper.DecryptPayloadText(58442), s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            }

            // Element.ALIGN_CENTER is the iTextSharp value 1, the same literal that later cell
            // calls pass in the alignment position.
            pTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(pTitle);

            // The fixed label and m.Mc share the same 9 pt normal black font. The Chunk is
            // appended to the Phrase, so the name prints straight after the label as one element.
            Phrase daoduanhao = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
            Chunk dd = new Chunk(m.Mc, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, Font.NORMAL, Color.BLACK));
            daoduanhao.Add(dd);
            section.Add(daoduanhao);

            //分项表格
            float[] Widths = { 1.0f, 4.0f, 3.0f, 2.0f, 2.0f };
            // Both fonts are created once and reused for every header and data cell below.
            Font fTableFontHeader = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font fTableFontContent = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);

            // Every data row adds exactly five cells, one for each width. The relative widths
            // 1:4:3:2:2 sum to 12, so the name column gets four times the share of the first
            // column.
            PdfPTable fxbg = s.CreateTable(Widths);
            // The alignment argument 1 centres the header cells. Data rows pass Element.ALIGN_LEFT
            // or ALIGN_RIGHT in that same position.
            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fTableFontHeader);
            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fTableFontHeader);
            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fTableFontHeader);
            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(41552), 1, 1, 1, 5, fTableFontHeader);
            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fTableFontHeader);

            // The counters start at 1 and carry from the summary block until the first
            // sub-project heading resets them.
            int nGc = 1, nCs = 1, nHz = 1;
            // dzj grows only in the sub-project pass below. Rows written in the summary block
            // never add to it.
            decimal dzj = 0;
            // The same Xh filter runs twice, once to decide whether to write the block and once to
            // walk it. Items whose Xh converts to zero or less are skipped, so with none left no
            // heading row is written either.
            if (m.ListDwhz.Where(w => WriteCommon.ConvertToDecimal(w.Xh) > 0).Count() > 0)
            {
                // The blank first cell is followed by one cell passed 4 where data cells pass 1,
                // to carry the block heading.
                s.AddTableCell(fxbg, "", 1, 1, 1, 5, fTableFontContent);
                s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(58472), 1, 4, Element.ALIGN_LEFT, 5, fTableFontContent);
                foreach (QingBiaoData item in m.ListDwhz.Where(w => WriteCommon.ConvertToDecimal(w.Xh) > 0))
                {
                    if (szType == NativeCryptoHelper.DecryptPayloadText(39594))
                    {
                        // z1 has ten allowed kinds. A row is written only when its kind, read from
                        // DicData, is one of them.
                        string[] z1 = { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23462) };
                        string szvalue = "";
                        // Kind 12942 is still excluded when the DicData field read with key 12252
                        // contains either of two texts. Every other listed kind passes.
                        if (Array.IndexOf(z1, item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && !(item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
                        {
                            // szvalue depends on the kind from DicData, but the branch that prints
                            // it tests item.Fylb. If Fylb matches while the kind is neither of the
                            // two values, the first cell is written empty.
                            string szKind = item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                            if (szKind == NativeCryptoHelper.DecryptPayloadText(21714))
                            {
                                szvalue = NativeCryptoHelper.DecryptPayloadText(14194);
                            }
                            else if (szKind == NativeCryptoHelper.DecryptPayloadText(23462))
                            {
                                szvalue = NativeCryptoHelper.DecryptPayloadText(14214);
                            }
                            // For this type, Fylb values 21714 and 23462 get the fixed szvalue and
                            // no number. Three Fylb values draw from nHz and all others draw from
                            // nCs, so nGc is never advanced here.
                            if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(23462))
                            {
                                s.AddTableCell(fxbg, szvalue, 1, 1, 1, 5, fTableFontContent);
                            }
                            else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                            {
                                // Post-increment: with nHz at 1 the cell reads the prefix followed
                                // by 1, and nHz moves to 2 for the next such row.
                                s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24592) + nHz++, 1, 1, 1, 5, fTableFontContent);
                            }
                            else
                            {
                                s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24486) + nCs++, 1, 1, 1, 5, fTableFontContent);
                            }
                            // The remaining four cells follow in column order: name left-aligned,
                            // then Js, the Fl rate text and the Hj amount text, all right-aligned.
                            s.AddTableCell(fxbg, item.Mc, 1, 1, Element.ALIGN_LEFT, 5, fTableFontContent);
                            s.AddTableCell(fxbg, item.Js.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                            s.AddTableCell(fxbg, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                            s.AddTableCell(fxbg, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                        }
                    }
                    else if (szType == NativeCryptoHelper.DecryptPayloadText(39664))
                    {
                        // z2 extends z1 with five more kinds, 15 in all. For this type 23024
                        // rather than 23462 is the kind that produces the second fixed szvalue.
                        string[] z2 = { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23024), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(37288), NativeCryptoHelper.DecryptPayloadText(41610), NativeCryptoHelper.DecryptPayloadText(41618), NativeCryptoHelper.DecryptPayloadText(41626) };
                        string szvalue = "";
                        // The membership test and the 12942 exclusion are split into two nested
                        // ifs, but together they keep the same rule as the z1 branch.
                        if (Array.IndexOf(z2, item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                        {
                            if (!(item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
                            {
                                string szKind = item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                                if (szKind == NativeCryptoHelper.DecryptPayloadText(21714))
                                {
                                    szvalue = NativeCryptoHelper.DecryptPayloadText(14194);
                                }
                                else if (szKind == NativeCryptoHelper.DecryptPayloadText(23024))
                                {
                                    szvalue = NativeCryptoHelper.DecryptPayloadText(14214);
                                }
                                // For this type 23462 moves to the nGc series along with four more
                                // Fylb values. The order of the branches matters, because a value
                                // tested earlier never reaches nGc.
                                if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(23024))
                                {
                                    s.AddTableCell(fxbg, szvalue, 1, 1, 1, 5, fTableFontContent);
                                }
                                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                                {
                                    s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24592) + nHz++, 1, 1, 1, 5, fTableFontContent);
                                }
                                else if (item.Fylb == NativeCryptoHelper.DecryptPayloadText(23462) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(37288) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(41610) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(41618) || item.Fylb == NativeCryptoHelper.DecryptPayloadText(41626))
                                {
                                    // Rows of the nGc series carry their own prefix, for example
                                    // the prefix plus 1, 2, 3 for three such rows.
                                    s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(41634) + nGc++, 1, 1, 1, 5, fTableFontContent);
                                }
                                else
                                {
                                    s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24486) + nCs++, 1, 1, 1, 5, fTableFontContent);
                                }
                                s.AddTableCell(fxbg, item.Mc, 1, 1, Element.ALIGN_LEFT, 5, fTableFontContent);
                                s.AddTableCell(fxbg, item.Js.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                s.AddTableCell(fxbg, WriteCommon.ConvertToFl(item.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                s.AddTableCell(fxbg, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                            }
                        }
                    }
                }
            }

            // Every child of every ListJjcx entry is walked, and the whole of ListDwhz is scanned
            // for each one. This pass has no Xh filter, so an item may appear both in the summary
            // block and under a sub-project.
            foreach (QingBiaoData ji in m.ListJjcx)
            {
                foreach (QingBiaoData item in ji.Children)
                {
                    //子标题
                    s.AddTableCell(fxbg, "", 1, 1, 1, 5, fTableFontContent);
                    // The heading joins five parts: three fixed texts around the child's DicData
                    // values for keys 18362 and 39570.
                    s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(58376) + item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)] + NativeCryptoHelper.DecryptPayloadText(17062) + item.DicData[NativeCryptoHelper.DecryptPayloadText(39570)] + NativeCryptoHelper.DecryptPayloadText(17068), 1, 4, Element.ALIGN_LEFT, 5, fTableFontContent);
                    // All three counters restart once per sub-project, so its numbered rows run
                    // 1, 2, 3 within each series.
                    nGc = 1;
                    nCs = 1;
                    nHz = 1;
                    //和引擎比对，查询对应的分项工程
                    foreach (QingBiaoData fx in m.ListDwhz)
                    {
                        // A ListDwhz item belongs to this child when its DicData value for key
                        // 39582 equals the child's value for key 18362. One item can match several
                        // children and is then written under each of them.
                        if (fx.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == item.DicData[NativeCryptoHelper.DecryptPayloadText(18362)])
                        {
                            if (szType == NativeCryptoHelper.DecryptPayloadText(39594))
                            {
                                string[] z1 = { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23462) };
                                string szvalue = "";
                                // The filter and numbering below repeat the summary block for this
                                // type. The one change is that matching rows in the first branch
                                // also add to dzj.
                                if (Array.IndexOf(z1, fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && !(fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (fx.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || fx.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
                                {
                                    string szKind = fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                                    if (szKind == NativeCryptoHelper.DecryptPayloadText(21714))
                                    {
                                        szvalue = NativeCryptoHelper.DecryptPayloadText(14194);
                                    }
                                    else if (szKind == NativeCryptoHelper.DecryptPayloadText(23462))
                                    {
                                        szvalue = NativeCryptoHelper.DecryptPayloadText(14214);
                                    }
                                    if (fx.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(23462))
                                    {
                                        s.AddTableCell(fxbg, szvalue, 1, 1, 1, 5, fTableFontContent);
                                        // Only rows whose Fylb is 21714 or 23462 add their Hj.
                                        // Numbered rows add nothing, so for example Hj values of
                                        // 120.50 and 80.25 in that branch give dzj = 200.75.
                                        dzj += fx.Hj;
                                    }
                                    else if (fx.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                                    {
                                        s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24592) + nHz++, 1, 1, 1, 5, fTableFontContent);
                                    }
                                    else
                                    {
                                        s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24486) + nCs++, 1, 1, 1, 5, fTableFontContent);
                                    }
                                    s.AddTableCell(fxbg, fx.Mc, 1, 1, Element.ALIGN_LEFT, 5, fTableFontContent);
                                    s.AddTableCell(fxbg, fx.Js.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                    s.AddTableCell(fxbg, WriteCommon.ConvertToFl(fx.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                    s.AddTableCell(fxbg, WriteCommon.ConvertToJe(fx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                }
                            }
                            else if (szType == NativeCryptoHelper.DecryptPayloadText(39664))
                            {
                                // Same rules as the z2 summary branch, except that the first Fylb
                                // branch adds to dzj.
                                string[] z2 = { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23024), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(37288), NativeCryptoHelper.DecryptPayloadText(41610), NativeCryptoHelper.DecryptPayloadText(41618), NativeCryptoHelper.DecryptPayloadText(41626) };
                                string szvalue = "";
                                if (Array.IndexOf(z2, fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                                {
                                    if (!(fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942) && (fx.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39618)) || fx.DicData[NativeCryptoHelper.DecryptPayloadText(12252)].Contains(NativeCryptoHelper.DecryptPayloadText(39628)))))
                                    {
                                        string szKind = fx.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                                        if (szKind == NativeCryptoHelper.DecryptPayloadText(21714))
                                        {
                                            szvalue = NativeCryptoHelper.DecryptPayloadText(14194);
                                        }
                                        else if (szKind == NativeCryptoHelper.DecryptPayloadText(23024))
                                        {
                                            szvalue = NativeCryptoHelper.DecryptPayloadText(14214);
                                        }
                                        if (fx.Fylb == NativeCryptoHelper.DecryptPayloadText(21714) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(23024))
                                        {
                                            s.AddTableCell(fxbg, szvalue, 1, 1, 1, 5, fTableFontContent);
                                            // For this type the Fylb values that add to dzj are
                                            // 21714 and 23024.
                                            dzj += fx.Hj;
                                        }
                                        else if (fx.Fylb == NativeCryptoHelper.DecryptPayloadText(41570) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(22910) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))
                                        {
                                            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24592) + nHz++, 1, 1, 1, 5, fTableFontContent);
                                        }
                                        else if (fx.Fylb == NativeCryptoHelper.DecryptPayloadText(23462) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(37288) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(41610) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(41618) || fx.Fylb == NativeCryptoHelper.DecryptPayloadText(41626))
                                        {
                                            // nGc restarts at 1 with each sub-project heading, so
                                            // this series is numbered per sub-project.
                                            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(41634) + nGc++, 1, 1, 1, 5, fTableFontContent);
                                        }
                                        else
                                        {
                                            s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(24486) + nCs++, 1, 1, 1, 5, fTableFontContent);
                                        }
                                        s.AddTableCell(fxbg, fx.Mc, 1, 1, Element.ALIGN_LEFT, 5, fTableFontContent);
                                        s.AddTableCell(fxbg, fx.Js.ToString(), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                        s.AddTableCell(fxbg, WriteCommon.ConvertToFl(fx.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                        s.AddTableCell(fxbg, WriteCommon.ConvertToJe(fx.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, fTableFontContent);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The total row is written only when the ReportTableSum style has IsPrint set. dzj is
            // still computed when it is not.
            if (p.ReportTableSum.IsPrint)
            {
                Font fTableFontSum = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The literal 2 is Element.ALIGN_RIGHT, and it is passed for the blank cells and
                // the amount. Only the label cell is centred with 1.
                s.AddTableCell(fxbg, "", 1, 1, 2, 5, fTableFontSum);
                s.AddTableCell(fxbg, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, fTableFontSum);
                s.AddTableCell(fxbg, "", 1, 1, 2, 5, fTableFontSum);
                s.AddTableCell(fxbg, "", 1, 1, 2, 5, fTableFontSum);
                // dzj is rounded to two decimals with MathRound and then formatted by ConvertToJe,
                // the same formatter the Hj cells use.
                s.AddTableCell(fxbg, WriteCommon.ConvertToJe(WriteCommon.MathRound(dzj, 2).ToString()), 1, 1, 2, 5, fTableFontSum);
            }

            // The table is added to the section only after all of its rows exist, so every row is
            // already in place when it is placed.
            s.AddElementToSection(fxbg, section);
            // Section.NewPage adds a page break at the end of the section, so whatever follows in
            // the chapter starts on a new page.
            section.NewPage();
        }
    }
}
