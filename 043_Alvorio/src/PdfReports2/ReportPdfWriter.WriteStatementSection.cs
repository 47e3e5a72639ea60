/*
 * Writes one statement section into a PDF chapter, but only when an entry in o.DicData equals one
 * of two looked-up texts; otherwise nothing is written. Both branches add a centered title and a
 * name line, then build a table: four columns in the first branch, six in the second. For each
 * child of each o.ListJjcx record, the table gets a heading row, then rows for the matching
 * o.ListQtxm records whose Xmlb is one of two kinds, numbered "n" and "n<separator>k". A third
 * Xmlb kind adds HsHj to a running total instead. That total can go in an optional sum row, and
 * the table is placed in the section before a page break.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;
    using ReportModels;

    internal partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteStatementSection(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u)
        {
            Section section;
            Paragraph paragraph;
            Font font2;
            Font font3;
            Phrase phrase;
            Chunk chunk;
            PdfPTable table;
            // Column proportions for the first branch's four-column table; each row in that branch
            // adds exactly four cells to match.
            float[] fArray = new float[] { 1f, 4f, 2f, 2f };
            // Numbering counters for the two branches; each is reset to 0 for every child, so
            // numbering restarts under each heading row.
            int itemNumber = 0;
            int itemNumber2 = 0;
            // Both branches test the same DicData entry against different texts with string
            // equality, so at most one branch runs.
            if (o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5742)] == Resources.NativeCryptoHelper.DecryptPayloadText(0x3772))
            {
                // BeginSection is called before AddSection2, and the new section is attached to
                // chapter p.
                u.BeginSection(1);
                section = u.AddSection2(s.ReportChapter, 1, p);
                paragraph = new Paragraph(s.ReportTitle.Title, u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                // An iTextSharp alignment of 1 centers the title.
                paragraph.Alignment = 1;
                section.Add(paragraph);
                font2 = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                font3 = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                // A label phrase followed by o.Mc, both in the same 9-point black font, placed
                // under the title.
                phrase = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(0x5040), u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
                chunk = new Chunk(o.Mc, u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);
                table = u.CreateTable(fArray);
                // With HeaderRows = 1, iTextSharp repeats the first row of four header cells on
                // every page the table spans.
                table.HeaderRows = 1;
                u.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x8d44), 1, 1, 1, 5, font2);
                u.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 1, 1, 1, 5, font2);
                u.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x93fa), 1, 1, 1, 5, font2);
                u.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x92ce), 1, 1, 1, 5, font2);
                // Running total for the whole table; it is not reset per child, so it sums across
                // all children of all o.ListJjcx records.
                decimal d = new decimal();
                foreach (QingBiaoData data in o.ListJjcx)
                {
                    foreach (QingBiaoData data2 in data.Children)
                    {
                        // The two capture objects carry the current child into the filter methods.
                        // rowCapture reaches the child through IdFilterScope.TargetRecord.
                        ChildItemCapture itemCapture = new ChildItemCapture();
                        itemCapture.TargetRecord = data2;
                        ChildRowCapture rowCapture = new ChildRowCapture();
                        rowCapture.IdFilterScope = itemCapture;
                        // Heading row for the child: only the second cell has text, taken from the
                        // child's DicData and left-aligned; the other three are blank.
                        u.AddTableCell(table, "", 1, 1, 1, 5, font3);
                        u.AddTableCell(table, rowCapture.IdFilterScope.TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9a92)], 1, 1, 0, 5, font3);
                        u.AddTableCell(table, "", 1, 1, 1, 5, font3);
                        u.AddTableCell(table, "", 1, 1, 1, 5, font3);
                        itemNumber = 0;
                        // Sub-counter for second-kind rows; a first-kind row sets it back to 1.
                        int num3 = 1;
                        // The id filter stored on the capture is reused if already set; otherwise
                        // it is built from MatchesIdAndXmlbPair and stored back.
                        Func<QingBiaoData, bool> idPredicate = rowCapture.IdFilterScope.IdPredicate;
                        if (idPredicate == null)
                        {
                            idPredicate = rowCapture.IdFilterScope.IdPredicate = new Func<QingBiaoData, bool>(rowCapture.IdFilterScope.MatchesIdAndXmlbPair);
                        }
                        foreach (QingBiaoData data3 in o.ListQtxm.Where(idPredicate))
                        {
                            // A first-kind row gets the next whole number. The two Xmlb tests are
                            // separate ifs, and each record matches at most one of them.
                            if (data3.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x54d2))
                            {
                                u.AddTableCell(table, (++itemNumber).ToString(), 1, 1, 1, 5, font3);
                                u.AddTextTableCell(table, data3.Mc, 1, 1, 0, 5, font3, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794));
                                u.AddTableCell(table, "", 1, 1, 0, 5, font3);
                                // The amount column shows HsHj passed through ConvertToJe,
                                // right-aligned; the third column stays blank.
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data3.HsHj.ToString()), 1, 1, 2, 5, font3);
                                num3 = 1;
                            }
                            if (data3.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x54d8))
                            {
                                // Sub-row label built from the current item number, the separator
                                // text and the sub-counter. For kinds A, B, B, A, B the labels are
                                // 1, 1<sep>1, 1<sep>2, 2, 2<sep>1. A B before any A gets 0<sep>1.
                                u.AddTableCell(table, "" + itemNumber + Resources.NativeCryptoHelper.DecryptPayloadText(0x2e02) + (num3++), 1, 1, 1, 5, font3);
                                u.AddTextTableCell(table, data3.Mc, 1, 1, 0, 5, font3, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794));
                                u.AddTableCell(table, "", 1, 1, 0, 5, font3);
                                u.AddTableCell(table, WriteCommon.ConvertToJe(data3.HsHj.ToString()), 1, 1, 2, 5, font3);
                            }
                        }
                        // -1 is set first so TargetLevel has a value when no record in o.ListQtxm
                        // matches the first id test. In that case the level lookup below is
                        // skipped.
                        rowCapture.TargetLevel = -1;
                        if (o.ListQtxm.Where(new Func<QingBiaoData, bool>(rowCapture.IdFilterScope.MatchesIdOnlyFirst)).FirstOrDefault<QingBiaoData>() != null)
                        {
                            rowCapture.TargetLevel = o.ListQtxm.Where(new Func<QingBiaoData, bool>(rowCapture.IdFilterScope.MatchesIdOnlySecond)).FirstOrDefault<QingBiaoData>().Level;
                        }
                        // The level filter reads TargetLevel from the capture. It has to be
                        // created after TargetLevel is assigned above.
                        Func<QingBiaoData, bool> levelPredicate = rowCapture.LevelPredicate;
                        if (levelPredicate == null)
                        {
                            levelPredicate = rowCapture.LevelPredicate = new Func<QingBiaoData, bool>(rowCapture.MatchesIdAndLevel);
                        }
                        // This pass uses the level filter, not the id filter above, and only adds
                        // HsHj from third-kind records to the running total; no cells are written
                        // here.
                        foreach (QingBiaoData data5 in o.ListQtxm.Where(levelPredicate))
                        {
                            if (data5.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x54cc))
                            {
                                d += data5.HsHj;
                            }
                        }
                    }
                }
                // The sum row is optional. Its four cells line up with the four columns, and the
                // total sits in the last one.
                if (s.ReportTableSum.IsPrint)
                {
                    Font font4 = u.CreateFont(s.ReportTableSum.Font, s.ReportTableSum.FontSize, s.ReportTableSum.FontStyle, s.ReportTableSum.FontColor);
                    u.AddTableCell(table, "", 1, 1, 2, 5, font4);
                    u.AddTableCell(table, Resources.NativeCryptoHelper.DecryptPayloadText(0x64ae), 1, 1, 1, 5, font4);
                    u.AddTableCell(table, "", 1, 1, 2, 5, font4);
                    // The total is rounded to 2 places by MathRound before ConvertToJe formats it.
                    u.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(d, 2).ToString()), 1, 1, 2, 5, font4);
                }
                // The table goes into the section only after all rows are added, and the section
                // then starts a new page.
                u.AddElementToSection(table, section);
                section.NewPage();
            }
            else if (o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x5742)] == Resources.NativeCryptoHelper.DecryptPayloadText(0x328e))
            {
                u.BeginSection(1);
                // Unlike the first branch, the section name and title come from the same looked-up
                // text, not from s.ReportChapter and s.ReportTitle.Title. Only the title font
                // comes from s.
                section = u.AddSection2(Resources.NativeCryptoHelper.DecryptPayloadText(0xa20e), 1, p);
                paragraph = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(0xa20e), u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                paragraph.Alignment = 1;
                section.Add(paragraph);
                Font font5 = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                Font font6 = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                Phrase phrase2 = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(0x5040), u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
                Chunk chunk2 = new Chunk(o.Mc, u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
                phrase2.Add(chunk2);
                section.Add(phrase2);
                // Six column proportions; header, heading, item and sum rows in this branch each
                // add six cells.
                float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
                PdfPTable table2 = u.CreateTable(widths);
                table2.HeaderRows = 1;
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x8d44), 1, 1, 1, 5, font5);
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x5084), 1, 1, 1, 5, font5);
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0xa224), 1, 1, 1, 5, font5);
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x93fa), 1, 1, 1, 5, font5);
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x9406), 1, 1, 1, 5, font5);
                u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x92ce), 1, 1, 1, 5, font5);
                // Running total for this table, kept across all children just as in the first
                // branch.
                decimal num5 = new decimal();
                // Walks the same two levels as the first branch, o.ListJjcx and then each record's
                // Children, with explicit enumerators disposed by using.
                using (List<QingBiaoData>.Enumerator enumerator5 = o.ListJjcx.GetEnumerator())
                {
                    while (enumerator5.MoveNext())
                    {
                        using (List<QingBiaoData>.Enumerator enumerator6 = enumerator5.Current.Children.GetEnumerator())
                        {
                            while (enumerator6.MoveNext())
                            {
                                // The capture holds the current child for MatchesDicKeyFydm, which
                                // filters o.ListQtxm for this child.
                                DetailItemCapture local = new DetailItemCapture {
                                    TargetRecord = enumerator6.Current
                                };
                                // Heading row: the child's DicData text in the second of six
                                // cells, and the rest blank.
                                u.AddTableCell(table2, "", 1, 1, 1, 5, font6);
                                u.AddTableCell(table2, local.TargetRecord.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(0x9a92)], 1, 1, 0, 5, font6);
                                u.AddTableCell(table2, "", 1, 1, 1, 5, font6);
                                u.AddTableCell(table2, "", 1, 1, 1, 5, font6);
                                u.AddTableCell(table2, "", 1, 1, 1, 5, font6);
                                u.AddTableCell(table2, "", 1, 1, 1, 5, font6);
                                itemNumber2 = 0;
                                int num6 = 1;
                                // The filter stored on the capture is reused if present; otherwise
                                // it is built and stored. The same filter feeds both the row
                                // output and the total below.
                                Func<QingBiaoData, bool> dicKeyPredicate = local.DicKeyPredicate;
                                if (dicKeyPredicate == null)
                                {
                                    dicKeyPredicate = local.DicKeyPredicate = new Func<QingBiaoData, bool>(local.MatchesDicKeyFydm);
                                }
                                // The two Xmlb kinds that produce rows. This list is rebuilt for
                                // each child and only used for the membership test.
                                List<string> list = new List<string>(new string[] { Resources.NativeCryptoHelper.DecryptPayloadText(0x54d2), Resources.NativeCryptoHelper.DecryptPayloadText(0x54d8) });
                                foreach (QingBiaoData data7 in o.ListQtxm.Where(dicKeyPredicate))
                                {
                                    // Records of either listed kind get a row. Only the number
                                    // cell differs between the kinds, using the same numbering as
                                    // the first branch.
                                    if (list.IndexOf(data7.Xmlb) >= 0)
                                    {
                                        if (data7.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x54d2))
                                        {
                                            u.AddTableCell(table2, (++itemNumber2).ToString(), 1, 1, 1, 5, font6);
                                            num6 = 1;
                                        }
                                        else
                                        {
                                            u.AddTableCell(table2, "" + itemNumber2 + Resources.NativeCryptoHelper.DecryptPayloadText(0x2e02) + (num6++), 1, 1, 1, 5, font6);
                                        }
                                        u.AddTextTableCell(table2, data7.Mc, 1, 1, 0, 5, font6, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794));
                                        // Columns after the name: Js, a blank text cell, Fl, then
                                        // HsHj, each passed through ConvertToJe; the last two are
                                        // right-aligned.
                                        u.AddTableCell(table2, WriteCommon.ConvertToJe(data7.Js.ToString()), 1, 1, 0, 5, font6);
                                        u.AddTextTableCell(table2, "", 1, 1, 0, 5, font6, Resources.NativeCryptoHelper.DecryptPayloadText(0x6794));
                                        u.AddTableCell(table2, WriteCommon.ConvertToJe(data7.Fl.ToString()), 1, 1, 2, 5, font6);
                                        u.AddTableCell(table2, WriteCommon.ConvertToJe(data7.HsHj.ToString()), 1, 1, 2, 5, font6);
                                    }
                                    // Checked separately from the row test, so a third-kind record
                                    // adds its HsHj to the total in the same pass that writes the
                                    // rows.
                                    if (data7.Xmlb == Resources.NativeCryptoHelper.DecryptPayloadText(0x54cc))
                                    {
                                        num5 += data7.HsHj;
                                    }
                                }
                            }
                        }
                    }
                }
                // Optional sum row of six cells, with the total in the last column under the HsHj
                // values.
                if (s.ReportTableSum.IsPrint)
                {
                    Font font7 = u.CreateFont(s.ReportTableSum.Font, s.ReportTableSum.FontSize, s.ReportTableSum.FontStyle, s.ReportTableSum.FontColor);
                    u.AddTableCell(table2, "", 1, 1, 2, 5, font7);
                    u.AddTableCell(table2, Resources.NativeCryptoHelper.DecryptPayloadText(0x64ae), 1, 1, 1, 5, font7);
                    u.AddTableCell(table2, "", 1, 1, 2, 5, font7);
                    u.AddTableCell(table2, "", 1, 1, 2, 5, font7);
                    u.AddTableCell(table2, "", 1, 1, 2, 5, font7);
                    // Rounded to 2 places before formatting, as in the first branch.
                    u.AddTableCell(table2, WriteCommon.ConvertToJe(WriteCommon.MathRound(num5, 2).ToString()), 1, 1, 2, 5, font7);
                }
                // The table is attached to the section after all its rows are built, and the
                // section then breaks to a new page.
                u.AddElementToSection(table2, section);
                section.NewPage();
            }
        }
    }
}
