/*
 * Writes one section of a PDF report into the given chapter, but only when the value under a
 * decrypted key in o.DicData equals a decrypted constant. The section gets a centered title, a
 * line showing o.Mc, and a five-column table. After the header row, each child of each group in
 * o.ListJjcx adds a row of its own, followed by rows for the o.ListDwhz entries whose key value
 * equals that child's Fydm. The template name read from o.DicData decides which entries qualify
 * and how their first cell is labelled, and there are two recognized names. Three counters run
 * across the whole table, and the finished table is attached to the section before a new page
 * starts.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteReport3(XmData m, ReportData o, Chapter p, ReportModels.ReportEntry s, PdfWriting.PdfReportWriter u)
		{
			// When this comparison fails the method adds nothing at all to the chapter.
			if (o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] == Resources.NativeCryptoHelper.DecryptPayloadText(12942))
			{
				// The level is set before AddSection2, which also receives level 1.
				u.SetSectionLevel(1);
				// Picks between the two branches inside the inner loop; any other value leaves
				// only the child rows and no entry rows.
				string tplName = o.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39558)];
				Section section = null;
				Paragraph paragraph = null;
				// The same decrypted text serves as the section title and as the centered
				// paragraph added below it.
				section = u.AddSection2(Resources.NativeCryptoHelper.DecryptPayloadText(41642), 1, p);
				paragraph = new Paragraph(Resources.NativeCryptoHelper.DecryptPayloadText(41642), u.CreateFont(s.ReportTitle.Font, s.ReportTitle.FontSize, s.ReportTitle.FontStyle, s.ReportTitle.FontColor));
				// In iTextSharp, alignment 1 is Element.ALIGN_CENTER.
				paragraph.Alignment = 1;
				section.Add(paragraph);
				// The header and content fonts are built once here and reused for every table
				// cell.
				iTextSharp.text.Font font_code_hea = u.CreateFont(s.ReportTableHeader.Font, s.ReportTableHeader.FontSize, s.ReportTableHeader.FontStyle, s.ReportTableHeader.FontColor);
				iTextSharp.text.Font font_code_con = u.CreateFont(s.ReportTableContent.Font, s.ReportTableContent.FontSize, s.ReportTableContent.FontStyle, s.ReportTableContent.FontColor);
				// The label phrase and the o.Mc chunk use the same fixed 9-point black font, so
				// they print as one line.
				Phrase phrase1 = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
				Chunk phrase1_c1 = new Chunk(o.Mc, u.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
				phrase1.Add((IElement)phrase1_c1);
				section.Add((IElement)phrase1);
				// These are relative widths totalling 12 parts, so the columns get 1/12, 4/12,
				// 3/12, 2/12 and 2/12 of the table width. Every row below adds exactly five cells
				// to stay aligned with them.
				float[] pointColumnWidths = new float[] { 1f, 4f, 3f, 2f, 2f};
				PdfPTable table1 = u.CreateTable(pointColumnWidths);
				// This is the header row, one cell per column.
				u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, font_code_hea);
				u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, font_code_hea);
				u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, font_code_hea);
				u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(41552), 1, 1, 1, 5, font_code_hea);
				u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, font_code_hea);
				// The counters are never reset per group or per child, so numbering runs on
				// through the whole table. For example, two qualifying entries under different
				// children still get 1 and 2.
				int firstIndex = 1;
				int secondIndex = 1;
				int thirdIndex = 1;
                foreach (QingBiaoData groupItem in o.ListJjcx)
                {
                    foreach (QingBiaoData childItem in groupItem.Children)
                    {
                        // Each child writes exactly five cells: a blank, a text taken from its own
                        // DicData, and three blanks. The second cell passes 0 where the others
                        // pass 1.
                        u.AddTableCell(table1, "", 1, 1, 1, 5, font_code_con);
                        u.AddTableCell(table1, childItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, font_code_con);
                        u.AddTableCell(table1, "", 1, 1, 1, 5, font_code_con);
                        u.AddTableCell(table1, "", 1, 1, 1, 5, font_code_con);
                        u.AddTableCell(table1, "", 1, 1, 1, 5, font_code_con);

                        // The full ListDwhz is scanned once for every child, so matching entries
                        // appear in ListDwhz order directly under their child.
                        foreach (QingBiaoData cjItem in o.ListDwhz)
                        {
                            // Only entries whose value under this key equals the child's Fydm are
                            // written.
                            if (cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(39582)] != childItem.Fydm)
                            {
                                continue;
                            }
                            if (tplName == Resources.NativeCryptoHelper.DecryptPayloadText(39594))
                            {
                                // An entry qualifies when its type is among these ten values and
                                // either its type differs from the constant tested at the top of
                                // the method, or its text under a second key contains neither of
                                // two substrings. For example, an entry with that type whose text
                                // contains the first substring is skipped.
                                if (Array.IndexOf(new string[] {
                                Resources.NativeCryptoHelper.DecryptPayloadText(21714),
                                Resources.NativeCryptoHelper.DecryptPayloadText(41570),
                                Resources.NativeCryptoHelper.DecryptPayloadText(41578),
                                Resources.NativeCryptoHelper.DecryptPayloadText(41586),
                                Resources.NativeCryptoHelper.DecryptPayloadText(41594),
                                Resources.NativeCryptoHelper.DecryptPayloadText(21720),
                                Resources.NativeCryptoHelper.DecryptPayloadText(22864),
                                Resources.NativeCryptoHelper.DecryptPayloadText(22910),
                                Resources.NativeCryptoHelper.DecryptPayloadText(22970),
                                Resources.NativeCryptoHelper.DecryptPayloadText(23462)
            }, cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && (cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] != Resources.NativeCryptoHelper.DecryptPayloadText(12942) || !cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)].Contains(Resources.NativeCryptoHelper.DecryptPayloadText(39618)) && !cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)].Contains(Resources.NativeCryptoHelper.DecryptPayloadText(39628))))
                                {
                                    // indexText is filled only for two types; for any other type
                                    // it stays empty.
                                    string itemType = cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)];
                                    string indexText = "";
                                    if (itemType == Resources.NativeCryptoHelper.DecryptPayloadText(21714))
                                    {
                                        indexText = Resources.NativeCryptoHelper.DecryptPayloadText(14194);
                                    }
                                    else if (itemType == Resources.NativeCryptoHelper.DecryptPayloadText(23462))
                                    {
                                        indexText = Resources.NativeCryptoHelper.DecryptPayloadText(14214);
                                    }
                                    // The label is chosen by Fylb rather than by the DicData type
                                    // used above. If Fylb matches here but the type set no
                                    // indexText, the cell is empty. The second group uses a prefix
                                    // plus firstIndex, and the post-increment gives the first such
                                    // entry 1 and the next 2.
                                    if (cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(21714) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(23462))
                                    {
                                        u.AddTableCell(table1, indexText, 1, 1, 1, 5, font_code_con);
                                    }
                                    else if (cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(41570) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(22910) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(22970))
                                    {
                                        u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (firstIndex++).ToString(), 1, 1, 1, 5, font_code_con);
                                    }
                                    else
                                    {
                                        u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(24486) + (secondIndex++).ToString(), 1, 1, 1, 5, font_code_con);
                                    }
                                    // These two cells share the same decrypted style argument; the
                                    // second one is blank.
                                    u.AddStyledTableCell(table1, cjItem.Mc, 1, 1, 0, 5, font_code_con, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                    u.AddStyledTableCell(table1, "", 1, 1, 0, 5, font_code_con, Resources.NativeCryptoHelper.DecryptPayloadText(26516));

                                    // Fl and Hj go through ConvertToJe as text from ToString. The
                                    // fifth argument is 2 here, where the index cells pass 1 and
                                    // the name cells pass 0.
                                    u.AddTableCell(table1, WriteCommon.ConvertToJe(cjItem.Fl.ToString()), 1, 1, 2, 5, font_code_con);
                                    u.AddTableCell(table1, WriteCommon.ConvertToJe(cjItem.Hj.ToString()), 1, 1, 2, 5, font_code_con);
                                }
                            }
                            else if (tplName == Resources.NativeCryptoHelper.DecryptPayloadText(39664))
                            {

                                // This second template accepts fifteen types, with the same
                                // exclusion test on the type and the second key's text.
                                if (Array.IndexOf(new string[] {
								Resources.NativeCryptoHelper.DecryptPayloadText(21714),
								Resources.NativeCryptoHelper.DecryptPayloadText(41570),
								Resources.NativeCryptoHelper.DecryptPayloadText(41578),
								Resources.NativeCryptoHelper.DecryptPayloadText(41586),
								Resources.NativeCryptoHelper.DecryptPayloadText(41594),
								Resources.NativeCryptoHelper.DecryptPayloadText(21720),
								Resources.NativeCryptoHelper.DecryptPayloadText(22864),
								Resources.NativeCryptoHelper.DecryptPayloadText(22910),
								Resources.NativeCryptoHelper.DecryptPayloadText(22970),
								Resources.NativeCryptoHelper.DecryptPayloadText(23024),
								Resources.NativeCryptoHelper.DecryptPayloadText(23462),
								Resources.NativeCryptoHelper.DecryptPayloadText(37288),
								Resources.NativeCryptoHelper.DecryptPayloadText(41610),
								Resources.NativeCryptoHelper.DecryptPayloadText(41618),
								Resources.NativeCryptoHelper.DecryptPayloadText(41626)
            }, cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)]) >= 0 && (cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)] != Resources.NativeCryptoHelper.DecryptPayloadText(12942) || !cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)].Contains(Resources.NativeCryptoHelper.DecryptPayloadText(39618)) && !cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)].Contains(Resources.NativeCryptoHelper.DecryptPayloadText(39628))))
                                {
                                    // The logic matches the first branch, except that the second
                                    // special type is a different decrypted value.
                                    string itemType = cjItem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(22338)];
                                    string indexText = "";
                                    if (itemType == Resources.NativeCryptoHelper.DecryptPayloadText(21714))
                                    {
                                        indexText = Resources.NativeCryptoHelper.DecryptPayloadText(14194);
                                    }
                                    else if (itemType == Resources.NativeCryptoHelper.DecryptPayloadText(23024))
                                    {
                                        indexText = Resources.NativeCryptoHelper.DecryptPayloadText(14214);
                                    }
                                    // The Fylb values that get indexText differ from the first
                                    // branch in the same way.
                                    if (cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(21714) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(23024))
                                    {
                                        u.AddTableCell(table1, indexText, 1, 1, 1, 5, font_code_con);
                                    }
                                    else if (cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(41570) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(22910) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(22970))
                                    {
                                        u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(24592) + (firstIndex++).ToString(), 1, 1, 1, 5, font_code_con);
                                    }
                                    else if (cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(23462) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(37288) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(41610) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(41618) || cjItem.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(41626))
                                    {
                                        // thirdIndex is used only in this branch, and its five
                                        // Fylb values include one that received indexText in the
                                        // first branch.
                                        u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(41634) + (thirdIndex++).ToString(), 1, 1, 1, 5, font_code_con);
                                    }
                                    else
                                    {
                                        // Anything not matched above falls through to the
                                        // secondIndex numbering, shared with the first branch.
                                        u.AddTableCell(table1, Resources.NativeCryptoHelper.DecryptPayloadText(24486) + (secondIndex++).ToString(), 1, 1, 1, 5, font_code_con);
                                    }
                                    u.AddStyledTableCell(table1, cjItem.Mc, 1, 1, 0, 5, font_code_con, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                    u.AddStyledTableCell(table1, "", 1, 1, 0, 5, font_code_con, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                                    u.AddTableCell(table1, WriteCommon.ConvertToJe(cjItem.Fl.ToString()), 1, 1, 2, 5, font_code_con);
                                    u.AddTableCell(table1, WriteCommon.ConvertToJe(cjItem.Hj.ToString()), 1, 1, 2, 5, font_code_con);
                                }
                            }
                        }
                    }
                }
				// The table is attached only after every row is added, so all rows end up in one
				// table inside the section.
				u.AddElementToSection(table1, section);
				// Starts a new page after the table, so whatever is written next into the chapter
				// does not continue on the table's page.
				section.NewPage();
			}
		}


    }
}
