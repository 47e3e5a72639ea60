/*
 * Builds one report section with a five-column table inside chapter p, choosing among three
 * layouts by comparing strings looked up in m.Xmxx.DicData and o.DicData. Each layout runs the
 * same steps: set the page orientation on u, add a section, a centred title and a caption ending
 * in o.Mc, build fonts from the ReportEntry styles, and write a header row. It then walks every
 * child of every entry in o.ListJjcx, writing a label row for the child and a detail row for each
 * matching o.ListDwhz entry whose Fylb is in an allowed set. When more than one child was written,
 * a summary block drawn from o.ListDwhz follows, and the table is added to the section before a
 * page break.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using DataBaseInterFace.Model;
using ReportModels;
using PdfWriting;
using Resources;
using iTextSharp.text.html;
using DataBaseInterFace.Common;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        #region cbfee960-cc57-4423-8ec3-d88efec6ce14
        /// <summary>
        /// The JIT never inlines this method into its callers. All output goes through u and is
        /// appended in call order, so reordering any AddTableCell call moves that value to a
        /// different cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReport5(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u)
        {
            // First layout: both the project-level value in m.Xmxx.DicData and the report-level
            // value in o.DicData must match. Because this branch returns, at most one table is
            // written per call.
            if (m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39020) && o.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                // Every branch sets the orientation before creating its section.
                u.SetPageOrientation(1);
                // The section is created under chapter p. Its title paragraph comes from a
                // different lookup on the next line.
                Section section20 = u.AddSection2(NativeCryptoHelper.DecryptPayloadText(39748), 1, p);
                // The title font comes from the ReportTitle style in s, so the report
                // configuration sets its appearance rather than constants here.
                Paragraph paragraph65 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39780), u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                paragraph65.Alignment = Element.ALIGN_CENTER;
                section20.Add(paragraph65);
                // The caption uses a fixed 9-point black font for both its leading text and the
                // o.Mc chunk added to it, so the two render alike.
                Phrase phrase107 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                Chunk chunk103 = new Chunk(o.Mc, u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                phrase107.Add(chunk103);
                section20.Add(phrase107);
                // These are relative column widths (1:2:4:2:2, eleven units in total), so the
                // third column takes 4/11 of the table width.
                float[] widths210 = { 1, 2, 4, 2, 2 };
                // Header cells use font211 and every later cell uses font212, both from the report
                // entry styles.
                var font211 = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                Font font212 = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                // The five-column table is only filled here; it joins the section at the end of
                // the branch.
                var table8 = u.CreateTable(widths210);
                // These four calls make the header row, and they must come before any data cells.
                u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font211);
                u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, font211);
                u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font211);
                u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, font211);
                // Counts the children written across all parents. A child with no matching detail
                // rows still counts, so the summary test below depends on children, not on detail
                // rows.
                int num164 = 0;
                // Only the children of each ListJjcx entry produce rows; the parent entries add
                // nothing to the table themselves.
                foreach (QingBiaoData ac in o.ListJjcx)
                {
                    // For each child: a label row, then its matching detail rows, then a fixed
                    // trailing block.
                    foreach (QingBiaoData qingBiaoData177 in ac.Children)
                    {
                        // The label row is a blank cell, the child's DicData text (indented), and
                        // two blanks.
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        // Every indented cell in this method passes the same final argument, so
                        // all indented cells share one indent setting.
                        u.AddIndentedTableCell(table8, qingBiaoData177.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        // Scans all of o.ListDwhz once per child, so the cost grows with children
                        // times ListDwhz entries.
                        foreach (QingBiaoData qingBiaoData178 in o.ListDwhz)
                        {
                            // A row matches when its QfID equals the child's Fydm and its Fylb is
                            // among six allowed values. Array.IndexOf returning -1 means the value
                            // is absent, so an unlisted Fylb is skipped.
                            if (qingBiaoData178.QfID == qingBiaoData177.Fydm && Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610), NativeCryptoHelper.DecryptPayloadText(39832) }, qingBiaoData178.Fylb) >= 0)
                            {
                                // A detail row holds Xh, a label, a blank and Bz, in that order.
                                u.AddTableCell(table8, qingBiaoData178.Xh, 1, 1, 1, 5, font212);
                                // Two of the allowed Fylb values print a fixed label instead of
                                // the row's Mc; any other allowed value prints Mc.
                                if (qingBiaoData178.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                {
                                    u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                else if (qingBiaoData178.Fylb == NativeCryptoHelper.DecryptPayloadText(39832))
                                {
                                    u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39874), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                else
                                {
                                    u.AddIndentedTableCell(table8, qingBiaoData178.Mc, 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                // This blank cell passes 2 where the neighbouring cells pass 1,
                                // matching the same position in every detail row.
                                u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                                u.AddTableCell(table8, qingBiaoData178.Bz, 1, 1, 1, 5, font212);
                            }
                        }
                        // A fixed trailing block of constant-text and blank cells follows each
                        // child's details. The same sequence is repeated after the summary below,
                        // so edit both places together.
                        u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39910), 2, 1, 1, 5, font212);
                        u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(21534), 2, 1, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                        u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39920), 1, 1, 0, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39938), 1, 1, 1, 5, font212);
                        u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(21522), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                        u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                        u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                        // The counter is incremented after the child's rows are written. Because
                        // nothing leaves the loop early, every child is counted.
                        num164++;
                    }
                }
                // The summary appears only with two or more children. With zero or one child it is
                // skipped. For example, two parents with one child each give num164 = 2, so the
                // summary is written.
                if (num164 > 1)
                {
                    // The summary starts with a label row shaped like a child's label row but with
                    // fixed text.
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                    u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                    // Rows are pre-filtered by PredicateCache.SharedInstance.IsQfIdMatch. Because
                    // the query is lazy, the predicate runs during this foreach.
                    foreach (QingBiaoData qingBiaoData179 in from w in o.ListDwhz
                                                             where PredicateCache.SharedInstance.IsQfIdMatch(w)
                                                             select w)
                    {

                        // The summary uses the same six-value Fylb set and the same label choice
                        // as the per-child detail rows.
                        if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610), NativeCryptoHelper.DecryptPayloadText(39832) }, qingBiaoData179.Fylb) >= 0)
                        {
                            u.AddTableCell(table8, qingBiaoData179.Xh, 1, 1, 1, 5, font212);
                            if (qingBiaoData179.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                            {
                                u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else if (qingBiaoData179.Fylb == NativeCryptoHelper.DecryptPayloadText(39832))
                            {
                                u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39874), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else
                            {
                                u.AddIndentedTableCell(table8, qingBiaoData179.Mc, 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                            u.AddTableCell(table8, qingBiaoData179.Bz, 1, 1, 1, 5, font212);
                        }
                    }
                    // This fixed trailing block matches the one after each child.
                    u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39910), 2, 1, 1, 5, font212);
                    u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(21534), 2, 1, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                    u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39920), 1, 1, 0, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                    u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(24736), 1, 1, 0, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                    u.AddTableCell(table8, NativeCryptoHelper.DecryptPayloadText(39938), 1, 1, 1, 5, font212);
                    u.AddIndentedTableCell(table8, NativeCryptoHelper.DecryptPayloadText(21522), 1, 2, 0, 5, font212, NativeCryptoHelper.DecryptPayloadText(26516));
                    u.AddTableCell(table8, "", 1, 1, 2, 5, font212);
                    u.AddTableCell(table8, "", 1, 1, 1, 5, font212);
                }
                // The table is added to the section only after all rows are written.
                u.AddElementToSection(table8, section20);
                // Makes anything written after this section start on a new page.
                section20.NewPage();
                // Returning here stops the later layouts from also being tested and written.
                return;
            }
            // Second layout: the same report-level test as the first, but a different
            // project-level value.
            if (m.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(39008)] == NativeCryptoHelper.DecryptPayloadText(39184) && o.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(14194))
            {
                u.SetPageOrientation(1);
                Section section21 = u.AddSection2(NativeCryptoHelper.DecryptPayloadText(39748), 1, p);
                // Only the title text differs from the first layout; the caption, widths, fonts
                // and header are the same.
                Paragraph paragraph66 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(39948), u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                paragraph66.Alignment = Element.ALIGN_CENTER;
                section21.Add(paragraph66);
                Phrase phrase108 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                Chunk chunk104 = new Chunk(o.Mc, u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                phrase108.Add(chunk104);
                section21.Add(phrase108);
                float[] widths211 = { 1, 2, 4, 2, 2 };
                var font213 = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                Font font214 = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                var table9 = u.CreateTable(widths211);
                u.AddTableCell(table9, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font213);
                u.AddTableCell(table9, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, font213);
                u.AddTableCell(table9, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font213);
                u.AddTableCell(table9, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, font213);
                // Counts children written in this layout, for the same summary test as num164.
                int num165 = 0;
                foreach (QingBiaoData ae in o.ListJjcx)
                {
                    // Unlike the first layout, children here get no fixed trailing block after
                    // their detail rows.
                    foreach (QingBiaoData qingBiaoData180 in ae.Children)
                    {
                        u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                        u.AddIndentedTableCell(table9, qingBiaoData180.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                        u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                        u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                        foreach (QingBiaoData qingBiaoData181 in o.ListDwhz)
                        {
                            // The allowed set differs from the first layout: it adds the value
                            // looked up from 14214 and drops the one from 39832. Only one Fylb
                            // value gets a fixed label.
                            if (qingBiaoData181.QfID == qingBiaoData180.Fydm && Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData181.Fylb) >= 0)
                            {
                                u.AddTableCell(table9, qingBiaoData181.Xh, 1, 1, 1, 5, font214);
                                // The Fylb matching the 39610 lookup prints fixed text; every
                                // other allowed value prints Mc.
                                if (qingBiaoData181.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                {
                                    u.AddIndentedTableCell(table9, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                else
                                {
                                    u.AddIndentedTableCell(table9, qingBiaoData181.Mc, 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                u.AddTableCell(table9, "", 1, 1, 2, 5, font214);
                                u.AddTableCell(table9, qingBiaoData181.Bz, 1, 1, 1, 5, font214);
                            }
                        }
                        // Incremented after each child's rows, so the count equals the number of
                        // children.
                        num165++;
                    }
                }
                // The summary is written only when more than one child was seen, and it has no
                // fixed trailing block.
                if (num165 > 1)
                {
                    u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                    u.AddIndentedTableCell(table9, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                    u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                    u.AddTableCell(table9, "", 1, 1, 1, 5, font214);
                    // This uses IsQfIdMatchB instead of the IsQfIdMatch used by the first layout's
                    // summary.
                    foreach (QingBiaoData qingBiaoData182 in from w in o.ListDwhz
                                                             where PredicateCache.SharedInstance.IsQfIdMatchB(w)
                                                             select w)
                    {

                        // The summary uses the same allowed set as this layout's per-child rows.
                        if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData182.Fylb) >= 0)
                        {
                            u.AddTableCell(table9, qingBiaoData182.Xh, 1, 1, 1, 5, font214);
                            if (qingBiaoData182.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                            {
                                u.AddIndentedTableCell(table9, NativeCryptoHelper.DecryptPayloadText(39840), 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            else
                            {
                                u.AddIndentedTableCell(table9, qingBiaoData182.Mc, 1, 2, 0, 5, font214, NativeCryptoHelper.DecryptPayloadText(26516));
                            }
                            u.AddTableCell(table9, "", 1, 1, 2, 5, font214);
                            u.AddTableCell(table9, qingBiaoData182.Bz, 1, 1, 1, 5, font214);
                        }
                    }
                }
                // Attaches the finished table to the section, then breaks the page.
                u.AddElementToSection(table9, section21);
                section21.NewPage();
                // Returning here keeps the third layout from also running.
                return;
            }
            // Third layout: chosen by a report-level value alone, with no project-level test. If
            // none of the three conditions holds, the method adds nothing.
            if (o.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942))
            {
                u.SetPageOrientation(1);
                // Here the section title and the paragraph text come from the same lookup.
                Section section22 = u.AddSection2(NativeCryptoHelper.DecryptPayloadText(23148), 1, p);
                Paragraph paragraph67 = new Paragraph(NativeCryptoHelper.DecryptPayloadText(23148), u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                paragraph67.Alignment = Element.ALIGN_CENTER;
                section22.Add(paragraph67);
                Phrase phrase109 = new Phrase(NativeCryptoHelper.DecryptPayloadText(24362), u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                Chunk chunk105 = new Chunk(o.Mc, u.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
                phrase109.Add(chunk105);
                section22.Add(phrase109);
                // The widths, fonts and header row match the other two layouts.
                float[] widths212 = { 1, 2, 4, 2, 2 };
                var font215 = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                Font font216 = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                var table10 = u.CreateTable(widths212);
                u.AddTableCell(table10, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font215);
                u.AddTableCell(table10, NativeCryptoHelper.DecryptPayloadText(36248), 1, 2, 1, 5, font215);
                u.AddTableCell(table10, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font215);
                u.AddTableCell(table10, NativeCryptoHelper.DecryptPayloadText(36362), 1, 4, 1, 5, font215);
                // Counts children as in the other layouts, but is incremented at the start of each
                // child. The total is the same because nothing skips the rest of the loop.
                int num166 = 0;
                foreach (QingBiaoData af in o.ListJjcx)
                {
                    foreach (QingBiaoData child in af.Children)
                    {
                        num166++;
                        // Each child gets its own filter object so the LINQ where clauses below
                        // can test rows against that child's Fydm.
                        var otherClass1s = new ReportPdfWriter.FydmMatchFilter();
                        // Target must be set before the queries are enumerated, because the lazy
                        // where clauses read it during the foreach.
                        otherClass1s.Target = child;
                        u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                        // The label row reads the child through the filter's Target, which is the
                        // same object as child.
                        u.AddIndentedTableCell(table10, otherClass1s.Target.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                        u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                        u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                        // Detail rows depend on a second report-level setting. Only two values
                        // produce rows; for any other value the child gets its label row alone.
                        if (o.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39594))
                        {
                            // MatchesTargetFydm selects the ListDwhz rows for this child.
                            foreach (QingBiaoData qingBiaoData183 in from w in o.ListDwhz
                                                                     where otherClass1s.MatchesTargetFydm(w)
                                                                     select w)
                            {
                                // In this mode the allowed set has nine values, including the one
                                // looked up from 21714.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData183.Fylb) >= 0)
                                {
                                    u.AddTableCell(table10, qingBiaoData183.Xh, 1, 1, 1, 5, font216);
                                    // The special Fylb prints fixed text from lookup 40000; the
                                    // other mode uses 40038.
                                    if (qingBiaoData183.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        u.AddIndentedTableCell(table10, NativeCryptoHelper.DecryptPayloadText(40000), 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    else
                                    {
                                        u.AddIndentedTableCell(table10, qingBiaoData183.Mc, 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    u.AddTableCell(table10, "", 1, 1, 2, 5, font216);
                                    u.AddTableCell(table10, qingBiaoData183.Bz, 1, 1, 1, 5, font216);
                                }
                            }
                        }
                        else if (o.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39664))
                        {
                            // The other mode uses MatchesTargetFydmAlt on the same filter object.
                            foreach (QingBiaoData qingBiaoData184 in from w in o.ListDwhz
                                                                     where otherClass1s.MatchesTargetFydmAlt(w)
                                                                     select w)
                            {
                                // This set differs from the first mode only in using the value
                                // from 21708 instead of 21714.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21708), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData184.Fylb) >= 0)
                                {
                                    u.AddTableCell(table10, qingBiaoData184.Xh, 1, 1, 1, 5, font216);
                                    if (qingBiaoData184.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        u.AddIndentedTableCell(table10, NativeCryptoHelper.DecryptPayloadText(40038), 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    else
                                    {
                                        u.AddIndentedTableCell(table10, qingBiaoData184.Mc, 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    u.AddTableCell(table10, "", 1, 1, 2, 5, font216);
                                    u.AddTableCell(table10, qingBiaoData184.Bz, 1, 1, 1, 5, font216);
                                }
                            }
                        }
                    }
                }
                // With two or more children, a summary label row and summary detail rows follow.
                // With zero or one child they are skipped.
                if (num166 > 1)
                {
                    u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                    u.AddIndentedTableCell(table10, NativeCryptoHelper.DecryptPayloadText(39730), 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                    u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                    u.AddTableCell(table10, "", 1, 1, 1, 5, font216);
                    // The summary scans all of o.ListDwhz with no pre-filter predicate, selecting
                    // rows by a DicData entry instead.
                    foreach (QingBiaoData qingBiaoData185 in o.ListDwhz)
                    {
                        // Only rows whose DicData entry under this key equals the value that
                        // selected this layout take part.
                        if (qingBiaoData185.DicData[NativeCryptoHelper.DecryptPayloadText(39582)] == NativeCryptoHelper.DecryptPayloadText(12942))
                        {
                            // The summary branches on the same setting as the per-child rows, so
                            // both use the same allowed set and special label.
                            if (o.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39594))
                            {
                                // Here membership is tested on the row's DicData entry under the
                                // key used for the report-level check, while the label choice
                                // below still reads Fylb.
                                if (Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData185.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                                {
                                    u.AddTableCell(table10, qingBiaoData185.Xh, 1, 1, 1, 5, font216);
                                    // The fixed label matches the first mode of the per-child
                                    // rows.
                                    if (qingBiaoData185.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                    {
                                        u.AddIndentedTableCell(table10, NativeCryptoHelper.DecryptPayloadText(40000), 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    else
                                    {
                                        u.AddIndentedTableCell(table10, qingBiaoData185.Mc, 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                    }
                                    u.AddTableCell(table10, "", 1, 1, 2, 5, font216);
                                    u.AddTableCell(table10, qingBiaoData185.Bz, 1, 1, 1, 5, font216);
                                }
                            }
                            else if (o.DicData[NativeCryptoHelper.DecryptPayloadText(39558)] == NativeCryptoHelper.DecryptPayloadText(39664) && Array.IndexOf(new string[] { NativeCryptoHelper.DecryptPayloadText(14194), NativeCryptoHelper.DecryptPayloadText(14214), NativeCryptoHelper.DecryptPayloadText(18910), NativeCryptoHelper.DecryptPayloadText(14230), NativeCryptoHelper.DecryptPayloadText(14252), NativeCryptoHelper.DecryptPayloadText(14274), NativeCryptoHelper.DecryptPayloadText(21708), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(39610) }, qingBiaoData185.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0)
                            {
                                // In the second mode the membership test is in the else-if
                                // condition above, so a non-member row writes nothing.
                                u.AddTableCell(table10, qingBiaoData185.Xh, 1, 1, 1, 5, font216);
                                if (qingBiaoData185.Fylb == NativeCryptoHelper.DecryptPayloadText(39610))
                                {
                                    u.AddIndentedTableCell(table10, NativeCryptoHelper.DecryptPayloadText(40038), 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                else
                                {
                                    u.AddIndentedTableCell(table10, qingBiaoData185.Mc, 1, 2, 0, 5, font216, NativeCryptoHelper.DecryptPayloadText(26516));
                                }
                                u.AddTableCell(table10, "", 1, 1, 2, 5, font216);
                                u.AddTableCell(table10, qingBiaoData185.Bz, 1, 1, 1, 5, font216);
                            }
                        }
                    }
                }
                // This layout ends with a page break but no return, because it is the last step of
                // the method.
                u.AddElementToSection(table10, section22);
                section22.NewPage();
            }
        }
        #endregion cbfee960-cc57-4423-8ec3-d88efec6ce14
    }
}
