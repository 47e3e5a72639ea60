/*
 * Builds one PDF section holding a five-column table of worker turnout per project, but only when
 * the report's own data passes a gate check. The table has a header row, then one heading row for
 * each child of every group in o.ListJjcx. Each heading row is followed by the rows of o.ListDwhz
 * whose "jjlb" equals that child's Fydm. The report-type value in "bgslb" picks which list of
 * allowed keys filters those rows, and how their category labels are numbered. Titles and table
 * text use fonts built from the styles in the ReportEntry, and the finished table is placed in a
 * new section under the given chapter.
 */
using System;
using Alvorio.CreatePdf;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfReports2;
using ReportModels;
using PdfWriting;
using Resources;

namespace PdfReports2 {
    partial class ReportPdfWriter {
        /// <summary>
        /// Tells the JIT never to inline this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendReportSection(XmData m, ReportData o, Chapter p, ReportEntry s, PdfReportWriter u) {
            // When the report data's value under this key differs from the compared text, the
            // method returns without adding a section, title or table.
            if (o.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) {

                u.BeginCellHand(1);

                // This report-type value later chooses between the two key lists below; any other
                // value still yields the header and the child heading rows, but no detail rows.
                string szbdj = o.DicData["bgslb"];

                Section section = null;
                Paragraph Px;
                // Opens a level-1 section under chapter p with the table's title text; everything
                // below is added to this section.
                section = u.AddSection2("工程出工人数情况统计表", 1, p);
                // The visible title repeats the section name, styled from s.ReportTitle and
                // centered.
                Px = new Paragraph("工程出工人数情况统计表", u.GetFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
                Px.Alignment = Element.ALIGN_CENTER;
                section.Add(Px);
                // font1 is used for the header row and font2 for every body cell, so the header
                // and the content can be styled separately.
                iTextSharp.text.Font font1 = u.GetFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
                iTextSharp.text.Font font2 = u.GetFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
                // The unit-name line ignores the entry's styles and always uses 9pt 宋体 in black,
                // with the label and o.Mc in the same font.
                Phrase phrase = new Phrase("单位名称：", u.GetFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                Chunk chunk = new Chunk(o.Mc, u.GetFont("宋体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
                phrase.Add(chunk);
                section.Add(phrase);

                // Five relative widths give five columns, and every row below adds exactly five
                // cells, so the rows stay aligned.
                float[] widths = new float[] { 1f, 4f, 3f, 2f, 2 };
                PdfPTable table = u.CreateTable(widths);

                u.AddTableCell(table, "序号", 1, 1, 1, 5, font1);
                u.AddTableCell(table, "出工类别", 1, 1, 1, 5, font1);
                u.AddTableCell(table, "工状工种", 1, 1, 1, 5, font1);
                u.AddTableCell(table, "出工人数", 1, 1, 1, 5, font1);
                u.AddTableCell(table, "出工人数占比", 1, 1, 1, 5, font1);

                // These counters number the "其他.", third-kind and "管辅." labels; they are never
                // reset per child, so numbering runs on across the whole table.
                int temp_idx = 1;
                int gff_id = 1;
                int third_idx = 1;
                decimal fgrs = 0.00M;
                // Each group's children become heading rows; the groups themselves add no row.
                foreach (QingBiaoData j2 in o.ListJjcx) {
                    foreach (QingBiaoData child in j2.Children) {
                        // A heading row carries only the child's "dwmc" text in the second column;
                        // the other four cells are blank.
                        u.AddTableCell(table, "", 1, 1, 1, 5, font2);
                        u.AddTableCell(table, child.DicData["dwmc"], 1, 1, 0, 5, font2);
                        u.AddTableCell(table, "", 1, 1, 1, 5, font2);
                        u.AddTableCell(table, "", 1, 1, 1, 5, font2);
                        u.AddTableCell(table, "", 1, 1, 1, 5, font2);

                        // The whole of o.ListDwhz is scanned again for every child, and only rows
                        // whose "jjlb" equals the child's Fydm are used.
                        foreach (QingBiaoData data3 in o.ListDwhz) {
                            if (data3.DicData["jjlb"] == child.Fydm) {

                                // This branch uses a ten-entry key list; the other branch uses
                                // fifteen, adding 23024, 37288, 41610, 41618 and 41626.
                                if (szbdj == NativeCryptoHelper.DecryptPayloadText(39594)) {
                                    string[] types = new string[] { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23462) };
                                    string sSZ = "";
                                    string sjnge = NativeCryptoHelper.DecryptPayloadText(41602);
                                    // Array.IndexOf compares exact strings; a row whose key value
                                    // is not in the list adds no cells at all.
                                    if (Array.IndexOf<string>(types, data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0) {
                                        // A row whose key equals the section's gate value and
                                        // whose "classname" contains 管理 or 辅助 is skipped, and the
                                        // scan moves on to the next row.
                                        if ((data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) && (data3.DicData["classname"].Contains("管理") || data3.DicData["classname"].Contains("辅助"))) {
                                            continue;
                                        }
                                        string str = data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                                        // sSZ gets a label only for these two key values; for any
                                        // other it stays empty.
                                        if (str == NativeCryptoHelper.DecryptPayloadText(21714)) {
                                            sSZ = "非数字化考勤";
                                            sjnge = "";
                                        } else {
                                            if (str == NativeCryptoHelper.DecryptPayloadText(23462)) {
                                                sSZ = "数字化考勤(不计工时)";
                                            }
                                        }
                                        if (sjnge != "") { sjnge = data3.Fl.ToString(); }
                                        // The first column depends on Fylb, not on the key checked
                                        // above, so this cell shows sSZ, which may be empty if
                                        // those two values differ.
                                        if ((data3.Fylb == NativeCryptoHelper.DecryptPayloadText(21714)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(23462))) {
                                            u.AddTableCell(table, sSZ, 1, 1, 1, 5, font2);
                                            fgrs += data3.Hj;
                                        } else if (((data3.Fylb == NativeCryptoHelper.DecryptPayloadText(41570)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(22910))) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))) {
                                            // For example, three such rows, even under different
                                            // children, are labelled 其他.1, 其他.2 and 其他.3.
                                            u.AddTableCell(table, "其他." + (temp_idx++).ToString(), 1, 1, 1, 5, font2);
                                        } else {
                                            // Any Fylb not matched above gets the next "管辅."
                                            // number.
                                            u.AddTableCell(table, "管辅." + (gff_id++).ToString(), 1, 1, 1, 5, font2);
                                        }
                                        // Name and "bjclsm" go in through AddTextCell with an
                                        // extra argument, while the two number columns use
                                        // AddTableCell.
                                        u.AddTextCell(table, data3.Mc, 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
                                        u.AddTextCell(table, data3.DicData["bjclsm"], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
                                        // Fl fills the headcount column and Hj the share column,
                                        // both passed as strings through WriteCommon.ConvertToJe.
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.Fl.ToString()), 1, 1, 2, 5, font2);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.Hj.ToString()), 1, 1, 2, 5, font2);

                                    }
                                } else if (szbdj == NativeCryptoHelper.DecryptPayloadText(39664)) {
                                    // In this list, 23024 takes the place that 23462 has in the
                                    // other branch as the "数字化考勤(不计工时)" value.
                                    string[] types = new string[] { NativeCryptoHelper.DecryptPayloadText(21714), NativeCryptoHelper.DecryptPayloadText(41570), NativeCryptoHelper.DecryptPayloadText(41578), NativeCryptoHelper.DecryptPayloadText(41586), NativeCryptoHelper.DecryptPayloadText(41594), NativeCryptoHelper.DecryptPayloadText(21720), NativeCryptoHelper.DecryptPayloadText(22864), NativeCryptoHelper.DecryptPayloadText(22910), NativeCryptoHelper.DecryptPayloadText(22970), NativeCryptoHelper.DecryptPayloadText(23024), NativeCryptoHelper.DecryptPayloadText(23462), NativeCryptoHelper.DecryptPayloadText(37288), NativeCryptoHelper.DecryptPayloadText(41610), NativeCryptoHelper.DecryptPayloadText(41618), NativeCryptoHelper.DecryptPayloadText(41626) };
                                    string sSZ = "";
                                    string sjnge = NativeCryptoHelper.DecryptPayloadText(41602);
                                    if (Array.IndexOf<string>(types, data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0) {
                                        if ((data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(12942)) && (data3.DicData["classname"].Contains("管理") || data3.DicData["classname"].Contains("辅助"))) {
                                            continue;
                                        }
                                        string str = data3.DicData[NativeCryptoHelper.DecryptPayloadText(22338)];
                                        if (str == NativeCryptoHelper.DecryptPayloadText(21714)) {
                                            sSZ = "非数字化考勤";
                                            sjnge = "";
                                        } else {
                                            if (str == NativeCryptoHelper.DecryptPayloadText(23024)) {
                                                sSZ = "数字化考勤(不计工时)";
                                            }
                                        }
                                        if (sjnge != "") { sjnge = data3.Fl.ToString(); }
                                        // Only 21714 and 23024 use the sSZ label here; 23462 now
                                        // falls to the third-kind numbering below.
                                        if ((data3.Fylb == NativeCryptoHelper.DecryptPayloadText(21714)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(23024))) {
                                            u.AddTableCell(table, sSZ, 1, 1, 1, 5, font2);
                                            fgrs += data3.Hj;
                                        } else if (((data3.Fylb == NativeCryptoHelper.DecryptPayloadText(41570)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(22910))) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(22970))) {
                                            u.AddTableCell(table, "其他." + (temp_idx++).ToString(), 1, 1, 1, 5, font2);
                                        } else if ((data3.Fylb == NativeCryptoHelper.DecryptPayloadText(23462)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(37288)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(41610)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(41618)) || (data3.Fylb == NativeCryptoHelper.DecryptPayloadText(41626))) {
                                            // The third kind has its own counter, so with two such
                                            // rows their labels end in 1 and 2, next to the 其他 and
                                            // 管辅 sequences.
                                            u.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41634) + (third_idx++).ToString(), 1, 1, 1, 5, font2);
                                        } else {
                                            u.AddTableCell(table, "管辅." + (gff_id++).ToString(), 1, 1, 1, 5, font2);
                                        }
                                        // The detail cells match the other branch, so both report
                                        // types give the same column layout.
                                        u.AddTextCell(table, data3.Mc, 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
                                        u.AddTextCell(table, data3.DicData["bjclsm"], 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(26516));
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.Fl.ToString()), 1, 1, 2, 5, font2);
                                        u.AddTableCell(table, WriteCommon.ConvertToJe(data3.Hj.ToString()), 1, 1, 2, 5, font2);

                                    }
                                }
                            }
                        }
                    }
                }
                // The table joins the section only after all rows are built.
                u.AddElementToSection(table, section);
                // Calls Section.NewPage so that whatever follows this section starts on a fresh
                // page.
                section.NewPage();
            }
        }
    }
}
