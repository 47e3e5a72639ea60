/*
 * Renders one PDF section holding a ten-column priced table, built from a filtered subset of
 * md.ListQtxmEx. The mode value read from md.DicData picks the variant. Mode "1" uses the report
 * entry's chapter and title text with filter MatchesDataType39Rule42, mode "2" uses a fixed
 * signature heading with filter MatchesDataType39Rule43, and any other value writes nothing. Both
 * variants run the same steps: chapter page, section under anchor, title and project-name line,
 * header, data rows, an optional total row, then the table is attached and the section ends with a
 * page break.
 */
using DataBaseInterFace.Model;
using System;
using System.Linq;
using System.Data;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using ReportModels;
using PdfWriting;
using Resources;



namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Mode values are compared as exact strings, so at most one branch runs. Each branch
        /// declares its own filtered list, fonts, table and total.
        /// </summary>
        public static void WriteReport6(XmData xmData, ReportData md, Chapter anchor, ReportEntry Reportclass, PdfReportWriter currDoc)
        {
            // Mode "1": the section is named from Reportclass.ReportChapter and titled with the
            // entry's configured title text.
            if (md.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == "1")
            {
                // ToList takes a snapshot, so Count can decide the empty case and the loop can
                // index rows by position.
                var qingBiao = md.ListQtxmEx.Where(PredicateCache.SharedInstance.MatchesDataType39Rule42).ToList();
                currDoc.NewChapterPage(1);
                // Everything below is added to the returned section, not to currDoc directly. The
                // table only reaches the section at the AddElementToSection call.
                var qingbiaoanchor = currDoc.AddSection2(Reportclass.ReportChapter, 1, anchor);
                var title = new iTextSharp.text.Paragraph(Reportclass.ReportTitle.Title, currDoc.setfont(Reportclass.ReportTitle.Font, Reportclass.ReportTitle.FontSize, Reportclass.ReportTitle.FontStyle, Reportclass.ReportTitle.FontColor));
                // 1 is iTextSharp's center alignment value (Element.ALIGN_CENTER).
                title.Alignment = 1;
                qingbiaoanchor.Add(title);
                // Fonts are built once per call and reused for every cell. Header and body styles
                // come from the report entry, while the project-name line below uses a fixed
                // 9-point black font.
                Font _TableHeaderFont = currDoc.setfont(Reportclass.ReportTableHeader.Font, Reportclass.ReportTableHeader.FontSize, Reportclass.ReportTableHeader.FontStyle, Reportclass.ReportTableHeader.FontColor);
                Font _TableContentFont = currDoc.setfont(Reportclass.ReportTableContent.Font, Reportclass.ReportTableContent.FontSize, Reportclass.ReportTableContent.FontStyle, Reportclass.ReportTableContent.FontColor);
                Phrase phrase = new Phrase("工程名称：", currDoc.setfont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(md.Mc, currDoc.setfont("宋体", 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                qingbiaoanchor.Add(phrase);
                // Ten relative widths, one per header cell: the sequence column gets one unit, the
                // contract-section column four, and the rest two each. Every row below must add
                // exactly ten cells, because the table places cells left to right and wraps after
                // the tenth.
                float[] widthsQingBiao = new float[]
                {
                        1f, 4f, 2f,2f,2f,2f,2f,2f,2f,2f
                };
                var qingBiaopdftable = currDoc.CreateTable(widthsQingBiao);
                // Marks the first row as a header, so iTextSharp repeats it on each page the table
                // spans.
                qingBiaopdftable.HeaderRows = 1;
                currDoc.AddTableCell(qingBiaopdftable, "序号", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "合同段编号", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "单位", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "工程量", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "单价", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "市场价金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "总价金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "最高限价", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "限价上下浮值(%)", 1, 1, 1, 5, _TableHeaderFont, null);
                // With no matching items the table keeps only its header row. It is still attached
                // and followed by a page break, and the method returns without a total row.
                // Returning also skips the mode "2" check, which cannot match once the mode is
                // "1".
                if (qingBiao.Count == 0)
                {
                    currDoc.AddElementToSection(qingBiaopdftable, qingbiaoanchor);
                    qingbiaoanchor.NewPage();
                    return;
                }
                // Running total of the field at key DecryptPayloadText(22208), the same value
                // printed in each row's sixth (amount) column. Convert.ToDecimal parses with the
                // current culture and throws on text that is not a number. Example: rows holding
                // "1200.50" and "300" give dSum = 1500.50.
                decimal dSum = (decimal)0.0;
                for (int j = 0; j < qingBiao.Count; j++)
                {

                    var qingBiaodata = qingBiao[j];
                    dSum += global::System.Convert.ToDecimal(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]);
                    // Cells follow header order: sequence, contract-section code, unit, empty
                    // quantity, unit price, amount and market-price amount. The last three are
                    // empty cells for total price, ceiling price and ceiling deviation.
                    currDoc.AddTableCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, _TableContentFont, null);
                    // Joins two fields with "--" into one cell. AddPdfPCell takes an extra string
                    // argument that AddTableCell lacks.
                    currDoc.AddPdfPCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + "--" + qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, _TableContentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    currDoc.AddPdfPCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, _TableContentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 2, 5, _TableContentFont, null);
                    // ConvertToJe formats the raw field text for display. The sum above adds the
                    // raw value, not this formatted text.
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22220)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 1, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 1, 5, _TableContentFont, null);
                }
                // The total row is optional per report entry. Like the data rows it holds ten
                // cells, with the label in the second column and dSum in the sixth, under the
                // amounts it adds up.
                if (Reportclass.ReportTableSum.IsPrint)
                {
                    // The sum font is applied only to the label; the total figure itself uses the
                    // content font.
                    Font _TableSumFont = currDoc.setfont(Reportclass.ReportTableSum.Font, Reportclass.ReportTableSum.FontSize, Reportclass.ReportTableSum.FontStyle, Reportclass.ReportTableSum.FontColor);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "合计：", 1, 1, 1, 5, _TableSumFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    // dSum.ToString() turns the decimal back into text, so it passes through the
                    // same ConvertToJe formatting as the per-row amounts.
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dSum.ToString()), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                }
                // The table is attached only after every row exists. Section.NewPage adds a page
                // break, so later content starts on a new page.
                currDoc.AddElementToSection(qingBiaopdftable, qingbiaoanchor);
                qingbiaoanchor.NewPage();
            }

            //投标文件签章
            if (md.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == "2")
            {
                // Same layout as mode "1", but with filter MatchesDataType39Rule43 and a fixed
                // section heading and title instead of the entry's chapter and title text. Fonts
                // still come from Reportclass.
                var qingBiao = md.ListQtxmEx.Where(PredicateCache.SharedInstance.MatchesDataType39Rule43).ToList();
                currDoc.NewChapterPage(1);
                var qingbiaoanchor = currDoc.AddSection2("投标文件签章", 1, anchor);
                var title = new iTextSharp.text.Paragraph("投标文件签章", currDoc.setfont(Reportclass.ReportTitle.Font, Reportclass.ReportTitle.FontSize, Reportclass.ReportTitle.FontStyle, Reportclass.ReportTitle.FontColor));
                title.Alignment = 1;
                qingbiaoanchor.Add(title);
                Font _TableHeaderFont = currDoc.setfont(Reportclass.ReportTableHeader.Font, Reportclass.ReportTableHeader.FontSize, Reportclass.ReportTableHeader.FontStyle, Reportclass.ReportTableHeader.FontColor);
                Font _TableContentFont = currDoc.setfont(Reportclass.ReportTableContent.Font, Reportclass.ReportTableContent.FontSize, Reportclass.ReportTableContent.FontStyle, Reportclass.ReportTableContent.FontColor);
                Phrase phrase = new Phrase("工程名称：", currDoc.setfont("宋体", 9f, 0, Color.BLACK));
                Chunk chunk = new Chunk(md.Mc, currDoc.setfont("宋体", 9f, 0, Color.BLACK));
                phrase.Add(chunk);
                qingbiaoanchor.Add(phrase);
                float[] widthsQingBiao = new float[]
                {
                        1f, 4f, 2f,2f,2f,2f,2f,2f,2f,2f
                };
                var qingBiaopdftable = currDoc.CreateTable(widthsQingBiao);
                qingBiaopdftable.HeaderRows = 1;
                currDoc.AddTableCell(qingBiaopdftable, "序号", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "合同段编号", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "单位", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "工程量", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "单价", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "市场价金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "总价金额", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "最高限价", 1, 1, 1, 5, _TableHeaderFont, null);
                currDoc.AddTableCell(qingBiaopdftable, "限价上下浮值(%)", 1, 1, 1, 5, _TableHeaderFont, null);
                // Empty result: a header-only table is attached, then a page break, then the
                // method returns.
                if (qingBiao.Count == 0)
                {
                    currDoc.AddElementToSection(qingBiaopdftable, qingbiaoanchor);
                    qingbiaoanchor.NewPage();
                    return;
                }
                decimal dSum = (decimal)0.0;
                for (int j = 0; j < qingBiao.Count; j++)
                {

                    var qingBiaodata = qingBiao[j];
                    // Same summing and ten-cell row as the mode "1" loop. Keep both loops, and
                    // both header lists, in step when changing columns.
                    dSum += global::System.Convert.ToDecimal(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]);
                    currDoc.AddTableCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, _TableContentFont, null);
                    currDoc.AddPdfPCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + "--" + qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, _TableContentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    currDoc.AddPdfPCell(qingBiaopdftable, qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, _TableContentFont, NativeCryptoHelper.DecryptPayloadText(26516), null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(qingBiaodata.DicData[NativeCryptoHelper.DecryptPayloadText(22220)]), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 1, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 1, 5, _TableContentFont, null);
                }
                // Optional total row, again with dSum in the sixth column beneath the summed
                // amounts.
                if (Reportclass.ReportTableSum.IsPrint)
                {
                    Font _TableSumFont = currDoc.setfont(Reportclass.ReportTableSum.Font, Reportclass.ReportTableSum.FontSize, Reportclass.ReportTableSum.FontStyle, Reportclass.ReportTableSum.FontColor);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "合计：", 1, 1, 1, 5, _TableSumFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, Alvorio.CreatePdf.WriteCommon.ConvertToJe(dSum.ToString()), 1, 1, 2, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                    currDoc.AddTableCell(qingBiaopdftable, "", 1, 1, 0, 5, _TableContentFont, null);
                }
                // Attach the finished table and close the section with a page break.
                currDoc.AddElementToSection(qingBiaopdftable, qingbiaoanchor);
                qingbiaoanchor.NewPage();
            }
        }
    }
}
